using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;

namespace RMPCSharpMySql.Repromaterijal.Ulaz
{
    /// <summary>
    /// The rest of the return to a supplier (zaglavlje.Opis 'D') of the current warehouse: its
    /// constructors, fields, controls and the handlers the loading and saving code uses.
    /// </summary>
    public partial class Povracaj_dobavljacu
    {
        private const string OZNAKA_U_ZAGLAVLJU = "D";

        private MySqlConnection conn;
        private MySqlDataAdapter AdapterPovracaja, AdapterPoslovnihPartnera, AdapterStavkiPovracaja;
        private DataTable TabelaPovracaja, TabelaStavkiPovracaja, TabelaPoslovnihPartnera;
        private BindingSource PovezivanjePovracaja, PovezivanjeStavkiPovracaja, PovezivanjePoslovnihPartnera;
        private MySqlCommand insertStavke, updateStavke, deleteStavke, insertPovracaj, updatePovracaj, deletePovracaj;
        private int Prava;
        private PozicioniranjeProzora pozicija;
        private FormWindowState PrethodnoStanje;
        private bool TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera;
        private bool TrebaPronaciOdredjenuKalkulaciju;
        private uint IDKalkulacije, IDRobe;

        public Povracaj_dobavljacu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens on return IDKalkulacije, at its item of goods IDRobe (KEPU's double click).
        /// </summary>
        public Povracaj_dobavljacu(uint IDKalkulacije, uint IDRobe)
            : this()
        {
            TrebaPronaciOdredjenuKalkulaciju = true;
            this.IDKalkulacije = IDKalkulacije;
            this.IDRobe = IDRobe;
        }

        /// <summary>
        /// Settles the pending changes before the return is left: saved, kept for more editing
        /// (false) or dropped.
        /// </summary>
        private bool UslovOSnimanju()
        {
            ZavrsiIzmene(null, null);
            return Veleprodaja.Dokumenti.UslovOSnimanju(SnimiPovracaj, TabelaPovracaja, TabelaStavkiPovracaja);
        }

        /// <summary>
        /// Shows the current return: its partner in the list and its items; a locked one (Status)
        /// can't be edited.
        /// </summary>
        private void OsvezavanjePrikaza()
        {
            DataRowView povracaj = (DataRowView)PovezivanjePovracaja.Current;
            // The grid is bound again to the loaded items: Mono's grid, bound while they load,
            // loses track of its rows (its edits no longer reach them).
            object izvor = dataGridView2.DataSource;
            dataGridView2.DataSource = null;
            TabelaStavkiPovracaja.Clear();
            if (povracaj != null && !(povracaj["idZaglavlje"] is DBNull))
            {
                AdapterStavkiPovracaja.SelectCommand.CommandText = @"SELECT Procenat, r.idPDV, r.NazivRobe, s.* FROM stavke AS s
                    JOIN roba r USING(idRoba) JOIN pdv p USING(idPDV) WHERE s.idZaglavlje = ?idZaglavlje ORDER BY s.idStavke";
                AdapterStavkiPovracaja.SelectCommand.Parameters.Clear();
                AdapterStavkiPovracaja.SelectCommand.Parameters.AddWithValue("?idZaglavlje", povracaj["idZaglavlje"]);
                AdapterStavkiPovracaja.Fill(TabelaStavkiPovracaja);
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = true;
                PovezivanjePoslovnihPartnera.Position = PovezivanjePoslovnihPartnera.Find("idPoslovniPartner", povracaj["idPoslovniPartner"]);
                TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera = false;
            }
            dataGridView2.DataSource = izvor;
            bool zakljucan = povracaj == null || true.Equals(povracaj["Status"]);
            dataGridView2.ReadOnly = zakljucan;
            dataGridView2.AllowUserToDeleteRows = toolStripButtonNovaStavka.Enabled = novaStavkaToolStripMenuItem.Enabled = !zakljucan;
            comboBox1.Enabled = brFaktureDobavljaca.Enabled = BrojKalukulacije.Enabled = DatumFakture.Enabled = DatumValute.Enabled = DatumPrometa.Enabled = !zakljucan;
            bool izmene = TabelaPovracaja.GetChanges() != null || TabelaStavkiPovracaja.GetChanges() != null;
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = izmene;
            toolStripButton6.Enabled = stampaCtrlPToolStripMenuItem.Enabled = povracaj != null && !izmene;
        }

        /// <summary>
        /// The code column shows idRoba: the items' query holds no other code of the goods.
        /// </summary>
        private void PromeniKolonuIDRoba()
        {
            dataGridView2.Columns["idRoba"].DataPropertyName = "idRoba";
        }

        private void DodajIzracunateKolone()
        {
            TabelaStavkiPovracaja.Columns.Add("Nabavna Vrednost", typeof(decimal)).Expression = "NabavnaCena*Kolicina";
        }

        /// <summary>
        /// Goes to return idKalkulacije (the current one stays when it is not among them) and to
        /// its first item of goods idRobe.
        /// </summary>
        private void PronadjiOdredjenuKalkulaciju(uint idKalkulacije, uint idRobe)
        {
            Veleprodaja.Dizajn.Pronadji(PovezivanjePovracaja, PovezivanjeStavkiPovracaja, idKalkulacije, idRobe, OsvezavanjePrikaza);
        }

        private void PovezivanjeUlaznihFaktura_PositionChanged(object sender, EventArgs e)
        {
            OsvezavanjePrikaza();
        }

        /// <summary>
        /// A partner picked in the list becomes the current return's partner.
        /// </summary>
        private void PovezivanjePoslovnihPartnera_PositionChanged(object sender, EventArgs e)
        {
            if (!TrenutnoMenjaFakturuINeTrebaRegistrovatiPromenuPoslovnogPartnera && Veleprodaja.Dizajn.PreuzmiPartnera(PovezivanjePovracaja, PovezivanjePoslovnihPartnera, "Naziv", "Naziv"))
                PovezivanjePovracaja.EndEdit();
        }

        private void TabelaUlaznihFaktura_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            toolStripButton4.Enabled = snimiIzmeneCtrlSToolStripMenuItem.Enabled = true;
            toolStripButton6.Enabled = stampaCtrlPToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// A return with changes is left only once they are settled.
        /// </summary>
        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dataGridView1.Focused && !UslovOSnimanju())
                e.Cancel = true;
        }

        /// <summary>
        /// A ticked Status (the return locked) goes into the row when the list is left.
        /// </summary>
        private void dataGridView1_LostFocus(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
        }

        private void noviPovracaj_Click(object sender, EventArgs e)
        {
            NovoZaglavlje();
        }

        /// <summary>
        /// A new item of the current return, its goods code to be typed. The grid has no empty last
        /// row for new items: under Mono a bound grid's new row puts stray rows into its source.
        /// </summary>
        private void novaStavka_Click(object sender, EventArgs e)
        {
            if (PovezivanjePovracaja.Current == null || !toolStripButtonNovaStavka.Enabled)
                return;
            DataRow stavka = TabelaStavkiPovracaja.NewRow();
            stavka["idZaglavlje"] = ((DataRowView)PovezivanjePovracaja.Current)["idZaglavlje"];
            TabelaStavkiPovracaja.Rows.Add(stavka);
            dataGridView2.Focus();
            dataGridView2.CurrentCell = dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells["idRoba"];
        }

        private void snimi_Click(object sender, EventArgs e)
        {
            ZavrsiIzmene(null, null);
            SnimiPovracaj();
        }

        /// <summary>
        /// Ends the pending edits of the return and its items and drops new items left without
        /// goods, before a save or the check for changes (as the saving code drops the grid's
        /// half-entered new row). Under Mono a row that a binding has begun to edit holds its
        /// values as proposed even when none changed, and ending the edit marks it modified: such
        /// an edit is cancelled instead.
        /// </summary>
        private void ZavrsiIzmene(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            dataGridView2.EndEdit();
            foreach (DataTable tabela in new[] { TabelaPovracaja, TabelaStavkiPovracaja })
                foreach (DataRow red in tabela.Rows)
                    if (red.HasVersion(DataRowVersion.Proposed) && red.HasVersion(DataRowVersion.Current))
                    {
                        bool izmenjen = false;
                        foreach (DataColumn kolona in tabela.Columns)
                            izmenjen |= kolona.Expression.Length == 0 && !red[kolona, DataRowVersion.Proposed].Equals(red[kolona, DataRowVersion.Current]);
                        if (izmenjen)
                            red.EndEdit();
                        else
                            red.CancelEdit();
                    }
            Veleprodaja.Dizajn.UkloniPrazneStavke(TabelaStavkiPovracaja);
        }

        /// <summary>
        /// The current return, its header and items, in the print preview of the materials'
        /// receipt layout (with or without VAT).
        /// </summary>
        private void stampa_Click(object sender, EventArgs e)
        {
            using (crStampa crf = Pripremi_stampu())
                crf.ShowDialog(this);
        }

        internal crStampa Pripremi_stampu()
        {
            DataTable zaglavlje = TabelaPovracaja.Clone();
            zaglavlje.ImportRow(((DataRowView)PovezivanjePovracaja.Current).Row);
            DataTable stavke = TabelaStavkiPovracaja.Copy();
            stavke.TableName = "stavke";
            DataSet podaci = new DataSet("Povracaj_dobavljacu");
            podaci.Tables.AddRange(new[] { zaglavlje, stavke });
            CrystalDecisions.CrystalReports.Engine.ReportDocument izvestaj = Program.PDVObveznik ? (CrystalDecisions.CrystalReports.Engine.ReportDocument)new Prijemnica_stampa_PDV() : new Prijemnica_stampa_NEPDV();
            izvestaj.SetDataSource(podaci);
            crStampa crf = new crStampa(izvestaj, Program.ConnectionString, Program.StampatiDatumStampeFuter);
            crf.Text = "Povraćaj dobavljaču " + BrojKalukulacije.Text;
            return crf;
        }

        /// <summary>
        /// The loading code names the items' columns after binding the grid; Mono's grid shows
        /// their values only once bound again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dataGridView2.DataSource = null;
            dataGridView2.DataSource = PovezivanjeStavkiPovracaja;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem povracajToolStripMenuItem;
        private ToolStripMenuItem noviPovracajCtrlNToolStripMenuItem;
        private ToolStripMenuItem novaStavkaToolStripMenuItem;
        private ToolStripMenuItem snimiIzmeneCtrlSToolStripMenuItem;
        private ToolStripMenuItem stampaCtrlPToolStripMenuItem;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton toolStripButtonNovi;
        private ToolStripButton toolStripButtonNovaStavka;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton6;
        private Panel panelZaglavlje;
        private Label labelDobavljac, labelBroj, labelBrojDobavljaca, labelDatumFakture, labelDatumValute, labelDatumPrometa;
        private ComboBox comboBox1;
        private TextBox BrojKalukulacije;
        private TextBox brFaktureDobavljaca;
        private DateTimePicker DatumFakture, DatumValute, DatumPrometa;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private DataSetCRStampe dataSetCRStampe;
        private PDVTableAdapter pDVTableAdapter;

        private static DataGridViewTextBoxColumn Kolona(string ime, string naslov, int sirina, bool samoCitanje)
        {
            return new DataGridViewTextBoxColumn { Name = ime, HeaderText = naslov, Width = sirina, ReadOnly = samoCitanje };
        }

        private static DateTimePicker Datum(string ime, int x)
        {
            return new DateTimePicker { Name = ime, Format = DateTimePickerFormat.Short, Location = new Point(x, 50), Size = new Size(110, 20) };
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            povracajToolStripMenuItem = new ToolStripMenuItem("&Povraćaj");
            noviPovracajCtrlNToolStripMenuItem = new ToolStripMenuItem("&Novi povraćaj", null, noviPovracaj_Click) { ShortcutKeys = Keys.Control | Keys.N };
            novaStavkaToolStripMenuItem = new ToolStripMenuItem("Nova st&avka", null, novaStavka_Click) { ShortcutKeys = Keys.Control | Keys.Insert };
            snimiIzmeneCtrlSToolStripMenuItem = new ToolStripMenuItem("&Snimi izmene", null, snimi_Click) { ShortcutKeys = Keys.Control | Keys.S };
            stampaCtrlPToolStripMenuItem = new ToolStripMenuItem("Š&tampa", null, stampa_Click) { ShortcutKeys = Keys.Control | Keys.P };
            bindingNavigator1 = new BindingNavigator(true);
            toolStripButtonNovi = new ToolStripButton("Novi povraćaj", null, noviPovracaj_Click, "toolStripButtonNovi");
            toolStripButtonNovaStavka = new ToolStripButton("Nova stavka", null, novaStavka_Click, "toolStripButtonNovaStavka");
            toolStripButton4 = new ToolStripButton("Snimi", null, snimi_Click, "toolStripButton4");
            toolStripButton6 = new ToolStripButton("Štampa", null, stampa_Click, "toolStripButton6");
            panelZaglavlje = new Panel();
            labelDobavljac = new Label { Text = "&Dobavljač:", Location = new Point(6, 8), AutoSize = true };
            comboBox1 = new ComboBox { Name = "comboBox1", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 24), Size = new Size(250, 21) };
            labelBroj = new Label { Text = "&Broj povraćaja:", Location = new Point(266, 8), AutoSize = true };
            BrojKalukulacije = new TextBox { Name = "BrojKalukulacije", Location = new Point(266, 24), Size = new Size(110, 20) };
            labelBrojDobavljaca = new Label { Text = "Broj dokumenta &dobavljača:", Location = new Point(386, 8), AutoSize = true };
            brFaktureDobavljaca = new TextBox { Name = "brFaktureDobavljaca", Location = new Point(386, 24), Size = new Size(160, 20) };
            labelDatumFakture = new Label { Text = "Datum &dokumenta:", Location = new Point(560, 8), AutoSize = true };
            DatumFakture = Datum("DatumFakture", 560);
            DatumFakture.Location = new Point(560, 24);
            labelDatumValute = new Label { Text = "Datum &valute:", Location = new Point(6, 53), AutoSize = true };
            DatumValute = Datum("DatumValute", 90);
            labelDatumPrometa = new Label { Text = "Datum p&rometa:", Location = new Point(210, 53), AutoSize = true };
            DatumPrometa = Datum("DatumPrometa", 300);
            dataGridView1 = new DataGridView();
            dataGridView2 = new DataGridView();
            dataSetCRStampe = new DataSetCRStampe();
            pDVTableAdapter = new PDVTableAdapter();
            menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator1).BeginInit();
            bindingNavigator1.SuspendLayout();
            panelZaglavlje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView2).BeginInit();
            SuspendLayout();
            //
            // menuStrip1
            //
            povracajToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { noviPovracajCtrlNToolStripMenuItem, novaStavkaToolStripMenuItem, snimiIzmeneCtrlSToolStripMenuItem, stampaCtrlPToolStripMenuItem });
            menuStrip1.Items.Add(povracajToolStripMenuItem);
            menuStrip1.Name = "menuStrip1";
            //
            // bindingNavigator1: moves through the returns; a new one comes from "Novi povraćaj"
            //
            bindingNavigator1.Items.Remove(bindingNavigator1.AddNewItem);
            bindingNavigator1.Items.Remove(bindingNavigator1.DeleteItem);
            bindingNavigator1.AddNewItem = null;
            bindingNavigator1.DeleteItem = null;
            bindingNavigator1.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), toolStripButtonNovi, toolStripButtonNovaStavka, toolStripButton4, toolStripButton6 });
            bindingNavigator1.Name = "bindingNavigator1";
            toolStripButton4.Enabled = false;
            //
            // panelZaglavlje
            //
            panelZaglavlje.Controls.AddRange(new Control[] { labelDobavljac, comboBox1, labelBroj, BrojKalukulacije, labelBrojDobavljaca, brFaktureDobavljaca,
                labelDatumFakture, DatumFakture, labelDatumValute, DatumValute, labelDatumPrometa, DatumPrometa });
            panelZaglavlje.Dock = DockStyle.Top;
            panelZaglavlje.Name = "panelZaglavlje";
            panelZaglavlje.Size = new Size(900, 80);
            BrojKalukulacije.TextChanged += new EventHandler(BrojKalukulacije_TextChanged);
            brFaktureDobavljaca.TextChanged += new EventHandler(brFaktureDobavljaca_TextChanged);
            DatumFakture.ValueChanged += new EventHandler(DatumFakture_ValueChanged);
            DatumValute.ValueChanged += new EventHandler(DatumValute_ValueChanged);
            //
            // dataGridView1: the returns, above the current one's items
            //
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                Kolona("DatumDokumenta", "Datum", 90, true), Kolona("BrojKalkulacijeFakture", "Broj povraćaja", 100, true), Kolona("Dobavljac", "Dobavljač", 250, true),
                Kolona("BrojFaktureDobavljaca", "Broj dokumenta dobavljača", 160, true),
                new DataGridViewCheckBoxColumn { Name = "Status", HeaderText = "Zaključen", Width = 70 } });
            dataGridView1.Dock = DockStyle.Top;
            dataGridView1.Height = 170;
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.RowValidating += new DataGridViewCellCancelEventHandler(dataGridView1_RowValidating);
            //
            // dataGridView2
            //
            dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
                Kolona("idRoba", "Šifra", 60, false), Kolona("Naziv", "Naziv", 220, true), Kolona("JedinicaMere", "JM", 40, true),
                Kolona("Kolicina", "Količina", 80, false), Kolona("NabavnaCena", "Nabavna cena", 90, false), Kolona("ZavisniTroskovi", "Zavisni troškovi", 90, false),
                Kolona("NabavnaVrednost", "Nabavna vrednost", 100, true), Kolona("Marza", "Marža", 70, true), Kolona("ProdajnaCena", "Prodajna cena", 90, false),
                Kolona("ProcenatPDV", "PDV %", 50, true), Kolona("ProdajnaVrednostBezPDV", "Prodajna vrednost bez PDV-a", 110, false), Kolona("IznosPDV", "Iznos PDV-a", 90, false),
                Kolona("ProdajnaVrednost", "Prodajna vrednost sa PDV-om", 110, false) });
            dataGridView2.AllowUserToAddRows = false;
            dataGridView2.Dock = DockStyle.Fill;
            dataGridView2.Name = "dataGridView2";
            //
            // Povracaj_dobavljacu
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 560);
            Controls.Add(dataGridView2);
            Controls.Add(dataGridView1);
            Controls.Add(panelZaglavlje);
            Controls.Add(bindingNavigator1);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            // The size of a first open, when no size is stored (PozicioniranjeProzora).
            MinimumSize = new Size(900, 560);
            Name = "Povracaj_dobavljacu";
            Text = "Povraćaj dobavljaču";
            Load += new EventHandler(KalkulacijaUlazRobe_Load);
            FormClosing += new FormClosingEventHandler(ZavrsiIzmene);
            FormClosing += new FormClosingEventHandler(KalkulacijaUlazRobe_FormClosing);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bindingNavigator1).EndInit();
            bindingNavigator1.ResumeLayout(false);
            bindingNavigator1.PerformLayout();
            panelZaglavlje.ResumeLayout(false);
            panelZaglavlje.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
