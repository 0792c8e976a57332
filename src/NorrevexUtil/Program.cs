using System;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// The shared helpers' view of the running program. The session values are those of
    /// RMPCSharpMySql.Program, so there is one state.
    /// </summary>
    internal static class Program
    {
        public static string ImeRadnogPrograma
        {
            get { return RMPCSharpMySql.Program.ImeRadnogPrograma; }
        }

        /// <summary>
        /// Numbers as the program stores them in the database: a point for the decimal separator.
        /// </summary>
        public static readonly IFormatProvider FormatiranjeURMP = System.Globalization.CultureInfo.InvariantCulture;

        public static string Server { get { return RMPCSharpMySql.Program.Server; } set { RMPCSharpMySql.Program.Server = value; } }
        public static string Baza { get { return RMPCSharpMySql.Program.Baza; } set { RMPCSharpMySql.Program.Baza = value; } }
        public static string Korisnik { get { return RMPCSharpMySql.Program.Korisnik; } set { RMPCSharpMySql.Program.Korisnik = value; } }
        public static string Sifra { get { return RMPCSharpMySql.Program.Sifra; } set { RMPCSharpMySql.Program.Sifra = value; } }
        public static string Firma { get { return RMPCSharpMySql.Program.Firma; } set { RMPCSharpMySql.Program.Firma = value; } }
        public static int GodinaPoslovanja { get { return RMPCSharpMySql.Program.GodinaPoslovanja; } set { RMPCSharpMySql.Program.GodinaPoslovanja = value; } }
        public static string ConnectionString { get { return RMPCSharpMySql.Program.ConnectionString; } set { RMPCSharpMySql.Program.ConnectionString = value; } }
        public static DateTime DatumKnjizenja { get { return RMPCSharpMySql.Program.DatumKnjizenja; } set { RMPCSharpMySql.Program.DatumKnjizenja = value; } }
        public static Podesavanja.Podesavanja_programa podaciNovo { get { return RMPCSharpMySql.Program.podaciNovo; } }

        /// <summary>
        /// The ways goods are coded (RMPCSharpMySql.Program.TipSifriranja): by the goods' id
        /// (SifraArtikala), else by their old code (StaraSifra).
        /// </summary>
        public static class TipoviSifriranja
        {
            public const long SifraArtikala = 0;
        }

        /// <summary>
        /// The next free number of kolona in tabela that starts with prefiks: prefiks and a
        /// four-digit sequence after the highest one there, prefiks0001 for the first;
        /// "-prekoracenje-" when the sequence is used up.
        /// </summary>
        public static string prviSlobodanBroj(string tabela, string kolona, string prefiks, MySqlConnection conn)
        {
            MySqlCommand komanda = new MySqlCommand(string.Format("SELECT MAX(CAST(SUBSTRING(`{1}`, ?duzina + 1) AS UNSIGNED)) FROM `{0}` WHERE `{1}` LIKE ?prefiks AND LENGTH(`{1}`) = ?duzina + 4",
                tabela.Replace("`", "``"), kolona.Replace("`", "``")), conn);
            komanda.Parameters.AddWithValue("?duzina", prefiks.Length);
            komanda.Parameters.AddWithValue("?prefiks", prefiks + "%");
            try
            {
                conn.Open();
                object najveci = komanda.ExecuteScalar();
                long sledeci = (najveci == null || najveci is DBNull ? 0 : Convert.ToInt64(najveci)) + 1;
                return sledeci > 9999 ? "-prekoracenje-" : prefiks + sledeci.ToString("0000");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Gives the adapter an insert into the table its select reads: each new row is written
        /// with those of its columns that the table has and that hold a value (an empty one takes
        /// the column's default, an empty id a new one), and the id the row gets goes into its
        /// column kolonaId; with izmeneIBrisanje also an update and a delete by the key.
        /// </summary>
        public static void SrediInsertKomandu(ref MySqlDataAdapter adapter, string kolonaId, bool izmeneIBrisanje = false)
        {
            if (izmeneIBrisanje)
            {
                MySqlCommandBuilder builder = new MySqlCommandBuilder(adapter) { ConflictOption = System.Data.ConflictOption.OverwriteChanges };
                adapter.UpdateCommand = (MySqlCommand)builder.GetUpdateCommand().Clone();
                adapter.DeleteCommand = (MySqlCommand)builder.GetDeleteCommand().Clone();
                builder.DataAdapter = null;
            }
            MySqlCommand select = adapter.SelectCommand;
            System.Collections.Generic.List<string> kolone = new System.Collections.Generic.List<string>();
            string tabela = null;
            bool otvori = select.Connection.State == System.Data.ConnectionState.Closed;
            if (otvori)
                select.Connection.Open();
            try
            {
                using (MySqlDataReader r = select.ExecuteReader(System.Data.CommandBehavior.SchemaOnly | System.Data.CommandBehavior.KeyInfo))
                    foreach (System.Data.DataRow kolona in r.GetSchemaTable().Rows)
                    {
                        string izTabele = string.Format("`{0}`.`{1}`", kolona["BaseSchemaName"].ToString().Replace("`", "``"), kolona["BaseTableName"].ToString().Replace("`", "``"));
                        if (kolona["BaseTableName"].ToString().Length > 0 && (tabela ?? (tabela = izTabele)) == izTabele)
                            kolone.Add(kolona["BaseColumnName"].ToString());
                    }
            }
            finally
            {
                if (otvori)
                    select.Connection.Close();
            }
            MySqlCommand insert = adapter.InsertCommand = new MySqlCommand(string.Empty, select.Connection, select.Transaction) { UpdatedRowSource = System.Data.UpdateRowSource.None };
            adapter.RowUpdating += (s, e) =>
            {
                if (e.StatementType != System.Data.StatementType.Insert)
                    return;
                insert.Parameters.Clear();
                System.Text.StringBuilder nazivi = new System.Text.StringBuilder(), vrednosti = new System.Text.StringBuilder();
                foreach (string kolona in kolone)
                {
                    if (!e.Row.Table.Columns.Contains(kolona) || e.Row[kolona] is DBNull)
                        continue;
                    string parametar = "?p" + insert.Parameters.Count;
                    nazivi.Append(nazivi.Length > 0 ? ", `" : "`").Append(kolona.Replace("`", "``")).Append("`");
                    vrednosti.Append(vrednosti.Length > 0 ? ", " : string.Empty).Append(parametar);
                    insert.Parameters.AddWithValue(parametar, e.Row[kolona]);
                }
                insert.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabela, nazivi, vrednosti);
            };
            adapter.RowUpdated += (s, e) =>
            {
                if (e.StatementType == System.Data.StatementType.Insert && e.Status == System.Data.UpdateStatus.Continue
                    && e.Row.Table.Columns.Contains(kolonaId) && e.Row[kolonaId] is DBNull)
                    e.Row[kolonaId] = e.Command.LastInsertedId;
            };
        }

        #region Stampe

        /// <summary>
        /// A user's own layout of a print (the setting "Korisnicki obrasci" lists their names) is
        /// kept in norrevex_schema.stampa: dokument = the report's name, xml = the .rpt file. Writes
        /// it to a new temporary file, which the caller deletes, and returns the path; string.Empty
        /// when no layout of that name can be read (the caller's Load then fails and says so).
        /// </summary>
        public static string IzvuciRPTIzBaze(string imePrograma, string imeRpt, string connStr)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(connStr))
                {
                    conn.Open();
                    MySqlCommand komanda = new MySqlCommand("SELECT xml FROM norrevex_schema.stampa WHERE dokument = ?dokument ORDER BY idDokumenta DESC LIMIT 1", conn);
                    komanda.Parameters.AddWithValue("?dokument", imeRpt);
                    byte[] obrazac = komanda.ExecuteScalar() as byte[];
                    if (obrazac == null || obrazac.Length == 0)
                        return string.Empty;
                    string putanja = System.IO.Path.Combine(System.IO.Path.GetTempPath(), string.Format("{0}_{1}_{2:N}.rpt", imePrograma, imeRpt, Guid.NewGuid()));
                    System.IO.File.WriteAllBytes(putanja, obrazac);
                    return putanja;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.WriteToLog(ex, imePrograma, "Korisnicki obrazac " + imeRpt);
                return string.Empty;
            }
        }

        /// <summary>
        /// The firm's data for the left header of prints, from the session firm's row of
        /// norrevex_schema.baze (RMPCSharpMySql.Program.TabelaPodatkeFirme). Indexes: 0 name,
        /// 1 address, 2 PIB, 3 registration number, 4 taxpayer code, 5 capital (baze keeps none, so
        /// empty), 6 bank accounts, 7 seat, 8 activity code, 18-21 phone, fax, e-mail, web; the
        /// others are empty. Never null.
        /// </summary>
        public static object[] levoPodaciKorisnika
        {
            get
            {
                object[] podaci = new object[22];
                for (int i = 0; i < podaci.Length; i++)
                    podaci[i] = string.Empty;
                if (RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows.Count == 0)
                    return podaci;
                System.Data.DataRow firma = RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows[0];
                string[] kolone = { "NazivFirme", "Adresa", "PIB_JMBG", "MaticniBroj", "SifraPoreskogObveznika", null, "BrojZiroRacuna", "Sediste", "SifraDelatnosti" };
                for (int i = 0; i < kolone.Length; i++)
                    if (kolone[i] != null)
                        podaci[i] = firma[kolone[i]].ToString();
                string[] kontakt = { "Telefon", "Fax", "Email", "web" };
                for (int i = 0; i < kontakt.Length; i++)
                    podaci[18 + i] = firma[kontakt[i]].ToString();
                return podaci;
            }
        }

        /// <summary>
        /// The firm's logo (norrevex_schema.baze.Slika), or null.
        /// </summary>
        public static byte[] levoPodaciKorisnikaLogo
        {
            get
            {
                return RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows.Count == 0 ? null
                    : RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows[0]["Slika"] as byte[];
            }
        }

        private static readonly string[] jedinice = { "", "jedan", "dva", "tri", "četiri", "pet", "šest", "sedam", "osam", "devet",
            "deset", "jedanaest", "dvanaest", "trinaest", "četrnaest", "petnaest", "šesnaest", "sedamnaest", "osamnaest", "devetnaest" };
        private static readonly string[] desetice = { "", "", "dvadeset", "trideset", "četrdeset", "pedeset", "šezdeset", "sedamdeset", "osamdeset", "devedeset" };
        private static readonly string[] stotine = { "", "sto", "dvesta", "trista", "četiristo", "petsto", "šeststo", "sedamsto", "osamsto", "devetsto" };

        /// <summary>
        /// An amount in Serbian words, written together as on payment orders, with the para as
        /// a fraction: 1234.56 gives "hiljadudvestatridesetčetiri i 56/100", -5 "minus pet i 00/100".
        /// </summary>
        public static string BrojUSlovo_bez_slovima(decimal iznos)
        {
            decimal apsolutno = Math.Round(Math.Abs(iznos), 2, MidpointRounding.AwayFromZero);
            long celi = (long)Math.Truncate(apsolutno);
            int para = (int)((apsolutno - celi) * 100);
            string slovima = celi == 0 ? "nula"
                : Grupa(celi / 1000000000 % 1000, "milijarda", "milijarde", "milijardi", true)
                  + Grupa(celi / 1000000 % 1000, "milion", "miliona", "miliona", false)
                  + (celi / 1000 % 1000 == 1 ? "hiljadu" : Grupa(celi / 1000 % 1000, "hiljada", "hiljade", "hiljada", true))
                  + Grupa(celi % 1000, "", "", "", false);
            return (iznos < 0 ? "minus " : string.Empty) + slovima + string.Format(" i {0:00}/100", para);
        }

        /// <summary>
        /// Three digits in words and the unit after them in the form the number takes (1, 2-4,
        /// other); zenski gives the feminine "jedna", "dve" of thousands and billions.
        /// </summary>
        private static string Grupa(long broj, string jedan, string dvaDoCetiri, string ostalo, bool zenski)
        {
            if (broj == 0)
                return string.Empty;
            int desetica = (int)(broj % 100);
            int jedinica = desetica < 20 ? desetica : desetica % 10;
            string reci = stotine[broj / 100] + (desetica < 20 ? string.Empty : desetice[desetica / 10]);
            if (zenski && jedinica == 1)
                reci += "jedna";
            else if (zenski && jedinica == 2)
                reci += "dve";
            else
                reci += jedinice[jedinica];
            if (desetica >= 11 && desetica <= 14)
                return reci + ostalo;
            return reci + (jedinica == 1 ? jedan : jedinica >= 2 && jedinica <= 4 ? dvaDoCetiri : ostalo);
        }
        #endregion

        #region Maloprodaja

        /// <summary>
        /// A retail line's values (its price with VAT) after its column kolona was edited: the
        /// value as typed, or the value without VAT as typed with its VAT added, else the
        /// quantity at the price; the VAT is its rate's share of the value.
        /// </summary>
        public static void RacunajProdajneIznoseMP(System.Windows.Forms.DataGridView grid, int red, string kolona)
        {
            System.Data.DataRowView stavka = grid.Rows[red].DataBoundItem as System.Data.DataRowView;
            if (stavka == null)
                return;
            decimal procenat = RMPCSharpMySql.Program.BezbedanDecimal(stavka["Procenat"]);
            decimal bezPDV = RMPCSharpMySql.Program.BezbedanDecimal(stavka["ProdajnaVrednostBezPDV"]);
            decimal vrednost = kolona == "ProdajnaVrednostBezPDV" ? Math.Round(bezPDV * (100 + procenat) / 100, 2)
                : kolona == "ProdajnaVrednost" ? RMPCSharpMySql.Program.BezbedanDecimal(stavka["ProdajnaVrednost"])
                : Math.Round(RMPCSharpMySql.Program.BezbedanDecimal(stavka["Kolicina"]) * RMPCSharpMySql.Program.BezbedanDecimal(stavka["ProdajnaCena"]), 2);
            decimal pdv = kolona == "ProdajnaVrednostBezPDV" ? vrednost - bezPDV : Math.Round(vrednost * procenat / (100 + procenat), 2);
            stavka["ProdajnaVrednost"] = vrednost;
            stavka["IznosPDV"] = pdv;
            stavka["ProdajnaVrednostBezPDV"] = vrednost - pdv;
        }
        #endregion

        #region Licenciranje

        /// <summary>
        /// This computer's row in norrevex_schema.firma_2.
        /// </summary>
        public static string IDRacunara
        {
            get { return Environment.MachineName; }
        }

        public static bool DemoKljuc { get; set; }
        public static ulong TipProgramaIzSerijskogBroja { get; set; }
        public static ulong TipProgramaIzAktivacionogKoda { get; set; }
        public static ulong RedniBrojProgramaIzSerijskogBroja { get; set; }

        /// <summary>
        /// Forgets what an earlier check read from a serial number or activation code.
        /// </summary>
        public static void InicializujAktivaciju()
        {
            DemoKljuc = false;
            TipProgramaIzSerijskogBroja = 0;
            TipProgramaIzAktivacionogKoda = 0;
            RedniBrojProgramaIzSerijskogBroja = 0;
        }

        /// <summary>
        /// Checks a serial number (vrsta 1) or an activation code (vrsta 3). This build has no key
        /// scheme, so no code is valid: the edition read from it stays 0 and the program runs as the
        /// demo edition.
        /// </summary>
        public static bool daLiJeValidan(string kod, int vrsta, MySqlConnection conn, ulong tipPrograma, ulong redniBrojPrograma)
        {
            InicializujAktivaciju();
            DemoKljuc = true;
            return false;
        }
        #endregion
    }
}
