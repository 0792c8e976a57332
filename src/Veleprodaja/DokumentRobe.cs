using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// The documents of one kind (zaglavlje.Opis) of the current warehouse: their list, and the
    /// current one's header and goods lines (stavke), created, edited, saved and posted. The
    /// customer return, the surplus and the shrinkage are made on it; the documents that the
    /// KEPU book only opens use it without editing.
    /// </summary>
    public class DokumentRobe : Form
    {
        private readonly string opis;
        private readonly string naslov;
        private readonly bool izmene;
        private readonly bool saPartnerom;
        private readonly string kolonaPDV;
        private string[] unosneKolone;

        /// <summary>
        /// The line values kept in stavke (ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV)
        /// and the line columns they are taken from.
        /// </summary>
        private readonly string[] vrednostiStavke;
        protected static readonly string[] SacuvaneVrednosti = { "ProdajnaVrednost", "IznosPDV", "ProdajnaVrednostBezPDV" };

        protected MySqlConnection conn;
        private MySqlDataAdapter AdapterZaglavlja, AdapterStavki;
        private DataSet ds;
        protected DataTable TabelaZaglavlja, TabelaStavki, TabelaPoslovnihPartnera;
        protected BindingSource PovezivanjeZaglavlja, PovezivanjeStavki, PovezivanjePoslovnihPartnera;

        /// <summary>
        /// When set (with IDKalkulacije, and IDRobe where not 0), the form opens on that document
        /// and line.
        /// </summary>
        public bool TrebaPronaciOdredjenuKalkulaciju;
        public uint IDKalkulacije, IDRobe;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private BindingNavigator bindingNavigator1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusBarIznos;
        private SplitContainer splitContainer1;
        protected Panel panelZaglavlja;
        protected DataGridView dataGridView1;
        protected DataGridView dataGridView2;
        private TextBox brojTextBox;
        private DateTimePicker datumDateTimePicker;
        private ComboBox partnerComboBox;
        private ToolStripButton toolStripButtonNovi, toolStripButtonNovaStavka, toolStripButtonSnimi, toolStripButtonBrisi, toolStripButtonZakljucaj;

        /// <param name="opis">the documents' Opis in zaglavlje</param>
        /// <param name="naslov">the window's title</param>
        /// <param name="izmene">documents are created and edited (else only shown)</param>
        /// <param name="saPartnerom">the document has a partner (else partner 4)</param>
        /// <param name="kolonaPDV">the line column of the VAT amount</param>
        /// <param name="vrednostiStavke">the line columns kept as stavke's ProdajnaVrednost,
        /// IznosPDV and ProdajnaVrednostBezPDV</param>
        /// <param name="unosneKolone">the line columns the user fills</param>
        /// <param name="kolone">the lines' grid columns</param>
        protected DokumentRobe(string opis, string naslov, bool izmene, bool saPartnerom, string kolonaPDV, string[] vrednostiStavke, string[] unosneKolone, params DataGridViewColumn[] kolone)
        {
            this.opis = opis;
            this.naslov = naslov;
            this.izmene = izmene;
            this.saPartnerom = saPartnerom;
            this.kolonaPDV = kolonaPDV;
            this.vrednostiStavke = vrednostiStavke;
            this.unosneKolone = unosneKolone;
            InitializeComponent(kolone);
        }

        /// <summary>
        /// A shown document (not edited) of kind opis, with the usual line columns.
        /// </summary>
        protected DokumentRobe(string opis, string naslov)
            : this(opis, naslov, false, false, "IznosPDV", SacuvaneVrednosti, new string[0], Kolona("idRoba", "Šifra", 60, null), Kolona("Naziv", "Naziv", 200, null),
                  Kolona("JedinicaMere", "JM", 40, null), Kolona("Kolicina", "Količina", 70, "N3"), Kolona("NabavnaCena", "Nabavna cena", 80, "N2"),
                  Kolona("ProdajnaCena", "Prodajna cena", 80, "N2"), Kolona("ProcenatPDV", "PDV %", 45, "0'%'"), Kolona("ProdajnaVrednost", "Prodajna vrednost", 90, "N2"))
        {
        }

        /// <summary>
        /// The lines of goods at their price: the value without VAT, the VAT and the value.
        /// </summary>
        protected static DataGridViewColumn[] KoloneProdajnihVrednosti()
        {
            return new DataGridViewColumn[] { Kolona("idRoba", "Šifra", 60, null), Kolona("Naziv", "Naziv", 200, null), Kolona("JedinicaMere", "JM", 40, null),
                Kolona("Kolicina", "Količina", 70, "N3"), Kolona("ProdajnaCena", "Prodajna cena", 80, "N2"), Kolona("ProdajnaVrednostBezPDV", "Vrednost bez PDV-a", 90, "N2"),
                Kolona("ProcenatPDV", "PDV %", 45, "0'%'"), Kolona("IznosPDV", "PDV", 70, "N2"), Kolona("ProdajnaVrednost", "Prodajna vrednost", 90, "N2") };
        }

        protected static DataGridViewTextBoxColumn Kolona(string ime, string naslov, int sirina, string format)
        {
            return Dizajn.Kolona(ime, naslov, sirina, format, true);
        }

        /// <summary>
        /// The VAT rate column that applies on the document's date: "Novi procenat 1" from its
        /// date on, in the year of that date.
        /// </summary>
        protected string ProcenatUZavisnostiPDVObveznistva
        {
            get
            {
                return Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && datumDateTimePicker.Value >= Properties.Settings.Default.PDV_Novi_procenat_1.Date ? "p.`Novi procenat 1`" : "p.Procenat";
            }
        }

        protected string SumaUStatusBar
        {
            set { statusBarIznos.Text = value; }
        }

        /// <summary>
        /// The lines' columns computed from the others, added to the lines' table before it is
        /// filled; a kept value (stavke) not computed here is read as it is stored.
        /// </summary>
        protected virtual void DodajIzracunateKolone()
        {
        }

        /// <summary>
        /// The values of a line at a price without VAT.
        /// </summary>
        protected void DodajProdajneVrednosti()
        {
            DodajIzracunatuKolonu("ProdajnaVrednostBezPDV", "Kolicina*ProdajnaCena");
            DodajIzracunatuKolonu("IznosPDV", "Kolicina*ProdajnaCena*(Procenat/100.0)");
            DodajIzracunatuKolonu("ProdajnaVrednost", "Kolicina*ProdajnaCena*(1+Procenat/100.0)");
        }

        protected void DodajIzracunatuKolonu(string ime, string izraz)
        {
            TabelaStavki.Columns.Add(ime, typeof(decimal), izraz);
        }

        private string UpitStavki(string dodatneKolone)
        {
            return string.Format(@"SELECT s.idStavke, s.idZaglavlje, s.idRoba, r.StaraSifra, r.NazivRobe, j.JedinicaMere, {0} AS Procenat, coalesce(r.idTipRobe, 1) = 4 AS Usluga,
    s.Kolicina, s.NabavnaCena, s.ProdajnaCena, s.CenaSaRabatom{1}
FROM stavke s JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) JOIN jedinicamere j USING(idJedinicaMere)
WHERE s.idZaglavlje IN (SELECT idZaglavlje FROM zaglavlje WHERE BINARY Opis = @opis AND idMagacin = @magacin) ORDER BY s.idStavke", ProcenatUZavisnostiPDVObveznistva, dodatneKolone);
        }

        private MySqlDataAdapter Adapter(string upit)
        {
            MySqlDataAdapter adapter = new MySqlDataAdapter(upit, conn);
            adapter.SelectCommand.Parameters.AddWithValue("@opis", opis);
            adapter.SelectCommand.Parameters.AddWithValue("@magacin", Program.SifraMagacina);
            return adapter;
        }

        /// <summary>
        /// Reads the documents, the partners and the lines, and binds them.
        /// </summary>
        private void DokumentRobe_Load(object sender, EventArgs e)
        {
            conn = new MySqlConnection(Program.ConnectionString);
            AdapterZaglavlja = Adapter(@"SELECT z.idZaglavlje, z.BrojKalkulacijeFakture, z.DatumDokumenta, z.idPoslovniPartner, p.Naziv, z.Iznos, z.UplataNaRacun, z.Status, z.idMagacin
FROM zaglavlje z JOIN poslovnipartner p USING(idPoslovniPartner) WHERE BINARY z.Opis = @opis AND z.idMagacin = @magacin ORDER BY z.idZaglavlje");
            AdapterZaglavlja.InsertCommand = Dizajn.Komanda(@"INSERT INTO zaglavlje (idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, DatumValute, BrojKalkulacijeFakture, Opis, Iznos,
    Status, idMagacin, idMagacin2) VALUES (?idPoslovniPartner, ?DatumDokumenta, ?DatumDokumenta, ?DatumDokumenta, ?DatumDokumenta, ?BrojKalkulacijeFakture, ?Opis, ?Iznos, ?Status, ?idMagacin, ?idMagacin);
SELECT LAST_INSERT_ID() AS idZaglavlje", conn, "idPoslovniPartner", "DatumDokumenta", "BrojKalkulacijeFakture", "Iznos", "Status", "idMagacin");
            AdapterZaglavlja.InsertCommand.Parameters.AddWithValue("?Opis", opis);
            AdapterZaglavlja.UpdateCommand = Dizajn.Komanda(@"UPDATE zaglavlje SET idPoslovniPartner = ?idPoslovniPartner, DatumDokumenta = ?DatumDokumenta, DatumKnjizenja = ?DatumDokumenta,
    DatumPrometaDobara = ?DatumDokumenta, BrojKalkulacijeFakture = ?BrojKalkulacijeFakture, Iznos = ?Iznos, Status = ?Status WHERE idZaglavlje = ?idZaglavlje", conn,
                "idPoslovniPartner", "DatumDokumenta", "BrojKalkulacijeFakture", "Iznos", "Status", "idZaglavlje");
            AdapterZaglavlja.DeleteCommand = Dizajn.Komanda("DELETE FROM zaglavlje WHERE idZaglavlje = ?idZaglavlje", conn, "idZaglavlje");

            TabelaZaglavlja = new DataTable("Zaglavlja");
            TabelaStavki = new DataTable("Stavke");
            TabelaPoslovnihPartnera = new DataTable("PoslovniPartneri");
            AdapterZaglavlja.Fill(TabelaZaglavlja);
            new MySqlDataAdapter("SELECT idPoslovniPartner, Naziv FROM poslovnipartner WHERE Prikazi = 1 ORDER BY Naziv", conn).Fill(TabelaPoslovnihPartnera);
            // The lines' columns first, so that the computed ones can refer to them.
            Adapter(UpitStavki(string.Empty).Replace(" ORDER BY", " AND FALSE ORDER BY")).Fill(TabelaStavki);
            DodajIzracunateKolone();
            string procitane = string.Empty;
            for (int i = 0; i < SacuvaneVrednosti.Length; i++)
                if (vrednostiStavke[i] == SacuvaneVrednosti[i] && !TabelaStavki.Columns.Contains(SacuvaneVrednosti[i]))
                    procitane += ", s." + SacuvaneVrednosti[i];
            AdapterStavki = Adapter(UpitStavki(procitane));
            AdapterStavki.Fill(TabelaStavki);
            AdapterStavki.InsertCommand = Dizajn.Komanda(@"INSERT INTO stavke (idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, CenaSaRabatom, ProdajnaVrednost, IznosPDV,
    ProdajnaVrednostBezPDV) VALUES (?idZaglavlje, ?idRoba, ?idRoba, ?Kolicina, ?NabavnaCena, ?ProdajnaCena, ?CenaSaRabatom, ?ProdajnaVrednost, ?IznosPDV, ?ProdajnaVrednostBezPDV);
SELECT LAST_INSERT_ID() AS idStavke", conn, "idZaglavlje", "idRoba", "Kolicina", "NabavnaCena", "ProdajnaCena", "CenaSaRabatom");
            AdapterStavki.UpdateCommand = Dizajn.Komanda(@"UPDATE stavke SET idRoba = ?idRoba, idRoba2 = ?idRoba, Kolicina = ?Kolicina, ProdajnaCena = ?ProdajnaCena, CenaSaRabatom = ?CenaSaRabatom,
    ProdajnaVrednost = ?ProdajnaVrednost, IznosPDV = ?IznosPDV, ProdajnaVrednostBezPDV = ?ProdajnaVrednostBezPDV WHERE idStavke = ?idStavke", conn,
                "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom", "idStavke");
            foreach (string vrednost in SacuvaneVrednosti)
            {
                AdapterStavki.InsertCommand.Parameters.Add(new MySqlParameter("?" + vrednost, null));
                AdapterStavki.UpdateCommand.Parameters.Add(new MySqlParameter("?" + vrednost, null));
            }
            AdapterStavki.DeleteCommand = Dizajn.Komanda("DELETE FROM stavke WHERE idStavke = ?idStavke", conn, "idStavke");
            // The kept values may be computed, and a computed column gives no parameter its value.
            AdapterStavki.RowUpdating += (s, a) =>
            {
                if (a.StatementType == StatementType.Insert || a.StatementType == StatementType.Update)
                    for (int i = 0; i < SacuvaneVrednosti.Length; i++)
                        a.Command.Parameters["?" + SacuvaneVrednosti[i]].Value = Math.Round(Program.BezbedanDecimal(a.Row[vrednostiStavke[i]]), 2);
            };

            ds = new DataSet();
            ds.Tables.Add(TabelaZaglavlja);
            ds.Tables.Add(TabelaStavki);
            // The lines of a new document follow its id once it is stored (the relation cascades).
            ds.Relations.Add("FK_Zaglavlje", TabelaZaglavlja.Columns["idZaglavlje"], TabelaStavki.Columns["idZaglavlje"]);
            // Set one after the other: Mono's lines made with BindingSource(parent, relation) do
            // not follow the current document.
            PovezivanjeZaglavlja = new BindingSource();
            PovezivanjeZaglavlja.DataSource = ds;
            PovezivanjeZaglavlja.DataMember = "Zaglavlja";
            PovezivanjeStavki = new BindingSource();
            PovezivanjeStavki.DataSource = PovezivanjeZaglavlja;
            PovezivanjeStavki.DataMember = "FK_Zaglavlje";
            PovezivanjePoslovnihPartnera = new BindingSource();
            PovezivanjePoslovnihPartnera.DataSource = TabelaPoslovnihPartnera;

            // The code column shows the id, or the old code where goods are coded by it.
            Dokumenti.PromeniKolonuIDRoba(dataGridView2);
            // A computed column is not typed into.
            unosneKolone = unosneKolone.Where(k => TabelaStavki.Columns[dataGridView2.Columns[k].DataPropertyName].Expression.Length == 0).ToArray();
            dataGridView1.DataSource = PovezivanjeZaglavlja;
            dataGridView2.DataSource = PovezivanjeStavki;
            bindingNavigator1.BindingSource = PovezivanjeZaglavlja;
            brojTextBox.DataBindings.Add("Text", PovezivanjeZaglavlja, "BrojKalkulacijeFakture");
            datumDateTimePicker.DataBindings.Add("Value", PovezivanjeZaglavlja, "DatumDokumenta", true, DataSourceUpdateMode.OnPropertyChanged, DateTime.Today);
            if (saPartnerom)
            {
                partnerComboBox.DataSource = PovezivanjePoslovnihPartnera;
                partnerComboBox.DisplayMember = "Naziv";
                partnerComboBox.ValueMember = "idPoslovniPartner";
                partnerComboBox.DataBindings.Add("SelectedValue", PovezivanjeZaglavlja, "idPoslovniPartner", true, DataSourceUpdateMode.OnPropertyChanged);
            }
            Dizajn.BezLaznihIzmena(TabelaZaglavlja, TabelaStavki);
            PovezivanjeZaglavlja.CurrentChanged += (s, a) => Prikazi();
            Text = naslov + " - " + Program.ImeMagacina;

            if (TrebaPronaciOdredjenuKalkulaciju)
                PronadjiOdredjenuKalkulaciju(IDKalkulacije, IDRobe);
            else
                PovezivanjeZaglavlja.MoveLast();
            Prikazi();
        }

        private void PronadjiOdredjenuKalkulaciju(uint idZaglavlja, uint idRobe)
        {
            Dizajn.Pronadji(PovezivanjeZaglavlja, PovezivanjeStavki, idZaglavlja, idRobe, null);
        }

        protected DataRowView Zaglavlje
        {
            get { return PovezivanjeZaglavlja == null ? null : PovezivanjeZaglavlja.Current as DataRowView; }
        }

        /// <summary>
        /// The current document's lines, taken from its row: under Mono the lines' binding follows
        /// a new current document only after the CurrentChanged handlers.
        /// </summary>
        protected DataView StavkeDokumenta
        {
            get { return Zaglavlje == null ? new DataView(TabelaStavki.Clone()) : Zaglavlje.CreateChildView("FK_Zaglavlje"); }
        }

        private decimal Suma(string kolona)
        {
            decimal suma = 0.00M;
            foreach (DataRowView stavka in StavkeDokumenta)
                suma += Program.BezbedanDecimal(stavka[kolona]);
            return suma;
        }

        /// <summary>
        /// The current document's totals in the status bar.
        /// </summary>
        protected virtual void IzracunajSume()
        {
            decimal bezPDV = Suma("ProdajnaVrednostBezPDV"), pdv = Suma(kolonaPDV);
            SumaUStatusBar = Zaglavlje == null ? string.Empty
                : string.Format("Vrednost bez PDV-a: {0:###,###,##0.00}   PDV: {1:###,###,##0.00}   Ukupno: {2:###,###,##0.00}", bezPDV, pdv, bezPDV + pdv);
        }

        /// <summary>
        /// The current document's totals and its lock.
        /// </summary>
        private void Prikazi()
        {
            IzracunajSume();
            PodesiUnos(Zaglavlje != null && !Program.BezbedanBool(Zaglavlje["Status"]));
        }

        private void PodesiUnos(bool dozvoljen)
        {
            dozvoljen &= izmene;
            Dizajn.PodesiUnos(dozvoljen, dataGridView2, unosneKolone, panelZaglavlja, toolStripButtonNovaStavka, toolStripButtonSnimi, toolStripButtonBrisi);
            toolStripButtonZakljucaj.Text = dozvoljen || Zaglavlje == null ? Program.TextZaRasknjizavanje : Program.TextZaOtkljucavanje;
            toolStripButtonZakljucaj.Enabled = izmene && Zaglavlje != null;
        }

        /// <summary>
        /// A line's goods code fills in its goods' name, unit, VAT rate and (wholesale) price.
        /// </summary>
        protected virtual void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != dataGridView2.Columns["idRoba"].Index || dataGridView2.CurrentCell == null || dataGridView2.CurrentCell.RowIndex != e.RowIndex)
                return;
            DataRow roba = Dizajn.PronadjiRobu(dataGridView2.Rows[e.RowIndex], Program.SifraMagacina, ProcenatUZavisnostiPDVObveznistva);
            if (roba != null)
            {
                DataRowView stavka = (DataRowView)dataGridView2.Rows[e.RowIndex].DataBoundItem;
                foreach (string kolona in new[] { "NazivRobe", "Procenat", "JedinicaMere", "ProdajnaCena", "idRoba", "StaraSifra", "Usluga" })
                    stavka[kolona] = roba[kolona];
                stavka["CenaSaRabatom"] = roba["ProdajnaCena"];
            }
            IzracunajSume();
        }

        /// <summary>
        /// An edited line: the document's amount (with VAT) and the totals.
        /// </summary>
        protected virtual void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            PovezivanjeStavki.EndEdit();
            if (Zaglavlje != null)
            {
                Zaglavlje["Iznos"] = Suma("ProdajnaVrednostBezPDV") + Suma(kolonaPDV);
                PovezivanjeZaglavlja.EndEdit();
            }
            IzracunajSume();
        }

        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Dizajn.IzaberiRobu(dataGridView2, e, Program.SifraMagacina);
        }

        /// <summary>
        /// A new document with the next number, dated on the booking date.
        /// </summary>
        private void NoviDokument(object sender, EventArgs e)
        {
            if (!UslovOSnimanju())
                return;
            int redniBroj;
            DataRow red = TabelaZaglavlja.NewRow();
            red["idZaglavlje"] = 0u;
            red["BrojKalkulacijeFakture"] = FunkcijeBaze.NoviBrojFakture(Program.ConnectionString, opis, string.Empty, false, Program.SifraMagacina, out redniBroj);
            red["DatumDokumenta"] = Program.DatumKnjizenja;
            red["idPoslovniPartner"] = 4u;
            red["Naziv"] = string.Empty;
            red["Iznos"] = red["UplataNaRacun"] = 0.00M;
            red["Status"] = false;
            red["idMagacin"] = Program.SifraMagacina;
            TabelaZaglavlja.Rows.Add(red);
            PovezivanjeZaglavlja.Position = PovezivanjeZaglavlja.Find("idZaglavlje", 0u);
            Prikazi();
            (saPartnerom ? partnerComboBox : (Control)brojTextBox).Select();
        }

        private void NovaStavka(object sender, EventArgs e)
        {
            if (Zaglavlje == null || !toolStripButtonNovaStavka.Enabled)
                return;
            Dizajn.NovaStavka(dataGridView2, TabelaStavki, Zaglavlje["idZaglavlje"], PovezivanjeZaglavlja);
            int red = dataGridView2.CurrentCell.RowIndex;
            PoveziStavke();
            dataGridView2.CurrentCell = dataGridView2.Rows[red].Cells["idRoba"];
        }

        /// <summary>
        /// Mono's grid loses its columns' binding when lines are added or read again (it shows
        /// them empty): the grid is bound again.
        /// </summary>
        protected void PoveziStavke()
        {
            dataGridView2.DataSource = null;
            dataGridView2.DataSource = PovezivanjeStavki;
        }

        private void Snimi(object sender, EventArgs e)
        {
            if (!toolStripButtonSnimi.Enabled)
                return;
            dataGridView2.EndEdit();
            Dizajn.UpisiPolja(panelZaglavlja);
            PovezivanjeStavki.EndEdit();
            Dizajn.UkloniPrazneStavke(TabelaStavki);
            Snimi();
        }

        /// <summary>
        /// Before another document or closing: unsaved changes are saved, kept or dropped.
        /// </summary>
        private bool UslovOSnimanju()
        {
            return !izmene || TabelaZaglavlja == null || Dizajn.UslovOSnimanju(panelZaglavlja, dataGridView2, PovezivanjeZaglavlja, TabelaZaglavlja, TabelaStavki, Snimi);
        }

        /// <summary>
        /// Stores the documents and lines in one transaction, with the warehouse's stock, and
        /// reads them again. A line with an error (an unknown goods code) or a document without
        /// its partner is not saved.
        /// </summary>
        private bool Snimi()
        {
            // A cell edit the lines' grid refuses (Mono's, an emptied quantity) is dropped: the
            // grid would keep it over the lines read again and throw, leaving another document
            // current.
            if (!dataGridView2.EndEdit())
                dataGridView2.CancelEdit();
            PovezivanjeZaglavlja.EndEdit();
            if (Dizajn.ImaGresaka(dataGridView2))
                return false;
            if (saPartnerom && TabelaZaglavlja.Select("idPoslovniPartner = 4", string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent).Length > 0)
            {
                MessageBox.Show("Promenite poslovnog partnera!", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            DataRow tekuci = Zaglavlje == null ? null : Zaglavlje.Row;
            bool snimljeno = false;
            conn.Open();
            MySqlTransaction transakcija = conn.BeginTransaction();
            try
            {
                foreach (MySqlDataAdapter adapter in new[] { AdapterZaglavlja, AdapterStavki })
                    adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction = adapter.DeleteCommand.Transaction = transakcija;
                AdapterStavki.Update(TabelaStavki.Select(string.Empty, string.Empty, DataViewRowState.Deleted));
                AdapterZaglavlja.Update(TabelaZaglavlja);
                AdapterStavki.Update(TabelaStavki);
                new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn, transakcija).ExecuteNonQuery();
                transakcija.Commit();
                snimljeno = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Ne mogu snimiti promene!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Error);
                transakcija.Rollback();
            }
            finally
            {
                conn.Close();
            }
            if (!snimljeno)
                return false;
            OsvezavanjePrikaza(tekuci == null || tekuci.RowState == DataRowState.Detached ? null : tekuci["idZaglavlje"]);
            return true;
        }

        private void OsvezavanjePrikaza(object id)
        {
            TabelaStavki.Clear();
            TabelaZaglavlja.Clear();
            AdapterZaglavlja.Fill(TabelaZaglavlja);
            AdapterStavki.Fill(TabelaStavki);
            if (id != null)
                PovezivanjeZaglavlja.Position = PovezivanjeZaglavlja.Find("idZaglavlje", id);
            PoveziStavke();
            Prikazi();
        }

        /// <summary>
        /// From the lines' grid the current line is deleted (it is gone when saved), else the
        /// document with its lines, at once.
        /// </summary>
        private void Brisi(object sender, EventArgs e)
        {
            if (Zaglavlje == null || !toolStripButtonBrisi.Enabled)
                return;
            if (Dizajn.UGridu(dataGridView2))
            {
                dataGridView2.EndEdit();
                if (PovezivanjeStavki.Current != null)
                    PovezivanjeStavki.RemoveCurrent();
                return;
            }
            using (DeleteDialog brisanje = new DeleteDialog())
                if (brisanje.ShowDialog() != DialogResult.Yes)
                    return;
            foreach (DataRowView stavka in PovezivanjeStavki.Cast<DataRowView>().ToList())
                stavka.Row.Delete();
            PovezivanjeZaglavlja.RemoveCurrent();
            Snimi();
        }

        /// <summary>
        /// Posts the document (its goods count in the stock) or unlocks it.
        /// </summary>
        private void Zakljucaj(object sender, EventArgs e)
        {
            if (Zaglavlje == null)
                return;
            dataGridView2.EndEdit();
            Dizajn.UpisiPolja(panelZaglavlja);
            PovezivanjeStavki.EndEdit();
            Dizajn.UkloniPrazneStavke(TabelaStavki);
            bool status = Program.BezbedanBool(Zaglavlje["Status"]);
            Zaglavlje["Status"] = !status;
            PovezivanjeZaglavlja.EndEdit();
            // Not saved, the document keeps its state (a new one, with its lines, stays unsaved).
            if (!Snimi())
            {
                Zaglavlje["Status"] = status;
                PovezivanjeZaglavlja.EndEdit();
            }
            Prikazi();
        }

        /// <summary>
        /// A command of the document kind, in the menu and on the toolbar, run while the current
        /// document is edited (as "Snimi").
        /// </summary>
        protected void DodajKomandu(string ime, string tekst, Keys precica, EventHandler klik)
        {
            ToolStripButton taster = Dizajn.Taster("toolStripButton" + ime, tekst, null);
            EventHandler akcija = (s, e) => { if (taster.Enabled) klik(s, e); };
            taster.Click += akcija;
            toolStripButtonSnimi.EnabledChanged += (s, e) => taster.Enabled = toolStripButtonSnimi.Enabled;
            ((ToolStripMenuItem)menuStrip1.Items[0]).DropDownItems.Add(Dizajn.Stavka(ime + "ToolStripMenuItem", tekst, precica, akcija));
            toolStrip1.Items.Add(taster);
        }

        private void DokumentRobe_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !UslovOSnimanju();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent(DataGridViewColumn[] kolone)
        {
            components = new System.ComponentModel.Container();
            splitContainer1 = new SplitContainer();
            panelZaglavlja = new Panel();
            dataGridView1 = new DataGridView();
            dataGridView2 = new DataGridView();
            statusStrip1 = new StatusStrip();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            ToolStripMenuItem dokument = new ToolStripMenuItem("&Dokument");
            dokument.DropDownItems.AddRange(new ToolStripItem[] { Dizajn.Stavka("noviToolStripMenuItem", "&Novi dokument", Keys.Insert, NoviDokument),
                Dizajn.Stavka("novaStavkaToolStripMenuItem", "Nova &stavka", Keys.Control | Keys.N, NovaStavka), Dizajn.Stavka("snimiToolStripMenuItem", "&Snimi izmene", Keys.Control | Keys.S, Snimi),
                Dizajn.Stavka("brisiToolStripMenuItem", "&Brisanje", Keys.Control | Keys.Delete, Brisi), Dizajn.Stavka("zakljucajToolStripMenuItem", "Zaključaj / otključaj", Keys.Control | Keys.K, Zakljucaj) });
            menuStrip1 = new MenuStrip();
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Items.Add(dokument);
            menuStrip1.Visible = izmene;
            toolStripButtonNovi = Dizajn.Taster("toolStripButtonNovi", "Novi dokument", NoviDokument);
            toolStripButtonNovaStavka = Dizajn.Taster("toolStripButtonNovaStavka", "Nova stavka", NovaStavka);
            toolStripButtonSnimi = Dizajn.Taster("toolStripButtonSnimi", "Snimi", Snimi);
            toolStripButtonBrisi = Dizajn.Taster("toolStripButtonBrisi", "Briši", Brisi);
            toolStripButtonZakljucaj = Dizajn.Taster("toolStripButtonZakljucaj", Program.TextZaRasknjizavanje, Zakljucaj);
            toolStrip1 = new ToolStrip();
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonNovi, toolStripButtonNovaStavka, toolStripButtonSnimi, toolStripButtonBrisi, new ToolStripSeparator(), toolStripButtonZakljucaj });
            toolStrip1.Visible = izmene;
            bindingNavigator1 = Dizajn.Navigator("bindingNavigator1");

            statusBarIznos = new ToolStripStatusLabel();
            statusBarIznos.Name = "statusBarIznos";
            statusBarIznos.Spring = true;
            statusBarIznos.TextAlign = ContentAlignment.MiddleRight;
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Items.Add(statusBarIznos);

            Dizajn.Grid(dataGridView1, "dataGridView1", Dizajn.Kolona("BrojKalkulacijeFakture", "Broj", 60, null, true), Dizajn.Kolona("DatumDokumenta", "Datum", 75, "dd.MM.yyyy", true),
                Dizajn.Kvacica("Status", "Zaključen", 40, true), Dizajn.Kolona("Naziv", "Partner", 140, null, true), Dizajn.Kolona("Iznos", "Iznos", 80, "N2", true));
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            Dizajn.Grid(dataGridView2, "dataGridView2", kolone);
            Dizajn.Podaci(dataGridView2, "Naziv", "NazivRobe", "ProcenatPDV", "Procenat");
            dataGridView2.CellEndEdit += dataGridView2_CellEndEdit;
            Dizajn.UpisujUStavke(dataGridView2);
            dataGridView2.CellValueChanged += dataGridView2_CellValueChanged;
            dataGridView2.CellDoubleClick += dataGridView2_CellDoubleClick;
            dataGridView2.DataError += (s, e) => { };

            panelZaglavlja.Name = "panelZaglavlja";
            panelZaglavlja.Dock = DockStyle.Top;
            panelZaglavlja.Height = 46;
            brojTextBox = Dizajn.Polje(panelZaglavlja, new TextBox(), "brojTextBox", "Broj", 6, 4, 90);
            datumDateTimePicker = Dizajn.Polje(panelZaglavlja, new DateTimePicker(), "datumDateTimePicker", "Datum", 104, 4, 110);
            datumDateTimePicker.Format = DateTimePickerFormat.Short;
            if (saPartnerom)
            {
                partnerComboBox = Dizajn.Polje(panelZaglavlja, new ComboBox(), "partnerComboBox", "Partner", 222, 4, 260);
                partnerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(dataGridView1);
            splitContainer1.Panel2.Controls.Add(dataGridView2);
            splitContainer1.Panel2.Controls.Add(panelZaglavlja);
            Dizajn.Prozor(this, splitContainer1, statusStrip1, menuStrip1, toolStrip1, bindingNavigator1);
            Load += DokumentRobe_Load;
            FormClosing += DokumentRobe_FormClosing;
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
