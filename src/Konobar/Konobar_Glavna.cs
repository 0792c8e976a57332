/*
 * Drives the waiter's order-entry form: ProcessCmdKey routes every key press either to a menu or
 * toolbar action or into the command text box, so a barcode reader can type codes while another
 * control has focus. The load handler fills the typed datasets, restores saved settings into the
 * two filter checkboxes, sets up layout, and only then attaches their change handlers. Orders are
 * grouped by table, and the Puni_* methods and the Datum_racuna, Iznos_po_stolu and
 * Poslednja_porudzbenica_po_stolu properties read the current row of
 * zaglavlje_po_stolu_bindingSource, with results that depend on whether a waiter is signed in. A
 * new order is added to the bound table, saved through the save menu handler and refilled;
 * printing hands the order's values to stampaBackgroundWorker. For a summary bill with the
 * discount option on, Naplata_rabat_1 asks for a percentage and rewrites line values and totals in
 * the database, and Naplata_rabat_2 later recomputes totals for the same captured set of orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;
using System.Threading;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Konobar
{
    public partial class Konobar : Form
    {
        #region Metode nadjačenja

        /// <summary>
        /// Presretanje košenja tastera radi nastavljanja unosa kodova
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Runs on every key before any branch can return, so no key press skips it.
            Pokreni_odbrojavanje_nestanak_stolova();

            // Returning true marks the key as handled, so neither the base class nor the focused
            // control sees it; every branch below does the same.
            if (keyData.Equals(Keys.F1 | Keys.Control))
            {
                pomoc_toolStripButton.PerformClick();
                return true;
            }

            // Enter only toggles between the detail grids and the table view while nobody is
            // signed in and no command is typed; with text in the box, Enter falls through to
            // normal handling.
            if (keyData.Equals(Keys.Return) && !Prijavljen && string.IsNullOrEmpty(Unosena_komanda))
            {
                if (stavkeZaglavljeSplitContainer.Visible)
                {
                    Sakrij_gridove();
                }
                else
                {
                    Prikazi_stolove();
                }
                return true;
            }

            // When signed out with the grids showing, Escape only hides them; in every other state
            // it triggers the exit menu item.
            if (keyData.Equals(Keys.Escape))
            {
                if (!Prijavljen && stavkeZaglavljeSplitContainer.Visible)
                    Sakrij_gridove();
                //dodato zbog rada bez prijavljivanja konobara
                else
                    izlazToolStripMenuItem.PerformClick();
                return true;
            }

            // Both the numeric keypad minus and the main-keyboard minus key trigger storno.
            if (keyData.Equals(Keys.Subtract) || keyData.Equals(Keys.OemMinus))
            {
                stornoToolStripMenuItem.PerformClick();
                return true;
            }

            // Only the numeric keypad plus is matched here, and it submits the typed command
            // through Obradi_unos.
            if (keyData.Equals(Keys.Add))
            {
                Obradi_unos();
                return true;
            }

            // da se mogu listati stolovi i kad nema prava na ostale akcije
            if (keyData.Equals(Keys.Up) && stavkeZaglavljeSplitContainer.Visible)
            {
                zaglavlje_po_stolu_bindingSource.MovePrevious();
                return true;
            }

            if (keyData.Equals(Keys.Down) && stavkeZaglavljeSplitContainer.Visible)
            {
                zaglavlje_po_stolu_bindingSource.MoveNext();
                return true;
            }
            // unosi bilo koji brojni i slovno brojni taster u polje za unos komande kad glavna forma dobije fokus zbog koriscenja barkod čitača
            if (!unos_toolStripTextBox.Focused)
            {
                // KeysConverter gives a single character for letter and digit keys and names such
                // as NumPad7 for keypad keys; keys with modifiers, such as Shift+A, give a longer
                // name and are not appended. Focus still moves to the box for them.
                string keyDataUZnak = new KeysConverter().ConvertToString(keyData);
                unos_toolStripTextBox.Focus();
                if (!string.IsNullOrEmpty(keyDataUZnak))
                {
                    if (keyDataUZnak.Length.Equals(1) || keyDataUZnak.StartsWith("NumPad"))
                    {
                        // The key name is converted again and passed through Funkcije.Right before
                        // it is appended to whatever is already typed.
                        keyDataUZnak = Funkcije.Right(new KeysConverter().ConvertToString(keyData));

                        unos_toolStripTextBox.Text += keyDataUZnak;
                        // Putting the caret at the end makes the next scanned or typed character
                        // append after this one rather than at the old selection.
                        unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                        return true;
                    }
                }
            }

            // Keys not handled above, including every key typed while the command box already has
            // focus, take the normal WinForms route.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Promenljive za dizajn

        private string _odjavljena_dobrodoslica = "Dobrodošli!";
        /// <summary>
        /// Holds one format placeholder, unlike the signed-out text above it.
        /// </summary>
        private string _prijavljena_dobrodoslica = "Dobrodošli, {0}";
        private string _unos_natpis = "Unesite šifru konobara";

        private int _kontejner_top = 96;
        private int _paleta_gore_visina = 33;
        private int _paleta_levo_sirina = 160;
        private int _forma_visina = 800;
        private int _forma_sirina = 640;
        private int _korekcija_1 = 70;
        private int _korekcija_2 = 3;

        /// <summary>
        /// The default bill discount is read from the program-wide settings, where the settings'
        /// "Prodajne cene i količine" page writes it, with "10.00" used when none is set.
        /// </summary>
        private decimal naplata_rabat = Convert.ToDecimal(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Podrazumevani rabat", "10.00"));

        #endregion

        #region Promenljive za funkcionisanje

        /// <summary>
        /// These flags start as true, so the actions they guard stay allowed until something clears
        /// them.
        /// </summary>
        private bool _moze_racun = true;
        private bool _moze_novi_artikal = true;
        private bool _moze_nova_porudzbenica = true;
        /// <summary>
        /// Command words are kept in lower case and without diacritics.
        /// </summary>
        private List<string> predefinisaneKomande = new List<string> { "porudzbenica", "racun za sto", "racun", "brisanje", "brisi", "storno", "izlaz", "izdvoj sto", "postavi sto", "prikazi sve stolove", "odjava", "odjavi", "kolicina", "popust" };

        private string IzabraniUredjaj = string.Empty;
        /// <summary>
        /// Comma-separated ids of the orders discounted by Naplata_rabat_1, spliced into the IN
        /// list of Naplata_rabat_2; it is set to "-1" before the lookup, so the list is never empty
        /// once a discount is accepted.
        /// </summary>
        private string _idovi_za_naplata_rabat = string.Empty;
        #endregion

        #region mrtav kod
        private string stavkeZaStampuUpitInicijalno = string.Empty;
        #endregion

        /// <summary>
        /// Bound to the control-code table in the constructor; that table is only filled later, in
        /// Puni_tabele during load.
        /// </summary>
        private BindingSource konobar_kontrolni_kodoviBindingSource = new BindingSource();
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.konobar_kontrolni_kodoviTableAdapter konobar_kontrolni_kodoviTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.konobar_kontrolni_kodoviTableAdapter();
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread; its interval is set at load from a
        /// setting in seconds, so a setting of 5 gives 5000 ms.
        /// </summary>
        private System.Windows.Forms.Timer _auto_porudzbenica = new System.Windows.Forms.Timer();
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.metalink_bonTableAdapter metalink_bonTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.metalink_bonTableAdapter();
        /// <summary>
        /// Used by the parameterless Puni_* overloads as the table to load.
        /// </summary>
        private string _aktuelni_sto = string.Empty;
        private RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.stavkeKonobarPorudzbeniceZaStampuTableAdapter stavke_stampeTableAdapter = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters.stavkeKonobarPorudzbeniceZaStampuTableAdapter();

        /// <summary>
        /// The waiter is signed in from the row's Šifra column before InitializeComponent runs, and
        /// pozicija is created only after layout. A null row leaves the form signed out, and the
        /// load handler then signs out explicitly. The control-code binding is attached here,
        /// before its table has data.
        /// </summary>
        public Konobar(DataRowView konobar) //novi konstruktor koji prima konobara koji se prijavljuje
        {
            if (konobar != null)
            {
                Prijavi_konobara(konobar["Šifra"].ToString());
            }

            InitializeComponent();
            Postavi_pozadinu();
            Dobrodoslica = _odjavljena_dobrodoslica;
            Pamti_pocetne_pozicije_i_velicine();
            pozicija = new PozicioniranjeProzora(this.Name);

            konobar_kontrolni_kodoviBindingSource.DataSource = dataSetCRStampe.konobar_kontrolni_kodovi;

            Kreiraj_listu_predefinisanih_komandi();
        }
        /// <summary>
        /// Passes null, so the form opens with no waiter signed in.
        /// </summary>
        public Konobar() : this(null)
        { }

        /// <summary>
        /// The background is chosen by a case-insensitive substring match on the company name; the
        /// first match returns, so it wins over the second, and with no match the designer image
        /// stays.
        /// </summary>
        private void Postavi_pozadinu()
        {
            if (Program.Firma.ToLower().Contains("kriva") || Program.Firma.ToLower().Contains("bata pe"))
            {
                BackgroundImage = RMPCSharpMySql.Properties.Resources.Konobar_pozadina_v2;
                return;
            }

            if (Program.Firma.ToLower().Contains("lorrora"))
                BackgroundImage = RMPCSharpMySql.Properties.Resources.LorroRa;
        }
        /// <summary>
        /// Waiters and control codes are filled first, then the items of the current table.
        /// </summary>
        private void Puni_tabele()
        {
            konobarTableAdapter.Fill(dataSetCRStampe.Konobar);
            konobar_kontrolni_kodoviTableAdapter.Fill(dataSetCRStampe.konobar_kontrolni_kodovi);
            Puni_stavke_po_stolu();
        }
        private void Puni_zaglavlje_po_stolu()
        {
            Puni_zaglavlje_po_stolu(_aktuelni_sto);
        }
        private void Puni_zaglavlje_po_stolu(string sto)
        {
            // The signed-out state is passed as !Prijavljen, and the flag after the table is true
            // only when the table is "-1"; the two visibility settings decide whether discharged
            // and already billed tables are included.
            konobar_porudzbenicaTableAdapter.Fill_Po_stolu(dataSetCRStampe_po_stolu.Konobar_porudzbenica, Program.Baza, RMPCSharpMySql.Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, sto, !Prijavljen, sto.Equals("-1"), RMPCSharpMySql.Properties.Settings.Default.Konobar_zbirni_stolovi_vidljiv_razduzeni, RMPCSharpMySql.Properties.Settings.Default.Konobar_zbirni_stolovi_vidljiv_naplaceni);
        }

        private void Puni_stavke_po_stolu()
        {
            Puni_stavke_po_stolu(_aktuelni_sto);
        }
        /// <summary>
        /// The open-items query is used only when a waiter is signed in, assigned tables are not
        /// being shown and no table was chosen. Every other case loads billed items filtered by
        /// Datum_racuna. Datum_racuna's first clause is this same condition, so it already returns
        /// its fallback whenever the open query is chosen.
        /// </summary>
        private void Puni_stavke_po_stolu(string sto)
        {
            if (Prijavljen && !Promenljive.Konobar.Prikaz_zaduzene_stolove_konobara && !_sto_je_izabran)
            {
                stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill_Po_stolu(dataSetCRStampe_po_stolu.stavkeKonobarPorudzbeniceZaStampu, sto, Aktuelni_konobar_po_stolu);
            }
            else
            {
                stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill_Po_stolu_placene(dataSetCRStampe_po_stolu.stavkeKonobarPorudzbeniceZaStampu, sto, Aktuelni_konobar_po_stolu, Datum_racuna);
            }
        }
        private uint Poslednja_porudzbenica_po_stolu
        {
            get
            {
                // Gives 0 while a waiter is signed in or when no header row is current; otherwise
                // the header's id column, read under its name with diacritics.
                return Prijavljen || zaglavlje_po_stolu_bindingSource.Current == null ? 0 : Convert.ToUInt32(((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["idKonobar porudžbenica"]);
            }
        }
        private string Datum_racuna
        {
            // Formats the current header's bill date as "yyyy-MM-dd HH:mm:ss", the form passed to
            // the billed-items query. It falls back to DateTime.MinValue in the same format when
            // the open-items condition holds, when there is no current header, or when the header
            // has no bill date.
            get { return ((Prijavljen && !Promenljive.Konobar.Prikaz_zaduzene_stolove_konobara && !_sto_je_izabran) || zaglavlje_po_stolu_bindingSource.Current == null || ((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["Datum računa"] is DBNull ? new DateTime(1, 1, 1) : Convert.ToDateTime(((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["Datum računa"])).ToString("yyyy-MM-dd HH:mm:ss"); }
        }
        private string Iznos_po_stolu
        {
            // The visibility condition is the exact negation of Datum_racuna's first clause, so an
            // amount appears only in the billed or chosen-table view. "#,##0.00" groups thousands
            // and keeps two decimals, so 1234.5 becomes 1,234.50 with the current culture's
            // separators; otherwise the result is an empty string.
            get { return (!Prijavljen || Promenljive.Konobar.Prikaz_zaduzene_stolove_konobara || _sto_je_izabran) && zaglavlje_po_stolu_bindingSource.Current != null && !(((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["Iznos"] is DBNull) ? Convert.ToDecimal(((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["Iznos"]).ToString("#,##0.00") : string.Empty; }
        }
        #region Eventovi forme

        private void Porudzbenice_Load(object sender, EventArgs e)
        {
            #region Postavljanje informacija u donju statusnu liniju
            Copyright = Program.NorrevexCopyrightUDvaReda;
            Firma_natpis = string.Format("{0}, {1}", Program.TabelaPodatkeFirme[0]["NazivFirme"], Program.TabelaPodatkeFirme[0]["Sediste"]);
            #endregion

            // A chained assignment, so both columns are hidden in one statement.
            konobar_porudzbenicaDataGridView.Columns["ZaRacun"].Visible = konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn1"].Visible = false;

            // Tables are filled before the command search is set up and before anything reads the
            // bound rows.
            Puni_tabele();
            unos_toolStripTextBox.Text = string.Empty;
            Podesi_trazi_komandu();

            Kreiraj_listu_predefinisanih_komandi();

            #region minimalno popunjavanje dataseta dopune kod prvog pokretanja za ukidanje upozorenja
            stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill(dataSetCRStampe.stavkeKonobarPorudzbeniceZaStampu, -1);
            stavkeZaStampuUpitInicijalno = stavkeKonobarPorudzbeniceZaStampuTableAdapter.Adapter.SelectCommand.CommandText;
            #endregion

            // Settings must be loaded here, because the lines below read the checkbox states and
            // the minute limit from them.
            Podesavanja.UcitajPodesavanja(true);

            neStarijeOdCheckBoxToolStripItem.Stikliran = Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOd;
            prikaziRacuneCheckBoxToolStripItem.Stikliran = Properties.Settings.Default.KonobarVidljivePorudzbeniceRacun;
            // With a stored limit of 30, the label reads "Ne starije od 30 min.".
            neStarijeOdCheckBoxToolStripItem.Text = string.Format("Ne starije od {0} min.", Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOdMinuta); ;
            Podesi_velicinu_fontova_gridova();

            PostaviPodrazumevanuStatusPoruku();

            konobar_stavke_porudzbeniceTableAdapter.Fill(dataSetCRStampe.Konobar_stavke_porudzbenice);
            // In transfer mode an empty string is appended instead of the waiter's name.
            Text = string.Format("{0}    Konobar: {1}", Text, RezimPrenosUUgostitelj ? string.Empty : konobar["Ime i prezime"]);

            // The last argument here is the transfer-mode flag; KreirajNovuPoruzbenicu refills the
            // same table with !Prijavljen in that position.
            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, RMPCSharpMySql.Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, RezimPrenosUUgostitelj);
            cenovnikTableAdapter.FillZaProdaju(dataSetCRStampe.Cenovnik, Program.SifraMagacina);

            konobar_porudzbenicaBindingSource.MoveLast(); //mora da se okida event menjanja tekućeg entiteta da bi se podesile dimjene tasera koji su vezani za tekuću porudžbenicu
            PripremiUnos(string.Empty);
            PodesiNatpisStorna();
            PrimeniFiskalnaPodesavanja();
            PostaviFiltriranje();
            PodesiOmogucenostTastera();
            PodesiOmogucenostUnosaStavke();
            PodesiVelicinuToolBoxa();

            // The handlers are attached only after the stored states were assigned above, so those
            // assignments cannot reach these save-and-filter handlers.
            neStarijeOdCheckBoxToolStripItem.cb.CheckedChanged += new EventHandler(neStarijeOd_CheckedChanged);
            prikaziRacuneCheckBoxToolStripItem.cb.CheckedChanged += new EventHandler(prikaziRacune_CheckedChanged);

            PodesiKolonuSto();
            PrvoUnosStola();

            OsveziStavkeZaStampu();

            timerVreme.Start();

            namesti_tooltip_na_taster_Racun();

            // The timer is stopped and configured here, but not started.
            _auto_porudzbenica.Stop();
            _auto_porudzbenica.Interval = RMPCSharpMySql.Properties.Settings.Default.Konobar_auto_stampa_porudzbenice_cekanje * 1000;
            _auto_porudzbenica.Tick += _auto_porudzbenica_Tick;

            // With no waiter loaded at this point, the form is put into its signed-out state after
            // everything else is set up.
            if (konobar == null)
            {
                Odjavi_konobara();
            }
        }

        private void _auto_porudzbenica_Tick(object sender, EventArgs e)
        {
            // Stopping the timer inside Tick means it fires at most once for each start.
            _auto_porudzbenica.Stop();
        }
        /// <summary>
        /// The table is asked for first only when a waiter is signed in, table mode is on, the
        /// table-then-order setting is on and UPripremi holds; in every other case the grids are
        /// shown.
        /// </summary>
        private void PrvoUnosStola()
        {
            if (Prijavljen && RMPCSharpMySql.Properties.Settings.Default.KonobarPoStolovima
                       && RMPCSharpMySql.Properties.Settings.Default.KonobarStoPaPorudzbenica
                       && UPripremi)
            {
                trazi_unos_stola();
            }
            else
            {
                Prikazi_gridove();
            }
        }
        /// <summary>
        /// Returns false straight away when there are no orders. It returns true only when the
        /// table prompt is shown and StoJePrazan holds, which tells Nova_porudzbenica to wait for
        /// the table. It requires the table-then-order setting to be off, the reverse of
        /// PrvoUnosStola, and at least one item on the order.
        /// </summary>
        private bool PrvoUnosStavki()
        {
            bool ret = false;
            if (konobar_porudzbenicaBindingSource.Count.Equals(0))
                return ret;
            if (Prijavljen && RMPCSharpMySql.Properties.Settings.Default.KonobarPoStolovima
                       && !RMPCSharpMySql.Properties.Settings.Default.KonobarStoPaPorudzbenica
                       && konobar_stavke_porudzbeniceBindingSource.Count > 0
                       && UPripremi)
            {
                trazi_unos_stola();
                ret = StoJePrazan;
            }
            else
            {
                Prikazi_gridove();
            }
            return ret;
        }


        private void trazi_unos_stola()
        {
            // The trailing space in "Postavi sto " lets the table number be typed right after the
            // command; with the setting off, the box is just cleared.
            unos_toolStripTextBox.Text = RMPCSharpMySql.Properties.Settings.Default.Konobar_pitaj_za_broj_stola ? "Postavi sto " : string.Empty;
            unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
        }
        /// <summary>
        /// The Sto column follows the table-mode setting. The neighbouring column's width is
        /// swapped only when it holds exactly the other preset value (100 to 60 when Sto appears,
        /// 60 to 100 when it hides), so any other width is left alone.
        /// </summary>
        private void PodesiKolonuSto()
        {
            if (RMPCSharpMySql.Properties.Settings.Default.KonobarPoStolovima)
            {
                if (!konobar_porudzbenicaDataGridView.Columns["Sto"].Visible)
                {
                    konobar_porudzbenicaDataGridView.Columns["Sto"].Visible = true;
                    if (konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn4"].Width.Equals(100))
                        konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn4"].Width = 60;
                }
            }
            else
            {
                if (konobar_porudzbenicaDataGridView.Columns["Sto"].Visible)
                {
                    konobar_porudzbenicaDataGridView.Columns["Sto"].Visible = false;
                    if (konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn4"].Width.Equals(60))
                        konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn4"].Width = 100;
                }
            }
        }

        /// <summary>
        /// The sender is the inner CheckBox wired at load; its state is stored, saved at once and
        /// applied to the filter immediately.
        /// </summary>
        private void prikaziRacune_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.KonobarVidljivePorudzbeniceRacun = ((CheckBox)sender).Checked;
            Podesavanja.SacuvajPodesavanja();
            PostaviFiltriranje();
        }

        private void neStarijeOd_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOd = ((CheckBox)sender).Checked;
            Podesavanja.SacuvajPodesavanja();
            PostaviFiltriranje();
        }

        private void PostaviPodrazumevanuStatusPoruku()
        {
            toolStripProgressBar1.Visible = false;
            toolStripStatusLabel1.Text = Program.NorrevexCopyright;
            toolStripProgressBar1.Value = 0;
        }
        #endregion

        #region metode entiteta u meniju Lokali
        /// <summary>
        /// Any open instance of the same dialog is closed before a new modal one is opened, so at
        /// most one is shown; the menu handlers below follow the same pattern.
        /// </summary>
        private void jediniceMereToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is RMPCSharpMySql.NorrevexUtil.Sifrarnici.JediniceMere)
                {
                    frm.Close();
                }
            }

            new RMPCSharpMySql.NorrevexUtil.Sifrarnici.JediniceMere(Program.ConnectionString, Program.StampatiDatumStampeFuter).ShowDialog();
        }

        private void poreskeStopeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is RMPCSharpMySql.NorrevexUtil.Sifrarnici.PDV)
                {
                    frm.Close();
                }
            }

            new RMPCSharpMySql.NorrevexUtil.Sifrarnici.PDV(Program.ConnectionString, Program.StampatiDatumStampeFuter).ShowDialog();
        }

        private void tipRobeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is SifrarnikTipoviRobe)
                {
                    frm.Close();
                }
            }

            new SifrarnikTipoviRobe(Program.ConnectionString, Program.StampatiDatumStampeFuter).ShowDialog();
        }

        private void lagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is RMPCSharpMySql.NorrevexUtil.Sifrarnici.Roba)
                {
                    frm.Close();
                }
            }

            new RMPCSharpMySql.NorrevexUtil.Sifrarnici.Roba(Program.ConnectionString, Program.SifraMagacina, Program.StampatiDatumStampeFuter).ShowDialog();
        }

        private void cenovnikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is RMPCSharpMySql.Konobar.Sifrarnici.Cenovnik)
                {
                    frm.Close();
                }
            }

            RMPCSharpMySql.Konobar.Sifrarnici.Cenovnik cen = new RMPCSharpMySql.Konobar.Sifrarnici.Cenovnik(Program.ConnectionString, Program.StampatiDatumStampeFuter, Promenljive.FiskalniUredjaj_Konobar);
            // Prodaja is set before the dialog is shown.
            cen.Prodaja = true;
            var dlgR = cen.ShowDialog();

            // The price list is reloaded whether or not the dialog returned OK.
            OsveziCenovnik();

            // When signed in and confirmed, each selected row's code is placed in the command box
            // and processed one at a time through Obradi_unos, as if it had been typed.
            if (Prijavljen && dlgR.Equals(DialogResult.OK))
            {
                foreach (DataGridViewRow red in cen.Izabrani_redovi)
                {
                    Unosena_komanda = red.Cells["šifraDataGridViewTextBoxColumn"].Value.ToString();
                    Obradi_unos();
                }
            }
            // Forms opened with ShowDialog are not disposed when closed, so this one is disposed
            // here after its selected rows have been read.
            cen.Dispose();
        }

        private void pomocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.PozoviWebStranicu(Pomoc_na_internetu.Konobar.Ispravka_stavke);
        }

        private void normativiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is RMPCSharpMySql.Konobar.Sifrarnici.Normativi)
                {
                    frm.Close();
                }
            }

            new RMPCSharpMySql.Konobar.Sifrarnici.Normativi().ShowDialog();
            // The price list is reloaded after the norms dialog closes, as after the price-list
            // dialog.
            OsveziCenovnik();
        }

        private void OsveziCenovnik()
        {
            cenovnikTableAdapter.FillZaProdaju(dataSetCRStampe.Cenovnik, Program.SifraMagacina);

            // Clearing the text and then restoring it changes the Text value twice, so whatever
            // reacts to a text change runs again against the reloaded list; assigning the same
            // text directly would not count as a change.
            var tmpUnesenaKomanda = unos_toolStripTextBox.Text;
            unos_toolStripTextBox.Text = string.Empty;
            unos_toolStripTextBox.Text = tmpUnesenaKomanda;
        }
        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Izlaz();
        }

        private void Porudzbenice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window state is saved and the fiscal device, if one was created, is released
            // before the waiter-id setting is overwritten with the program's user id.
            pozicija.SnimiStanjeProzora(this);

            if (FiskalniUredjaj != null)
            {
                FiskalniUredjaj.Destroy();
            }

            RMPCSharpMySql.Properties.Settings.Default.KonobarIDKonobar = Program.idKorisnik;
        }

        private void Porudzbenice_SizeChanged(object sender, EventArgs e)
        {
            // Mono scales the form while InitializeComponent lays it out, before pozicija exists.
            if (pozicija != null)
            pozicija.ProcitajStanjeProzoraPozicija(this);
        }

        /// <summary>
        /// The toolbars are stretched to their container panels before the general size adjustment
        /// runs.
        /// </summary>
        private void PodesiVelicinuToolBoxa()
        {
            toolStripDesno.Height = toolStripContainer1.RightToolStripPanel.Height;
            toolStripGore.Width = toolStripContainer1.TopToolStripPanel.Width;
            Podesi_velicine();
        }

        private void meni_toolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            // The menu strip's visibility follows the toggle button.
            menuStrip1.Visible = ((ToolStripButton)sender).Checked;
        }
        #endregion

        #region operacije sa porudžbenicama
        /// <summary>
        /// When the table has to be entered first, the new-order menu item is remembered to run
        /// after the table is set, and nothing else happens. Otherwise the method refuses a billed
        /// order, asks before reprinting (defaulting to No) and stops if saving fails. If an
        /// earlier print is still running, the user can skip printing; otherwise the order is
        /// printed, as a summary when _zbirna is set.
        /// </summary>
        private void Nova_porudzbenica()
        {
            if (PrvoUnosStavki())
            {
                naredbaPosleUnosaStola = novaPorudzbenicaToolStripMenuItem;
                return;
            }
            else
            {
                naredbaPosleUnosaStola = null;
            }
            unos_toolStripTextBox.Text = "Porudžbenica";

            if (StampanRacun)
            {
                MessageBox.Show("Za ovu porudžbenicu je već izdat račun.", "Obaveštanje...");
                return;
            }


            if (StampanaPorudzbenica)
            {
                DialogResult resI = MessageBox.Show("Ova porudžbenica je već odštampana.\r\n\r\nDa li je želite ponovo odštampati?", "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (resI.Equals(DialogResult.No))
                {
                    return;
                }
            }
            if (Snimi() == false)
            {
                return;
            }
            bool _predji = false;
            if (stampaBackgroundWorker != null)
            {
                if (stampaBackgroundWorker.IsBusy)
                {
                    DialogResult resJ = MessageBox.Show("Štampanje prethodne porudžbenice nije završena.\r\n\r\nDa li želite preskočiti štampu i kreirati novu porudžbenicu \r\n bez štampanja trenutne?", "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (resJ == DialogResult.Yes)
                    {
                        _predji = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            if (!_predji)
            {
                OdstampajPorudzbenicu(_zbirna);
            }
        }

        private void KreirajNovuPoruzbenicu()
        {
            // Nothing is created unless orders in preparation are shown and transfer mode is off.
            if (!RMPCSharpMySql.Properties.Settings.Default.KonobarVidljivePorudzbeniceUPripremi || RezimPrenosUUgostitelj)
            {
                return;
            }

            // The new number is the last row's Broj plus one; a missing row or a non-numeric Broj
            // leaves 0, so the first order becomes "1". The format is twenty optional digits with
            // no padding, so 41 becomes "42".
            konobar_porudzbenicaBindingSource.MoveLast();
            string Broj = string.Empty;
            int pomBroj = 0;
            if (konobar_porudzbenicaBindingSource.Current != null)
            {
                int.TryParse(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Broj"].ToString(), out pomBroj);
            }
            Broj = (++pomBroj).ToString("####################");
            Dodaj_porudzbenicu(Broj);
            konobar_porudzbenicaDataGridView.SuspendLayout();

            // The position is kept across the save and refill so it can be restored after Fill
            // replaces the rows; MoveLast below then lands on the last row.
            int kp = konobar_porudzbenicaBindingSource.Position;
            //snimi pomocu metode da se sacuvaju sve izmene stavki
            snimiToolStripMenuItem_Click(null, null);
            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, RMPCSharpMySql.Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, !Prijavljen);
            konobar_porudzbenicaBindingSource.Position = kp;

            konobar_porudzbenicaDataGridView.ResumeLayout();
            konobar_porudzbenicaBindingSource.EndEdit();
            konobar_porudzbenicaBindingSource.MoveLast();
            // After the refill, the newly added order is the last row and is marked for billing;
            // a grid still hidden (as on sign-in) has no rows to mark.
            if (konobar_porudzbenicaDataGridView.CurrentRow != null)
            konobar_porudzbenicaDataGridView.CurrentRow.Cells["ZaRacun"].Value = true;
            PostaviVidljivimTrenutnoIzabranuPorudzbenicu();

            timerNamestiPrikazNaSelektovanuPorudzbenicu.Start();
            PrvoUnosStola();
            ObeleziSnimljenim();
            OsveziStavkeZaStampu();
        }

        private void Dodaj_porudzbenicu(string novi_broj)
        {
            // A new row gets zero amounts, Status false, an empty fiscal number, the current
            // warehouse and the signed-in waiter; EndEdit commits it to the bound table only, and
            // the database save happens afterwards in KreirajNovuPoruzbenicu.
            DataRowView drv = (DataRowView)konobar_porudzbenicaBindingSource.AddNew();
            drv["Datum"] = DateTime.Now;
            drv["Broj"] = novi_broj;
            drv["Iznos"] = 0.00m;
            drv["Iznos PDV-a"] = 0.00m;
            drv["Status"] = false;
            drv["Broj fiskalnog računa"] = string.Empty;
            drv["idMagacin"] = Program.SifraMagacina;
            drv["idKonobar"] = konobar["idKonobar"];
            konobar_porudzbenicaBindingSource.EndEdit();
        }
        /// <summary>
        /// These three overloads fill in the current order id or false for zbirna and all end in
        /// the two-argument version.
        /// </summary>
        private void OdstampajPorudzbenicu()
        {
            OdstampajPorudzbenicu(IDKonobar_Porudzbenice, false);
        }
        private void OdstampajPorudzbenicu(int IDPorudzbenice)
        {
            OdstampajPorudzbenicu(IDPorudzbenice, false);
        }
        private void OdstampajPorudzbenicu(bool zbirna)
        {
            OdstampajPorudzbenicu(IDKonobar_Porudzbenice, zbirna);
        }
        /// <summary>
        /// A single-order print needs at least one item and transfer mode off. An order with a
        /// non-zero amount is marked as printed through Status and saved before printing. A summary
        /// print skips both checks and may apply a bill discount first.
        /// </summary>
        private void OdstampajPorudzbenicu(int IDPorudzbenice, bool zbirna)
        {
            bool _zbirna = zbirna;

            if (!_zbirna)
            {
                if (konobar_stavke_porudzbeniceBindingSource.Count.Equals(0) || RezimPrenosUUgostitelj)
                {
                    return;
                }
            }
            if (!_zbirna)
            {
                if (!Convert.ToDecimal(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"]).Equals(0M))
                {
                    ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Status"] = true;
                    Snimi();
                }
            }
            stavkeKonobarPorudzbeniceZaStampuDataGridView.SuspendLayout();

            // Reset on every print, so Naplata_rabat_2 acts only after a discount was accepted
            // during this print.
            treba_naplata_rabat = false;
            if (_zbirna && Promenljive.Konobar.Popust_pri_naplati_faktura)
            {
                Naplata_rabat_1();
            }
            if (stampaBackgroundWorker != null)
            {
                // The worker receives five values in a fixed order: order id, number, waiter name,
                // date and the summary flag, and its DoWork side has to unpack them in that order.
                // RunWorkerAsync throws InvalidOperationException while the worker is busy, and
                // Nova_porudzbenica checks IsBusy before calling.
                stampaBackgroundWorker.RunWorkerAsync(new object[] { IDKonobar_Porudzbenice, BrojPorudzbenice, konobar["Ime i prezime"], DatumIVremePorudzbenice, _zbirna });
            }
        }
        private void Naplata_rabat_1()
        {
            // The dialog allows 0 to 99.99 percent in steps of 10 and opens at the last accepted
            // rate, or at the configured default the first time.
            Unos_vrednosti f = new Unos_vrednosti
            {
                Naslov_forme = "Rabat na račun",
                Minimalna_vrednost = 0m,
                Maksimalna_vrednost = 99.99m,
                Korak_promene = 10m,
                Vrednost = naplata_rabat
            };
            if (f.ShowDialog().Equals(DialogResult.OK))
            {
                treba_naplata_rabat = true;
                _idovi_za_naplata_rabat = "-1";
                DataTable _dtIdoviZaNaplataRabat = new DataTable();
                // group_concat_max_len is raised to 65535 so a long id list is not cut at MySQL's
                // default of 1024 bytes. The adapter runs on a cloned connection, which it opens
                // and closes itself, leaving the table adapter's connection untouched.
                MySqlDataAdapter da = new MySqlDataAdapter("SET SESSION group_concat_max_len = 65535; select group_concat(`idKonobar porudzbenica`) as idovi from `konobar porudzbenica` where idKonobar = @IDKonobar and Sto = @Sto and `Datum racuna` is null", stavkeKonobarPorudzbeniceZaStampuTableAdapter.Connection.Clone() as MySqlConnection);
                da.SelectCommand.Parameters.AddWithValue("@IDKonobar", konobar["idKonobar"]);
                da.SelectCommand.Parameters.AddWithValue("@Sto", Aktuelni_sto);
                da.Fill(_dtIdoviZaNaplataRabat);
                // With no matching orders, group_concat still returns one row holding NULL, so the
                // DBNull check keeps "-1".
                if (_dtIdoviZaNaplataRabat.Rows.Count > 0 && !(_dtIdoviZaNaplataRabat.Rows[0]["idovi"] is DBNull))
                {
                    _idovi_za_naplata_rabat = _dtIdoviZaNaplataRabat.Rows[0]["idovi"].ToString();
                }
                // The accepted rate becomes the starting value the next time the dialog opens.
                naplata_rabat = f.Vrednost;

                foreach (DataRowView r in stavkeKonobarPorudzbeniceZaStampuBindingSource)
                {
                    // The grid rows are discounted locally with half-away-from-zero rounding: at
                    // 10 percent, 25.55 × 0.9 = 22.995, which becomes 23.00.
                    r["Vrednost"] = Math.Round(Convert.ToDecimal(r["Vrednost"]) * (1 - f.Vrednost / 100), 2, MidpointRounding.AwayFromZero);
                }

                // The first statement discounts every line of the waiter's unbilled orders at this
                // table. The second sets each of those orders' Iznos to the sum of its discounted
                // lines.
                string q = @"update `konobar stavke porudzbenice` join `konobar porudzbenica` kp using(`idKonobar porudzbenica`)
  set Vrednost = round(Vrednost * (1 - @Rabat / 100), 2)

  where kp.idKonobar = @IDKonobar and kp.Sto = @Sto and kp.`Datum racuna` is null;

update `konobar porudzbenica` kp
  set Iznos = (select sum(ks.Vrednost) from `konobar stavke porudzbenice` ks where ks.`idKonobar porudzbenica` = kp.`idKonobar porudzbenica`)

  where kp.idKonobar = @IDKonobar and kp.Sto = @Sto and kp.`Datum racuna` is null;
";

                using (MySqlConnection cnn = stavkeKonobarPorudzbeniceZaStampuTableAdapter.Connection.Clone() as MySqlConnection)
                using (MySqlCommand cmd = new MySqlCommand(q, cnn))
                {
                    cmd.Parameters.AddWithValue("@IDKonobar", konobar["idKonobar"]);
                    cmd.Parameters.AddWithValue("@Sto", Aktuelni_sto);
                    cmd.Parameters.AddWithValue("@Rabat", naplata_rabat);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Ponovo računa iznos porudžbenice nakon ispravke stavki
        /// </summary>
        private void Naplata_rabat_2()
        {
            // Returns at once unless a discount was accepted in the current print.
            if (!treba_naplata_rabat)
                return;

            string q = @"update `konobar porudzbenica` kp
  set Iznos = (select sum(ks.Vrednost) from `konobar stavke porudzbenice` ks where ks.`idKonobar porudzbenica` = kp.`idKonobar porudzbenica`)

  where kp.idKonobar = @IDKonobar and kp.Sto = @Sto and kp.`idKonobar porudzbenica` in ({0});
";

            // The ids are inserted into the IN list as text because a command parameter binds a
            // single value, not a list; the waiter and table parameters further narrow the rows to
            // update.
            q = string.Format(q, _idovi_za_naplata_rabat);

            // Like Naplata_rabat_1, it runs on a cloned connection that is opened here and
            // disposed by the using block.
            using (MySqlConnection cnn = stavkeKonobarPorudzbeniceZaStampuTableAdapter.Connection.Clone() as MySqlConnection)
            using (MySqlCommand cmd = new MySqlCommand(q, cnn))
            {
                cmd.Parameters.AddWithValue("@IDKonobar", konobar["idKonobar"]);
                cmd.Parameters.AddWithValue("@Sto", Aktuelni_sto);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
