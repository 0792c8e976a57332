using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Konobar
{
    /// <summary>
    /// The rest of the waiter terminal: saving, the screen's state, bills, printing and the
    /// handlers the designer wires.
    /// </summary>
    public partial class Konobar
    {
        /// <summary>
        /// The table the order list is narrowed to ("izdvoj sto"); empty for all tables.
        /// </summary>
        private string _izdvojeni_sto = string.Empty;

        /// <summary>
        /// The orders of the bill being printed.
        /// </summary>
        private List<int> _idovi_racuna = new List<int>();

        /// <summary>
        /// The payment of the bill being printed (1 cash, 2 card, 3 cheque, 5 invoice).
        /// </summary>
        private int _nacin_placanja;

        ToolStripMenuItem prenosUUgostiteljToolStripMenuItem;

        protected override void OnLoad(EventArgs e)
        {
            // Mono's BindingSource drops a relation named while it is being initialised (it then
            // lists the orders instead of their items); it is named again here.
            konobar_stavke_porudzbeniceBindingSource.DataMember = "Konobar_stavke_porudžbenice_ibfk_1";
            base.OnLoad(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Mono's ToolStripPanel puts its strips into rows once, in TabIndex order and hidden
            // ones too, and sizes a strip to its items unless it stretches: the command bar gets the
            // first row (the hidden menu goes below it) and the row's width. Mono sizes the command
            // box by its text, so it keeps the designer's width as its least.
            menuStrip1.TabIndex = toolStripGore.TabIndex = gore_toolStrip.TabIndex + 1;
            gore_toolStrip.Stretch = true;
            unos_toolStripTextBox.TextBox.MinimumSize = new Size(200, 0);
            base.OnHandleCreated(e);
        }

        #region Unos
        private void PripremiUnos(string tekst)
        {
            Unosena_komanda = tekst;
            Podesi_trazi_komandu();
            unos_toolStripTextBox.Focus();
            unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
        }

        /// <summary>
        /// With command lookup on, the box turns Coral while its text is a control code.
        /// </summary>
        private void Podesi_trazi_komandu()
        {
            unos_toolStripTextBox.BackColor = Properties.Settings.Default.Konobar_trazi_komandu && konobar_kontrolni_kodoviBindingSource.Find("Kod", Unosena_komanda.Trim()) >= 0
                ? Color.Coral : SystemColors.Window;
        }

        /// <summary>
        /// The commands and control codes the box offers while typing.
        /// </summary>
        private void Kreiraj_listu_predefinisanih_komandi()
        {
            AutoCompleteStringCollection lista = new AutoCompleteStringCollection();
            lista.AddRange(predefinisaneKomande.ToArray());
            foreach (DataRow red in dataSetCRStampe.konobar_kontrolni_kodovi.Rows)
                lista.Add(red["Kod"].ToString());
            unos_toolStripTextBox.AutoCompleteCustomSource = lista;
        }

        private void unos_toolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            // A typed price-list code makes its entry the current one, the one Dodaj_stavku adds.
            int i = cenovnikBindingSource.Find("Šifra", Unosena_komanda.Trim());
            if (i >= 0)
                cenovnikBindingSource.Position = i;
            Podesi_trazi_komandu();
        }

        private void unos_toolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Obradi_unos();
            }
        }

        private void unos_toolStripTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Pokreni_odbrojavanje_nestanak_stolova();
        }

        private void unos_toolStripTextBox_DoubleClick(object sender, EventArgs e)
        {
            unos_toolStripTextBox.SelectAll();
        }

        private void unos_natpis_toolStripButton_Click(object sender, EventArgs e)
        {
            Obradi_unos();
        }
        #endregion

        #region Stanje ekrana
        private void PodesiOmogucenostTastera()
        {
            bool ima_stavki = konobar_stavke_porudzbeniceBindingSource.Count > 0;
            Omogucene_kolicine(Prijavljen && MozeDaSeMenja && ima_stavki);
            kroz_5_toolStripButton.Enabled = kroz_4_toolStripButton.Enabled;
            brisi_zadnji_toolStripButton.Enabled = brisi_sve_stavke_toolStripButton.Enabled = stornoToolStripMenuItem.Enabled = Prijavljen && MozeDaSeMenja && ima_stavki;
            racunToolStripMenuItem.Enabled = Prijavljen && Moze_racun && konobar_porudzbenicaBindingSource.Current != null && !StampanRacun;
            fakturaToolStripMenuItem.Enabled = racun_karticaToolStripMenuItem.Enabled = racun_cekToolStripMenuItem.Enabled = racunToolStripMenuItem.Enabled;
            gotovina_toolStripButton.Enabled = cek_toolStripButton.Enabled = kartica_toolStripButton.Enabled = faktura_toolStripButton.Enabled = racunToolStripMenuItem.Enabled;
            za_poneti_toolStripButton.Enabled = kuver_toolStripButton.Enabled = rashod_toolStripButton.Enabled = Prijavljen && MozeDaSeMenja;
            novaPorudzbenicaToolStripMenuItem.Enabled = Prijavljen && Moze_nova_porudzbenica;
        }

        private void PodesiOmogucenostUnosaStavke()
        {
            Moze_novi_artikal = Prijavljen && MozeDaSeMenja;
        }

        private void PodesiNatpisStorna()
        {
            stornoToolStripMenuItem.Text = StampanaPorudzbenica ? "&Storno" : "Briši/&Storno";
        }

        private void stornoToolStripMenuItem_TextChanged(object sender, EventArgs e)
        {
            stornoToolStripButton.Text = stornoToolStripMenuItem.Text.Replace("&", string.Empty);
        }

        private void stornoToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            stornoToolStripButton.Enabled = stornoToolStripMenuItem.Enabled;
        }

        private void racunToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            racunToolStripButton.Enabled = racunToolStripMenuItem.Enabled;
        }

        private void racun_cekToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            racun_cekToolStripButton.Enabled = racun_cekToolStripMenuItem.Enabled;
        }

        private void racun_karticaToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            racun_karticaToolStripButton.Enabled = racun_karticaToolStripMenuItem.Enabled;
        }

        private void fakturaToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            fakturaToolStripButton.Enabled = fakturaToolStripMenuItem.Enabled;
        }

        private void snimiToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = Snimljeno ? Program.NorrevexCopyright : "Porudžbenica nije snimljena.";
        }

        private void namesti_tooltip_na_taster_Racun()
        {
            racunToolStripButton.ToolTipText = Properties.Settings.Default.KonobarRacunNaDvoklik ? "Račun: dvoklik" : "Račun: klik";
        }

        /// <summary>
        /// The fiscal device the terminal issues bills paid in cash, by card or cheque on: the one
        /// chosen in the program's settings (with none they go to the printer). A MetaLINK device
        /// is also the one the price list gets.
        /// </summary>
        private void PrimeniFiskalnaPodesavanja()
        {
            if (FiskalniUredjaj != null)
                FiskalniUredjaj.Destroy();
            IzabraniUredjaj = string.Empty;
            FiskalniUredjaj = FunkcijeBaze.InicijalizacijaFiskalnogUredjaja(ref IzabraniUredjaj, ref serialPort1);
            Promenljive.FiskalniUredjaj_Konobar = FiskalniUredjaj as NorrevexUtil.Fiskalni_uredjaj.MetaLINK.MetaLINK;
        }

        private void Podesi_velicinu_fontova_gridova()
        {
            foreach (DataGridView grid in new DataGridView[] { konobar_porudzbenicaDataGridView, stavkeKonobarPorudzbeniceZaStampuDataGridView, konobar_stavke_porudzbeniceDataGridView })
                grid.RowTemplate.Height = grid.DefaultCellStyle.Font == null ? grid.RowTemplate.Height : grid.DefaultCellStyle.Font.Height + 8;
        }

        private void Prikazi_naziv_konobara()
        {
            toolStripStatusLabel1.Text = Prijavljen ? string.Format("Konobar: {0}", Ime_prezime_trenutnog_konobara) : Program.NorrevexCopyright;
        }

        private void Sakrij_gridove()
        {
            stolovi_timer.Stop();
            stavkeZaglavljeSplitContainer.Visible = false;
        }

        private void Prikazi_gridove()
        {
            stavkeZaglavljeSplitContainer.Visible = true;
        }

        private void Prikazi_stolove()
        {
            Prikazi_stolove(false);
        }

        /// <summary>
        /// The open tables with their items; without ostaju they hide again when nothing is typed
        /// for a while.
        /// </summary>
        private void Prikazi_stolove(bool ostaju)
        {
            Puni_zaglavlje_po_stolu("-1");
            Prikazi_gridove();
            if (ostaju)
                stolovi_timer.Stop();
            else
                Pokreni_odbrojavanje_nestanak_stolova();
        }

        private void Pokreni_odbrojavanje_nestanak_stolova()
        {
            stolovi_timer.Stop();
            if (!Prijavljen && stavkeZaglavljeSplitContainer.Visible)
                stolovi_timer.Start();
        }

        private void stolovi_timer_Tick(object sender, EventArgs e)
        {
            if (!Prijavljen)
                Sakrij_gridove();
            else
                stolovi_timer.Stop();
        }

        private void stolovi_toolStripButton_Click(object sender, EventArgs e)
        {
            Prikazi_stolove();
        }

        private void naslovna_toolStripButton_Click(object sender, EventArgs e)
        {
            Sakrij_gridove();
            PripremiUnos(string.Empty);
        }

        /// <summary>
        /// The order list as the check boxes and the chosen table narrow it.
        /// </summary>
        private void PostaviFiltriranje()
        {
            List<string> uslovi = new List<string>();
            if (neStarijeOdCheckBoxToolStripItem.Stikliran)
                uslovi.Add(string.Format(NorrevexUtil.Program.FormatiranjeURMP, "Datum >= #{0:MM/dd/yyyy HH:mm:ss}#", DateTime.Now.AddMinutes(-Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOdMinuta)));
            if (!prikaziRacuneCheckBoxToolStripItem.Stikliran)
                uslovi.Add("[Datum računa] IS NULL");
            if (!string.IsNullOrEmpty(_izdvojeni_sto))
                uslovi.Add(string.Format("Sto = '{0}'", _izdvojeni_sto.Replace("'", "''")));
            konobar_porudzbenicaBindingSource.Filter = string.Join(" AND ", uslovi.ToArray());
            if (neStarijeOdCheckBoxToolStripItem.Stikliran)
                timerNeStarijeOd.Start();
            else
                timerNeStarijeOd.Stop();
        }

        private void timerNeStarijeOd_Tick(object sender, EventArgs e)
        {
            PostaviFiltriranje();
        }

        private void FiltrirajPoStolu(string sto)
        {
            sto = sto.Trim();
            _izdvojeni_sto = sto.Equals("sve") ? string.Empty : sto;
            izdvojStoToolStripButton.CheckedChanged -= izdvojStoToolStripButton_CheckedChanged;
            izdvojStoToolStripButton.Checked = !string.IsNullOrEmpty(_izdvojeni_sto);
            izdvojStoToolStripButton.CheckedChanged += izdvojStoToolStripButton_CheckedChanged;
            PostaviFiltriranje();
            PripremiUnos(string.Empty);
        }

        private void izdvojStoToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            FiltrirajPoStolu(izdvojStoToolStripButton.Checked ? Aktuelni_sto : "sve");
        }

        private void sto_broj_toolStripLabel_TextChanged(object sender, EventArgs e)
        {
            izdvojStoToolStripButton.ToolTipText = string.Format("Izdvoji: {0}", sto_broj_toolStripLabel.Text);
        }

        private void PostaviVidljivimTrenutnoIzabranuPorudzbenicu()
        {
            if (konobar_porudzbenicaDataGridView.CurrentRow != null && konobar_porudzbenicaDataGridView.CurrentRow.Index >= 0)
                konobar_porudzbenicaDataGridView.FirstDisplayedScrollingRowIndex = konobar_porudzbenicaDataGridView.CurrentRow.Index;
        }

        private void timerNamestiPrikazNaSelektovanuPorudzbenicu_Tick(object sender, EventArgs e)
        {
            timerNamestiPrikazNaSelektovanuPorudzbenicu.Stop();
            PostaviVidljivimTrenutnoIzabranuPorudzbenicu();
        }

        private void timerVreme_Tick(object sender, EventArgs e)
        {
            statusBarDatum.Text = DateTime.Now.ToString("dd.MM.yyyy. HH:mm");
        }

        private void statusBarDatum_Click(object sender, EventArgs e)
        {
            timerVreme_Tick(sender, e);
        }

        private void toolStripContainer1_ContentPanel_SizeChanged(object sender, EventArgs e)
        {
            PodesiVelicinuToolBoxa();
        }

        private void menuStrip1_VisibleChanged(object sender, EventArgs e)
        {
            meni_toolStripButton.Checked = menuStrip1.Visible;
        }

        private void odjava_linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Odjavi_konobara();
        }

        private void odjava_linkLabel_VisibleChanged(object sender, EventArgs e)
        {
            unos_natpis_toolStripButton.ForeColor = odjava_linkLabel.Visible ? Color.DarkOliveGreen : Color.DarkRed;
        }

        private void Konobar_MouseMove(object sender, MouseEventArgs e)
        {
            Pokreni_odbrojavanje_nestanak_stolova();
        }

        private void Porudzbenice_Shown(object sender, EventArgs e)
        {
            PodesiVelicinuToolBoxa();
            PripremiUnos(Unosena_komanda);
        }

        private void Porudzbenice_Activated(object sender, EventArgs e)
        {
            unos_toolStripTextBox.Focus();
        }

        /// <summary>
        /// The form does not close while an order or a bill is printing, unless asked twice.
        /// </summary>
        private void Porudzbenice_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (stampaBackgroundWorker != null && stampaBackgroundWorker.IsBusy && !izlaz_bez_obzira_na_stampu)
            {
                izlaz_bez_obzira_na_stampu = true;
                toolStripStatusLabel1.Text = "Štampa je u toku.";
                e.Cancel = true;
                return;
            }
            konobar_porudzbenicaBindingSource.EndEdit();
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            if (Prijavljen && !Snimljeno)
                Snimi();
            Ugasi_pozadinski_radnik_stampe();
        }
        #endregion

        #region Tabele
        private void konobar_porudzbenicaBindingSource_PositionChanged(object sender, EventArgs e)
        {
            if (konobar_porudzbenicaDataGridView == null)
                return;
            _aktuelni_sto = Aktuelni_sto.Equals("-1") ? string.Empty : Aktuelni_sto;
            sto_broj_toolStripLabel.Text = string.Format("Sto broj {0}", _aktuelni_sto);
            sto_broj_toolStripLabel.Visible = Prijavljen && !string.IsNullOrEmpty(_aktuelni_sto);
            PodesiNatpisStorna();
            PodesiOmogucenostTastera();
            PodesiOmogucenostUnosaStavke();
            OsveziStavkeZaStampu();
        }

        private void konobar_stavke_porudzbeniceBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if (konobar_porudzbenicaDataGridView != null)
                PodesiOmogucenostTastera();
        }

        private void zaglavlje_po_stolu_bindingSource_PositionChanged(object sender, EventArgs e)
        {
            Puni_stavke_po_stolu(Aktuelni_sto_po_stolu);
            iznos_zbirnih_stavki_label.Text = Iznos_po_stolu;
        }

        private void konobar_porudzbenicaDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataRowView red = konobar_porudzbenicaDataGridView.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (red == null)
                return;
            konobar_porudzbenicaDataGridView.Rows[e.RowIndex].DefaultCellStyle.ForeColor = !(red["Datum računa"] is DBNull) ? Color.Gray : Convert.ToBoolean(red["Status"]) ? Color.DarkBlue : Color.Black;
        }

        private void zaglavlje_po_stolovima_providan_grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataRowView red = zaglavlje_po_stolovima_providan_grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (red == null)
                return;
            zaglavlje_po_stolovima_providan_grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = !(red["Datum računa"] is DBNull) ? Color.Gray : Color.Black;
        }

        private void konobar_porudzbenicaDataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// A click on "Za račun" takes the order into or out of the next bill.
        /// </summary>
        private void konobar_porudzbenicaDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && konobar_porudzbenicaDataGridView.Columns[e.ColumnIndex].Name.Equals("ZaRacun"))
                konobar_porudzbenicaDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void stavkeKonobarPorudzbeniceZaStampuDataGridView_DoubleClick(object sender, EventArgs e)
        {
            // A double click on a printed line enters its code again.
            if (stavkeKonobarPorudzbeniceZaStampuBindingSource.Current != null && Prijavljen)
                Ubaci_komandu(((DataRowView)stavkeKonobarPorudzbeniceZaStampuBindingSource.Current)["Šifra"].ToString());
        }

        private void stavkeKonobarPorudzbeniceZaStampuDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            iznos_unosenih_stavki_label.Text = IznosStavki().ToString("#,##0.00");
        }

        private void stavkeKonobarPorudzbeniceZaStampuDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// The print list: the current order's items summed by code and price.
        /// </summary>
        private void OsveziStavkeZaStampu()
        {
            stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill(dataSetCRStampe.stavkeKonobarPorudzbeniceZaStampu, IDKonobar_Porudzbenice);
            iznos_unosenih_stavki_label.Text = IznosStavki().ToString("#,##0.00");
        }

        private decimal IznosStavki()
        {
            decimal iznos = 0m;
            foreach (DataRowView red in konobar_stavke_porudzbeniceBindingSource)
                if (!(red["Vrednost"] is DBNull))
                    iznos += Convert.ToDecimal(red["Vrednost"]);
            return iznos;
        }
        #endregion

        #region Snimanje
        /// <summary>
        /// Writes the orders, then their items; false (and the reason in the status bar) when the
        /// database refuses.
        /// </summary>
        private bool Snimi()
        {
            try
            {
                konobar_porudzbenicaBindingSource.EndEdit();
                konobar_stavke_porudzbeniceBindingSource.EndEdit();
                // Under Mono a row added through a binding source may still be pending after its
                // EndEdit.
                foreach (DataRowView porudzbenica in konobar_porudzbenicaBindingSource)
                    porudzbenica.EndEdit();
                foreach (DataRowView stavka in konobar_stavke_porudzbeniceBindingSource)
                    stavka.EndEdit();
                int id = IDKonobar_Porudzbenice;
                tableAdapterManager.UpdateAll(dataSetCRStampe);
                // A new order gets its key from the database here. Mono's CurrencyManager passes a
                // change of the current row on to the related item list only while the row is
                // edited, so the list would keep the order's former key: it is built again.
                if (id != IDKonobar_Porudzbenice)
                    konobar_porudzbenicaBindingSource.ResetBindings(true);
                ObeleziSnimljenim();
                OsveziStavkeZaStampu();
                PodesiOmogucenostTastera();
                return true;
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                toolStripStatusLabel1.Text = "Porudžbenica nije snimljena: " + ex.Message;
                Snimljeno = false;
                return false;
            }
        }

        private void ObeleziSnimljenim()
        {
            Snimljeno = true;
        }

        private void snimiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Snimi();
        }

        private void novaPorudzbenicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Nova_porudzbenica();
        }

        /// <summary>
        /// A new order when the last one can no longer be changed (or there is none).
        /// </summary>
        private void UslovnoKreirajPorudzbenicu()
        {
            if (konobar_porudzbenicaBindingSource.Current == null || !UPripremi)
                KreirajNovuPoruzbenicu();
        }

        /// <summary>
        /// Sets the table of the current order and saves it; a command waiting for the table runs
        /// then.
        /// </summary>
        private bool PostaviStoPorudzbenice(string sto)
        {
            sto = sto.Trim();
            if (string.IsNullOrEmpty(sto) || konobar_porudzbenicaBindingSource.Current == null || !MozeDaSeMenja)
                return false;
            Aktuelni_sto = sto;
            if (!Snimi())
                return false;
            if (naredbaPosleUnosaStola != null)
            {
                ToolStripMenuItem naredba = naredbaPosleUnosaStola;
                naredbaPosleUnosaStola = null;
                naredba.PerformClick();
            }
            return true;
        }
        #endregion

        #region Račun
        private void stornoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last item of an order still in preparation is removed.
            if (!Prijavljen || !MozeDaSeMenja || konobar_stavke_porudzbeniceBindingSource.Count.Equals(0))
                return;
            _auto_porudzbenica.Stop();
            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            konobar_stavke_porudzbeniceBindingSource.RemoveCurrent();
            ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
            Snimi();
        }

        private void racunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton) || !Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun();
        }

        private void racunToolStripButton_DoubleClick(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun();
        }

        private void racun_cekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton) || !Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun(3);
        }

        private void racun_cekToolStripButton_DoubleClick(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun(3);
        }

        private void racun_karticaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton) || !Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun(2);
        }

        private void racun_karticaToolStripButton_DoubleClick(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun(2);
        }

        private void fakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripButton) || !Properties.Settings.Default.KonobarRacunNaDvoklik)
                Stampaj_fakturu();
        }

        private void fakturaToolStripButton_DoubleClick(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                Stampaj_fakturu();
        }

        private void Stampaj_fakturu()
        {
            IzdajRacun(5);
        }

        /// <summary>
        /// Marks only the unpaid orders of the given table for the bill, and makes the last of them
        /// the current order.
        /// </summary>
        private void Pripremi_RacunZaSto2(string sto)
        {
            foreach (DataGridViewRow row in konobar_porudzbenicaDataGridView.Rows)
                row.Cells["ZaRacun"].Value = false;
            Pripremi_RacunZaSto(sto);
            foreach (DataGridViewRow row in konobar_porudzbenicaDataGridView.Rows)
                if (Convert.ToBoolean(row.Cells["ZaRacun"].Value))
                    konobar_porudzbenicaBindingSource.Position = row.Index;
        }

        /// <summary>
        /// A cash bill.
        /// </summary>
        private void IzdajRacun()
        {
            IzdajRacun(1);
        }

        /// <summary>
        /// Bills the orders marked "Za račun" (else the current order) with the payment (1 cash, 2
        /// card, 3 cheque, 5 invoice): they get the bill's date and payment, the bill is printed, and
        /// a new order is started.
        /// </summary>
        private void IzdajRacun(int nacin_placanja)
        {
            if (!Prijavljen || konobar_porudzbenicaBindingSource.Current == null || !Snimi())
                return;
            List<int> idovi = new List<int>();
            foreach (DataGridViewRow row in konobar_porudzbenicaDataGridView.Rows)
                if (Convert.ToBoolean(row.Cells["ZaRacun"].Value) && row.Cells["dataGridViewTextBoxColumn5"].Value is DBNull)
                    idovi.Add(Convert.ToInt32(row.Cells["dataGridViewTextBoxColumn1"].Value));
            if (idovi.Count == 0 && !StampanRacun)
                idovi.Add(IDKonobar_Porudzbenice);
            if (idovi.Count == 0)
                return;
            _idovi_racuna = idovi;
            _nacin_placanja = nacin_placanja;

            // The print list holds what the bill covers.
            dataSetCRStampe.stavkeKonobarPorudzbeniceZaStampu.Clear();
            stavkeKonobarPorudzbeniceZaStampuTableAdapter.ClearBeforeFill = false;
            foreach (int id in idovi)
                stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill(dataSetCRStampe.stavkeKonobarPorudzbeniceZaStampu, id);
            stavkeKonobarPorudzbeniceZaStampuTableAdapter.ClearBeforeFill = true;
            if (stavkeKonobarPorudzbeniceZaStampuBindingSource.Count == 0)
                return;

            OdstampajPorudzbenicu(true);

            using (MySqlConnection cnn = new MySqlConnection(Program.ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(string.Empty, cnn))
            {
                List<string> parametri = new List<string>();
                for (int i = 0; i < idovi.Count; i++)
                {
                    parametri.Add("@id" + i);
                    cmd.Parameters.AddWithValue("@id" + i, idovi[i]);
                }
                cmd.CommandText = "UPDATE `Konobar porudzbenica` SET `Datum racuna` = @Datum, Nacin_placanja = @Nacin WHERE `Datum racuna` IS NULL AND `idKonobar porudzbenica` IN (" + string.Join(", ", parametri.ToArray()) + ")";
                cmd.Parameters.AddWithValue("@Datum", DateTime.Now);
                cmd.Parameters.AddWithValue("@Nacin", nacin_placanja);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
            Naplata_rabat_2();

            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, false);
            konobar_stavke_porudzbeniceTableAdapter.Fill(dataSetCRStampe.Konobar_stavke_porudzbenice);
            konobar_porudzbenicaBindingSource.MoveLast();
            _sto_je_izabran = false;
            // The tables are read again too, as at the sign-in: the billed table shows its bill
            // (with Konobar_zbirni_stolovi_vidljiv_naplaceni) or leaves the list.
            if (stavkeZaglavljeSplitContainer.Visible)
                Puni_zaglavlje_po_stolu("-1");
            UslovnoKreirajPorudzbenicu();
            PodesiOmogucenostTastera();
            PodesiOmogucenostUnosaStavke();
            PripremiUnos(string.Empty);
        }
        #endregion

        #region Prenos u ugostitelj
        /// <summary>
        /// In the transfer mode the billed orders not yet discharged (no idZaglavlje) go, a day of
        /// their bills at a time, into the caterer's daily ledger: their items as the goods of the
        /// price-list norms, at the price per unit of goods. The orders of a day that went in get
        /// the day header's id.
        /// </summary>
        private void prenosUUgostiteljToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs once the click (or its shortcut Ctrl+U, the menu being hidden) is done: under
            // Mono a shortcut's Click runs inside the menu lock, which LDPU.Azuriranje's worker
            // needs to build its LDPU.
            BeginInvoke(new MethodInvoker(PrenosUUgostitelj));
        }

        private void PrenosUUgostitelj()
        {
            DataTable stavke = new DataTable();
            using (MySqlDataAdapter da = new MySqlDataAdapter(@"SELECT DATE(kp.`Datum racuna`) AS Dan, kp.`idKonobar porudzbenica` AS id, v.idRoba AS Mapiranje,
  ROUND(ks.Vrednost / ks.Kolicina / IF(v.Kolicina = 0, 1.000, v.Kolicina), 2) AS Cena, ks.Kolicina * v.Kolicina AS `Količina`
  FROM `Konobar stavke porudzbenice` ks JOIN `Konobar porudzbenica` kp USING(`idKonobar porudzbenica`) JOIN `Veza cenovnika i robe` v USING(idCenovnik)
  WHERE kp.idMagacin = @idMagacin AND kp.`Datum racuna` IS NOT NULL AND kp.idZaglavlje IS NULL", Program.ConnectionString))
            {
                da.SelectCommand.Parameters.AddWithValue("@idMagacin", Program.SifraMagacina);
                da.Fill(stavke);
            }
            DataView dnevne = new DataView(stavke);
            foreach (DataRow dan in dnevne.ToTable(true, "Dan").Rows)
            {
                dnevne.RowFilter = string.Format(NorrevexUtil.Program.FormatiranjeURMP, "Dan = #{0:MM/dd/yyyy}#", dan["Dan"]);
                int idZaglavlje;
                using (Ugostitelj.LDPU.Azuriranje azuriranje = new Ugostitelj.LDPU.Azuriranje())
                    idZaglavlje = azuriranje.Azuriraj(dnevne.ToTable(), (int)ModulRMP.Ugostitelj, Convert.ToDateTime(dan["Dan"]));
                if (idZaglavlje <= 0)
                    continue;
                List<string> idovi = new List<string>();
                foreach (DataRow red in dnevne.ToTable(true, "id").Rows)
                    idovi.Add(red["id"].ToString());
                using (MySqlConnection cnn = new MySqlConnection(Program.ConnectionString))
                using (MySqlCommand cmd = new MySqlCommand("UPDATE `Konobar porudzbenica` SET idZaglavlje = @idZaglavlje WHERE FIND_IN_SET(`idKonobar porudzbenica`, @idovi)", cnn))
                {
                    cmd.Parameters.AddWithValue("@idZaglavlje", idZaglavlje);
                    cmd.Parameters.AddWithValue("@idovi", string.Join(",", idovi.ToArray()));
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, RezimPrenosUUgostitelj);
        }
        #endregion

        #region Štampa
        /// <summary>
        /// Prints an order ticket or a bill on the printer: args {id, broj, ime konobara, datum,
        /// zbirna}.
        /// </summary>
        private void stampaBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arg = (object[])e.Argument;
            bool zbirna = Convert.ToBoolean(arg[4]);
            StringBuilder tekst = new StringBuilder();
            tekst.AppendLine(zbirna ? "RAČUN" : string.Format("PORUDŽBENICA br. {0}", arg[1]));
            tekst.AppendLine(string.Format("Konobar: {0}", arg[2]));
            tekst.AppendLine(Convert.ToDateTime(arg[3]).ToString("dd.MM.yyyy. HH:mm"));
            // A bill prints the orders it covers, an order ticket the order (read anew, apart from
            // the screen's tables).
            DataTable stavke = new DataTable();
            stavke_stampeTableAdapter.ClearBeforeFill = false;
            foreach (int id in zbirna ? _idovi_racuna.ToArray() : new int[] { Convert.ToInt32(arg[0]) })
                stavke_stampeTableAdapter.Fill(stavke, id);
            decimal ukupno = 0m;
            foreach (DataRow red in stavke.Rows)
            {
                tekst.AppendLine(string.Format("{0} {1}", red["Šifra"], red["Naziv"]));
                tekst.AppendLine(string.Format("   {0:0.###} x {1:#,##0.00} = {2:#,##0.00}", red["Količina"], red["Cena"], red["Vrednost"]));
                ukupno += Convert.ToDecimal(red["Vrednost"]);
            }
            if (zbirna)
                tekst.AppendLine(string.Format("UKUPNO: {0:#,##0.00}", ukupno));
            ((BackgroundWorker)sender).ReportProgress(50);
            if (zbirna && FiskalniUredjaj != null && _nacin_placanja < 5)
            {
                NorrevexUtil.Stampe.DataSetCRStampe.metalink_bonDataTable bon = new NorrevexUtil.Stampe.DataSetCRStampe.metalink_bonDataTable();
                metalink_bonTableAdapter.ClearBeforeFill = false;
                foreach (int id in _idovi_racuna)
                    metalink_bonTableAdapter.Fill(bon, id);
                DataTable odgovor;
                if (!FiskalniUredjaj.OdstampajKomandu(Kasa.MoguceKomande.FiskalniRacun, out odgovor, new object[] { bon, _nacin_placanja == 1 ? ukupno : 0m, _nacin_placanja == 2 ? ukupno : 0m, _nacin_placanja == 3 ? ukupno : 0m, arg[2], arg[1] }))
                    throw new InvalidOperationException("Fiskalni uređaj nije izdao račun.");
                e.Result = zbirna;
                return;
            }

            using (PrintDocument dokument = new PrintDocument())
            {
                dokument.DocumentName = zbirna ? "Račun" : "Porudžbenica";
                dokument.PrintPage += (s, p) =>
                {
                    using (Font slova = new Font(FontFamily.GenericMonospace, 9f))
                        p.Graphics.DrawString(tekst.ToString(), slova, Brushes.Black, p.MarginBounds.Left, p.MarginBounds.Top);
                };
                dokument.Print();
            }
            e.Result = zbirna;
        }

        private void stampaBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripProgressBar1.Visible = true;
            toolStripProgressBar1.Value = e.ProgressPercentage;
            toolStripStatusLabel1.Text = "Štampa...";
        }

        private void stampaBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PostaviPodrazumevanuStatusPoruku();
            if (e.Error != null)
            {
                ErrorLogger.WriteToLog(e.Error, Program.ImeRadnogPrograma);
                toolStripStatusLabel1.Text = "Štampa nije uspela: " + e.Error.Message;
            }
            if (IsDisposed || !Prijavljen)
                return;
            // A printed order can no longer be changed, so the next items go to a new one.
            UslovnoKreirajPorudzbenicu();
            PodesiOmogucenostTastera();
            PodesiOmogucenostUnosaStavke();
        }
        #endregion
    }
}
