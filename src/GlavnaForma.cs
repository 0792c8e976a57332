/*
 * The program's MDI main window. On load it shows the login dialog. PostaviSesiju then copies the
 * chosen server, firm and warehouse into Program's static fields, checks the database structure
 * and loads the stored settings. Only after that does PodesiMeni build the menus, because each
 * item is filtered by Program's edition and warehouse checks and its click lambda reads Program
 * fields when it runs. Screens open either as MDI children through Otvori or as modal dialogs that
 * are disposed on return. PripremiServer is a separate static entry point that prepares a server
 * and reports success as a bool.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Podesavanja;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici.Porez_i_doprinosi;
using RMPCSharpMySql.NorrevexUtil.Stampe;
using RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters;
using RMPCSharpMySql.Likvidatura;

namespace RMPCSharpMySql
{
    /// <summary>
    /// The main window: the login, then the menu of the program's screens for the chosen firm and
    /// warehouse.
    /// </summary>
    public class GlavnaForma : Form
    {
        /// <summary>
        /// These are the command-line arguments. Only the first one, if present, is used, as the
        /// server name prefilled in the login dialog.
        /// </summary>
        private readonly string[] args;
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem datumKnjizenjaToolStripMenuItem;
        private ToolStripMenuItem podesavanjaToolStripMenuItem;
        private ToolStripMenuItem matricniStampacToolStripMenuItem;
        private ToolStripMenuItem dnevnikGresakaToolStripMenuItem;
        private ToolStripMenuItem izlazToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public GlavnaForma(string[] args)
        {
            // The arguments are only stored here. The login runs in the Load handler, after the
            // window exists.
            this.args = args;
            InitializeComponent();
        }

        /// <summary>
        /// Readies a server for the program: a server without norrevex_schema gets it (with the
        /// demo firm when the settings say so) and the routines of each firm it registers.
        /// </summary>
        public static bool PripremiServer(string connectionString)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                // A count above zero from the existence query means norrevex_schema is already
                // there. In that case the method returns true at once and runs no per-firm
                // scripts.
                if (Convert.ToInt32(new MySqlCommand(SkriptBazeNorrevexSchema.cmdPostojanostNorrevexSchema, conn).ExecuteScalar()) > 0)
                    return true;
                // The schema builder is given the connection string rather than the open conn. The
                // open conn is then reused to read the firms registered in norrevex_schema.baze.
                bool uspeh = SkriptBazeNorrevexSchema.NapraviBazuNorrevex(connectionString);
                DataTable baze = new DataTable();
                new MySqlDataAdapter("SELECT NazivBaze FROM norrevex_schema.baze", conn).Fill(baze);
                foreach (DataRow baza in baze.Rows)
                    uspeh &= SkriptNoveIDemoBaze.IzvrsiSkriptovePoFirmi(conn, baza["NazivBaze"].ToString());
                return uspeh;
            }
        }

        /// <summary>
        /// Sets the session the rest of the program reads: the login, the firm (database baza),
        /// the user, the warehouse, the posting date, the edition and the stored settings; and
        /// brings the firm's database up to the program's version.
        /// </summary>
        public static void PostaviSesiju(MySqlConnectionStringBuilder prijava, string baza, uint idMagacin, Form forma)
        {
            // Copies the login's settings into a new builder with the firm as its default
            // database, leaving prijava unchanged. For example, a login to server S with no
            // database becomes server S with Database = baza.
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(prijava.ConnectionString) { Database = baza };
            Program.Server = csb.Server;
            Program.Korisnik = csb.UserID;
            Program.Sifra = csb.Password;
            Program.Baza = baza;
            Program.connStrBld = csb;
            Program.ConnectionString = csb.ConnectionString;

            // The structure check is labelled with both database names, for example
            // "norrevex_schema + firma1" when baza is firma1. It runs before the session
            // connection below is opened.
            new ProveraStruktureBaze(csb.ConnectionString).ProveriStrukturu(string.Format("{0} + {1}", "norrevex_schema", baza), forma);

            using (MySqlConnection conn = new MySqlConnection(csb.ConnectionString))
            {
                conn.Open();
                // Clearing first stops a repeat call from leaving the previous firm's row in the
                // table, so Rows[0] below is this firm's row. If baza isn't registered in
                // norrevex_schema.baze, Rows[0] throws and only the fields set above are filled.
                Program.TabelaPodatkeFirme.Clear();
                MySqlDataAdapter mdaFirma = new MySqlDataAdapter("SELECT * FROM norrevex_schema.baze WHERE NazivBaze = ?baza", conn);
                mdaFirma.SelectCommand.Parameters.AddWithValue("?baza", baza);
                mdaFirma.Fill(Program.TabelaPodatkeFirme);
                DataRow firma = Program.TabelaPodatkeFirme.Rows[0];
                Program.idFirmaIzBazeNorrevexSchema = Convert.ToUInt32(firma["idBaza"]);
                Program.Firma = firma["NazivFirme"].ToString();
                Program.GodinaPoslovanja = Program.BezbedanInt32(firma["GodinaPoslovanja"], DateTime.Today.Year);
                Program.FirmaJeU_PDVu = Program.BezbedanBool(firma["PDV"], true);

                // A MySQL account that has no operator row yet gets one; the first one gets full rights.
                MySqlCommand com = new MySqlCommand(@"INSERT INTO norrevex_schema.korisnici (Ime, Sifra, Prava)
                    SELECT ?ime, ?sifra, IF(EXISTS(SELECT 1 FROM norrevex_schema.korisnici), 2, 1) FROM DUAL
                    WHERE NOT EXISTS(SELECT 1 FROM norrevex_schema.korisnici WHERE Ime = ?ime);
                    SELECT idKorisnik FROM norrevex_schema.korisnici WHERE Ime = ?ime;", conn);
                // The operator row uses the login's own user name and password. Because of the
                // WHERE NOT EXISTS, a repeat login inserts nothing, so each name has one row and
                // its stored password is the one from the first login. ExecuteScalar returns the
                // idKorisnik from the second statement, because the INSERT produces no result set.
                com.Parameters.AddWithValue("?ime", csb.UserID);
                com.Parameters.AddWithValue("?sifra", csb.Password);
                Program.idKorisnik = Convert.ToUInt32(com.ExecuteScalar());

                // The warehouse is read from the firm's own database, because csb's default
                // database is baza.
                com = new MySqlCommand("SELECT Naziv, Adresa, Mesto, Tip FROM magacin WHERE idMagacin = ?id", conn);
                com.Parameters.AddWithValue("?id", idMagacin);
                using (MySqlDataReader magacin = com.ExecuteReader())
                {
                    // The result of Read isn't checked, so the code expects the row for idMagacin
                    // to exist.
                    magacin.Read();
                    Program.SifraMagacina = idMagacin;
                    Program.ImeMagacina = magacin["Naziv"].ToString();
                    Program.AdresaMagacina = magacin["Adresa"].ToString();
                    Program.MestoMagacina = magacin["Mesto"].ToString();
                    // Tip is stored as an integer and cast straight to ModulRMP, so its numbers
                    // must match the enum's values. DodajStavku later compares menu items against
                    // this type.
                    Program.TipMagacina = (ModulRMP)Convert.ToInt32(magacin["Tip"]);
                }
            }
            // Each session starts with today's posting date. The Datum knjiženja item in the
            // Program menu changes it later.
            Program.DatumKnjizenja = DateTime.Today;
            Program.IzvuciTipPrograma(csb.ConnectionString);
            // The ref arguments write the stored settings straight into Program's static fields.
            // The using block disposes the settings object right after the transfer.
            using (PodesavanjaX podesavanja = new PodesavanjaX(Program.ConnectionString, Program.Korisnik, Program.ImeRadnogPrograma, Program.TipPrograma))
                podesavanja.PrenesiPodesavanjaRMP(ref Program.BojaOtkljucanihFaktura, ref Program.BojaZakljucanihFaktura, ref Program.BojaPredracuna, ref Program.TipSifriranja, ref Program.TipNabavnihCena, ref Program.BojaKontaSaKnjizenjem
                    , ref Program.StampatiDatumStampeFuter, ref Program.ReagovanjaNaPromeneProdajneCene, ref Program.ReagovanjaNaPromeneProdajneCeneUsluga, ref Program.ReagovanjaNaPromeneKolicine, ref Program.DuzinaAnalitikePoslovnihPartnera);
            // The waiter terminal's options of the program-level settings, off when not set.
            NorrevexUtil.Promenljive.Konobar.Popust_pri_naplati_faktura = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Konobar - Popust pri naplati", false));
            NorrevexUtil.Promenljive.Konobar.Prikaz_zaduzene_stolove_konobara = Convert.ToBoolean(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Konobar - Prikaz zaduzenih stolova konobara", false));
        }

        /// <summary>
        /// Runs once, when the window first loads: login, then session, then menus and title, in
        /// that order.
        /// </summary>
        private void GlavnaForma_Load(object sender, EventArgs e)
        {
            using (Login login = new Login("pokretanje programa"))
            {
                if (args != null && args.Length > 0)
                    login.ServerTextBox.Text = args[0];
                // Any result other than OK closes the main window before a session or any module
                // menu exists.
                if (login.ShowDialog(this) != DialogResult.OK)
                {
                    Close();
                    return;
                }
                Cursor = Cursors.WaitCursor;
                // The wait cursor covers the database work in PostaviSesiju. The login dialog
                // isn't disposed yet, so its ConnectionStringBuilder, BazaTextBox and IDMagacina
                // can still be read here.
                PostaviSesiju(login.ConnectionStringBuilder, login.BazaTextBox.Text, login.IDMagacina, this);
                Cursor = Cursors.Default;
            }
            // The menu is built only after the session is set, because DodajStavku's checks and
            // the item lambdas read Program's warehouse, edition and connection fields.
            PodesiMeni();
            OsveziNaslov();
        }

        /// <summary>
        /// Offers each screen where the edition allows its module and the warehouse is of its type.
        /// </summary>
        private void PodesiMeni()
        {
            // Each call adds at most one item. Top-level menus appear after Program, in the order
            // of the first item that passes its checks, and items within a menu follow call order.
            // A null zaMagacin means only the edition's module is checked.
            DodajStavku("Šifrarnici", "Kontni plan - računi za virmane", ModulRMP.Finansijsko, null, () => Otvori(new SifrarniciKontoPlanZaVirmane()));
            DodajStavku("Šifrarnici", "Doprinosi na teret radnika", ModulRMP.Plate, null, () => Otvori(new Na_teret_radnika(Program.ConnectionString, false)));
            DodajStavku("Šifrarnici", "Porez na zarade", ModulRMP.Plate, null, () => Otvori(new Porez(Program.ConnectionString, false)));
            DodajStavku("Izveštaji", "Dnevnik blagajne", ModulRMP.Finansijsko, null, () => new Finansijsko.Izvestaji.Dnevnik_blagajne().Stampaj());
            // The same caption is added for several modules. Each copy passes or fails its own
            // checks, so every copy that passes appears, even if that shows the caption more than
            // once.
            DodajStavku("Izveštaji", "Popis robe na dan", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => new Izvestaji.Stampa_popisa_na_dan(false).Stampaj());
            DodajStavku("Izveštaji", "Popis robe na dan", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => new Izvestaji.Stampa_popisa_na_dan(false).Stampaj());
            DodajStavku("Izveštaji", "Popis materijala na dan", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => new Izvestaji.Stampa_popisa_na_dan(true).Stampaj());
            DodajStavku("Izveštaji", "Elektronski izvod - glavna knjiga", ModulRMP.Finansijsko, null, () => { using (Izvestaji.ElektronskiIzvodPodataka izvod = new Izvestaji.ElektronskiIzvodPodataka("Glavna knjiga", null)) izvod.ShowDialog(this); });
            DodajStavku("Izveštaji", "Elektronski izvod - KIR", ModulRMP.Finansijsko, null, () => Izvestaji.Knjige_PDV.Izvod(true));
            DodajStavku("Izveštaji", "Elektronski izvod - KPR", ModulRMP.Finansijsko, null, () => Izvestaji.Knjige_PDV.Izvod(false));
            // RekapitulacijaKPR is passed as a method group because it already matches Action.
            DodajStavku("Izveštaji", "Rekapitulacija KPR", ModulRMP.Finansijsko, null, Izvestaji.Knjige_PDV.RekapitulacijaKPR);
            DodajStavku("Izveštaji", "Poreska prijava PPPDV", ModulRMP.Finansijsko, null, () => Otvori(new Finansijsko.Izvestaji.Poreska_evidencija.Poreska_prijava()));
            DodajStavku("Finansijsko", "Nalozi za knjiženje", ModulRMP.Finansijsko, null, () => Otvori(new Nalog()));
            DodajStavku("Likvidatura", "Novi tip troška...", ModulRMP.Likvidatura, null, NoviTipTroska);
            DodajStavku("Promene", "Povraćaj dobavljaču", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Repromaterijal.Ulaz.Povracaj_dobavljacu()));
            DodajStavku("Promene", "Povraćaj dobavljaču", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Repromaterijal.Ulaz.Povracaj_dobavljacu()));
            DodajStavku("Promene", "Povraćaj dobavljaču", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => Otvori(new Repromaterijal.Ulaz.Povracaj_dobavljacu()));
            DodajStavku("Promene", "Dnevni promet ugostitelja", ModulRMP.Ugostitelj, DaLijeModul.Ugostitelj, () => Otvori(new Ugostitelj.LDPU()));
            DodajStavku("Promene", "Konobar", ModulRMP.Konobar, DaLijeModul.Konobar, () => new Konobar.Konobar().Show());
            // Each posting-scheme dialog receives a one-letter document code, the current
            // warehouse twice and the connection string. OtvoriDijalog shows it modally and
            // disposes of it.
            DodajStavku("Šema kontiranja", "Fakture", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.Fakture("i", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Kalkulacije", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.Kalkulacije("U", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Primljeni avansi", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.PrimljenihAvansa("a", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Dati avansi", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.DatihAvansa("b", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Početno stanje", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.PocetnogStanja("P", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Interne prijemnice", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.InternePrijemnice("C", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Manjak", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => OtvoriDijalog(new Veleprodaja.Kontiranje.Manjka("m", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Fakture", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.Fakture("i", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Kalkulacije", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.Kalkulacije("U", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Kalkulacije internih otpremnica", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.IO_Kalkulacije("v", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Nivelacije", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.Nivelacije("N", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Prijemnice", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.Prijemnice("C", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Primljeni avansi", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.PrimljenihAvansa("a", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Dati avansi", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.DatihAvansa("b", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Unos dnevnog pazara", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.UnosaDnevnogPazara("t", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Uplate dnevnog pazara", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.UplateDnevnogPazara("z", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Prihodi", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => OtvoriDijalog(new Maloprodaja.Kontiranje.Prihoda("r", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Fakture", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => OtvoriDijalog(new Repromaterijal.Servis.Kontiranje.Fakture("i", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Kalkulacije", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => OtvoriDijalog(new Repromaterijal.Servis.Kontiranje.Kalkulacije("U", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Početno stanje", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => OtvoriDijalog(new Repromaterijal.Servis.Kontiranje.PocetnogStanja("P", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Interne prijemnice", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => OtvoriDijalog(new Repromaterijal.Servis.Kontiranje.InternePrijemnice("C", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Šema kontiranja", "Manjak", ModulRMP.Repromaterijal, DaLijeModul.Repromaterijal, () => OtvoriDijalog(new Repromaterijal.Servis.Kontiranje.Manjka("m", Program.SifraMagacina, Program.SifraMagacina, Program.ConnectionString)));
            DodajStavku("Promene", "Kalkulacije", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Kalkulacija()));
            DodajStavku("Promene", "Fakture", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Faktura()));
            DodajStavku("Promene", "Otpremnice", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Otpremnica()));
            DodajStavku("Promene", "Povraćaj od kupaca", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Povracaj_od_kupaca()));
            DodajStavku("Promene", "Višak", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Visak()));
            DodajStavku("Promene", "Rastur, kalo, lom", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.RasturKaloLom()));
            DodajStavku("Izveštaji", "KEPU", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.KEPU.KEPU()));
            DodajStavku("Promene", "Povraćaj od kupaca", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.Povracaj_od_kupaca()));
            DodajStavku("Promene", "Višak", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new VisakMaloprodaja()));
            DodajStavku("Promene", "Rastur, kalo, lom", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new RasturKaloLomMaloprodaja()));
            DodajStavku("Izveštaji", "KEPU", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.KEPU()));
            // Servis items use the warehouse's own type as their module and have no warehouse
            // check, so they appear whenever the edition allows that type.
            DodajStavku("Servis", "Nova firma...", Program.TipMagacina, null, () => { using (NovaFirma forma = new NovaFirma()) forma.ShowDialog(this); });
            DodajStavku("Servis", "Korekcija salda...", Program.TipMagacina, null, () => { using (KorekcijaSalda forma = new KorekcijaSalda(false)) forma.ShowDialog(this); });
            DodajStavku("Servis", "Prenos podataka iz druge firme...", Program.TipMagacina, null, () => { using (PrenosPodataka forma = new PrenosPodataka()) forma.ShowDialog(this); });
            DodajStavku("Servis", "Razmena podataka - slanje...", Program.TipMagacina, null, () => { using (RazmenaPodataka forma = new RazmenaPodataka("slanje", Program.ConnectionString, Program.Korisnik, Program.TipPrograma)) forma.ShowDialog(this); });
            DodajStavku("Servis", "Razmena podataka - prijem...", Program.TipMagacina, null, () => { using (RazmenaPodataka forma = new RazmenaPodataka("prijem", Program.ConnectionString, Program.Korisnik, Program.TipPrograma)) forma.ShowDialog(this); });
            DodajStavku("Promene", "Kasa", ModulRMP.Kasa, DaLijeModul.Kasa, () => Otvori(new Kasa.Kasa()));
            // These three items check NalikMaloprodaje rather than Maloprodaja, while still
            // requiring the Maloprodaja module.
            DodajStavku("Servis", "Importovanje iz HCP kase...", ModulRMP.Maloprodaja, DaLijeModul.NalikMaloprodaje, () => { using (Servisi.Importovanje_iz_HCP_a forma = new Servisi.Importovanje_iz_HCP_a()) forma.ShowDialog(this); });
            DodajStavku("Servis", "Prijem artikala iz web aplikacije...", ModulRMP.Maloprodaja, DaLijeModul.NalikMaloprodaje, () => { using (Servisi.Prijem_artikala_iz_web_aplikacije forma = new Servisi.Prijem_artikala_iz_web_aplikacije()) forma.ShowDialog(this); });
            DodajStavku("Servis", "Prijem žurnala iz web aplikacije...", ModulRMP.Maloprodaja, DaLijeModul.NalikMaloprodaje, () => { using (Servisi.Prijem_zurnala_iz_web_aplikacije forma = new Servisi.Prijem_zurnala_iz_web_aplikacije()) forma.ShowDialog(this); });
            DodajStavku("Promene", "Predračuni", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Predracun()));
            DodajStavku("Promene", "Fiskalni računi", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.Fiskalni_racuni()));
            DodajStavku("Promene", "Predračuni", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.Predracun()));
            DodajStavku("Promene", "Otpremnice", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new OtpremniceMaloprodaja()));
            DodajStavku("Promene", "Prijemnice", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.Prijemnica()));
            DodajStavku("Promene", "Porudžbenice", ModulRMP.Maloprodaja, DaLijeModul.Maloprodaja, () => Otvori(new Maloprodaja.Porudzbenica()));
            DodajStavku("Promene", "Sastavnica", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Sastavnica()));
            DodajStavku("Promene", "Primljeni avansi", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Avansi.Primljeni(false)));
            DodajStavku("Promene", "Dati avansi", ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Avansi.Primljeni(true)));
            // For each warehouse returned by DrugiMagacini for the current one, this adds an
            // outgoing and an incoming internal-transfer item, each named after that warehouse.
            foreach (System.Data.DataRow magacin in Veleprodaja.Dokumenti.DrugiMagacini(Program.SifraMagacina).Rows)
            {
                // The id and name are copied into locals declared inside the loop, so each click
                // handler keeps its own warehouse. The lambdas run long after the loop has ended.
                uint idMagacin = Convert.ToUInt32(magacin["idMagacin"]);
                string naziv = magacin["Naziv"].ToString();
                DodajStavku("Promene", "Interna otpremnica u " + naziv, ModulRMP.Veleprodaja, DaLijeModul.Veleprodaja, () => Otvori(new Veleprodaja.Interna_otpremnica(idMagacin, naziv)));
                // The incoming item is checked only against the current warehouse's type. The
                // outgoing item above also requires DaLijeModul.Veleprodaja to pass.
                DodajStavku("Promene", "Interna prijemnica iz " + naziv, Program.TipMagacina, null, () => Otvori(new Veleprodaja.Interna_prijemnica(idMagacin, naziv)));
            }
        }

        /// <summary>
        /// A new row of the firm's cost types, filled in Unos_tipa_troska and saved here.
        /// </summary>
        private void NoviTipTroska()
        {
            // The whole tipovi_troska table is loaded first, so the new row joins the same
            // DataTable that Update later saves.
            DataSetCRStampe ds = new DataSetCRStampe();
            tipovi_troskaTableAdapter ta = new tipovi_troskaTableAdapter();
            ta.Fill(ds.tipovi_troska);
            // AddNew puts a pending row in the view. The row becomes part of the table only when
            // EndEdit is called.
            DataRowView red = ds.tipovi_troska.DefaultView.AddNew();
            // The key is preset to an unsigned zero before the form edits the other fields.
            red["idTipovi_troska"] = 0u;
            using (Unos_tipa_troska forma = new Unos_tipa_troska() { Podaci = red })
            {
                if (forma.ShowDialog(this) == DialogResult.OK)
                {
                    // EndEdit commits the row, so Update sees it as added and inserts it. The
                    // other loaded rows are unchanged and write nothing.
                    red.EndEdit();
                    ta.Update(ds.tipovi_troska);
                }
                else
                    red.CancelEdit();
            }
        }

        /// <summary>
        /// Adds a screen to the menu named meni when the edition has the module and, where
        /// zaMagacin is given, the chosen warehouse is of that type.
        /// </summary>
        private void DodajStavku(string meni, string tekst, ModulRMP modul, Func<bool> zaMagacin, Action otvori)
        {
            // Both checks must pass. zaMagacin is called only when it is given, and the module is
            // checked by its enum name; for example, ModulRMP.Plate is checked as "Plate".
            if (!Program.DaLiMozeModul(modul.ToString()) || (zaMagacin != null && !zaMagacin()))
                return;
            // Finds an existing top-level menu by exact caption. If several match, the last one
            // found wins.
            ToolStripMenuItem glavna = null;
            foreach (ToolStripItem stavka in menuStrip1.Items)
                if (stavka.Text == meni)
                    glavna = (ToolStripMenuItem)stavka;
            if (glavna == null)
                menuStrip1.Items.Insert(menuStrip1.Items.Count, glavna = new ToolStripMenuItem(meni));
            // The click handler only invokes otvori, so each screen is created anew on every
            // click, not when the menu is built.
            glavna.DropDownItems.Add(tekst, null, (s, e) => otvori());
        }

        /// <summary>
        /// Shows a screen inside the main window.
        /// </summary>
        private void Otvori(Form forma)
        {
            // Setting MdiParent works because this window is an MDI container. A modeless form
            // shown this way is disposed by Windows Forms when it closes.
            forma.MdiParent = this;
            forma.Show();
        }

        /// <summary>
        /// Shows a dialog over the main window, and disposes of it when it closes.
        /// </summary>
        private void OtvoriDijalog(Form forma)
        {
            // ShowDialog doesn't dispose a form when it closes, so the using block does it after
            // the dialog returns.
            using (forma)
                forma.ShowDialog(this);
        }

        private void OsveziNaslov()
        {
            // The title joins the program's prefix, the firm and the warehouse with " - ". The
            // status bar shows the user, the business year and the posting date as day.month.year.
            Text = string.Format("{0} - {1} - {2}", Program.NaslovFormePrviDeo.Trim(), Program.Firma, Program.ImeMagacina);
            toolStripStatusLabel1.Text = string.Format("Korisnik: {0}    Godina: {1}    Datum knjiženja: {2:dd.MM.yyyy}", Program.Korisnik, Program.GodinaPoslovanja, Program.DatumKnjizenja);
        }

        private void datumKnjizenjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.PromeniDatumKnjizenja();
            // The title is refreshed after the change so the status bar shows the new posting
            // date.
            OsveziNaslov();
        }

        private void podesavanjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.PrikaziPodesavanja();
        }

        private void izlazToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's container is disposed here, and only when one was created. The
            // base class then disposes the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds only the fixed Program menu and the status bar. Every other top-level menu is
        /// added at load by DodajStavku. The title is just the prefix until OsveziNaslov runs after
        /// login, and Load is wired here to start the login.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            programToolStripMenuItem = new ToolStripMenuItem();
            datumKnjizenjaToolStripMenuItem = new ToolStripMenuItem();
            podesavanjaToolStripMenuItem = new ToolStripMenuItem();
            matricniStampacToolStripMenuItem = new ToolStripMenuItem();
            dnevnikGresakaToolStripMenuItem = new ToolStripMenuItem();
            izlazToolStripMenuItem = new ToolStripMenuItem();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            menuStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { programToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            //
            // programToolStripMenuItem
            //
            programToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { datumKnjizenjaToolStripMenuItem, podesavanjaToolStripMenuItem, matricniStampacToolStripMenuItem, dnevnikGresakaToolStripMenuItem, new ToolStripSeparator(), izlazToolStripMenuItem });
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Text = "&Program";
            datumKnjizenjaToolStripMenuItem.Name = "datumKnjizenjaToolStripMenuItem";
            datumKnjizenjaToolStripMenuItem.Text = "&Datum knjiženja...";
            datumKnjizenjaToolStripMenuItem.Click += datumKnjizenjaToolStripMenuItem_Click;
            podesavanjaToolStripMenuItem.Name = "podesavanjaToolStripMenuItem";
            podesavanjaToolStripMenuItem.Text = "P&odešavanja...";
            podesavanjaToolStripMenuItem.Click += podesavanjaToolStripMenuItem_Click;
            matricniStampacToolStripMenuItem.Name = "matricniStampacToolStripMenuItem";
            matricniStampacToolStripMenuItem.Text = "&Matrični štampač...";
            matricniStampacToolStripMenuItem.Click += (s, e) => { using (StampaMatricniDijalog d = new StampaMatricniDijalog(true)) d.ShowDialog(this); };
            dnevnikGresakaToolStripMenuItem.Name = "dnevnikGresakaToolStripMenuItem";
            dnevnikGresakaToolStripMenuItem.Text = "Pošalji dnevnik &grešaka...";
            dnevnikGresakaToolStripMenuItem.Click += (s, e) => ErrorLogger.PosaljiEventLog();
            izlazToolStripMenuItem.Name = "izlazToolStripMenuItem";
            izlazToolStripMenuItem.Text = "&Izlaz";
            izlazToolStripMenuItem.Click += izlazToolStripMenuItem_Click;
            //
            // statusStrip1
            //
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Name = "statusStrip1";
            //
            // GlavnaForma
            //
            ClientSize = new System.Drawing.Size(800, 500);
            Controls.Add(statusStrip1);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "GlavnaForma";
            Text = Program.NaslovFormePrviDeo;
            WindowState = FormWindowState.Maximized;
            Load += GlavnaForma_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
