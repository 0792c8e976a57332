/*
 * Versioned migration steps that bring a firm's MySQL database, and the shared norrevex_schema, up
 * to the structure the program expects. Each step method passes its version, a description and a
 * function from a database name to an SQL script to IzvrsiKorak; a null script means there is
 * nothing for it to run. The K2 helpers read information_schema through the shared conn
 * connection, so a step adds only missing tables and columns and can be repeated without harm.
 * Some steps run their statements at once through IzvrsiK2 or MySqlScript, log with Zabelezi and
 * return null. Order matters: a table is created before a later step fills it or adds columns, and
 * PostKolone makes leftover tables before the routines that use them.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql
{
    public partial class ProveraStruktureBaze
    {
        /// <summary>
        /// The current name of the partner's tobacco contract date; the step of 7.42 renames the
        /// older column to it.
        /// </summary>
        private const string KOLONA_DATUM_UGOVORA_K2 = "Datum zakljucenja ugovora za duvan";

        #region Koraci od 6.55 do 6.9
        /// <summary>
        /// Adds PK1 to zaglavlje as an unsigned integer defaulting to 0; DodajKoloneK2 gives null
        /// once the column exists, so a repeated run has nothing to execute.
        /// </summary>
        private bool ProveriKolonuPK1UZaglalvju(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone PK1 u zaglavlje", baza =>
                DodajKoloneK2(baza, "zaglavlje", "PK1", "INT(10) UNSIGNED DEFAULT 0"));
        }

        private bool ProveriTabeluPrihodi(decimal Verzija_promene)
        {
            // Creates Prihodi from its creation script only when the table is missing; this must
            // come before NapuniTabeluPrihodi, which skips a table that does not exist.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele Prihodi", baza =>
                KreirajTabeluK2(baza, "Prihodi", SkriptNoveIDemoBaze.strPrihodi));
        }

        private bool NapuniTabeluPrihodi(decimal Verzija_promene)
        {
            // Prihodi gets zaglavlje's BrojKalkulacijeFakture in BrojPrihoda and its Iznos in
            // SvegaPrihoda, for documents whose Opis is exactly 'r'.
            return IzvrsiKorak(Verzija_promene, "punjenje tabele Prihodi", baza =>
                NapuniIzZaglavljaK2("punjenje tabele Prihodi", baza, "Prihodi", "BrojPrihoda", "SvegaPrihoda", "r"));
        }

        private bool ProveriTabeluRashodi(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele Rashodi", baza =>
                KreirajTabeluK2(baza, "Rashodi", SkriptNoveIDemoBaze.strRashodi));
        }

        private bool NapuniTabeluRashodi(decimal Verzija_promene)
        {
            // The same copy for Rashodi, with the letter 'w'; here the amount goes into a column
            // that is itself named Rashodi.
            return IzvrsiKorak(Verzija_promene, "punjenje tabele Rashodi", baza =>
                NapuniIzZaglavljaK2("punjenje tabele Rashodi", baza, "Rashodi", "BrojRashoda", "Rashodi", "w"));
        }

        private bool ProveriKolonuKEPUUPrihodiIRashodi(decimal Verzija_promene)
        {
            // Each table is checked on its own, so a database that already has KEPU in Prihodi
            // gets only the ALTER for Rashodi. The + of two null scripts yields an empty string
            // rather than null.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone KEPU u Prihodi i Rashodi", baza =>
                DodajKoloneK2(baza, "Prihodi", "KEPU", "INT(10) UNSIGNED DEFAULT 0")
                + DodajKoloneK2(baza, "Rashodi", "KEPU", "INT(10) UNSIGNED DEFAULT 0"));
        }

        private bool ProveriKolonuDatumPocetnogStanja(decimal Verzija_promene)
        {
            // A DATE column with no default, so partners that already exist get NULL.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone DatumPocetnogStanja u poslovnipartner", baza =>
                DodajKoloneK2(baza, "poslovnipartner", "DatumPocetnogStanja", "DATE"));
        }

        private bool ProveriKolonuKEPUDaNeUZaglavlje(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone KEPUDaNe u zaglavlje", baza =>
                DodajKoloneK2(baza, "zaglavlje", "KEPUDaNe", "TINYINT(1) DEFAULT 1"));
        }

        private bool ProveriKolonuZakljucanoUSifrarnikDokumenta(decimal Verzija_promene)
        {
            // NOT NULL DEFAULT 0 gives every existing document the value 0 as the column is added.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Zakljucano u sifrarnikdokumenta", baza =>
                DodajKoloneK2(baza, "sifrarnikdokumenta", "Zakljucano", "TINYINT(1) NOT NULL DEFAULT 0"));
        }

        /// <summary>
        /// BINARY makes the comparison with 'U' case-sensitive, and a database without idTipPrometa
        /// gets null. Example: Opis 'U' with idTipPrometa 1 becomes 4, while Opis 'u', or
        /// idTipPrometa 2, stays as it is.
        /// </summary>
        private bool KonvertujIDTipovePrometaUZaglavlju(decimal Verzija_promene)
        {
            // Input documents got their own turnover types (4 to 9 in norrevex_schema.TipPrometa).
            // A calculation still holding 1, the column default and an output type, gets 4, the
            // same turnover on the input side. Other values cannot be mapped safely and are kept.
            return IzvrsiKorak(Verzija_promene, "konverzija idTipPrometa u zaglavlju", baza =>
                PostojiKolona(baza, "zaglavlje", "idTipPrometa")
                    ? "UPDATE " + PrefiksK2(baza) + "`zaglavlje` SET idTipPrometa = 4 WHERE BINARY Opis = 'U' AND idTipPrometa = 1;"
                    : null);
        }

        private bool DodajTabeluVezaRobeIPoslovnihPartnera(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele VezaRobeIPoslovnihPartnera", baza =>
                KreirajTabeluK2(baza, "VezaRobeIPoslovnihPartnera", SkriptNoveIDemoBaze.strVezaRobeIPoslovnihPartnera));
        }

        private bool ProveriKolonuMinMaksKolicinaURobi(decimal Verzija_promene)
        {
            // Two columns go through one call as name, definition pairs; each is added only if it
            // is missing, and both default to 1.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona MinimalnaKolicina i MaksimalnaKolicina u roba", baza =>
                DodajKoloneK2(baza, "roba",
                    "MinimalnaKolicina", "DECIMAL(18,3) DEFAULT 1",
                    "MaksimalnaKolicina", "DECIMAL(18,3) DEFAULT 1"));
        }

        private bool IspraviTabeleUAnalitike(decimal Verzija_promene)
        {
            // IspraviAnalitikeK2 is passed as a method group, since it already has the shape
            // IzvrsiKorak expects: a database name in and a script or null out.
            return IzvrsiKorak(Verzija_promene, "ispravka kolone Tabela u Analitike", IspraviAnalitikeK2);
        }

        /// <summary>
        /// The WHERE of IspraviAnalitikeK2 touches only rows whose Tabela is still 0 or NULL, so
        /// marks from the first run or from users stay unchanged.
        /// </summary>
        private bool IspraviTabeleUAnalitikePonovo(decimal Verzija_promene)
        {
            // The same correction again, for accounts opened between the two versions.
            return IzvrsiKorak(Verzija_promene, "ponovna ispravka kolone Tabela u Analitike", IspraviAnalitikeK2);
        }

        private bool ProveriKolonuIdZaglavlje3UStavke(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone idZaglavlje3 u stavke", baza =>
                DodajKoloneK2(baza, "stavke", "idZaglavlje3", "INT(10) UNSIGNED DEFAULT 0"));
        }

        private bool ProveriKolonuKEPU2UZaglavlje(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone KEPU2 u zaglavlje", baza =>
                DodajKoloneK2(baza, "zaglavlje", "KEPU2", "INT(10) UNSIGNED DEFAULT 0"));
        }

        private bool DodajTabeluKasaStavke(decimal Verzija_promene)
        {
            // An older KasaStavke that already exists is left as it is here;
            // DodajKoloneTabeluKasaStavke then adds the columns it lacks.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele KasaStavke", baza =>
                KreirajTabeluK2(baza, "KasaStavke", SkriptNoveIDemoBaze.strKasaStavke));
        }

        private bool DodajKoloneTabeluKasaStavke(decimal Verzija_promene)
        {
            // Sixteen name, definition pairs, so 32 strings. On a table created from the current
            // script none is missing and the step yields null.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona u KasaStavke", baza =>
                DodajKoloneK2(baza, "KasaStavke",
                    "Smena", "INTEGER(10) UNSIGNED NOT NULL DEFAULT 1",
                    "VremeKreiranja", "VARCHAR(20) NOT NULL DEFAULT ''",
                    "VremeNaplate", "VARCHAR(20) NOT NULL DEFAULT ''",
                    "VremeUZaglavlje", "VARCHAR(20) NOT NULL DEFAULT ''",
                    "BrojFiskalnogIsecka", "VARCHAR(30) DEFAULT ''",
                    "BrojKartice", "VARCHAR(30) DEFAULT ''",
                    "BrojSLIP", "VARCHAR(30) DEFAULT ''",
                    "UkupanIznos", "DECIMAL(18,2) DEFAULT '0.00'",
                    "Gotovina", "DECIMAL(18,2) DEFAULT '0.00'",
                    "Kartica", "DECIMAL(18,2) DEFAULT '0.00'",
                    "Cek", "DECIMAL(18,2) DEFAULT '0.00'",
                    "KEPU", "INT(10) UNSIGNED DEFAULT '0'",
                    "Status", "TINYINT(1) NOT NULL DEFAULT 0",
                    "idObracunskeJedinice", "INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL",
                    "Placeno", "TINYINT(1) DEFAULT 0",
                    "PK1", "INT(10) UNSIGNED DEFAULT 0"));
        }

        private bool DodajKolonuDrzavaUSifrarnikPoslovnihPartnera(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Drzava u poslovnipartner", baza =>
                DodajKoloneK2(baza, "poslovnipartner", "Drzava", "VARCHAR(200) DEFAULT ''"));
        }

        private bool DodajKolonuImeKorisnikUKasaStavke(decimal Verzija_promene)
        {
            // The 50-character width matters to KASASaStaroNaNovo, which cuts user names with
            // LEFT(u.Ime, 50) so they fit this column.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone ImeKorisnik u KasaStavke", baza =>
                DodajKoloneK2(baza, "KasaStavke", "ImeKorisnik", "VARCHAR(50) NOT NULL DEFAULT ''"));
        }

        private bool PromeniKolonuSifraRobeURobi(decimal Verzija_promene)
        {
            // Only widened (or turned into text): a longer text column is left, so no code is cut.
            return IzvrsiKorak(Verzija_promene, "promena kolone SifraRobe u roba", baza =>
            {
                // DuzinaTekstaK2 gives -1 for a missing column, 0 for a non-text type and the
                // maximum length otherwise.
                long duzina = DuzinaTekstaK2(baza, "roba", "SifraRobe");
                // Examples: VARCHAR(10) gives 10, which is under 14, so the column is modified;
                // INT gives 0 and is turned into VARCHAR(14); VARCHAR(20) and a missing column
                // give null.
                return duzina >= 0 && duzina < 14
                    ? "ALTER TABLE " + PrefiksK2(baza) + "`roba` MODIFY COLUMN `SifraRobe` VARCHAR(14) DEFAULT '';"
                    : null;
            });
        }

        private bool ProveriKolonuKoeficijentValuteUZaglavlju(decimal Verzija_promene)
        {
            // Default 1.0000, so documents that already exist get a coefficient of one.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone KoeficijentValute u zaglavlje", baza =>
                DodajKoloneK2(baza, "zaglavlje", "KoeficijentValute", "DECIMAL(18,4) DEFAULT 1.0000"));
        }

        /// <summary>
        /// Either table is created independently, so when only fkir is missing, only its script and
        /// its seed run.
        /// </summary>
        private bool Kreiranje_FKPR_i_FKIR(decimal Verzija_promene)
        {
            // Both scripts seed with a plain INSERT, so they run only for a missing table.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela fkpr i fkir", baza =>
                KreirajTabeluK2(baza, "fkpr", SkriptNoveIDemoBaze.strFKPR)
                + KreirajTabeluK2(baza, "fkir", SkriptNoveIDemoBaze.strFKIR));
        }

        /// <summary>
        /// The index script for BrojRacuna is appended after the column script, so within one run
        /// it follows the ADD COLUMN that creates the column.
        /// </summary>
        private bool ProveriKoloneFKPRiFKIRUPromene(decimal Verzija_promene)
        {
            // The columns the financial purchase and sales books (FKPR, FKIR) read from promene.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona za FKPR i FKIR u promene", baza =>
                DodajKoloneK2(baza, "promene",
                    "BrojRacuna", "VARCHAR(255) DEFAULT ''",
                    "DatumPriUvozu", "DATETIME",
                    "PDVNeOdbiti", "DECIMAL(18,2) DEFAULT '0.00'")
                + SkriptIndeksa(baza, "promene", "BrojRacuna", "`BrojRacuna`"));
        }

        /// <summary>
        /// All three existence checks guard both UPDATEs, because each statement names a column
        /// that an earlier step adds.
        /// </summary>
        private bool KASASaStaroNaNovo(decimal Verzija_promene)
        {
            // Rows written by the old cash register get the cashier's name and the payment time
            // that the new one records; only empty values are filled.
            return IzvrsiKorak(Verzija_promene, "prevodjenje starih stavki kase", baza =>
                PostojiTabela(baza, "KasaStavke") && PostojiKolona(baza, "KasaStavke", "ImeKorisnik") && PostojiKolona(baza, "KasaStavke", "VremeNaplate")
                    ? string.Format(@"UPDATE {0}`KasaStavke` k JOIN `norrevex_schema`.`korisnici` u ON u.idKorisnik = k.idKorisnik SET k.ImeKorisnik = LEFT(u.Ime, 50) WHERE k.ImeKorisnik = '';
UPDATE {0}`KasaStavke` SET VremeNaplate = VremeKreiranja WHERE VremeNaplate = '' AND Status = 1;", PrefiksK2(baza))
                    : null);
        }

        private bool ProveriKolonuTarifna_grupaUPDV(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Tarifna grupa u pdv", baza =>
            {
                // skript is null when pdv already has the column or pdv is missing, and then no
                // UPDATE is appended either.
                string skript = DodajKoloneK2(baza, "pdv", "Tarifna grupa", "INT(1) DEFAULT 0");
                // Only a column added now is filled, with the groups of the seeded rates: 1 for
                // exempt, 4 for the lower and 3 for the higher rate.
                return skript == null ? null : skript + "\r\nUPDATE " + PrefiksK2(baza)
                    + "`pdv` SET `Tarifna grupa` = CASE WHEN COALESCE(Procenat, 0) = 0 THEN 1 WHEN Procenat <= 10 THEN 4 ELSE 3 END;";
            });
        }

        private bool DodajPopisRobeZaPamcenje(decimal Verzija_promene)
        {
            // The header table is created before the item table, in the same order as in the
            // script.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela popisa robe", baza =>
                KreirajTabeluK2(baza, "PopisRobeZaglavlje", SkriptNoveIDemoBaze.strPopisRobeZaglavlje)
                + KreirajTabeluK2(baza, "PopisRobeStavke", SkriptNoveIDemoBaze.strPopisRobeStavke));
        }

        /// <summary>
        /// The first call targets norrevex_schema rather than the firm database, so once that
        /// shared column exists it returns null for every later database.
        /// </summary>
        private bool DodajBrojDozvoleZaDuvanIDatumUgovora(decimal Verzija_promene)
        {
            // The contract date is added only when the partner has no contract date column under
            // any name; an older name is renamed in 7.42.
            return IzvrsiKorak(Verzija_promene, "dodavanje broja dozvole i datuma ugovora za duvan", baza =>
                DodajKoloneK2("norrevex_schema", "baze", "Broj dozvole za duvan", "VARCHAR(50) DEFAULT ''")
                + (NadjiKolonuK2(baza, "poslovnipartner", "Datum%ugovora%") == null
                    ? DodajKoloneK2(baza, "poslovnipartner", KOLONA_DATUM_UGOVORA_K2, "DATE")
                    : null));
        }

        /// <summary>
        /// magacin and the shared baze each get their own Datum upisa u registar and Povrsina; each
        /// table is checked separately.
        /// </summary>
        private bool DodajKoloneZaRMPFinansijskeIzvestaje(decimal Verzija_promene)
        {
            // Firm and taxpayer data printed on the financial reports, in the shared firm
            // register, and the per-warehouse registration date and floor area.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona za finansijske izvestaje", baza =>
                DodajKoloneK2(baza, "magacin",
                    "Datum upisa u registar", "DATE",
                    "Povrsina", "DECIMAL(18,2) DEFAULT 0.00")
                + DodajKoloneK2("norrevex_schema", "baze",
                    "Telefon", "VARCHAR(50) DEFAULT ' '",
                    "Fax", "VARCHAR(50) DEFAULT ' '",
                    "Email", "VARCHAR(100) DEFAULT ' '",
                    "web", "VARCHAR(100) DEFAULT ' '",
                    "Skraceni naziv", "VARCHAR(100) DEFAULT ' '",
                    "Naziv delatnosti", "VARCHAR(100) DEFAULT ' '",
                    "Datum upisa u registar", "DATE",
                    "Datum evidentiranja u PDV", "DATE",
                    "Opstina", "VARCHAR(100) DEFAULT ' '",
                    "Stan", "VARCHAR(10) DEFAULT ' '",
                    "Povrsina", "DECIMAL(18,2) DEFAULT 0.00",
                    "Obveznik - JMBG", "VARCHAR(100) DEFAULT ' '",
                    "Obveznik - ime ime oca i prezime", "VARCHAR(100) DEFAULT ' '",
                    "Obveznik - opstina", "VARCHAR(100) DEFAULT ' '",
                    "Obveznik - mesto", "VARCHAR(100) DEFAULT ' '",
                    "Obveznik - adresa", "VARCHAR(100) DEFAULT ' '",
                    "Obveznik - stan", "VARCHAR(10) DEFAULT ' '",
                    "Obveznik - telefon", "VARCHAR(50) DEFAULT ' '",
                    "Procenat poreza na oporezivu i kapitalnu dobit", "DECIMAL(6,2) DEFAULT 10"));
        }

        private bool DodajKoloneZaNeplaceneRacune(decimal Verzija_promene)
        {
            // Each of the three tables is checked on its own, and a missing table gives null, so
            // only the tables that exist get the two columns.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona za neplacene racune", baza =>
                DodajKoloneK2(baza, "KPR", "Placeno", "TINYINT(1) DEFAULT 0", "DatumValute", "DATE DEFAULT NULL")
                + DodajKoloneK2(baza, "Prihodi", "Placeno", "TINYINT(1) DEFAULT 0", "DatumValute", "DATE DEFAULT NULL")
                + DodajKoloneK2(baza, "Rashodi", "Placeno", "TINYINT(1) DEFAULT 0", "DatumValute", "DATE DEFAULT NULL"));
        }

        /// <summary>
        /// Kes is added only to Rashodi, together with its idVirmani.
        /// </summary>
        private bool DodajKoloneZaNeplaceneRacune2(decimal Verzija_promene)
        {
            // The link to the payment order that settles the document, and the cash mark of an
            // expense.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona za neplacene racune 2", baza =>
                DodajKoloneK2(baza, "zaglavlje", "idVirmani", "INTEGER(10) DEFAULT 0")
                + DodajKoloneK2(baza, "KPR", "idVirmani", "INTEGER(10) DEFAULT 0")
                + DodajKoloneK2(baza, "Prihodi", "idVirmani", "INTEGER(10) DEFAULT 0")
                + DodajKoloneK2(baza, "Rashodi", "idVirmani", "INTEGER(10) DEFAULT 0", "Kes", "TINYINT(1) DEFAULT 0"));
        }

        private bool U_vezi_kontiranja_VP_avansa(decimal Verzija_promene)
        {
            // The advance lines (order 10 and up) of the wholesale calculation and invoice, and
            // the schemes of received (7) and given (23) advances.
            const string opis = "kontiranje avansa u veleprodaji";
            // The same scheme string is parsed twice, with a different selector each time.
            return IzvrsiKorak(Verzija_promene, opis, baza =>
            {
                // First the advance lines of documents 2 and 4, only for warehouses that already
                // post those documents (novDokument false). The null this call returns is
                // discarded.
                DopuniKontiranjeK2(opis, baza, SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_VP, ModulRMP.Veleprodaja,
                    (dokument, redosled) => (dokument == 2 || dokument == 4) && redosled >= 10, false);
                // Then every row of documents 7 and 23, for any warehouse of the wholesale type
                // that posts any document, since those schemes may not exist there yet.
                return DopuniKontiranjeK2(opis, baza, SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_VP, ModulRMP.Veleprodaja,
                    (dokument, redosled) => dokument == 7 || dokument == 23, true);
            });
        }

        private bool DodajRabatKontiranjuVPFakture(decimal Verzija_promene)
        {
            const string opis = "kontiranje rabata veleprodajne fakture";
            // Only the row with document 4 and order 9 is taken, and only for warehouses that
            // already post document 4.
            return IzvrsiKorak(Verzija_promene, opis, baza =>
                DopuniKontiranjeK2(opis, baza, SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_VP, ModulRMP.Veleprodaja,
                    (dokument, redosled) => dokument == 4 && redosled == 9, false));
        }
        #endregion

        #region Koraci od 7.00
        private bool DodajTabelePodesavanja(decimal Verzija_promene)
        {
            // The script is formatted with the firm's prefix, so the table is created in the firm
            // database that IzvrsiKorak passes.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele Podesavanja", baza =>
                KreirajTabeluK2(baza, "Podesavanja", SkriptBazeNorrevexSchema.strNorrevexSchemaPodesavanja));
        }

        private bool DodajTabeleStavke_nloga_blagajni(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele Stavke_naloga_blagajni", baza =>
                KreirajTabeluK2(baza, "Stavke_naloga_blagajni", SkriptNoveIDemoBaze.strStavke_naloga_blagajni));
        }

        private bool DodajTabeleZaKonobar(decimal Verzija_promene)
        {
            // Four tables joined into one script; names containing spaces are written with
            // backticks inside the creation scripts.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela za Konobar", baza =>
                KreirajTabeluK2(baza, "Cenovnik", SkriptNoveIDemoBaze.strCenovnik)
                + KreirajTabeluK2(baza, "Veza cenovnika i robe", SkriptNoveIDemoBaze.strVeza_cenovnika_i_robe)
                + KreirajTabeluK2(baza, "Konobar porudzbenica", SkriptNoveIDemoBaze.strKonobar_porudzbenica)
                + KreirajTabeluK2(baza, "Konobar stavke porudzbenice", SkriptNoveIDemoBaze.strKonobar_stavke_porudzbenice));
        }

        private bool Dodaj_Ukalkulisan_porez_na_malo_kontiranju_MP_kalkulacije(decimal Verzija_promene)
        {
            const string opis = "kontiranje ukalkulisanog poreza maloprodajne kalkulacije";
            // Only the row of document 2 with order 10 from the retail scheme, for retail
            // warehouses that already post document 2.
            return IzvrsiKorak(Verzija_promene, opis, baza =>
                DopuniKontiranjeK2(opis, baza, SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_MP, ModulRMP.Maloprodaja,
                    (dokument, redosled) => dokument == 2 && redosled == 10, false));
        }

        private bool Dodaj_kontiranje_IO_kalkulacije_u_MP(decimal Verzija_promene)
        {
            const string opis = "kontiranje kalkulacije interne otpremnice u maloprodaji";
            // With novDokument true, a retail warehouse that posts other documents but not yet
            // document 9 still receives all rows of document 9.
            return IzvrsiKorak(Verzija_promene, opis, baza =>
                DopuniKontiranjeK2(opis, baza, SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_MP, ModulRMP.Maloprodaja,
                    (dokument, redosled) => dokument == 9, true));
        }

        private bool Azuriraj_vezano_za_plate(decimal Verzija_promene)
        {
            // In the order of their foreign keys.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela za plate", baza =>
                KreirajTabeluK2(baza, "meseci", SkriptNoveIDemoBaze.strMeseci)
                + KreirajTabeluK2(baza, "doprinosi", SkriptNoveIDemoBaze.strDoprinosi)
                + KreirajTabeluK2(baza, "obracuni", SkriptNoveIDemoBaze.strObracuni)
                + KreirajTabeluK2(baza, "radnici", SkriptNoveIDemoBaze.strRadnici)
                + KreirajTabeluK2(baza, "zarade", SkriptNoveIDemoBaze.strZarade)
                + KreirajTabeluK2(baza, "sati_radne_organizacije", SkriptNoveIDemoBaze.strSati_radne_organizacije)
                + KreirajTabeluK2(baza, "sati_rada", SkriptNoveIDemoBaze.strSati_rada));
        }

        private bool Azuriraj_FKPR_i_FKIR(decimal Verzija_promene)
        {
            // Both operation tables are checked on their own, like the fkpr and fkir step.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela fkir_operacije i fkpr_operacije", baza =>
                KreirajTabeluK2(baza, "fkir_operacije", SkriptNoveIDemoBaze.strFKIR_operacije)
                + KreirajTabeluK2(baza, "fkpr_operacije", SkriptNoveIDemoBaze.strFKPR_operacije));
        }

        private bool Promeni_naziv_kolone_datum_zakljucenja_ugovora(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "promena naziva kolone datuma ugovora za duvan", baza =>
            {
                // Nothing to do without the partner table, or when the current name is already
                // present, which also makes a second run harmless.
                if (!PostojiTabela(baza, "poslovnipartner") || PostojiKolona(baza, "poslovnipartner", KOLONA_DATUM_UGOVORA_K2))
                    return null;
                // The leftmost column matching the pattern is the one that gets renamed.
                string stara = NadjiKolonuK2(baza, "poslovnipartner", "Datum%ugovora%");
                // Example: a column named Datum ugovora gives CHANGE COLUMN `Datum ugovora` `Datum
                // zakljucenja ugovora za duvan` DATE; when there is no match, the column is added
                // instead.
                return "ALTER TABLE " + PrefiksK2(baza) + "`poslovnipartner` "
                    + (stara == null ? "ADD COLUMN" : "CHANGE COLUMN `" + stara + "`") + " `" + KOLONA_DATUM_UGOVORA_K2 + "` DATE;";
            });
        }

        /// <summary>
        /// When the column already exists, DodajKoloneK2 gives null, and null plus the UPDATE text
        /// is still the UPDATE, so the fill runs again. IS NULL limits it to empty rows. Example:
        /// 18 becomes 20, while 5 stays 5.
        /// </summary>
        private bool PDV_Nova_stopa_1(decimal Verzija_promene)
        {
            // A rate without its new value gets the one it changed to (18 to 20, 8 to 10);
            // others keep their rate.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Novi procenat 1 u pdv", baza =>
                PostojiTabela(baza, "pdv")
                    ? DodajKoloneK2(baza, "pdv", "Novi procenat 1", "INT(2) DEFAULT NULL")
                        + "\r\nUPDATE " + PrefiksK2(baza) + "`pdv` SET `Novi procenat 1` = CASE Procenat WHEN 18 THEN 20 WHEN 8 THEN 10 ELSE Procenat END WHERE `Novi procenat 1` IS NULL;"
                    : null);
        }

        private bool Tabela_radnici(decimal Verzija_promene)
        {
            // A missing radnici is created from the current script; DodajKoloneK2 checks while the
            // script is being built, finds no table and returns null, because the creation script
            // already holds the columns.
            return IzvrsiKorak(Verzija_promene, "tabela radnici", baza =>
                KreirajTabeluK2(baza, "radnici", SkriptNoveIDemoBaze.strRadnici)
                + DodajKoloneK2(baza, "radnici",
                    "PIB_JMBG", "VARCHAR(13) DEFAULT NULL",
                    "Adresa", "VARCHAR(255) DEFAULT ''",
                    "Sediste", "VARCHAR(255)",
                    "Godina staza", "INT DEFAULT 0",
                    "Koeficijent", "DECIMAL(7,3) DEFAULT 1.000",
                    "Tekuci racun", "VARCHAR(255) DEFAULT ''",
                    "idOpstine", "INTEGER UNSIGNED DEFAULT 1",
                    "Osnivac", "TINYINT(1) DEFAULT 0",
                    "Registarski broj obveznika", "VARCHAR(255) DEFAULT ''",
                    "ZSP_ZSD", "TINYINT(1) DEFAULT 0",
                    "Procenat subvencionisanja poreza", "INT DEFAULT 0")
                + KreirajTabeluK2(baza, "prijava_odjava_radnika", SkriptNoveIDemoBaze.str_prijava_odjava_radnika));
        }

        private bool Dodaj_Konobar_kontrolni_kodovi(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele konobar_kontrolni_kodovi", baza =>
                KreirajTabeluK2(baza, "konobar_kontrolni_kodovi", SkriptNoveIDemoBaze.strKonobar_kontrolni_kodovi));
        }

        private bool Dodaj_kolone_doprinosima(decimal Verzija_promene)
        {
            // Four payroll columns for the contributions table; Redosled defaults to 0, and the
            // three text columns to empty strings.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona u doprinosi", baza =>
                DodajKoloneK2(baza, "doprinosi",
                    "Tekuci racun bolovanje preko 30 dana", "VARCHAR(20) DEFAULT ''",
                    "Tekuci racun porodiljsko bolovanje", "VARCHAR(20) DEFAULT ''",
                    "Sifra_republike", "VARCHAR(20) DEFAULT ''",
                    "Redosled", "INT(10) DEFAULT 0"));
        }

        private bool Dodaj_kolonu_nije_radnik_radnicima(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Nije_radnik u radnici", baza =>
                DodajKoloneK2(baza, "radnici", "Nije_radnik", "TINYINT(1) DEFAULT 0"));
        }

        private bool Dodaj_kolonu_racun_porodiljsko_preduzetnik(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Tekuci_racun_porodiljsko_preduzetnik u doprinosi", baza =>
                DodajKoloneK2(baza, "doprinosi", "Tekuci_racun_porodiljsko_preduzetnik", "VARCHAR(20) DEFAULT ''"));
        }

        /// <summary>
        /// Example: Kolicina 2.5 and NabavnaCena 4.10 give NabavnaVrednost 10.25. Rows that already
        /// have a value, or that have no price, are skipped, so a repeated run changes nothing.
        /// </summary>
        private bool Retroaktivno_popunjavanje_vrednosti_stavke_1(decimal Verzija_promene)
        {
            // Only items of locked documents: the stavke_BU trigger checks stock on unlocked ones,
            // and those are recalculated when they are saved again.
            return IzvrsiKorak(Verzija_promene, "popunjavanje nabavne vrednosti stavki", baza =>
                PostojiKolona(baza, "stavke", "NabavnaVrednost")
                    ? string.Format(@"UPDATE {0}`stavke` s JOIN {0}`zaglavlje` z ON z.idZaglavlje = s.idZaglavlje
  SET s.NabavnaVrednost = ROUND(s.Kolicina * s.NabavnaCena, 2)
  WHERE z.Status = 1 AND COALESCE(s.NabavnaVrednost, 0) = 0 AND COALESCE(s.NabavnaCena, 0) <> 0;", PrefiksK2(baza))
                    : null);
        }

        private bool Razliciti_doprinosi_u_platama(decimal Verzija_promene)
        {
            // Six separate contribution amounts, employee and employer side, each defaulting to
            // 0.00.
            return IzvrsiKorak(Verzija_promene, "dodavanje kolona pojedinacnih doprinosa u zarade", baza =>
                DodajKoloneK2(baza, "zarade",
                    "Doprinosi_radnik_PIO", "DECIMAL(18,2) DEFAULT 0.00",
                    "Doprinosi_radnik_zdravstveno", "DECIMAL(18,2) DEFAULT 0.00",
                    "Doprinosi_radnik_nezaposlenost", "DECIMAL(18,2) DEFAULT 0.00",
                    "Doprinosi_poslodavac_PIO", "DECIMAL(18,2) DEFAULT 0.00",
                    "Doprinosi_poslodavac_zdravstveno", "DECIMAL(18,2) DEFAULT 0.00",
                    "Doprinosi_poslodavac_nezaposlenost", "DECIMAL(18,2) DEFAULT 0.00"));
        }

        private bool Plate_Radnici_Datum_promene_staza(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "dodavanje kolone Datum_promene_staza u radnici", baza =>
                DodajKoloneK2(baza, "radnici", "Datum_promene_staza", "DATE DEFAULT NULL"));
        }

        private bool Azuriraj_FKPR_i_FKIR_stope(decimal Verzija_promene)
        {
            // The rates named in the fkir column titles follow the current ones, as strFKIR
            // writes them: 8 % became 10 %, and 18 % the higher rate.
            const string opis = "stope PDV u nazivima kolona fkir";
            // The step runs its own statement and returns null, so IzvrsiKorak gets no script from
            // it.
            return IzvrsiKorak(Verzija_promene, opis, baza =>
            {
                // Without fkir there are no titles to rewrite, and nothing is logged.
                if (!PostojiTabela(baza, "fkir"))
                    return null;
                // Logged before the UPDATE, so the log names the step even if the statement fails.
                Zabelezi(opis, baza);
                // In LIKE the \% matches a literal percent sign. The higher rate comes in through
                // the ?Visi parameter and CONCAT, so 'od 18%' becomes 'od ' plus that value plus
                // '%'.
                IzvrsiK2(string.Format(@"UPDATE {0}`fkir` SET Opis = REPLACE(Opis, 'od 18%', CONCAT('od ', ?Visi, '%')) WHERE Opis LIKE '%od 18\%%';
UPDATE {0}`fkir` SET Opis = REPLACE(Opis, 'od 8%', 'od 10%') WHERE Opis LIKE '%od 8\%%';", PrefiksK2(baza)),
                    "?Visi", SkriptNoveIDemoBaze._visi_procenat_po_danu);
                return null;
            });
        }

        private bool TipRobe(decimal Verzija_promene)
        {
            // strTipRobe overwrites the predefined rows; in an existing table they are only added
            // where missing, so names the user changed stay. Its closing ALTER names the table
            // without a schema, so the prefix is added there.
            return IzvrsiKorak(Verzija_promene, "tabela TipRobe", baza =>
            {
                // The prefix is taken once and used both for the format and for the regex
                // replacement.
                string prefiks = PrefiksK2(baza);
                // The regex runs after string.Format, so an ALTER that already carries {0} now
                // reads `db`.tiprobe and does not match. Only an ALTER with a bare table name is
                // qualified.
                string skript = Regex.Replace(string.Format(SkriptNoveIDemoBaze.strTipRobe, prefiks),
                    @"alter\s+table\s+tiprobe\b", "ALTER TABLE " + prefiks + "`TipRobe`", RegexOptions.IgnoreCase);
                // In a new table the REPLACE INTO seeds stay as written; only an existing table
                // switches to INSERT IGNORE INTO.
                return PostojiTabela(baza, "TipRobe") ? skript.Replace("REPLACE INTO", "INSERT IGNORE INTO") : skript;
            });
        }

        private bool Strani_kljuc_magacin_da_ne_brise(decimal Verzija_promene)
        {
            // A foreign key that deleted rows together with their warehouse is recreated with
            // ON DELETE RESTRICT; its ON UPDATE rule is kept.
            return IzvrsiKorak(Verzija_promene, "strani kljucevi na magacin bez brisanja", baza =>
            {
                // Every foreign key in the firm database that points at magacin and deletes in
                // cascade, one row per key. Its columns and referenced columns are joined in
                // ORDINAL_POSITION order so the pairs line up in keys of more than one column.
                MySqlCommand com = new MySqlCommand(@"SELECT r.TABLE_NAME, r.CONSTRAINT_NAME, r.UPDATE_RULE,
    GROUP_CONCAT(CONCAT('`', k.COLUMN_NAME, '`') ORDER BY k.ORDINAL_POSITION),
    GROUP_CONCAT(CONCAT('`', k.REFERENCED_COLUMN_NAME, '`') ORDER BY k.ORDINAL_POSITION)
  FROM information_schema.REFERENTIAL_CONSTRAINTS r
  JOIN information_schema.KEY_COLUMN_USAGE k ON k.CONSTRAINT_SCHEMA = r.CONSTRAINT_SCHEMA AND k.TABLE_NAME = r.TABLE_NAME AND k.CONSTRAINT_NAME = r.CONSTRAINT_NAME
  WHERE r.CONSTRAINT_SCHEMA = ?baza AND r.REFERENCED_TABLE_NAME = 'magacin' AND r.DELETE_RULE = 'CASCADE'
  GROUP BY r.TABLE_NAME, r.CONSTRAINT_NAME, r.UPDATE_RULE", conn);
                // The schema name goes in as a parameter, not into the SQL text.
                com.Parameters.AddWithValue("?baza", baza);
                // Collects a DROP and an ADD for each key. With no cascading key the result is an
                // empty string.
                StringBuilder sb = new StringBuilder();
                string prefiks = PrefiksK2(baza);
                // The reader is closed by using before the script is returned, so the connection
                // is free to run it. Backticks in table and constraint names are doubled so each
                // stays a single identifier. Format items: {3} is the kept ON UPDATE rule, and {4}
                // and {5} are the column lists.
                using (MySqlDataReader rdr = com.ExecuteReader())
                    while (rdr.Read())
                        sb.AppendFormat("ALTER TABLE {0}`{1}` DROP FOREIGN KEY `{2}`;\r\nALTER TABLE {0}`{1}` ADD CONSTRAINT `{2}` FOREIGN KEY ({4}) REFERENCES {0}`magacin` ({5}) ON DELETE RESTRICT ON UPDATE {3};\r\n",
                            prefiks, rdr.GetString(0).Replace("`", "``"), rdr.GetString(1).Replace("`", "``"), rdr.GetString(2), rdr.GetString(3), rdr.GetString(4));
                // Example: a key on stavke(idMagacin) with DELETE CASCADE and UPDATE CASCADE is
                // dropped and added again with ON DELETE RESTRICT ON UPDATE CASCADE.
                return sb.ToString();
            });
        }

        private bool Stavke_rashoda(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "kreiranje tabele stavke_rashoda", baza =>
                KreirajTabeluK2(baza, "stavke_rashoda", SkriptNoveIDemoBaze.str_stavke_rashoda));
        }

        private bool Izdatnice_iz_i_u_0(decimal Verzija_promene)
        {
            // The issue notes of ingredients made from an invoice need the recipes of goods and the
            // register of documents created from other documents.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela za izdatnice", baza =>
                KreirajTabeluK2(baza, "roba_sastoji_se_od", SkriptNoveIDemoBaze.str_roba_sastoji_se_od)
                + KreirajTabeluK2(baza, "kreirani_dokumenti", SkriptNoveIDemoBaze.str_kreirani_dokumenti));
        }

        private bool GrupeArtikalaNovaTabela(decimal Verzija_promene)
        {
            // The tables of the waiter web application, when grupeartikala is missing. Seeds
            // already present are skipped, and the demo operators are left out: their logins
            // (codes 1 to 4) do not belong in a working database.
            return IzvrsiKorak(Verzija_promene, "kreiranje tabela grupa artikala", baza =>
                PostojiTabela(baza, "grupeartikala")
                    ? null
                    : Regex.Replace(string.Format(SkriptNoveIDemoBaze.str_grupeartikala, PrefiksK2(baza)), @"INSERT INTO \S*`operateri`[^;]*;", string.Empty)
                        .Replace("INSERT INTO", "INSERT IGNORE INTO"));
        }

        private bool PostKolone(decimal Verzija_promene)
        {
            return IzvrsiKorak(Verzija_promene, "rutine, pogledi i okidaci", baza =>
            {
                // An empty string from the joined null parts means nothing is missing.
                string skript = TabeleIKoloneBezKorakaK2(baza);
                if (!string.IsNullOrEmpty(skript))
                {
                    // This is logged under its own description, separate from the step's.
                    Zabelezi("tabele i kolone bez posebnog koraka", baza);
                    // Run at once rather than returned, because the routines, views and triggers
                    // created next depend on these tables and columns.
                    new MySqlScript(conn, skript).Execute();
                }
                // A false result stops the step with an exception that names the database.
                if (!SkriptNoveIDemoBaze.IzvrsiSkriptovePoFirmi(conn, baza))
                    throw new Exception("Rutine, pogledi i okidači nisu napravljeni u bazi " + baza);
                // null, since everything has already been executed here.
                return null;
            });
        }

        /// <summary>
        /// When only norrevex_schema is being updated, the step reports success without touching
        /// anything.
        /// </summary>
        private bool ProveriVerziju(decimal Verzija_promene)
        {
            // Only firm databases carry a version row, and UpisiVerziju updates only an existing
            // one. A new row gets NULL, which ProcitajVerziju reads as a missing version.
            if (!azurirajNeSamoNorrevexSchemu)
                return true;
            const string opis = "upis baze u norrevex_schema.baze";
            return IzvrsiKorak(Verzija_promene, opis, baza =>
            {
                // The Verzija column belongs to the shared baze table, so it is checked there and
                // not in the firm database.
                string skript = DodajKoloneK2("norrevex_schema", "baze", "Verzija", "VARCHAR(10) DEFAULT ''");
                if (skript != null)
                {
                    Zabelezi(opis, baza);
                    // Run immediately, not returned, because the INSERT below names Verzija and
                    // needs the column first.
                    new MySqlScript(conn, skript).Execute();
                }
                // The row is inserted only if the firm's schema exists and baze has no row for it
                // yet. IzvrsiK2 returns the number of affected rows, so more than 0 means a row
                // was added, and only then is it logged.
                if (IzvrsiK2(@"INSERT INTO `norrevex_schema`.`baze` (NazivBaze, Verzija)
SELECT ?baza, NULL FROM DUAL
  WHERE EXISTS (SELECT 1 FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = ?baza)
    AND NOT EXISTS (SELECT 1 FROM `norrevex_schema`.`baze` WHERE NazivBaze = ?baza)", "?baza", baza) > 0)
                    Zabelezi(opis, baza);
                // Both statements have already run, so IzvrsiKorak gets nothing to execute.
                return null;
            });
        }
        #endregion

        #region Pomocne funkcije koraka
        /// <summary>
        /// The schema prefix {0} of the creation scripts.
        /// </summary>
        private static string PrefiksK2(string baza)
        {
            // The result of ImeUNavodnicima followed by a dot; placed before `tabela` in the
            // scripts, it makes the name schema-qualified.
            return ImeUNavodnicima(baza) + ".";
        }

        /// <summary>
        /// The creation script of a missing table, or null when the table exists.
        /// </summary>
        private string KreirajTabeluK2(string baza, string tabela, string skript)
        {
            // Because of string.Format, a creation script may contain no braces other than {0}, or
            // doubled ones; any other brace would be read as a format item.
            return PostojiTabela(baza, tabela) ? null : string.Format(skript, PrefiksK2(baza));
        }

        /// <summary>
        /// ADD COLUMN for the missing ones of the columns given as name, definition pairs.
        /// Null when none is missing, or when the table is missing: its creation script already
        /// has them all.
        /// </summary>
        private string DodajKoloneK2(string baza, string tabela, params string[] koloneIDefinicije)
        {
            // Each pair adds whatever SkriptKolone returns for it, and an empty builder at the end
            // becomes null.
            StringBuilder sb = new StringBuilder();
            // Pairs are read two at a time, and an unpaired last string is ignored. Example: 5
            // strings give pairs (0,1) and (2,3); at i = 4 the test 5 < 5 fails.
            for (int i = 0; i + 1 < koloneIDefinicije.Length; i += 2)
                sb.Append(SkriptKolone(baza, tabela, koloneIDefinicije[i], koloneIDefinicije[i + 1]));
            return sb.Length == 0 ? null : sb.ToString();
        }

        /// <summary>
        /// The length of a text column, 0 for a column of another type, -1 for a missing one.
        /// </summary>
        private long DuzinaTekstaK2(string baza, string tabela, string kolona)
        {
            // information_schema has no row for a missing column, so ExecuteScalar returns null,
            // which becomes -1; COALESCE turns the NULL length of a non-text type into 0.
            object duzina = KomandaK2("SELECT COALESCE(CHARACTER_MAXIMUM_LENGTH, 0) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = ?baza AND TABLE_NAME = ?tabela AND COLUMN_NAME = ?kolona",
                "?baza", baza, "?tabela", tabela, "?kolona", kolona).ExecuteScalar();
            return duzina == null || duzina == DBNull.Value ? -1 : Convert.ToInt64(duzina);
        }

        /// <summary>
        /// The first column of the table whose name matches the LIKE pattern, or null.
        /// </summary>
        private string NadjiKolonuK2(string baza, string tabela, string obrazac)
        {
            // ORDER BY ORDINAL_POSITION with LIMIT 1 picks the leftmost match; in the pattern, %
            // and _ are LIKE wildcards.
            object kolona = KomandaK2("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = ?baza AND TABLE_NAME = ?tabela AND COLUMN_NAME LIKE ?obrazac ORDER BY ORDINAL_POSITION LIMIT 1",
                "?baza", baza, "?tabela", tabela, "?obrazac", obrazac).ExecuteScalar();
            return kolona == null || kolona == DBNull.Value ? null : kolona.ToString();
        }

        /// <summary>
        /// Builds a command on conn from name, value pairs; every name must be a string, or the
        /// cast fails.
        /// </summary>
        private MySqlCommand KomandaK2(string sql, params object[] parametri)
        {
            MySqlCommand com = new MySqlCommand(sql, conn);
            // As in DodajKoloneK2, an unpaired last argument is skipped.
            for (int i = 0; i + 1 < parametri.Length; i += 2)
                com.Parameters.AddWithValue((string)parametri[i], parametri[i + 1]);
            return com;
        }

        /// <summary>
        /// Runs a statement with parameters given as name, value pairs, on the connection that
        /// IzvrsiKorak has opened.
        /// </summary>
        private int IzvrsiK2(string sql, params object[] parametri)
        {
            // Returns the affected row count reported by ExecuteNonQuery, which ProveriVerziju
            // uses to tell whether a row was inserted.
            return KomandaK2(sql, parametri).ExecuteNonQuery();
        }

        /// <summary>
        /// Copies into an empty Prihodi or Rashodi the documents kept in zaglavlje under the
        /// letter that the posting types give them ('r' for income, 'w' for expenses). Returns
        /// null, for IzvrsiKorak.
        /// </summary>
        private string NapuniIzZaglavljaK2(string opis, string baza, string tabela, string kolonaBroja, string kolonaIznosa, string slovo)
        {
            // SELECT EXISTS returns 0 or 1, so a table with even one row is left alone, and a
            // missing table is skipped too. This makes the copy run at most once.
            if (!PostojiTabela(baza, tabela)
                || Convert.ToInt32(KomandaK2("SELECT EXISTS (SELECT 1 FROM " + PrefiksK2(baza) + "`" + tabela + "`)").ExecuteScalar()) > 0)
                return null;
            // Logged only when the copy actually happens.
            Zabelezi(opis, baza);
            // NULLs from zaglavlje become 0, '' or 0.00 via COALESCE. BINARY keeps the letter
            // case-sensitive, so 'R' is not copied as 'r'.
            IzvrsiK2(string.Format(@"INSERT INTO {0}`{1}` (idPoslovniPartner, {2}, PK1, DatumKnjizenja, BrojDokumenta, DatumDokumenta, {3}, Status, idMagacin, idObracunskeJedinice, idKorisnik, idTipPrometa, idAvans, KEPU)
SELECT z.idPoslovniPartner, z.BrojKalkulacijeFakture, COALESCE(z.PK1, 0), z.DatumKnjizenja, COALESCE(z.BrojDokumenta, ''), z.DatumDokumenta, COALESCE(z.Iznos, 0.00), z.Status, z.idMagacin, z.idObracunskeJedinice, z.idKorisnik, z.idTipPrometa, z.idAvans, COALESCE(z.Kepu, 0)
  FROM {0}`zaglavlje` z
  WHERE BINARY z.Opis = ?slovo;", PrefiksK2(baza), tabela, kolonaBroja, kolonaIznosa), "?slovo", slovo);
            return null;
        }

        /// <summary>
        /// Marks the unmarked analytic accounts as the kontni_plan view reads them: 2 for an
        /// account of the firm's chart of accounts, 1 for a business partner's.
        /// </summary>
        private string IspraviAnalitikeK2(string baza)
        {
            // Both tables must exist, because the UPDATE reads KontniPlan. Example: an account
            // whose Konto is in KontniPlan gets 2, and one that is not gets 1.
            return PostojiTabela(baza, "Analitike") && PostojiTabela(baza, "KontniPlan")
                ? string.Format("UPDATE {0}`Analitike` a SET a.Tabela = IF(EXISTS (SELECT 1 FROM {0}`KontniPlan` k WHERE k.Konto = a.Konto), 2, 1) WHERE COALESCE(a.Tabela, 0) = 0;", PrefiksK2(baza))
                : null;
        }

        /// <summary>
        /// Adds to the posting scheme of every warehouse of the given type the rows of a default
        /// scheme (str_podrazumevane_seme_kontiranja_*) that izbor picks by document and order and
        /// that the warehouse does not have under the same description. A row goes only to a
        /// warehouse that already posts that document or, with novDokument, that posts any. The
        /// rows are inserted by the step itself; returns null, for IzvrsiKorak.
        /// </summary>
        private string DopuniKontiranjeK2(string opis, string baza, string sema, ModulRMP tip, Func<int, int, bool> izbor, bool novDokument)
        {
            // With no posting table there is nothing to extend, and nothing is logged.
            if (!PostojiTabela(baza, "KontiranjeDokumenata"))
                return null;
            string prefiks = PrefiksK2(baza);
            // With novDokument false, the EXISTS also requires the document itself; NOT EXISTS
            // skips a row the warehouse already has under the same description, so running again
            // inserts nothing new. idMagacin2 also takes the warehouse's own id.
            string sql = "INSERT INTO " + prefiks + @"`KontiranjeDokumenata` (idDokumenta, idSifrarnik, idMagacin, OpisPromene, KontoDuguje, KontoPotrazuje, idMagacin2, Opis, Redosled)
SELECT ?idDokumenta, ?idSifrarnik, m.idMagacin, ?OpisPromene, ?KontoDuguje, ?KontoPotrazuje, m.idMagacin, ?Opis, ?Redosled
  FROM " + prefiks + @"`magacin` m
  WHERE m.Tip = ?Tip
    AND EXISTS (SELECT 1 FROM " + prefiks + "`KontiranjeDokumenata` k WHERE k.idMagacin = m.idMagacin" + (novDokument ? string.Empty : " AND k.idDokumenta = ?idDokumenta") + @")
    AND NOT EXISTS (SELECT 1 FROM " + prefiks + "`KontiranjeDokumenata` k WHERE k.idMagacin = m.idMagacin AND k.idDokumenta = ?idDokumenta AND k.OpisPromene = ?OpisPromene)";
            // Makes the description logged at most once, at the first selected row, and not at all
            // when izbor picks none.
            bool zabelezeno = false;
            // A row of the scheme reads (document, sifrarnik, {1}, 'description', 'debit', 'credit', {1}, 'letter', order).
            foreach (Match red in Regex.Matches(sema, @"\((\d+),(\d+),\{1\},'([^']*)','([^']*)','([^']*)',\{1\},'(.)',(\d+)\)"))
            {
                // Groups 1 and 7 are the document and the order that izbor decides on; a row
                // written in another shape, with spaces after the commas for example, does not
                // match the pattern and is skipped.
                int dokument = int.Parse(red.Groups[1].Value), redosled = int.Parse(red.Groups[7].Value);
                if (!izbor(dokument, redosled))
                    continue;
                if (!zabelezeno)
                    Zabelezi(opis, baza);
                zabelezeno = true;
                // One INSERT per scheme row, each reaching every matching warehouse of the type;
                // (int)tip is compared with magacin.Tip.
                IzvrsiK2(sql, "?idDokumenta", dokument, "?idSifrarnik", int.Parse(red.Groups[2].Value), "?OpisPromene", red.Groups[3].Value,
                    "?KontoDuguje", red.Groups[4].Value, "?KontoPotrazuje", red.Groups[5].Value, "?Opis", red.Groups[6].Value,
                    "?Redosled", redosled, "?Tip", (int)tip);
            }
            return null;
        }

        /// <summary>
        /// Tables and columns of the creation scripts that no versioned step adds, made before the
        /// routines and views that use them.
        /// </summary>
        private string TabeleIKoloneBezKorakaK2(string baza)
        {
            // Parts are joined with +, so a null part counts as empty. tipovi_troska is created
            // before its columns are checked; for a table still missing while the script is built,
            // DodajKoloneK2 gives null because the creation script has them.
            return KreirajTabeluK2(baza, "usaglasavanje_kepu", SkriptNoveIDemoBaze.str_usaglasavanje_kepu)
                + KreirajTabeluK2(baza, "grupe", SkriptNoveIDemoBaze.str_grupe)
                + KreirajTabeluK2(baza, "tipovi_troska", SkriptNoveIDemoBaze.str_tipovi_troska)
                + DodajKoloneK2(baza, "tipovi_troska", "PDV_se_odbija", "TINYINT(1) DEFAULT 0", "Naziv", "VARCHAR(255) DEFAULT ''")
                + DodajKoloneK2(baza, "zaglavlje", "Privatno", "TINYINT(1) DEFAULT 0")
                + DodajKoloneK2(baza, "stavke", "Preneta_u_Kasu", "TINYINT(1) DEFAULT 0")
                + DodajKoloneK2(baza, "sifrarnikdokumenta", "mM_sifra", "VARCHAR(255) DEFAULT ''")
                + DodajKoloneK2(baza, "poslovnipartner", "Sifra", "VARCHAR(255) DEFAULT ''")
                + DodajKoloneK2(baza, "Konobar porudzbenica", "Nacin_placanja", "INT(10) DEFAULT 0")
                + DodajKoloneK2(baza, "radnici", "Osnivac_osigurano", "TINYINT(1) DEFAULT 0", "mM_sifra", "VARCHAR(255) DEFAULT ''")
                + DodajKoloneK2(baza, "obracuni", "Datum isplate", "DATE DEFAULT NULL", "idTip_obracuna", "INT(10) UNSIGNED DEFAULT 1")
                + DodajKoloneK2(baza, "meseci",
                    "Neoporezivi deo po clanu 18", "DECIMAL(18,2) DEFAULT 0.00",
                    "Neoporezivi_deo_po_clanu_18_1_4", "DECIMAL(18,2) DEFAULT 0.00",
                    "Najniza_mesecna_osnovica_doprinosa_clan_37", "DECIMAL(18,2) DEFAULT 0.00",
                    "Procenat_dividende", "DECIMAL(6,2) DEFAULT 15.00",
                    "Procenat_zakupa", "DECIMAL(6,2) DEFAULT 20.00")
                + DodajKoloneK2(baza, "doprinosi",
                    "Konto_TR", "VARCHAR(255) DEFAULT ''",
                    "Konto_TR_preko_30", "VARCHAR(255) DEFAULT ''",
                    "Konto_TR_porodiljsko", "VARCHAR(255) DEFAULT ''",
                    "Konto_TR_porodiljsko_preduzetnika", "VARCHAR(255) DEFAULT ''");
        }
        #endregion
    }
}
