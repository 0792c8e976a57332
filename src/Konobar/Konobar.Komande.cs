/*
 * Turns each line typed into the waiter form's toolbar box into an action: exit, log in or out,
 * bill a table, set the table, or add, re-count, re-price, split or delete order items.
 * Obradi_unos lowercases the text, can swap a scanned control code for its stored command and
 * parameter, and then matches keywords in a fixed order. Item commands first choose a target item:
 * the last row by default, or the first row of the catalog item whose Šifra follows a slash. They
 * then edit its DataRowView, write IznosStavki into the order's Iznos and call Snimi. The catalog
 * binding source's Current row is shared state: it must point at the right catalog item before
 * Dodaj_stavku or Azuriraj_cenu_stavke reads Cena or idCenovnik.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Crystal = CrystalDecisions.Windows;
using CrystalShared = CrystalDecisions.Shared;

using System.Management;
using RMPCSharpMySql.NorrevexUtil;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using CrystalDecisions.ReportSource;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using System.Security.Authentication.ExtendedProtection;
using RMPCSharpMySql.NorrevexUtil.Komponente;
using System.Media;

namespace RMPCSharpMySql.Konobar
{
    public partial class Konobar : System.Windows.Forms.Form
    {
        private void Obradi_unos()
        {
            // Both per-command flags are cleared on every entry, so only the branch chosen below
            // can set _po_stolu again.
            _po_stolu = false;
            _zbirna = false;

            string podatak = unos_toolStripTextBox.Text.Trim();

            string d = string.Empty;
            string lText = string.Empty;
            string s = string.Empty;
            // Keywords are matched against this lowercased copy, after it passes through
            // PretvoriSlovaSaNaglascima. podatak keeps its original case for the Šifra lookup at
            // the end.
            string u_s_slovima = FunkcijeBaze.PretvoriSlovaSaNaglascima(podatak.ToLower());

            // Exit is checked before the login test, so it works even when no waiter is logged in.
            if (u_s_slovima.Equals("izlaz"))
            {
                Izlaz();
                return;
            }

            // While no one is logged in, the whole trimmed text is passed to Prijavi_konobara and
            // nothing else is parsed.
            if (!Prijavljen)
            {
                Prijavi_konobara(podatak);
                return;
            }

            // When this setting is off, logged-in input stops here and the box is not reset, so no
            // command below ever runs.
            if (!Properties.Settings.Default.KonobarVidljivePorudzbeniceUPripremi || string.IsNullOrEmpty(podatak))
            {
                return;
            }

            // Looks the raw input up as a control code. The index is used only inside the next
            // block.
            int s0 = konobar_kontrolni_kodoviBindingSource.Find("Kod", podatak);

            if (Properties.Settings.Default.Konobar_trazi_komandu)
            {
                // The Coral background marks the box as waiting for a control code. A matching
                // code rewrites the input and turns the box green.
                if (unos_toolStripTextBox.BackColor.Equals(Color.Coral) && s0 >= 0)
                {
                    konobar_kontrolni_kodoviBindingSource.Position = s0;

                    // d holds the stored parameter. Each branch below uses a non-empty d before it
                    // looks at any text after the keyword.
                    d = ((DataRowView)konobar_kontrolni_kodoviBindingSource.Current)["Parametar"].ToString().Trim();
                    string c = FunkcijeBaze.PretvoriSlovaSaNaglascima(((DataRowView)konobar_kontrolni_kodoviBindingSource.Current)["Komanda"].ToString().Trim().ToLower());

                    // Rebuilds the input as "Komanda Parametar". For example, the command
                    // "Kolicina" with parameter "3" gives "Kolicina 3", which then matches the
                    // kolicina branch with d = "3".
                    podatak = string.Format("{0} {1}", ((DataRowView)konobar_kontrolni_kodoviBindingSource.Current)["Komanda"].ToString().Trim(), d).Trim();
                    u_s_slovima = FunkcijeBaze.PretvoriSlovaSaNaglascima(podatak.ToLower());

                    unos_toolStripTextBox.BackColor = Color.LightGreen;
                }
            }

            if (Prijavljen && u_s_slovima.StartsWith("odjav"))
            {
                Odjavi_konobara();
                return;
            }

            // Cancelling stops the auto-print timer and clears the box. It returns early, so
            // PripremiUnos is not called.
            if (u_s_slovima.StartsWith("ponisti"))
            {
                _auto_porudzbenica.Stop();
                unos_toolStripTextBox.Text = string.Empty;
                return;
            }

            // The order of these branches matters because many are prefix tests: longer keywords
            // such as "brisi sve stavke", "kolicina", "popust" and "postavi sto" must come before
            // the one-letter shortcuts "b", "k", "p" and "s".
            if (u_s_slovima.StartsWith("brisi sve stavke"))
            {
                Obrisi_sve_stavke();
            }
            else if (u_s_slovima.Equals("porudzbenica"))
            {
                OdstampajPorudzbenicu();
            }
            else if (u_s_slovima.StartsWith(s = (lText = "racun za sto")))
            {
                _po_stolu = true;
                if (!string.IsNullOrEmpty(d))
                {
                    RacunZaSto2(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    RacunZaSto(u_s_slovima.Substring(s.Length));
                }
                else if (!string.IsNullOrEmpty(d = Aktuelni_sto.Trim()))
                {
                    RacunZaSto2(d);
                }
                else
                {
                    // Nothing usable followed the keyword, so the box keeps the text plus a space
                    // with the caret at the end, waiting for the table number. The return skips
                    // PripremiUnos, so the text is not cleared.
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (u_s_slovima.StartsWith(s = (lText = "gotovina za sto")))
            {
                _po_stolu = true;
                if (!string.IsNullOrEmpty(d))
                {
                    RacunZaSto2(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    RacunZaSto(u_s_slovima.Substring(s.Length));
                }
                else if (!string.IsNullOrEmpty(d = Aktuelni_sto.Trim()))
                {
                    RacunZaSto2(d);
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (u_s_slovima.StartsWith(s = (lText = "cek za sto")))
            {
                _po_stolu = true;
                if (!string.IsNullOrEmpty(d))
                {
                    CekZaSto2(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    CekZaSto(u_s_slovima.Substring(s.Length));
                }
                else if (!string.IsNullOrEmpty(d = Aktuelni_sto.ToString().Trim()))
                {
                    CekZaSto2(d);
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (u_s_slovima.StartsWith(s = (lText = "kartica za sto")))
            {
                _po_stolu = true;
                if (!string.IsNullOrEmpty(d))
                {
                    KarticaZaSto2(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    KarticaZaSto(u_s_slovima.Substring(s.Length));
                }
                else if (!string.IsNullOrEmpty(d = Aktuelni_sto.Trim()))
                {
                    KarticaZaSto2(d);
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (u_s_slovima.StartsWith(s = lText = "faktura za sto"))
            {
                // Ignores any table number typed after the keyword.
                Stampaj_fakturu();
            }
            else if (u_s_slovima.Equals(s = "racun"))
            {
                racunToolStripMenuItem.PerformClick();
            }
            else if (u_s_slovima.StartsWith("bris"))
            {
                unos_toolStripTextBox.Text = string.Empty;
                stornoToolStripMenuItem.PerformClick();
            }
            else if (u_s_slovima.Equals("storno"))
            {
                stornoToolStripMenuItem.PerformClick();
            }
            else if (u_s_slovima.StartsWith("prikazi sve stolove"))
            {
                FiltrirajPoStolu("sve");
                return;
            }
            else if (u_s_slovima.StartsWith(s = (lText = "izdvoj sto")))
            {
                _po_stolu = true;
                if (!string.IsNullOrEmpty(d))
                {
                    FiltrirajPoStolu(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    FiltrirajPoStolu(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = lText = "postavi sto"))
            {
                _po_stolu = true;
                _sto_je_izabran = true;
                if (!string.IsNullOrEmpty(d))
                {
                    // A false result from PostaviStoPorudzbenice ends processing without resetting
                    // the input.
                    if (!PostaviStoPorudzbenice(d))
                    {
                        return;
                    }
                    else if (Properties.Settings.Default.Konobar_auto_stampa_porudzbenice_posle_stola)
                    {
                        // The auto-print timer starts only when the table came from a scanned
                        // control code, not when it was typed.
                        _auto_porudzbenica.Start();
                    }
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    // A typed table argument is also tried as a control code. If it matches, its
                    // Parametar becomes the table value.
                    d = u_s_slovima.Substring(s.Length).Trim();
                    s0 = konobar_kontrolni_kodoviBindingSource.Find("Kod", d);

                    if (Properties.Settings.Default.Konobar_trazi_komandu && s0 >= 0)
                    {
                        konobar_kontrolni_kodoviBindingSource.Position = s0;
                        d = ((DataRowView)konobar_kontrolni_kodoviBindingSource.Current)["Parametar"].ToString();

                    }
                    if (!PostaviStoPorudzbenice(d))
                    {
                        return;
                    }
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "kolicina"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_kolicinu(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_kolicinu(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "popust"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_rabat(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_rabat(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "s"))
            {
                _sto_je_izabran = true;
                if (!string.IsNullOrEmpty(d))
                {
                    if (!PostaviStoPorudzbenice(d))
                    {
                        return;
                    }
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    if (!PostaviStoPorudzbenice(u_s_slovima.Substring(s.Length)))
                    {
                        return;
                    }
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "k"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_kolicinu(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_kolicinu(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "p"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_rabat(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_rabat(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "d"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_rabat_v3(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_rabat_v3(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "bbb"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_brisanje(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_brisanje(u_s_slovima.Substring(s.Length - 2));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && u_s_slovima.StartsWith(s = "b"))
            {
                if (!string.IsNullOrEmpty(d))
                {
                    Obradi_brisanje(d);
                }
                else if (u_s_slovima.Length > s.Length)
                {
                    Obradi_brisanje(u_s_slovima.Substring(s.Length));
                }
                else
                {
                    unos_toolStripTextBox.Text = string.Format("{0} ", podatak);
                    unos_toolStripTextBox.SelectionStart = unos_toolStripTextBox.TextLength;
                    return;
                }
            }
            else if (MozeDaSeMenja && !unos_toolStripTextBox.BackColor.Equals(Color.Coral) && cenovnikBindingSource.Find("Šifra", podatak) >= 0)
            {

                // Dodaj_stavku reads cenovnikBindingSource.Current. This depends on Find leaving
                // the catalog at the matched row, which the shown code does not do itself.
                Dodaj_stavku();
                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();

            }


            // Resets the box for the next entry after every branch that does not return early.
            PripremiUnos(string.Empty);
        }

        /// <summary>
        /// Runs only while UPripremi is set and the user confirms with Yes.
        /// </summary>
        private void Obrisi_sve_stavke()
        {
            if (UPripremi && MessageBox.Show("Da li želite obrisati sve unošene stavke?", "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
            {
                this.Cursor = Cursors.WaitCursor;
                this.Refresh();

                unos_toolStripTextBox.Text = string.Empty;

                // Grid and binding-source edits are committed first, so a half-edited row is
                // counted and removed like the others.
                konobar_stavke_porudzbeniceDataGridView.EndEdit();
                konobar_stavke_porudzbeniceBindingSource.EndEdit();

                // Clicks storno until no items remain. The loop can end only if each click removes
                // a row.
                while (konobar_stavke_porudzbeniceBindingSource.Count > 0)
                {
                    stornoToolStripMenuItem.PerformClick();
                }

                PripremiUnos(string.Empty);

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Picks the quantity operation by prefix: "+" adds, "/" divides, and anything else sets
        /// the quantity.
        /// </summary>
        private void Obradi_kolicinu(string parametar)
        {
            parametar = parametar.Trim();

            if (parametar.StartsWith("+"))
            {
                // A bare "+" means add one: "+" becomes "+1". Only the text after the last "+" is
                // used, so "++3" adds 3.
                if (parametar.EndsWith("+"))
                {
                    parametar += "1";
                }
                Povecanje_kolicine(parametar.Substring(parametar.LastIndexOf('+') + 1));
            }
            else if (parametar.StartsWith("/"))
            {
                // A bare "/" means halve: "/" becomes "/2". Only the text after the last "/" is
                // used.
                if (parametar.EndsWith("/"))
                {
                    parametar += "2";
                }
                Deljenje_kolicine((parametar.Substring(parametar.LastIndexOf('/') + 1)));
            }
            else
            {
                Promena_kolicine(parametar);
            }
        }

        /// <summary>
        /// za_koliko can be "amount" or "amount/Šifra". The whole part is added as separate
        /// one-unit rows and the fraction as one extra row. For example, "2.5/101" adds two rows of
        /// 1 and one row of 0.5 for item 101.
        /// </summary>
        private void Povecanje_kolicine(object za_koliko)
        {
            string[] delovi = za_koliko.ToString().Split(new char[] { '/' });

            decimal nova_kolicina = pretvori_u_decimal(delovi[0]);
            // The old quantity for the limit check comes from the print-list binding source, not
            // from the items being edited.
            decimal stara_kolicina = pretvori_u_decimal(((DataRowView)stavkeKonobarPorudzbeniceZaStampuBindingSource.Current)["Količina"]);

            int celih = Convert.ToInt32(Math.Floor(nova_kolicina));
            decimal ostatak = nova_kolicina - (decimal.One * celih);

            // The default target is the last item in the order, and its catalog row is found by
            // idCenovnik.
            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            int s0 = cenovnikBindingSource.Find("idCenovnik", ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"]);

            if (delovi.GetLength(0) > 1)
            {
                // An explicit Šifra replaces the default. It must exist in the catalog, and at
                // least one order item must use it, or nothing happens.
                s0 = cenovnikBindingSource.Find("Šifra", delovi[1]);

                if (s0 < 0)
                {
                    return;
                }

                int s1 = konobar_stavke_porudzbeniceBindingSource.
                Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]);

                konobar_stavke_porudzbeniceBindingSource.Position = s1;

                // Find yields -1 when no item matches, so Current is null or points at another
                // item. Both cases abort.
                if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]))
                {
                    return;
                }
            }

            // The old quantity plus the added amount must stay at or below 999999.
            if (((stara_kolicina + nova_kolicina) <= 999999) && s0 >= 0)
            {
                // Positions the catalog so each Dodaj_stavku call copies this item's idCenovnik
                // and Cena.
                cenovnikBindingSource.Position = s0;
                for (int i = 0; i < celih; i++)
                {
                    Dodaj_stavku();
                }

                if (ostatak > 0)
                {
                    Dodaj_stavku(ostatak);
                }

                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();
            }
        }

        /// <summary>
        /// Sets the target item's quantity to an absolute value. The target is chosen the same way
        /// as in Povecanje_kolicine, but the row is edited in place instead of adding rows.
        /// </summary>
        private void Promena_kolicine(object na_koliko)
        {
            string[] delovi = na_koliko.ToString().Split(new char[] { '/' });

            decimal nova_kolicina = pretvori_u_decimal(delovi[0]);
            int celih = Convert.ToInt32(Math.Floor(nova_kolicina));
            decimal ostatak = nova_kolicina - decimal.One * celih;

            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            int s = cenovnikBindingSource.Find("idCenovnik", ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"]);

            if (delovi.GetLength(0) > 1)
            {
                s = cenovnikBindingSource.Find("Šifra", delovi[1]);
                if (s < 0)
                {
                    return;
                }
                int s1 = konobar_stavke_porudzbeniceBindingSource.
                Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s])["idCenovnik"]);

                konobar_stavke_porudzbeniceBindingSource.Position = s1;

                if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s])["idCenovnik"]))
                {
                    return;
                }
            }

            // Zero is rejected. That includes unparseable text, which pretvori_u_decimal turns
            // into 0.
            if (nova_kolicina > decimal.Zero && nova_kolicina <= 999999 && s >= 0)
            {
                cenovnikBindingSource.Position = s;
                Azuriraj_kolicinu_stavke(nova_kolicina);

                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();
            }
        }

        /// <summary>
        /// The parameter is a percentage, not a quantity, despite the local name inside
        /// Smanji_cenu.
        /// </summary>
        private void Obradi_rabat(string parametar)
        {
            parametar = parametar.Trim();
            Smanji_cenu(parametar);
        }

        /// <summary>
        /// Reprices the target item at its catalog price reduced by the given percent. The target
        /// is the last item, or the one named after a slash.
        /// </summary>
        private void Smanji_cenu(object na_koliko)
        {
            string[] delovi = na_koliko.ToString().Split(new char[] { '/' });

            decimal nova_kolicina = pretvori_u_decimal(delovi[0]);

            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            int s = cenovnikBindingSource.Find("idCenovnik", ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"]);

            if (delovi.GetLength(0) > 1)
            {
                s = cenovnikBindingSource.Find("Šifra", delovi[1]);
                if (s < 0)
                {
                    return;
                }
                int s1 = konobar_stavke_porudzbeniceBindingSource.
                Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s])["idCenovnik"]);

                konobar_stavke_porudzbeniceBindingSource.Position = s1;

                if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s])["idCenovnik"]))
                {
                    return;
                }
            }

            // Only the upper bound is tested here, unlike the quantity and direct-price paths.
            if (nova_kolicina <= 999999 && s >= 0)
            {
                cenovnikBindingSource.Position = s;
                Azuriraj_cenu_stavke(nova_kolicina);

                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();
            }
        }

        private void Obradi_rabat_v3(string parametar)
        {
            parametar = parametar.Trim();
            Direkt_cena(parametar);
        }

        /// <summary>
        /// Sets the target item's unit price outright. The value must be above zero and at most
        /// 999999.
        /// </summary>
        private void Direkt_cena(object na_koliko)
        {
            string[] delovi = na_koliko.ToString().Split(new char[] { '/' });

            decimal cena = pretvori_u_decimal(delovi[0]);

            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            int s0 = cenovnikBindingSource.Find("idCenovnik", ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"]);

            if (delovi.GetLength(0) > 1)
            {
                s0 = cenovnikBindingSource.Find("Šifra", delovi[1]);
                if (s0 < 0)
                {
                    return;
                }
                int s1 = konobar_stavke_porudzbeniceBindingSource.
                Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]);

                konobar_stavke_porudzbeniceBindingSource.Position = s1;

                if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]))
                {
                    return;
                }
            }

            if (cena > decimal.Zero && cena <= 999999 && s0 >= 0)
            {
                cenovnikBindingSource.Position = s0;
                Azuriraj_cenu_stavke_v3(cena);

                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();
            }
        }

        private void Obradi_brisanje(string parametar)
        {
            parametar = parametar.Trim();
            Direktno_brisanje(parametar);
        }

        /// <summary>
        /// "bb" at the start skips the confirmation. With "x/Šifra", the part after the slash is
        /// the Šifra used.
        /// </summary>
        private void Direktno_brisanje(object na_koliko)
        {
            bool za_svaku_pojavu = false;
            if (na_koliko.ToString().StartsWith("bb"))
            {
                za_svaku_pojavu = true;
                na_koliko = na_koliko.ToString().Substring(2);
            }

            string[] delovi = na_koliko.ToString().Split(new char[] { '/' });

            if (delovi.GetLength(0) > 1)
            {
                delovi[0] = delovi[1];
            }

            // Nothing is deleted once StampanRacun is set. The default button is No.
            if (StampanRacun || (!za_svaku_pojavu && !MessageBox.Show($"Da li želite da obrišete stavku sa šifrom {delovi[0]}?", "Obaveštenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).Equals(DialogResult.Yes)))
            {
                return;
            }

            konobar_stavke_porudzbeniceBindingSource.MoveLast();
            int s0 = cenovnikBindingSource.Find("Šifra", delovi[0]);

            if (s0 < 0)
            {
                return;
            }

            // Removes only the first order item for that catalog entry. Repeating the command
            // removes the next one.
            int s1 = konobar_stavke_porudzbeniceBindingSource.Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]);

            konobar_stavke_porudzbeniceBindingSource.Position = s1;

            if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]))
            {
                return;
            }

            // Stops the pending auto-print before the order changes.
            _auto_porudzbenica.Stop();
            konobar_stavke_porudzbeniceBindingSource.RemoveCurrent();
            ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
            Snimi();
        }

        private void Dodaj_stavku()
        {
            // Adds a single unit.
            Dodaj_stavku(1.000M);
        }

        /// <summary>
        /// The caller must position cenovnikBindingSource on the catalog item first, because both
        /// idCenovnik and Cena come from its Current row.
        /// </summary>
        private void Dodaj_stavku(decimal kolicina)
        {
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            DataRowView dataRowView = (DataRowView)konobar_stavke_porudzbeniceBindingSource.AddNew();

            dataRowView["idKonobar porudžbenica"] = IDKonobar_Porudzbenice;


            dataRowView["idCenovnik"]
                = ((DataRowView)cenovnikBindingSource.Current)["idCenovnik"];

            // Quantity is kept to 3 decimals and value to 2, both rounded half away from zero. For
            // example, 0.3333 units at 250 give 0.333 and 83.25.
            kolicina = Math.Round(kolicina, 3, MidpointRounding.AwayFromZero);
            dataRowView["Količina"] = kolicina;

            dataRowView["Vrednost"]
                = Math.Round(Convert.ToDecimal(((DataRowView)cenovnikBindingSource.Current)["Cena"]) * kolicina, 2, MidpointRounding.AwayFromZero);
            konobar_stavke_porudzbeniceBindingSource.EndEdit();

            // Adding the first item stamps the order header with the current time and the
            // logged-in waiter.
            if (konobar_stavke_porudzbeniceBindingSource.Count.Equals(1))
            {
                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Datum"] = DateTime.Now;
                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["idKonobar"] = konobar["idKonobar"];
                konobar_porudzbenicaBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// The unit price is worked out from the row itself, as Vrednost divided by Količina, so a
        /// discount or direct price set earlier carries over. For example, 9.00 for 3 units gives
        /// 3.00, and a new quantity of 5 gives 15.00.
        /// </summary>
        private void Azuriraj_kolicinu_stavke(decimal kolicina)
        {
            decimal cena_stavke = new decimal();

            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            DataRowView dataRowView = (DataRowView)konobar_stavke_porudzbeniceBindingSource.Current;

            cena_stavke = Math.Round(Convert.ToDecimal(dataRowView["Vrednost"]) / Convert.ToDecimal(dataRowView["Količina"]), 2, MidpointRounding.AwayFromZero);

            kolicina = Math.Round(kolicina, 3, MidpointRounding.AwayFromZero);
            dataRowView["Količina"] = kolicina;

            dataRowView["Vrednost"]
                = Math.Round(cena_stavke * kolicina, 2, MidpointRounding.AwayFromZero);
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
        }

        /// <summary>
        /// The discount always starts from the catalog Cena, not the item's current value, so
        /// discounts do not compound. Entering 10 and then 20 leaves a 20% discount. For example,
        /// Cena 250 at 10% gives 225.00, and 2 units give 450.00.
        /// </summary>
        private void Azuriraj_cenu_stavke(decimal popust)
        {
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            DataRowView dataRowView = (DataRowView)konobar_stavke_porudzbeniceBindingSource.Current;

            dataRowView["Vrednost"]
                = Math.Round(Math.Round(Convert.ToDecimal(((DataRowView)cenovnikBindingSource.Current)["Cena"]) * (decimal.One - popust / 100), 2, MidpointRounding.AwayFromZero) * Convert.ToDecimal(dataRowView["Količina"]), 2, MidpointRounding.AwayFromZero);

            konobar_stavke_porudzbeniceBindingSource.EndEdit();
        }

        /// <summary>
        /// The price is rounded to 2 decimals before it is multiplied by the stored quantity.
        /// </summary>
        private void Azuriraj_cenu_stavke_v3(decimal cena)
        {
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            DataRowView dataRowView = (DataRowView)konobar_stavke_porudzbeniceBindingSource.Current;

            cena = Math.Round(cena, 2, MidpointRounding.AwayFromZero);
            dataRowView["Vrednost"]
                = Math.Round(cena * Convert.ToDecimal(dataRowView["Količina"]), 2, MidpointRounding.AwayFromZero);

            konobar_stavke_porudzbeniceBindingSource.EndEdit();
        }

        private void Smanjenje_kolicine(object za_koliko)
        {
        }

        /// <summary>
        /// Divides both quantity and value of the target item, so the unit price stays the same.
        /// For example, 1 unit worth 300 split by 2 gives 0.5 and 150.
        /// </summary>
        private void Deljenje_kolicine(object za_koliko)
        {
            // Commits pending grid edits before reading the last row's values.
            konobar_stavke_porudzbeniceDataGridView.EndEdit();
            konobar_stavke_porudzbeniceBindingSource.EndEdit();
            konobar_stavke_porudzbeniceBindingSource.MoveLast();

            string[] delovi = za_koliko.ToString().Split(new char[] { '/' });
            int s0 = cenovnikBindingSource.
              Find("idCenovnik", ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"]);

            if (delovi.GetLength(0) > 1)
            {
                s0 = cenovnikBindingSource.Find("Šifra", delovi[1]);
                if (s0 < 0)
                {
                    return;
                }
                int s1 = konobar_stavke_porudzbeniceBindingSource.
                Find(konobar_stavke_porudzbeniceBindingSource.CurrencyManager.GetItemProperties()["idCenovnik"], ((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]);

                konobar_stavke_porudzbeniceBindingSource.Position = s1;

                if (konobar_stavke_porudzbeniceBindingSource.Current == null || !((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["idCenovnik"].Equals(((DataRowView)cenovnikBindingSource[s0])["idCenovnik"]))
                {
                    return;
                }
            }

            decimal delilac = pretvori_u_decimal(delovi[0]);

            decimal stara_kolicina = pretvori_u_decimal(((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["Količina"]);
            decimal staro_vrednost = pretvori_u_decimal(((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["Vrednost"]);

            // Division by zero is refused, and so is any result under 0.001 units. The quotients
            // are stored without Math.Round, unlike the other update paths.
            if (delilac != decimal.Zero && stara_kolicina / delilac >= 0.001M)
            {
                ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["Količina"] = stara_kolicina / delilac;
                ((DataRowView)konobar_stavke_porudzbeniceBindingSource.Current)["Vrednost"] = staro_vrednost / delilac;
                konobar_stavke_porudzbeniceBindingSource.EndEdit();

                ((DataRowView)konobar_porudzbenicaBindingSource.Current)["Iznos"] = IznosStavki();
                Snimi();
                // Only this path also refreshes the print list after saving.
                OsveziStavkeZaStampu();
            }


        }

        /// <summary>
        /// Decimals pass through and null gives 1. Any other value is parsed as trimmed text with
        /// the current culture, and TryParse leaves 0 when parsing fails, so "abc" yields 0, not 1.
        /// </summary>
        private decimal pretvori_u_decimal(object vrednost)
        {
            decimal vrenost_u_decimal = decimal.One;

            if (vrednost is decimal)
            {
                vrenost_u_decimal = Convert.ToDecimal(vrednost);
            }
            else if (vrednost == null)
            {
                vrenost_u_decimal = decimal.One;
            }
            else
            {
                Decimal.TryParse(vrednost.ToString().Trim(), out vrenost_u_decimal);
            }

            return vrenost_u_decimal;
        }

        /// <summary>
        /// Flags the table's unbilled orders through Pripremi_RacunZaSto, then issues the receipt
        /// with IzdajRacun.
        /// </summary>
        private void RacunZaSto(string sto)
        {
            Pripremi_RacunZaSto(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                IzdajRacun();
            else IzdajRacun();
        }

        /// <summary>
        /// After flagging, the cheque handler is called directly with null sender and arguments.
        /// The double-click setting decides which handler runs.
        /// </summary>
        private void CekZaSto(string sto)
        {
            Pripremi_RacunZaSto(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                racun_cekToolStripButton_DoubleClick(null, null);
            else racun_cekToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Same as CekZaSto, but calls the card payment handlers.
        /// </summary>
        private void KarticaZaSto(string sto)
        {
            Pripremi_RacunZaSto(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                racun_karticaToolStripButton_DoubleClick(null, null);
            else racun_karticaToolStripMenuItem_Click(null, null);
        }

        private void FakturaZaSto(string sto)
        {
        }

        /// <summary>
        /// The variants ending in 2 prepare through Pripremi_RacunZaSto2 and then use the plain
        /// receipt handlers, chosen by the double-click setting.
        /// </summary>
        private void RacunZaSto2(string sto)
        {
            Pripremi_RacunZaSto2(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                racunToolStripButton_DoubleClick(null, null);
            else racunToolStripMenuItem_Click(null, null);
        }

        private void CekZaSto2(string sto)
        {
            Pripremi_RacunZaSto2(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                racun_cekToolStripButton_DoubleClick(null, null);
            else racun_cekToolStripMenuItem_Click(null, null);
        }

        private void KarticaZaSto2(string sto)
        {
            Pripremi_RacunZaSto2(sto);
            if (Properties.Settings.Default.KonobarRacunNaDvoklik)
                racun_karticaToolStripButton_DoubleClick(null, null);
            else racun_karticaToolStripMenuItem_Click(null, null);
        }

        private void FakturaZaSto2(string sto)
        {
            OdstampajPorudzbenicu();
        }

        /// <summary>
        /// Ticks ZaRacun on every grid row for this table whose dataGridViewTextBoxColumn5 cell is
        /// DBNull. An empty table number marks nothing.
        /// </summary>
        private void Pripremi_RacunZaSto(string sto)
        {
            sto = sto.Trim();
            if (string.IsNullOrEmpty(sto)) return;

            // The current cell is saved and restored so the marking loop does not move the user's
            // selection.
            DataGridViewCell currec = konobar_porudzbenicaDataGridView.CurrentCell;

            foreach (DataGridViewRow row in konobar_porudzbenicaDataGridView.Rows)
            {
                // The Sto cell is compared as exact text, so "5" does not match "05".
                if (row.Cells["dataGridViewTextBoxColumn5"].Value is DBNull
                  && row.Cells["Sto"].Value.ToString().Equals(sto))
                {
                    row.Cells["ZaRacun"].Value = true;
                }
            }

            konobar_porudzbenicaDataGridView.CurrentCell = currec;
        }
    }
}
