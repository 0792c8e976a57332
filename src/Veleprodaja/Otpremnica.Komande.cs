using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Wholesale delivery notes (zaglavlje.Opis 'o') of the current warehouse. A note's lines
    /// count as issued goods until they are handed over to an invoice ("Za fakturu", stored as
    /// a nonzero ZavisniTroskovi), which only posting saves.
    /// </summary>
    public partial class Otpremnica : Form
    {
        protected MySqlDataAdapter AdapterTabeleOtpremnica;
        protected MySqlDataAdapter AdapterTabelePoslovnihPartnera;
        protected MySqlDataAdapter AdapterTabeleStavkiOtpremnica;
        protected DataTable TabelaPoslovnihPartnera;
        protected BindingSource PovezivanjeTabelePoslovnihPartnera;
        private DataSet ds;
        private MySqlCommand insertOtpremnica, updateOtpremnica, deleteOtpremnica;
        private MySqlCommand insertStavke, updateStavke, deleteStavke;
        private MySqlCommand PoslednjiBrojKalkulacije;
        private int Prava;
        private int TrenutnaPozicijaPovezivanja = -1;

        /// <summary>
        /// Prints speak for the program's owner rather than for the firm.
        /// </summary>
        protected bool Levo_podaci_korisnika_je_vlasnik { get; set; }

        public Otpremnica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The highest plain number of the warehouse's notes (?SifraMagacina).
        /// </summary>
        private const string cmdPoslednjiBrojOtpremnice = "SELECT COALESCE(MAX(CAST(BrojKalkulacijeFakture AS UNSIGNED)), 0) FROM zaglavlje WHERE BINARY Opis = 'o' AND idMagacin = ?SifraMagacina";

        /// <summary>
        /// Reads back the line just inserted (the insert appends " WHERE idZaglavlje=?idZaglavlje"),
        /// so the new row gets its id and the goods' name, unit and VAT rate.
        /// </summary>
        private string stavkeAdapterCommand
        {
            get
            {
                return string.Format(@"SELECT s.idStavke, r.NazivRobe, j.JedinicaMere, {0} AS Procenat, r.StaraSifra, s.ZavisniTroskovi,
    IF(COALESCE(s.ZavisniTroskovi,0.00)=0.00,0,1) AS ZaFakturu, coalesce(r.idTipRobe, 1) = 4 AS Usluga
FROM stavke s JOIN roba r ON r.idRoba = s.idRoba AND s.idStavke = LAST_INSERT_ID() JOIN pdv p ON p.idPDV = r.idPDV JOIN JedinicaMere j ON j.idJedinicaMere = r.idJedinicaMere", ProcenatUZavisnostiPDVObveznistva);
            }
        }

        /// <summary>
        /// The VAT rate column that applies on the date of supply: "Novi procenat 1" from its date
        /// on, in the year of that date.
        /// </summary>
        protected string ProcenatUZavisnostiPDVObveznistva
        {
            get
            {
                return Program.GodinaPoslovanja.Equals(Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    && dateTimePicker2.Value >= Properties.Settings.Default.PDV_Novi_procenat_1.Date ? "p.`Novi procenat 1`" : "p.Procenat";
            }
        }

        /// <summary>
        /// A new note with the next number, for partner 4 (none yet): saving asks for a partner.
        /// </summary>
        private void NovaOtpremnica()
        {
            if (!UslovOSnimanju())
                return;
            object broj;
            PoslednjiBrojKalkulacije.Parameters.Clear();
            PoslednjiBrojKalkulacije.Parameters.AddWithValue("?SifraMagacina", Program.SifraMagacina);
            try
            {
                conn.Open();
                broj = Convert.ToUInt64(PoslednjiBrojKalkulacije.ExecuteScalar()) + 1;
            }
            finally
            {
                conn.Close();
            }
            DataRow red = TabelaOtpremnica.NewRow();
            red["BrojKalkulacijeFakture"] = broj.ToString();
            // 0 until the note is stored; its lines follow the stored id (the relation cascades).
            red["idZaglavlje"] = 0u;
            red["idPoslovniPartner"] = 4u;
            red["Naziv"] = string.Empty;
            red["Status"] = false;
            red["idMagacin"] = Program.SifraMagacina;
            red["Iznos"] = red["SaRabatom"] = 0.00M;
            red["DatumDokumenta"] = red["DatumKnjizenja"] = red["DatumPrometaDobara"] = red["DatumValute"] = Program.DatumKnjizenja;
            red["OsnovZaFakturisanje"] = red["NapomenaPDV"] = red["NapomenaGore"] = red["NapomenaDole"] = string.Empty;
            // The new note is not a move away from an edited one, so the save check is skipped.
            PovezivanjeOtpremnica.CurrentChanged -= new EventHandler(PovezivanjeOtpremnica_CurrentChanged);
            try
            {
                TabelaOtpremnica.Rows.Add(red);
                PovezivanjeOtpremnica.Position = PovezivanjeOtpremnica.Find("BrojKalkulacijeFakture", red["BrojKalkulacijeFakture"]);
                TrenutnaPozicijaPovezivanja = PovezivanjeOtpremnica.Position;
                Dizajn.TekuciRed(dataGridView1, TrenutnaPozicijaPovezivanja, "BrojKalkulacijeFakture");
            }
            finally
            {
                PovezivanjeOtpremnica.CurrentChanged += new EventHandler(PovezivanjeOtpremnica_CurrentChanged);
            }
            PSD();
            PronadjiKupca(4);
            IzracunajSume();
            omoguciMenije(2, 1, 2, 0, 0);
            KupacComboBox.Select();
        }

        private void UkloniPrazneStavke()
        {
            Dizajn.UkloniPrazneStavke(TabelaStavkiOtpremnica);
        }

        private bool UslovOSnimanju()
        {
            return UslovOSnimanju(false);
        }

        /// <summary>
        /// Dropped changes leave the totals of the note as it was, unless the window is closing.
        /// </summary>
        private bool UslovOSnimanju(bool zatvaranje)
        {
            if (TabelaOtpremnica == null)
                return true;
            bool dalje = Dizajn.UslovOSnimanju(panelZaglavlje, dataGridView2, PovezivanjeOtpremnica, TabelaOtpremnica, TabelaStavkiOtpremnica, SnimiOtpremnicu);
            if (dalje && !zatvaranje)
                IzracunajSume();
            return dalje;
        }

        /// <summary>
        /// Posts the note: it is locked, and the lines marked "Za fakturu" are handed over to an
        /// invoice; the others stay issued by the note.
        /// </summary>
        private void Rasknjizi()
        {
            if (PovezivanjeOtpremnica.Current == null)
                return;
            dataGridView2.EndEdit();
            Dizajn.UpisiPolja(panelZaglavlje);
            PovezivanjeStavkiOtpremnica.EndEdit();
            UkloniPrazneStavke();
            foreach (DataRowView stavka in PovezivanjeStavkiOtpremnica)
                if (!(stavka["ZaFakturu"] is DBNull) && Convert.ToInt64(stavka["ZaFakturu"]) == 0)
                    stavka["ZaFakturu"] = DBNull.Value;
            ((DataRowView)PovezivanjeOtpremnica.Current)["Status"] = true;
            PovezivanjeOtpremnica.EndEdit();
            if (!SnimiFakturuRasknjizeno(brojFaktureTextBox.Text))
                TabelaOtpremnica.RejectChanges();
        }

        private void Otkljucaj()
        {
            if (PovezivanjeOtpremnica.Current == null)
                return;
            ((DataRowView)PovezivanjeOtpremnica.Current)["Status"] = false;
            PovezivanjeOtpremnica.EndEdit();
            if (!SnimiFakturuRasknjizeno(brojFaktureTextBox.Text))
                TabelaOtpremnica.RejectChanges();
        }

        private static readonly string[] UnosneKolone = { "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom", "ZaFakturu" };

        private void ZakljucavanjeForme()
        {
            PodesiUnos(false);
            toolStripButton9.Text = Program.TextZaOtkljucavanje;
            omoguciMenije(0, 0, 0, 1, 1);
        }

        private void OtkljucavanjeForme()
        {
            PodesiUnos(true);
            toolStripButton9.Text = Program.TextZaRasknjizavanje;
            omoguciMenije(1, 2, 1, 1, 2);
        }

        private void PodesiUnos(bool dozvoljen)
        {
            Dizajn.PodesiUnos(dozvoljen, dataGridView2, UnosneKolone, panelZaglavlje, rabatToolStripMenuItem, toolStripButton8);
        }

        /// <summary>
        /// The totals of the current note in the status bar, and its lock. The lines are taken from
        /// the note's row: under Mono their binding follows a new current note only after the
        /// CurrentChanged handlers.
        /// </summary>
        private void IzracunajSume()
        {
            decimal vrednost = 0.00M, pdv = 0.00M;
            if (PovezivanjeOtpremnica.Current != null)
                foreach (DataRowView stavka in ((DataRowView)PovezivanjeOtpremnica.Current).CreateChildView("FK_Zaglavlje"))
                {
                    vrednost += Program.BezbedanDecimal(stavka["Vrednost"]);
                    pdv += Program.BezbedanDecimal(stavka["VrednostPDV"]);
                }
            // A retail note's values hold their VAT.
            statusBarIznos.Text = string.Format("Vrednost: {0:###,###,##0.00}   PDV: {1:###,###,##0.00}   Ukupno: {2:###,###,##0.00}", vrednost, pdv,
                vrednost + (DaLijeModul.Maloprodaja() ? 0 : pdv));
            if (PovezivanjeOtpremnica.Current == null)
                return;
            if (Program.BezbedanBool(((DataRowView)PovezivanjeOtpremnica.Current)["Status"]))
                ZakljucavanjeForme();
            else
                OtkljucavanjeForme();
        }

        private void PronadjiKupca(uint idPartnera)
        {
            int pozicijaPartnera = PovezivanjeTabelePoslovnihPartnera.Find("idPoslovniPartner", idPartnera);
            if (pozicijaPartnera >= 0)
                PovezivanjeTabelePoslovnihPartnera.Position = pozicijaPartnera;
        }

        /// <summary>
        /// The partner picked in the partner register (where one may also be added) becomes the
        /// note's customer.
        /// </summary>
        private void PronadjiPoslovnogPartnera()
        {
            using (PoslovniPartneri partneri = new PoslovniPartneri(Program.ConnectionString, Program.StampatiDatumStampeFuter))
            {
                if (partneri.ShowDialog() != DialogResult.OK || partneri.dataGridView1.CurrentRow == null || partneri.dataGridView1.CurrentRow.IsNewRow)
                    return;
                string naziv = Program.BezbedanString(partneri.dataGridView1.CurrentRow.Cells["Naziv"].Value);
                TabelaPoslovnihPartnera.Clear();
                AdapterTabelePoslovnihPartnera.Fill(TabelaPoslovnihPartnera);
                int pozicijaPartnera = PovezivanjeTabelePoslovnihPartnera.Find("Naziv", naziv);
                if (pozicijaPartnera >= 0)
                    PovezivanjeTabelePoslovnihPartnera.Position = pozicijaPartnera;
            }
        }

        /// <summary>
        /// The goods code column shows the id, or the old code where goods are coded by it.
        /// </summary>
        private void PromeniKolonuIDRoba()
        {
            Dizajn.Povezi(dataGridView2, "idRoba", Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra");
        }

        /// <summary>
        /// A line already handed over to an invoice stays as it is.
        /// </summary>
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= dataGridView2.Rows.Count)
                return;
            DataGridViewRow red = dataGridView2.Rows[e.RowIndex];
            DataRowView stavka = red.IsNewRow ? null : red.DataBoundItem as DataRowView;
            bool predata = stavka != null && stavka.Row.RowState == DataRowState.Unchanged && Program.BezbedanInt32(stavka["ZaFakturu"]) == 1;
            if (red.ReadOnly != predata)
                red.ReadOnly = predata;
        }

        /// <summary>
        /// A goods code typed into a line fills in the goods' name, unit, VAT rate and wholesale
        /// price. With quick entry on, three or more letters open the goods register on them.
        /// </summary>
        protected virtual void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != dataGridView2.Columns["idRoba"].Index || dataGridView2.CurrentCell == null || dataGridView2.CurrentCell.RowIndex != e.RowIndex)
                return;
            DataGridViewRow red = dataGridView2.Rows[e.RowIndex];
            string sifra = Program.BezbedanString(red.Cells["idRoba"].Value).Trim();
            if (brziUnosRobe3SlovaToolStripMenuItem.Checked && sifra.Length >= 3 && Regex.IsMatch(sifra, "[^0-9]"))
            {
                Dizajn.IzaberiRobu(dataGridView2, e.RowIndex, Program.SifraMagacina, sifra);
                return;
            }
            DataRow roba = Dizajn.PronadjiRobu(red, Program.SifraMagacina, ProcenatUZavisnostiPDVObveznistva);
            if (roba != null)
            {
                DataRowView stavka = (DataRowView)red.DataBoundItem;
                foreach (string kolona in new[] { "NazivRobe", "Procenat", "JedinicaMere", "ProdajnaCena", "idRoba", "Usluga" })
                    stavka[kolona] = roba[kolona];
                stavka["CenaSaRabatom"] = roba["ProdajnaCena"];
            }
            IzracunajSume();
            omoguciMenije(2, 1, 2, 2, 0);
        }

        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Dizajn.IzaberiRobu(dataGridView2, e, Program.SifraMagacina);
        }

        /// <summary>
        /// After the tables are loaded (Otpremnica_Load). The window keeps room for the lines
        /// under the header (the retail note's designer allows a smaller one, the size it opens
        /// with at first; Mono's grid fails to add a line it has no room to show).
        /// </summary>
        private void Otpremnica_PosleUcitavanja(object sender, EventArgs e)
        {
            if (TabelaOtpremnica != null)
                Dizajn.BezLaznihIzmena(TabelaOtpremnica, TabelaStavkiOtpremnica);
            MinimumSize = new System.Drawing.Size(Math.Max(MinimumSize.Width, 640), Math.Max(MinimumSize.Height, 420));
        }

        private void novaOtpremnicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NovaOtpremnica();
        }

        private void unosNoveStavkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PovezivanjeOtpremnica.Current == null || dataGridView2.Columns["idRoba"].ReadOnly)
                return;
            Dizajn.NovaStavka(dataGridView2, TabelaStavkiOtpremnica, ((DataRowView)PovezivanjeOtpremnica.Current)["idZaglavlje"], PovezivanjeOtpremnica);
        }

        private void snimiIzmeneCtrlSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView2.EndEdit();
            Dizajn.UpisiPolja(panelZaglavlje);
            UkloniPrazneStavke();
            SnimiOtpremnicu();
        }

        /// <summary>
        /// From the lines' grid the current line is deleted, else the note.
        /// </summary>
        private void brisanjeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Dizajn.UGridu(dataGridView2))
                ObrisiStavkuOtpremnice();
            else
                ObrisiOtpremnicu();
        }

        private void rabatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OdradiRabat();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            SakrijPrikazi();
        }

        private void prikaziGlavniToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Prikazi(prikaziGlavniToolbarToolStripMenuItem, toolStrip1, "{0}: Glavni ToolBar vidljiv");
        }

        private void prikaziNavigacijuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Prikazi(prikaziNavigacijuToolStripMenuItem, bindingNavigator1, "{0}: Navigacija vidljiva");
        }

        private void sakrijPrikaziStatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Prikazi(sakrijPrikaziStatusBarToolStripMenuItem, statusStrip1, "{0}: StatusBar vidljiv");
        }

        private void brziUnosRobe3SlovaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Prikazi(brziUnosRobe3SlovaToolStripMenuItem, null, "{0} - brzi unos robe");
        }

        /// <summary>
        /// Turns a view option over and keeps it for the user (the window's Shown reads it).
        /// </summary>
        private void Prikazi(ToolStripMenuItem stavka, Control deo, string podesavanje)
        {
            stavka.Checked = !stavka.Checked;
            if (deo != null)
                deo.Visible = stavka.Checked;
            Program.podaciNovo.UbaciZaTrenutnogKorisnikaNaNivouPrograma(string.Format(podesavanje, Name), stavka.Checked);
        }
    }
}
