using System;
using System.Collections.Generic;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Database and network helpers shared by the screens.
    /// </summary>
    internal static class FunkcijeBaze
    {
        /// <summary>
        /// Computers of the workgroup that may run the database server. Without a network
        /// browser to ask, that is this computer.
        /// </summary>
        public static List<string> PostojeciRacunariURadnojGrupi()
        {
            return new List<string>() { Environment.MachineName };
        }

        /// <summary>
        /// Asks for the login of an account that may manage MySQL accounts (root by default) on
        /// the server of connStr. On OK connStr carries that login and keeps its other settings.
        /// </summary>
        public static System.Windows.Forms.DialogResult NovaBazaTraziPodatke(ref string connStr)
        {
            MySql.Data.MySqlClient.MySqlConnectionStringBuilder csb = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(connStr);
            using (Login login = new Login("administrator servera"))
            {
                login.SamoTrebajuPodaci = true;
                login.ServerTextBox.Text = csb.Server;
                login.KorisnikTextBox.Text = "root";
                System.Windows.Forms.DialogResult rezultat = login.ShowDialog();
                if (rezultat == System.Windows.Forms.DialogResult.OK)
                {
                    MySql.Data.MySqlClient.MySqlConnectionStringBuilder prijava = login.ConnectionStringBuilder;
                    csb.Server = prijava.Server;
                    csb.UserID = prijava.UserID;
                    csb.Password = prijava.Password;
                    connStr = csb.ConnectionString;
                }
                return rezultat;
            }
        }

        /// <summary>
        /// Creates operator ime: the MySQL account ime@'%' with password sifra and all rights on
        /// the program's databases (norrevex_schema and the firms of norrevex_schema.baze; a
        /// privileged operator, prava 1, manages operators and firms, so he gets all rights with
        /// grant option), and its norrevex_schema.korisnici row. conn must be a login that may
        /// create accounts. An empty name or an existing operator is refused. tiho: show no
        /// message.
        /// </summary>
        public static bool KreirajNovogKorisnika(string conn, string ime, string sifra, int prava, bool tiho)
        {
            ime = (ime ?? string.Empty).Trim();
            string greska = null;
            if (ime.Length == 0)
            {
                greska = "Unesite ime operatera.";
            }
            else
            {
                try
                {
                    using (MySql.Data.MySqlClient.MySqlConnection veza = new MySql.Data.MySqlClient.MySqlConnection(conn))
                    {
                        veza.Open();
                        MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM `norrevex_schema`.korisnici WHERE Ime = ?Ime", veza);
                        com.Parameters.AddWithValue("?Ime", ime);
                        if (Convert.ToInt32(com.ExecuteScalar()) > 0)
                        {
                            greska = "Operater '" + ime + "' već postoji.";
                        }
                        else
                        {
                            // The connector reads "?Ime@" as one parameter name, so the account goes in escaped.
                            string nalog = "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ime) + "'@'%'";
                            System.Text.StringBuilder upit = new System.Text.StringBuilder("CREATE USER " + nalog + " IDENTIFIED BY ?Sifra;");
                            if (prava == 1)
                            {
                                upit.Append("GRANT ALL PRIVILEGES ON *.* TO " + nalog + " WITH GRANT OPTION;");
                            }
                            else
                            {
                                System.Data.DataTable baze = new System.Data.DataTable();
                                new MySql.Data.MySqlClient.MySqlDataAdapter("SELECT NazivBaze FROM `norrevex_schema`.baze", veza).Fill(baze);
                                upit.Append("GRANT ALL PRIVILEGES ON `norrevex_schema`.* TO " + nalog + ";");
                                foreach (System.Data.DataRow baza in baze.Rows)
                                {
                                    upit.Append("GRANT ALL PRIVILEGES ON `" + baza["NazivBaze"].ToString().Replace("`", "``") + "`.* TO " + nalog + ";");
                                }
                            }
                            upit.Append("INSERT INTO `norrevex_schema`.korisnici (Ime, Sifra, Prava) VALUES (?Ime, ?Sifra, ?Prava);");
                            com = new MySql.Data.MySqlClient.MySqlCommand(upit.ToString(), veza);
                            com.Parameters.AddWithValue("?Ime", ime);
                            com.Parameters.AddWithValue("?Sifra", sifra ?? string.Empty);
                            com.Parameters.AddWithValue("?Prava", prava);
                            com.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    greska = "Nisam uspeo kreirati operatera '" + ime + "':" + Environment.NewLine + ex.Message;
                    ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma);
                }
            }
            if (greska == null)
            {
                return true;
            }
            if (!tiho)
            {
                System.Windows.Forms.MessageBox.Show(greska, "Upozorenje", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return false;
        }

        /// <summary>
        /// tekst with its letters, digits and the characters of ostavi; every other character
        /// becomes zameni (e.g. a firm's name made fit for a file name).
        /// </summary>
        public static string UkloniVisak(string tekst, string ostavi, string zameni)
        {
            System.Text.StringBuilder rezultat = new System.Text.StringBuilder();
            foreach (char c in tekst ?? string.Empty)
                if (char.IsLetterOrDigit(c) || ostavi.IndexOf(c) >= 0)
                    rezultat.Append(c);
                else
                    rezultat.Append(zameni);
            return rezultat.ToString();
        }

        /// <summary>
        /// Only the digits of tekst, in their order.
        /// </summary>
        public static string OstaviSamoCifre(string tekst)
        {
            System.Text.StringBuilder cifre = new System.Text.StringBuilder();
            foreach (char c in tekst ?? string.Empty)
                if (c >= '0' && c <= '9')
                    cifre.Append(c);
            return cifre.ToString();
        }

        /// <summary>
        /// The fiscal device named izabraniUredjaj, or, when that is empty, the one chosen in the
        /// settings ("Kasa - Izabrani uredjaj"), whose name then goes back in izabraniUredjaj. Null
        /// when none is chosen.
        /// </summary>
        public static Kasa.IFiskalniUredjaj InicijalizacijaFiskalnogUredjaja(ref string izabraniUredjaj)
        {
            System.IO.Ports.SerialPort port = null;
            return InicijalizacijaFiskalnogUredjaja(ref izabraniUredjaj, ref port);
        }

        /// <summary>
        /// As above, for a caller that holds a serial port. MetaLINK writes its files; every other
        /// device is the stand-in (stubs/FiskalniUredjaji), which answers in place of the device at
        /// the port or behind the helper program, in the device's exchange folder.
        /// </summary>
        public static Kasa.IFiskalniUredjaj InicijalizacijaFiskalnogUredjaja(ref string izabraniUredjaj, ref System.IO.Ports.SerialPort port)
        {
            if (string.IsNullOrEmpty(izabraniUredjaj))
                izabraniUredjaj = Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Kasa - Izabrani uredjaj", string.Empty).ToString();
            if (izabraniUredjaj.Length == 0)
                return null;
            if (izabraniUredjaj == "MetaLINK")
                return new Fiskalni_uredjaj.MetaLINK.MetaLINK();
            return new FiskalniUredjaji.classes.FiskalniStampac(izabraniUredjaj,
                Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma(string.Format("Kasa - {0} - Putanje razmene", izabraniUredjaj), string.Empty).ToString());
        }

        /// <summary>
        /// The tax rate (pdv.idPDV) of a device's tax group (pdv.`Tarifna grupa`); the first rate
        /// when no rate has that group.
        /// </summary>
        public static uint NamestiIdPdv(uint poreskaGrupa)
        {
            using (MySql.Data.MySqlClient.MySqlConnection veza = new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString))
            {
                MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand("SELECT COALESCE((SELECT MIN(idPDV) FROM pdv WHERE `Tarifna grupa` = ?grupa), (SELECT MIN(idPDV) FROM pdv))", veza);
                com.Parameters.AddWithValue("?grupa", poreskaGrupa);
                veza.Open();
                return Convert.ToUInt32(com.ExecuteScalar());
            }
        }

        /// <summary>
        /// As PretvoriSlovaSaNaglascima(tekst); with iCirilicu the Serbian Cyrillic letters are
        /// first written in Latin (љ as lj, џ as dž), so a device gets plain letters either way.
        /// </summary>
        public static string PretvoriSlovaSaNaglascima(string tekst, bool iCirilicu)
        {
            System.Text.StringBuilder latinica = new System.Text.StringBuilder();
            string[] slova = { "a", "b", "v", "g", "d", "đ", "e", "ž", "z", "i", "j", "k", "l", "lj", "m", "n", "nj", "o", "p", "r", "s", "t", "ć", "u", "f", "h", "c", "č", "dž", "š" };
            foreach (char c in tekst ?? string.Empty)
            {
                int i = iCirilicu ? "абвгдђежзијклљмнњопрстћуфхцчџш".IndexOf(char.ToLower(c)) : -1;
                latinica.Append(i < 0 ? c.ToString() : char.IsUpper(c) ? char.ToUpper(slova[i][0]) + slova[i].Substring(1) : slova[i]);
            }
            return PretvoriSlovaSaNaglascima(latinica.ToString());
        }

        /// <summary>
        /// The text with the Serbian Latin letters written without their marks: č, ć to c, š to s,
        /// ž to z, đ to dj (upper case alike).
        /// </summary>
        public static string PretvoriSlovaSaNaglascima(string tekst)
        {
            return (tekst ?? string.Empty).Replace('č', 'c').Replace('ć', 'c').Replace('š', 's').Replace('ž', 'z').Replace("đ", "dj")
                .Replace('Č', 'C').Replace('Ć', 'C').Replace('Š', 'S').Replace('Ž', 'Z').Replace("Đ", "Dj");
        }

        /// <summary>
        /// The next number of the documents of type oznaka (zaglavlje.Opis) in warehouse
        /// sifraMagacina. The numbers are plain (1, 2, ...) unless poUzorku: then the new number
        /// takes the form of uzorak, whose first run of digits counts ("HCP0/24" gives "HCP57/24"
        /// after "HCP56/24"). redniBroj gets the count (57). Within transakcija it counts the
        /// documents written in it too.
        /// </summary>
        public static string NoviBrojFakture(string conn, string oznaka, string uzorak, bool poUzorku, uint sifraMagacina, out int redniBroj,
            MySql.Data.MySqlClient.MySqlTransaction transakcija = null)
        {
            MySql.Data.MySqlClient.MySqlCommand upit = new MySql.Data.MySqlClient.MySqlCommand("SELECT BrojKalkulacijeFakture FROM zaglavlje WHERE BINARY Opis = ?Opis AND idMagacin = ?Magacin");
            upit.Parameters.AddWithValue("?Opis", oznaka);
            upit.Parameters.AddWithValue("?Magacin", sifraMagacina);
            return SledeciBroj(conn, upit, poUzorku ? uzorak : string.Empty, out redniBroj, transakcija);
        }

        /// <summary>
        /// The next number of an internal document (types oznakaIO, the internal delivery note,
        /// and oznakaIP, the internal receipt), counted as NoviBrojFakture counts. Without
        /// oznakaKalkulacije it is the document's own number, among the internal documents of
        /// warehouse magacin. With it, it is the number of the receiving warehouse magacin2's
        /// costing of that type that the document stands for: those costings and the internal
        /// documents into magacin2 (their BrojDokumenta) share the count.
        /// </summary>
        public static string NoviBrojKalkulacijeSaInternomDokumentacijom(string conn, string oznakaKalkulacije, uint magacin2, string oznakaIO, string oznakaIP,
            string uzorak, bool poUzorku, uint magacin, out int redniBroj)
        {
            MySql.Data.MySqlClient.MySqlCommand upit = new MySql.Data.MySqlClient.MySqlCommand(string.IsNullOrEmpty(oznakaKalkulacije)
                ? "SELECT BrojKalkulacijeFakture FROM zaglavlje WHERE (BINARY Opis = ?IO OR BINARY Opis = ?IP) AND idMagacin = ?Magacin"
                : @"SELECT BrojKalkulacijeFakture FROM zaglavlje WHERE BINARY Opis = ?Kalkulacija AND idMagacin = ?Magacin2
UNION ALL SELECT BrojDokumenta FROM zaglavlje WHERE (BINARY Opis = ?IO AND idMagacin2 = ?Magacin2) OR (BINARY Opis = ?IP AND idMagacin = ?Magacin2)");
            upit.Parameters.AddWithValue("?Kalkulacija", oznakaKalkulacije);
            upit.Parameters.AddWithValue("?IO", oznakaIO);
            upit.Parameters.AddWithValue("?IP", oznakaIP);
            upit.Parameters.AddWithValue("?Magacin", magacin);
            upit.Parameters.AddWithValue("?Magacin2", magacin2);
            return SledeciBroj(conn, upit, poUzorku ? uzorak : string.Empty, out redniBroj);
        }

        /// <summary>
        /// One past the highest count among the numbers upit reads that have the form of uzorak.
        /// </summary>
        private static string SledeciBroj(string conn, MySql.Data.MySqlClient.MySqlCommand upit, string uzorak, out int redniBroj,
            MySql.Data.MySqlClient.MySqlTransaction transakcija = null)
        {
            System.Text.RegularExpressions.Match delovi = System.Text.RegularExpressions.Regex.Match(uzorak ?? string.Empty, @"^(\D*)(\d*)(.*)$");
            string ispred = delovi.Groups[1].Value, iza = delovi.Groups[3].Value;
            redniBroj = 0;
            using (MySql.Data.MySqlClient.MySqlConnection veza = new MySql.Data.MySqlClient.MySqlConnection(conn))
            {
                upit.Connection = transakcija == null ? veza : transakcija.Connection;
                upit.Transaction = transakcija;
                if (transakcija == null)
                    veza.Open();
                using (MySql.Data.MySqlClient.MySqlDataReader brojevi = upit.ExecuteReader())
                {
                    while (brojevi.Read())
                    {
                        string broj = brojevi.IsDBNull(0) ? string.Empty : brojevi.GetString(0);
                        int n;
                        if (broj.Length > ispred.Length + iza.Length && broj.StartsWith(ispred) && broj.EndsWith(iza)
                            && int.TryParse(broj.Substring(ispred.Length, broj.Length - ispred.Length - iza.Length), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out n)
                            && n > redniBroj)
                            redniBroj = n;
                    }
                }
            }
            redniBroj++;
            return ispred + redniBroj + iza;
        }

        /// <summary>
        /// Marks the partner of document idZaglavlje as a supplier (dobavljac) or else a customer,
        /// so that the partner lists of that side offer him.
        /// </summary>
        public static void DodajPoslovnogPartnera(string conn, int idZaglavlje, bool dobavljac)
        {
            using (MySql.Data.MySqlClient.MySqlConnection veza = new MySql.Data.MySqlClient.MySqlConnection(conn))
            {
                veza.Open();
                MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand("UPDATE poslovnipartner p JOIN zaglavlje z USING(idPoslovniPartner) SET p."
                    + (dobavljac ? "Dobavljac" : "Kupac") + " = 1 WHERE z.idZaglavlje = ?idZaglavlje", veza);
                com.Parameters.AddWithValue("?idZaglavlje", idZaglavlje);
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The turnover types (norrevex_schema.TipPrometa) of the documents of type oznaka, in
        /// their order, with the columns ID and OpisPrometa. The two middle arguments are not
        /// used (the program passes null).
        /// </summary>
        public static System.Data.DataTable TipoviPrometa(string oznaka, object dodatno1, object dodatno2, string conn)
        {
            System.Data.DataTable tipovi = new System.Data.DataTable("TipPrometa");
            // An int ID, as the screens compare and set the chosen type (SelectedValue) as int.
            tipovi.Columns.Add("ID", typeof(int));
            MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(
                "SELECT idTipPrometa AS ID, OpisPrometa FROM norrevex_schema.TipPrometa WHERE BINARY Opis = ?Opis ORDER BY Redosled, idTipPrometa", conn);
            adapter.SelectCommand.Parameters.AddWithValue("?Opis", oznaka);
            adapter.Fill(tipovi);
            return tipovi;
        }

        /// <summary>
        /// Locks row id of tabela (zaglavlje, Prihodi, Rashodi or KasaStavke) in the retail ledger
        /// (KEPU): zakljucan sets its Status, placeno its Placeno, and uKEPU gives it the next KEPU
        /// number of its warehouse when it has none. A false leaves that column as it is. Within
        /// transakcija when one is given.
        /// </summary>
        public static void ZakljucajUKEPU(string tabela, uint id, bool zakljucan, bool placeno, bool uKEPU, MySql.Data.MySqlClient.MySqlTransaction transakcija = null)
        {
            string t = "`" + tabela.Replace("`", "``") + "`";
            using (MySql.Data.MySqlClient.MySqlConnection veza = new MySql.Data.MySqlClient.MySqlConnection(Program.ConnectionString))
            {
                MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand(string.Format(
                    "UPDATE {0} t JOIN (SELECT COALESCE(MAX(d.KEPU), 0) + 1 AS Sledeci FROM {0} d JOIN {0} r USING(idMagacin) WHERE r.`id{1}` = ?id) s"
                    + " SET t.Status = t.Status OR ?zakljucan, t.Placeno = t.Placeno OR ?placeno, t.KEPU = IF(?uKEPU AND COALESCE(t.KEPU, 0) = 0, s.Sledeci, t.KEPU) WHERE t.`id{1}` = ?id",
                    t, tabela.Replace("`", "``")), transakcija == null ? veza : transakcija.Connection, transakcija);
                com.Parameters.AddWithValue("?id", id);
                com.Parameters.AddWithValue("?zakljucan", zakljucan);
                com.Parameters.AddWithValue("?placeno", placeno);
                com.Parameters.AddWithValue("?uKEPU", uKEPU);
                if (transakcija == null)
                    veza.Open();
                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The program's packed files (a register's backup, an exchange file) are gzip streams.
        /// </summary>
        public static class KompresijaDatoteke
        {
            /// <summary>
            /// Unpacks datoteka into a new temporary file and returns its path; the caller deletes
            /// it. A file that is not packed so throws, and leaves nothing behind.
            /// </summary>
            public static string CitanjeIDekompresijaZIPa(string datoteka)
            {
                string raspakovana = System.IO.Path.GetTempFileName();
                try
                {
                    using (System.IO.FileStream ulaz = System.IO.File.OpenRead(datoteka))
                    using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(ulaz, System.IO.Compression.CompressionMode.Decompress))
                    using (System.IO.FileStream izlaz = System.IO.File.Create(raspakovana))
                        gzip.CopyTo(izlaz);
                    return raspakovana;
                }
                catch
                {
                    System.IO.File.Delete(raspakovana);
                    throw;
                }
            }
        }
    }
}
