/*
 * Holds MySQL scripts as static strings for building a new business database: tables for
 * documents, stock, VAT ledgers, payroll and waiter ordering, with their seed rows, plus a private
 * dictionary of routine, trigger and view definitions. Most scripts leave {0} to be filled later
 * by string.Format. In table scripts {0} sits directly before the backticked table name, so it
 * must be empty or end in a dot. In the dictionary it is the bare schema name. Static initializers
 * run top to bottom in this file, so any field read by a later initializer must stay above it.
 * Many tables declare foreign keys to tables made by other scripts, so the caller must either
 * follow the reference order or wrap the run in the foreign-key switch strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    partial class SkriptNoveIDemoBaze
    {
        /// <summary>
        /// Read once from the local clock when the type is first initialized, and never refreshed,
        /// so every later use sees the same moment. A process that keeps running into a new year
        /// still seeds rows for the year it started in. It must stay above pocetniDatum and
        /// zavrsniDatum. Field initializers run in textual order, so if it were moved below them
        /// they would read default(DateTime) and produce the first and last day of year 1.
        /// </summary>
        static DateTime datum = DateTime.Now;

        /// <summary>
        /// First and last day of datum's year, written as yyyy-MM-dd, a form MySQL accepts as a
        /// DATE literal. For a datum in year Y the pair is Y-01-01 and Y-12-31. The dashes are
        /// literal characters in a custom format string, so no culture-specific separator can
        /// replace them. Both values are concatenated as plain text into strKontrolaKnjizenja
        /// further down, which therefore has to stay after this declaration.
        /// </summary>
        static string pocetniDatum = (new DateTime(datum.Year, 1, 1)).ToString("yyyy-MM-dd"),
            zavrsniDatum = (new DateTime(datum.Year, 12, 31)).ToString("yyyy-MM-dd");

        #region strUkljuciIskljuciFK
        /// <summary>
        /// Switches off InnoDB foreign key checking for the current session only. With checks off,
        /// a CREATE TABLE may reference a parent table that does not exist yet, so the scripts
        /// below can run in any order. For example, Prihodi points at poslovnipartner, magacin and
        /// ObracunskeJedinice. The setting lives on one connection, so it must be issued on the
        /// same connection that runs the scripts. It should be followed there by ukljuci_kljuceve.
        /// </summary>
        public static string iskljuci_kljuceve = "set foreign_key_checks = 0 ;";

        /// <summary>
        /// Restores the foreign key checking switched off by iskljuci_kljuceve. Turning checks back
        /// on does not revalidate rows written while they were off. Seed rows inserted in between,
        /// such as the demo data in str_grupeartikala, are therefore never checked against their
        /// parent tables afterwards.
        /// </summary>
        public static string ukljuci_kljuceve = "set foreign_key_checks = 1 ;";
        #endregion

        public static string RM_poruka_zalihe = "U repromaterijalu nije dozvoljeno negativno stanje zaliha.";

        #region strKontiranjeDokumenata
        /// <summary>
        /// Posting rules table: for each document kind (idDokumenta), document code (idSifrarnik)
        /// and warehouse it keeps one row per posting line. Each row holds a description, a debit
        /// account and a credit account, ordered by Redosled (default 1) within the Opis letter.
        /// Accounts are VARCHAR(50) text, so values such as '433_' or '-2700' from the default
        /// schemes are stored as written. Only idSifrarnik and idMagacin have foreign keys, so
        /// sifrarnikdokumenta and Magacin must exist first unless checks are off. idMagacin2 is
        /// unchecked. str_podrazumevane_seme_kontiranja_VP and _MP fill this table.
        /// </summary>
        public static string strKontiranjeDokumenata = "CREATE TABLE IF NOT EXISTS {0}`KontiranjeDokumenata`\r\n (\r\n `idKontiranjeDokumenata` INTEGER(10) UNSIGNED PRIMARY KEY AUTO_INCREMENT NOT NULL,\r\n `idDokumenta` INTEGER(10) UNSIGNED NOT NULL,\r\n`idSifrarnik` INTEGER(10) UNSIGNED NOT NULL,\r\n`idMagacin` INTEGER(10) UNSIGNED NOT NULL,\r\n`OpisPromene` VARCHAR(200) NOT NULL,\r\n`KontoDuguje` VARCHAR(50) NOT NULL,\r\n\r\n`KontoPotrazuje` VARCHAR(50) NOT NULL,\r\n`idMagacin2` INTEGER(10) UNSIGNED NOT NULL,\r\n`Opis` CHAR(1) NOT NULL DEFAULT '', \r\n`Redosled` INTEGER(3) UNSIGNED NOT NULL DEFAULT 1,\r\nCONSTRAINT `KontiranjeDokumenata_ibfk_1` FOREIGN KEY (`idSifrarnik`) REFERENCES `sifrarnikdokumenta` (`idSifrarnik`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n CONSTRAINT `KontiranjeDokumenata_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strVirmani
        /// <summary>
        /// Payment order table. It declares no foreign keys, so it can be created at any point in
        /// the run. Amounts are DECIMAL(18,2) defaulting to 0.00, and Hitno is a 0/1 flag. Four
        /// columns have spaces in their names, so every query touching them must backtick them.
        /// Prihodi and Rashodi keep an idVirmani (signed, default 0) that refers to rows here
        /// without any constraint.
        /// </summary>
        public static string strVirmani = "CREATE TABLE IF NOT EXISTS {0}`Virmani`\r\n(\r\n`idVirmani` INTEGER(10) UNSIGNED AUTO_INCREMENT PRIMARY KEY,\r\n`Duznik` VARCHAR(200),\r\n`Doznaka` VARCHAR(200),\r\n`Poverilac` VARCHAR(200),\r\n`SifraPlacanja` VARCHAR(50),\r\n`Valuta` VARCHAR(50),\r\n`Iznos` DECIMAL(18,2) DEFAULT 0.00,\r\n`RacunDuznika` VARCHAR(50),\r\n`ModelZaduzenje` VARCHAR(50),\r\n`PozivNaBrojZaduzenjeManje` VARCHAR(50),\r\n`PozivNaBrojZaduzenjeVece` VARCHAR(50),\r\n`RacunPoverioca` VARCHAR(50),\r\n`ModelOdobrenje` VARCHAR(50),\r\n`PozivNaBrojOdobrenje` VARCHAR(50),\r\n`Mesto` VARCHAR(50),\r\n`Vreme` DATETIME,\r\n`Hitno` TINYINT(1),\r\n`Naziv banke duznika` VARCHAR(200) DEFAULT '',\r\n`Mesto banke duznika` VARCHAR(200) DEFAULT '',\r\n`Naziv banke poverioca` VARCHAR(200) DEFAULT '',\r\n`Mesto banke poverioca` VARCHAR(200) DEFAULT ''\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strPrenosUFinansijsko
        /// <summary>
        /// Lines prepared for transfer into the financial ledger. Each row holds one account with a
        /// debit (Duguje) or credit (Potrazuje) amount, both defaulting to 0.00. idPrograma and
        /// idZaglavlje carry no foreign keys, so nothing checks them. Konto is only VARCHAR(12): a
        /// longer account code raises an error under strict sql_mode and is silently cut otherwise.
        /// RadniNalog defaults to an empty string rather than NULL.
        /// </summary>
        public static string strPrenosUFinansijsko = "CREATE TABLE IF NOT EXISTS {0}`PrenosUFinansijsko`\r\n(\r\n`idPrenos` INTEGER(10) UNSIGNED PRIMARY KEY AUTO_INCREMENT,\r\n`idPrograma` INTEGER(10) UNSIGNED NOT NULL,\r\n`idZaglavlje` INTEGER(10) UNSIGNED NOT NULL,\r\n`Konto` VARCHAR(12) NOT NULL,\r\n`DatumKnjizenja` DATETIME,\r\n`DatumValute` DATETIME,\r\n`DatumDPO` DATETIME,\r\n`DatumDokumenta` DATETIME,\r\n`Duguje` DECIMAL(18,2) DEFAULT 0.00,\r\n`Potrazuje` DECIMAL(18,2) DEFAULT 0.00,\r\n`RadniNalog` VARCHAR(15) DEFAULT ''\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion


        #region strTipRobe
        /// <summary>
        /// Formatted once, at type initialization. The doubled {{0}} become single {0} placeholders
        /// for the later table prefix, while the lone {0} receives
        /// Promenljive.Broj_predefinisanih_tipova_robe as the next auto-increment value. REPLACE
        /// INTO with fixed ids 1–8 resets those rows' names on every run. Id 4 matters elsewhere:
        /// the stavke triggers treat idTipRobe = 4 as a service, and repromaterijal_stanje_zaliha
        /// flips the sign for it. If the count given is 8 or less, InnoDB raises the counter to the
        /// highest id + 1, that is 9. A larger count makes user types start at that number.
        /// </summary>
        public static string strTipRobe =
            string.Format(
@"CREATE TABLE IF NOT EXISTS {{0}}`TipRobe`
(
`idTipRobe` INTEGER(10) UNSIGNED PRIMARY KEY AUTO_INCREMENT,
`Naziv` VARCHAR(40)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

REPLACE INTO {{0}}`TipRobe` VALUES 
  (1,'')
, (2,'Hrana')
, (3,'Pice')
, (4,'Usluga')
, (5,'Poluproizvod')
, (6,'Proizvod')
, (7,'Roba')
, (8,'Materijal')
;

alter table tiprobe auto_increment = {0};
", Promenljive.Broj_predefinisanih_tipova_robe);
        #endregion

        #region strObracunskeJedinice
        /// <summary>
        /// Unit table, seeded with row 1 holding only empty strings. Prihodi, Rashodi, KasaStavke,
        /// radninalozi and PopisRobeZaglavlje all default idObracunskeJedinice to 1 under a foreign
        /// key. That row must therefore exist before any of them receives data while checks are on.
        /// REPLACE INTO resets row 1 to empty strings each time the script runs.
        /// </summary>
        public static string strObracunskeJedinice = "CREATE TABLE IF NOT EXISTS {0}`ObracunskeJedinice`\r\n(\r\n`idObracunskeJedinice` INTEGER(10) UNSIGNED PRIMARY KEY AUTO_INCREMENT NOT NULL,\r\n`Sifra` VARCHAR(18),\r\n`Naziv` VARCHAR(45),\r\n`Prodavnica` VARCHAR(10),\r\n`Konto` VARCHAR(12)\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n\r\nREPLACE INTO `ObracunskeJedinice` VALUES (1,'','','','');\r\n";
        #endregion

        #region strStavkeAvansa
        /// <summary>
        /// Lines of an advance invoice, tied to zaglavlje by a NO ACTION foreign key, so a header
        /// cannot be deleted while it still has lines. ProcenatPDV defaults to 20. The three
        /// amounts are stored separately and the database does not relate them. Keeping, for
        /// example, 120.00 = 100.00 + 20.00 is up to whoever writes the row. idTipRobe defaults to
        /// 1, the empty type, and follows renumbering in TipRobe through ON UPDATE CASCADE.
        /// idZaglavlje2 defaults to 0 and has no constraint.
        /// </summary>
        public static string strStavkeAvansa = "CREATE TABLE IF NOT EXISTS {0}`stavkeavansa` (\r\n  `idStavkeAvansa` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idZaglavlje` INT(10) UNSIGNED NOT NULL,\r\n  `NazivStavkeAvansa` VARCHAR(200) DEFAULT '',\r\n  `IznosStavkeSaPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProcenatPDV` INT(2) DEFAULT '20',\r\n  `IznosPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `IznosStavkeBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Usluga` TINYINT(1) DEFAULT '0',\r\n  `idZaglavlje2` INT(10) UNSIGNED NOT NULL DEFAULT 0,\r\n  `idTipRobe` INTEGER(10) UNSIGNED DEFAULT 1,\r\n  KEY `VezaSaStavkama` (`idZaglavlje`),\r\n  CONSTRAINT `stavkeavansa_ibfk_1` FOREIGN KEY (`idZaglavlje`) REFERENCES `zaglavlje` (`idZaglavlje`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n  ,CONSTRAINT `stavkeavansa_ibfk_2` FOREIGN KEY (`idTipRobe`) REFERENCES `TipRobe`(`idTipRobe`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strVezaAvansa
        /// <summary>
        /// Links two zaglavlje rows, in order 1 then 2. Both columns carry NO ACTION foreign keys,
        /// so with checks on neither header can be deleted while a link points at it. Only the
        /// surrogate id is unique: the same pair may be stored twice, and a header may be linked to
        /// itself.
        /// </summary>
        public static string strVezaAvansa = "CREATE TABLE IF NOT EXISTS {0}`vezaavansa` (\r\n  `idVezaAvansa` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idZaglavlje1` INT(10) UNSIGNED NOT NULL,\r\n  `idZaglavlje2` INT(10) UNSIGNED NOT NULL,\r\n  KEY `Zaglavlje1` (`idZaglavlje1`),\r\n  KEY `Zaglavlje2` (`idZaglavlje2`),\r\n  CONSTRAINT `vezaavansa_ibfk_Zaglavlje1` FOREIGN KEY (`idZaglavlje1`) REFERENCES `zaglavlje` (`idZaglavlje`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `vezaavansa_ibfk_Zaglavlje2` FOREIGN KEY (`idZaglavlje2`) REFERENCES `zaglavlje` (`idZaglavlje`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strKontrolaKnjizenja
        /// <summary>
        /// Allowed date ranges per date kind, used in posting checks. The INSERT seeds four rows
        /// (posting, document, supply and due date), each spanning the year held in pocetniDatum
        /// and zavrsniDatum. Those dates are fixed when the type is initialized. INSERT IGNORE with
        /// explicit ids 1–4 leaves existing rows alone, so a rerun keeps any ranges the user has
        /// already edited. idTipMagacina 0 marks these rows as not tied to a warehouse type.
        /// </summary>
        public static string strKontrolaKnjizenja = "CREATE TABLE IF NOT EXISTS {0}`kontrolaknjizenja` (\r\n  `idKontrolaKnjizenja` INT(10) UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,\r\n  `idTipMagacina` INT(10) UNSIGNED NOT NULL DEFAULT 0,\r\n  `idDatuma` INT(10) UNSIGNED NOT NULL DEFAULT 1,\r\n  `OpisDatuma` VARCHAR(50) DEFAULT '',\r\n  `Od` DATE DEFAULT NULL,\r\n  `Do` DATE DEFAULT NULL,\r\n  KEY `PoTipu` (`idTipMagacina`),\r\n  KEY `PoDatumu` (`idDatuma`)\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n\r\nINSERT IGNORE INTO {0}`kontrolaknjizenja` (idKontrolaKnjizenja, idTipMagacina, idDatuma, OpisDatuma, Od, Do) \r\nVALUES\r\n(1,0,1,'Datum knjiženja','" + pocetniDatum + "','" + zavrsniDatum + "'),\r\n(2,0,2,'Datum dokumenta','" + pocetniDatum + "','" + zavrsniDatum + "'),\r\n(3,0,3,'Datum prometa dobara','" + pocetniDatum + "','" + zavrsniDatum + "'),\r\n(4,0,4,'Datum valute','" + pocetniDatum + "','" + zavrsniDatum + "');\r\n";
        #endregion

        #region strPrihodi
        /// <summary>
        /// Income book, split into columns by VAT rate and by goods or services. No column is
        /// computed in the database, so SvegaPrihoda must be written by the caller.
        /// Pregled_prihoda_prodavnice sums SvegaPrihoda by partner: 3 goes to cash, 2 to cheques, 1
        /// to cards, above 4 to invoices. The three foreign keys require poslovnipartner, magacin
        /// and ObracunskeJedinice. The idObracunskeJedinice default of 1 relies on the row seeded
        /// by strObracunskeJedinice. idAvans, KEPU and idVirmani are plain numbers defaulting to 0,
        /// with no constraint.
        /// </summary>
        public static string strPrihodi = "CREATE TABLE IF NOT EXISTS {0}`Prihodi` (\r\n  `idPrihodi` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n  `idPoslovniPartner` INT(10) UNSIGNED NOT NULL,\r\n  `BrojPrihoda` VARCHAR(12) NOT NULL,\r\n  `PK1` INT(10) UNSIGNED DEFAULT 0,\r\n  `DatumKnjizenja` DATE DEFAULT NULL,\r\n  `Opis` VARCHAR(200) COLLATE utf8_unicode_ci default NULL,\r\n  `BrojDokumenta` VARCHAR(30) DEFAULT '',\r\n  `DatumDokumenta` DATE DEFAULT NULL,\r\n  `PoOpstojStopi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `PoPosebnojStopi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `DobraBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `UslugeSaPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `UslugeBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `OstaliPrihodi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `SvegaPrihoda` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ObracunatiPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Status` tinyint(1) NOT NULL default 0,\r\n  `idMagacin` INT UNSIGNED NOT NULL,\r\n  `idObracunskeJedinice` INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL,\r\n  `idKorisnik` INTEGER(10) UNSIGNED DEFAULT NULL,\r\n  `idTipPrometa` INTEGER(10) UNSIGNED NOT NULL DEFAULT 1,\r\n  `idAvans` INTEGER(10) UNSIGNED NOT NULL DEFAULT 0,\r\n  `KEPU` INT(10) UNSIGNED DEFAULT 0,\r\n  `Placeno` TINYINT(1) DEFAULT 0,\r\n  `idVirmani` INTEGER(10) DEFAULT 0,\r\n  `DatumValute` DATE DEFAULT NULL,\r\n  PRIMARY KEY  (`idPrihodi`),\r\n  KEY `PoPoslovnimPartnerima` (`idPoslovniPartner`),\r\n  KEY `PoKorisniku` (`idKorisnik`),\r\n  KEY `PoAvansu` (`idAvans`),\r\n  CONSTRAINT `prihodi_ibfk_1` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `poslovnipartner` (`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `prihodi_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `prihodi_ibfk_3` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strRashodi
        /// <summary>
        /// Expense book, built like Prihodi but with input-VAT and cost columns. KPRDaNe defaults
        /// to 1 and Kes to 0. PrethodniPDVNeOdbiti holds input VAT that cannot be deducted.
        /// stavke_rashoda references this table with ON DELETE CASCADE, so deleting a Rashodi row
        /// also removes its stavke_rashoda lines. The partner, warehouse and unit foreign keys
        /// follow the same rules as in Prihodi.
        /// </summary>
        public static string strRashodi = "CREATE TABLE IF NOT EXISTS {0}`Rashodi` (\r\n  `idRashodi` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT,\r\n  `idPoslovniPartner` INT(10) UNSIGNED NOT NULL,\r\n  `BrojRashoda` VARCHAR(12) NOT NULL,\r\n  `PK1` INT(10) UNSIGNED DEFAULT 0,\r\n  `DatumKnjizenja` DATE DEFAULT NULL,\r\n  `Opis` VARCHAR(200) COLLATE utf8_unicode_ci default NULL,\r\n  `BrojDokumenta` VARCHAR(30) DEFAULT '',\r\n  `DatumDokumenta` DATE DEFAULT NULL,\r\n  `PrethodniPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `LicniRashodi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NematerijalniTroskovi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `FinansijskiRashodi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Rashodi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Status` tinyint(1) NOT NULL default 0,\r\n  `idMagacin` INT UNSIGNED NOT NULL,\r\n  `idObracunskeJedinice` INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL,\r\n  `idKorisnik` INTEGER(10) UNSIGNED DEFAULT NULL,\r\n  `idTipPrometa` INTEGER(10) UNSIGNED NOT NULL DEFAULT 1,\r\n  `idAvans` INTEGER(10) UNSIGNED NOT NULL DEFAULT 0,\r\n  `KEPU` INT(10) UNSIGNED DEFAULT 0,\r\n  `PrethodniPDVNeOdbiti` DECIMAL(18,2) DEFAULT '0.00',\r\n  `KPRDaNe` TINYINT(1) DEFAULT 1,\r\n  `Placeno` TINYINT(1) DEFAULT 0,\r\n  `idVirmani` INTEGER(10) DEFAULT 0,\r\n  `DatumValute` DATE DEFAULT NULL,\r\n  `Kes` TINYINT(1) DEFAULT 0,\r\n\r\n  PRIMARY KEY  (`idRashodi`),\r\n  KEY `PoPoslovnimPartnerima` (`idPoslovniPartner`),\r\n  KEY `PoKorisniku` (`idKorisnik`),\r\n  KEY `PoAvansu` (`idAvans`),\r\n  CONSTRAINT `Rashodi_ibfk_1` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `poslovnipartner` (`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `Rashodi_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `Rashodi_ibfk_3` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strPunjenjeSifrarnikaDokumenta
        /// <summary>
        /// Seeds seven document codes, '10' to '70', all with Zakljucano = 1. It is a plain INSERT
        /// with no explicit ids, so a second run adds another set, or fails if the table's keys
        /// forbid duplicates. The same two-digit numbers reappear as SifraDokumenta in fkpr and
        /// fkir. p_fkir and p_fkpr match those against the first two characters of
        /// promene.BrojNaloga.
        /// </summary>
        public static string strPunjenjeSifrarnikaDokumenta = "INSERT INTO {0}sifrarnikdokumenta (Sifra, Naziv, Zakljucano, mM_sifra) VALUES \r\n('10', 'Izvodi banke', 1, 'TRD'),\r\n('20', 'Blagajna', 1, 'BL'),\r\n('30', 'Ulazna faktura', 1, 'PR'),\r\n('40', 'Izlazna faktura', 1, 'IR'),\r\n('50', 'Mesovita dokumenta', 1, 'FT'),\r\n('60', 'Pocetno stanje', 1, 'OTV'),\r\n('70', 'Zavrsna knjizenja', 1, 'ZAK');\r\n";
        #endregion

        #region strVezaRobeIPoslovnihPartnera
        /// <summary>
        /// Links goods to business partners. Both ids are nullable and covered only by plain
        /// indexes, not foreign keys. Rows can therefore point at deleted goods or partners, and
        /// the same pair can be stored more than once.
        /// </summary>
        public static string strVezaRobeIPoslovnihPartnera = "CREATE TABLE IF NOT EXISTS {0}`VezaRobeIPoslovnihPartnera` (\r\n  `idVezaRobeIPoslovnihPartnera` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idRoba` INT(10) UNSIGNED,\r\n  `idPoslovniPartner` INT(10) UNSIGNED,\r\n  KEY `PoRobi` (`idRoba`),\r\n  KEY `PoPoslovnimPartnerima` (`idPoslovniPartner`)\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strKasaStavke
        /// <summary>
        /// Cash-register lines, each one also carrying its receipt's header data: number, dates,
        /// and the payment split into Gotovina, Kartica and Cek. VremeKreiranja, VremeNaplate and
        /// VremeUZaglavlje are VARCHAR(20), so they compare and sort as text, not as times.
        /// DatumValute is NOT NULL with no default, so every insert must supply it. idZaglavlje is
        /// NOT NULL but has no foreign key. The four foreign keys need Roba, PoslovniPartner,
        /// ObracunskeJedinice and Magacin.
        /// </summary>
        public static string strKasaStavke = "CREATE TABLE IF NOT EXISTS {0}`KasaStavke` (\r\n  `idKasaStavke` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idRoba` INT(10) UNSIGNED NOT NULL,\r\n  `Kolicina` DECIMAL(18,3) NOT NULL,\r\n  `NabavnaCena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProdajnaCena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProdajnaVrednost` decimal(18,2) default '0.00',\r\n  `IznosPDV` decimal(18,2) default '0.00',\r\n  `ProdajnaVrednostBezPDV` decimal(18,2) default '0.00',\r\n  `NabavnaVrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NabavniIznosPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NabavnaVrednostBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `idKorisnik` INTEGER(10) UNSIGNED DEFAULT NULL,\r\n  `ImeKorisnik` VARCHAR(50) NOT NULL DEFAULT '',\r\n  `Smena` INTEGER(10) UNSIGNED NOT NULL DEFAULT 1,\r\n  `VremeKreiranja` VARCHAR(20) NOT NULL DEFAULT '',\r\n  `VremeNaplate` VARCHAR(20) NOT NULL DEFAULT '',\r\n  `VremeUZaglavlje` VARCHAR(20) NOT NULL DEFAULT '',\r\n\r\n  `idMagacin` INT UNSIGNED NOT NULL,\r\n  `idPoslovniPartner` INT(10) UNSIGNED NOT NULL,\r\n  `DatumDokumenta` DATE DEFAULT NULL,\r\n  `DatumKnjizenja` DATE DEFAULT NULL,\r\n  `DatumValute` DATE NOT NULL,\r\n  `BrojRacuna` VARCHAR(12) NOT NULL,\r\n  `BrojFiskalnogIsecka` VARCHAR(30) DEFAULT '',\r\n  `BrojKartice` VARCHAR(30) DEFAULT '',\r\n  `BrojSLIP` VARCHAR(30) DEFAULT '',\r\n  `UkupanIznos` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Gotovina` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Kartica` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Cek` DECIMAL(18,2) DEFAULT '0.00',\r\n  `KEPU` INT(10) UNSIGNED DEFAULT '0',\r\n  `Status` TINYINT(1) NOT NULL DEFAULT 0,\r\n  `idObracunskeJedinice` INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL,\r\n  `Placeno` TINYINT(1) DEFAULT 0,\r\n  `PK1` INT(10) UNSIGNED DEFAULT 0,\r\n\r\n  `idZaglavlje` INT(10) UNSIGNED NOT NULL,\r\n  \r\n  KEY `PoRobi` (`idRoba`),\r\n  KEY `VezaSaZaglavljem` (`idZaglavlje`),\r\n  KEY `PoPoslovnimPartnerima` (`idPoslovniPartner`),\r\n  KEY `PoKasiru` (`idKorisnik`),\r\n  CONSTRAINT `KasaStavke_ibfk_1` FOREIGN KEY (`idRoba`) REFERENCES `Roba` (`idRoba`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `KasaStavke_ibfk_2` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `PoslovniPartner` (`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `KasaStavke_ibfk_3` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `KasaStavke_ibfk_4` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region strFKPR
        /// <summary>
        /// Column map of the purchase VAT book for document codes 30 and 50. The ids are explicit
        /// and skip values: for code 30 there are no ids 10, 12 or 17, and no column '10'.
        /// fkpr_operacije points at these exact ids, so they must not be renumbered. Kolona is
        /// text, so '10' sorts before '2'; the views pad it with lpad(…, 15) to restore numeric
        /// order. A plain INSERT with fixed ids fails with a duplicate key if the rows already
        /// exist.
        /// </summary>
        public static string strFKPR = "CREATE TABLE IF NOT EXISTS {0}`fkpr` (\r\n  `idFKPR` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `SifraDokumenta` INT(10) UNSIGNED NOT NULL,\r\n  `Kolona` VARCHAR(10) DEFAULT '0',\r\n  `Konto` VARCHAR(70) DEFAULT '',\r\n  `Opis` VARCHAR(170) DEFAULT '',\r\n  `Menja` TINYINT(1) DEFAULT 1,\r\n  \r\n  KEY `PoDokumentu` (`SifraDokumenta`)\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n\r\nINSERT INTO {0}`fkpr` (idFKPR, SifraDokumenta, Kolona, Opis, Menja)\r\nVALUES\r\n(1, 30, '1', 'Redni broj', 0),\r\n(2, 30, '2', 'Datum knjiženja', 0),\r\n(3, 30, '3', 'Datum prijema isprave i plaćanja naknade poljoprivredniku', 1),\r\n(4, 30, '4', 'Broj računa', 0),\r\n(5, 30, '5', 'Datum izdavanja računa', 0),\r\n(6, 30, '6', 'Naziv dobavljača', 1),\r\n(7, 30, '7', 'PIB/JMBG dobavljača', 1),\r\n(8, 30, '8', 'Ukupna naknada sa PDV-om', 1),\r\n(9, 30, '9', 'Oslobođene nabavke i nabavke od lica koji nisu obveznici PDV', 1),\r\n\r\n(11, 30, '11', 'Naknada bez PDV', 1),\r\n(13, 30, '12', 'Ukupan iznos obračunatog PDV', 1),\r\n(14, 30, '13', 'Iznos prethodnog PDV koji se može odbiti', 1),\r\n(15, 30, '14', 'Iznos prethodnog PDV koji se ne može odbiti', 1),\r\n(16, 30, '15', 'Vrednost uvezenih dobara na koja se plaća PDV', 1),\r\n(18, 30, '16', 'Iznos PDV koji je plaćen pri uvozu dobara', 1),\r\n(19, 30, '17', 'Vrednost primljenih dobara i usluga od poljoprivrednika', 1),\r\n(20, 30, '18', 'Iznos naknade poljoprivredniku', 1),\r\n\r\n(21, 50, '1', 'Redni broj', 0),\r\n(22, 50, '2', 'Datum knjiženja', 0),\r\n(23, 50, '3', 'Datum prijema isprave i plaćanja naknade poljoprivredniku', 1),\r\n(24, 50, '4', 'Broj računa', 0),\r\n(25, 50, '5', 'Datum izdavanja računa', 0),\r\n(26, 50, '6', 'Naziv dobavljača', 1),\r\n(27, 50, '7', 'PIB/JMBG dobavljača', 1),\r\n(28, 50, '8', 'Ukupna naknada sa PDV-om', 1),\r\n(29, 50, '9', 'Oslobođene nabavke i nabavke od lica koji nisu obveznici PDV', 1),\r\n\r\n(31, 50, '11', 'Naknada bez PDV', 1),\r\n(33, 50, '12', 'Ukupan iznos obračunatog PDV', 1),\r\n(34, 50, '13', 'Iznos prethodnog PDV koji se može odbiti', 1),\r\n(35, 50, '14', 'Iznos prethodnog PDV koji se ne može odbiti', 1),\r\n(36, 50, '15', 'Vrednost uvezenih dobara na koja se plaća PDV', 1),\r\n(38, 50, '16', 'Iznos PDV koji je plaćen pri uvozu dobara', 1),\r\n(39, 50, '17', 'Vrednost primljenih dobara i usluga od poljoprivrednika', 1),\r\n(40, 50, '18', 'Iznos naknade poljoprivredniku', 1)\r\n;\r\n";
        #endregion

        #region strFKIR
        /// <summary>
        /// Column map of the sales VAT book for document codes 40, 20 and 50, with contiguous ids
        /// 1–51 split over three INSERTs. The higher-rate labels take the value of
        /// _visi_procenat_po_danu at the moment this initializer runs. If it is 20, they read
        /// 'Osnovica po stopi od 20%', while the 10% labels are fixed text. fkir_operacije refers
        /// to ids 5–51 by number. A rerun on a filled table stops at the first duplicate key.
        /// </summary>
        public static string strFKIR = "CREATE TABLE IF NOT EXISTS {0}`fkir` (\r\n  `idFKIR` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `SifraDokumenta` INT(10) UNSIGNED NOT NULL,\r\n  `Kolona` VARCHAR(10) DEFAULT '0',\r\n  `Konto` VARCHAR(70) DEFAULT '',\r\n  `Opis` VARCHAR(170) DEFAULT '',\r\n  `Menja` TINYINT(1) DEFAULT 1,\r\n  \r\n  KEY `PoDokumentu` (`SifraDokumenta`)\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n\r\nINSERT INTO {0}`fkir` (idFKIR, SifraDokumenta, Kolona, Opis, Menja)\r\nVALUES\r\n(1, 40, '1', 'Redni broj', 0),\r\n(2, 40, '2', 'Datum knjiženja', 0),\r\n(3, 40, '3', 'Broj računa', 1),\r\n(4, 40, '4', 'Datum izdavanja računa', 0),\r\n(5, 40, '5', 'Kupac', 1),\r\n(6, 40, '6', 'PIB kupca', 1),\r\n(7, 40, '7', 'Ukupna naknada sa PDV-om', 1),\r\n(8, 40, '8', 'Oslobođeno sa pravom', 0),\r\n(9, 40, '9', 'Oslobođeno bez prava', 0),\r\n(10, 40, '10', 'Promet u inostranstvu sa pravom na odbitak PDV-a', 1),\r\n(11, 40, '11', 'Promet u inostranstvu bez prava na odbitak PDV-a', 0),\r\n(12, 40, '12', 'Osnovica po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(13, 40, '13', 'Iznos PDV po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(14, 40, '14', 'Osnovica po stopi od 10%', 1),\r\n(15, 40, '15', 'Iznos PDV po stopi od 10%', 1),\r\n(16, 40, '16', 'Ukupan promet', 0),\r\n(17, 40, '17', 'Promet', 0)\r\n;\r\n\r\nINSERT INTO {0}`fkir` (idFKIR, SifraDokumenta, Kolona, Opis, Menja)\r\nVALUES\r\n(18, 20, '1', 'Redni broj', 0),\r\n(19, 20, '2', 'Datum knjiženja', 0),\r\n(20, 20, '3', 'Broj računa', 1),\r\n(21, 20, '4', 'Datum izdavanja računa', 0),\r\n(22, 20, '5', 'Kupac', 1),\r\n(23, 20, '6', 'PIB kupca', 1),\r\n(24, 20, '7', 'Ukupna naknada sa PDV-om', 1),\r\n(25, 20, '8', 'Oslobođeno sa pravom', 0),\r\n(26, 20, '9', 'Oslobođeno bez prava', 0),\r\n(27, 20, '10', 'Promet u inostranstvu sa pravom na odbitak PDV-a', 1),\r\n(28, 20, '11', 'Promet u inostranstvu bez prava na odbitak PDV-a', 0),\r\n(29, 20, '12', 'Osnovica po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(30, 20, '13', 'Iznos PDV po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(31, 20, '14', 'Osnovica po stopi od 10%', 1),\r\n(32, 20, '15', 'Iznos PDV po stopi od 10%', 1),\r\n(33, 20, '16', 'Ukupan promet', 0),\r\n(34, 20, '17', 'Promet', 0)\r\n;\r\n\r\nINSERT INTO {0}`fkir` (idFKIR, SifraDokumenta, Kolona, Opis, Menja)\r\nVALUES\r\n(35, 50, '1', 'Redni broj', 0),\r\n(36, 50, '2', 'Datum knjiženja', 0),\r\n(37, 50, '3', 'Broj računa', 1),\r\n(38, 50, '4', 'Datum izdavanja računa', 0),\r\n(39, 50, '5', 'Kupac', 1),\r\n(40, 50, '6', 'PIB kupca', 1),\r\n(41, 50, '7', 'Ukupna naknada sa PDV-om', 1),\r\n(42, 50, '8', 'Oslobođeno sa pravom', 0),\r\n(43, 50, '9', 'Oslobođeno bez prava', 0),\r\n(44, 50, '10', 'Promet u inostranstvu sa pravom na odbitak PDV-a', 1),\r\n(45, 50, '11', 'Promet u inostranstvu bez prava na odbitak PDV-a', 0),\r\n(46, 50, '12', 'Osnovica po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(47, 50, '13', 'Iznos PDV po stopi od " + _visi_procenat_po_danu + "%', 1),\r\n(48, 50, '14', 'Osnovica po stopi od 10%', 1),\r\n(49, 50, '15', 'Iznos PDV po stopi od 10%', 1),\r\n(50, 50, '16', 'Ukupan promet', 0),\r\n(51, 50, '17', 'Promet', 0)\r\n;\r\n";
        #endregion

        #region strRadniNalozi
        /// <summary>
        /// Work orders. idPoslovniPartner defaults to 4, the partner id that the cash-flow
        /// procedure leaves out of its totals. idMagacin defaults to 0 under a foreign key, so
        /// while checks are on an insert that omits it fails unless a warehouse with id 0 exists.
        /// Iznos is not derived from Cena po satu (default 25.00) and Koeficijent. RESTRICT blocks
        /// deleting a partner, warehouse or unit still used here, and CASCADE follows changes to
        /// their ids. The primary key is signed, which stavkeradnihnaloga must match.
        /// </summary>
        public static string strRadniNalozi =
            "CREATE TABLE IF NOT EXISTS {0}`radninalozi` (\r\n  `idRadniNalozi` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  \r\n  `idPoslovniPartner` INT(10) UNSIGNED NOT NULL DEFAULT 4 ,\r\n  \r\n  `Osoba na terenu` VARCHAR(45) NOT NULL DEFAULT '',\r\n  `Datum` DATE NOT NULL ,\r\n  `Datum knjizenja` DATE NOT NULL ,\r\n  `Broj naloga` VARCHAR(20) NOT NULL DEFAULT '',\r\n  `Opis problema` TEXT NOT NULL,\r\n  `Napomena korisnika` TEXT NOT NULL,\r\n  `Napomena` TEXT NOT NULL,\r\n  `Od` DATETIME NULL ,\r\n  `Do` DATETIME NULL ,\r\n  `Napomena o placanju` TEXT NOT NULL,\r\n  `Cena po satu` DECIMAL(18,2) NOT NULL DEFAULT '25.00' ,\r\n  `Koeficijent` DECIMAL(18,4) NOT NULL DEFAULT '1.0000' ,\r\n  `Iznos` DECIMAL(18,2) NOT NULL DEFAULT '0.00' ,\r\n\r\n  `idTipRadnogNaloga` INT(10) NOT NULL DEFAULT 2 ,\r\n  \r\n  `idZaglavlje` INT(10) UNSIGNED NOT NULL DEFAULT 0 ,\r\n  `idMagacin` INT(10) UNSIGNED NOT NULL DEFAULT 0 ,\r\n  `idObracunskeJedinice` INT(10) UNSIGNED NOT NULL DEFAULT 1,\r\n\r\n   `Status` TINYINT(1) NOT NULL DEFAULT 0,\r\n\r\n  KEY `PoDatumu` (`Datum`),\r\n\r\n  CONSTRAINT `radninalozi_ibfk_1` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `PoslovniPartner` (`idPoslovniPartner`) ON DELETE RESTRICT ON UPDATE CASCADE,\r\n  CONSTRAINT `radninalozi_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin` (`idMagacin`) ON DELETE RESTRICT ON UPDATE CASCADE,\r\n  CONSTRAINT `radninalozi_ibfk_3` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n)\r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Zapisi o radnim nalozima.' ;\r\n";


        #endregion

        #region strStavkeRadnihNaloga
        /// <summary>
        /// Lines of a work order. idRadniNalozi is a signed INT to match the signed primary key of
        /// radninalozi, because InnoDB rejects a foreign key whose column types or signedness
        /// differ. ON DELETE RESTRICT means a work order's lines must be deleted before the order
        /// itself. Every price and value column is stored as given, with nothing computed.
        /// </summary>
        public static string strStavkeRadnihNaloga =
            "CREATE TABLE IF NOT EXISTS {0}`stavkeradnihnaloga` (\r\n  `idStavkeRadnihNaloga` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  \r\n  `idRadniNalozi` INT(10) NOT NULL ,\r\n  \r\n  `idRoba` INT(10) UNSIGNED NOT NULL,\r\n\r\n  `Kolicina` DECIMAL(18,3) NOT NULL DEFAULT '0.000',\r\n  `NabavnaCena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProdajnaCena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ZavisniTroskovi` DECIMAL(18,2) DEFAULT '0.00',\r\n  `CenaSaRabatom` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProdajnaVrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n  `IznosPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `ProdajnaVrednostBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NabavnaVrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NabavniIznosPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n  `NabavnaVrednostBezPDV` DECIMAL(18,2) DEFAULT '0.00',\r\n\r\n\r\n  CONSTRAINT `stavkeradnihnaloga_ibfk_1` FOREIGN KEY (`idRoba`) REFERENCES `roba` (`idRoba`) ON DELETE RESTRICT ON UPDATE CASCADE,\r\n  CONSTRAINT `stavkeradnihnaloga_ibfk_2` FOREIGN KEY (`idRadniNalozi`) REFERENCES `radninalozi` (`idRadniNalozi`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Eventualne stavke radnim nalozima.' ;\r\n";
        #endregion

        #region strPopisRobeZaglavlje
        /// <summary>
        /// Header of a saved stock count, one row per count and warehouse. Koeficijent keeps only
        /// two decimals, unlike the four used in radninalozi. idMagacin defaults to 0 under a NO
        /// ACTION foreign key, so a real warehouse id must be supplied while checks are on.
        /// PopisRobeStavke deletes its rows along with a header through cascade.
        /// </summary>
        public static string strPopisRobeZaglavlje = "CREATE TABLE IF NOT EXISTS {0}`PopisRobeZaglavlje` (\r\n  `idPopisRobeZaglavlje` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  \r\n  `Datum` DATE NOT NULL ,\r\n  `Napomena korisnika` TEXT NOT NULL ,\r\n  `Koeficijent` DECIMAL(18,2) NOT NULL DEFAULT 1.00 ,\r\n\r\n  `idMagacin` INT(10) UNSIGNED NOT NULL DEFAULT 0 ,\r\n  `idObracunskeJedinice` INT(10) UNSIGNED NOT NULL DEFAULT '1',\r\n\r\n  `Status` TINYINT(1) NOT NULL DEFAULT 0,\r\n\r\n  KEY `PoDatumu` (`Datum`),\r\n\r\n  CONSTRAINT `PopisRobeZaglavlje_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `PopisRobeZaglavlje_ibfk_2` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE NO ACTION ON UPDATE NO ACTION\r\n)\r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Zaglavlje popisa za pamćenje.' ;\r\n";

        #endregion

        #region strPopisRobeStavke
        /// <summary>
        /// Lines of a saved stock count. Goods code, name, unit and several price variants are
        /// copied into each line, so the count keeps its values after the goods record changes. The
        /// constraint on idRoba is written behind --, an SQL comment, so only the header key is
        /// created and idRoba stays unchecked. Deleting a header removes its lines through ON
        /// DELETE CASCADE. Column names contain spaces and Serbian letters, so they need backticks
        /// and a utf8 connection.
        /// </summary>
        public static string strPopisRobeStavke = "CREATE TABLE IF NOT EXISTS {0}`PopisRobeStavke` (\r\n  `idPopisRobeStavke` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  \r\n  `idPopisRobeZaglavlje` INT(10) UNSIGNED NOT NULL ,\r\n  \r\n  `Redni broj` INT(10) UNSIGNED NOT NULL,\r\n  `idRoba` INT(10) UNSIGNED NOT NULL,\r\n  `Korisnička šifra` VARCHAR(20) NOT NULL DEFAULT '',\r\n  `Naziv robe` TEXT NOT NULL ,\r\n\r\n  `Količina` DECIMAL(18,3) NOT NULL DEFAULT '0.000',\r\n  `Stvarna količina` DECIMAL(18,3) NOT NULL DEFAULT '0.000',\r\n  `Jedinica mere` TEXT NOT NULL ,\r\n\r\n  `Prodajna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Prodajna vrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Nabavna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Nabavna vrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n\r\n  `Prosečna prodajna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Prosečna prodajna vrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Prosečna nabavna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Prosečna nabavna vrednost` DECIMAL(18,2) DEFAULT '0.00',\r\n\r\n  `Poslednja nabavna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n  `Računata prosečna nabavna cena` DECIMAL(18,2) DEFAULT '0.00',\r\n\r\n  KEY `PoRobi` (`idRoba`),\r\n  KEY `VezaSaZaglavljem` (`idPopisRobeZaglavlje`),\r\n\r\n--  CONSTRAINT `PopisRobeStavke_ibfk_1` FOREIGN KEY (`idRoba`) REFERENCES `roba` (`idRoba`) ON DELETE NO ACTION ON UPDATE NO ACTION,\r\n  CONSTRAINT `PopisRobeStavke_ibfk_2` FOREIGN KEY (`idPopisRobeZaglavlje`) REFERENCES `PopisRobeZaglavlje` (`idPopisRobeZaglavlje`) ON DELETE CASCADE ON UPDATE NO ACTION\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Stavke popisu za pamćenje.' ;\r\n";
        #endregion

        #region strCenovnik
        /// <summary>
        /// Price list of items served by waiters, separate from the goods table. idPDV defaults to
        /// 3, the row that p_fkir and p_fkpr read as the higher VAT rate. idJedinicaMere and
        /// idTipRobe default to 1. The index on Sifra is not unique, so codes may repeat.
        /// idCenovnik is signed, and the link and order-line tables match that in their foreign
        /// keys.
        /// </summary>
        public static string strCenovnik =
            "CREATE TABLE IF NOT EXISTS {0}`Cenovnik` (\r\n  `idCenovnik` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `Sifra` VARCHAR(20) DEFAULT '',\r\n  `Naziv` VARCHAR(120) DEFAULT '',\r\n  `Cena` DECIMAL(18,2) DEFAULT 0.00,\r\n  `idMagacin` INT(10) UNSIGNED NOT NULL,\r\n  `idPDV` INT(10) UNSIGNED NOT NULL DEFAULT 3,\r\n  `idJedinicaMere` INT(10) UNSIGNED NOT NULL DEFAULT 1,\r\n\r\n  `idTipRobe` INTEGER(10) UNSIGNED DEFAULT 1\r\n\r\n  \r\n  ,INDEX `Cenovnik_Sifra` (`Sifra`)\r\n\r\n  ,CONSTRAINT `Cenovnik_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin`(`idMagacin`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n  ,CONSTRAINT `Cenovnik_ibfk_2` FOREIGN KEY (`idPDV`) REFERENCES `PDV`(`idPDV`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n  ,CONSTRAINT `Cenovnik_ibfk_3` FOREIGN KEY (`idJedinicaMere`) REFERENCES `JedinicaMere`(`idJedinicaMere`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n  ,CONSTRAINT `Cenovnik_ibfk_4` FOREIGN KEY (`idTipRobe`) REFERENCES `TipRobe`(`idTipRobe`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Šifrarnik cenovnika Konobara.' ;\r\n";

        #endregion

        #region strVeza_cenovnika_i_robe
        /// <summary>
        /// Ties a price-list item to a goods record, with a quantity (Kolicina) for that pairing.
        /// Table and key names contain spaces and must always be backticked. Both foreign keys use
        /// RESTRICT, so neither the item nor the goods can be deleted while linked. Id changes
        /// cascade.
        /// </summary>
        public static string strVeza_cenovnika_i_robe =
            "CREATE TABLE IF NOT EXISTS {0}`Veza cenovnika i robe` (\r\n  `idVeza cenovnika i robe` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idCenovnik` INT(10) NOT NULL,\r\n  `idRoba` INT(10) UNSIGNED NOT NULL,\r\n  `Kolicina` DECIMAL(18,3) DEFAULT 0.000\r\n\r\n  ,CONSTRAINT `Veza_cenovnika_i_robe_ibfk_1` FOREIGN KEY (`idCenovnik`) REFERENCES `Cenovnik`(`idCenovnik`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n  ,CONSTRAINT `Veza_cenovnika_i_robe_ibfk_2` FOREIGN KEY (`idRoba`) REFERENCES `Roba`(`idRoba`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Šifrarnik veze cenovnika i lagera Konobara.' ;\r\n";

        #endregion

        #region strKonobar_porudzbenica
        /// <summary>
        /// Waiter orders. The two lines starting with -- are SQL comments: one would point
        /// idKonobar at a users table in a shared schema, the other would tie idZaglavlje to
        /// zaglavlje. Only the Magacin key is created, and idMagacin is nullable, so NULL passes.
        /// Nacin_placanja is a plain integer defaulting to 0. Names with spaces must be backticked.
        /// </summary>
        public static string strKonobar_porudzbenica = "CREATE TABLE IF NOT EXISTS {0}`Konobar porudzbenica` (\r\n    `idKonobar porudzbenica` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idKonobar` INT(10) UNSIGNED NOT NULL\r\n\r\n  , `Datum` DATETIME\r\n  , `Broj` VARCHAR(20) NOT NULL DEFAULT ''\r\n  , `Sto` VARCHAR(50) DEFAULT ''\r\n\r\n  , `Datum racuna` DATETIME\r\n  , `Broj fiskalnog racuna` VARCHAR(20) DEFAULT ''\r\n\r\n  , `Iznos` DECIMAL(18,2) DEFAULT 0.00\r\n  , `Iznos PDV-a` DECIMAL(18,2) DEFAULT 0.00\r\n\r\n  , `idZaglavlje` INT(10) UNSIGNED\r\n  , `Status` TINYINT(1) NOT NULL DEFAULT 0\r\n\r\n  , `idMagacin` INT(10) UNSIGNED\r\n  , `Nacin_placanja` INT(10) default 0\r\n\r\n--  ,CONSTRAINT `Konobar_porudzbenica_ibfk_1` FOREIGN KEY (`idKonobar`) REFERENCES `norrevex_schema`.`korisnici`(`idKorisnik`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n--  ,CONSTRAINT `Konobar_porudzbenica_ibfk_2` FOREIGN KEY (`idZaglavlje`) REFERENCES `Zaglavlje`(`idZaglavlje`) ON DELETE SET NULL ON UPDATE CASCADE\r\n  ,CONSTRAINT `Konobar_porudzbenica_ibfk_3` FOREIGN KEY (`idMagacin`) REFERENCES `Magacin`(`idMagacin`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Porudžbenice konobara.' ;\r\n";

        #endregion

        #region strKonobar_stavke_porudzbenice
        /// <summary>
        /// Lines of a waiter order, each taking one price-list item with a quantity that defaults
        /// to 1.000. Both foreign keys use RESTRICT. An order or a price-list item that still has
        /// lines cannot be deleted; id changes cascade into the lines.
        /// </summary>
        public static string strKonobar_stavke_porudzbenice =
            "CREATE TABLE IF NOT EXISTS {0}`Konobar stavke porudzbenice` (\r\n  `idKonobar stavke porudzbenice` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY,\r\n  `idKonobar porudzbenica` INT(10) NOT NULL,\r\n\r\n  `idCenovnik` INT(10) NOT NULL,\r\n\r\n  `Kolicina` DECIMAL(18,3) DEFAULT 1.000,\r\n  `Vrednost` DECIMAL(18,2) DEFAULT 0.00,\r\n  `Iznos PDV-a` DECIMAL(18,2) DEFAULT 0.00,\r\n\r\n\r\n  CONSTRAINT `Konobar_stavke_porudzbenice_ibfk_1` FOREIGN KEY (`idKonobar porudzbenica`) REFERENCES `Konobar porudzbenica`(`idKonobar porudzbenica`) ON DELETE RESTRICT ON UPDATE CASCADE,\r\n  CONSTRAINT `Konobar_stavke_porudzbenice_ibfk_2` FOREIGN KEY (`idCenovnik`) REFERENCES `Cenovnik`(`idCenovnik`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Stavke porudžbenice konobara.' ;\r\n";

        #endregion

        #region strStavke_naloga_blagajni
        /// <summary>
        /// Lines of a cash order, tied to zaglavlje with RESTRICT on delete and CASCADE on update.
        /// Dnevnik_blagajne joins these lines to their header and merges Racun_broj across a group
        /// with group_concat. Stampa_naloga_blagajni prints them together with the header.
        /// </summary>
        public static string strStavke_naloga_blagajni =
            "CREATE TABLE IF NOT EXISTS {0}`Stavke_naloga_blagajni` (\r\n  `idStavke_naloga_blagajni` INT(10) NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  ,`idZaglavlje` INT(10) unsigned NOT NULL\r\n\r\n  ,`Sadrzaj` varchar(255) DEFAULT ''\r\n  ,`Dinara` DECIMAL(18,2) DEFAULT 0.00\r\n  ,`Racun_broj` varchar(50) DEFAULT ''\r\n  ,CONSTRAINT `Stavke_naloga_blagajni_ibfk_1` FOREIGN KEY (`idZaglavlje`) REFERENCES `zaglavlje` (`idZaglavlje`) ON DELETE restrict ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Stavke naloga blagajni.' ;\r\n";

        #endregion

        #region strMeseci
        /// <summary>
        /// Payroll months, one row per month holding that month's parameters. inicijalizuj_meseci
        /// keeps exactly twelve rows, ids 1–12: it deletes any higher ids and fills in missing
        /// months. Defaults are 168 hours, 15.00 for dividends and 20.00 for rent. plate_neto
        /// multiplies Minimalna cena sata by hours. plate_kreiraj_obracun picks Fond sati, Regres,
        /// Topli obrok and the tax relief according to the run type.
        /// </summary>
        public static string strMeseci =
            "CREATE TABLE IF NOT EXISTS {0}`meseci` (\r\n  `idMeseci` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n\r\n  , `Naziv` varchar(10) DEFAULT ''\r\n  , `Fond sati` int(9) DEFAULT 168\r\n  , `Poreska olaksica` decimal(18, 2) default 0.00\r\n  , `Topli obrok` decimal(18, 2) default 0.00\r\n  , `Regres` decimal(18, 2) default 0.00\r\n  , `Minimalna cena sata` decimal(18, 2) default 0.00\r\n  , `Neoporezivi deo po clanu 18` decimal(18, 2) default 0.00\r\n  , `Neoporezivi_deo_po_clanu_18_1_4` decimal(18, 2) default 0.00\r\n  , `Najniza_mesecna_osnovica_doprinosa_clan_37` decimal(18, 2) default 0.00\r\n  , `Procenat_dividende` decimal(6,2) default 15.00\r\n  , `Procenat_zakupa` decimal(6,2) default 20.00\r\n\r\n  ,CONSTRAINT `meseci_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Meseci' ;\r\n";

        #endregion

        #region strDoprinosi
        /// <summary>
        /// Contribution and tax rates with their payment accounts, seeded by inicijalizuj_doprinose
        /// as ids 1–11. plate_procenti sums Procenat by idDoprinos_na_teret and idDoprinos_naziv.
        /// It also picks account numbers by fixed idDoprinosi values, so ids 1–11 carry meaning and
        /// must not be renumbered. Procenat has three decimals. The update in the initializer keeps
        /// every idMagacin equal to the one last passed.
        /// </summary>
        public static string strDoprinosi =
            "CREATE TABLE IF NOT EXISTS {0}`doprinosi` (\r\n  `idDoprinosi` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n\r\n  , `Tekuci racun` varchar(20) DEFAULT ''\r\n  , `idDoprinos_naziv` int(10) unsigned DEFAULT 1\r\n  , `Procenat` decimal(7, 3) default 0.00\r\n  , `Iznos` decimal(18, 2) default 0.00\r\n  , `idDoprinos_na_teret` int(10) unsigned default 1\r\n  , `idDoprinos_u_korist` int(10) unsigned default 1\r\n\r\n  , `Tekuci racun bolovanje preko 30 dana` varchar(20) DEFAULT ''\r\n  , `Tekuci racun porodiljsko bolovanje` varchar(20) DEFAULT ''\r\n  , `Sifra_republike` varchar(20) DEFAULT ''\r\n  , `Tekuci_racun_porodiljsko_preduzetnik` varchar(20) DEFAULT ''\r\n\r\n  , Redosled int(10) default 0\r\n\r\n  , Konto_TR varchar(255) DEFAULT ''\r\n  , Konto_TR_preko_30 varchar(255) DEFAULT ''\r\n  , Konto_TR_porodiljsko varchar(255) DEFAULT ''\r\n  , Konto_TR_porodiljsko_preduzetnika varchar(255) DEFAULT ''\r\n\r\n  , CONSTRAINT `doprinosi_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE restrict ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Doprinosi' ;\r\n";

        #endregion

        #region strObracuni
        public static string strObracuni =
            "CREATE TABLE IF NOT EXISTS {0}`obracuni` (\r\n  `idObracuni` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n\r\n  , `Datum` date DEFAULT null\r\n  , `Datum isplate` date DEFAULT null\r\n  , `idMeseci` int(10) unsigned DEFAULT 1\r\n  , `idTip_obracuna` int(10) unsigned default 1\r\n\r\n  , CONSTRAINT `obracuni_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE restrict ON UPDATE cascade\r\n  , CONSTRAINT `obracuni_ibfk_2` FOREIGN KEY (`idMeseci`) REFERENCES `meseci` (`idMeseci`) ON DELETE restrict ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Obračuni' ;\r\n";

        #endregion

        #region strRadnici
        /// <summary>
        /// Workers. The script has no IF NOT EXISTS, so it may only run where radnici is absent;
        /// otherwise it stops with an error. Godina staza and Koeficijent feed plate_neto and
        /// plate_staz. Osnivac, Osnivac_osigurano and Nije_radnik choose which workers
        /// plate_kreiraj_obracun takes in and which rates apply. idOpstine defaults to 1 and is
        /// joined to a municipalities table by the specification views. Its constraint sits behind
        /// --, so it is never created.
        /// </summary>
        public static string strRadnici =
            "CREATE TABLE {0}`radnici` (\r\n    `idRadnici` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n\r\n  , Prezime varchar(255) default ''\r\n  , Ime varchar(255) default ''\r\n  , `PIB_JMBG` VARCHAR(13) DEFAULT NULL\r\n  , `Adresa` VARCHAR(255) DEFAULT ''\r\n  , `Sediste` VARCHAR(255)\r\n  , `Godina staza` int default 0\r\n  , Koeficijent decimal(7,3) default 1.000\r\n  , `Tekuci racun` varchar(255) default ''\r\n  , idOpstine integer unsigned default 1\r\n  , Osnivac tinyint(1) default 0\r\n  , `Registarski broj obveznika` varchar(255) default ''\r\n  , ZSP_ZSD tinyint(1) default 0\r\n  , `Procenat subvencionisanja poreza` int default 0\r\n  , Nije_radnik tinyint(1) default 0\r\n  , Osnivac_osigurano tinyint(1) default 0\r\n  , mM_sifra varchar(255) default ''\r\n  , Datum_promene_staza date default null\r\n\r\n--  , CONSTRAINT `radnici_ibfk_1` FOREIGN KEY (`idOpstina`) REFERENCES `norrevex_schema.opstine` (`idOpstine`) ON DELETE restrict ON UPDATE cascade,\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";

        #endregion

        #region strZarade
        /// <summary>
        /// One row per worker per payroll run, written by plate_kreiraj_obracun. That procedure
        /// skips workers who already have a row for the run, so running it again only adds the
        /// missing ones. Deleting a run removes its rows through ON DELETE CASCADE. A worker with
        /// salary rows cannot be deleted (RESTRICT). Broj sati int(3) sets only a display width,
        /// not a range. idObracuni and idRadnici are nullable.
        /// </summary>
        public static string strZarade =
            "CREATE TABLE IF NOT EXISTS {0}`zarade` (\r\n  `idZarade` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n  , `idObracuni` INT(10) unsigned \r\n  , `idRadnici` INT(10) unsigned \r\n\r\n  , `Broj sati` int(3) default 0\r\n  , `Neto` decimal(18, 2) default 0.00\r\n  , `Bruto` decimal(18, 2) default 0.00\r\n  , `Doprinosi` decimal(18, 2) default 0.00\r\n  , `Porez` decimal(18, 2) default 0.00\r\n  , `Poreska olaksica` decimal(18, 2) default 0.00\r\n  , `Topli obrok` decimal(18, 2) default 0.00\r\n  , `Regres` decimal(18, 2) default 0.00\r\n  , `Staz` decimal(18, 2) default 0.00\r\n\r\n  , `Doprinosi_radnik_PIO` decimal(18, 2) default 0.00\r\n  , `Doprinosi_radnik_zdravstveno` decimal(18, 2) default 0.00\r\n  , `Doprinosi_radnik_nezaposlenost` decimal(18, 2) default 0.00\r\n\r\n  , `Doprinosi_poslodavac_PIO` decimal(18, 2) default 0.00\r\n  , `Doprinosi_poslodavac_zdravstveno` decimal(18, 2) default 0.00\r\n  , `Doprinosi_poslodavac_nezaposlenost` decimal(18, 2) default 0.00\r\n\r\n  , CONSTRAINT `zarade_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE cascade\r\n  , CONSTRAINT `zarade_ibfk_2` FOREIGN KEY (`idObracuni`) REFERENCES `obracuni` (`idObracuni`) ON DELETE cascade ON UPDATE cascade\r\n  , CONSTRAINT `zarade_ibfk_3` FOREIGN KEY (`idRadnici`) REFERENCES `radnici` (`idRadnici`) ON DELETE restrict ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Zarade' ;\r\n";

        #endregion

        #region strSati_radne_organizacije
        /// <summary>
        /// Kinds of working hours, each with a pay coefficient and a Naknada flag.
        /// inicijalizuj_sati_radne_organizacije seeds id 1, 'Redovan rad', at coefficient 1.00.
        /// Whenever more than one row exists, it deletes every id above 1. That delete fails if
        /// sati_rada rows still reference those ids, because of their RESTRICT key.
        /// </summary>
        public static string strSati_radne_organizacije =
            "CREATE TABLE IF NOT EXISTS {0}`sati_radne_organizacije` (\r\n  `idSati_radne_organizacije` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n\r\n  , `Naziv sata` varchar(255) default ''\r\n  , `Koeficijent` decimal(18, 2) default 1.00\r\n  , `Naknada` tinyint(1) default 0\r\n\r\n  , CONSTRAINT `sati_radne_organizacije_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE no action ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Sati radne organizacije (firme)' ;\r\n";

        #endregion

        #region strSati_rada
        /// <summary>
        /// Hours worked by kind for a single salary row, with the amounts for those hours. Deleting
        /// a zarade row removes these rows through cascade. An hour kind in use cannot be deleted
        /// (RESTRICT).
        /// </summary>
        public static string strSati_rada =
            "CREATE TABLE IF NOT EXISTS {0}`sati_rada` (\r\n  `idSati_rada` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idMagacin` INT(10) unsigned NOT NULL\r\n  , `idZarade` INT(10) unsigned \r\n  , `idSati_radne_organizacije` INT(10) unsigned \r\n\r\n  , `Broj sati` int(3) default 0\r\n  , `Neto` decimal(18, 2) default 0.00\r\n  , `Bruto` decimal(18, 2) default 0.00\r\n  , `Doprinosi` decimal(18, 2) default 0.00\r\n  , `Porez` decimal(18, 2) default 0.00\r\n\r\n  , CONSTRAINT `sati_rada_ibfk_1` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE no action ON UPDATE cascade\r\n  , CONSTRAINT `sati_rada_ibfk_2` FOREIGN KEY (`idZarade`) REFERENCES `zarade` (`idZarade`) ON DELETE cascade ON UPDATE cascade\r\n  , CONSTRAINT `sati_rada_ibfk_3` FOREIGN KEY (`idSati_radne_organizacije`) REFERENCES `sati_radne_organizacije` (`idSati_radne_organizacije`) ON DELETE restrict ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Plate - Sati rada' ;\r\n";

        #endregion

        #region strFKIR_operacije
        /// <summary>
        /// Links each fkir column (by idFKIR) to account prefixes and an operation type. The type's
        /// constraint sits behind --, so it is not created. v_fkir_operacije joins the accounts of
        /// one column and type, sorted, into a regex: idFKIR 5 with 202, 203 and 150 gives
        /// '^(150|202|203)'. Because only the start is anchored, '4700' also matches longer
        /// analytic accounts beginning with 4700. INSERT IGNORE with fixed ids skips rows already
        /// present. The -- 40, -- 20 and -- 50 lines group rows by document code.
        /// </summary>
        public static string strFKIR_operacije =
            "CREATE TABLE IF NOT EXISTS {0}`fkir_operacije` (\r\n  `idFKIR_operacije` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idFKIR` INT(10) unsigned \r\n\r\n  , `Konto` VARCHAR(70) DEFAULT ''\r\n  , `idFKIR_FKPR_tip_operacije` INT(10) unsigned \r\n\r\n  , CONSTRAINT `fkir_operacije_ibfk_1` FOREIGN KEY (`idFKIR`) REFERENCES `fkir` (`idFKIR`) ON DELETE cascade ON UPDATE cascade\r\n--  , CONSTRAINT `fkir_operacije_ibfk_2` FOREIGN KEY (`idFKIR_FKPR_tip_operacije`) REFERENCES `norrevex_schema`.`fkir_fkpr_tip_operacije` (`idFKIR_FKPR_operacije`) ON DELETE cascade ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Poreska evidensija - operacije KIR-a' ;\r\n\r\n\r\ninsert ignore into {0}`fkir_operacije` \r\n    (idFKIR_operacije, idFKIR, Konto, idFKIR_FKPR_tip_operacije)\r\n    \r\n    values\r\n    \r\n-- 40\r\n      (1, 5, '202', 5)\r\n    , (2, 5, '203', 5)\r\n    , (3, 5, '150', 5)\r\n\r\n    , (4, 6, '202', 6)\r\n    , (5, 6, '203', 6)\r\n    , (6, 6, '150', 6)\r\n\r\n    , (7, 7, '202', 1)\r\n    , (8, 7, '203', 1)\r\n\r\n    , (10, 10, '203', 1)\r\n\r\n    , (11, 12, '6', 2)\r\n\r\n    , (14, 13, '4700', 2)\r\n    , (15, 13, '4720', 2)\r\n    , (16, 13, '4760', 2)\r\n\r\n    , (17, 14, '6', 2)\r\n\r\n    , (20, 15, '4710', 2)\r\n    , (21, 15, '4730', 2)\r\n    , (22, 15, '4761', 2)\r\n\r\n    , (23, 16, '4700', 12)\r\n    , (24, 16, '4710', 14)\r\n    , (25, 16, '4720', 12)\r\n    , (26, 16, '4730', 14)\r\n    , (27, 16, '4760', 12)\r\n    , (28, 16, '4761', 14)\r\n\r\n    , (29, 17, '203', 1)\r\n    , (30, 17, '4700', 12)\r\n    , (31, 17, '4710', 14)\r\n    , (32, 17, '4720', 12)\r\n    , (33, 17, '4730', 14)\r\n    , (34, 17, '4760', 12)\r\n    , (35, 17, '4761', 14)\r\n\r\n-- 20\r\n    , (36, 20, '4760', 7)\r\n    , (37, 20, '4761', 7)\r\n\r\n    , (38, 22, '202', 5)\r\n    , (39, 22, '203', 5)\r\n    , (40, 22, '150', 5)\r\n\r\n    , (41, 23, '202', 6)\r\n    , (42, 23, '203', 6)\r\n    , (43, 23, '150', 6)\r\n\r\n    , (44, 29, '4760', 12)\r\n\r\n    , (45, 30, '4760', 2)\r\n\r\n    , (46, 31, '4761', 14)\r\n\r\n    , (47, 32, '4761', 2)\r\n\r\n    , (48, 33, '4760', 12)\r\n    , (49, 33, '4761', 14)\r\n\r\n    , (50, 34, '4760', 12)\r\n    , (51, 34, '4761', 14)\r\n\r\n\r\n-- 50\r\n    , (52, 39, '202', 5)\r\n    , (53, 39, '203', 5)\r\n    , (54, 39, '150', 5)\r\n\r\n    , (55, 40, '202', 6)\r\n    , (56, 40, '203', 6)\r\n    , (57, 40, '150', 6)\r\n\r\n\r\n    , (58, 41, '202', 1)\r\n    , (59, 41, '203', 1)\r\n    , (60, 41, '150', 1)\r\n\r\n    , (61, 44, '203', 2)\r\n\r\n    , (62, 46, '4700', 12)\r\n    , (63, 46, '4720', 12)\r\n    , (64, 46, '4760', 12)\r\n\r\n    , (65, 47, '4700', 2)\r\n    , (66, 47, '4720', 2)\r\n    , (67, 47, '4760', 2)\r\n\r\n    , (68, 48, '4710', 14)\r\n    , (69, 48, '4730', 14)\r\n    , (70, 48, '4761', 14)\r\n\r\n    , (71, 49, '4710', 2)\r\n    , (72, 49, '4730', 2)\r\n    , (73, 49, '4761', 2)\r\n\r\n    , (74, 50, '4700', 12)\r\n    , (75, 50, '4710', 14)\r\n    , (76, 50, '4720', 12)\r\n    , (77, 50, '4730', 14)\r\n    , (78, 50, '4760', 12)\r\n    , (79, 50, '4761', 14)\r\n\r\n    , (80, 51, '203', 1)\r\n    , (81, 51, '4700', 12)\r\n    , (82, 51, '4710', 14)\r\n    , (83, 51, '4720', 12)\r\n    , (84, 51, '4730', 14)\r\n    , (85, 51, '4760', 12)\r\n    , (86, 51, '4761', 14)\r\n;\r\n\r\n";

        #endregion

        #region strFKPR_operacije
        /// <summary>
        /// Purchase-side counterpart of fkir_operacije, keyed by idFKPR. v_fkpr_operacije groups by
        /// column and operation type. idFKPR 14 lists each of 2700, 2710, 2720 and 2730 under both
        /// type 1 and type 10, so that column yields two view rows with the same regex
        /// '^(2700|2710|2720|2730)'. idFKPR 3 gives '^(433|434)'. INSERT IGNORE with fixed ids
        /// leaves existing rows alone.
        /// </summary>
        public static string strFKPR_operacije =
            "CREATE TABLE IF NOT EXISTS {0}`fkpr_operacije` (\r\n  `idFKPR_operacije` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `idFKPR` INT(10) unsigned \r\n\r\n  , `Konto` VARCHAR(70) DEFAULT ''\r\n  , `idFKIR_FKPR_tip_operacije` INT(10) unsigned \r\n\r\n  , CONSTRAINT `fkpr_operacije_ibfk_1` FOREIGN KEY (`idFKPR`) REFERENCES `fkpr` (`idFKPR`) ON DELETE cascade ON UPDATE cascade\r\n--  , CONSTRAINT `fkpr_operacije_ibfk_2` FOREIGN KEY (`idFKPR_FKPR_tip_operacije`) REFERENCES `norrevex_schema`.`fkpr_fkpr_tip_operacije` (`idFKPR_FKPR_operacije`) ON DELETE cascade ON UPDATE cascade\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Poreska evidensija - operacije KPR-a' ;\r\n\r\n\r\n\r\ninsert ignore into {0}`fkpr_operacije` \r\n    (idFKPR_operacije, idFKPR, Konto, idFKIR_FKPR_tip_operacije)\r\n    \r\n    values\r\n    \r\n-- 30\r\n        (1, 3, '433', 8)\r\n      , (2, 3, '434', 8)\r\n\r\n      , (3, 6, '433', 5)\r\n      , (4, 6, '434', 5)\r\n      , (5, 6, '150', 5)\r\n\r\n      , (6, 7, '433', 6)\r\n      , (7, 7, '434', 6)\r\n      , (8, 7, '150', 6)\r\n\r\n      , (9, 8, '433', 2)\r\n      , (10, 8, '434', 2)\r\n      , (11, 8, '150', 2)\r\n\r\n      , (12, 9, '433', 2)\r\n      , (13, 9, '434', 2)\r\n      , (14, 9, '150', 2)\r\n\r\n      , (15, 11, '2700', 11)\r\n      , (16, 11, '2720', 11)\r\n      , (17, 11, '2710', 13)\r\n      , (18, 11, '2730', 13)\r\n\r\n      , (19, 13, '2700', 1)\r\n      , (20, 13, '2710', 1)\r\n      , (21, 13, '2720', 1)\r\n      , (22, 13, '2730', 1)\r\n\r\n      , (23, 14, '2700', 1)\r\n      , (24, 14, '2700', 10)\r\n      , (25, 14, '2710', 1)\r\n      , (26, 14, '2710', 10)\r\n      , (27, 14, '2720', 1)\r\n      , (28, 14, '2720', 10)\r\n      , (29, 14, '2730', 1)\r\n      , (30, 14, '2730', 10)\r\n\r\n      , (31, 15, '433', 9)\r\n      , (32, 15, '434', 9)\r\n\r\n      , (33, 16, '2740', 11)\r\n      , (34, 16, '2750', 13)\r\n\r\n      , (35, 18, '2740', 1)\r\n      , (36, 18, '2750', 1)\r\n      , (37, 18, '2760', 1)\r\n\r\n      , (38, 19, '2780', 15)\r\n      , (39, 19, '2781', 15)\r\n\r\n      , (40, 20, '2780', 1)\r\n      , (41, 20, '2781', 1)\r\n\r\n\r\n    \r\n-- 50\r\n      , (42, 23, '433', 8)\r\n      , (43, 23, '434', 8)\r\n\r\n      , (44, 26, '433', 5)\r\n      , (45, 26, '434', 5)\r\n      , (46, 26, '150', 5)\r\n\r\n      , (47, 27, '433', 6)\r\n      , (48, 27, '434', 6)\r\n      , (49, 27, '150', 6)\r\n\r\n      , (50, 28, '433', 2)\r\n      , (51, 28, '434', 2)\r\n      , (52, 28, '150', 2)\r\n\r\n      , (53, 29, '433', 2)\r\n      , (54, 29, '434', 2)\r\n      , (55, 29, '150', 2)\r\n\r\n      , (56, 31, '2700', 11)\r\n      , (57, 31, '2720', 11)\r\n      , (58, 31, '2710', 13)\r\n      , (59, 31, '2730', 13)\r\n\r\n      , (60, 33, '2700', 1)\r\n      , (61, 33, '2710', 1)\r\n      , (62, 33, '2720', 1)\r\n      , (63, 33, '2730', 1)\r\n\r\n      , (64, 34, '2700', 1)\r\n      , (65, 34, '2700', 10)\r\n      , (66, 34, '2710', 1)\r\n      , (67, 34, '2710', 10)\r\n      , (68, 34, '2720', 1)\r\n      , (69, 34, '2720', 10)\r\n      , (70, 34, '2730', 1)\r\n      , (71, 34, '2730', 10)\r\n\r\n      , (72, 35, '433', 9)\r\n      , (73, 35, '434', 9)\r\n\r\n      , (74, 36, '2740', 11)\r\n      , (75, 36, '2750', 13)\r\n\r\n      , (76, 38, '2740', 1)\r\n      , (77, 38, '2750', 1)\r\n      , (78, 38, '2760', 1)\r\n\r\n      , (79, 39, '2780', 15)\r\n      , (80, 39, '2781', 15)\r\n\r\n      , (81, 40, '2780', 1)\r\n      , (82, 40, '2781', 1)\r\n;\r\n";

        #endregion

        #region strKonobar_kontrolni_kodovi
        /// <summary>
        /// Command codes for the waiter side: a code with its command, parameter, name and notes,
        /// ordered by Redosled. No seed rows and no foreign keys are created.
        /// </summary>
        public static string strKonobar_kontrolni_kodovi =
            "CREATE TABLE IF NOT EXISTS {0}`konobar_kontrolni_kodovi` (\r\n    `idKonobar_kontrolni_kodovi` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  , `Redosled` int(10) default 0\r\n\r\n  , `Kod` varchar(255) default ''\r\n  , `Komanda` varchar(255) default ''\r\n  , `Parametar` varchar(255) default ''\r\n\r\n  , `Naziv` varchar(255) default ''\r\n  , `Opis` varchar(255) default ''\r\n  , `Napomena` varchar(255) default ''\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Komande' ;\r\n;\r\n";

        #endregion

        #region str_usaglasavanje_kepu
        /// <summary>
        /// Reconciliation rows between KEPU numbers and financial records. Each row points at a
        /// record through the text name in Tabela plus the id in IDTabela, with no foreign key. The
        /// name stored must therefore match the target table exactly, or the row points nowhere.
        /// </summary>
        public static string str_usaglasavanje_kepu =
            "CREATE TABLE IF NOT EXISTS {0}`usaglasavanje_kepu` (\r\n    `idUsaglasavanje_kepu` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n\r\n  , `Tabela` varchar(255) default ''\r\n  , `IDTabela` int(10) unsigned default 0\r\n  , `KEPU` int(10) default 0\r\n\r\n  , `IDPromene` int(10) default 0\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Usaglašavanje KEPU sa FK' ;\r\n";

        #endregion

        #region str_prijava_odjava_radnika
        /// <summary>
        /// Employment periods per worker. plate_godina_staza_radnika sums whole years and leftover
        /// days over these periods. An empty Datum_prijave or Datum_odjave is replaced by 31
        /// December of the business year, or by now() if that is missing. A worker still employed
        /// therefore counts up to the end of the business year. Workers with periods cannot be
        /// deleted (RESTRICT).
        /// </summary>
        public static string str_prijava_odjava_radnika =
            "CREATE TABLE IF NOT EXISTS {0}`prijava_odjava_radnika` (\r\n    `idPrijava_odjava_radnika` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n\r\n  , `idRadnici` int(10) unsigned default null\r\n  , `Datum_prijave` datetime default null\r\n  , `Datum_odjave` datetime default null\r\n\r\n  , CONSTRAINT `prijava_odjava_radnika_ibfk_1` FOREIGN KEY (`idRadnici`) REFERENCES `radnici` (`idRadnici`) ON DELETE restrict ON UPDATE cascade\r\n  , INDEX `prijava_odjava_radnika_index_prijava` (`Datum_prijave`)\r\n  , INDEX `prijava_odjava_radnika_index_odjava` (`Datum_odjave`)\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Prijave i odjave radnika' ;\r\n";
        
        #endregion

        #region str_grupe
        /// <summary>
        /// Goods groups forming a tree through idPripada_grupi, which points back into the same
        /// table. NULL marks a top-level group. RESTRICT means a group that still has subgroups
        /// cannot be deleted. The constraint on idZaglavlje sits behind --, so only the index on
        /// the parent column is created.
        /// </summary>
        public static string str_grupe =
            "CREATE TABLE IF NOT EXISTS {0}`grupe` (\r\n    `idGrupe` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n\r\n  , `Naziv` varchar(255) default ''\r\n  , `idZaokruzenje` INT(10) unsigned\r\n  , `Procenat_marze` decimal(18,2)\r\n  , `idPripada_grupi` INT(10) unsigned\r\n\r\n  , CONSTRAINT `grupe_ibfk_1` FOREIGN KEY (`idPripada_grupi`) REFERENCES `grupe` (`idGrupe`) ON DELETE restrict ON UPDATE cascade\r\n--  , CONSTRAINT `grupe_ibfk_2` FOREIGN KEY (`idZaokruzenje`) REFERENCES `norrevex_schema.zaokruzenje` (`idZaokruzenje`) ON DELETE restrict ON UPDATE cascade\r\n  , INDEX `grupe_index_idPripada_grupi` (`idPripada_grupi`)\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Grupe i eventualne podrgupe materijala (robe)' ;\r\n";

        #endregion

        #region str_tipovi_troska
        /// <summary>
        /// Cost types with an account and a VAT rate. idPDV defaults to 1 under a RESTRICT key to
        /// pdv. PDV_se_odbija flags whether the VAT can be deducted. The constraint on idGrupa is
        /// commented out with --, so that column is covered only by an index.
        /// </summary>
        public static string str_tipovi_troska =
            "CREATE TABLE IF NOT EXISTS {0}`tipovi_troska` (\r\n    `idTipovi_troska` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n\r\n  , `Opis` varchar(255) default ''\r\n  , `idGrupa` INT(10) unsigned\r\n  , `Konto` varchar(255) default ''\r\n  , `idPDV` INT(10) unsigned default 1\r\n  , PDV_se_odbija tinyint(1) default 0\r\n  , `Naziv` varchar(255) default ''\r\n\r\n  , CONSTRAINT `tipovi_troska_ibfk_1` FOREIGN KEY (`idPDV`) REFERENCES `pdv` (`idPDV`) ON DELETE restrict ON UPDATE cascade\r\n--  , CONSTRAINT `tipovi_troska_ibfk_2` FOREIGN KEY (`idGrupa`) REFERENCES `likvidatura_grupa` (`idLikvidatura_grupa`) ON DELETE restrict ON UPDATE cascade\r\n  , INDEX `tipovi_troska_index_idGrupa` (`idGrupa`)\r\n  , INDEX `tipovi_troska_index_idPDV` (`idPDV`)\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Tipovi troška u Likvidaturi' ;\r\n";

        #endregion

        #region str_roba_sastoji_se_od
        /// <summary>
        /// Bill of materials: the goods in idRoba consist of Kolicina units of the goods in
        /// idRoba2. roba_postoji_sastojci returns true as soon as at least one row exists for an
        /// idRoba. Both columns are RESTRICT keys to Roba. Nothing stops a goods record from
        /// listing itself, or from forming a cycle through other records.
        /// </summary>
        public static string str_roba_sastoji_se_od =
            "CREATE TABLE IF NOT EXISTS {0}`roba_sastoji_se_od` (\r\n  `idRoba_sastoji_se_od` INT(10) unsigned NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  ,`idRoba` INT(10) unsigned NOT NULL\r\n  ,`idRoba2` INT(10) UNSIGNED NOT NULL\r\n  ,`Kolicina` DECIMAL(18,3) DEFAULT 0.000\r\n\r\n  ,CONSTRAINT `roba_sastoji_se_od_ibfk_1` FOREIGN KEY (`idRoba`) REFERENCES `Roba`(`idRoba`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n  ,CONSTRAINT `roba_sastoji_se_od_ibfk_2` FOREIGN KEY (`idRoba2`) REFERENCES `Roba`(`idRoba`) ON DELETE RESTRICT ON UPDATE CASCADE\r\n) \r\nENGINE = InnoDB\r\nDEFAULT CHARSET = utf8\r\nCOLLATE = utf8_unicode_ci\r\nCOMMENT = 'Šifrarnik veze robe sa sastojcima.' ;\r\n";

        #endregion

        #region str_stavke_rashoda
        /// <summary>
        /// Dated amounts belonging to one Rashodi row. Deleting or renumbering the expense removes
        /// or follows these rows through cascade.
        /// </summary>
        public static string str_stavke_rashoda = "CREATE TABLE IF NOT EXISTS {0}`stavke_rashoda` (\r\n  `idStavke_rashoda` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY\r\n  ,`idRashodi` INT(10) UNSIGNED NOT NULL\r\n  ,`Iznos` DECIMAL(18,2) DEFAULT '0.00'\r\n  ,`Datum` datetime\r\n  ,KEY `Veza_sa_Rashodom` (`idRashodi`)\r\n  ,CONSTRAINT `stavke_rashoda_ibfk_1` FOREIGN KEY (`idRashodi`) REFERENCES `rashodi` (`idRashodi`) ON DELETE cascade ON UPDATE cascade\r\n) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;\r\n";
        #endregion

        #region str_kreirani_dokumenti
        /// <summary>
        /// Records which document (_1, by table name and id) a given document (_2) was made from.
        /// Rows are marked Obrisan = 1 rather than deleted, and every kreirani_dokumenti routine
        /// filters on !Obrisan. The two composite indexes serve lookups in both directions. The
        /// script has no IF NOT EXISTS, so it errors if the table is already present.
        /// </summary>
        public static string str_kreirani_dokumenti = "CREATE TABLE {0}`kreirani_dokumenti` (\r\n  `idKreirani_dokumenti` INT(10) NOT NULL AUTO_INCREMENT,\r\n  `Tabela_1` VARCHAR(255) NOT NULL DEFAULT '',\r\n  `ID_1` INT(10) NOT NULL DEFAULT 0,\r\n  `Tabela_2` VARCHAR(255) NOT NULL DEFAULT '',\r\n  `ID_2` INT(10) NOT NULL DEFAULT 0,\r\n\r\n  `Obrisan` tinyint(1) not null default 0,\r\n\r\n  PRIMARY KEY (`idKreirani_dokumenti`),\r\n  INDEX `Index_2`(`Tabela_1`, `ID_1`),\r\n  INDEX `Index_3`(`Tabela_2`, `ID_2`)\r\n)\r\nENGINE = InnoDB\r\nCHARACTER SET utf8 COLLATE utf8_unicode_ci\r\ncomment 'Tehnička tabela za registraciju podataka na osnovu kog dokumenta (_1) je napravljen koji dokument (_2).';\r\n";

        #endregion

        #region str_grupeartikala
        /// <summary>
        /// Creates the whole waiter-side set in reference order: price lists, items, prices, item
        /// groups, operators, halls, layouts, tables, order headers and lines, and menu placement,
        /// each followed by demo rows. In this verbatim string '\n' in the COMMENT texts stays a
        /// backslash and n, which MySQL reads as a newline. Each CREATE is guarded, but each INSERT
        /// uses fixed ids without IGNORE. On a second run the first INSERT fails on a duplicate
        /// key. Prioritet is UNIQUE, so two price lists cannot share a priority.
        /// </summary>
        public static string str_grupeartikala = @"
CREATE TABLE IF NOT EXISTS {0}`cenovnici` (
  `idCenovnici` int(11) NOT NULL AUTO_INCREMENT,
  `Naziv` varchar(45) COLLATE utf8_unicode_ci NOT NULL DEFAULT 'Redovan',
  `AktivanOdDatuma` date DEFAULT NULL,
  `AktivanDoDatuma` date DEFAULT NULL,
  `AktivanOdVremena` time DEFAULT NULL,
  `AktivanDoVremena` time DEFAULT NULL,
  `Aktivan` int(11) NOT NULL DEFAULT '1' COMMENT '0 - neaktivan\n1 - aktivan',
  `Prioritet` int(11) NOT NULL DEFAULT '1' COMMENT '1 - najvisi prioritet cenovnika',
  PRIMARY KEY (`idCenovnici`),
  UNIQUE KEY `Prioritet_UNIQUE` (`Prioritet`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=2 ;

INSERT INTO {0}`cenovnici` (`idCenovnici`, `Naziv`, `AktivanOdDatuma`, `AktivanDoDatuma`, `AktivanOdVremena`, `AktivanDoVremena`, `Aktivan`, `Prioritet`) VALUES
(1, 'Redovan', NULL, NULL, NULL, NULL, 1, 3);

CREATE TABLE IF NOT EXISTS {0}`cenovniknazivi` (
  `idCenovnikNazivi` int(11) NOT NULL AUTO_INCREMENT,
  `Naziv` varchar(45) COLLATE utf8_unicode_ci NOT NULL DEFAULT 'Unesite naziv',
  `JedMere_idJedMere` INT(10)UNSIGNED NOT NULL DEFAULT 1,
  PRIMARY KEY (`idCenovnikNazivi`),
  KEY `fk_Cenovnik_JedMere1_idx` (`JedMere_idJedMere`),
  CONSTRAINT `fk_Cenovnik_JedMere1` FOREIGN KEY (`JedMere_idJedMere`) REFERENCES {0}`jedinicamere` (`idJedinicaMere`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=14 ;

INSERT INTO {0}`cenovniknazivi` (`idCenovnikNazivi`, `Naziv`, `JedMere_idJedMere`) VALUES
(1, 'Jelen', 1),
(2, 'Lav', 1),
(3, 'Tuborg', 1),
(4, 'Zajecarsko', 1),
(5, 'Banatski', 1),
(6, 'Ruzica', 1),
(7, 'Kola', 1),
(8, 'Sveps', 1),
(9, 'Limunada', 1),
(10, 'Kafa', 1),
(11, 'Kafa sa mlekom', 1),
(12, 'Karadjordjeva', 1),
(13, 'Pljeskavica', 1);

CREATE TABLE IF NOT EXISTS {0}`cenovnikcene` (
  `idCenovnikCene` int(11) NOT NULL AUTO_INCREMENT,
  `Cena` decimal(18,2) NOT NULL DEFAULT '0.00',
  `CenovnikNazivi_idCenovnikNazivi` int(11) NOT NULL,
  `Cenovnici_idCenovnici` int(11) NOT NULL,
  PRIMARY KEY (`idCenovnikCene`),
  KEY `fk_CenovnikCene_CenovnikNazivi1_idx` (`CenovnikNazivi_idCenovnikNazivi`),
  KEY `fk_CenovnikCene_Cenovnici1_idx` (`Cenovnici_idCenovnici`),
  CONSTRAINT `fk_CenovnikCene_Cenovnici1` FOREIGN KEY (`Cenovnici_idCenovnici`) REFERENCES {0}`cenovnici` (`idCenovnici`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_CenovnikCene_CenovnikNazivi1` FOREIGN KEY (`CenovnikNazivi_idCenovnikNazivi`) REFERENCES {0}`cenovniknazivi` (`idCenovnikNazivi`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=14 ;

INSERT INTO {0}`cenovnikcene` (`idCenovnikCene`, `Cena`, `CenovnikNazivi_idCenovnikNazivi`, `Cenovnici_idCenovnici`) VALUES
(1, 120.00, 1, 1),
(2, 130.00, 2, 1),
(3, 190.00, 3, 1),
(4, 120.00, 4, 1),
(5, 700.00, 5, 1),
(6, 900.00, 6, 1),
(7, 120.00, 7, 1),
(8, 130.00, 8, 1),
(9, 100.00, 9, 1),
(10, 80.00, 10, 1),
(11, 95.00, 11, 1),
(12, 350.00, 12, 1),
(13, 220.00, 13, 1);

CREATE TABLE IF NOT EXISTS {0}`grupeartikala` (
  `idGrupeArtikala` int(11) NOT NULL AUTO_INCREMENT,
  `Naziv` varchar(45) COLLATE utf8_unicode_ci NOT NULL DEFAULT 'Artikal',
  `HranaPice` int(11) NOT NULL DEFAULT '1' COMMENT '0 - Nebitno\n1 - Pice\n2 - Hrana',
  PRIMARY KEY (`idGrupeArtikala`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=13 ;

INSERT INTO {0}`grupeartikala` (`idGrupeArtikala`, `Naziv`, `HranaPice`) VALUES
(1, 'Najčešći', 0),
(2, 'Topli napici', 1),
(3, 'Piva', 1),
(4, 'Bezalkoholni napici', 1),
(5, 'Crna vina', 1),
(6, 'Bela vina', 1),
(7, 'Domaća akloholna', 1),
(8, 'Strana alkoholna', 1),
(9, 'Predjela', 2),
(10, 'Salate', 2),
(11, 'Jela sa roštilja', 2),
(12, 'Poslastice', 2);

CREATE TABLE IF NOT EXISTS {0}`operateri` (
  `idOperateri` int(11) NOT NULL AUTO_INCREMENT,
  `Ime` varchar(45) COLLATE utf8_unicode_ci NOT NULL,
  `Sifra` varchar(45) COLLATE utf8_unicode_ci NOT NULL,
  `Grupe_idGrupe` int(11) NOT NULL,
  `ID` varchar(45) COLLATE utf8_unicode_ci NOT NULL COMMENT 'ID za logovanje brojem',
  PRIMARY KEY (`idOperateri`),
  UNIQUE KEY `ID_UNIQUE` (`ID`),
  KEY `fk_Operateri_Grupe_idx` (`Grupe_idGrupe`)
--  CONSTRAINT `fk_Operateri_Grupe` FOREIGN KEY (`Grupe_idGrupe`) REFERENCES {0}`grupe` (`idGrupe`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=5 ;

INSERT INTO {0}`operateri` (`idOperateri`, `Ime`, `Sifra`, `Grupe_idGrupe`, `ID`) VALUES
(1, 'Gazda Pera', '1', 1, '1'),
(2, 'Sef Mile', '2', 2, '2'),
(3, 'Konobar 1', '3', 3, '3'),
(4, 'Konobar 2', '4', 3, '4');

CREATE TABLE IF NOT EXISTS {0}`sale` (
  `idSale` int(11) NOT NULL AUTO_INCREMENT,
  `Naziv` varchar(45) COLLATE utf8_unicode_ci NOT NULL,
  PRIMARY KEY (`idSale`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=2 ;

INSERT INTO {0}`sale` (`idSale`, `Naziv`) VALUES
(1, 'Sala 1');

CREATE TABLE IF NOT EXISTS {0}`rasporedinventara` (
  `idRaspInv` int(11) NOT NULL AUTO_INCREMENT,
  `Naziv` varchar(45) COLLATE utf8_unicode_ci NOT NULL,
  PRIMARY KEY (`idRaspInv`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=2 ;

INSERT INTO {0}`rasporedinventara` (`idRaspInv`, `Naziv`) VALUES
(1, 'Osnovni');

CREATE TABLE IF NOT EXISTS {0}`stolovi` (
  `idStolovi` int(11) NOT NULL AUTO_INCREMENT,
  `Visina` int(11) NOT NULL DEFAULT '23',
  `Sirina` int(11) NOT NULL DEFAULT '75',
  `MarginaLevo` int(11) NOT NULL DEFAULT '100',
  `MarginaGore` int(11) NOT NULL DEFAULT '100',
  `PiseNaStolu` varchar(45) COLLATE utf8_unicode_ci DEFAULT NULL,
  `Zakosen` int(11) NOT NULL DEFAULT '0',
  `RasporedInventara_idRaspInv` int(11) NOT NULL DEFAULT '1',
  `Sale_idSale` int(11) NOT NULL DEFAULT '1',
  `Iznos` decimal(18,2) NOT NULL DEFAULT '0.00',
  `idKonobara` int(11) NOT NULL DEFAULT '0' COMMENT 'ko duzi sto',
  PRIMARY KEY (`idStolovi`),
  KEY `fk_Stolovi_RasporedInventara1_idx` (`RasporedInventara_idRaspInv`),
  KEY `fk_Stolovi_Sale1_idx` (`Sale_idSale`),
  CONSTRAINT `fk_Stolovi_RasporedInventara1` FOREIGN KEY (`RasporedInventara_idRaspInv`) REFERENCES {0}`rasporedinventara` (`idRaspInv`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_Stolovi_Sale1` FOREIGN KEY (`Sale_idSale`) REFERENCES {0}`sale` (`idSale`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=16 ;

INSERT INTO {0}`stolovi` (`idStolovi`, `Visina`, `Sirina`, `MarginaLevo`, `MarginaGore`, `PiseNaStolu`, `Zakosen`, `RasporedInventara_idRaspInv`, `Sale_idSale`, `Iznos`, `idKonobara`) VALUES
(1, 88, 111, 760, 143, 'Sto 1', 0, 1, 1, 2345.00, 1),
(2, 29, 31, 412, 343, 'Sto 2', 0, 1, 1, 0.00, 1),
(3, 29, 31, 668, 171, 'Sto 3', 0, 1, 1, 0.00, 1),
(4, 29, 31, 798, 81, 'Sto 4', 0, 1, 1, 0.00, 1),
(5, 29, 31, 924, 174, 'Sto 5', 0, 1, 1, 0.00, 1),
(6, 88, 111, 800, 688, 'Sto 6', 0, 1, 1, 0.00, 1),
(7, 29, 31, 136, 739, 'Sto 7', 0, 1, 1, 0.00, 1),
(8, 29, 31, 120, 530, 'Sto 8', 0, 1, 1, 0.00, 1),
(9, 29, 31, 227, 345, 'Sto 9', 0, 1, 1, 0.00, 1),
(10, 88, 111, 1064, 690, 'Sto 10', 0, 1, 1, 1230.00, 1),
(11, 29, 31, 723, 722, 'Sto 11', 0, 1, 1, 0.00, 1),
(12, 29, 31, 808, 292, 'Sto 12', 0, 1, 1, 0.00, 1),
(13, 29, 31, 1113, 618, 'Sto 13', 0, 1, 1, 0.00, 1),
(14, 29, 31, 1205, 717, 'Sto 14', 0, 1, 1, 0.00, 1),
(15, 24, 76, 822, 619, 'Sto 15', 0, 1, 1, 0.00, 1);


CREATE TABLE IF NOT EXISTS {0}`porudzbenicezaglavlje` (
  `idPorudzbeniceZaglavlje` int(11) NOT NULL AUTO_INCREMENT,
  `Vreme` datetime NOT NULL,
  `Iznos` decimal(18,2) NOT NULL DEFAULT '0.00',
  `idOperateri` int(11) NOT NULL,
  `idStolovi` int(11) NOT NULL,
  `idSale` int(11) NOT NULL,
  `BrojaPorudzbenice` int(11) NOT NULL DEFAULT '0',
  `Status` int(11) NOT NULL DEFAULT '0' COMMENT '0 - aktivno\n1 - stornirano',
  PRIMARY KEY (`idPorudzbeniceZaglavlje`),
  KEY `fk_PorudzbeniceZaglavlje_Operateri1_idx` (`idOperateri`),
  KEY `fk_PorudzbeniceZaglavlje_Stolovi1_idx` (`idStolovi`),
  KEY `fk_PorudzbeniceZaglavlje_Sale1_idx` (`idSale`),
  CONSTRAINT `fk_PorudzbeniceZaglavlje_Operateri1` FOREIGN KEY (`idOperateri`) REFERENCES {0}`operateri` (`idOperateri`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_PorudzbeniceZaglavlje_Sale1` FOREIGN KEY (`idSale`) REFERENCES {0}`sale` (`idSale`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_PorudzbeniceZaglavlje_Stolovi1` FOREIGN KEY (`idStolovi`) REFERENCES {0}`stolovi` (`idStolovi`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=1 ;

CREATE TABLE IF NOT EXISTS {0}`porudzbenicestavke` (
  `idPorudzbeniceStavke` int(11) NOT NULL AUTO_INCREMENT,
  `Kolicina` decimal(18,3) NOT NULL DEFAULT '0.000',
  `Cena` decimal(18,2) NOT NULL DEFAULT '0.00',
  `Vrednost` decimal(18,2) NOT NULL DEFAULT '0.00',
  `idPorudzbeniceZaglavlje` int(11) NOT NULL,
  `idCenovnikNazivi` int(11) NOT NULL,
  `Status` int(11) NOT NULL DEFAULT '0' COMMENT '0 - aktivna\n1 - stornirana',
  PRIMARY KEY (`idPorudzbeniceStavke`),
  KEY `fk_PorudzbeniceStavke_PorudzbeniceZaglavlje1_idx` (`idPorudzbeniceZaglavlje`),
  KEY `fk_PorudzbeniceStavke_CenovnikNazivi1_idx` (`idCenovnikNazivi`),
  CONSTRAINT `fk_PorudzbeniceStavke_CenovnikNazivi1` FOREIGN KEY (`idCenovnikNazivi`) REFERENCES {0}`cenovniknazivi` (`idCenovnikNazivi`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_PorudzbeniceStavke_PorudzbeniceZaglavlje1` FOREIGN KEY (`idPorudzbeniceZaglavlje`) REFERENCES {0}`porudzbenicezaglavlje` (`idPorudzbeniceZaglavlje`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=1 ;


CREATE TABLE IF NOT EXISTS {0}`rasporeducenovniku` (
  `idRasporedUCenovniku` int(11) NOT NULL AUTO_INCREMENT,
  `Red` int(11) NOT NULL DEFAULT '0',
  `Kolona` int(11) NOT NULL DEFAULT '0',
  `Cenovnik_idCenovnik` int(11) NOT NULL,
  `GrupeArtikala_idGrupeArtikala` int(11) NOT NULL DEFAULT '1',
  PRIMARY KEY (`idRasporedUCenovniku`),
  KEY `fk_RasporedUCenovniku_Cenovnik1_idx` (`Cenovnik_idCenovnik`),
  KEY `fk_RasporedUCenovniku_GrupeArtikala1_idx` (`GrupeArtikala_idGrupeArtikala`),
  CONSTRAINT `fk_RasporedUCenovniku_Cenovnik1` FOREIGN KEY (`Cenovnik_idCenovnik`) REFERENCES {0}`cenovniknazivi` (`idCenovnikNazivi`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `fk_RasporedUCenovniku_GrupeArtikala1` FOREIGN KEY (`GrupeArtikala_idGrupeArtikala`) REFERENCES {0}`grupeartikala` (`idGrupeArtikala`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci AUTO_INCREMENT=20 ;

INSERT INTO {0}`rasporeducenovniku` (`idRasporedUCenovniku`, `Red`, `Kolona`, `Cenovnik_idCenovnik`, `GrupeArtikala_idGrupeArtikala`) VALUES
(1, 0, 0, 1, 1),
(2, 1, 0, 2, 1),
(3, 0, 2, 7, 1),
(4, 0, 4, 10, 1),
(5, 0, 0, 10, 2),
(6, 0, 1, 11, 2),
(7, 0, 0, 1, 3),
(8, 1, 0, 2, 3),
(9, 2, 0, 3, 3),
(10, 0, 0, 1, 1),
(11, 1, 0, 2, 1),
(12, 0, 2, 7, 1),
(13, 0, 4, 10, 1),
(14, 0, 0, 10, 2),
(15, 0, 1, 11, 2),
(16, 0, 0, 1, 3),
(17, 1, 0, 2, 3),
(18, 2, 0, 3, 3),
(19, 1, 4, 9, 1);

";

        #endregion

        #region str_podrazumevane_seme_kontiranja_VP
        /// <summary>
        /// Default posting scheme on document code 1, in the column order of KontiranjeDokumenata.
        /// Both warehouse columns receive {1}. Formatting with an empty prefix and 5 turns the
        /// first row into (2,1,5,'Prodajna vrednost robe :','1320','',5,'U',1). Account text,
        /// including a trailing '_' or a leading '-', is stored as written. IGNORE only skips a row
        /// that breaks a key or constraint, such as a missing parent. Since the only key is the
        /// auto-increment id, running it twice for the same warehouse adds every row again.
        /// </summary>
        public static string str_podrazumevane_seme_kontiranja_VP =
            "INSERT ignore INTO {0}`kontiranjedokumenata` (`idDokumenta`,`idSifrarnik`,`idMagacin`,`OpisPromene`,`KontoDuguje`,`KontoPotrazuje`,`idMagacin2`,`Opis`,`Redosled`) VALUES\r\n" +

" (2,1,{1},'Prodajna vrednost robe :','1320','',{1},'U',1),\r\n" +
" (2,1,{1},'Ukalkulisana razlika u ceni :','','1329',{1},'U',2),\r\n" +
" (2,1,{1},'Dobavljač :','','433_',{1},'U',3),\r\n" +
" (2,1,{1},'Dobavljači u inostranstvu :','','434_',{1},'U',4),\r\n" +
" (2,1,{1},'PDV po opštoj stopi (20%) :','2700','',{1},'U',5),\r\n" +
" (2,1,{1},'PDV po posebnoj stopi (10%) :','2710','',{1},'U',6),\r\n" +
" (2,1,{1},'PDV pri uvozu po opštoj stopi (20%) :','2740','',{1},'U',7),\r\n" +
" (2,1,{1},'PDV pri uvozu po posebnoj stopi (10%) :','2750','',{1},'U',8),\r\n" +
" (2,1,{1},'PDV nadoknada poljoprivredniku (5%) :','2780','',{1},'U',9),\r\n" +
" (2,1,{1},'Dobavljači u zemlji - avans :','433_','',{1},'U',10),\r\n" +
" (2,1,{1},'Dobavljači u inostranstvu - avans :','434_','',{1},'U',11),\r\n" +
" (2,1,{1},'PDV po opštoj stopi (20%) - avans :','-2700','',{1},'U',12),\r\n" +
" (2,1,{1},'PDV po posebnoj stopi (10%) - avans :','-2710','',{1},'U',13),\r\n" +
" (2,1,{1},'Dati avansi - avans :','','150_',{1},'U',14),\r\n" +

" (4,1,{1},'Kupci u zemlji :','202_','',{1},'i',1),\r\n" +
" (4,1,{1},'Kupci u inostranstvu :','203_','',{1},'i',2),\r\n" +
" (4,1,{1},'Prihodi od prodaje robe na domaćem tržištu :','','6022',{1},'i',3),\r\n" +
" (4,1,{1},'Obaveze za PDV po opštoj stopi (20%) :','','4700',{1},'i',4),\r\n" +
" (4,1,{1},'Obaveze za PDV po posebnoj stopi (10%) :','','4710',{1},'i',5),\r\n" +
" (4,1,{1},'Nabavna vrednost prodate robe :','5011','',{1},'i',6),\r\n" +
" (4,1,{1},'Roba u prometu na veliko :','','1320',{1},'i',7),\r\n" +
" (4,1,{1},'Usluga u prometu na veliko :','','6122',{1},'i',8),\r\n" +
" (4,1,{1},'Rabat :','5791','',{1},'i',9),\r\n" +
" (4,1,{1},'Kupci u zemlji - avans :','','202_',{1},'i',10),\r\n" +
" (4,1,{1},'Kupci u inostranstvu - avans :','','203_',{1},'i',11),\r\n" +
" (4,1,{1},'Obaveze za PDV po opštoj stopi (20%) - avans :','','-4700',{1},'i',12),\r\n" +
" (4,1,{1},'Obaveze za PDV po posebnoj stopi (10%) - avans :','','-4710',{1},'i',13),\r\n" +
" (4,1,{1},'Primljeni avansi - avans :','430_','',{1},'i',14),\r\n" +

" (16,1,{1},'Prodajna vrednost robe :','1320','',{1},'N',1),\r\n" +
" (16,1,{1},'Ukalkulisana razlika u ceni :','','1329',{1},'N',2),\r\n" +

" (7,1,{1},'Kupci u zemlji :','','-202_',{1},'a',1),\r\n" +
" (7,1,{1},'Kupci u inostranstvu :','','-203_',{1},'a',2),\r\n" +
" (7,1,{1},'Primljeni avans od kupca :','','430_',{1},'a',3),\r\n" +
" (7,1,{1},'Iznos PDV-a primljenog avansa :','430_','',{1},'a',4),\r\n" +
" (7,1,{1},'PDV po opštoj stopi (20%) :','','4720',{1},'a',5),\r\n" +
" (7,1,{1},'PDV po posebnoj stopi (10%) :','','4730',{1},'a',6),\r\n" +

" (23,1,{1},'Dobavljači u zemlji :','-433_','',{1},'b',1),\r\n" +
" (23,1,{1},'Dobavljači u inostranstvu :','-434_','',{1},'b',2),\r\n" +
" (23,1,{1},'Isplaćeni avans dobavljaču :','150_','',{1},'b',3),\r\n" +
" (23,1,{1},'Iznos PDV-a plaćenog avansa :','','150_',{1},'b',4),\r\n" +
" (23,1,{1},'PDV po opštoj stopi (20%) :','2720','',{1},'b',5),\r\n" +
" (23,1,{1},'PDV po posebnoj stopi (10%) :','2730','',{1},'b',6)\r\n" +
";\r\n";
        #endregion

        #region str_podrazumevane_seme_kontiranja_MP
        /// <summary>
        /// Retail variant of the scheme above, with the same columns and the same {0} and {1}
        /// placeholders. It posts to 1340, 1349 and 1344 instead of 1320 and 1329. Document 4 is
        /// tied to code 4, not code 1. It adds document 9 ('v'), moving goods from 1320 into 1340,
        /// and has no advance rows under documents 2 and 4. The same IGNORE rule applies: rerunning
        /// it for a warehouse duplicates its rows.
        /// </summary>
        public static string str_podrazumevane_seme_kontiranja_MP =
            "INSERT ignore INTO {0}`kontiranjedokumenata` (`idDokumenta`,`idSifrarnik`,`idMagacin`,`OpisPromene`,`KontoDuguje`,`KontoPotrazuje`,`idMagacin2`,`Opis`,`Redosled`) VALUES\r\n" +
            

" (2,3,{1},'Prodajna vrednost robe :','1340','',{1},'U',1),\r\n" +
" (2,3,{1},'Ukalkulisana razlika u ceni :','','1349',{1},'U',2),\r\n" +
" (2,3,{1},'Dobavljač :','','433_',{1},'U',3),\r\n" +
" (2,3,{1},'Dobavljači u inostranstvu :','','434_',{1},'U',4),\r\n" +
" (2,3,{1},'PDV po opštoj stopi (20%) :','2700','',{1},'U',5),\r\n" +
" (2,3,{1},'PDV po posebnoj stopi (10%) :','2710','',{1},'U',6),\r\n" +
" (2,3,{1},'PDV pri uvozu po opštoj stopi (20%) :','2740','',{1},'U',7),\r\n" +
" (2,3,{1},'PDV pri uvozu po posebnoj stopi (10%) :','2750','',{1},'U',8),\r\n" +
" (2,3,{1},'PDV nadoknada poljoprivredniku (5%) :','2780','',{1},'U',9),\r\n" +
" (2,3,{1},'Ukalk. porez na promet u prometu na malo :','','1344',{1},'U',10),\r\n" +

" (4,4,{1},'Kupci u zemlji :','202_','',{1},'i',1),\r\n" +
" (4,4,{1},'Kupci u inostranstvu :','203_','',{1},'i',2),\r\n" +
" (4,4,{1},'Prihodi od prodaje robe na domaćem tržištu :','','6020',{1},'i',3),\r\n" +
" (4,4,{1},'Obaveze za PDV po opštoj stopi (20%) :','','4700',{1},'i',4),\r\n" +
" (4,4,{1},'Obaveze za PDV po posebnoj stopi (10%) :','','4710',{1},'i',5),\r\n" +
" (4,4,{1},'Nabavna vrednost prodate robe :','5010','',{1},'i',6),\r\n" +
" (4,4,{1},'Roba u prometu na veliko :','','1340',{1},'i',7),\r\n" +

" (9,1,{1},'Roba u prometu na malo :','1340','',{1},'v',1),\r\n" +
" (9,1,{1},'Roba u prometu na veliko :','-1320','',{1},'v',2),\r\n" +
" (9,1,{1},'Ukalk. porez na promet u prometu na malo :','','1344',{1},'v',3),\r\n" +
" (9,1,{1},'Ukalk. razlika u ceni robe u prom. na malo :','','1349',{1},'v',4),\r\n" +

" (16,1,{1},'Prodajna vrednost robe :','1340','',{1},'N',1),\r\n" +
" (16,1,{1},'Ukalkulisana razlika u ceni :','','1349',{1},'N',2),\r\n" +

" (7,1,{1},'Kupci u zemlji :','','-202_',{1},'a',1),\r\n" +
" (7,1,{1},'Kupci u inostranstvu :','','-203_',{1},'a',2),\r\n" +
" (7,1,{1},'Primljeni avans od kupca :','','430_',{1},'a',3),\r\n" +
" (7,1,{1},'Iznos PDV-a primljenog avansa :','430_','',{1},'a',4),\r\n" +
" (7,1,{1},'PDV po opštoj stopi (20%) :','','4720',{1},'a',5),\r\n" +
" (7,1,{1},'PDV po posebnoj stopi (10%) :','','4730',{1},'a',6),\r\n" +

" (23,1,{1},'Dobavljači u zemlji :','-433_','',{1},'b',1),\r\n" +
" (23,1,{1},'Dobavljači u inostranstvu :','-434_','',{1},'b',2),\r\n" +
" (23,1,{1},'Isplaćeni avans dobavljaču :','150_','',{1},'b',3),\r\n" +
" (23,1,{1},'Iznos PDV-a plaćenog avansa :','','150_',{1},'b',4),\r\n" +
" (23,1,{1},'PDV po opštoj stopi (20%) :','2720','',{1},'b',5),\r\n" +
" (23,1,{1},'PDV po posebnoj stopi (10%) :','2730','',{1},'b',6)\r\n" +
";\r\n";
        #endregion

        /// <summary>
        /// Maps a key to a script that drops and recreates one function, procedure, trigger or
        /// view; four entries only drop. {0} is the schema name inside backticks, left for a later
        /// string.Format. The stavke trigger entries are formatted here, hence their {{0}} and
        /// their use of RM_poruka_zalihe, which must stay above. Statements end in $$, so the
        /// runner's delimiter must be $$ to keep the semicolons inside each body. Those triggers
        /// signal 45000 when repromaterijal_stanje_zaliha falls below the quantity. Views need
        /// their tables when created, while routine bodies resolve only when called.
        /// </summary>
        private static Dictionary<string, string> _listaZaMySqlScript = new Dictionary<string, string>() {
#region Procedura_prosecna_nabavna_cena
            { "Procedura_prosecna_nabavna_cena", @"drop function if exists `{0}`.`prosecna_nabavna_cena`$$
create function `{0}`.`prosecna_nabavna_cena`(_idRoba int(10), _datum datetime) returns dec(18,2)
begin
  set @_vrati = 0.00000;

  select
    sum( coalesce(s.Kolicina, 0.000) * if(z.Opis in ('P', 'U'), coalesce(s.NabavnaCena, 0.00), -coalesce(s.ProdajnaCena, 0.00)) )
    /
    sum( if(z.Opis in ('P', 'U'), 1.000, -1.000) * coalesce(s.Kolicina, 0.000) )
  into @_vrati

  from `{0}`.stavke s
  join `{0}`.zaglavlje z using(idZaglavlje)

  where
    s.idRoba = _idRoba
    and z.`status`
    and z.Opis in ('P', 'U', '0')
#    and date(z.DatumDokumenta) <= date(_datum)
;


  return round(coalesce(@_vrati, 0.00000), 2);
end$$
"},
#endregion

#region Procedura_repromaterijal_stanje_zaliha
            { "Procedura_repromaterijal_stanje_zaliha", @"drop function if exists `{0}`.`repromaterijal_stanje_zaliha`$$
create function `{0}`.`repromaterijal_stanje_zaliha`(_idRoba int(10) unsigned, _kolicina dec(18,3)) returns decimal(18, 3)
begin

  set @_vrati = 0.000;

#  set @_idMagacin = 10;
  set @_idRoba = _idRoba;
  set @_kolicina = _kolicina;
  select
    IF(coalesce(r.idTipRobe, 8) = 4, -1, 1) *
      (
        IFNULL(
          (
            SELECT
              SUM(if(Opis in ('P', 'U'), 1.000, -1.000) * coalesce(Kolicina, 0.000))
              FROM stavke s
              JOIN zaglavlje z using(idZaglavlje)
              WHERE Opis in ('P', 'U', 'i') AND s.idRoba = r.idRoba AND `Status` = 1 AND z.idMagacin = r.Magacin
              GROUP BY idRoba
          )
          ,
          0
          )
      )
    into @_vrati

    from roba r

    where
      idRoba = @_idRoba
  ;

  set @_vrati = @_vrati + @_kolicina;

  return @_vrati;

  
end$$
"},
#endregion

#region Procedura_trigger_stavke_BI
            { "Procedura_trigger_stavke_BI", string.Format(@"drop trigger if exists `{{0}}`.`stavke_BI`$$

CREATE TRIGGER `{{0}}`.stavke_BI
BEFORE INSERT ON `{{0}}`.stavke
FOR EACH ROW
BEGIN

# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# !!! PREDUSLOV je da se uvek radi sa stavkama otključanog dokumenta !!!
# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# (U principu to i jeste slučaj - korisnik može da menja samo otključan dokumenat.)
# Ako bi se pozvalo nad zaključanim dokumentom, onda može da se nastaje 'nepredviđena' situacija:
#  sabiramo količine kone su upravo pod ažuriranjem...

# priprema
  set @_tip = 0;
  set @_usluga = 0;
  set @_poruka = '{0}';
  set @_zaliha = 0.000;
  set @_kolicina = 0.000;
  set @_otkljucan = 0;

# izvučemo informaciju o tipu i da li je usluga
  SELECT Tip, idTipRobe = 4 as usluga
  into @_tip, @_usluga
  FROM `{{0}}`.roba r join `{{0}}`.magacin m on m.idMagacin = r.Magacin
               WHERE r.idRoba = NEW.idRoba;

# samo kod repromaterijala i ako nije usluga u pitanju i ako je izlaz u pitanju
  IF @_tip = 4 and !@_usluga then
    select (coalesce(`status`, 0) = 0 and z.Opis not in ('P', 'U')) as otkljucan
    into @_otkljucan
    from `{{0}}`.zaglavlje z
    where z.idZaglavlje = NEW.idZaglavlje;

# i samo ako je dokumenat otključan (u zaključanom stanju može da nastane 'zbrka'...)
    if @_otkljucan then
      set @_zaliha = repromaterijal_stanje_zaliha(NEW.idRoba, 0.000);
      set @_kolicina = NEW.Kolicina;
# ako bi otišlo u minus, onda sprečimo izmenu
      if @_zaliha < @_kolicina THEN
        set @_poruka = concat(@_poruka, '  (Zaliha: ', @_zaliha, '; količina: ', @_kolicina, ')');
        SIGNAL SQLSTATE '45000'
          SET MESSAGE_TEXT = @_poruka;
      END IF;
    end if;
  end if;

END$$
", RM_poruka_zalihe)},
#endregion

#region Procedura_trigger_stavke_BU
            { "Procedura_trigger_stavke_BU", string.Format(@"drop trigger if exists `{{0}}`.`stavke_BU`$$
CREATE TRIGGER `{{0}}`.stavke_BU
BEFORE update ON `{{0}}`.stavke
FOR EACH ROW
BEGIN

# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# !!! PREDUSLOV je da se uvek radi sa stavkama otključanog dokumenta !!!
# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# (U principu to i jeste slučaj - korisnik može da menja samo otključan dokumenat.)
# Ako bi se pozvalo nad zaključanim dokumentom, onda može da se nastaje 'nepredviđena' situacija:
#  sabiramo količine kone su upravo pod ažuriranjem...

# priprema
  set @_pravac = 1.000;
  set @_tip = 0;
  set @_usluga = 0;
  set @_poruka = '{0}';
  set @_zaliha = 0.000;
  set @_kolicina = 0.000;
  set @_otkljucan = 0;

# izvučemo informaciju o tipu i da li je usluga
  SELECT Tip, idTipRobe = 4 as usluga
  into @_tip, @_usluga
  FROM `{{0}}`.roba r join `{{0}}`.magacin m on m.idMagacin = r.Magacin
               WHERE r.idRoba = NEW.idRoba;

# samo kod repromaterijala i ako nije usluga u pitanju
  IF @_tip = 4 and !@_usluga then
    select if(z.Opis in ('P', 'U'), -1.000, 1.000) as pravac, coalesce(`status`, 0) = 0 as otkljucan
    into @_pravac, @_otkljucan
    from `{{0}}`.zaglavlje z
    where z.idZaglavlje = NEW.idZaglavlje;

# i samo ako je dokumenat otključan (u zaključanom stanju može da nastane 'zbrka'...)
    if @_otkljucan then
      set @_zaliha = repromaterijal_stanje_zaliha(NEW.idRoba, 0.000);
      set @_kolicina = NEW.Kolicina;
# ako bi otišlo u minus, onda sprečimo izmenu
      if @_zaliha < @_pravac * @_kolicina THEN
        set @_poruka = concat(@_poruka, '  (Zaliha: ', @_zaliha, '; količina: ', @_kolicina, ')');
        SIGNAL SQLSTATE '45000'
          SET MESSAGE_TEXT = @_poruka;
      END IF;
    end if;
  end if;

END$$
", RM_poruka_zalihe)},
#endregion

#region Procedura_trigger_stavke_BD
            { "Procedura_trigger_stavke_BD", string.Format(@"drop trigger if exists `{{0}}`.`stavke_BD`$$
CREATE TRIGGER `{{0}}`.stavke_BD
BEFORE delete ON `{{0}}`.stavke
FOR EACH ROW
BEGIN

# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# !!! PREDUSLOV je da se uvek radi sa stavkama otključanog dokumenta !!!
# !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
# (U principu to i jeste slučaj - korisnik može da menja samo otključan dokumenat.)
# Ako bi se pozvalo nad zaključanim dokumentom, onda može da se nastaje 'nepredviđena' situacija:
#  sabiramo količine kone su upravo pod ažuriranjem...

# priprema
  set @_tip = 0;
  set @_usluga = 0;
  set @_poruka = '{0}';
  set @_zaliha = 0.000;
  set @_otkljucan = 0;

# izvučemo informaciju o tipu i da li je usluga
  SELECT Tip, idTipRobe = 4 as usluga
  into @_tip, @_usluga
  FROM `{{0}}`.roba r join `{{0}}`.magacin m on m.idMagacin = r.Magacin
               WHERE r.idRoba = OLD.idRoba;

# samo kod repromaterijala i ako nije usluga u pitanju
  IF @_tip = 4 and !@_usluga then
    select coalesce(`status`, 0) = 0 and z.Opis in ('P', 'U') as otkljucan
    into @_otkljucan
    from `{{0}}`.zaglavlje z
    where z.idZaglavlje = OLD.idZaglavlje;

# i samo ako je dokumenat otključan (u zaključanom stanju može da nastane 'zbrka'...)
    if @_otkljucan then
      set @_zaliha = repromaterijal_stanje_zaliha(OLD.idRoba, 0.000);
# ako bi otišlo u minus, onda sprečimo izmenu
      if @_zaliha < 0 THEN
        set @_poruka = concat(@_poruka, '  (Zaliha: ', @_zaliha, ')');
        SIGNAL SQLSTATE '45000'
          SET MESSAGE_TEXT = @_poruka;
      END IF;
    end if;
  end if;

END$$
", RM_poruka_zalihe)},
#endregion

#region Procedura_roba_postoji_sastojci
            { "Procedura_roba_postoji_sastojci", @"drop function if exists `{0}`.`roba_postoji_sastojci`$$
create function `{0}`.`roba_postoji_sastojci`(_idRoba int(10) unsigned) returns boolean
begin
  set @_vrati = false;
  select count(`idRoba_sastoji_se_od`) > 0 as `ima` into @_vrati from `{0}`.`roba_sastoji_se_od` where `idRoba` = _idRoba;
  return @_vrati;
end$$
"},
#endregion

#region Procedura_Pregled_kretanja_sredstava_na_racunu
            { "Procedura_Pregled_kretanja_sredstava_na_racunu", @"DROP PROCEDURE IF EXISTS `{0}`.`Izvestaj_za_Vesnu` $$
DROP PROCEDURE IF EXISTS `{0}`.`Pregled_kretanja_sredstava_na_racunu` $$
CREATE PROCEDURE `{0}`.`Pregled_kretanja_sredstava_na_racunu` (_idMagacin int, _Racun varchar(255), _odDatum Date, _doDatum Date)
BEGIN

select
   Date(DATE_SUB(_odDatum, INTERVAL 1 DAY)) as Datum

  ,0 as `Uplata_gotovina`
  ,0 as `Uplata_cek_kart`
  ,0 as `Uplata_racuni`

  ,0 as `Isplata_dob`
  ,0 as `Isplata_rezija`
  ,0 as `Isplata_trosk`
  ,0 as `Isplata_banka`
  ,0 as `Isplata_PDV`
  ,0 as `Isplata_plate`
  ,0 as `Isplata_knjig`
  ,0 as `Isplata_dopr_osn`

  ,@saldo_vesna := (select coalesce(sum(
    if(z.idPoslovniPartner <> 4, z.UplataNaRacun, 0)
    - if(binary substr(p.OvlascenaOsoba, 1, 1) in ('D', 'R', 'T', 'B', 'P', 'Z', 'K', 'O', 'M'), z.SaRabatom, 0)), 0)
    as saldo

  FROM
    zaglavlje z

  join
    poslovnipartner p using(idPoslovniPartner)

  where
    z.Opis in ('Z', 'z')
    and z.idMagacin = _idMagacin
    and z.NapomenaPDV = _Racun
    and z.DatumDokumenta < _odDatum
)
    as `Stanje_tek_rn`

UNION


select
  n.Datum as Datum

  ,n.`Uplata_gotovina`    as `Uplata_gotovina`
  ,n.`Uplata_cek_kart` as `Uplata_cek_kart`
  ,n.`Uplata_racuni`      as `Uplata_racuni`

  ,n.`Isplata_dob`        as `Isplata_dob`
  ,n.`Isplata_rezija`     as `Isplata_rezija`
  ,n.`Isplata_trosk`      as `Isplata_trosk`
  ,n.`Isplata_banka`      as `Isplata_banka`
  ,n.`Isplata_PDV`        as `Isplata_PDV`
  ,n.`Isplata_plate`      as `Isplata_plate`
  ,n.`Isplata_knjig`      as `Isplata_knjig`
  ,n.`Isplata_dopr_osn`   as `Isplata_dopr_osn`

  ,@saldo_vesna := @saldo_vesna + n.Stanje_tek_rn as `Stanje_tek_rn`

  from (
SELECT

  date(DatumDokumenta) as Datum

  ,sum(if(z.idPoslovniPartner = 3, z.UplataNaRacun, 0)) as `Uplata_gotovina`
  ,sum(if(z.idPoslovniPartner in (1, 2), z.UplataNaRacun, 0)) - sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'M', z.SaRabatom, 0)) as `Uplata_cek_kart`
  ,sum(if(z.idPoslovniPartner > 4, z.UplataNaRacun, 0)) as `Uplata_racuni`

  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'D', z.SaRabatom, 0)) as `Isplata_dob`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'R', z.SaRabatom, 0)) as `Isplata_rezija`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'T', z.SaRabatom, 0)) as `Isplata_trosk`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'B', z.SaRabatom, 0)) as `Isplata_banka`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'P', z.SaRabatom, 0)) as `Isplata_PDV`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'Z', z.SaRabatom, 0)) as `Isplata_plate`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'K', z.SaRabatom, 0)) as `Isplata_knjig`
  ,sum(if(binary substr(p.OvlascenaOsoba, 1, 1) = 'O', z.SaRabatom, 0)) as `Isplata_dopr_osn`
  ,sum(
    if(z.idPoslovniPartner <> 4 and z.UplataNaRacun <> 0, z.UplataNaRacun, 0)
    - if(binary substr(p.OvlascenaOsoba, 1, 1) in ('D', 'R', 'T', 'B', 'P', 'Z', 'K', 'O', 'M') and z.SaRabatom <> 0, z.SaRabatom, 0))
    as Stanje_tek_rn

  FROM
    zaglavlje z

  join
    poslovnipartner p using(idPoslovniPartner)

  where
    z.Opis in ('Z', 'z')
    and z.idMagacin = _idMagacin
    and z.NapomenaPDV = _Racun
    and date(z.DatumDokumenta) >= _odDatum and date(z.DatumDokumenta) <= _doDatum

  group by date(DatumDokumenta)
) n
;
END $$
"},
#endregion

#region Procedura_Pregled_prihoda_prodavnice
            { "Procedura_Pregled_prihoda_prodavnice", @"DROP PROCEDURE IF EXISTS `{0}`.`Pregled_prihoda_prodavnice` $$
CREATE PROCEDURE `{0}`.`Pregled_prihoda_prodavnice` (_idMagacin int, _odDatum Date, _doDatum Date)
BEGIN

SELECT
  sum(if(idPoslovniPartner = 3, SvegaPrihoda, 0)) as Dnevni_pazar__Gotovina
  ,sum(if(idPoslovniPartner > 4, SvegaPrihoda, 0)) as Dnevni_pazar__Po_racunima
  ,sum(if(idPoslovniPartner = 2, SvegaPrihoda, 0)) as Dnevni_pazar__Cekovi
  ,sum(if(idPoslovniPartner = 1, SvegaPrihoda, 0)) as Dnevni_pazar__Kartice

  FROM
    prihodi p

  where
    idMagacin = _idMagacin
    and DatumDokumenta >= _odDatum and DatumDokumenta <= _doDatum
;

END $$
" },
#endregion

#region Procedura_Pregled_rashoda_prodavnice
            { "Procedura_Pregled_rashoda_prodavnice", @"DROP PROCEDURE IF EXISTS `{0}`.`Pregled_rashoda_prodavnice` $$
CREATE PROCEDURE `{0}`.`Pregled_rashoda_prodavnice` (_idMagacin int, _odDatum Date, _doDatum Date)
BEGIN

SELECT
  sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'U', SaRabatom, 0)) as Dobavljacima_za_robu
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'R', SaRabatom, 0)) as Zakupnina
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'L', SaRabatom, 0)) as Elektricna_energija
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'M', SaRabatom, 0)) as Vodovod_i_kanalizacija
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'Z', SaRabatom, 0)) as Telefon__GPRS
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'B', SaRabatom, 0)) as Troskovi_prodavnice
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'E', SaRabatom, 0)) as Toplana
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'I', SaRabatom, 0)) as Troskovi_provizije_banke
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'S', SaRabatom, 0)) as Informatika
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'D', SaRabatom, 0)) as Za_softwer
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'P', SaRabatom, 0)) as Prevoz_radnika
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'O', SaRabatom, 0)) as Plata
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'V', SaRabatom, 0)) as Knjigovodstvo
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'N', SaRabatom, 0)) as Prevoz
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'G', SaRabatom, 0)) as PDV
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'T', SaRabatom, 0)) as Zarada_osnivaca
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'J', SaRabatom, 0)) as JKP_Cistoca
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'K', SaRabatom, 0)) as Doprinosi_osnivaca
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'A', SaRabatom, 0)) as Zakup_magacina_sa_porezom
  ,sum(if(binary substr(pp.OvlascenaOsoba, 2, 1) = 'F', SaRabatom, 0)) as Zakup_vozila_sa_porezom

  FROM
    zaglavlje z

  join
    poslovnipartner pp using(idPoslovniPartner)

  where
    idMagacin = _idMagacin
    and DatumDokumenta >= _odDatum and DatumDokumenta <= _doDatum
;

END $$
" },
#endregion

#region Procedura_Specifikacija_troskova_prodavnice
            { "Procedura_Specifikacija_troskova_prodavnice", @"DROP PROCEDURE IF EXISTS `{0}`.`Specifikacija_troskova_prodavnice` $$
CREATE PROCEDURE `{0}`.`Specifikacija_troskova_prodavnice` (_idMagacin int, _odDatum Date, _doDatum Date)
BEGIN

set @redni_broj = 0;

SELECT

  @redni_broj := @redni_broj + 1 as Redni_broj
  ,p.Naziv as Naziv
  ,sum(z.SaRabatom) as Iznos

  FROM
    zaglavlje z

  join
    poslovnipartner p using(idPoslovniPartner)

  where
    z.Opis = 'z'
    and z.idMagacin = _idMagacin
    and z.idPoslovniPartner > 4 and binary substr(p.OvlascenaOsoba, 1, 1) = 'T'
    and date(z.DatumDokumenta) >= _odDatum and date(z.DatumDokumenta) <= _doDatum

  group by z.idPoslovniPartner

  order by trim(p.Naziv);

END $$
" },
#endregion

#region Procedura_Dnevnik_blagajne
            { "Procedura_Dnevnik_blagajne", @"DROP PROCEDURE IF EXISTS `{0}`.`Dnevnik_blagajne` $$
CREATE PROCEDURE `{0}`.`Dnevnik_blagajne` (_idMagacina int)
BEGIN

select
  if(z.Opis = 'Q', z.BrojKalkulacijeFakture, '') as Temeljica_uplata
  ,if(z.Opis = 'j', z.BrojKalkulacijeFakture, '') as Temeljica_isplata

  ,s.Sadrzaj as Opis

  ,if(z.Opis = 'Q', z.Iznos, 0.00) as Ulaz
  ,if(z.Opis = 'j', z.Iznos, 0.00) as Izlaz

  ,group_concat(s.Racun_broj) as Broj_racuna

  ,date(z.DatumDokumenta) as DatumDokumenta

  ,'' as Slovima

  ,0.00 as Prethodni_saldo
  ,'' as Datum_prethodnog_salda

  from zaglavlje z

  join (select idZaglavlje, Racun_broj, Sadrzaj from stavke_naloga_blagajni) s using(idZaglavlje)

  where
    z.idMagacin = _idMagacina
    and z.Status
    and z.Opis in ('Q', 'j')

  group by
    date(z.DatumDokumenta)
    ,z.Opis
    ,z.BrojKalkulacijeFakture

--  order by date(z.DatumDokumenta) desc
;
END $$
" },
#endregion

#region Procedura_Stampa_naloga_blagajni
            { "Procedura_Stampa_naloga_blagajni", @"DROP PROCEDURE IF EXISTS `{0}`.`Stampa_naloga_blagajni` $$
CREATE PROCEDURE `{0}`.`Stampa_naloga_blagajni` (_Opis varchar(255), _idMagacin int(10) unsigned, _idZaglavlje varchar(255))
BEGIN

SELECT
  z.BrojKalkulacijeFakture as Broj
  ,z.DatumDokumenta as Datum

  ,s.*

  ,z.NapomenaDole as Slovima

  ,if(z.Opis = 'Q', 'NAPLATITE', 'ISPLATITE') as Tip_naloga

  FROM stavke_naloga_blagajni s

  join zaglavlje z using(idZaglavlje)

  where
    find_in_set(z.opis, _Opis)
    and z.idMagacin = _idMagacin
    and (_idZaglavlje is null or _idZaglavlje = '' or find_in_set(s.idZaglavlje, _idZaglavlje))

  order by
    binary z.Opis
;

END $$
" },
#endregion

#region Procedura_kontni_plan
            { "Procedura_kontni_plan", @"DROP view IF EXISTS `{0}`.`kontni_plan` $$
CREATE view `{0}`.`kontni_plan` 
as

SELECT 
    a.Konto AS Konto
    , k.Opis
    , 0 AS PoslovniPartner
    , a.Tabela AS Tabela 

    FROM `{0}`.analitike a 
    JOIN `{0}`.kontniplan k ON a.Konto = k.Konto 

    WHERE Tabela = 2

UNION

SELECT 
    Konto
    , Opis
    , PoslovniPartner AS PoslovniPartner
    , 0 AS Tabela 

    FROM norrevex_schema.kontniplan
                                                               
UNION

SELECT 
    a.Konto AS Konto
    , p.Naziv AS Opis
    , 0 AS PoslovniPartner
    , a.Tabela AS Tabela 

    FROM `{0}`.analitike a 
    JOIN `{0}`.poslovnipartner p ON 
      p.idPoslovniPartner = CAST(SUBSTRING(Konto, (select coalesce(Vrednost, 3) + 1 from `{0}`.podesavanja where Naziv = 'Duzina analitike poslovnih partnera' and coalesce(idKorisnik, 0) = 0 union select 4 limit 1)) AS UNSIGNED) 

    WHERE Tabela = 1
                                                               
UNION

SELECT 
    a.Konto AS Konto
    , p.Naziv AS Opis
    , 0 AS PoslovniPartner
    , a.Tabela AS Tabela 

    FROM `{0}`.analitike a 
    JOIN `{0}`.poslovnipartner p ON 
      (CONVERT(substring(a.Konto, 1, 5) USING utf8) COLLATE utf8_unicode_ci = CONVERT('42930' USING utf8) collate utf8_unicode_ci and CONVERT(lpad(p.idPoslovniPartner, 4, '0') USING utf8) collate utf8_unicode_ci = CONVERT(substring(a.Konto, 6) USING utf8) collate utf8_unicode_ci)

    WHERE Tabela = 1
    
    ORDER BY Konto ASC
$$
" },
#endregion

#region Procedura_v_fkir_operacije
            { "Procedura_v_fkir_operacije", @"drop view if exists `{0}`.`v_fkir_operacije`$$

create view `{0}`.`v_fkir_operacije` as

select
    i.SifraDokumenta
  , i.Kolona

  , concat('^(', group_concat(io.Konto order by io.Konto separator '|'), ')') as `Konta za regexp`
  , t.Operacija
  , t.idFKIR_FKPR_tip_operacije

  from
    `{0}`.fkir_operacije io
    join norrevex_schema.fkir_fkpr_tip_operacije t using(idFKIR_FKPR_tip_operacije)
    join `{0}`.fkir i using(idFKIR)

  group by
      i.SifraDokumenta
    , i.Kolona

    , io.idFKIR_FKPR_tip_operacije

  order by
      i.SifraDokumenta
    , lpad(i.Kolona, 15, ' ')
$$

"},
#endregion

#region Procedura_v_fkpr_operacije
            { "Procedura_v_fkpr_operacije", @"drop view if exists `{0}`.`v_fkpr_operacije`$$

create view `{0}`.`v_fkpr_operacije` as

select
    p.SifraDokumenta
  , p.Kolona

  , concat('^(', group_concat(po.Konto order by po.Konto separator '|'), ')') as `Konta za regexp`
  , t.Operacija
  , t.idFKIR_FKPR_tip_operacije

  from
    `{0}`.fkpr_operacije po
    join norrevex_schema.fkir_fkpr_tip_operacije t using(idFKIR_FKPR_tip_operacije)
    join `{0}`.fkpr p using(idFKPR)

  group by
      p.SifraDokumenta
    , p.Kolona

    , po.idFKIR_FKPR_tip_operacije

  order by
      p.SifraDokumenta
    , lpad(p.Kolona, 15, ' ')
$$

"},
#endregion

#region Procedura_p_fkir
            { "Procedura_p_fkir", @"drop procedure if exists `{0}`.p_fkir$$

create procedure `{0}`.p_fkir(_kolona_datuma varchar(255), _od_datuma date, _do_datuma date, _izabrani_dokument varchar(255), _grupisanje varchar(255), _samo_zbir tinyint(1), _datum_promene_stope_1 date)
begin

  set @case_upita = '';
  set @duzina_analitike = 3;
  set @natpis_zbira = '';

  SELECT norrevex_schema.fkir_fkpr_operacije_case() into @case_upita;


set @visa_stopa = 0.1800000000000000;
set @niza_stopa = 0.0800000000000000;
set @poljo_stopa = 0.0500000000000000;

set @visa_stopa_1 = 0.2000000000000000;
set @niza_stopa_1 = @niza_stopa;
set @poljo_stopa_1 = @poljo_stopa;

select Procenat / 100, `Novi procenat 1` / 100 into @visa_stopa, @visa_stopa_1 from `{0}`.pdv where idPDV = 3;
select Procenat / 100, `Novi procenat 1` / 100 into @niza_stopa, @niza_stopa_1 from `{0}`.pdv where idPDV = 2;
select Procenat / 100, `Novi procenat 1` / 100 into @poljo_stopa, @poljo_stopa_1 from `{0}`.pdv where Naziv like '%poljo%';

set @case_upita = replace(@case_upita, '_VS_', concat('(if(', _kolona_datuma, ' >= \'', _datum_promene_stope_1, '\', ', @visa_stopa_1, ', ', @visa_stopa, '))'));
set @case_upita = replace(@case_upita, '_NS_', @niza_stopa_1);
set @case_upita = replace(@case_upita, '_PS_', @poljo_stopa_1);


  select Vrednost into @duzina_analitike from (
  (select Vrednost from `{0}`.podesavanja where Naziv = 'Duzina analitike poslovnih partnera' limit 1)
  union
  select 3 as Vrednost) a limit 1;

  if (_izabrani_dokument = '0' or _izabrani_dokument like '--%') then
    set _izabrani_dokument = '';
  else
    set _izabrani_dokument = concat('and substr(p.BrojNaloga, 1, 2) = \'', _izabrani_dokument, '\'');
  end if;

  if (_grupisanje = 'month') then
    set @natpis_zbira = 'CONCAT(\'UKUPNO ZA \', mesec, \'.\', godina)';
  else
    set @natpis_zbira = 'CONCAT(\'UKUPNO ZA \', (mesec - 1) * 3 + 1, \'.-\', mesec * 3, \'.\', godina)';
  end if;

  set @upit_srz = concat(
 '  select'
, '    CAST(DatumKnjizenja AS DATETIME) AS DatumKnjizenja'
, '  , CONVERT(COALESCE(p.BrojRacuna, space(0)) USING utf8) AS BrojRacuna'
, '  , CAST(DatumDPO AS DATETIME) AS DatumDPO'
, ''
, '  , vo.Kolona'
, ''
, ''
, ''
, '  , p.BrojNaloga AS BrojNaloga'
, '  , SUBSTR(p.BrojNaloga, 1, 2) AS SifraDokumenta'
, ''
, ''
, '  , pp.idPoslovniPartner'
, ''
, '  , ', _grupisanje, '(', _kolona_datuma, ') AS mesec'
, '  , YEAR(', _kolona_datuma, ') AS godina'
, '  , ', _kolona_datuma, ' AS DatumGrupisanja'
, ''
, '  , ', @case_upita
, ''
, '  from'
, '    `{0}`.promene p'
, '    join `{0}`.v_fkir_operacije vo on(vo.SifraDokumenta = substr(p.BrojNaloga, 1, 2) and p.Konto regexp vo.`Konta za regexp`)'
, '    LEFT JOIN `{0}`.PoslovniPartner pp ON(pp.idPoslovniPartner = SUBSTR(p.Konto, ', @duzina_analitike, ' + 1))'
, ''
, '  where'
, '    p.Rasknjizen <=> 1'
, '    and !(p.BrojRacuna <=> space(0))'
, '    and date(', _kolona_datuma, ') >= date(\'', _od_datuma, '\') and date(', _kolona_datuma, ') <= date(\'', _do_datuma, '\')'
, '    ', _izabrani_dokument
, ''
, '  group by'
, '      p.BrojNaloga'
, '    , p.BrojRacuna'
, '    , ', _grupisanje, '(', _kolona_datuma, ')'
, '    , vo.Kolona'
, ''
, '  order by'
, '      p.BrojNaloga'
, '    , p.BrojRacuna'
, '    , lpad(vo.Kolona, 15, space(1))'
);

  if (_samo_zbir) then

    SET @upit_za_prikaz = concat(
'select'
, '    null as DatumKnjizenja'
, '  , space(0) as BrojRacuna'
, '  , null as DatumDPO'
, ''
, '  , space(0) AS Column5'
, '  , space(0) AS Column6'
, '  , sum(if(Kolona = 7, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column7'
, '  , 0.00 AS Column8'
, '  , 0.00 AS Column9'
, '  , sum(if(Kolona = 10, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column10'
, '  , 0.00 AS Column11'
, '  , sum(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column12'
, '  , sum(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column13'
, '  , sum(if(Kolona = 14, coalesce(`Rezultat operacija`, 0.00), 0.00)) AS Column14'
, '  , sum(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column15'
, '  , sum(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column16'
, '  , sum(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column17'
, ''
, ''
, ''
, '  , null as BrojNaloga'
, '  , null as SifraDokumenta'
, ''
, ''
, '  , null as idPoslovniPartner'
, ''
, '  , \'FKIR\' AS Tabela'
, '  , NULL AS Status'
, '  , null as mesec'
, '  , null as godina'
, '  , null as DatumGrupisanja'
, '  , space(0) AS RedniBroj'
, '  , 0 AS Osnov18'
, '  , 0 AS Osnov8'
, '  , 0 AS Osnov0'
, ''
, '  , 0 AS Iznos18'
, '  , 0 AS Iznos8'
, ''
, '  from ('
, @upit_srz
, ') a'
);

  else

    SET @upit = concat(
'select'
, '    DatumKnjizenja'
, '  , BrojRacuna'
, '  , DatumDPO'
, ''
, '  , max(if(Kolona = 5, COALESCE(`Rezultat operacija`, space(0)), space(0))) AS Column5'
, '  , max(if(Kolona = 6, COALESCE(`Rezultat operacija`, space(0)), space(0))) AS Column6'
, '  , max(if(Kolona = 7, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column7'
, '  , 0.00 AS Column8'
, '  , 0.00 AS Column9'
, '  , max(if(Kolona = 10, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column10'
, '  , 0.00 AS Column11'
, '  , max(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column12'
, '  , max(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column13'
, '  , max(if(Kolona = 14, coalesce(`Rezultat operacija`, 0.00), 0.00)) AS Column14'
, '  , max(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column15'
, '  , max(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column16'
, '  , max(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column17'
, ''
, ''
, ''
, '  , BrojNaloga'
, '  , SifraDokumenta'
, ''
, ''
, '  , idPoslovniPartner'
, ''
, '  , \'FKIR\' AS Tabela'
, '  , NULL AS Status'
, '  , mesec'
, '  , godina'
, '  , DatumGrupisanja'
, '  , space(0) AS RedniBroj'
, '  , 0 AS Osnov18'
, '  , 0 AS Osnov8'
, '  , 0 AS Osnov0'
, ''
, '  , 0 AS Iznos18'
, '  , 0 AS Iznos8'
, ''
, '  from ('
, ''
, @upit_srz
, ') a'
, ''
, ' group by BrojRacuna'
);

    set @upit_za_prikaz = concat(
'SELECT'
, '  *'
, ''
, '  FROM'
, '  ('
, '    ', @upit
, ''
, '  UNION'
, ''
, '  SELECT'
, '       NULL AS DatumKnjizenja'
, '     , CONVERT(', @natpis_zbira, ' USING utf8) AS BrojRacuna'
, '     , NULL AS DatumDPO'
, ''
, '     , NULL AS Naziv'
, '     , NULL AS PIB'
, ''
, '     , Column7'
, '     , Column8'
, '     , Column9'
, '     , Column10'
, '     , Column11'
, '     , Column12'
, '     , Column13'
, '     , Column14'
, '     , Column15'
, '     , Column16'
, '     , Column17'
, ''
, '     , NULL AS BrojNaloga'
, '     , NULL AS SifraDokumenta'
, ''
, ''
, '     , NULL AS idPoslovniPartner'
, ''
, ''
, '     , \'ukupno\' AS Tabela'
, '     , NULL AS Status'
, '     , mesec'
, '     , \'99999999\' AS godina'
, '     , DatumGrupisanja'
, '     , space(0) AS RedniBroj'
, '     , 0 AS Osnov18'
, '     , 0 AS Osnov8'
, '     , 0 AS Osnov0'
, ''
, '     , 0 AS Iznos18'
, '     , 0 AS Iznos8'
, ''
, '     FROM'
, '    ('
, '      SELECT'
, '        DatumGrupisanja'
, '        , NULL as BrojRacuna'
, '        , ', _grupisanje, '(DatumGrupisanja) AS mesec'
, '        , YEAR(DatumGrupisanja) AS godina'
, '        , SUM(Column7) AS Column7'
, '        , SUM(Column8) AS Column8'
, '        , SUM(Column9) AS Column9'
, '        , SUM(Column10) AS Column10'
, '        , SUM(Column11) AS Column11'
, '        , SUM(Column12) AS Column12'
, '        , SUM(Column13) AS Column13'
, '        , SUM(Column14) AS Column14'
, '        , SUM(Column15) AS Column15'
, '        , SUM(Column16) AS Column16'
, '        , SUM(Column17) AS Column17'
, ''
, '        FROM'
, '        ('
, '          ', @upit
, '        ) zz'
, ''
, '      GROUP BY ', _grupisanje, '(DatumGrupisanja), YEAR(DatumGrupisanja)'
, ''
, '    ) TabelaFKIR'
, ''
, '  ) TabelaFKIRZaPrikaz'
, ''
, ''
, ''
, '  ORDER BY YEAR(DatumGrupisanja), ', _grupisanje, '(DatumGrupisanja), godina, DatumGrupisanja, BrojRacuna'
, ';'
);

  end if;

  prepare stmt from @upit_za_prikaz;
  execute stmt;
  DEALLOCATE PREPARE stmt;

end$$
" },
#endregion

#region Procedura_p_fkpr
            { "Procedura_p_fkpr", @"drop procedure if exists `{0}`.p_fkpr$$

create procedure `{0}`.p_fkpr(_kolona_datuma varchar(255), _od_datuma date, _do_datuma date, _izabrani_dokument varchar(255), _grupisanje varchar(255), _samo_zbir tinyint(1), _datum_promene_stope_1 date)
begin

  set @case_upita = '' collate utf8_unicode_ci;
  set @duzina_analitike = 3;
  set @natpis_zbira = '' collate utf8_unicode_ci;

  SELECT norrevex_schema.fkir_fkpr_operacije_case() into @case_upita;


set @visa_stopa = 0.1800000000000000;
set @niza_stopa = 0.0800000000000000;
set @poljo_stopa = 0.0500000000000000;

set @visa_stopa_1 = 0.2000000000000000;
set @niza_stopa_1 = @niza_stopa;
set @poljo_stopa_1 = @poljo_stopa;

select Procenat / 100, `Novi procenat 1` / 100 into @visa_stopa, @visa_stopa_1 from `{0}`.pdv where idPDV = 3;
select Procenat / 100, `Novi procenat 1` / 100 into @niza_stopa, @niza_stopa_1 from `{0}`.pdv where idPDV = 2;
select Procenat / 100, `Novi procenat 1` / 100 into @poljo_stopa, @poljo_stopa_1 from `{0}`.pdv where Naziv like '%poljo%';

set @case_upita = replace(@case_upita, '_VS_' collate utf8_unicode_ci, concat('(if(' collate utf8_unicode_ci, _kolona_datuma, ' >= \'' collate utf8_unicode_ci, _datum_promene_stope_1, '\' collate utf8_unicode_ci, ', @visa_stopa_1, ', ' collate utf8_unicode_ci, @visa_stopa, '))' collate utf8_unicode_ci));
set @case_upita = replace(@case_upita, '_NS_' collate utf8_unicode_ci, @niza_stopa_1);
set @case_upita = replace(@case_upita, '_PS_' collate utf8_unicode_ci, @poljo_stopa_1);



  select Vrednost into @duzina_analitike from (
  (select Vrednost from `{0}`.podesavanja where Naziv = 'Duzina analitike poslovnih partnera' limit 1)
  union
  select 3 as Vrednost) a limit 1;

  if (_izabrani_dokument = '0' or _izabrani_dokument like '--%') then
    set _izabrani_dokument = '';
  else
    set _izabrani_dokument = concat('and substr(p.BrojNaloga, 1, 2) = \'', _izabrani_dokument, '\'');
  end if;

  if (_grupisanje = 'month') then
    set @natpis_zbira = 'CONCAT(\'UKUPNO ZA \', mesec, \'.\', godina)';
  else
    set @natpis_zbira = 'CONCAT(\'UKUPNO ZA \', (mesec - 1) * 3 + 1, \'.-\', mesec * 3, \'.\', godina)';
  end if;

  set @upit_srz = concat(
 '  select'
, '    CAST(DatumKnjizenja AS DATETIME) AS DatumKnjizenja'
, '  , CAST(DatumPriUvozu AS DATETIME) AS Column3'
, '  , CONVERT(COALESCE(p.BrojRacuna, space(0)) USING utf8) AS BrojRacuna'
, '  , CAST(DatumDPO AS DATETIME) AS DatumDPO'
, ''
, '  , vo.Kolona'
, ''
, ''
, ''
, '  , p.BrojNaloga AS BrojNaloga'
, '  , SUBSTR(p.BrojNaloga, 1, 2) AS SifraDokumenta'
, ''
, ''
, ''
, '  , ', _grupisanje, '(', _kolona_datuma, ') AS mesec'
, '  , YEAR(', _kolona_datuma, ') AS godina'
, '  , ', _kolona_datuma, ' AS DatumGrupisanja'
, ''
, '  , ', @case_upita
, ''
, '  from'
, '    `{0}`.promene p'
, '    join `{0}`.v_fkpr_operacije vo on(vo.SifraDokumenta = substr(p.BrojNaloga, 1, 2) and p.Konto regexp vo.`Konta za regexp`)'
, '    LEFT JOIN `{0}`.PoslovniPartner pp ON(pp.idPoslovniPartner = SUBSTR(p.Konto, ', @duzina_analitike, ' + 1))'
, ''
, '  where'
, '    p.Rasknjizen <=> 1'
, '    and !(p.BrojRacuna <=> space(0))'
, '    and date(', _kolona_datuma, ') >= date(\'', _od_datuma, '\') and date(', _kolona_datuma, ') <= date(\'', _do_datuma, '\')'
, '    ', _izabrani_dokument
, ''
, '  group by'
, '      p.BrojNaloga'
, '    , p.BrojRacuna'
, '    , ', _grupisanje, '(', _kolona_datuma, ')'
, '    , vo.Kolona'
, ''
, '  order by'
, '      p.BrojNaloga'
, '    , p.BrojRacuna'
, '    , lpad(vo.Kolona, 15, space(1))'
);

  if (_samo_zbir) then

    SET @upit_za_prikaz = concat(
'select'
, '    null as DatumKnjizenja'
, '  , null as Column3'
, '  , space(0) as BrojRacuna'
, '  , null as DatumDPO'
, ''
, '  , space(0) AS Column6'
, '  , space(0) AS Column7'
, '  , sum(if(Kolona = 8, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column8'
, '  , sum(if(Kolona = 9, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column9'
, '  , 0.00 AS Column10'
, '  , sum(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column11'
, '  , sum(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column12'
, '  , sum(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column13'
, '  , sum(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column14'
, '  , sum(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column15'
, '  , sum(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column16'
, '  , sum(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column17'
, '  , sum(if(Kolona = 18, COALESCE(`Rezultat operacija`, 0.00), 0.00)) AS Column18'
, ''
, '  ,   sum(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00))'
, '    - sum(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00))'
, '        AS OsnovicaMozeSeOdbiti'
, ''
, ''
, ''
, '  , null as BrojNaloga'
, '  , null as SifraDokumenta'
, ''
, ''
, ''
, '  , \'FKPR\' AS Tabela'
, '  , NULL AS Status'
, '  , null as mesec'
, '  , null as godina'
, '  , null as DatumGrupisanja'
, '  , space(0) AS RedniBroj'
, '  , 0 AS Osnov18'
, '  , 0 AS Osnov8'
, '  , 0 AS Osnov0'
, ''
, '  , 0 AS Iznos18'
, '  , 0 AS Iznos8'
, ''
, '  from ('
, @upit_srz
, ') a'
);

  else

    SET @upit = concat(
'select'
, '    DatumKnjizenja'
, '  , Column3'
, '  , BrojRacuna'
, '  , DatumDPO'
, ''
, '  , max(if(Kolona = 6, COALESCE(`Rezultat operacija`, space(0)), space(0))) AS Column6'
, '  , max(if(Kolona = 7, COALESCE(`Rezultat operacija`, space(0)), space(0))) AS Column7'
, '  , if(max(if(Kolona = 8, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 8, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 8, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column8'
, '  , if(max(if(Kolona = 9, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 9, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 9, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column9'
, '  , 0.00 AS Column10'
, '  , if(max(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column11'
, '  , if(max(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 12, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column12'
, '  , if(max(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 13, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column13'
, '  , if(max(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column14'
, '  , if(max(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 15, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column15'
, '  , if(max(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 16, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column16'
, '  , if(max(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 17, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column17'
, '  , if(max(if(Kolona = 18, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 18, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 18, COALESCE(`Rezultat operacija`, 0.00), 0.00))) AS Column18'
, ''
, '  ,   if(max(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 11, COALESCE(`Rezultat operacija`, 0.00), 0.00)))'
, '    - if(max(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)) > 0, max(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)), min(if(Kolona = 14, COALESCE(`Rezultat operacija`, 0.00), 0.00)))'
, '        AS OsnovicaMozeSeOdbiti'
, ''
, ''
, ''
, '  , BrojNaloga'
, '  , SifraDokumenta'
, ''
, ''
, ''
, '  , \'FKPR\' AS Tabela'
, '  , NULL AS Status'
, '  , mesec'
, '  , godina'
, '  , DatumGrupisanja'
, '  , space(0) AS RedniBroj'
, '  , 0 AS Osnov18'
, '  , 0 AS Osnov8'
, '  , 0 AS Osnov0'
, ''
, '  , 0 AS Iznos18'
, '  , 0 AS Iznos8'
, ''
, '  from ('
, @upit_srz
, ') a'
, ''
, ' group by BrojRacuna'
);

  set @upit_za_prikaz = concat(
'SELECT'
, '  *'
, ''
, '  FROM'
, '  ('
, '    ', @upit
, ''
, '  UNION'
, ''
, '  SELECT'
, '       NULL AS DatumKnjizenja'
, '     , NULL AS DatumPlacanja'
, '     , CONVERT(', @natpis_zbira, ' USING utf8) AS BrojRacuna'
, '     , NULL AS DatumDPO'
, ''
, '     , NULL AS Naziv'
, '     , NULL AS PIB'
, ''
, '     , Column8'
, '     , Column9'
, '     , Column10'
, '     , Column11'
, '     , Column12'
, '     , Column13'
, '     , Column14'
, '     , Column15'
, '     , Column16'
, '     , Column17'
, '     , Column18'
, ''
, '     , OsnovicaMozeSeOdbiti'
, ''
, '     , NULL AS BrojNaloga'
, '     , NULL AS SifraDokumenta'
, ''
, ''
, ''
, ''
, '     , \'ukupno\' AS Tabela'
, '     , NULL AS Status'
, '     , mesec'
, '     , \'99999999\' AS godina'
, '     , DatumGrupisanja'
, '     , space(0) AS RedniBroj'
, '     , 0 AS Osnov18'
, '     , 0 AS Osnov8'
, '     , 0 AS Osnov0'
, ''
, '     , 0 AS Iznos18'
, '     , 0 AS Iznos8'
, ''
, '     FROM'
, '    ('
, '      SELECT'
, '        DatumGrupisanja'
, '        , NULL as BrojRacuna'
, '        , ', _grupisanje, '(DatumGrupisanja) AS mesec'
, '        , YEAR(DatumGrupisanja) AS godina'
, '        , SUM(Column8) AS Column8'
, '        , SUM(Column9) AS Column9'
, '        , SUM(Column10) AS Column10'
, '        , SUM(Column11) AS Column11'
, '        , SUM(Column12) AS Column12'
, '        , SUM(Column13) AS Column13'
, '        , SUM(Column14) AS Column14'
, '        , SUM(Column15) AS Column15'
, '        , SUM(Column16) AS Column16'
, '        , SUM(Column17) AS Column17'
, '        , SUM(Column18) AS Column18'
, '        , SUM(OsnovicaMozeSeOdbiti) AS OsnovicaMozeSeOdbiti'
, ''
, '        FROM'
, '        ('
, '          ', @upit
, '        ) zz'
, ''
, '      GROUP BY ', _grupisanje, '(DatumGrupisanja), YEAR(DatumGrupisanja)'
, ''
, '    ) TabelaFKPR'
, ''
, '  ) TabelaFKPRZaPrikaz'
, ''
, ''
, ''
, '  ORDER BY YEAR(DatumGrupisanja), ', _grupisanje, '(DatumGrupisanja), godina, DatumGrupisanja, BrojRacuna'
, ';'
);

  end if;


  prepare stmt from @upit_za_prikaz;
  execute stmt;
  DEALLOCATE PREPARE stmt;

end$$
"},
#endregion

#region Procedura_inicijalizuj_meseci
            { "Procedura_inicijalizuj_meseci", @"DROP PROCEDURE IF EXISTS `{0}`.`inicijalizuj_meseci` $$
CREATE PROCEDURE `{0}`.`inicijalizuj_meseci` (_idMagacin int(10) unsigned)
BEGIN

set @_granica = 12;
set @_koliko = 0;

select count(idMeseci) into @_koliko from meseci; -- where idMagacin = _idMagacin;

IF (@_koliko > @_granica) THEN
    delete from meseci where idMeseci > @_granica; -- and idMagacin = _idMagacin;
ELSEIF (@_koliko < @_granica) THEN
    INSERT ignore INTO `meseci`
                          (idMeseci, idMagacin, Naziv, `Fond sati`, `Poreska olaksica`, `Topli obrok`, `Regres`, `Minimalna cena sata`, `Neoporezivi deo po clanu 18`, `Neoporezivi_deo_po_clanu_18_1_4`, Najniza_mesecna_osnovica_doprinosa_clan_37, Procenat_dividende, Procenat_zakupa)
    VALUES   ( 1, _idMagacin, 'Januar',    168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 2, _idMagacin, 'Februar',   168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 3, _idMagacin, 'Mart',      168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 4, _idMagacin, 'April',     168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 5, _idMagacin, 'Maj',       168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 6, _idMagacin, 'Jun',       168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 7, _idMagacin, 'Jul',       168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 8, _idMagacin, 'Avgust',    168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , ( 9, _idMagacin, 'Septembar', 168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , (10, _idMagacin, 'Oktobar',   168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , (11, _idMagacin, 'Novembar',  168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
           , (12, _idMagacin, 'Decembar',  168, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 15.00, 20.00)
;
END IF;

update meseci set idMagacin = _idMagacin where idMagacin <> _idMagacin;

END $$
" },
#endregion

#region Procedura_inicijalizuj_doprinose
            { "Procedura_inicijalizuj_doprinose", @"DROP PROCEDURE IF EXISTS `{0}`.`inicijalizuj_doprinose` $$
CREATE PROCEDURE `{0}`.`inicijalizuj_doprinose` (_idMagacin int(10) unsigned)
BEGIN

set @_granica = 11;
set @_koliko = 0;

select count(idDoprinosi) into @_koliko from doprinosi; -- where idMagacin = _idMagacin;

IF (@_koliko > @_granica) THEN
    delete from doprinosi where idDoprinosi > @_granica; -- and idMagacin = _idMagacin;
ELSEIF (@_koliko < @_granica) THEN
/* Na teret radnika */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 1, _idMagacin, '840-721121843-88', 2,  6.15, 0.00, 1, 2, '840-781316843-85', '840-721223843-26', '601', '840-721223843-26', 1, '', '', '', '')
;
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 2, _idMagacin, '840-721131843-61', 3,  0.75, 0.00, 1, 1, '840-781351843-39', '840-721233843-96', '601', '840-721233843-96', 2, '', '', '', '')
;
/* Na teret poslodavca */                                                                                   
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 3, _idMagacin, '840-721222843-19', 2,  6.15, 0.00, 2, 2, '840-781316843-85', '840-721223843-26', '601', '840-721223843-26', 1, '', '', '', '')
;
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 4, _idMagacin, '840-721232843-89', 3,  0.75, 0.00, 2, 1, '840-781351843-39', '840-721233843-96', '601', '840-721233843-96', 2, '', '', '', '')
;
/* Porez */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
 ( 5, _idMagacin, '840-711111843-52', 4, 10.00, 0.00, 3, 2, '840-711111843-52', '840-711111843-52', '', '840-711111843-52', 3, '', '', '', '')
;

/* Na teret radnika - Preduzetnik - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 6, _idMagacin, '840-721113843-32', 1, 13.00, 0.00, 4, 1, '840-781342843-73', '840-721217843-81', '', '840-781342843-73', 4, '', '', '', '')
;
/* Na teret poslodavca - Preduzetnik - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 7, _idMagacin, '840-721214843-60', 1, 11.00, 0.00, 5, 1, '840-781342843-73', '840-721217843-81', '', '840-781342843-73', 4, '', '', '', '')
;
/* Na teret radnika - Privredno drustvo , osnivac - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 8, _idMagacin, '840-721314843-81', 1, 13.00, 0.00, 6, 1, '840-781342843-73', '840-781342843-73', '', '840-781342843-73', 4, '', '', '', '')
;
/* Na teret radnika - Privredno drustvo - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  ( 9, _idMagacin, '840-721111843-18', 1, 13.00, 0.00, 7, 1, '840-781322843-30', '840-721217843-81', '', '840-781342843-73', 5, '', '', '', '')
;
/* Na teret poslodavca - Privredno drustvo - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  (10, _idMagacin, '840-721212843-46', 1, 11.00, 0.00, 8, 1, '840-781322843-30', '840-721217843-81', '', '840-781342843-73', 5, '', '', '', '')
;
/* Na teret poslodavca - Privredno drustvo , osnivac - Doprinos za PIO */
    INSERT ignore INTO `doprinosi`
                          (idDoprinosi, idMagacin, `Tekuci racun`, `idDoprinos_naziv`, `Procenat`, `Iznos`, `idDoprinos_na_teret`, `idDoprinos_u_korist`, `Tekuci racun bolovanje preko 30 dana`, `Tekuci racun porodiljsko bolovanje`, Sifra_republike, Tekuci_racun_porodiljsko_preduzetnik, Redosled, Konto_TR, Konto_TR_preko_30, Konto_TR_porodiljsko, Konto_TR_porodiljsko_preduzetnika)
   VALUES    
  (11, _idMagacin, '840-721314843-81', 1, 11.00, 0.00, 9, 1, '840-781342843-73', '840-781342843-73', '', '840-781342843-73', 4, '', '', '', '')
;
END IF;

select count(idDoprinosi) into @_koliko from doprinosi 
  where 
--    idMagacin = _idMagacin and 
    idDoprinos_u_korist = 0
;

if (@_koliko > 0) then
    update doprinosi set idDoprinos_u_korist = idDoprinos_u_korist + 1; -- where idMagacin = _idMagacin;
end if;

update doprinosi set idMagacin = _idMagacin where idMagacin <> _idMagacin;


END $$
" },
#endregion

#region Procedura_inicijalizuj_sati_radne_organizacije
            { "Procedura_inicijalizuj_sati_radne_organizacije", @"DROP PROCEDURE IF EXISTS `{0}`.`inicijalizuj_sati_radne_organizacije` $$
CREATE PROCEDURE `{0}`.`inicijalizuj_sati_radne_organizacije` (_idMagacin int(10) unsigned)
BEGIN

set @_granica = 1;
set @_koliko = 0;

select count(idSati_radne_organizacije) into @_koliko from sati_radne_organizacije; -- where idMagacin = _idMagacin;

IF (@_koliko > @_granica) THEN
    delete from sati_radne_organizacije where idSati_radne_organizacije > @_granica; -- and idMagacin = _idMagacin;
ELSEIF (@_koliko < @_granica) THEN
    INSERT ignore INTO `Sati_radne_organizacije`
                          (idSati_radne_organizacije, idMagacin, `Naziv sata`, Koeficijent, Naknada)
   VALUES    
  ( 1, _idMagacin, 'Redovan rad', 1.00,  0)
;
END IF;

END $$
" },
#endregion

#region Procedura_inicijalizuj_plate
            { "Procedura_inicijalizuj_plate", @"DROP PROCEDURE IF EXISTS `{0}`.`inicijalizuj_plate` $$
CREATE PROCEDURE `{0}`.`inicijalizuj_plate` (_idMagacin int(10) unsigned)
BEGIN

call inicijalizuj_meseci(_idMagacin);
call inicijalizuj_doprinose(_idMagacin);
call inicijalizuj_sati_radne_organizacije(_idMagacin);

END $$
" },
#endregion

#region Procedura_plate_procenti
            { "Procedura_plate_procenti", @"drop view if exists `{0}`.`plate_procenti`$$

create view `{0}`.`plate_procenti` as
  select
      sum(if(idDoprinos_na_teret in (1, if(f.idOblik_organizovanosti = 2, 7, 4)), Procenat, 0.00000000000000000000)) as Doprinos
    , sum(if(idDoprinos_na_teret = 3, Procenat, 0.00000000000000000000)) as Porez

    , sum(if(idDoprinos_na_teret = if(f.idOblik_organizovanosti = 2, 7, 4), Procenat, 0.00000000000000000000)) as `PIO zaposleni`
    , sum(if(idDoprinos_na_teret = 1 and idDoprinos_naziv = 2, Procenat, 0.00000000000000000000)) as `zdravstvo zaposleni`
    , sum(if(idDoprinos_na_teret = 1 and idDoprinos_naziv = 3, Procenat, 0.00000000000000000000)) as `nezaposlenost zaposleni`

    , sum(if(idDoprinos_na_teret = if(f.idOblik_organizovanosti = 2, 8, 5), Procenat, 0.00000000000000000000)) as `PIO poslodavac`
    , sum(if(idDoprinos_na_teret = 2 and idDoprinos_naziv = 2, Procenat, 0.00000000000000000000)) as `zdravstvo poslodavac`
    , sum(if(idDoprinos_na_teret = 2 and idDoprinos_naziv = 3, Procenat, 0.00000000000000000000)) as `nezaposlenost poslodavac`

    , max(if(idDoprinosi = 6, `Tekuci racun`, '')) as `racun PIO zaposleni`
    , max(if(idDoprinosi = 1, `Tekuci racun`, '')) as `racun zdravstvo zaposleni`
    , max(if(idDoprinosi = 2, `Tekuci racun`, '')) as `racun nezaposlenost zaposleni`

    , max(if(idDoprinosi = 7, `Tekuci racun`, '')) as `racun PIO poslodavac`
    , max(if(idDoprinosi = 3, `Tekuci racun`, '')) as `racun zdravstvo poslodavac`
    , max(if(idDoprinosi = 4, `Tekuci racun`, '')) as `racun nezaposlenost poslodavac`

    , max(if(idDoprinosi = 9, `Tekuci racun`, '')) as `racun PIO zaposleni privredno drustvo`
    , max(if(idDoprinosi = 10, `Tekuci racun`, '')) as `racun PIO poslodavac privredno drustvo`

    , max(if(idDoprinosi = 8, `Tekuci racun`, '')) as `racun PIO zaposleni privredno drustvo osnivaci`
    , max(if(idDoprinosi = 11, `Tekuci racun`, '')) as `racun PIO poslodavac privredno drustvo osnivaci`

    , sum(if(idDoprinos_na_teret in (1, if(f.idOblik_organizovanosti = 2, 6, 4)), Procenat, 0.00000000000000000000)) as Doprinos_osnivaci
    , sum(if(idDoprinos_na_teret = if(f.idOblik_organizovanosti = 2, 6, 4), Procenat, 0.00000000000000000000)) as `PIO_zaposleni_osnivaci`
    , sum(if(idDoprinos_na_teret = if(f.idOblik_organizovanosti = 2, 9, 5), Procenat, 0.00000000000000000000)) as `PIO_poslodavac_osnivaci`

    , sum(if(idDoprinos_na_teret in (2, if(f.idOblik_organizovanosti = 2, 8, 5)), Procenat, 0.00000000000000000000)) as Doprinos_poslodavac
    , sum(if(idDoprinos_na_teret in (2, if(f.idOblik_organizovanosti = 2, 9, 5)), Procenat, 0.00000000000000000000)) as Doprinos_poslodavac_osnivaci

  from `{0}`.doprinosi d
 join norrevex_schema.baze f on f.nazivbaze = '{0}'
$$
" },
#endregion

#region Procedura_plate_godina_staza_radnika
            { "Procedura_plate_godina_staza_radnika", @"DROP function IF EXISTS `{0}`.`plate_godina_staza_radnika` $$
CREATE function `{0}`.`plate_godina_staza_radnika`(_idRadnici int(10) unsigned) returns int(10)
BEGIN

  set @_godina = 0;

SELECT

  floor(r.`Godina staza` + sum(TIMESTAMPDIFF(year, coalesce(Datum_prijave, concat(b.GodinaPoslovanja, '-12-31'), now()), coalesce(Datum_odjave, concat(b.GodinaPoslovanja, '-12-31'), now()))))
  +
  floor(round((sum(TIMESTAMPDIFF(day, coalesce(Datum_prijave, concat(b.GodinaPoslovanja, '-12-31'), now()), coalesce(Datum_odjave, concat(b.GodinaPoslovanja, '-12-31'), now())))) % 365.24250000000000) / 360)

into
  @_godina

  from `{0}`.`radnici` r

  left join `{0}`.`prijava_odjava_radnika` p using(idRadnici)
  join norrevex_schema.baze b on(b.NazivBaze = '{0}')

  where r.idRadnici = _idRadnici

  group by r.idRadnici;

return @_godina;

end $$

" },
#endregion

#region Procedura_plate_neto
            { "Procedura_plate_neto", @"drop function if exists `{0}`.`plate_neto`$$

create function `{0}`.`plate_neto`(_Broj_sati int(3), _Regres decimal(36,20), _Topli_obrok decimal(36,20), _Koeficijent_staza decimal(4,2), _idMeseci int(10) unsigned, _idRadnici int(10) unsigned) returns decimal(36,20)
begin

set @vrati = convert(0, decimal(36,20));

select
  (_Broj_sati * m.`Minimalna cena sata` * r.Koeficijent) * (1 + _Koeficijent_staza * r.`Godina staza` / 100.00000000000000000000)
    into @vrati

  from
    `{0}`.radnici r
    left join `{0}`.meseci m on(m.idMeseci = _idMeseci)

  where r.idRadnici = _idRadnici
;

set @vrati = round(@vrati, 2);

return @vrati;

end $$
"},
#endregion

#region Procedura_plate_staz
            { "Procedura_plate_staz", @"drop function if exists `{0}`.`plate_staz`$$

create function `{0}`.`plate_staz`(_Broj_sati int(3), _Regres decimal(36,20), _Topli_obrok decimal(36,20), _Koeficijent_staza decimal(4,2), _idMeseci int(10) unsigned, _idRadnici int(10) unsigned) returns decimal(36,20)
begin

set @vrati = convert(0, decimal(36,20));

select
  _Broj_sati * m.`Minimalna cena sata` * r.Koeficijent * _Koeficijent_staza * r.`Godina staza` / 100.00000000000000000000
    into @vrati

  from
    `{0}`.radnici r
    left join `{0}`.meseci m on(m.idMeseci = _idMeseci)

  where r.idRadnici = _idRadnici
;

set @vrati = round(@vrati, 2);

return @vrati;

end $$
"},
#endregion

#region Procedura_plate_sa_neto_bruto
            { "Procedura_plate_sa_neto_bruto", @"drop function if exists `{0}`.`plate_sa_neto_bruto`$$

create function `{0}`.`plate_sa_neto_bruto`(_Neto decimal(36,10), _Poreska_olaksica decimal(36,20), _Osnivaci tinyint(1)) returns decimal(36,20)
begin

set @vrati = convert(0, decimal(36,20));


IF _Poreska_olaksica < 0.00000000000000000000 THEN
    select
      _Neto / ((100.00000000000000000000 - (if(!_Osnivaci, procenti.`PIO zaposleni`, procenti.`PIO_zaposleni_osnivaci`) + procenti.`zdravstvo zaposleni` + procenti.`nezaposlenost zaposleni` + if(!_Osnivaci, procenti.`PIO poslodavac`, procenti.`PIO_poslodavac_osnivaci`) + procenti.`zdravstvo poslodavac` + procenti.`nezaposlenost poslodavac`)) / 100.00000000000000000000)
        into @vrati

      from
        `{0}`.plate_procenti procenti
    ;
ELSE
    select
      (_Neto - (_Poreska_olaksica * procenti.Porez / 100.00000000000000000000)) / ((100.00000000000000000000 - procenti.Doprinos - procenti.Porez) / 100.00000000000000000000)
        into @vrati

      from
        `{0}`.plate_procenti procenti
    ;
END IF;

set @vrati = round(@vrati, 2);

return @vrati;

end $$
"},
#endregion

#region Procedura_funkcije_i_ostalo_vezano_za_plate
            { "Procedura_funkcije_i_ostalo_vezano_za_plate", @"drop function if exists `{0}`.`plate_sa_neto_doprinos`$$

create function `{0}`.`plate_sa_neto_doprinos`(_Bruto decimal(36,20), _Poreska_olaksica decimal(36,20), _Osnivaci tinyint(1)) returns decimal(36,20)
begin

set @vrati = convert(0, decimal(36,20));

select
  _Bruto * (if(!_Osnivaci, procenti.`PIO zaposleni`, procenti.`PIO_zaposleni_osnivaci`) + procenti.`zdravstvo zaposleni` + procenti.`nezaposlenost zaposleni` + if(!_Osnivaci, procenti.`PIO poslodavac`, procenti.`PIO_poslodavac_osnivaci`) + procenti.`zdravstvo poslodavac` + procenti.`nezaposlenost poslodavac`) / 100.00000000000000000000
    into @vrati

  from
    `{0}`.plate_procenti procenti
;

set @vrati = round(@vrati, 2);

return @vrati;

end $$


drop function if exists `{0}`.`plate_sa_neto_porez`$$

create function `{0}`.`plate_sa_neto_porez`(_Bruto decimal(36,20), _Poreska_olaksica decimal(36,20)) returns decimal(36,20)
begin

set @vrati = convert(0, decimal(36,20));

select
  (_Bruto - _Poreska_olaksica) * procenti.Porez / 100.00000000000000000000
    into @vrati

  from
    `{0}`.plate_procenti procenti
;

set @vrati = round(@vrati, 2);

return @vrati;

end $$




"},
#endregion

#region Procedura_plate_isprazni_obracune
            { "Procedura_plate_isprazni_obracune", @"DROP PROCEDURE IF EXISTS `{0}`.`plate_isprazni_obracune` $$
CREATE PROCEDURE `{0}`.`plate_isprazni_obracune` (_Potvrda int(2))
BEGIN

-- samo da se spreči slučajno brisanje
IF _Potvrda = -32 or _Potvrda = -38 THEN 
BEGIN
    SET foreign_key_checks = 0;

    truncate `{0}`.sati_rada;
    truncate `{0}`.zarade;
    truncate `{0}`.obracuni;

    SET foreign_key_checks = 1;

    IF _Potvrda = -38 THEN 
        delete from `{0}`.radnici;
        alter table `{0}`.radnici AUTO_INCREMENT = 1;
    END IF;
  END; 
END IF;

END $$
" },
#endregion

#region Procedura_plate_kreiraj_obracun
            { "Procedura_plate_kreiraj_obracun", @"drop procedure if exists `{0}`.`plate_kreiraj_obracun`$$

create procedure `{0}`.`plate_kreiraj_obracun`(_idMagacin int(10) unsigned, _idObracuni int(10) unsigned, _idMeseci int(10) unsigned, _Koeficijent_staza decimal(4,2), _idOblik_organizovanosti int(10) unsigned, _Koji_zaposleni int(10))
begin

set @neto = 0.00000000000000000000;
set @bruto = 0.00000000000000000000;
set @broj_sati = 0;
set @regres = 0.00000000000000000000;
set @topli_obrok = 0.00000000000000000000;
set @poreska_olaksica = 0.00000000000000000000;
set @clan_18 = 0;
set @treba_regres = 0;
set @bolovanje_preko_30_dana = 0;
set @kao_zakup = 0;
set @netreba_porez = 0;
set @porodiljsko_za_preduzetnika = 0;
set @idTip_obracuna = 0;
set @najniza_osnovica_clan_37 = 0.00000000000000000000;

select
    o.idTip_obracuna in (4, 7)
  , o.idTip_obracuna in (5, 6)
  , o.idTip_obracuna = 1

  , if(o.idTip_obracuna in (4, 5, 6, 7), 0.00000000000000000000, m.`Fond sati`)
  , if(o.idTip_obracuna = 1, m.`Regres`, 0.00000000000000000000)
  , if(o.idTip_obracuna = 1, m.`Topli obrok`, 0.00000000000000000000)
  , case o.idTip_obracuna
      when 4 then m.`Neoporezivi deo po clanu 18`
      when 7 then m.`Neoporezivi_deo_po_clanu_18_1_4`
      when 5 then 0.00000000000000000000
      when 6 then 0.00000000000000000000
      when 8 then 0.00000000000000000000
      else m.`Poreska olaksica`
    end
  , o.idTip_obracuna = 2
  , o.idTip_obracuna = 8
  , o.idTip_obracuna
  , m.Najniza_mesecna_osnovica_doprinosa_clan_37

  into

    @clan_18
  , @kao_zakup
  , @treba_regres

  , @broj_sati
  , @regres
  , @topli_obrok
  , @poreska_olaksica
  , @bolovanje_preko_30_dana
  , @porodiljsko_za_preduzetnika
  , @idTip_obracuna
  , @najniza_osnovica_clan_37

  from
    `{0}`.obracuni o
    join `{0}`.meseci m using(idMeseci)

  where o.idObracuni = _idObracuni
;

set @netreba_porez = @porodiljsko_za_preduzetnika or @clan_18 or @kao_zakup;

IF @idTip_obracuna = 9 THEN

set @bruto := @najniza_osnovica_clan_37;

insert ignore into `{0}`.zarade (
    idZarade, idMagacin, idObracuni, idRadnici, `Broj sati`, Bruto
  , Doprinosi_radnik_PIO, Doprinosi_radnik_zdravstveno, Doprinosi_radnik_nezaposlenost
  , Doprinosi_poslodavac_PIO, Doprinosi_poslodavac_zdravstveno, Doprinosi_poslodavac_nezaposlenost
)
select
  null as idZarade
  , _idMagacin as idMagacin
  , _idObracuni as idObracuni
  , r.idRadnici
  , @broj_sati as `Broj sati`

  , @bruto as Bruto

  , round(@bruto * if(coalesce(r.Osnivac, 0) <> 1, procenti.`PIO zaposleni`, procenti.PIO_zaposleni_osnivaci) / 100.00000000000000000000, 2) as Doprinosi_radnik_PIO
  , if(coalesce(r.Osnivac_osigurano, 0) = 0, round(@bruto * procenti.`zdravstvo zaposleni` / 100.00000000000000000000, 2), 0.00000000000000000000) as Doprinosi_radnik_zdravstveno
  , if(coalesce(r.Osnivac_osigurano, 0) = 0, round(@bruto * procenti.`nezaposlenost zaposleni` / 100.00000000000000000000, 2), 0.00000000000000000000) as Doprinosi_radnik_nezaposlenost

  , round(@bruto * if(coalesce(r.Osnivac, 0) <> 1, procenti.`PIO poslodavac`, procenti.PIO_poslodavac_osnivaci) / 100.00000000000000000000, 2) as Doprinosi_poslodavac_PIO
  , if(coalesce(r.Osnivac_osigurano, 0) = 0, round(@bruto * procenti.`zdravstvo poslodavac` / 100.00000000000000000000, 2), 0.00000000000000000000) as Doprinosi_poslodavac_zdravstveno
  , if(coalesce(r.Osnivac_osigurano, 0) = 0, round(@bruto * procenti.`nezaposlenost poslodavac` / 100.00000000000000000000, 2), 0.00000000000000000000) as Doprinosi_poslodavac_nezaposlenost

  from
    `{0}`.radnici r, `{0}`.plate_procenti procenti

  where
    r.idRadnici not in (select z.idRadnici from zarade z where z.idObracuni = _idObracuni)
    and coalesce(r.Osnivac, 0) = 1
--    and z.idMagacin = _idMagacin
;

ELSEIF !@porodiljsko_za_preduzetnika THEN

insert ignore into `{0}`.zarade (
    idZarade, idMagacin, idObracuni, idRadnici, `Broj sati`, Neto, Bruto, Porez, `Poreska olaksica`, `Topli obrok`, Regres, Staz
  , Doprinosi_radnik_PIO, Doprinosi_radnik_zdravstveno, Doprinosi_radnik_nezaposlenost, Doprinosi_poslodavac_PIO, Doprinosi_poslodavac_zdravstveno, Doprinosi_poslodavac_nezaposlenost
)
select
  null as idZarade
  , _idMagacin as idMagacin
  , _idObracuni as idObracuni
  , r.idRadnici
  , @broj_sati as `Broj sati`

  , (@neto := plate_neto(@broj_sati, @regres, @topli_obrok, _Koeficijent_staza, _idMeseci, r.idRadnici)) as `Neto`
  , (@bruto := if(@clan_18 or @kao_zakup, 0.00000000000000000000, plate_sa_neto_bruto(@neto, @poreska_olaksica, coalesce(r.Osnivac, 0)))) as Bruto
  , if(@netreba_porez, 0.00000000000000000000, plate_sa_neto_porez(@bruto, @poreska_olaksica)) as Porez
  , @poreska_olaksica as `Poreska olaksica`
  , @topli_obrok as `Topli obrok`
  , @regres as `Regres`
  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, plate_staz(@broj_sati, @regres, @topli_obrok, _Koeficijent_staza, _idMeseci, r.idRadnici)) as Staz

  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * if(coalesce(r.Osnivac, 0) <> 1, procenti.`PIO zaposleni`, procenti.PIO_zaposleni_osnivaci) / 100.00000000000000000000, 2)) as Doprinosi_radnik_PIO
  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * procenti.`zdravstvo zaposleni` / 100.00000000000000000000, 2)) as Doprinosi_radnik_zdravstveno
  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * procenti.`nezaposlenost zaposleni` / 100.00000000000000000000, 2)) as Doprinosi_radnik_nezaposlenost

  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * if(coalesce(r.Osnivac, 0) <> 1, procenti.`PIO poslodavac`, procenti.PIO_poslodavac_osnivaci) / 100.00000000000000000000, 2)) as Doprinosi_poslodavac_PIO
  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * procenti.`zdravstvo poslodavac` / 100.00000000000000000000, 2)) as Doprinosi_poslodavac_zdravstveno
  , if(@clan_18 or @kao_zakup, 0.00000000000000000000, round(@bruto * procenti.`nezaposlenost poslodavac` / 100.00000000000000000000, 2)) as Doprinosi_poslodavac_nezaposlenost

  from
    `{0}`.radnici r, `{0}`.plate_procenti procenti

  where
    r.idRadnici not in (select z.idRadnici from zarade z where z.idObracuni = _idObracuni)
    and (coalesce(r.Osnivac, 0) <> 1 or @kao_zakup or @bolovanje_preko_30_dana or _idOblik_organizovanosti <> 1)
    and (case _Koji_zaposleni when 2 then 1 when 3 then coalesce(nije_radnik, 0) = 1 else coalesce(nije_radnik, 0) = 0 end)
--    and z.idMagacin = _idMagacin
;

ELSE

insert ignore into `{0}`.zarade (idZarade, idMagacin, idObracuni, idRadnici, `Broj sati`)
select
  null as idZarade
  , _idMagacin as idMagacin
  , _idObracuni as idObracuni
  , r.idRadnici
  , @broj_sati as `Broj sati`

  from
    `{0}`.radnici r

  where
    r.idRadnici not in (select z.idRadnici from zarade z where z.idObracuni = _idObracuni)
    and (coalesce(r.Osnivac, 0) = 1 or @kao_zakup or @bolovanje_preko_30_dana or _idOblik_organizovanosti <> 1)
    and (case _Koji_zaposleni when 2 then 1 when 3 then nije_radnik else !nije_radnik end)
--    and z.idMagacin = _idMagacin
;

END IF;

select 
      idZarade, idMagacin, idObracuni, idRadnici, `Broj sati`, Neto, Bruto, Porez, `Poreska olaksica`, `Topli obrok`, Regres, Staz
    , Doprinosi_radnik_PIO, Doprinosi_radnik_zdravstveno, Doprinosi_radnik_nezaposlenost, Doprinosi_poslodavac_PIO, Doprinosi_poslodavac_zdravstveno, Doprinosi_poslodavac_nezaposlenost 

    from `{0}`.zarade 
    where
--      idMagacin = _idMagacin and
      idObracuni = _idObracuni
;

end $$
"},
#endregion

#region Procedura_plate_isplatni_listici
            { "Procedura_plate_isplatni_listici", @"drop view if exists `{0}`.`plate_isplatni_listici`$$

create view `{0}`.`plate_isplatni_listici` as
select
    z.idMagacin
  , z.idRadnici

  , concat('za mesec ', m.Naziv) as Opis

  , z.Neto
  , z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost as Doprinosi
  , z.Porez
  , z.`Poreska olaksica`
  , z.`Topli obrok`
  , z.Regres
  , z.Staz
  , z.Bruto
  , z.`Broj sati`
  , m.`Fond sati`

  , o.idObracuni
  , z.idZarade

  , z.Doprinosi_radnik_PIO
  , z.Doprinosi_radnik_zdravstveno
  , z.Doprinosi_radnik_nezaposlenost

  from
    `{0}`.zarade z
    join `{0}`.obracuni o using(idObracuni)
    join `{0}`.meseci m using(idMeseci)

  where o.idTip_obracuna not in (5, 6)

  order by
      o.idObracuni
    , o.idTip_obracuna
    , z.idZarade
$$
"},
#endregion

#region Procedura_plate_pp_opj
            { "Procedura_plate_pp_opj", @"drop view if exists `{0}`.`plate_pp_opj`$$

create view `{0}`.`plate_pp_opj` as
select
  z.idMagacin
  , z.idObracuni

  , count(idRadnici) as `Broj radnika`
  , sum(z.Bruto) as `Isplacena zarada radnika`
  , sum(z.`Poreska olaksica`) as `Poreska olaksica`
  , sum(if(o.idTip_obracuna in (4, 7), z.Neto + z.Porez, z.Bruto - z.`Poreska olaksica`)) as `Osnovica poreza`
  , sum(z.Porez) as `Iznos poreza`

  , sum(z.Neto) as Neto
  , sum(z.Neto + z.Porez) as Povecano

  from
    `{0}`.zarade z
    join `{0}`.obracuni o using(idObracuni)

  where o.idTip_obracuna not in (5, 6, 8)

  group by
      z.idMagacin
    , z.idObracuni

  order by
      z.idObracuni
    , z.idZarade
$$
"},
#endregion

#region Procedura_plate_pp_od
            { "Procedura_plate_pp_od", @"drop view if exists `{0}`.`plate_pp_od`$$

create view `{0}`.`plate_pp_od` as
select
  z.idMagacin
  , z.idObracuni
  , coalesce(r.Osnivac, 0) as Osnivac

  , sum(z.Bruto) as `Ukupno obracunate zarade i naknade`
  , count(r.idRadnici) as `Broj zaposlenih/primalaca naknade`
  , sum(z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost + z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost) as `Ukupno obracunati doprinosi`

  , sum(z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost) as `Na teret zaposlenih`
  , sum(z.Doprinosi_radnik_PIO) as `za PIO - zaposleni`
  , sum(z.Doprinosi_radnik_zdravstveno) as `za zdravstveno osiguranje - zaposleni`
  , sum(z.Doprinosi_radnik_nezaposlenost) as `za osiguranje za nezaposlenost - zaposleni`
  , sum(z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost) as `Na teret poslodavca`
  , sum(z.Doprinosi_poslodavac_PIO) as `za PIO - poslodavac`
  , sum(z.Doprinosi_poslodavac_zdravstveno) as `za zdravstveno osiguranje - poslodavac`
  , sum(z.Doprinosi_poslodavac_nezaposlenost) as `za osiguranje za nezaposlenost - poslodavac`

  , max(coalesce(r.Osnivac_osigurano, 0)) = 1 as Osnivac_osigurano

  from
    `{0}`.zarade z
    join `{0}`.obracuni o using(idObracuni)
    join `{0}`.radnici r using(idRadnici)

  where o.idTip_obracuna not in (5, 6)

  group by
      z.idMagacin
    ,  z.idObracuni
    , coalesce(r.Osnivac, 0)

  order by
      z.idObracuni
    , z.idZarade
$$
"},
#endregion

#region Procedura_plate_platni_spisak
            { "Procedura_plate_platni_spisak", @"drop view if exists `{0}`.`plate_platni_spisak`$$

create view `{0}`.`plate_platni_spisak` as
select
  z.idMagacin
  , z.idObracuni

  , r.Prezime
  , r.Ime

  , z.Neto
  , z.Bruto

  from
    `{0}`.zarade z
    join `{0}`.radnici r using(idRadnici)
    join `{0}`.obracuni o using(idObracuni)

  where o.idTip_obracuna not in (5, 6)

  order by
      z.idObracuni
    , z.idZarade
$$
"},
#endregion

#region Procedura_plate_nalozi_za_prenos
            { "Procedura_plate_nalozi_za_prenos", @"drop procedure if exists `{0}`.`plate_nalozi_za_prenos`$$"},
#endregion

#region Procedura_plate_specifikacija_uz_pp_opj
            { "Procedura_plate_specifikacija_uz_pp_opj", @"drop view if exists `{0}`.`plate_specifikacija_uz_pp_opj`$$

create view `{0}`.`plate_specifikacija_uz_pp_opj` as
select
    z.idMagacin
  , z.idObracuni

  , o.Sifra as `Sifra opstine`
  , o.Naziv as `Naziv opstine`
  , sum(z.Porez) as `Porez na dohodak gradjana`

  from
    `{0}`.zarade z
    join `{0}`.radnici r using(idRadnici)
    join `{0}`.obracuni obr using(idObracuni)
    join norrevex_schema.opstine o using(idOpstine)

  where obr.idTip_obracuna not in (5, 6)

  group by
    z.idMagacin
    , z.idObracuni
    , r.idOpstine

  having
    `Porez na dohodak gradjana` > 0.00000000000000000000
$$
"},
#endregion

#region Procedura_plate_specifikacija_uz_pp_od
            { "Procedura_plate_specifikacija_uz_pp_od", @"drop view if exists `{0}`.`plate_specifikacija_uz_pp_od`$$

create view `{0}`.`plate_specifikacija_uz_pp_od` as
select
    z.idMagacin
  , z.idObracuni
  , coalesce(r.Osnivac, 0) as Osnivac

  , o.Sifra as `Sifra opstine`
  , o.Naziv as `Naziv opstine`

  , sum(z.Doprinosi_radnik_zdravstveno) as `na teret radnika`
  , sum(z.Doprinosi_poslodavac_zdravstveno) as `na teret poslodavca`

  from
    `{0}`.zarade z
    join `{0}`.radnici r using(idRadnici)
    join `{0}`.obracuni obr using(idObracuni)
    join norrevex_schema.opstine o using(idOpstine)

  where obr.idTip_obracuna not in (5, 6)

  group by
    z.idMagacin
    , z.idObracuni
    , coalesce(r.Osnivac, 0)
    , r.idOpstine

  having
    `na teret radnika` > 0.00000000000000000000 or `na teret poslodavca` > 0.00000000000000000000
$$
"},
#endregion

#region Procedura_plate_m4
            { "Procedura_plate_m4", @"drop procedure if exists `{0}`.`plate_m4`$$"},
#endregion

#region Procedura_plate_ppp
            { "Procedura_plate_ppp", @"drop procedure if exists `{0}`.`plate_ppp`$$"},
#endregion

#region Procedura_plate_kartica_zarada_zaposlenih
            { "Procedura_plate_kartica_zarada_zaposlenih", @"drop procedure if exists `{0}`.`plate_kartica_zarada_zaposlenih`$$"},
#endregion

#region Procedura_plate_rekapitulacija_placenih_doprinosa_za_pio
            { "Procedura_plate_rekapitulacija_placenih_doprinosa_za_pio", @"drop procedure if exists `{0}`.`plate_rekapitulacija_placenih_doprinosa_za_pio`$$

create procedure `{0}`.`plate_rekapitulacija_placenih_doprinosa_za_pio`(_baza varchar(255), _osnivaci tinyint(1))
BEGIN 

select
    concat_ws(' ', if(o.idTip_obracuna in (2, 3, 8), 'Bolovanje', 'Zarada'), m.Naziv, f.GodinaPoslovanja) as Mesec

  , round(sum(z.Bruto)) as `Bruto zarada`
  , round(sum(z.Doprinosi_radnik_PIO + z.Doprinosi_poslodavac_PIO)) as `Doprinos PIO`

  , count(r.idRadnici) as `Broj zaposlenih`

  , o.`Datum isplate` as `Datum uplate`

  from
    `{0}`.zarade z
    join `{0}`.radnici r using(idRadnici)
    join `{0}`.obracuni o using(idObracuni)
    join `{0}`.meseci m using(idMeseci)
    join norrevex_schema.baze f on(f.NazivBaze = _baza)

  where
    o.`Datum isplate` is not null
    and r.Osnivac <=> _osnivaci
    and o.idTip_obracuna not in (5, 6)

  group by
    z.idObracuni

  order by
    o.idTip_obracuna in (2, 3, 8)
--    , o.idMeseci
    , o.idObracuni
;

end $$
"},
#endregion

#region Procedura_plate_rekapitulacija
            { "Procedura_plate_rekapitulacija", @"drop view if exists `{0}`.`plate_rekapitulacija`$$

create view `{0}`.`plate_rekapitulacija` as
select
  o.idMagacin
  , z.idObracuni

  , sum(z.Bruto) as Bruto

  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost, 0.00)) as `Doprinosi na teret radnika`
  , sum(if(o.idTip_obracuna not in (4, 7) and not coalesce(r.Osnivac, 0), z.Doprinosi_radnik_PIO, 0.00)) as `- PIO radnik`
  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_radnik_zdravstveno, 0.00)) `- zdravstvo radnik`
  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_radnik_nezaposlenost, 0.00)) `- nezaposlenost radnik`
  , sum(if(coalesce(r.Osnivac, 0) and o.idTip_obracuna not in (4, 7), z.Doprinosi_radnik_PIO, 0.00)) as `- PIO za osnivača radnik`

  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost, 0.00)) as `Doprinosi na teret poslodavca`
  , sum(if(o.idTip_obracuna not in (4, 7) and not coalesce(r.Osnivac, 0), z.Doprinosi_poslodavac_PIO, 0.00)) as `- PIO poslodavac`
  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_poslodavac_zdravstveno, 0.00)) as `- zdravstvo poslodavac`
  , sum(if(o.idTip_obracuna not in (4, 7), z.Doprinosi_poslodavac_nezaposlenost, 0.00)) as `- nezaposlenost poslodavac`
  , sum(if(coalesce(r.Osnivac, 0) and o.idTip_obracuna not in (4, 7), z.Doprinosi_poslodavac_PIO, 0.00)) as `- PIO za osnivača poslodavac`

  , sum(z.Porez) as Porez
  , sum(z.`Staz`) as Staz
  , sum(z.`Topli obrok`) as `Topli obrok`
  , sum(z.`Regres`) as Regres
  , sum(z.Neto) - sum(z.`Staz`) - sum(z.`Topli obrok`) - sum(z.`Regres`) as `Sati`
  , sum(z.Neto) as `Ukupno neto`
  , if(o.idTip_obracuna <> 8, sum(z.Bruto), sum(z.Neto)) + sum(z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost) + sum(if(o.idTip_obracuna in (4, 7), z.Porez, 0.00000000000000000000)) as `Ukupno sa racuna`

  from
    `{0}`.zarade z
    join `{0}`.obracuni o using(idObracuni)
    join `{0}`.radnici r using(idRadnici)

  where o.idTip_obracuna not in (5, 6)

  group by 
      z.idMagacin
    , z.idObracuni
$$
"},
#endregion

#region Procedura_kreirani_dokumenti_automatizovan_dokumenat
            { "Procedura_kreirani_dokumenti_automatizovan_dokumenat", @"drop function if exists `{0}`.`kreirani_dokumenti_automatizovan_dokumenat`$$
drop procedure if exists `{0}`.`kreirani_dokumenti_automatizovan_dokumenat`$$

create function `{0}`.`kreirani_dokumenti_automatizovan_dokumenat`(_idZaglavlje_kreiranog_dokumenta int(10) unsigned) returns tinyint(1)
BEGIN 

declare _vrati tinyint(1) default false;

set _vrati = coalesce((SELECT 
  COUNT(idKreirani_dokumenti) > 0 as postoji 

  FROM kreirani_dokumenti 
    
  where !Obrisan and Tabela_2 = 'zaglavlje' and ID_2 = _idZaglavlje_kreiranog_dokumenta), _vrati)
;

return _vrati;

end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_dodaj_dokument
            { "Procedura_kreirani_dokumenti_dodaj_dokument", @"drop function if exists `{0}`.`kreirani_dokumenti_dodaj_dokument`$$
drop procedure if exists `{0}`.`kreirani_dokumenti_dodaj_dokument`$$

create function `{0}`.`kreirani_dokumenti_dodaj_dokument`(_idZaglavlje_osnovnog_dokumenta int(10) unsigned, _idZaglavlje_kreiranog_dokumenta int(10) unsigned) returns int(10) unsigned
BEGIN 

declare _vrati int(10) unsigned default 0;

INSERT INTO `kreirani_dokumenti` 
  (`Tabela_1`, `ID_1`, `Tabela_2`, `ID_2`) 
  VALUES 
  ('zaglavlje', _idZaglavlje_osnovnog_dokumenta, 'zaglavlje', _idZaglavlje_kreiranog_dokumenta);

select last_insert_id() as idKreirani_dokumenti into _vrati;

return _vrati;

end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_idZaglavlje_kreiranog
            { "Procedura_kreirani_dokumenti_idZaglavlje_kreiranog", @"drop function if exists `{0}`.`kreirani_dokumenti_idZaglavlje_kreiranog`$$
drop procedure if exists `{0}`.`kreirani_dokumenti_idZaglavlje_kreiranog`$$

create function `{0}`.`kreirani_dokumenti_idZaglavlje_kreiranog`(_Opis varchar(1), _idZaglavlje_osnovnog_dokumenta int(10) unsigned) returns int(10) unsigned
BEGIN 

declare _vrati int(10) unsigned default 0;

set _vrati = coalesce((select 
  kd.ID_2 as idZaglavlje 

  from kreirani_dokumenti kd 
  join zaglavlje z on z.idZaglavlje = kd.ID_2 and z.Opis = _Opis 

  where !kd.Obrisan and kd.Tabela_2 = 'zaglavlje' and kd.ID_1 = _idZaglavlje_osnovnog_dokumenta 

  limit 1), _vrati)
;

return _vrati;

end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_idZaglavlje_osnovnog
            { "Procedura_kreirani_dokumenti_idZaglavlje_osnovnog", @"drop function if exists `{0}`.`kreirani_dokumenti_idZaglavlje_osnovnog`$$
drop procedure if exists `{0}`.`kreirani_dokumenti_idZaglavlje_osnovnog`$$

create function `{0}`.`kreirani_dokumenti_idZaglavlje_osnovnog`(_idZaglavlje_kreiranog_dokumenta int(10) unsigned) returns int(10) unsigned
BEGIN 

declare _vrati int(10) unsigned default 0;

set _vrati = coalesce((select 
  ID_1 as idZaglavlje 

  from kreirani_dokumenti

  where !Obrisan and Tabela_2 = 'zaglavlje' and ID_2 = _idZaglavlje_kreiranog_dokumenta

  order by idKreirani_dokumenti desc
  
  limit 1), _vrati)
;

return _vrati;

end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_obrisi_kreiranog_dokumenta
            { "Procedura_kreirani_dokumenti_obrisi_kreiranog_dokumenta", @"drop procedure if exists `{0}`.`kreirani_dokumenti_obrisi_kreiranog_dokumenta`$$

create procedure `{0}`.`kreirani_dokumenti_obrisi_kreiranog_dokumenta`(_idZaglavlje_kreiranog_dokumenta int(10) unsigned)
BEGIN 

UPDATE kreirani_dokumenti
  SET Obrisan = 1

  WHERE !Obrisan and (Tabela_2 = 'zaglavlje') AND (ID_2 = _idZaglavlje_kreiranog_dokumenta)
;
end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_obrisi_osnovnog_dokumenta
            { "Procedura_kreirani_dokumenti_obrisi_osnovnog_dokumenta", @"drop procedure if exists `{0}`.`kreirani_dokumenti_obrisi_osnovnog_dokumenta`$$

create procedure `{0}`.`kreirani_dokumenti_obrisi_osnovnog_dokumenta`(_idZaglavlje_osnovnog_dokumenta int(10) unsigned)
BEGIN 

UPDATE kreirani_dokumenti

  SET Obrisan = 1

  WHERE !Obrisan and (Tabela_1 = 'zaglavlje') AND (ID_1 = _idZaglavlje_osnovnog_dokumenta)
;
end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_otkljucaj_odredjenu_vrstu
            { "Procedura_kreirani_dokumenti_otkljucaj_odredjenu_vrstu", @"drop procedure if exists `{0}`.`kreirani_dokumenti_otkljucaj_odredjenu_vrstu`$$

create procedure `{0}`.`kreirani_dokumenti_otkljucaj_odredjenu_vrstu`(_idZaglavlje_osnovnog_dokumenta int(10) unsigned, _idMagacin int(10) unsigned, _Opis varchar(1))
BEGIN 

update zaglavlje 

  set status = 0 

  where idZaglavlje in (select ID_2 from kreirani_dokumenti where !Obrisan and Tabela_1 = 'zaglavlje' and ID_1 = _idZaglavlje_osnovnog_dokumenta) and idMagacin = _idMagacin and Opis = _Opis
;
end $$
" },
#endregion

#region Procedura_kreirani_dokumenti_postojeci_kreirani_specifican_dokumenat
            { "Procedura_kreirani_dokumenti_postojeci_kreirani_specifican_dokumenat", @"drop function if exists `{0}`.`kreirani_dokumenti_postojeci_kreirani_specifican_dokumenat`$$
drop procedure if exists `{0}`.`kreirani_dokumenti_postojeci_kreirani_specifican_dokumenat`$$

create function `{0}`.`kreirani_dokumenti_postojeci_kreirani_specifican_dokumenat`(_idZaglavlje_osnovnog_dokumenta int(10) unsigned, _idMagacin int(10) unsigned, _Opis varchar(1)) returns int(10) unsigned
BEGIN 

declare _vrati int(10) unsigned default 0;

set _vrati = coalesce((select 
  coalesce((select kd.ID_2 as idZaglavlje from kreirani_dokumenti kd join zaglavlje z on z.idZaglavlje = kd.ID_2 and kd.Tabela_2 = 'zaglavlje'
            where kd.ID_1 = _idZaglavlje_osnovnog_dokumenta and z.idMagacin = _idMagacin and z.Opis = _Opis order by z.idZaglavlje desc limit 1), 0) as idZaglavlje), _vrati)
;

return _vrati;
end $$
" },
#endregion
        };

    }
}
