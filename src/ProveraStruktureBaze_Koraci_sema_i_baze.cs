/*
 * Brings the shared norrevex_schema database and the firm databases up to the current structure,
 * one versioned step at a time. Each step hands a builder to IzvrsiKorak or
 * IzvrsiKorakNorrevexSchema. For one database, the builder reads information_schema and returns
 * SQL only for what is missing or out of shape; otherwise it returns null or an empty string.
 * IzvrsiKorakNaBazama opens the shared conn, builds and runs each non-empty script, logs each
 * failure with its database and goes on, and closes the connection at the end. The builders query
 * conn while they assemble text, so they work only inside a step, while the connection is open.
 * Fragments are joined with +, and a null fragment adds nothing, so any mix of needed and
 * satisfied changes yields just the needed SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        /// <summary>
        /// The name is bound as a parameter in information_schema queries and quoted into generated
        /// SQL. Several literal statements below spell `norrevex_schema` directly, so they do not
        /// follow this constant.
        /// </summary>
        private const string NAZIV_NORREVEX_SEME = "norrevex_schema";

        #region Pomocne funkcije

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, as MySQL requires. For
        /// example, a`b becomes `a``b`. Names with spaces, such as Kontrolni broj, need this
        /// quoting too.
        /// </summary>
        private static string ImeUNavodnicima(string ime)
        {
            return "`" + ime.Replace("`", "``") + "`";
        }

        /// <summary>
        /// The first column of every row of upit; vrednosti are bound as ?p0, ?p1, ... The
        /// connection must be open.
        /// </summary>
        private List<string> ProcitajListu(string upit, params object[] vrednosti)
        {
            // Parameter names are made from the position in vrednosti, so the first value is ?p0,
            // the second ?p1, and so on. The query text must use the same numbering.
            List<string> lista = new List<string>();
            MySqlCommand com = new MySqlCommand(upit, conn);
            for (int i = 0; i < vrednosti.Length; i++)
                com.Parameters.AddWithValue("?p" + i, vrednosti[i]);
            // The using block closes the reader before returning. The connector allows only one
            // open reader per connection, and callers run more commands on conn right after this.
            using (MySqlDataReader rdr = com.ExecuteReader())
                while (rdr.Read())
                    lista.Add(rdr.GetString(0));
            return lista;
        }

        /// <summary>
        /// True when the column exists and its information_schema.COLUMNS row satisfies uslov.
        /// </summary>
        private bool KolonaIspunjava(string baza, string tabela, string kolona, string uslov)
        {
            // uslov is pasted into the SQL, not bound, so it is a predicate over COLUMNS fields
            // such as CHARACTER_MAXIMUM_LENGTH or IS_NULLABLE. The parentheses keep an OR inside
            // it, for example "IS_NULLABLE = 'YES' OR COLUMN_DEFAULT IS NULL", from escaping the
            // AND chain. A missing table or column returns no row, so the result is false.
            return ProcitajListu("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = ?p0 AND TABLE_NAME = ?p1 AND COLUMN_NAME = ?p2 AND (" + uslov + ")", baza, tabela, kolona).Count > 0;
        }

        /// <summary>
        /// STATISTICS has one row per column of an index, so a composite index returns several
        /// rows; Count &gt; 0 covers that. Only the index name is compared, not its columns.
        /// </summary>
        private bool PostojiIndeksTabele(string baza, string tabela, string indeks)
        {
            return ProcitajListu("SELECT INDEX_NAME FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = ?p0 AND TABLE_NAME = ?p1 AND INDEX_NAME = ?p2", baza, tabela, indeks).Count > 0;
        }

        /// <summary>
        /// A missing table counts as not empty, so callers never try to fill a table that does not
        /// exist.
        /// </summary>
        private bool PraznaTabela(string baza, string tabela)
        {
            // EXISTS yields 0 or 1, so 0 means there is no row at all. The names are pasted into
            // the SQL, which is why they are quoted.
            return PostojiTabela(baza, tabela)
                && Convert.ToInt32(new MySqlCommand("SELECT EXISTS (SELECT 1 FROM " + ImeUNavodnicima(baza) + "." + ImeUNavodnicima(tabela) + ")", conn).ExecuteScalar()) == 0;
        }

        /// <summary>
        /// ADD COLUMN for a column the table lacks, followed by posle ({0} = the quoted database).
        /// An existing column gives null, and so does a missing table, whose own creation step
        /// brings the column.
        /// </summary>
        private string SkriptKolone(string baza, string tabela, string kolona, string definicija, string posle = null)
        {
            // This check makes the step repeatable: a second run finds the column and adds
            // nothing.
            if (!PostojiTabela(baza, tabela) || PostojiKolona(baza, tabela, kolona))
                return null;
            // posle is a format string whose {0} becomes the quoted database. For the database
            // firma1, "UPDATE {0}.`zaglavlje` SET idMagacin2 = idMagacin;" becomes "UPDATE
            // `firma1`.`zaglavlje` ...". It is appended after the ADD COLUMN, so the new column
            // already exists when it runs. Because string.Format is used, any literal brace in
            // posle must be doubled.
            return "ALTER TABLE " + ImeUNavodnicima(baza) + "." + ImeUNavodnicima(tabela) + " ADD COLUMN " + ImeUNavodnicima(kolona) + " " + definicija + ";\r\n"
                + (posle == null ? string.Empty : string.Format(posle, ImeUNavodnicima(baza)) + "\r\n");
        }

        /// <summary>
        /// SkriptKolone for each (table, column, definition) triple.
        /// </summary>
        private string SkriptKolona(string baza, params string[] trojke)
        {
            StringBuilder sb = new StringBuilder();
            // The loop walks the array in groups of three and stops before an incomplete group.
            // With 7 strings, i = 0 and i = 3 are handled; at i = 6, the check 8 < 7 fails, so the
            // seventh string is ignored.
            for (int i = 0; i + 2 < trojke.Length; i += 3)
                sb.Append(SkriptKolone(baza, trojke[i], trojke[i + 1], trojke[i + 2]));
            // If every column exists, the result is an empty string, and IzvrsiKorakNaBazama
            // treats that as nothing to do.
            return sb.ToString();
        }

        /// <summary>
        /// MODIFY COLUMN to definicija when the column satisfies uslov (see KolonaIspunjava),
        /// preceded by pre ({0} = the quoted database); otherwise null.
        /// </summary>
        private string SkriptIzmeneKolone(string baza, string tabela, string kolona, string definicija, string uslov, string pre = null)
        {
            // A missing table or column also gives false here, so there is never a MODIFY for a
            // column that is not there.
            if (!KolonaIspunjava(baza, tabela, kolona, uslov))
                return null;
            // pre runs before the MODIFY. The callers use it to turn NULL Konto values into ?p0,
            // so the existing rows do not clash with the new NOT NULL definition.
            return (pre == null ? string.Empty : string.Format(pre, ImeUNavodnicima(baza)) + "\r\n")
                + "ALTER TABLE " + ImeUNavodnicima(baza) + "." + ImeUNavodnicima(tabela) + " MODIFY COLUMN " + ImeUNavodnicima(kolona) + " " + definicija + ";\r\n";
        }

        /// <summary>
        /// kolone is pasted raw into the key definition, so the caller quotes the column names
        /// itself, for example "`idKorisnik`". The result is a plain, non-unique key.
        /// </summary>
        private string SkriptIndeksa(string baza, string tabela, string indeks, string kolone)
        {
            if (!PostojiTabela(baza, tabela) || PostojiIndeksTabele(baza, tabela, indeks))
                return null;
            return "ALTER TABLE " + ImeUNavodnicima(baza) + "." + ImeUNavodnicima(tabela) + " ADD KEY " + ImeUNavodnicima(indeks) + " (" + kolone + ");\r\n";
        }

        /// <summary>
        /// A creation fragment of SkriptNoveIDemoBaze for a table the database lacks. A few
        /// fragments have statements without the {0} prefix (strTipRobe, strObracunskeJedinice),
        /// so the script first switches to the database.
        /// </summary>
        private string SkriptTabele(string baza, string tabela, string fragment)
        {
            // A null result from KreirajTabeluK2 means no creation is needed, and then this method
            // also returns null.
            string skript = KreirajTabeluK2(baza, tabela, fragment);
            // The trailing line break keeps this fragment separate from the next one it is joined
            // with. The USE stays in effect on the session for the statements that follow it in
            // the same script.
            return skript == null ? null : "USE " + ImeUNavodnicima(baza) + ";\r\n" + skript + "\r\n";
        }

        /// <summary>
        /// Wraps a script in the foreign key switches of strNovaBaza; an empty script stays null.
        /// </summary>
        private static string BezProvereKljuceva(string skript)
        {
            // Returning null instead of the bare switches keeps an empty step empty. The switches
            // alone would be non-empty text, and they would be logged and run every time.
            if (string.IsNullOrEmpty(skript))
                return null;
            // The fragments from the script builders end in a line break, so the closing switch
            // starts on its own line.
            return SkriptNoveIDemoBaze.iskljuci_kljuceve + "\r\n" + skript + SkriptNoveIDemoBaze.ukljuci_kljuceve + "\r\n";
        }

        /// <summary>
        /// The body of IzvrsiKorak for any set of databases, with values: vrednosti are bound as
        /// ?p0, ?p1, ... A script without values goes through MySqlScript, so it may hold
        /// DELIMITER blocks. Foreign key checks are switched back on after a script that touches
        /// them, also when it fails halfway, so the pooled session does not keep them off.
        /// </summary>
        private bool IzvrsiKorakNaBazama(bool preskoci, string opis, Func<IEnumerable<string>> baze, Func<string, string> skript, object[] vrednosti)
        {
            // preskoci true means the step has already been applied. It returns success without
            // opening the connection or logging.
            if (preskoci)
                return true;
            // This becomes false when any database or the setup fails. The loop still goes on to
            // the remaining databases.
            bool vratiTrue = true;
            try
            {
                // The connection is opened before baze() and the builders are called, because both
                // may read information_schema through conn.
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                foreach (string baza in baze())
                {
                    string tekst = null;
                    try
                    {
                        // The script is built inside the try, so a failing information_schema
                        // query is logged for that database just like a failed execution.
                        tekst = skript(baza);
                        // With no text, the database is skipped: there is no Zabelezi call, no
                        // execution and no error.
                        if (string.IsNullOrEmpty(tekst))
                            continue;
                        Zabelezi(opis, baza);
                        // Without values, MySqlScript splits the text and runs the statements one
                        // by one. With values, the whole text goes out as one MySqlCommand, and
                        // every ?pN in every statement is bound from the same array.
                        // ProveriDuzinuKonta relies on this, sending an UPDATE and several ALTER
                        // statements as one command.
                        if (vrednosti.Length == 0)
                            new MySqlScript(conn, tekst).Execute();
                        else
                        {
                            MySqlCommand com = new MySqlCommand(tekst, conn);
                            for (int i = 0; i < vrednosti.Length; i++)
                                com.Parameters.AddWithValue("?p" + i, vrednosti[i]);
                            com.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with the step description and the database name,
                        // and the loop moves on to the next database.
                        vratiTrue = false;
                        ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma, opis + " - " + baza);
                    }
                    finally
                    {
                        // The test looks at the script text, not at success, so a script that
                        // fails partway still has its checks switched back on. tekst stays null
                        // when the builder itself threw, and then there is no reset. An exception
                        // thrown here reaches the outer catch, which ends the loop for the
                        // remaining databases.
                        if (tekst != null && tekst.IndexOf("foreign_key_checks", StringComparison.OrdinalIgnoreCase) >= 0 && conn.State == ConnectionState.Open)
                            new MySqlCommand(SkriptNoveIDemoBaze.ukljuci_kljuceve, conn).ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures outside the per-database try, such as opening the
                // connection or enumerating baze().
                vratiTrue = false;
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma, opis);
            }
            finally
            {
                // The connection is closed in every case, so each step starts closed and opens it
                // again itself.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            return vratiTrue;
        }

        /// <summary>
        /// A step on norrevex_schema alone, gated by the version of the shared schema.
        /// </summary>
        private bool IzvrsiKorakNorrevexSchema(decimal Verzija_promene, string opis, Func<string> skript, params object[] vrednosti)
        {
            // The step is skipped when its version is positive and the stored schema version has
            // reached it. For example, a stored version of 2.15 skips a 2.10 step. A version of 0
            // or less is never skipped, so that step runs each time and depends on its builder
            // returning nothing when there is no work. The database argument is ignored, because
            // each builder names norrevex_schema itself.
            return IzvrsiKorakNaBazama(Verzija_promene > 0.0m && Verzija_iz_baze_norrevex_schema >= Verzija_promene, opis,
                () => new[] { NAZIV_NORREVEX_SEME }, baza => skript(), vrednosti);
        }

        #endregion

        #region norrevex_schema

        private bool PromeniTabeleUInnoDB(decimal Verzija_promene)
        {
            // Only base tables (not views) whose engine is not InnoDB are converted. When every
            // table is already InnoDB, the text is empty and nothing runs.
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "prebacivanje tabela norrevex_schema u InnoDB", () =>
            {
                StringBuilder sb = new StringBuilder();
                foreach (string tabela in ProcitajListu("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = ?p0 AND TABLE_TYPE = 'BASE TABLE' AND ENGINE <> 'InnoDB'", NAZIV_NORREVEX_SEME))
                    sb.AppendLine("ALTER TABLE " + ImeUNavodnicima(NAZIV_NORREVEX_SEME) + "." + ImeUNavodnicima(tabela) + " ENGINE=InnoDB;");
                return sb.ToString();
            });
        }

        /// <summary>
        /// strNorrevex is written to run again on an existing schema: it creates the missing tables
        /// and renews the routines. Its INSERT, REPLACE and UPDATE statements name columns that
        /// older copies of those tables lack, so these are added first. Lookup tables that are
        /// still empty then get the data of a new schema.
        /// </summary>
        private bool ProveriNorrevexSchemu(decimal Verzija_promene)
        {
            // The ALTERs for the older columns come before strNorrevex in the same script, so its
            // statements find those columns. A table that does not exist yet gets no ALTER;
            // strNorrevex creates it instead. There are no values, so the text goes through
            // MySqlScript.
            bool uspeh = IzvrsiKorakNorrevexSchema(Verzija_promene, "provera seme norrevex_schema", () => SkriptKolona(NAZIV_NORREVEX_SEME,
                    "baze", "SifraOpstine", "VARCHAR(3)",
                    "baze", "idOpstine", "integer unsigned default null",
                    "tip_obracuna", "Redosled", "int default 9999",
                    "tip_obracuna", "eOVP", "int(3) UNSIGNED ZEROFILL default 000",
                    "tip_obracuna", "eOL", "int(2) UNSIGNED ZEROFILL default 00",
                    "tip_obracuna", "eB", "int(1) UNSIGNED ZEROFILL default 0",
                    "opstine", "Kontrolni broj", "varchar(3) default ''",
                    "opstine", "Sifra", "varchar(5) default ''",
                    "opstine", "Iznos", "decimal(18,2) default 0.00",
                    "doprinos_na_teret", "Na teret 2", "varchar(255) default ''")
                + SkriptBazeNorrevexSchema.strNorrevex);

            // This is a separate step run after the first one, so the PraznaTabela checks see the
            // tables that strNorrevex has just created. &= runs it even when the first step
            // failed, and the result is false if either step fails.
            uspeh &= IzvrsiKorakNorrevexSchema(Verzija_promene, "popunjavanje praznih tabela norrevex_schema", () =>
            {
                StringBuilder sb = new StringBuilder();
                // Each lookup table is filled only when it exists and has no row. A table with any
                // data is left untouched.
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "BILANSI")) sb.AppendLine(SkriptBazeNorrevexSchema.cmdNorrevexBilansi);
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "kontniplan")) sb.AppendLine(SkriptBazeNorrevexSchema.cmdNorrevexKontniPlan);
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "BILANSIKONTA")) sb.AppendLine(SkriptBazeNorrevexSchema.cmdNorrevexBilansiKonta);
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "TipPrometa")) sb.AppendLine(SkriptBazeNorrevexSchema.cmdTipPrometa);
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "TipoviDokumenata")) sb.AppendLine(SkriptBazeNorrevexSchema.cmdTipoviDokumenata);
                // UpisiVerziju only updates nova_baza, so it needs a row. NULL versions read as
                // unknown in ProcitajVerziju until UpisiVerziju fills them.
                if (PraznaTabela(NAZIV_NORREVEX_SEME, "nova_baza")) sb.AppendLine("INSERT INTO `norrevex_schema`.nova_baza (Verzija) VALUES (NULL);");
                // cmdNorrevexKontniPlan names its table without the schema.
                return sb.Length == 0 ? null : "USE `norrevex_schema`;\r\n" + sb;
            });
            return uspeh;
        }

        private bool ProveriVrednostKapitala(decimal Verzija_promene)
        {
            // The result is null when firma is missing or already has the column.
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "dodavanje kolone VrednostKapitala u firma", () =>
                SkriptKolone(NAZIV_NORREVEX_SEME, "firma", "VrednostKapitala", "DECIMAL(18,2)"));
        }

        /// <summary>
        /// The temporary database of data exchange (RazmenaPodataka) needs its row in baze, where
        /// its version is written. Vidljiva = 0 keeps it out of the firm lists.
        /// </summary>
        private bool ProveriPostojanjeTabeleBazaTemp(decimal Verzija_promene)
        {
            // The result is null when baze is missing or already holds the bazatemp row. Otherwise
            // it inserts with Vidljiva when that column exists, and without it otherwise. The
            // single value "bazatemp" is bound to ?p0, and ?p0 fills both NazivBaze and
            // NazivFirme.
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "upis baze bazatemp u baze", () =>
                !PostojiTabela(NAZIV_NORREVEX_SEME, "baze") || ProcitajListu("SELECT NazivBaze FROM `norrevex_schema`.baze WHERE NazivBaze = ?p0", "bazatemp").Count > 0 ? null
                : PostojiKolona(NAZIV_NORREVEX_SEME, "baze", "Vidljiva") ? "INSERT INTO `norrevex_schema`.baze (NazivBaze, NazivFirme, Vidljiva) VALUES (?p0, ?p0, 0);"
                : "INSERT INTO `norrevex_schema`.baze (NazivBaze, NazivFirme) VALUES (?p0, ?p0);", "bazatemp");
        }

        /// <summary>
        /// Columns of the older norrevex_schema tables that CREATE TABLE IF NOT EXISTS does not
        /// add to a table that already exists. The columns of later features have their own steps.
        /// </summary>
        private bool IzmeneUNorrevexSchema(decimal Verzija_promene)
        {
            // Each column is added only to a table that exists and still lacks it, in the order
            // listed. If nothing is missing, the script is empty and the step is skipped.
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "dodavanje kolona u norrevex_schema", () => SkriptKolona(NAZIV_NORREVEX_SEME,
                "nova_baza", "Verzija_norrevex_schema", "VARCHAR(10) DEFAULT ''",
                "baze", "Vidljiva", "TINYINT(1) DEFAULT 1",
                "baze", "PDV", "TINYINT(1) DEFAULT 1",
                "baze", "MesecniPDV", "INTEGER(2) DEFAULT 1",
                "baze", "Verzija", "VARCHAR(10) DEFAULT ''",
                "korisnici", "Prava", "INTEGER DEFAULT 2",
                "korisnici", "BrojLicneKarte", "VARCHAR(12) DEFAULT ''",
                "korisnici", "JMBG", "VARCHAR(13) DEFAULT ''",
                "korisnici", "ImePrezimeZaStampu", "VARCHAR(50) DEFAULT ''",
                "firma", "PDVObveznik", "TINYINT(1) DEFAULT 1",
                "firma", "MesecniPDV", "INTEGER(2) DEFAULT 1",
                "firma", "PostanskiBroj", "VARCHAR(5) DEFAULT ' '",
                "firma", "Drzava", "VARCHAR(70) DEFAULT ' '",
                "firma", "APR", "VARCHAR(50) DEFAULT ' '",
                "firma", "EPPDV", "VARCHAR(50) DEFAULT ' '",
                "firma", "IBAN", "VARCHAR(50) DEFAULT ' '",
                "firma", "Telefon", "VARCHAR(50) DEFAULT ' '",
                "firma", "Fax", "VARCHAR(50) DEFAULT ' '",
                "firma", "Email", "VARCHAR(100) DEFAULT ' '",
                "firma", "web", "VARCHAR(100) DEFAULT ' '",
                "firma_2", "Kontrolni_broj", "VARCHAR(45)",
                "kontniplan", "PoslovniPartner", "TINYINT(1) DEFAULT 0",
                "TipPrometa", "Opis", "CHAR(1) COLLATE utf8_unicode_ci NOT NULL DEFAULT ''",
                "TipPrometa", "Redosled", "INTEGER(10) UNSIGNED DEFAULT 0",
                "Virmani", "Naziv banke duznika", "VARCHAR(200) DEFAULT ''",
                "Virmani", "Mesto banke duznika", "VARCHAR(200) DEFAULT ''",
                "Virmani", "Naziv banke poverioca", "VARCHAR(200) DEFAULT ''",
                "Virmani", "Mesto banke poverioca", "VARCHAR(200) DEFAULT ''"));
        }

        /// <summary>
        /// Stored print layouts are dropped so the program's current layouts are used again.
        /// </summary>
        private bool IsprazniNorrevexSchemaStampa(decimal Verzija_promene)
        {
            // A missing or already empty table gives null, so an empty stampa does not produce a
            // logged step on every run.
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "brisanje sadrzaja tabele stampa", () =>
                !PostojiTabela(NAZIV_NORREVEX_SEME, "stampa") || PraznaTabela(NAZIV_NORREVEX_SEME, "stampa") ? null : "DELETE FROM `norrevex_schema`.`stampa`;");
        }

        private bool ProveriKolonuGodinaPoslovanja(decimal Verzija_promene)
        {
            return IzvrsiKorakNorrevexSchema(Verzija_promene, "dodavanje kolone GodinaPoslovanja u baze", () =>
                SkriptKolone(NAZIV_NORREVEX_SEME, "baze", "GodinaPoslovanja", "CHAR(4) DEFAULT ''"));
        }

        #endregion

        #region Baze firmi

        /// <summary>
        /// Documents so far had one warehouse, so the second one is the same.
        /// </summary>
        private bool ProveriIDMagacin2(decimal Verzija_promene)
        {
            // When an INT NOT NULL column without a default is added, MySQL fills the existing
            // rows with 0. The UPDATE that follows then copies idMagacin into the new column.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idMagacin2 u zaglavlje", baza =>
                SkriptKolone(baza, "zaglavlje", "idMagacin2", "INT UNSIGNED NOT NULL", "UPDATE {0}.`zaglavlje` SET idMagacin2 = idMagacin;"));
        }

        private bool ProveriMaloprodajnuCenu(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone MaloprodajnaCena u roba", baza =>
                SkriptKolone(baza, "roba", "MaloprodajnaCena", "DECIMAL(18,2) DEFAULT 0.00"));
        }

        /// <summary>
        /// Existing goods go to the first warehouse.
        /// </summary>
        private bool ProveriMagacinRoba(decimal Verzija_promene)
        {
            // MIN over an empty magacin is NULL, and the column is NOT NULL, so COALESCE falls
            // back to 0. With warehouses 3 and 5, every row gets 3.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Magacin u roba", baza =>
                SkriptKolone(baza, "roba", "Magacin", "INTEGER(10) UNSIGNED NOT NULL", "UPDATE {0}.`roba` SET Magacin = COALESCE((SELECT MIN(idMagacin) FROM {0}.`magacin`), 0);"));
        }

        private bool ProveriSifru2RobeUStavkama(decimal Verzija_promene)
        {
            // Like idMagacin2, the new column first holds 0 and is then set to the existing
            // idRoba.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idRoba2 u stavke", baza =>
                SkriptKolone(baza, "stavke", "idRoba2", "INTEGER(10) UNSIGNED NOT NULL", "UPDATE {0}.`stavke` SET idRoba2 = idRoba;"));
        }

        private bool ProveriIDObracunskeJedinice(decimal Verzija_promene)
        {
            // The table fragment comes before the ADD COLUMN, and both run inside one window with
            // foreign key checks off. If both fragments are null, the join is an empty string,
            // which BezProvereKljuceva turns back into null.
            return IzvrsiKorak(Verzija_promene, "dodavanje obracunskih jedinica", baza => BezProvereKljuceva(
                SkriptTabele(baza, "ObracunskeJedinice", SkriptNoveIDemoBaze.strObracunskeJedinice)
                + SkriptKolone(baza, "zaglavlje", "idObracunskeJedinice", "INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL")));
        }

        private bool ProveriKolonuObveznikPDV(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone ObveznikPDV u poslovnipartner", baza =>
                SkriptKolone(baza, "poslovnipartner", "ObveznikPDV", "TINYINT(1) DEFAULT 1"));
        }

        private bool ProveriRobuStaruSifru(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone StaraSifra u roba", baza =>
                SkriptKolone(baza, "roba", "StaraSifra", "VARCHAR(20) DEFAULT ''"));
        }

        private bool ProveriTipRobe(decimal Verzija_promene)
        {
            // This uses the same pattern as ObracunskeJedinice: the table is created if missing
            // and the column added if missing, inside one window with foreign key checks off.
            return IzvrsiKorak(Verzija_promene, "dodavanje tipova robe", baza => BezProvereKljuceva(
                SkriptTabele(baza, "TipRobe", SkriptNoveIDemoBaze.strTipRobe)
                + SkriptKolone(baza, "roba", "idTipRobe", "INTEGER(10) UNSIGNED DEFAULT 1")));
        }

        /// <summary>
        /// The supplier of the goods; 4 is the empty partner.
        /// </summary>
        private bool ProveriDobavljaca(decimal Verzija_promene)
        {
            // The builder receives each database name in turn and adds the column only where roba
            // exists and lacks it.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idPoslovniPartner u roba", baza =>
                SkriptKolone(baza, "roba", "idPoslovniPartner", "INTEGER(10) UNSIGNED DEFAULT 4"));
        }

        private bool ProveriKataloskiBroj(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone KataloskiBroj u roba", baza =>
                SkriptKolone(baza, "roba", "KataloskiBroj", "VARCHAR(30) DEFAULT ''"));
        }

        private bool ProveriTabeluKontiranjeDokumenata(decimal Verzija_promene)
        {
            // The creation runs with foreign key checks off.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele KontiranjeDokumenata", baza =>
                BezProvereKljuceva(SkriptTabele(baza, "KontiranjeDokumenata", SkriptNoveIDemoBaze.strKontiranjeDokumenata)));
        }

        private bool ProveriKolonuIDMagacin2KontiranjeDokumenata(decimal Verzija_promene)
        {
            // The new column is filled from idMagacin, as in zaglavlje.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idMagacin2 u KontiranjeDokumenata", baza =>
                SkriptKolone(baza, "KontiranjeDokumenata", "idMagacin2", "INTEGER(10) UNSIGNED NOT NULL", "UPDATE {0}.`KontiranjeDokumenata` SET idMagacin2 = idMagacin;"));
        }

        private bool ProveriTabeluPrenosUFinansijsko(decimal Verzija_promene)
        {
            // Unlike the other table creations here, this one is not wrapped in the foreign key
            // switches.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele PrenosUFinansijsko", baza =>
                SkriptTabele(baza, "PrenosUFinansijsko", SkriptNoveIDemoBaze.strPrenosUFinansijsko));
        }

        /// <summary>
        /// The work order of a warehouse, which goes with its postings to PrenosUFinansijsko.
        /// </summary>
        private bool ProveriRadniNalog(decimal Verzija_promene)
        {
            // Each table is checked on its own, so one may get the column while the other already
            // has it.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone RadniNalog u magacin i PrenosUFinansijsko", baza => SkriptKolona(baza,
                "magacin", "RadniNalog", "VARCHAR(15) DEFAULT ''",
                "PrenosUFinansijsko", "RadniNalog", "VARCHAR(15) DEFAULT ''"));
        }

        /// <summary>
        /// Account columns shorter than 12 characters are widened. KontniPlan.Konto refers to
        /// Analitike.Konto, so foreign key checks are off while both change.
        /// </summary>
        private bool ProveriDuzinuKonta(decimal Verzija_promene)
        {
            // The condition matches only columns shorter than 12, so wider columns are never
            // shortened. VARCHAR(10) is widened; VARCHAR(15) is left as it is.
            const string kraca = "CHARACTER_MAXIMUM_LENGTH < 12";
            // The trailing string.Empty is bound to ?p0, so the UPDATE sets NULL Konto to an empty
            // string. Because there is a value, the whole batch goes through one MySqlCommand.
            // Each column fragment appears only when that column is short.
            return IzvrsiKorak(Verzija_promene, "produzenje kolona Konto na 12 znakova", baza => BezProvereKljuceva(
                SkriptIzmeneKolone(baza, "Analitike", "Konto", "VARCHAR(12) COLLATE utf8_unicode_ci NOT NULL", kraca)
                + SkriptIzmeneKolone(baza, "KontniPlan", "Konto", "VARCHAR(12) COLLATE utf8_unicode_ci NOT NULL", kraca)
                + SkriptIzmeneKolone(baza, "promene", "Konto", "VARCHAR(12) COLLATE utf8_unicode_ci NOT NULL DEFAULT ''", kraca, "UPDATE {0}.`promene` SET Konto = ?p0 WHERE Konto IS NULL;")
                + SkriptIzmeneKolone(baza, "PrenosUFinansijsko", "Konto", "VARCHAR(12) NOT NULL", kraca)
                + SkriptIzmeneKolone(baza, "ObracunskeJedinice", "Konto", "VARCHAR(12)", kraca)), string.Empty);
        }

        private bool ProveriKolonuPoljoprivrednik(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Poljoprivrednik u poslovnipartner", baza =>
                SkriptKolone(baza, "poslovnipartner", "Poljoprivrednik", "TINYINT(1) DEFAULT 0"));
        }

        private bool ProveriKolonuNaknadaZaUvozBezPDV(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone NaknadaZaUvozBezPDV u KPR", baza =>
                SkriptKolone(baza, "KPR", "NaknadaZaUvozBezPDV", "DECIMAL(18,2)"));
        }

        private bool ProveriKolonuOdobrenRabat(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone OdobrenRabat u poslovnipartner", baza =>
                SkriptKolone(baza, "poslovnipartner", "OdobrenRabat", "DECIMAL(18,2) DEFAULT 0.00"));
        }

        private bool ProveriKolonuAktivniTekuciRacun(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone AktivniTekuciRacun u tekuciracun", baza =>
                SkriptKolone(baza, "tekuciracun", "AktivniTekuciRacun", "TINYINT(1) DEFAULT 0"));
        }

        private bool ProveriKolonuZaduzenje(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona Zaduzenje i Razduzenje u poslovnipartner", baza => SkriptKolona(baza,
                "poslovnipartner", "Zaduzenje", "DECIMAL(18,2) DEFAULT 0.00",
                "poslovnipartner", "Razduzenje", "DECIMAL(18,2) DEFAULT 0.00"));
        }

        private bool ProveriKolonuRadniNalog(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone RadniNalog u promene", baza =>
                SkriptKolone(baza, "promene", "RadniNalog", "VARCHAR(18)"));
        }

        /// <summary>
        /// promene has no foreign keys any more; any left from older versions are dropped.
        /// </summary>
        private bool PonistavanjeFKPromene(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "brisanje stranih kljuceva tabele promene", baza =>
            {
                StringBuilder sb = new StringBuilder();
                // Every FOREIGN KEY constraint left on promene is listed by name and dropped. With
                // none left, the text is empty and nothing runs.
                foreach (string kljuc in ProcitajListu("SELECT CONSTRAINT_NAME FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA = ?p0 AND TABLE_NAME = ?p1 AND CONSTRAINT_TYPE = 'FOREIGN KEY'", baza, "promene"))
                    sb.AppendLine("ALTER TABLE " + ImeUNavodnicima(baza) + ".`promene` DROP FOREIGN KEY " + ImeUNavodnicima(kljuc) + ";");
                return sb.ToString();
            });
        }

        /// <summary>
        /// The database and every table with a table or column collation other than
        /// utf8_unicode_ci (utf8mb3_unicode_ci is the same on newer servers) are converted.
        /// </summary>
        private bool PromeniUUTF8(decimal Verzija_promene)
        {
            // Both names are accepted, so a server that reports utf8mb3_unicode_ci does not
            // trigger a conversion on every run.
            const string utf8 = "('utf8_unicode_ci', 'utf8mb3_unicode_ci')";
            return IzvrsiKorak(Verzija_promene, "prebacivanje u utf8", baza =>
            {
                StringBuilder sb = new StringBuilder();
                // This checks the database's default collation, which applies to tables created
                // later.
                if (ProcitajListu("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = ?p0 AND DEFAULT_COLLATION_NAME NOT IN " + utf8, baza).Count > 0)
                    sb.AppendLine("ALTER DATABASE " + ImeUNavodnicima(baza) + " CHARACTER SET utf8 COLLATE utf8_unicode_ci;");
                // A table qualifies when its own collation or any column's collation is outside
                // the list. COLLATION_NAME is NULL for non-text columns, and NULL NOT IN (...) is
                // not true, so numeric columns never qualify a table.
                foreach (string tabela in ProcitajListu(@"SELECT T.TABLE_NAME FROM information_schema.TABLES T WHERE T.TABLE_SCHEMA = ?p0 AND T.TABLE_TYPE = 'BASE TABLE' AND
                                                            (T.TABLE_COLLATION NOT IN " + utf8 + @" OR EXISTS (SELECT 1 FROM information_schema.COLUMNS C
                                                                 WHERE C.TABLE_SCHEMA = T.TABLE_SCHEMA AND C.TABLE_NAME = T.TABLE_NAME AND C.COLLATION_NAME NOT IN " + utf8 + "))", baza))
                    sb.AppendLine("ALTER TABLE " + ImeUNavodnicima(baza) + "." + ImeUNavodnicima(tabela) + " CONVERT TO CHARACTER SET utf8 COLLATE utf8_unicode_ci;");
                // CONVERT TO rewrites the table, so it runs with foreign key checks off. An empty
                // list becomes null.
                return BezProvereKljuceva(sb.ToString());
            });
        }

        private bool ProveriIDKorisniciUZaglavlju(decimal Verzija_promene)
        {
            // Both fragments are built before either runs. On a database that already has the
            // column but lacks the index, only the index is added.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idKorisnik u zaglavlje", baza =>
                SkriptKolone(baza, "zaglavlje", "idKorisnik", "INTEGER(10) UNSIGNED DEFAULT NULL")
                + SkriptIndeksa(baza, "zaglavlje", "PoKorisniku", "`idKorisnik`"));
        }

        private bool ProveriKolonuProdajnaVrednostIPDV(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona ProdajnaVrednost i IznosPDV u stavke", baza => SkriptKolona(baza,
                "stavke", "ProdajnaVrednost", "decimal(18,2) default '0.00'",
                "stavke", "IznosPDV", "decimal(18,2) default '0.00'"));
        }

        private bool ProveriKolonuProdajnaVrednostBezPDV(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone ProdajnaVrednostBezPDV u stavke", baza =>
                SkriptKolone(baza, "stavke", "ProdajnaVrednostBezPDV", "decimal(18,2) default '0.00'"));
        }

        private bool ProveriKolonuKontniPlanRacun(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona Racun i DoznakaRacun u KontniPlan", baza => SkriptKolona(baza,
                "KontniPlan", "Racun", "VARCHAR(30) COLLATE utf8_unicode_ci DEFAULT ''",
                "KontniPlan", "DoznakaRacun", "VARCHAR(200) COLLATE utf8_unicode_ci DEFAULT ''"));
        }

        private bool ProveriKolonuTipPrometa(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idTipPrometa u zaglavlje", baza =>
                SkriptKolone(baza, "zaglavlje", "idTipPrometa", "INTEGER(10) UNSIGNED NOT NULL DEFAULT 1"));
        }

        /// <summary>
        /// idZaglavlje must be INT UNSIGNED wherever it is kept, as the keys of stavke require. The
        /// key of zaglavlje changes together with stavke, so foreign key checks are off.
        /// </summary>
        private bool IspraviKolonuidZaglavlje(decimal Verzija_promene)
        {
            // This matches any column whose type is not int or lacks unsigned. int(11) or
            // bigint(20) match; int(10) unsigned does not.
            const string nijeUnsignedInt = "DATA_TYPE <> 'int' OR COLUMN_TYPE NOT LIKE '%unsigned%'";
            // All four columns change in one window with foreign key checks off, so the key of
            // zaglavlje and the columns that refer to it never disagree while checks are on.
            // Missing tables or columns add nothing.
            return IzvrsiKorak(Verzija_promene, "ispravka kolone idZaglavlje", baza => BezProvereKljuceva(
                SkriptIzmeneKolone(baza, "zaglavlje", "idZaglavlje", "int(10) unsigned NOT NULL auto_increment", nijeUnsignedInt)
                + SkriptIzmeneKolone(baza, "stavke", "idZaglavlje", "int(10) unsigned NOT NULL", nijeUnsignedInt)
                + SkriptIzmeneKolone(baza, "temp", "idZaglavlje", "int(10) unsigned NOT NULL default '0'", nijeUnsignedInt)
                + SkriptIzmeneKolone(baza, "PrenosUFinansijsko", "idZaglavlje", "INTEGER(10) UNSIGNED NOT NULL", nijeUnsignedInt)));
        }

        private bool ProveriKolonuInoPartner(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone InoPartner u poslovnipartner", baza =>
                SkriptKolone(baza, "poslovnipartner", "InoPartner", "TINYINT(1) NOT NULL DEFAULT 0"));
        }

        /// <summary>
        /// Opis is the zaglavlje letter of the document; existing rows get it from their
        /// idDokumenta through norrevex_schema.TipoviDokumenata.
        /// </summary>
        private bool ProveriKolonuOpisUKontiranje(decimal Verzija_promene)
        {
            // The backfill is chosen when the script is built. Without TipoviDokumenata, the
            // column is added with '' and nothing fills it. Rows whose idDokumenta has no match
            // also keep ''.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Opis u KontiranjeDokumenata", baza =>
                SkriptKolone(baza, "KontiranjeDokumenata", "Opis", "CHAR(1) NOT NULL DEFAULT ''",
                    PostojiTabela(NAZIV_NORREVEX_SEME, "TipoviDokumenata")
                    ? "UPDATE {0}.`KontiranjeDokumenata` kd JOIN `norrevex_schema`.`TipoviDokumenata` t ON t.IdDokumenta = kd.idDokumenta SET kd.Opis = t.OpisIzZaglavlje;"
                    : null));
        }

        private bool ProveriKolonuValutaDugujePotrazuje(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona za valutu u promene", baza => SkriptKolona(baza,
                "promene", "ValutaDuguje", "DECIMAL(18,2) DEFAULT 0.00",
                "promene", "ValutaPotrazuje", "DECIMAL(18,2) DEFAULT 0.00",
                "promene", "KursValute", "DECIMAL(18,2) DEFAULT 1.00"));
        }

        /// <summary>
        /// promene.Konto becomes NOT NULL DEFAULT '' as in the creation script, and the contra
        /// account column is added.
        /// </summary>
        private bool ProveriKolonuKontoUPromeni(decimal Verzija_promene)
        {
            // This matches a Konto that is nullable or has no default. The pre UPDATE, with ?p0
            // bound to string.Empty, replaces NULLs before NOT NULL applies. ProtivKonto is
            // appended in the same batch.
            return IzvrsiKorak(Verzija_promene, "ispravka kolona Konto i ProtivKonto u promene", baza =>
                SkriptIzmeneKolone(baza, "promene", "Konto", "VARCHAR(12) COLLATE utf8_unicode_ci NOT NULL DEFAULT ''", "IS_NULLABLE = 'YES' OR COLUMN_DEFAULT IS NULL",
                    "UPDATE {0}.`promene` SET Konto = ?p0 WHERE Konto IS NULL;")
                + SkriptKolone(baza, "promene", "ProtivKonto", "VARCHAR(12)"), string.Empty);
        }

        /// <summary>
        /// A wholesale calculation (input, 'U', in a warehouse of type 1) takes no posting lines
        /// for received advances; those belong to the outgoing invoice.
        /// </summary>
        private bool IzbaceniKonacniZaPrimljeneAvanseIzVPKalkulacije(decimal Verzija_promene)
        {
            // The filter needs Opis, so a database without it is skipped. ?p0 is "U", and ?p1
            // matches any OpisPromene with "primljen" followed later by "avans". The multi-table
            // DELETE removes only rows of kd.
            return IzvrsiKorak(Verzija_promene, "brisanje kontiranja primljenih avansa iz VP kalkulacije", baza =>
                !PostojiKolona(baza, "KontiranjeDokumenata", "Opis") ? null
                : "DELETE kd FROM " + ImeUNavodnicima(baza) + ".`KontiranjeDokumenata` kd JOIN " + ImeUNavodnicima(baza) + ".`magacin` m ON m.idMagacin = kd.idMagacin WHERE m.Tip = 1 AND kd.Opis = ?p0 AND kd.OpisPromene LIKE ?p1;",
                "U", "%primljen%avans%");
        }

        /// <summary>
        /// idDokumenta follows the document letter, by norrevex_schema.TipoviDokumenata. The
        /// letters differ only in case ('E'/'e', 'Z'/'z'), so they are compared as binary.
        /// </summary>
        private bool AzuriranjeIdDokumentaUKontiranjeDokumenata(decimal Verzija_promene)
        {
            // BINARY compares bytes, so 'E' and 'e' pick different document types. Rows whose Opis
            // is '' (?p0) keep their idDokumenta, and so do rows whose letter has no match.
            return IzvrsiKorak(Verzija_promene, "azuriranje idDokumenta u KontiranjeDokumenata", baza =>
                !PostojiKolona(baza, "KontiranjeDokumenata", "Opis") || !PostojiTabela(NAZIV_NORREVEX_SEME, "TipoviDokumenata") ? null
                : "UPDATE " + ImeUNavodnicima(baza) + ".`KontiranjeDokumenata` kd JOIN `norrevex_schema`.`TipoviDokumenata` t ON BINARY t.OpisIzZaglavlje = BINARY kd.Opis SET kd.idDokumenta = t.IdDokumenta WHERE kd.Opis <> ?p0;",
                string.Empty);
        }

        private bool PromenaPoljoprivrednikSaNULLNaNula(decimal Verzija_promene)
        {
            // The result is null when the column is missing. Otherwise only NULL values change; 0
            // and 1 stay as they are.
            return IzvrsiKorak(Verzija_promene, "Poljoprivrednik sa NULL na 0", baza =>
                !PostojiKolona(baza, "poslovnipartner", "Poljoprivrednik") ? null
                : "UPDATE " + ImeUNavodnicima(baza) + ".`poslovnipartner` SET Poljoprivrednik = 0 WHERE Poljoprivrednik IS NULL;");
        }

        private bool ProveriKolonuRedosled(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Redosled u KontiranjeDokumenata", baza =>
                SkriptKolone(baza, "KontiranjeDokumenata", "Redosled", "INTEGER(3) UNSIGNED NOT NULL DEFAULT 1"));
        }

        private bool ProveriKolonuIdAvansUZaglavljeITabeluStavkeAvansa(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idAvans u zaglavlje i tabele stavkeavansa", baza => BezProvereKljuceva(
                SkriptKolone(baza, "zaglavlje", "idAvans", "INTEGER(10) UNSIGNED NOT NULL DEFAULT 0")
                + SkriptTabele(baza, "stavkeavansa", SkriptNoveIDemoBaze.strStavkeAvansa)));
        }

        private bool ProveriIndeksPoAvansuUZaglavlje(decimal Verzija_promene)
        {
            // The index is built only once the column exists, because a key on a missing column
            // would fail.
            return IzvrsiKorak(Verzija_promene, "dodavanje indeksa PoAvansu u zaglavlje", baza =>
                !PostojiKolona(baza, "zaglavlje", "idAvans") ? null : SkriptIndeksa(baza, "zaglavlje", "PoAvansu", "`idAvans`"));
        }

        private bool ProveriTabeluVezaAvansa(decimal Verzija_promene)
        {
            // The creation runs with foreign key checks off.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele vezaavansa", baza =>
                BezProvereKljuceva(SkriptTabele(baza, "vezaavansa", SkriptNoveIDemoBaze.strVezaAvansa)));
        }

        private bool ProveriKolonuidZaglavlje2UStavkeAvansa(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idZaglavlje2 u stavkeavansa", baza =>
                SkriptKolone(baza, "stavkeavansa", "idZaglavlje2", "INT(10) UNSIGNED NOT NULL DEFAULT 0"));
        }

        /// <summary>
        /// Posting lines with neither an account nor an amount.
        /// </summary>
        private bool IzbrisiPrazneStavkeKnjizenja(decimal Verzija_promene)
        {
            // A line is deleted when Konto is NULL, empty or only spaces (TRIM), and both amounts
            // are zero or NULL. Konto '  ' with Duguje NULL and Potrazuje 0 is deleted; Konto ''
            // with Duguje 5 is kept. ?p0 is bound to string.Empty.
            return IzvrsiKorak(Verzija_promene, "brisanje praznih stavki knjizenja", baza =>
                !PostojiTabela(baza, "promene") ? null
                : "DELETE FROM " + ImeUNavodnicima(baza) + ".`promene` WHERE (Konto IS NULL OR TRIM(Konto) = ?p0) AND COALESCE(Duguje, 0) = 0 AND COALESCE(Potrazuje, 0) = 0;",
                string.Empty);
        }

        private bool ProveriKolonuIdMagacinUKIR(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idMagacin u KIR", baza =>
                SkriptKolone(baza, "KIR", "idMagacin", "INTEGER UNSIGNED NOT NULL DEFAULT 0"));
        }

        /// <summary>
        /// Asks once, not per database. The temporary exchange database gets no question.
        /// </summary>
        private bool PitajZaKorekcijuSalda(decimal Verzija_promene)
        {
            // This is the same gate as IzvrsiKorakNorrevexSchema, but it uses the firm database
            // version Verzija_iz_baze. A version of 0 or less always asks.
            if (Verzija_promene > 0.0m && Verzija_iz_baze >= Verzija_promene)
                return true;
            // In exclusive mode for bazatemp, compared without regard to case, no message is
            // shown.
            if (samoIskljucivuBazu && "bazatemp".Equals(nazivIskljuciveBaze, StringComparison.OrdinalIgnoreCase))
                return true;
            // The message box is modal and has only OK, so the step always returns true.
            MessageBox.Show("Struktura baze je izmenjena.\r\n\r\nProverite salda poslovnih partnera (zaduženje i razduženje) i po potrebi ih ispravite.",
                "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private bool ProveriKolonuPlaceno(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Placeno u zaglavlje", baza =>
                SkriptKolone(baza, "zaglavlje", "Placeno", "TINYINT(1) DEFAULT 0"));
        }

        private bool ProveriTabeluKontrolaKnjizenja(decimal Verzija_promene)
        {
            // The table is created only where it is missing, without the foreign key switches.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele kontrolaknjizenja", baza =>
                SkriptTabele(baza, "kontrolaknjizenja", SkriptNoveIDemoBaze.strKontrolaKnjizenja));
        }

        #endregion
    }
}
