/*
 * Brings the structure of MySQL databases up to the program's current version and records the
 * result in the shared `norrevex_schema`. `ProveriStrukturu` splits its spec into two flags: one
 * for the shared schema and one for the other databases. It reads the stored versions and compares
 * them with `TRENUTNA_VERZIJA`. The process exits when the database is newer than the program, and
 * it updates when the database is older. `ProveriKolone` runs a fixed sequence of steps, each
 * tagged with the version that introduced it, and finally writes the current version back. The
 * steps share the single `conn`; each opens it on demand and closes it before returning.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Text;
using System.Data;
using RMPCSharpMySql.Properties;
using System.Diagnostics;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        /// <summary>
        /// Reads the selected database's version from `norrevex_schema.baze`. It falls back to
        /// `nova_baza.Verzija` and then to "1.0". It also sets the shared-schema version (default
        /// "6.53") and the program version.
        /// </summary>
        private string ProcitajVerziju()
        {
            #region Telo
            string verzija = string.Empty;
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                MySqlCommand com = new MySqlCommand("SELECT Verzija FROM `norrevex_schema`.baze WHERE NazivBaze = ?NazivBaze;", conn);
                // A null selected database is sent as an empty string, which matches no named row,
                // so the fallback query answers instead.
                com.Parameters.AddWithValue("?NazivBaze", izabranaBaza ?? string.Empty);
                verzija = (string)com.ExecuteScalar();
                // A missing row gives null from `ExecuteScalar`; throwing here routes that case
                // into the catch block, which reads `nova_baza` instead.
                if (verzija == null)
                    throw new Exception();
            }
            catch
            {
                try
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();
                    // A `DBNull` result fails the string cast and drops to "1.0". No row at all
                    // leaves `verzija` null, which `Convert.ToDecimal` turns into 0 in the finally
                    // block.
                    verzija = (string)new MySqlCommand("SELECT Verzija FROM `norrevex_schema`.nova_baza;", conn).ExecuteScalar();
                }
                catch
                {
                    verzija = "1.0";
                }
            }
            finally
            {
                // Runs whichever path set `verzija`, so `Verzija_iz_baze` is always assigned, and
                // the finally block still runs after either catch has finished.
                Verzija_iz_baze = Convert.ToDecimal(verzija, NorrevexUtil.Program.FormatiranjeURMP);
                string verzijaSeme = string.Empty;
                try
                {
                    if (conn.State == ConnectionState.Closed)
                        conn.Open();
                    verzijaSeme = (string)new MySqlCommand("SELECT Verzija_norrevex_schema FROM `norrevex_schema`.nova_baza;", conn).ExecuteScalar();
                    if (string.IsNullOrEmpty(verzijaSeme))
                        throw new Exception();
                }
                catch
                {
                    // An empty or unreadable shared-schema version is treated as 6.53, so steps
                    // tagged 6.53 or lower are skipped for the shared schema.
                    verzijaSeme = "6.53";
                }
                Verzija_iz_baze_norrevex_schema = Convert.ToDecimal(verzijaSeme, NorrevexUtil.Program.FormatiranjeURMP);

                // Every path leaves `conn` closed, which the version-gated steps rely on when they
                // open it themselves.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            Trenutna_verzija = Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP);
            #endregion
            return verzija;
        }
        /// <summary>
        /// Writes `verzija` to `baze` for the targeted databases and to `nova_baza` for the shared
        /// schema. Any failure is swallowed, so the caller always continues.
        /// </summary>
        private void UpisiVerziju(string verzija)
        {
            try
            {
                if (azurirajNeSamoNorrevexSchemu)
                {
                    conn.Open();
                    // "=" updates just the exclusive database. Otherwise "<>" updates every
                    // registered row whose name differs from the parameter. For example, with the
                    // all-databases marker as the name, every real database row is updated.
                    MySqlCommand com = new MySqlCommand("UPDATE `norrevex_schema`.baze SET Verzija = ?Verzija WHERE NazivBaze "
                                                                        + (samoIskljucivuBazu && !nazivIskljuciveBaze.Equals(OZNAKA_ZA_SVE_BAZE) ?
                                                                        "=" : "<>") + " ?NazivBaze;", conn);
                    com.Parameters.AddWithValue("?Verzija", verzija);
                    // Programs newer than 6.48 match on `nazivIskljuciveBaze`, which
                    // `ProveriKolone` has filled by then. Older ones match on the connection's
                    // selected database.
                    com.Parameters.AddWithValue("?NazivBaze", (Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP) > 6.48m ?
                                                                        nazivIskljuciveBaze : izabranaBaza) ?? string.Empty);
                    com.ExecuteNonQuery();
                }
            }
            catch
            {
            }
            finally
            {
                if (azurirajNorrevexSchemu)
                {
                    try
                    {
                        if (conn.State == ConnectionState.Closed)
                            conn.Open();
                        // `nova_baza.Verzija` becomes the lowest registered version below the new
                        // one, or the new one if none is lower. For example, with rows 7.70 and
                        // 7.82 and a write of 7.82, it becomes 7.70. `Verzija_norrevex_schema`
                        // always takes the new value.
                        MySqlCommand com = new MySqlCommand(@"UPDATE `norrevex_schema`.nova_baza SET Verzija = COALESCE((SELECT MIN(verzija) FROM norrevex_schema.baze WHERE Verzija < ?Verzija), ?Verzija); 
UPDATE `norrevex_schema`.nova_baza SET Verzija_norrevex_schema = ?Verzija; ", conn);
                        com.Parameters.AddWithValue("?Verzija", verzija);
                        com.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
        }

        /// <summary>
        /// Default entry point: compares versions first, so it is a no-op when the stored versions
        /// already equal the program version.
        /// </summary>
        public void ProveriStrukturu(string staDaAzurira, object forma)
        {
            ProveriStrukturu(false, staDaAzurira, forma);
        }
        /// <summary>
        /// staDaAzurira is "norrevex_schema", a database spec, or "norrevex_schema+&lt;name&gt;".
        /// The part after '+' may be the all-databases marker.
        /// </summary>
        public void ProveriStrukturu(bool bezObziraNaVerziju, string staDaAzurira, object forma)
        {
            #region Telo
            // For example, "norrevex_schema" gives one part. "norrevex_schema + X" gives
            // "norrevex_schema " and " X"; the trailing space still passes `StartsWith`, and the
            // second part is trimmed below.
            string[] da_azurira = staDaAzurira.Split('+');
            // StartsWith, not Equals, so the spec "norrevex_schema+X" still selects the shared
            // schema.
            azurirajNorrevexSchemu = da_azurira[0].StartsWith("norrevex_schema");
            // Only the exact spec "norrevex_schema", with no '+', limits the work to the shared
            // schema.
            azurirajNeSamoNorrevexSchemu = (da_azurira.GetLength(0) > 1) || !da_azurira[0].Equals("norrevex_schema");

            // Only the marker overrides the exclusive name here. Any other name after '+' leaves
            // `nazivIskljuciveBaze` as it was.
            if ((da_azurira.GetLength(0) > 1) && da_azurira[1].Trim().Equals(OZNAKA_ZA_SVE_BAZE))
                nazivIskljuciveBaze = OZNAKA_ZA_SVE_BAZE;

            // `forma` may be null, in which case cursor and hide steps are skipped. Any non-null
            // object that is not a `Form` makes this cast throw.
            Form f = (Form)forma;
            // When skipped, the version fields keep their earlier values (0 on a new instance), so
            // a current version above 0 leads into the update branch.
            if (!bezObziraNaVerziju)
                ProcitajVerziju();

            // Returns early when each selected part already matches the program version. For
            // example, with only the shared schema selected, just
            // `Verzija_iz_baze_norrevex_schema` must equal it.
            if (((!azurirajNeSamoNorrevexSchemu) || Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP).Equals(Verzija_iz_baze)) &&
                ((!azurirajNorrevexSchemu) || Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP).Equals(Verzija_iz_baze_norrevex_schema)))
                return;
            else if (((azurirajNeSamoNorrevexSchemu) && (Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP) < Verzija_iz_baze)) ||
                ((azurirajNorrevexSchemu) && Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP) < Verzija_iz_baze_norrevex_schema))
            {
                // Reached when any selected part is newer than the program. Cancel ends the
                // process. OK opens the version check and then restarts the executable.
                if (System.Windows.Forms.MessageBox.Show(@"Vaša verzija programa je starija od verzije baze programa.  Ne možete koristiti program sa novijom bazom.

Preporuka: instalirajte najnoviju verziju programa sa Draminove stranice (posle ovog prozora će se pojaviti prozor za to)

 ili drugim putem da biste mogli koristiti program sa novijom bazom.

OK = provera vezije programa
Cancel = zatvori program", "Obaveštenje...", MessageBoxButtons.OKCancel, MessageBoxIcon.Error)
                    .Equals(DialogResult.OK))
                {
                    // Runs only when the setting forbids upgrading; the call receives the
                    // connection string, program type and 0.
                    if (!Settings.Default.Dozvoljena_nadogradnja)
                        NorrevexUtil.Licenciranje.kljuc.namestiPodatke(ConnectionString, Program.TipPrograma, 0);
                    ProveraVerzijePrograma proveraVerzije = new ProveraVerzijePrograma(Program.ImeRadnogPrograma) { ConnectionString = ConnectionString };
                    // The caller's form is hidden, not closed, while the modal version dialog is
                    // shown.
                    if (f != null)
                        f.Hide();
                    proveraVerzije.BringToFront();
                    proveraVerzije.ShowDialog();
                    proveraVerzije.Dispose();
                    try
                    {
                        // Starts a fresh instance and ends this one. If starting fails, the
                        // exception is swallowed and the method returns without updating anything.
                        Process.Start(Application.ExecutablePath);
                        Environment.Exit(0);
                    }
                    catch
                    {
                    }
                }
                else
                    Environment.Exit(0);
            }
            else
            {
                // `Refresh` repaints immediately so the wait cursor shows before the long,
                // blocking structure check starts.
                if (f != null)
                {
                    f.Cursor = Cursors.WaitCursor;
                    f.Refresh();
                }
                ProveriKolone(bezObziraNaVerziju);
                if (f != null)
                    f.Cursor = Cursors.Default;
            }
            #endregion
        }

        /// <summary>
        /// Runs every upgrade step in a fixed order and then writes `TRENUTNA_VERZIJA` via
        /// `UpisiVerziju`. Each step compares its tag with `Verzija_iz_baze` itself and returns
        /// early when the database is already at or past it. A tag of -1 never satisfies that
        /// check, so such steps run on every call. Step results are discarded, and the method
        /// returns true.
        /// </summary>
        public bool ProveriKolone(bool svakakoUpisiVerziju)
        {
            #region Telo
            // Above 6.48, an empty exclusive name falls back to the selected database. For
            // example, with name empty and `izabranaBaza` "firma1", only "firma1" is targeted
            // unless the marker was set.
            if (Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP) < 0.0m || Convert.ToDecimal(TRENUTNA_VERZIJA, NorrevexUtil.Program.FormatiranjeURMP) > 6.48m)
            {
                if (string.IsNullOrEmpty(nazivIskljuciveBaze))
                    nazivIskljuciveBaze = izabranaBaza;
                samoIskljucivuBazu = !string.IsNullOrEmpty(nazivIskljuciveBaze) && !nazivIskljuciveBaze.Equals(OZNAKA_ZA_SVE_BAZE);
            }
            // Shared-schema steps are interleaved with per-database steps. The call order, not the
            // tag value, decides sequencing; for example, 6.16 runs before 6.15 and 6.55 before
            // 6.51.
            if (azurirajNorrevexSchemu) PromeniTabeleUInnoDB(0);
            if (azurirajNorrevexSchemu) ProveriNorrevexSchemu(-1);
            if (azurirajNeSamoNorrevexSchemu)
            {
                ProveriIDMagacin2(6);
                ProveriMaloprodajnuCenu(6);
                ProveriMagacinRoba(6);
                ProveriSifru2RobeUStavkama(6);
                ProveriIDObracunskeJedinice(6);
                ProveriKolonuObveznikPDV(6);
                ProveriRobuStaruSifru(6);
                ProveriTipRobe(6);
                ProveriDobavljaca(6);
            }
            if (azurirajNorrevexSchemu) ProveriVrednostKapitala(-1);
            if (azurirajNeSamoNorrevexSchemu)
            {
                ProveriKataloskiBroj(6);
                ProveriTabeluKontiranjeDokumenata(2.7m);
                ProveriKolonuIDMagacin2KontiranjeDokumenata(2.3m);
                ProveriTabeluPrenosUFinansijsko(2.7m);
            }

            if (azurirajNorrevexSchemu) ProveriPostojanjeTabeleBazaTemp(2.95m);

            if (azurirajNeSamoNorrevexSchemu)
            {
                ProveriRadniNalog(2.9m);
                ProveriDuzinuKonta(3.0m);
                ProveriKolonuPoljoprivrednik(3.3m);
                ProveriKolonuNaknadaZaUvozBezPDV(3.4m);
                ProveriKolonuOdobrenRabat(3.5m);
                ProveriKolonuAktivniTekuciRacun(3.8m);
                ProveriKolonuZaduzenje(4.3m);
                ProveriKolonuRadniNalog(4.4m);
                PonistavanjeFKPromene(4.8m);
                DodajIndexePromene(5.2m);
                ProveriTabeluVirmani(5.3m);
                PromeniUUTF8(5.93m);
            }
            if (azurirajNorrevexSchemu)
            {
                IzmeneUNorrevexSchema(-1);
                IsprazniNorrevexSchemaStampa(6.63m);
            }
            if (azurirajNeSamoNorrevexSchemu)
            {
                ProveriIDKorisniciUZaglavlju(6.00m);
                ProveriKolonuProdajnaVrednostIPDV(6.04m);
                ProveriKolonuProdajnaVrednostBezPDV(6.05m);
                ProveriKolonuKontniPlanRacun(6.16m);
                ProveriKolonuTipPrometa(6.15m);
                IspraviKolonuidZaglavlje(6.22m);
                ProveriKolonuInoPartner(6.23m);
                ProveriKolonuOpisUKontiranje(6.24m);
                ProveriKolonuValutaDugujePotrazuje(6.25m);
                ProveriKolonuKontoUPromeni(6.26m);
                IzbaceniKonacniZaPrimljeneAvanseIzVPKalkulacije(6.27m);
                AzuriranjeIdDokumentaUKontiranjeDokumenata(6.28m);
                PromenaPoljoprivrednikSaNULLNaNula(6.29m);
                ProveriKolonuRedosled(6.30m);
                ProveriKolonuIdAvansUZaglavljeITabeluStavkeAvansa(6.32m);
                ProveriIndeksPoAvansuUZaglavlje(6.33m);
                ProveriTabeluVezaAvansa(6.35m);
                ProveriKolonuidZaglavlje2UStavkeAvansa(6.36m);
                IzbrisiPrazneStavkeKnjizenja(6.37m);
                ProveriKolonuIdMagacinUKIR(6.39m);
                PitajZaKorekcijuSalda(6.40m);
                ProveriKolonuPlaceno(6.41m);
                ProveriTabeluKontrolaKnjizenja(6.42m);
            }
            if (azurirajNorrevexSchemu)
            {
                ProveriKolonuGodinaPoslovanja(6.44m);
            }
            if (azurirajNeSamoNorrevexSchemu)
            {
                ProveriKolonuPK1UZaglalvju(6.55m);
                ProveriTabeluPrihodi(6.55m);
                NapuniTabeluPrihodi(6.51m);
                ProveriTabeluRashodi(6.55m);
                NapuniTabeluRashodi(6.53m);
                ProveriKolonuKEPUUPrihodiIRashodi(6.57m);
                ProveriKolonuDatumPocetnogStanja(6.58m);
                ProveriKolonuKEPUDaNeUZaglavlje(6.59m);
                ProveriKolonuZakljucanoUSifrarnikDokumenta(6.64m);
                KonvertujIDTipovePrometaUZaglavlju(6.66m);
                DodajTabeluVezaRobeIPoslovnihPartnera(6.66m);
                ProveriKolonuMinMaksKolicinaURobi(6.66m);
                IspraviTabeleUAnalitike(6.67m);
                IspraviTabeleUAnalitikePonovo(6.68m);
                ProveriKolonuIdZaglavlje3UStavke(6.69m);
                ProveriKolonuKEPU2UZaglavlje(6.70m);
                DodajTabeluKasaStavke(6.71m);
                DodajKoloneTabeluKasaStavke(6.72m);
                DodajKolonuDrzavaUSifrarnikPoslovnihPartnera(6.73m);
                DodajKolonuImeKorisnikUKasaStavke(6.74m);
                PromeniKolonuSifraRobeURobi(6.75m);
                ProveriKolonuKoeficijentValuteUZaglavlju(6.76m);
                Kreiranje_FKPR_i_FKIR(6.77m);
                ProveriKoloneFKPRiFKIRUPromene(6.77m);
                KASASaStaroNaNovo(6.80m);
                ProveriKolonuTarifna_grupaUPDV(6.81m);
                DodajPopisRobeZaPamcenje(6.82m);
                DodajBrojDozvoleZaDuvanIDatumUgovora(6.83m);
                DodajKoloneZaRMPFinansijskeIzvestaje(6.84m);
                DodajKoloneZaNeplaceneRacune(6.86m);
                DodajKoloneZaNeplaceneRacune2(6.88m);
                U_vezi_kontiranja_VP_avansa(6.89m);
                DodajRabatKontiranjuVPFakture(6.9m);
                DodajTabelePodesavanja(-1);
                DodajTabeleStavke_nloga_blagajni(7.01m);
                DodajTabeleZaKonobar(7.04m);
                Dodaj_Ukalkulisan_porez_na_malo_kontiranju_MP_kalkulacije(7.06m);
                Dodaj_kontiranje_IO_kalkulacije_u_MP(7.07m);
                Azuriraj_vezano_za_plate(7.40m);
                Azuriraj_FKPR_i_FKIR(7.41m);
                Promeni_naziv_kolone_datum_zakljucenja_ugovora(7.42m);
                PDV_Nova_stopa_1(7.44m);
                Tabela_radnici(7.46m);
                Dodaj_Konobar_kontrolni_kodovi(7.48m);
                Dodaj_kolone_doprinosima(7.49m);
                Dodaj_kolonu_nije_radnik_radnicima(7.51m);
                Dodaj_kolonu_racun_porodiljsko_preduzetnik(7.55m);
                Retroaktivno_popunjavanje_vrednosti_stavke_1(7.57m);
                Razliciti_doprinosi_u_platama(7.60m);
                Plate_Radnici_Datum_promene_staza(7.70m);
                Azuriraj_FKPR_i_FKIR_stope(7.70m);
                this.TipRobe(7.71m);
                Strani_kljuc_magacin_da_ne_brise(7.72m);
                Stavke_rashoda(7.73m);
                Izdatnice_iz_i_u_0(7.78m);
                GrupeArtikalaNovaTabela(7.82m);
                // Runs on every call after all tagged per-database steps.
                PostKolone(-1);
            }
            // Version recording comes last, so a run that stops with an exception before this
            // point leaves the old version stored and the steps are retried next time.
            ProveriVerziju(-1);
            UpisiVerziju(TRENUTNA_VERZIJA);
            #endregion
            return true;
        }
        /// <summary>
        /// Used when the stored version is already known as text; `backgroundWorder1` is not
        /// referenced in this body.
        /// </summary>
        public bool ProveriKolone(string nazivIskljuciveBaze, string verzijaIzBaze, System.ComponentModel.BackgroundWorker backgroundWorder1)
        {
            #region Telo
            decimal verzija_baze = 0, verzija_baze2 = 0;
            try
            {
                // The value is parsed twice: once with the program's format, and once with ','
                // turned into '.' under the current culture. A failure in either leaves that value
                // at 0.
                verzija_baze = Convert.ToDecimal(verzijaIzBaze, NorrevexUtil.Program.FormatiranjeURMP);
                verzija_baze2 = Convert.ToDecimal(verzijaIzBaze.Replace(',', '.'));
            }
            catch (Exception e)
            {
                ErrorLogger.WriteToLog(e, Program.ImeRadnogPrograma);
            }
            // Taking the minimum means a failed or lower parse wins. For example, "6,5" read as
            // 6.5 and 65 gives 6.5, and any failure gives 0, so every positively tagged step
            // reruns.
            verzija_baze = Math.Min(verzija_baze, verzija_baze2);
            Verzija_iz_baze = verzija_baze;
            // Both version fields get the same value, so shared-schema and per-database steps are
            // gated alike.
            Verzija_iz_baze_norrevex_schema = Verzija_iz_baze;
            this.nazivIskljuciveBaze = nazivIskljuciveBaze;
            samoIskljucivuBazu = !string.IsNullOrEmpty(this.nazivIskljuciveBaze) && !this.nazivIskljuciveBaze.Equals(OZNAKA_ZA_SVE_BAZE);

            // Only an empty spec is replaced, and then both flags are turned on. A spec set
            // earlier keeps whatever flags it had.
            if (string.IsNullOrEmpty(staDaAzurira))
            {
                staDaAzurira = "norrevex_schema + " + this.nazivIskljuciveBaze;
                azurirajNorrevexSchemu = true;
                azurirajNeSamoNorrevexSchemu = true;
            }
            return ProveriKolone(true);
            #endregion
        }
        /// <summary>
        /// Forces a full upgrade. With both versions 0, every step tagged above 0 runs against the
        /// given database or, with the marker, all databases.
        /// </summary>
        public bool ProveriKolone(string nazivIskljuciveBaze)
        {
            #region Telo
            Verzija_iz_baze = Verzija_iz_baze_norrevex_schema = 0.0m;
            this.nazivIskljuciveBaze = nazivIskljuciveBaze;
            samoIskljucivuBazu = !string.IsNullOrEmpty(this.nazivIskljuciveBaze) && !this.nazivIskljuciveBaze.Equals(OZNAKA_ZA_SVE_BAZE);

            if (string.IsNullOrEmpty(staDaAzurira))
            {
                staDaAzurira = "norrevex_schema + " + this.nazivIskljuciveBaze;
                azurirajNorrevexSchemu = true;
                azurirajNeSamoNorrevexSchemu = true;
            }
            return ProveriKolone(true);
            #endregion
        }

        /// <summary>
        /// Creates the `Virmani` table in each target database that lacks it. Returns false if any
        /// database could not be probed or created; connection and listing errors propagate to the
        /// caller.
        /// </summary>
        private bool ProveriTabeluVirmani(decimal Verzija_promene)
        {
            #region Telo
            if (Verzija_promene > 0.0m && Verzija_iz_baze >= Verzija_promene)
                return true;
            bool vratiTrue = true;
            System.Collections.Generic.List<string> lista = new System.Collections.Generic.List<string>();
            try
            {
                if (conn.State == ConnectionState.Closed)
                        conn.Open();

                // In the else branch `samoIskljucivuBazu` is false, so the filter below always
                // uses "<>", and the database named by `nazivIskljuciveBaze` (for example, the
                // marker) is left out.
                if (samoIskljucivuBazu)
                    lista.Add(nazivIskljuciveBaze);
                else
                {
                    // The database list comes only from schemas that exist on the server and are
                    // also registered in norrevex_schema.baze. The collation is converted so the
                    // two name columns can be compared.
                    MySqlCommand    com2 = new MySqlCommand("SELECT SCHEMA_NAME AS NazivBaze FROM information_schema.SCHEMATA S WHERE CONVERT(`SCHEMA_NAME` USING utf8) COLLATE utf8_unicode_ci IN (SELECT CONVERT(NazivBaze USING utf8) COLLATE utf8_unicode_ci FROM norrevex_schema.baze WHERE NazivBaze" + (samoIskljucivuBazu ? "=" : "<>") + " ?NazivBaze)", conn);
                    com2.Parameters.AddWithValue("?NazivBaze", nazivIskljuciveBaze ?? string.Empty);
                    MySqlDataReader rdr2 = com2.ExecuteReader();
                    while (rdr2.Read())
                        lista.Add(rdr2.GetString(0));

                    rdr2.Close();
                }
                foreach (var item in lista)
                {
                    try
                    {
                        // A cheap probe for the table: success means it exists, and only the error
                        // below triggers creation.
                        new MySqlCommand("SELECT 1 FROM " + item + ".Virmani", conn).ExecuteScalar();
                    }
                    catch (MySqlException e)
                    { 
                        // MySQL error 1146 means the table does not exist. The creation script is
                        // formatted with the database name plus "." as its prefix.
                        if (e.Number == 1146)
                        {
                            ErrorLogger.WriteToEventLog("Izmena strukture baze,  kreiranje tabele Virmani    Server: " + conn.DataSource, NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");
                            MySqlCommand com = new MySqlCommand(string.Empty, conn);
                            com.CommandText = string.Format(SkriptNoveIDemoBaze.strVirmani, item + ".");
                            try
                            {
                                com.ExecuteNonQuery();
                            }
                            catch (Exception ex) { 
                                // A failed creation is logged and the loop continues with the
                                // remaining databases.
                                vratiTrue &= false; 
                                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
                            }
                        }
                        else
                        {
                            vratiTrue &= false; 
                            ErrorLogger.WriteToLog(e, NorrevexUtil.Program.ImeRadnogPrograma);
                        }
                    }
                }
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            #endregion
            return vratiTrue;
        }
        /// <summary>
        /// Adds indexes to `promene` in each target database in one script. Any failure returns
        /// false, and statements already executed stay applied.
        /// </summary>
        private bool DodajIndexePromene(decimal Verzija_promene)
        {
            #region Telo
            if (Verzija_promene > 0.0m && Verzija_iz_baze >= Verzija_promene)
                return true;
            bool vratiTrue = true;
            try
            {
                // Selects registered databases whose `promene` table has none of the index names
                // Konto, DatumKnjizenja or Rasknjizen. The HAVING sum counts matches, and 0 means
                // none were found.
                MySqlCommand com = new MySqlCommand(@"SELECT INDEX_SCHEMA
                                                                     FROM information_schema.STATISTICS S
                                                                     WHERE CONVERT(TABLE_SCHEMA USING utf8) COLLATE utf8_unicode_ci IN (SELECT CONVERT(NazivBaze USING utf8) COLLATE utf8_unicode_ci FROM norrevex_schema.baze WHERE NazivBaze" + (samoIskljucivuBazu ? "=" : "<>") + @" ?NazivBaze) AND
                                                                           TABLE_NAME='promene'
                                                                     GROUP BY 1
                                                                     HAVING SUM(IF(INDEX_NAME IN ('Konto','DatumKnjizenja','Rasknjizen'),1,0))=0;", conn);
                com.Parameters.AddWithValue("?NazivBaze", nazivIskljuciveBaze ?? string.Empty);
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                System.Collections.Generic.List<string> lista = new System.Collections.Generic.List<string>();

                // In exclusive mode the index query is not run, so the script is built for the
                // exclusive database whether or not it already has the indexes.
                if (samoIskljucivuBazu)
                    lista.Add(nazivIskljuciveBaze);
                else
                {
                    MySqlDataReader rdr = com.ExecuteReader();
                    while (rdr.Read())
                        lista.Add(rdr.GetString(0));

                    rdr.Close();
                }
                var izlaz=string.Empty;
                foreach (var item in lista)
                {
                    // `ALTER IGNORE` is chained per database into one text, so all databases go to
                    // the server as a single script execution.
                    izlaz +=
      string.Format(@"     
                                                            ALTER IGNORE TABLE `{0}`.promene ADD KEY `Konto`(`Konto`);
                                                            ALTER IGNORE TABLE `{0}`.promene ADD KEY `DatumDokumenta`(`DatumDokumenta`);
                                                            ALTER IGNORE TABLE `{0}`.promene ADD KEY `Rasknjizen`(`Rasknjizen`);", item);

                }
                new MySqlScript(conn, izlaz).Execute();
            }
            catch (Exception)
            {
                // Any failure, whether during listing or during the script, yields false; the
                // exception is not logged here.
                vratiTrue &= false;
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }
            #endregion
            return vratiTrue;
        }
    }
}
