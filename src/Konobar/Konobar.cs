/*
 * Drives the order-entry form for a waiter, who signs in by code and then works on order headers,
 * their items and a price list loaded for that waiter and the warehouse in Program.SifraMagacina.
 * Prijavi_konobara finds the waiter's row in konobar_bindingSource, makes it current and runs
 * Inicijalizacija_pri_prijavi, which fills the tables, recreates the print worker and applies
 * settings in a fixed order. Odjavi_konobara reverses this: it hides grids and commands, sets
 * konobar to null and reloads headers for waiter id 0. Every quick-command button goes through
 * Ubaci_komandu into Obradi_unos, the same path as a typed command. The properties over
 * konobar_porudzbenicaBindingSource.Current expose the current order's fields and states, and most
 * of them return a fallback value when no row is current.
 */
#region Uvoz namespacova
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using RMPCSharpMySql.Kasa;
using RMPCSharpMySql.Properties;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Komponente;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;
#endregion

namespace RMPCSharpMySql.Konobar
{
    public partial class Konobar : Form
    {
        #region Полја
        /// <summary>
        /// Backing field for Prijavljen. It is set true only when Prijavi_konobara finds the code
        /// and false in Odjavi_konobara. Aktuelni_konobar_po_stolu reads it to choose where the
        /// waiter id comes from.
        /// </summary>
        bool _prijavljen;
        /// <summary>
        /// Reset to false on every sign-in by Inicijalizacija_pri_prijavi, together with
        /// _sto_je_izabran.
        /// </summary>
        bool treba_naplata_rabat;
        bool _sto_je_izabran;
        bool izlaz_bez_obzira_na_stampu;
        bool _po_stolu;
        bool _zbirna;
        /// <summary>
        /// Row of the signed-in waiter, taken from konobar_bindingSource.Current at sign-in and set
        /// to null at sign-out. RezimPrenosUUgostitelj treats null as the signed-out mode.
        /// </summary>
        DataRowView konobar;
        PozicioniranjeProzora pozicija;
        RMPCSharpMySql.Kasa.IFiskalniUredjaj FiskalniUredjaj;
        ToolStripMenuItem naredbaPosleUnosaStola;
        /// <summary>
        /// Replaced with a new instance on each sign-in by Kreiraj_pozadinski_radnik_stampe, and
        /// null until the first sign-in.
        /// </summary>
        BackgroundWorker stampaBackgroundWorker;
        NorrevexUtil.Pitanje_sa_cekiranjem _pitanje_sa_cekiranjem;

        IContainer components;
        StatusStrip statusStrip1;
        ToolStripContainer toolStripContainer1;
        SplitContainer stavkeZaglavljeSplitContainer;
        MenuStrip menuStrip1;
        ToolStrip toolStripGore;
        ToolStrip toolStripDesno;
        ToolStripButton racunToolStripButton;
        ToolStripButton racun_cekToolStripButton;
        ToolStripButton racun_karticaToolStripButton;
        ToolStripButton fakturaToolStripButton;
        ToolStripButton stornoToolStripButton;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem porudzbeniceToolStripMenuItem;
        ToolStripMenuItem racunToolStripMenuItem;
        ToolStripMenuItem racun_cekToolStripMenuItem;
        ToolStripMenuItem racun_karticaToolStripMenuItem;
        ToolStripMenuItem fakturaToolStripMenuItem;
        ToolStripMenuItem stornoToolStripMenuItem;
        ToolStripMenuItem izlazToolStripMenuItem;
        GroupBox zaglavljePorudzbeniceGroupBox;
        GroupBox stavkePorudzbeniceGroupBox;
        ToolStripSeparator toolStripSeparatorIznadIzlaza;
        DataSetCRStampe dataSetCRStampe;
        BindingSource konobar_porudzbenicaBindingSource;
        Konobar_porudzbenicaTableAdapter konobar_porudzbenicaTableAdapter;
        TableAdapterManager tableAdapterManager;
        Konobar_stavke_porudzbeniceTableAdapter konobar_stavke_porudzbeniceTableAdapter;
        BindingSource konobar_stavke_porudzbeniceBindingSource;
        BindingSource cenovnikBindingSource;
        CenovnikTableAdapter cenovnikTableAdapter;
        ToolStripButton toolStripButtonIzlaz;
        ToolStripMenuItem novaPorudzbenicaToolStripMenuItem;
        ToolStripSeparator toolStripSeparatorIspodInserta;
        ToolStripSeparator toolStripSeparator2;
        ToolStripSeparator toolStripSeparator3;
        ToolStripButton meni_toolStripButton;
        ToolStripMenuItem snimiToolStripMenuItem;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        SplitContainer stavkeSplitContainer;
        GroupBox unosGroupBox;
        Button unosButton;
        Providan_grid konobar_stavke_porudzbeniceDataGridView;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        DataGridViewComboBoxColumn dataGridViewTextBoxColumn12;
        DataGridViewComboBoxColumn idCenovnik;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripProgressBar toolStripProgressBar1;
        System.IO.Ports.SerialPort serialPort1;
        System.Windows.Forms.Timer timerNamestiPrikazNaSelektovanuPorudzbenicu;
        ToolStripStatusLabel statusBarDatum;
        System.Windows.Forms.Timer timerVreme;
        BindingSource stavkeKonobarPorudzbeniceZaStampuBindingSource;
        stavkeKonobarPorudzbeniceZaStampuTableAdapter stavkeKonobarPorudzbeniceZaStampuTableAdapter;
        System.Windows.Forms.Timer timerNeStarijeOd;
        BindingSource konobar_bindingSource;
        KonobarTableAdapter konobarTableAdapter;
        Label dobrodoslica_label;
        LinkLabel odjava_linkLabel;
        ToolStrip levo_toolStrip;
        ToolStrip gore_toolStrip;
        ToolStripButton izlaz_toolStripButton;
        Label copyright_label;
        Label firma_label;
        ToolStripButton naslovna_toolStripButton;
        ToolStripButton stolovi_toolStripButton;
        ToolStripButton cenovnik_toolStripButton;
        ToolStripButton pomoc_toolStripButton;
        ToolStripTextBox unos_toolStripTextBox;
        ToolStripButton unos_natpis_toolStripButton;
        ToolStripButton plus_1_toolStripButton;
        ToolStripButton plus_2_toolStripButton;
        ToolStripButton plus_5_toolStripButton;
        ToolStripButton plus_10_toolStripButton;
        ToolStripButton kroz_4_toolStripButton;
        ToolStripButton kroz_5_toolStripButton;
        ToolStripButton kroz_2_toolStripButton;
        ToolStripButton gotovina_toolStripButton;
        ToolStripButton cek_toolStripButton;
        ToolStripButton faktura_toolStripButton;
        ToolStripButton kartica_toolStripButton;
        ToolStripButton brisi_zadnji_toolStripButton;
        ToolStripButton za_poneti_toolStripButton;
        ToolStripButton kuver_toolStripButton;
        ToolStripButton rashod_toolStripButton;
        ToolStripButton porudzbenica_toolStripButton;
        ToolStripButton brisi_sve_stavke_toolStripButton;
        CheckBoxToolStripItem prikaziRacuneCheckBoxToolStripItem;
        CheckBoxToolStripItem neStarijeOdCheckBoxToolStripItem;
        ToolStripButton izdvojStoToolStripButton;
        TextBox unosTextBox;
        Providan_grid konobar_porudzbenicaDataGridView;
        Providan_grid stavkeKonobarPorudzbeniceZaStampuDataGridView;
        SplitContainer zaglavlje_splitContainer;
        GroupBox zaglavlje_po_stolovima_groupBox;
        Providan_grid zaglavlje_po_stolovima_providan_grid;
        SplitContainer stavke_zbirno_pojedinacno_splitContainer;
        GroupBox stavke_zbirno_groupBox;
        Providan_grid stavke_za_stampu_zbirno_providan_grid;
        DataGridViewCheckBoxColumn ZaRacun;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn Sto;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        CalendarColumn dataGridViewTextBoxColumn5;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        DataGridViewCheckBoxColumn Status;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        Label iznos_zbirnih_stavki_label;
        Label iznos_unosenih_stavki_label;
        BindingSource stavke_po_stolu_bindingSource;
        BindingSource zaglavlje_po_stolu_bindingSource;
        DataSetCRStampe dataSetCRStampe_po_stolu;
        ToolStripLabel sto_broj_toolStripLabel;
        System.Windows.Forms.Timer stolovi_timer;
        DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        DataGridViewComboBoxColumn dataGridViewTextBoxColumn23;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        CalendarColumn calendarColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        #endregion
        #region Privatne
        /// <summary>
        /// These wrappers read and write the text of the labels, text box and button directly, so
        /// setting one updates the screen at once.
        /// </summary>
        string Dobrodoslica { get { return dobrodoslica_label.Text; } set { dobrodoslica_label.Text = value; } }
        string Firma_natpis { get { return firma_label.Text; } set { firma_label.Text = value; } }
        bool Prijavljen { get { return _prijavljen; } set { _prijavljen = value; } }
        /// <summary>
        /// Reads the "Ime i prezime" column of whichever waiter row is current, so it only names
        /// the signed-in waiter after Prijavi_konobara has moved Position to that row.
        /// </summary>
        string Ime_prezime_trenutnog_konobara { get { return ((DataRowView)konobar_bindingSource.Current)["Ime i prezime"].ToString(); } }
        string Copyright { get { return copyright_label.Text; } set { copyright_label.Text = value; } }
        string Unosena_komanda { get { return unos_toolStripTextBox.Text; } set { unos_toolStripTextBox.Text = value; } }
        string Unos_natpis { get { return unos_natpis_toolStripButton.Text; } set { unos_natpis_toolStripButton.Text = value; } }

        /// <summary>
        /// Signs in the waiter whose "Šifra" equals the code. Find returns -1 when no row matches,
        /// and the else branch then runs Odjavi_konobara, so an unknown code also signs out whoever
        /// was signed in.
        /// </summary>
        private void Prijavi_konobara(string sifra)
        {
            int j = konobar_bindingSource.Find("Šifra", sifra);
            if(j >= 0)
            {
                stolovi_timer.Stop();
                // Position must be set before the greeting and Inicijalizacija_pri_prijavi,
                // because both read konobar_bindingSource.Current to get the name and the waiter
                // row.
                konobar_bindingSource.Position = j;
                Prijavljen = true;
                // _prijavljena_dobrodoslica is a format string, and its {0} receives the waiter's
                // full name.
                Dobrodoslica = string.Format(_prijavljena_dobrodoslica, Ime_prezime_trenutnog_konobara);
                Prikazi_komande();
                Inicijalizacija_pri_prijavi();
                Prikazi_naziv_konobara();
                // Picks one of three layouts. If assigned tables are to be shown, it lists them
                // and selects the first. Otherwise the header/items split container is shown
                // unless both KonobarPoStolovima and KonobarStoPaPorudzbenica are true, in which
                // case its visibility is left as it was.
                if(Promenljive.Konobar.Prikaz_zaduzene_stolove_konobara)
                {
                    Prikazi_stolove(true);
                    if(zaglavlje_po_stolovima_providan_grid.Rows.Count > 0)
                    {
                        // The Rows.Count check is needed because indexing row 0 of an empty grid
                        // would throw. Setting CurrentCell makes the first table row current.
                        zaglavlje_po_stolovima_providan_grid.CurrentCell = zaglavlje_po_stolovima_providan_grid["dataGridViewTextBoxColumn24", 0];
                    }
                }
                else if (!Settings.Default.KonobarPoStolovima || !Settings.Default.KonobarStoPaPorudzbenica)
                {
                    stavkeZaglavljeSplitContainer.Visible = true;
                }
                // The chained assignment hides both the ZaRacun column and
                // dataGridViewTextBoxColumn1 while a waiter is signed in.
                konobar_porudzbenicaDataGridView.Columns["ZaRacun"].Visible = konobar_porudzbenicaDataGridView.Columns["dataGridViewTextBoxColumn1"].Visible = false;
            }
            else Odjavi_konobara();
        }

        /// <summary>
        /// Returns the form to its signed-out state. Note that Fill uses waiter id 0 with a true
        /// third argument, while sign-in uses the waiter's id with false.
        /// </summary>
        private void Odjavi_konobara()
        {
            Prijavljen = false;
            Sakrij_gridove();
            konobar = null;
            Sakrij_komande();
            Dobrodoslica = _odjavljena_dobrodoslica;
            Unos_natpis = _unos_natpis;
            // The shared setting is pointed back at Program.idKorisnik.
            // Inicijalizacija_pri_prijavi overwrites it with the waiter's id on the next sign-in.
            Properties.Settings.Default.KonobarIDKonobar = Program.idKorisnik;
            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, 0, Program.SifraMagacina, true);
            PripremiUnos(string.Empty);
            // Clears any filter that PostaviFiltriranje set during the signed-in session, so the
            // reloaded headers are not filtered by it.
            konobar_porudzbenicaBindingSource.Filter = string.Empty;
        }

        /// <summary>
        /// Loads everything for the waiter who is now current in konobar_bindingSource, so it must
        /// run after Position is set. The order of steps matters: the settings id is written before
        /// the header Fill that reads it, and tables are filled before the positioning and the
        /// enable/disable helpers that inspect them.
        /// </summary>
        private void Inicijalizacija_pri_prijavi()
        {
            Kreiraj_pozadinski_radnik_stampe();
            Unos_natpis = "Unos";
            treba_naplata_rabat = false;
            _sto_je_izabran = false;
            konobar = (DataRowView)konobar_bindingSource.Current;
            if (konobar != null)
            {
                // Stores the waiter id in settings, and the header Fill a few lines below passes
                // this value. If konobar is null, the previous value stays.
                Properties.Settings.Default.KonobarIDKonobar = Convert.ToUInt32(konobar["idKonobar"]);
            }

            unos_toolStripTextBox.Text = string.Empty;
            Podesi_trazi_komandu();
            // Fills the print-items table with id -1, the same value IDKonobar_Porudzbenice
            // reports when no order is current.
            stavkeKonobarPorudzbeniceZaStampuTableAdapter.Fill(dataSetCRStampe.stavkeKonobarPorudzbeniceZaStampu, -1);
            neStarijeOdCheckBoxToolStripItem.Stikliran = Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOd;
            prikaziRacuneCheckBoxToolStripItem.Stikliran = Properties.Settings.Default.KonobarVidljivePorudzbeniceRacun;
            neStarijeOdCheckBoxToolStripItem.Text = string.Format("Ne starije od {0} min.",Properties.Settings.Default.KonobarVidljivePorudzbeniceNeStarijeOdMinuta);
            PostaviPodrazumevanuStatusPoruku();
            konobar_stavke_porudzbeniceTableAdapter.Fill(dataSetCRStampe.Konobar_stavke_porudzbenice);
            // Appends the waiter's name to the existing caption. In signed-out (transfer) mode an
            // empty string is appended instead.
            Text = string.Format("{0}    Konobar: {1}", Text, RezimPrenosUUgostitelj ? String.Empty : konobar["Ime i prezime"]);
            konobar_porudzbenicaTableAdapter.Fill(dataSetCRStampe.Konobar_porudzbenica, Properties.Settings.Default.KonobarIDKonobar, Program.SifraMagacina, false);
            if(stavkeZaglavljeSplitContainer.Visible)
            {
                // "-1" matches the value Aktuelni_sto returns when no order row is current.
                Puni_zaglavlje_po_stolu("-1");
            }
            cenovnikTableAdapter.FillZaProdaju(dataSetCRStampe.Cenovnik, Program.SifraMagacina);
            // Makes the newest header current so UslovnoKreirajPorudzbenicu works from it. The
            // second MoveLast makes the last row current again after that call has run.
            konobar_porudzbenicaBindingSource.MoveLast();
            UslovnoKreirajPorudzbenicu();
            konobar_porudzbenicaBindingSource.MoveLast();
            PripremiUnos(string.Empty);
            PodesiNatpisStorna();
            PrimeniFiskalnaPodesavanja();
            PostaviFiltriranje();
            PodesiOmogucenostTastera();
            PodesiOmogucenostUnosaStavke();
            PodesiVelicinuToolBoxa();
            PodesiKolonuSto();
            PrvoUnosStola();
            OsveziStavkeZaStampu();
            timerVreme.Start();
            namesti_tooltip_na_taster_Racun();
            _auto_porudzbenica.Stop();
            // The setting is in seconds and Interval is in milliseconds, so a setting of 5 gives
            // 5000. The timer is stopped here and only given its interval, not started.
            _auto_porudzbenica.Interval = Properties.Settings.Default.Konobar_auto_stampa_porudzbenice_cekanje * 1000;
            // Leaves the per-table grid with no current cell after all the fills and positioning.
            zaglavlje_po_stolovima_providan_grid.CurrentCell = null;
        }

        /// <summary>
        /// Disposes any previous worker, then builds a new one with progress reporting and
        /// cancellation turned on. Because each instance is new, the three handlers are attached
        /// exactly once per worker.
        /// </summary>
        private void Kreiraj_pozadinski_radnik_stampe()
        {
            Ugasi_pozadinski_radnik_stampe();
            stampaBackgroundWorker = new BackgroundWorker();
            stampaBackgroundWorker.WorkerReportsProgress = true;
            stampaBackgroundWorker.WorkerSupportsCancellation = true;
            stampaBackgroundWorker.DoWork += new DoWorkEventHandler(stampaBackgroundWorker_DoWork);
            stampaBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(stampaBackgroundWorker_RunWorkerCompleted);
            stampaBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(stampaBackgroundWorker_ProgressChanged);
        }
        /// <summary>
        /// Errors from Dispose are swallowed. If Dispose throws, the null assignment is skipped,
        /// but Kreiraj_pozadinski_radnik_stampe overwrites the field right after anyway.
        /// </summary>
        private void Ugasi_pozadinski_radnik_stampe()
        {
            if(stampaBackgroundWorker != null)
            {
                try
                {
                    stampaBackgroundWorker.Dispose();
                    stampaBackgroundWorker = null;
                }
                catch { }
            }
        }
        #endregion
        #region Podešavanje veličina i dimenzija
        /// <summary>
        /// Ratio of the current size to the size recorded in Pamti_pocetne_pozicije_i_velicine. The
        /// 1.0M factor makes the division decimal instead of integer, so a width of 1200 over a
        /// recorded 800 gives 1.5 rather than 1.
        /// </summary>
        decimal _x_srazmera { get { return 1.0M * Width / _forma_sirina; } }
        decimal _y_srazmera { get { return 1.0M * Height / _forma_visina; } }

        /// <summary>
        /// Stretches the strips and the split container to their parents. Subtracting 2 * Left
        /// keeps equal margins, so a parent 1000 wide with Left 10 gives a width of 980.
        /// </summary>
        private void Podesi_velicine()
        {
            gore_toolStrip.Width = gore_toolStrip.Parent.Width - 2 * gore_toolStrip.Left;
            levo_toolStrip.Height = levo_toolStrip.Parent.Height - levo_toolStrip.Top;
            stavkeZaglavljeSplitContainer.Height = stavkeZaglavljeSplitContainer.Parent.Height - stavkeZaglavljeSplitContainer.Top;
            stavkeZaglavljeSplitContainer.Width = stavkeZaglavljeSplitContainer.Parent.Width - 2 * stavkeZaglavljeSplitContainer.Left;
        }

        private void Pamti_pocetne_pozicije_i_velicine()
        {
            // The split container height is fixed to 380 before the form size is recorded as the
            // reference for the _x_srazmera and _y_srazmera ratios.
            stavkeZaglavljeSplitContainer.Height = 380;
            _forma_sirina = Width;
            _forma_visina = Height;

            _kontejner_top = toolStripContainer1.Top;
            _paleta_gore_visina = gore_toolStrip.Height;
            _paleta_levo_sirina = levo_toolStrip.Width;
            _korekcija_1 = 70;
            _korekcija_2 = 3;
        }
        #endregion


        #region Брзе команде
        /// <summary>
        /// Each quick button only supplies a command text, and Ubaci_komandu does all the
        /// processing.
        /// </summary>
        private void plus_1_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina +1");
        }

        private void plus_2_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina +2");
        }

        private void plus_5_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina +5");
        }

        private void plus_10_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina +10");
        }

        private void kroz_4_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina /4");
        }

        private void kroz_5_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina /5");
        }

        private void kroz_2_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Količina /2");
        }

        private void porudzbenica_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Porudžbenica");
        }

        private void gotovina_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Gotovina za sto");
        }

        private void cek_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Ček za sto");
        }

        private void faktura_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Faktura za sto");
        }

        private void kartica_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Kartica za sto");
        }

        private void brisi_zadnji_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Briši zadnji");
        }

        private void za_poneti_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Za poneti");
        }

        private void kuver_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Kuver");
        }

        private void rashod_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Rashod");
        }

        private void brisi_sve_stavke_toolStripButton_Click(object sender, EventArgs e)
        {
            Ubaci_komandu("Briši sve stavke");
        }

        /// <summary>
        /// Focuses the entry box, writes the command into it and processes it, so Obradi_unos sees
        /// a button press exactly as if the same text had been typed.
        /// </summary>
        private void Ubaci_komandu(string komanda)
        {
            unos_toolStripTextBox.Focus();
            Unosena_komanda = komanda;
            Obradi_unos();
        }
        #endregion 
        #region Ostale rutine
        private void Sakrij_komande()
        {
            Vidljivost_komande(false);
        }

        private void Prikazi_komande()
        {
            Vidljivost_komande(true);
        }

        /// <summary>
        /// Shows or hides the signed-in commands as one set. The table label is only ever hidden
        /// here; it is shown by the Aktuelni_sto setter once a table is set.
        /// </summary>
        private void Vidljivost_komande(bool vidljiv)
        {
            odjava_linkLabel.Visible = vidljiv;
            plus_1_toolStripButton.Visible = vidljiv;
            plus_2_toolStripButton.Visible = vidljiv;
            plus_5_toolStripButton.Visible = vidljiv;
            plus_10_toolStripButton.Visible = vidljiv;
            kroz_4_toolStripButton.Visible = vidljiv;
            kroz_2_toolStripButton.Visible = vidljiv;
            porudzbenica_toolStripButton.Visible = vidljiv;
            gotovina_toolStripButton.Visible = vidljiv;
            cek_toolStripButton.Visible = vidljiv;
            faktura_toolStripButton.Visible = vidljiv;
            kartica_toolStripButton.Visible = vidljiv;
            brisi_zadnji_toolStripButton.Visible = vidljiv;
            brisi_sve_stavke_toolStripButton.Visible = vidljiv;
            if(!vidljiv) sto_broj_toolStripLabel.Visible = vidljiv;
            Moze_nova_porudzbenica = vidljiv;
            racunToolStripMenuItem.Enabled = vidljiv;
            // The three payment menu items copy the state just given to racunToolStripMenuItem.
            fakturaToolStripMenuItem.Enabled = racun_karticaToolStripMenuItem.Enabled = racun_cekToolStripMenuItem.Enabled = racunToolStripMenuItem.Enabled;
            // The transfer into the caterer's ledger is the command of the signed-out (transfer) mode.
            prenosUUgostiteljToolStripMenuItem.Enabled = !vidljiv;
            // Set true in both states, and through the property this also enables unosButton.
            Moze_novi_artikal = true;
        }

        /// <summary>
        /// Enables or disables the quantity buttons and the order button together, without changing
        /// their visibility.
        /// </summary>
        private void Omogucene_kolicine(bool omoguceno)
        {
            plus_1_toolStripButton.Enabled = omoguceno;
            plus_2_toolStripButton.Enabled = omoguceno;
            plus_5_toolStripButton.Enabled = omoguceno;
            plus_10_toolStripButton.Enabled = omoguceno;
            kroz_4_toolStripButton.Enabled = omoguceno;
            kroz_2_toolStripButton.Enabled = omoguceno;
            porudzbenica_toolStripButton.Enabled = omoguceno;
        }

        private void Izlaz()
        {
            Close();
        }

        /// <summary>
        /// Saved means the save menu item is disabled, so assigning true disables the item and
        /// false enables it.
        /// </summary>
        bool Snimljeno { get { return !snimiToolStripMenuItem.Enabled; } set { snimiToolStripMenuItem.Enabled = !value; } }
        /// <summary>
        /// Returns -1 when no order is current. The setter moves Position to the row whose
        /// "idKonobar porudžbenica" matches the value.
        /// </summary>
        int IDKonobar_Porudzbenice { get { if (konobar_porudzbenicaBindingSource.Current != null) return Convert.ToInt32(((DataRowView)konobar_porudzbenicaBindingSource.Current)["idKonobar porudžbenica"]); else return -1; } set { konobar_porudzbenicaBindingSource.Position = konobar_porudzbenicaBindingSource.Find("idKonobar porudžbenica", value); } }
        string BrojPorudzbenice { get { if (konobar_porudzbenicaBindingSource.Current != null) return Convert.ToString(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Broj"]); else return "-1"; } set { konobar_porudzbenicaBindingSource.Position = (konobar_porudzbenicaBindingSource.Find("Broj", value)); } }
        DateTime DatumIVremePorudzbenice { get { if (konobar_porudzbenicaBindingSource.Current != null) return Convert.ToDateTime(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Datum"]); else return DateTime.Now; } set { konobar_porudzbenicaBindingSource.Position = (konobar_porudzbenicaBindingSource.Find("Datum", value)); } }
        /// <summary>
        /// An order counts as printed when its "Status" column converts to true. With no current
        /// row the result is false.
        /// </summary>
        bool StampanaPorudzbenica { get { return konobar_porudzbenicaBindingSource.Current != null && Convert.ToBoolean(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Status"]); } }
        /// <summary>
        /// A receipt counts as printed when "Datum računa" holds a value rather than DBNull.
        /// </summary>
        bool StampanRacun { get { return konobar_porudzbenicaBindingSource.Current != null && !(((DataRowView)konobar_porudzbenicaBindingSource.Current)["Datum računa"] is DBNull); } }
        /// <summary>
        /// MozeDaSeMenja and UPripremi use the same test: true only while neither the order nor its
        /// receipt is printed. With no current row both checks are false, so the result is true.
        /// </summary>
        bool MozeDaSeMenja { get { return !StampanRacun && !StampanaPorudzbenica; } }
        bool UPripremi { get { return !StampanRacun && !StampanaPorudzbenica; } }

        /// <summary>
        /// Needs a current row, so with no order it is false even though Aktuelni_sto then returns
        /// "-1".
        /// </summary>
        bool StoJePrazan { get { return konobar_porudzbenicaBindingSource.Current != null && string.IsNullOrEmpty(Aktuelni_sto); } }
        bool RezimPrenosUUgostitelj { get { return konobar == null; } }

        bool MetaLINK_uredjaj { get {
            return Promenljive.FiskalniUredjaj_Konobar != null;
        } }

        /// <summary>
        /// Setting this property also enables or disables unosButton to match.
        /// </summary>
        bool Moze_novi_artikal { get { return _moze_novi_artikal; } set { unosButton.Enabled = _moze_novi_artikal = value; } }
        bool Moze_nova_porudzbenica { get { return _moze_nova_porudzbenica; } set {  _moze_nova_porudzbenica = value; } }

        bool Moze_racun { get { return _moze_racun; } set { _moze_racun = value; } }

        /// <summary>
        /// The setter writes "Sto" and _aktuelni_sto only when an order row is current. With no
        /// row, the label and refresh steps that follow use the previous _aktuelni_sto. Setting "7"
        /// shows "Sto broj 7"; setting an empty string hides the label.
        /// </summary>
        string Aktuelni_sto { get { if(konobar_porudzbenicaBindingSource.Current != null) return ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Sto"].ToString(); else return "-1"; } set { if(konobar_porudzbenicaBindingSource.Current != null) ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Sto"] = _aktuelni_sto = value;
        sto_broj_toolStripLabel.Text = string.Format("Sto broj {0}", _aktuelni_sto);
        Puni_zaglavlje_po_stolu(_aktuelni_sto);
        sto_broj_toolStripLabel.Visible = !string.IsNullOrEmpty(_aktuelni_sto);
        PodesiOmogucenostTastera();
        } }

        /// <summary>
        /// Returns "-1" when no per-table header row is current, matching the fallback of
        /// Aktuelni_sto.
        /// </summary>
        string Aktuelni_sto_po_stolu { get { if (zaglavlje_po_stolu_bindingSource.Current != null) return ((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["Sto"].ToString(); else return "-1"; } }
        /// <summary>
        /// When signed in, returns the waiter id from settings. When signed out, returns the
        /// idKonobar of the selected per-table header row, or 0 if none is selected.
        /// </summary>
        uint Aktuelni_konobar_po_stolu { get { if(!Prijavljen) { if (zaglavlje_po_stolu_bindingSource.Current != null) return Convert.ToUInt32(((DataRowView)zaglavlje_po_stolu_bindingSource.Current)["idKonobar"]); else return 0; } else return Properties.Settings.Default.KonobarIDKonobar; } }
        #endregion
    }
}
