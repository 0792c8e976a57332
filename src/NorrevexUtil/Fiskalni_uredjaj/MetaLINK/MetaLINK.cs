/*
 * Drives a fiscal device through files. Each receipt, report command, display text or free text is
 * built as fixed-width lines in one shared StringBuilder, written to a numbered file in a
 * preparation directory, and then copied into the send directory. Three counters, for receipts,
 * commands and texts, give the file numbers; each is advanced past names already in the send
 * directory and stored, with the day of the change, through Program.podaciNovo. On construction or
 * Resetuj, paths and counters are read from those settings; on a new day the reply directory is
 * emptied instead of the counters being loaded. Every public operation follows the same order:
 * build the content, advance the counter and write the preparation file, then copy it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;

using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.NorrevexUtil.Fiskalni_uredjaj.MetaLINK
{
    /// <summary>
    /// Every operation works on the shared buffer sadrzaj_datoteke and the counters, so two
    /// operations interleaved on one instance would mix their content.
    /// </summary>
    class MetaLINK : Kasa.IFiskalniUredjaj
    {
        private enum Komande
        {
            Ispis_gore,
            Ispis_dole,
            Depozit_u_kasu,
            Depozit_iz_kase,
            Otvori_fioku,
            Brisanje_svih_artikala,
            Zvucni_signal,
            Status,
            Letnje_vreme,
            Zimsko_vreme,
            X_izvestaj,
            Z_izvestaj,
            Periodicni_izvestaj,
            Promene_tarifnih_grupa,
            Prodaja_u_toku_dana
        }

        /// <summary>
        /// Content of the next file. Receipts, commands and free text each replace it, while calls
        /// with samo_dodaj true append to it, so several commands can share one file.
        /// </summary>
        private StringBuilder sadrzaj_datoteke = new StringBuilder();
        
        /// <summary>
        /// These are the send directory (files are copied here), the reply directory (emptied on a
        /// new day) and the preparation directory (files are first written here);
        /// Ucitaj_promenljive replaces these defaults with stored settings.
        /// </summary>
        private string lokacija_za_kasu = @"c:\MetaLINE\Exch\Lnk\To_FP";
        private string lokacija_od_kase = @"c:\MetaLINE\Exch\Lnk\From_FP";
        private string lokacija_pripreme = @"c:\MetaLINE\Exch\Lnk\Temp";

        /// <summary>
        /// A file name is the prefix, an underscore, the counter in the slika_brojaca format and
        /// the suffix, so receipt counter 7 gives ABC_0007.TXT; the three prefixes keep the
        /// counters from producing the same names.
        /// </summary>
        private string prefix_bona = "ABC";
        private string prefix_komande = "CMD";
        private string prefix_teksta = "TXT";
        private string sufix = "TXT";
        private string slika_brojaca = "0000";
        /// <summary>
        /// Format for the periodic report bounds: two digits each for day, month and year.
        /// </summary>
        private string slika_datuma = "ddMMyy";

        private string poruka_prekoracenje_brojaca = "Došlo je do prekoračenje brojača za datoteke za MetaLINK.\r\n\r\nProverite rad MetaLINK-a.";

        private string poslednja_promena_brojaca = string.Empty;

        /// <summary>
        /// Highest counter value before it wraps to 1. The 9999 here is overwritten by
        /// Inicijalizacija_promenljive with 10 to the power of duzina_brojaca, which is 10000 for 4
        /// digits.
        /// </summary>
        private int max_brojac = 9999;
        private int duzina_brojaca = 4;
        /// <summary>
        /// File numbers for receipts, commands and texts. They start at 0 in a new object and are
        /// loaded from settings only when the stored date of the last change is today.
        /// </summary>
        private int brojac_bona;
        private int brojac_komande;
        private int brojac_teksta;

        #region Podesavanja

        /// <summary>
        /// Setting names under which Program.podaciNovo keeps the paths, the three counters and the
        /// date of the last counter change for all users.
        /// </summary>
        private string Podesavanja_MetaLINK_To_FP = "MetaLINK - To FP";
        private string Podesavanja_MetaLINK_From_FP = "MetaLINK - From FP";
        private string Podesavanja_MetaLINK_Priprema = "MetaLINK - Priprema";

        private string Podesavanja_MetaLINK_Brojac = "MetaLINK - Brojac";


        private string Podesavanja_MetaLINK_Brojac_bona = "MetaLINK - Brojac bona";
        private string Podesavanja_MetaLINK_Brojac_komande = "MetaLINK - Brojac komande";
        private string Podesavanja_MetaLINK_Brojac_teksta = "MetaLINK - Brojac teksta";
        private string Podesavanja_MetaLINK_Poslednje_povecanje_brojaca = "MetaLINK - Poslednje povecanje brojaca";
        private string Podesavanja_MetaLINK_Max_brojac = "MetaLINK - Max brojac";


        #endregion

        /// <summary>
        /// Receipt file in the preparation directory for the current brojac_bona. Like every path
        /// property below, it is recomputed from the counter on each read, so it changes as soon as
        /// the counter is advanced.
        /// </summary>
        private string Bon_priprema
        {
            get
            {
                return System.IO.Path.Combine(lokacija_pripreme,
                    String.Format("{0}_{1}.{2}", prefix_bona, brojac_bona.ToString(slika_brojaca), sufix));
            }
        }

        private string Komanda_priprema
        {
            get
            {
                return System.IO.Path.Combine(lokacija_pripreme,
                    String.Format("{0}_{1}.{2}", prefix_komande, brojac_komande.ToString(slika_brojaca), sufix));
            }
        }

        private string Tekst_priprema
        {
            get
            {
                return System.IO.Path.Combine(lokacija_pripreme,
                    String.Format("{0}_{1}.{2}", prefix_teksta, brojac_teksta.ToString(slika_brojaca), sufix));
            }
        }

        /// <summary>
        /// Same file name in the send directory, where the copy is placed and whose presence the
        /// counter search checks.
        /// </summary>
        private string Bon_slanje
        {
            get
            {
                return System.IO.Path.Combine(lokacija_za_kasu,
                    String.Format("{0}_{1}.{2}", prefix_bona, brojac_bona.ToString(slika_brojaca), sufix));
            }
        }

        private string Komanda_slanje
        {
            get
            {
                return System.IO.Path.Combine(lokacija_za_kasu,
                    String.Format("{0}_{1}.{2}", prefix_komande, brojac_komande.ToString(slika_brojaca), sufix));
            }
        }

        private string Tekst_slanje
        {
            get
            {
                return System.IO.Path.Combine(lokacija_za_kasu,
                    String.Format("{0}_{1}.{2}", prefix_teksta, brojac_teksta.ToString(slika_brojaca), sufix));
            }
        }

        /// <summary>
        /// Same file name in the reply directory.
        /// </summary>
        private string Bon_odgovor
        {
            get
            {
                return System.IO.Path.Combine(lokacija_od_kase,
                    String.Format("{0}_{1}.{2}", prefix_bona, brojac_bona.ToString(slika_brojaca), sufix));
            }
        }

        private string Komanda_odgovor
        {
            get
            {
                return System.IO.Path.Combine(lokacija_od_kase,
                    String.Format("{0}_{1}.{2}", prefix_komande, brojac_komande.ToString(slika_brojaca), sufix));
            }
        }

        private string Tekst_odgovor
        {
            get
            {
                return System.IO.Path.Combine(lokacija_od_kase,
                    String.Format("{0}_{1}.{2}", prefix_teksta, brojac_teksta.ToString(slika_brojaca), sufix));
            }
        }

        /// <summary>
        /// When true, which is the default, item descriptions, payment notes, the signature,
        /// command parameters and free text pass through FunkcijeBaze.PretvoriSlovaSaNaglascima
        /// before being written.
        /// </summary>
        private bool _pretvori_slova_sa_naglascima = true;
        public bool Pretvori_slova_sa_naglascima
        {
            get
            {
                return _pretvori_slova_sa_naglascima;
            }
            set
            {
                _pretvori_slova_sa_naglascima = value;
            }
        }

        #region Podesavanje brojaca
        private void _povecaj_brojac_bona()
        {
            _povecaj_brojac(ref brojac_bona);
        }

        private void _povecaj_brojac_komande()
        {
            _povecaj_brojac(ref brojac_komande);
        }

        private void _povecaj_brojac_teksta()
        {
            _povecaj_brojac(ref brojac_teksta);
        }

        /// <summary>
        /// Increments with wrap-around so the counter is never 0 after a call. With max_brojac
        /// 10000, 9999 becomes 10000, and 10000 becomes 0 and then 1.
        /// </summary>
        private void _povecaj_brojac(ref int brojac)
        {
            if (brojac + 1 > max_brojac)
            {
                brojac = 0;
            }
            brojac++;
        }

        public void Inicijalizacija_promenljive()
        {
            // For duzina_brojaca 4 this gives the format "0000" and max_brojac 10000.
            slika_brojaca = new String('0', duzina_brojaca);
            max_brojac = Convert.ToInt32(Math.Pow(10, duzina_brojaca));
        }

        /// <summary>
        /// Must run before any path property is used, since it sets the directories and the counter
        /// format they depend on. Inicijalizacija calls it before the directories are created.
        /// </summary>
        public void Ucitaj_promenljive()
        {
            Inicijalizacija_promenljive();
            // Each setting falls back to the current field value when nothing is stored.
            lokacija_za_kasu = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_To_FP, lokacija_za_kasu).ToString();
            lokacija_od_kase = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_From_FP, lokacija_od_kase).ToString();
            lokacija_pripreme = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Priprema, lokacija_pripreme).ToString();
            // A missing date setting defaults to today, so that case also takes this branch, and
            // the stored counters then default to 1. Both strings use the same dd.MM.yyyy. format
            // that Namesti_brojac_* writes.
            if (Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Poslednje_povecanje_brojaca, System.DateTime.Now.ToString("dd.MM.yyyy.")).Equals(DateTime.Now.ToString("dd.MM.yyyy.")))
            {
                brojac_bona = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_bona, 1));
                brojac_komande = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_komande, 1));
                brojac_teksta = Convert.ToInt32(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_teksta, 1));
                return;
            }
            // Reached only when the stored date is another day. The reply directory is emptied and
            // the counters keep their current values, which are 0 for a new object.
            Isprazni_direktorijum_iz_kase();
        }

        /// <summary>
        /// Deletes each file in the reply directory; a file that cannot be deleted is logged and
        /// the loop goes on with the rest.
        /// </summary>
        private void Isprazni_direktorijum_iz_kase()
        {
            List<string> listaZaBrisanje = new List<string>();
            listaZaBrisanje.Clear();

            // Only top-level files are listed, so subdirectories and their contents stay.
            listaZaBrisanje.AddRange(Directory.GetFiles(lokacija_od_kase, "*.*", SearchOption.TopDirectoryOnly));

            foreach (string datoteka in listaZaBrisanje)
            {
                try
                {
                    File.Delete(datoteka);
                }
                catch (Exception ex)
                {
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma, "MetaLINK - pražnjenje odgovor direktorijuma pri novom danu");
                }
            }
        }

        /// <summary>
        /// Stores the three counters but not the date; called from the finalizer and from Destroy.
        /// </summary>
        public void Sacuvaj_promenljive()
        {
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_bona, brojac_bona);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_komande, brojac_komande);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_teksta, brojac_teksta);
        }
        #endregion
        #region Konstruktor i detruktor
        public MetaLINK()
        {
            Inicijalizacija();
        }

        /// <summary>
        /// Saves the counters when the object is finalized, unless Destroy has suppressed
        /// finalization.
        /// </summary>
        ~MetaLINK()
        {
            Sacuvaj_promenljive();
        }

        #endregion

        /// <summary>
        /// Settings are loaded first so that the directories created are the configured ones.
        /// </summary>
        private void Inicijalizacija()
        {
            Ucitaj_promenljive();
            Kreiraj_direktorijume();
        }

        /// <summary>
        /// Rereads the settings and creates any missing directories. The counters are reloaded only
        /// if the stored date is today; otherwise they keep their current values.
        /// </summary>
        public void Resetuj()
        {
            Inicijalizacija();
        }
        
        /// <summary>
        /// Creates the reply, send and preparation directories when missing. Files are later
        /// written and copied without checking the directories, so they must exist first.
        /// </summary>
        private void Kreiraj_direktorijume()
        {
            if (!Directory.Exists(lokacija_od_kase))
            {
                Directory.CreateDirectory(lokacija_od_kase);
            }

            if (!Directory.Exists(lokacija_za_kasu))
            {
                Directory.CreateDirectory(lokacija_za_kasu);
            }

            if (!Directory.Exists(lokacija_pripreme))
            {
                Directory.CreateDirectory(lokacija_pripreme);
            }
        }
        #region Izbori opcija
        /// <summary>
        /// Builds the receipt, advances brojac_bona while writing the preparation file, then copies
        /// that file to the send directory.
        /// </summary>
        public void Fiskalni_racun(DataSetCRStampe.metalink_bonDataTable stavke, decimal gotovina, decimal kartica, decimal cek, string potpis, params string[] podnozja)
        {
            Kreiraj_bon(ref stavke, gotovina, kartica, cek, potpis, podnozja);
            Kreiraj_bon_pripreme();
            Premesti_bon_pripreme();
        }
        #endregion
        #region Kreiranje racuna
        /// <summary>
        /// Receipt layout: one line per item row, END_OF_SALE, one line per positive payment,
        /// END_OF_PAY when any payment is positive, then the USER_NAME line.
        /// </summary>
        private void Kreiraj_bon(ref DataSetCRStampe.metalink_bonDataTable stavke, decimal gotovina, decimal kartica, decimal cek, string potpis, string[] podnozja)
        {
            sadrzaj_datoteke = new StringBuilder();
            
            foreach (DataRow stavka in stavke.Rows)
            {
                Dodaj_stavku(stavka);
            }

            Dodaj_kraj_stavki();
            Dodaj_placanja(gotovina, kartica, cek);
            Dodaj_potpis(potpis);
        }

        private void Dodaj_potpis(string potpis)
        {
            if (_pretvori_slova_sa_naglascima)
            {
                potpis = FunkcijeBaze.PretvoriSlovaSaNaglascima(potpis, true);
            }

            // The keyword is padded to 21 characters, then the signature goes through
            // Funkcije.Left_pad_right with 24 and 50.
            sadrzaj_datoteke.Append("USER_NAME".PadRight(21));
            sadrzaj_datoteke.Append(Funkcije.Left_pad_right(potpis, 24, 50));
            sadrzaj_datoteke.AppendLine();
        }

        /// <summary>
        /// Payments are written in the order card, cheque, cash. Any amount of zero or less is left
        /// out, and when all three are zero, END_OF_PAY is not written either.
        /// </summary>
        private void Dodaj_placanja(decimal gotovina, decimal kartica, decimal cek)
        {
            Dodaj_karticu(kartica);
            Dodaj_cek(cek);
            Dodaj_gotovinu(gotovina);

            if (cek > 0 || kartica > 0 || gotovina > 0)
            {
                Dodaj_kraj_placanja();
            }
        }

        /// <summary>
        /// One payment line: the method code is limited with Funkcije.Left to 20 and padded to 21,
        /// the note goes through Funkcije.Left_pad_right with 50, and the amount is right-aligned
        /// in 10 characters.
        /// </summary>
        private void Dodaj_nacin_placanja(string nacin, decimal iznos, string napomena)
        {
            if (iznos <= 0)
            {
                return;
            }
            if (_pretvori_slova_sa_naglascima)
            {
                napomena = FunkcijeBaze.PretvoriSlovaSaNaglascima(napomena, true);
            }

            sadrzaj_datoteke.Append(Funkcije.Left(nacin, 20).PadRight(21));
            sadrzaj_datoteke.Append(Funkcije.Left_pad_right(napomena, 50));
            // No group separator and two fixed decimals. The comma is replaced so that a culture
            // with a decimal comma still yields a point: 1234.5 gives "1234,50", then "1234.50",
            // then three leading spaces.
            sadrzaj_datoteke.Append(String.Format("{0:######0.00}", iznos).Replace(",", ".").PadLeft(10));
            sadrzaj_datoteke.AppendLine();
        }

        /// <summary>
        /// Callers pass no note, so napomena arrives as an empty array and is replaced by one empty
        /// string before use.
        /// </summary>
        private void Dodaj_cek(decimal iznos, params string[] napomena)
        {
            if (napomena == null || napomena.GetLength(0) < 1)
            {
                napomena = new string[] { String.Empty };
            }
            if (_pretvori_slova_sa_naglascima)
            {
                napomena[0] = FunkcijeBaze.PretvoriSlovaSaNaglascima(napomena[0], true);
            }
            Dodaj_nacin_placanja("PAY_CHEQUE", iznos, napomena[0]);
        }

        private void Dodaj_karticu(decimal iznos, params string[] napomena)
        {
            if (napomena == null || napomena.GetLength(0) < 1)
            {
                napomena = new string[] { String.Empty };
            }
            if (_pretvori_slova_sa_naglascima)
            {
                napomena[0] = FunkcijeBaze.PretvoriSlovaSaNaglascima(napomena[0], true);
            }
            Dodaj_nacin_placanja("PAY_DEBIT", iznos, napomena[0]);
        }

        private void Dodaj_gotovinu(decimal iznos, params string[] napomena)
        {
            if (napomena == null || napomena.GetLength(0) < 1)
            {
                napomena = new string[] { String.Empty };
            }
            if (_pretvori_slova_sa_naglascima)
            {
                napomena[0] = FunkcijeBaze.PretvoriSlovaSaNaglascima(napomena[0], true);
            }
            Dodaj_nacin_placanja("PAY_CASH", iznos, napomena[0]);
        }

        private void Dodaj_kraj_placanja()
        {
            sadrzaj_datoteke.AppendLine("END_OF_PAY");
        }

        /// <summary>
        /// Item line from the row's ART_ID, TAX_ID, ART_DESC, SALE_PRICE and SALE_QTY columns; a
        /// row lacking any of these columns throws when it is read.
        /// </summary>
        private void Dodaj_stavku(DataRow dr)
        {
            sadrzaj_datoteke.Append(Funkcije.Left_pad_right(dr["ART_ID"].ToString(), 20));
            sadrzaj_datoteke.Append(Funkcije.Left_pad_right(dr["TAX_ID"].ToString(), 1));
            sadrzaj_datoteke.Append(Funkcije.Left_pad_right(_pretvori_slova_sa_naglascima
                ? FunkcijeBaze.PretvoriSlovaSaNaglascima(dr["ART_DESC"].ToString(), true)
                : dr["ART_DESC"].ToString(), 32, 50));
            sadrzaj_datoteke.Append(String.Format("{0:######0.00}", dr["SALE_PRICE"]).Replace(",", ".").PadLeft(10));
            // Quantity keeps up to three decimals and drops trailing zeros: 2 gives "2", 1.25
            // gives "1.25" and 0.5 gives "0.5". Like the price, it is right-aligned in 10
            // characters.
            sadrzaj_datoteke.Append(String.Format("{0:#####0.###}", dr["SALE_QTY"]).Replace(",", ".").PadLeft(10));
            sadrzaj_datoteke.AppendLine();
        }

        private void Dodaj_kraj_stavki()
        {
            sadrzaj_datoteke.AppendLine("END_OF_SALE");
        }
        #endregion
        #region Različite komande
        /// <summary>
        /// Ispisivanje dnevnog fiskalnog izvještaja
        /// </summary>
        public void Dnevni_izvestaj()
        {
            // A command file holding the single REP-Z line.
            Kreiraj_komandu("REP-Z");
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }
        #endregion
        #region Rad sa datotekama
        /// <summary>
        /// Copies the prepared file only when no file of that name is in the send directory, so an
        /// existing one is never overwritten; the preparation file stays in place.
        /// </summary>
        private void Premesti_bon_pripreme()
        {
            if (!File.Exists(Bon_slanje))
            {
                File.Copy(Bon_priprema, Bon_slanje);
            }
        }

        private void Premesti_tekst_pripreme()
        {
            if (!File.Exists(Tekst_slanje))
            {
                File.Copy(Tekst_priprema, Tekst_slanje);
            }
        }

        private void Premesti_komandu_pripreme()
        {
            if (!File.Exists(Komanda_slanje))
            {
                File.Copy(Komanda_priprema, Komanda_slanje);
            }
        }

        /// <summary>
        /// The counter is advanced before writing because Bon_priprema and Bon_slanje are derived
        /// from it, so both files carry the new number.
        /// </summary>
        private void Kreiraj_bon_pripreme()
        {
            Namesti_brojac_bon();
            Kreiraj_datoteku_pripreme(Bon_priprema);
        }

        private void Kreiraj_komandu_pripreme()
        {
            Namesti_brojac_komanda();
            Kreiraj_datoteku_pripreme(Komanda_priprema);
        }

        private void Kreiraj_tekst_pripreme()
        {
            Namesti_brojac_tekst();
            Kreiraj_datoteku_pripreme(Tekst_priprema);
        }

        /// <summary>
        /// Creates or overwrites the file with the default StreamWriter encoding, UTF-8. WriteLine
        /// adds one more line break after content that AppendLine has already ended with one.
        /// </summary>
        private void Kreiraj_datoteku_pripreme(string datoteka)
        {
            StreamWriter sw = new StreamWriter(datoteka);
            sw.WriteLine(sadrzaj_datoteke.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Advances the counter at least once and keeps going while that number's file is still in
        /// the send directory, for at most max_brojac tries; counter 4 with ABC_0005.TXT present
        /// ends at 6. The counter and today's date are stored either way. A false result, with a
        /// message box, means the tries ran out on an existing file.
        /// </summary>
        private bool Namesti_brojac_bon()
        {
            bool uspesno = true;
            int pokusaji = 0;
            do
            {
                _povecaj_brojac_bona();
                pokusaji++;
            } while (File.Exists(Bon_slanje) && pokusaji < max_brojac);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_bona, brojac_bona);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Poslednje_povecanje_brojaca, System.DateTime.Now.ToString("dd.MM.yyyy."));
            if (File.Exists(Bon_slanje))
            {
                uspesno = false;
                MessageBox.Show(poruka_prekoracenje_brojaca, "Obaveštenje...");
            }

            return uspesno;
        }

        /// <summary>
        /// Same search and storage for the command counter.
        /// </summary>
        private bool Namesti_brojac_komanda()
        {
            bool uspesno = true;
            int pokusaji = 0;
            do
            {
                _povecaj_brojac_komande();
                pokusaji++;
            } while (File.Exists(Komanda_slanje) && pokusaji < max_brojac);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_komande, brojac_komande);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Poslednje_povecanje_brojaca, System.DateTime.Now.ToString("dd.MM.yyyy."));
            if (File.Exists(Komanda_slanje))
            {
                uspesno = false;
                MessageBox.Show(poruka_prekoracenje_brojaca, "Obaveštenje...");
            }

            return uspesno;
        }

        /// <summary>
        /// Same search and storage for the text counter.
        /// </summary>
        private bool Namesti_brojac_tekst()
        {
            bool uspesno = true;
            int pokusaji = 0;
            do
            {
                _povecaj_brojac_teksta();
                pokusaji++;
            } while (File.Exists(Tekst_slanje) && pokusaji < max_brojac);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Brojac_teksta, brojac_teksta);
            Program.podaciNovo.UbaciZaSveKorisnikeNaNivouPrograma(Podesavanja_MetaLINK_Poslednje_povecanje_brojaca, System.DateTime.Now.ToString("dd.MM.yyyy."));
            if (File.Exists(Tekst_slanje))
            {
                uspesno = false;
                MessageBox.Show(poruka_prekoracenje_brojaca, "Obaveštenje...");
            }

            return uspesno;
        }
        #endregion
        #region Komande MetaLINK-a
        /// <summary>
        /// These overloads default samo_dodaj to false, which starts new content, and the parameter
        /// to empty.
        /// </summary>
        private void Kreiraj_komandu(string komanda)
        {
            Kreiraj_komandu(false, komanda);
        }

        private void Kreiraj_komandu(bool samo_dodaj, string komanda)
        {
            Kreiraj_komandu(samo_dodaj, komanda, string.Empty);
        }

        private void Kreiraj_komandu(string komanda, string parametar)
        {
            Kreiraj_komandu(false, komanda, parametar);
        }

        /// <summary>
        /// Command line: the code padded to 10, then, when not empty, the parameter through
        /// Funkcije.Left_pad_right with 30. With samo_dodaj true the line is appended, so one file
        /// can carry several commands.
        /// </summary>
        private void Kreiraj_komandu(bool samo_dodaj, string komanda, string parametar)
        {
            // Because of the trim, a parameter made only of spaces is left out entirely.
            parametar = parametar.Trim();

            if (!samo_dodaj)
            {
                sadrzaj_datoteke = new StringBuilder();
            }

            sadrzaj_datoteke.Append(komanda.PadRight(10));
            if (!string.IsNullOrEmpty(parametar))
            {
                sadrzaj_datoteke.Append(Funkcije.Left_pad_right(_pretvori_slova_sa_naglascima
                    ? FunkcijeBaze.PretvoriSlovaSaNaglascima(parametar, true)
                    : parametar, 30));
            }
            sadrzaj_datoteke.AppendLine();
        }

        /// <summary>
        /// Sends a REP-X command file by the same path as Dnevni_izvestaj.
        /// </summary>
        public void Presek_stanja()
        {
            Kreiraj_komandu("REP-X");
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        /// <summary>
        /// The text is limited with Funkcije.Left to 20 before being sent with DSP47; Ispis_dole
        /// does the same with DSP35.
        /// </summary>
        public void Ispis_gore(string tekst)
        {
            tekst = Funkcije.Left(tekst, 20);
            Kreiraj_komandu("DSP47", tekst);
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        public void Ispis_dole(string tekst)
        {
            tekst = Funkcije.Left(tekst, 20);
            Kreiraj_komandu("DSP35", tekst);
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        public void Ispis(string gore, string dole)
        {
            Ispis(false, gore, dole);
        }

        /// <summary>
        /// Both display lines go into one command file. The second line is always appended;
        /// samo_dodaj only decides whether the first line keeps earlier content, such as BEEP
        /// lines.
        /// </summary>
        public void Ispis(bool samo_dodaj, string gore, string dole)
        {
            gore = Funkcije.Left(gore, 20);
            dole = Funkcije.Left(dole, 20);
            Kreiraj_komandu(samo_dodaj, "DSP47", gore);
            Kreiraj_komandu(true, "DSP35", dole);
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        public void Zvucni_signal()
        {
            Zvucni_signal(1);
        }

        public void Zvucni_signal(int puta)
        {
            Kreiraj_zvucni_signal(puta);
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        private void Kreiraj_zvucni_signal()
        {
            Kreiraj_zvucni_signal(false, 1);
        }

        private void Kreiraj_zvucni_signal(int puta)
        {
            Kreiraj_zvucni_signal(false, puta);
        }

        /// <summary>
        /// Caps at 10 and writes at least one BEEP. For puta 3: one BEEP, then --puta yields 2 and
        /// 1 for two more, and stops at 0. Puta 0 or less still gives one, and 15 gives 10.
        /// </summary>
        private void Kreiraj_zvucni_signal(bool samo_dodaj, int puta)
        {
            if (puta > 10)
            {
                puta = 10;
            }
            Kreiraj_komandu(samo_dodaj, "BEEP");
            while (--puta > 0)
                Kreiraj_komandu(true, "BEEP");
        }

        /// <summary>
        /// Asks for the range in an OdDoDatum dialog preset from the first day of
        /// Program.DatumKnjizenja's month to that date. Nothing is sent unless the dialog returns
        /// OK, and the form is disposed either way.
        /// </summary>
        public void Periodicni_izvestaj()
        {
            OdDoDatum forma = new OdDoDatum();
            forma.PocetniDatum = new DateTime(Program.DatumKnjizenja.Year, Program.DatumKnjizenja.Month, 1);
            forma.ZavrsniDatum = Program.DatumKnjizenja;

            if (forma.ShowDialog().Equals(DialogResult.OK))
            {
                Periodicni_izvestaj(forma.PocetniDatum, forma.ZavrsniDatum);
            }

            forma.Dispose();
        }

        public void Periodicni_izvestaj(DateTime datum_od, DateTime datum_do)
        {
            // The parameter is both bounds in slika_datuma, joined by a hyphen: ddMMyy-ddMMyy.
            Kreiraj_komandu("REP79", String.Format("{0}-{1}", datum_od.ToString(slika_datuma), datum_do.ToString(slika_datuma)));
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        public void Prodati_artikli_u_toku_dana()
        {
            Kreiraj_komandu("REP111");
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }

        /// <summary>
        /// Produces one command file with three BEEP lines followed by the two display lines, since
        /// Ispis is called with samo_dodaj true.
        /// </summary>
        public void Test_veze()
        {
            Kreiraj_zvucni_signal(3);
            Ispis(true, new string('*', 100), "Test veze (zvezdice)");
        }

        /// <summary>
        /// After the 20-character limit the texts are only spaces, which the trim in
        /// Kreiraj_komandu empties, so DSP47 and DSP35 go out without a parameter.
        /// </summary>
        public void Brisi_displaj()
        {
            string razmaci = new string(' ', 100);
            Ispis(razmaci, razmaci);
        }

        public void Podrazumevani_tekst_na_displaj()
        {
            Podrazumevani_tekst_na_displaj(true);
        }

        /// <summary>
        /// With the signal, the BEEP starts the content and Ispis appends to it; without it, Ispis
        /// starts fresh. One file is written in both cases.
        /// </summary>
        public void Podrazumevani_tekst_na_displaj(bool sa_zvucnim_signalom)
        {
            if (sa_zvucnim_signalom)
            {
                Kreiraj_zvucni_signal();
            }
            Ispis(sa_zvucnim_signalom, "Dobrodošli", Program.Firma);
        }

        public void Brisanje_svih_artikala()
        {
            Kreiraj_komandu("DEL-ART");
            Kreiraj_komandu_pripreme();
            Premesti_komandu_pripreme();
        }
        #endregion
        #region Fiskalni uredjaj
        /// <summary>
        /// Fixed limits this device reports through the interface.
        /// </summary>
        public int MOGUCI_BROJ_STAVKI_PO_RACUNU { get { return 100; } }
        public uint MAKSIMALNI_BROJ_ARTIKALA { get { return 9999; } }
        public uint JEDINICNO_VREME_CITANJA_ARTIKLA { get { return 100; } }

        /// <summary>
        /// A text file for the register to print, its lines as given.
        /// </summary>
        public void Slobodan_tekst(string tekst)
        {
            // The content is replaced by the text as given, without fixed-width formatting.
            sadrzaj_datoteke = new StringBuilder(_pretvori_slova_sa_naglascima ? FunkcijeBaze.PretvoriSlovaSaNaglascima(tekst, true) : tekst);
            Kreiraj_tekst_pripreme();
            Premesti_tekst_pripreme();
        }

        /// <summary>
        /// A receipt, the reports, texts and the display; the register's article list is not
        /// reached through MetaLINK's files.
        /// </summary>
        public bool OdstampajKomandu(Enum komanda, out DataTable rezultat, object[] parametri)
        {
            // rezultat is always an empty table, since no branch here fills it.
            rezultat = new DataTable();
            switch ((Kasa.MoguceKomande)komanda)
            {
                case Kasa.MoguceKomande.FiskalniRacun:
                    // Expects the item table, cash, card and cheque amounts, and the signature at
                    // parametri 0 to 4. The payment lines themselves are written in the order
                    // card, cheque, cash.
                    Fiskalni_racun((DataSetCRStampe.metalink_bonDataTable)parametri[0], Convert.ToDecimal(parametri[1]), Convert.ToDecimal(parametri[2]), Convert.ToDecimal(parametri[3]), Convert.ToString(parametri[4]));
                    return true;
                case Kasa.MoguceKomande.PresekStanja:
                    Presek_stanja();
                    return true;
                case Kasa.MoguceKomande.DnevniIzvestaj:
                    Dnevni_izvestaj();
                    return true;
                case Kasa.MoguceKomande.StampajSlobodanTekst:
                case Kasa.MoguceKomande.IspisNaDispleju:
                    // Text and display commands go to the three-argument overload without a sound
                    // signal; any other command returns false.
                    return OdstampajKomandu((Kasa.MoguceKomande)komanda, Convert.ToString(parametri[0]), false);
            }
            return false;
        }

        public bool OdstampajKomandu(Kasa.MoguceKomande komanda, string tekst, bool sa_zvucnim_signalom)
        {
            if (komanda == Kasa.MoguceKomande.IspisNaDispleju)
            {
                // Appending a line break guarantees at least two parts, so redovi[1] exists. "A"
                // gives "A" and an empty lower line, and anything after a second line break is
                // ignored.
                string[] redovi = (tekst + "\n").Split('\n');
                if (sa_zvucnim_signalom)
                {
                    Kreiraj_zvucni_signal();
                }
                Ispis(sa_zvucnim_signalom, redovi[0], redovi[1]);
                return true;
            }
            if (komanda != Kasa.MoguceKomande.StampajSlobodanTekst)
            {
                return false;
            }
            // Here the signal is a separate command file sent before the text file, not part of
            // it.
            if (sa_zvucnim_signalom)
            {
                Zvucni_signal();
            }
            Slobodan_tekst(tekst);
            return true;
        }

        /// <summary>
        /// Saves the counters now, so the finalizer has nothing left to do (run at the program's
        /// exit, its database write can hang the exit under Mono).
        /// </summary>
        public void Destroy()
        {
            // Once the counters are saved here, the finalizer would only save them again, so it is
            // suppressed.
            Sacuvaj_promenljive();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
