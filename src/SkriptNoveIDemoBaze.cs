/*
 * Builds, as one MySQL script, the statements that create a fresh database. The fixed text creates
 * the core tables in order and seeds four business partners, three units of measure and three VAT
 * rates. Numbered slots take the other table scripts, which are kept as string members of this
 * partial class and of SkriptBazeNorrevexSchema. The rate of the third VAT row depends on
 * Program.GodinaPoslovanja and the PDV_Novi_procenat_1 setting, so the script text can change with
 * the business year open when it is read.
 */
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    partial class SkriptNoveIDemoBaze
    {
        /// <summary>
        /// Returns "18" when the business year is the same as or earlier than the year of the
        /// PDV_Novi_procenat_1 setting, and "20" only for later years. For example, if the setting
        /// falls in year Y, business year Y gives "18" and Y+1 gives "20". strNovaBaza puts this
        /// value into the Procenat column of the third pdv row, while that row's `Novi procenat 1`
        /// column is always 20.
        /// </summary>
        public static string _visi_procenat_po_godini { get { return (Program.GodinaPoslovanja <= RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Year ? "18" : "20"); } }
        /// <summary>
        /// Compares a full booking date instead of a year and strips the time part from the setting
        /// with .Date. It returns "20" from the setting's day onward and "18" before it. Unlike the
        /// year-based property, the boundary day itself already gets the higher rate: a booking
        /// dated one day before the setting gives "18", and one dated on that day gives "20".
        /// </summary>
        public static string _visi_procenat_po_danu { get { return (Program.DatumKnjizenja >= RMPCSharpMySql.Properties.Settings.Default.PDV_Novi_procenat_1.Date ? "20" : "18"); } }

        /// <summary>
        /// Each read builds the whole script again from the member strings and the current Program
        /// state, so two reads can differ if GodinaPoslovanja changes in between. The seeded
        /// partner rows set idPoslovniPartner explicitly to 1 through 4. The default of 4 on
        /// roba.idPoslovniPartner therefore points at the fourth, unnamed partner, and that row
        /// must exist before any goods row is inserted without a partner.
        /// </summary>
        public static string strNovaBaza
        {
            // The order of the CREATE statements matters, because InnoDB rejects a foreign key
            // that names a table not yet created. Slot {4} (strObracunskeJedinice) runs first
            // because zaglavlje references ObracunskeJedinice. Slot {3} (strTipRobe) runs before
            // roba. poslovnipartner, magacin, jedinicamere and pdv precede roba, tekuciracun and
            // zaglavlje. zaglavlje precedes stavke, and Analitike precedes KontniPlan. A new table
            // with foreign keys must be placed after every table it references.
            get
            {
                // Each argument's index is its place in the argument list, not where its slot
                // appears in the text. Index 0 (strKontiranjeDokumenata) is placed after KPR,
                // while {4} and {3} come near the top. Adding a script therefore needs both a new
                // argument and a matching {n} in the text. Slot 19 gets string.Empty and so adds
                // nothing. The VAT rate is joined into the format string itself, but it is plain
                // digits, so it adds no placeholder. Each inner script is first formatted with
                // string.Empty, which fills its {0} with nothing. Any literal brace in the inner
                // scripts must be doubled, or string.Format throws FormatException. strRadnici and
                // strZarade are joined before that single inner format. iskljuci_kljuceve is put
                // before slot 37 and ukljuci_kljuceve after slot 42, so their text surrounds the
                // scripts of slots 37 to 42.
                return string.Format(@"{4}

CREATE TABLE `jedinicamere` (
  `idJedinicaMere` int(10) unsigned NOT NULL auto_increment,
  `JedinicaMere` VARCHAR(10) default '',
  PRIMARY KEY  (`idJedinicaMere`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `pdv` (
    `idPDV` int(10) unsigned NOT NULL auto_increment
  , `Naziv` VARCHAR(20) default NULL
  , `Procenat` int(2) default NULL
  , `Tarifna grupa` INT(1) DEFAULT 0
  , `Novi procenat 1` int(2) default null
  , PRIMARY KEY  (`idPDV`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

{3}

CREATE TABLE `magacin`
(
  `idMagacin` INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
  `Naziv`  VARCHAR(120) NOT NULL COLLATE utf8_unicode_ci,
  `Adresa` VARCHAR(120) NOT NULL COLLATE utf8_unicode_ci,
  `Mesto` VARCHAR(40) DEFAULT '' COLLATE utf8_unicode_ci,
  `Tip`  INT NOT NULL,
  `RadniNalog` VARCHAR(15) DEFAULT '',
  `Datum upisa u registar` DATE,
  `Povrsina` DECIMAL(18,2) DEFAULT 0.00
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `poslovnipartner` (
    `idPoslovniPartner` INT(10) UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY
  , `PIB_JMBG` VARCHAR(13) DEFAULT NULL
  , `MaticniBroj` VARCHAR(8) DEFAULT ''
  , `Naziv` VARCHAR(60) DEFAULT ''
  , `Adresa` VARCHAR(50) DEFAULT ''
  , `VrednostKapitala` DECIMAL(18,2) DEFAULT '0.00'
  , `Kupac` TINYINT(1) DEFAULT NULL
  , `Dobavljac` TINYINT(1) DEFAULT NULL
  , `Prikazi` TINYINT(1) DEFAULT 1
  , `ObveznikPDV` TINYINT(1) DEFAULT 1
  , `Sediste` VARCHAR(40)
  , `OvlascenaOsoba` VARCHAR(255)
  , `Telefon` VARCHAR(255)
  , `Fax` VARCHAR(255)
  , `Mail` VARCHAR(255)
  , `WebAdresa` VARCHAR(255)
  , `Poljoprivrednik` TINYINT(1) DEFAULT 0
  , `OdobrenRabat` DECIMAL(18,2) DEFAULT 0.00
  , `Zaduzenje` DECIMAL(18,2) DEFAULT 0.00
  , `Razduzenje` DECIMAL(18,2) DEFAULT 0.00
  , `InoPartner` TINYINT(1) NOT NULL DEFAULT 0
  , `DatumPocetnogStanja` DATE
  , `Drzava` VARCHAR(200) DEFAULT ''
  , `Datum zakljucenja ugovora za duvan` DATE

  , Sifra varchar(255) default ''

) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `roba` (
  `idRoba` int(10) unsigned NOT NULL auto_increment,
  `idPDV` int(10) unsigned NOT NULL,
  `idJedinicaMere` int(10) unsigned NOT NULL,
  `SifraRobe` VARCHAR(14) default '',
  `NazivRobe` VARCHAR(50) default '',
  `KolicinaNaZalihi` decimal(18,3) default '0.000',
  `ProdajnaCena` decimal(18,2) default '0.00',
  `Usluga` tinyint(1) default '0',
  `Magacin` INTEGER(10) UNSIGNED NOT NULL,
  `MaloprodajnaCena` DECIMAL(18,2) DEFAULT 0.00,
  `StaraSifra` VARCHAR(20) DEFAULT '',
  `idTipRobe` INTEGER(10) UNSIGNED DEFAULT 1,
  `idPoslovniPartner` INTEGER(10) UNSIGNED DEFAULT 4,
  `KataloskiBroj` VARCHAR(30) DEFAULT '',
  `MinimalnaKolicina` DECIMAL(18,3) DEFAULT 1,
  `MaksimalnaKolicina` DECIMAL(18,3) DEFAULT 1,
  PRIMARY KEY  (`idRoba`),
  KEY `PoJediniciMere` (`idJedinicaMere`),
  KEY `PoPDVu` (`idPDV`),
  CONSTRAINT `roba_ibfk_1` FOREIGN KEY (`idJedinicaMere`) REFERENCES `jedinicamere` (`idJedinicaMere`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `roba_ibfk_2` FOREIGN KEY (`idPDV`) REFERENCES `pdv` (`idPDV`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `roba_ibfk_3` FOREIGN KEY (`Magacin`) REFERENCES `magacin`(`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `roba_ibfk_4` FOREIGN KEY (`idTipRobe`) REFERENCES `TipRobe`(`idTipRobe`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `roba_ibfk_5` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `PoslovniPartner`(`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;


CREATE TABLE `tekuciracun` (
  `idTekuciRacun` int(10) unsigned NOT NULL auto_increment,
  `idPoslovniPartner` int(10) unsigned NOT NULL,
  `BrojTekucegRacuna` VARCHAR(21) default '',
  `AktivniTekuciRacun` TINYINT(1) DEFAULT 0,
  `Naziv banke` VARCHAR(200) DEFAULT '',
  `Mesto banke` VARCHAR(200) DEFAULT '',
  PRIMARY KEY  (`idTekuciRacun`),
  KEY `PoPoslovnomPartneru` (`idPoslovniPartner`),
  CONSTRAINT `tekuciracun_ibfk_1` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `poslovnipartner` (`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `temp` (
  `idZaglavlje` int(10) unsigned NOT NULL default '0',
  `kepu` decimal(11,0) default NULL,
  `Broj dokumenta` varchar(35) default NULL,
  `UkZaduzenje` decimal(18,2) default NULL,
  `Razduzenje` decimal(18,2) default NULL,
  `DatumDokumenta` date default NULL,
  `DatumKnjizenja` date default NULL,
  `UplataNaRacun` decimal(18,2) default '0.00'
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `zaglavlje` (
  `idZaglavlje` int(10) unsigned NOT NULL auto_increment,
  `idPoslovniPartner` int(10) unsigned NOT NULL,
  `DatumDokumenta` date default NULL,
  `DatumKnjizenja` date default NULL,
  `DatumPrometaDobara` date default NULL,
  `BrojDokumenta` VARCHAR(30) default '',
  `BrojKalkulacijeFakture` VARCHAR(12) NOT NULL,
  `Opis` char(1) COLLATE utf8_unicode_ci default NULL,
  `PDV` tinyint(1) default '0',
  `Iznos` decimal(18,2) default '0.00',
  `Kepu` int(10) unsigned default '0',
  `SaRabatom` decimal(18,2) default '0.00',
  `OsnovZaFakturisanje` VARCHAR(120) default NULL,
  `NapomenaDole` VARCHAR(120) default NULL,
  `NapomenaGore` VARCHAR(120) default NULL,
  `NapomenaPDV` VARCHAR(120) default NULL,
  `UplataNaRacun` decimal(18,2) default '0.00',
  `DatumValute` date NOT NULL,
  `Status` tinyint(1) NOT NULL default 0,
  `idMagacin` INT UNSIGNED NOT NULL,
  `idMagacin2` INT UNSIGNED NOT NULL,
  `idObracunskeJedinice` INTEGER(10) UNSIGNED DEFAULT 1 NOT NULL,
  `idKorisnik` INTEGER(10) UNSIGNED DEFAULT NULL,
  `idTipPrometa` INTEGER(10) UNSIGNED NOT NULL DEFAULT 1,
  `idAvans` INTEGER(10) UNSIGNED NOT NULL DEFAULT 0,
  `Placeno` TINYINT(1) DEFAULT 0,
  `PK1` INT(10) UNSIGNED DEFAULT 0,
  `KEPUDaNe` TINYINT(1) DEFAULT 1,
  `KEPU2` INT(10) UNSIGNED DEFAULT 0,
  `KoeficijentValute` DECIMAL(18,4) DEFAULT 1.0000,
  `idVirmani` INTEGER(10) DEFAULT 0,
  `Privatno` TINYINT(1) DEFAULT 0,
  PRIMARY KEY  (`idZaglavlje`),
  KEY `PoPoslovnimPartnerima` (`idPoslovniPartner`),
  KEY `PoKorisniku` (`idKorisnik`),
  KEY `PoAvansu` (`idAvans`),
  CONSTRAINT `zaglavlje_ibfk_1` FOREIGN KEY (`idPoslovniPartner`) REFERENCES `poslovnipartner` (`idPoslovniPartner`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `zaglavlje_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `zaglavlje_ibfk_3` FOREIGN KEY (`idMagacin2`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `zaglavlje_ibfk_4` FOREIGN KEY (`idObracunskeJedinice`) REFERENCES `ObracunskeJedinice` (`idObracunskeJedinice`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE stavke (
  `idStavke` int(10) unsigned NOT NULL auto_increment,
  `idZaglavlje` int(10) unsigned NOT NULL,
  `idRoba` int(10) unsigned NOT NULL,
  `idRoba2` INTEGER(10) UNSIGNED NOT NULL,
  `Kolicina` decimal(18,3) NOT NULL,
  `NabavnaCena` decimal(18,2) default '0.00',
  `ProdajnaCena` decimal(18,2) default '0.00',
  `ZavisniTroskovi` decimal(18,2) default '0.00',
  `CenaSaRabatom` decimal(18,2) default '0.00',
  `ProdajnaVrednost` decimal(18,2) default '0.00',
  `IznosPDV` decimal(18,2) default '0.00',
  `ProdajnaVrednostBezPDV` decimal(18,2) default '0.00',
  `NabavnaVrednost` DECIMAL(18,2) DEFAULT '0.00',
  `NabavniIznosPDV` DECIMAL(18,2) DEFAULT '0.00',
  `NabavnaVrednostBezPDV` DECIMAL(18,2) DEFAULT '0.00',
  `idZaglavlje2` INT(10) UNSIGNED DEFAULT 0,
  `idZaglavlje3` INT(10) UNSIGNED DEFAULT 0,
  Preneta_u_Kasu tinyint(1) default 0,
  PRIMARY KEY  (`idStavke`),
  KEY `PoRobi` (`idRoba`),
  KEY `VezaSaStavkama` (`idZaglavlje`),
  CONSTRAINT `stavke_ibfk_1` FOREIGN KEY (`idRoba`) REFERENCES `roba` (`idRoba`) ON DELETE NO ACTION ON UPDATE NO ACTION,
  CONSTRAINT `stavke_ibfk_2` FOREIGN KEY (`idZaglavlje`) REFERENCES `zaglavlje` (`idZaglavlje`) ON DELETE NO ACTION ON UPDATE NO ACTION,
 CONSTRAINT `stavke_ibfk_3` FOREIGN KEY (`idRoba2`) REFERENCES `roba`(`idRoba`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `Analitike`
(
  `idAnalitike` INTEGER UNSIGNED  PRIMARY KEY AUTO_INCREMENT,
  `Konto` VARCHAR(12) UNIQUE COLLATE utf8_unicode_ci NOT NULL,
  `Tabela` INT(10) NOT NULL
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `KontniPlan`
(
   `idKontniPlan` INTEGER UNSIGNED  PRIMARY KEY AUTO_INCREMENT,
   `Konto` VARCHAR(12)  COLLATE utf8_unicode_ci NOT NULL,
   `Opis` VARCHAR(200)  COLLATE utf8_unicode_ci NOT NULL,
   `Racun` VARCHAR(30)  COLLATE utf8_unicode_ci DEFAULT '',
   `DoznakaRacun` VARCHAR(200)  COLLATE utf8_unicode_ci DEFAULT '',
   CONSTRAINT `FK_konto_kontniplan` FOREIGN KEY (`Konto`) REFERENCES `Analitike`(`Konto`) ON DELETE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `promene`
(
  `idPromene` INTEGER UNSIGNED  PRIMARY KEY AUTO_INCREMENT,
  `Konto` VARCHAR(12) COLLATE utf8_unicode_ci NOT NULL DEFAULT '',
  `BrojNaloga` VARCHAR(6)  COLLATE utf8_unicode_ci,
  `DatumKnjizenja` DATETIME,
  `DatumValute` DATETIME,
  `DatumDPO` DATETIME,
  `DatumDokumenta` DATETIME,
  `Duguje` DECIMAL(18,2),
  `Potrazuje` DECIMAL(18,2),
  `Opis` VARCHAR(255) default '',
  `Rasknjizen` TINYINT(1) DEFAULT 0,
  `BrojPovezivanja` INTEGER(10) DEFAULT NULL,
  `RadniNalog` VARCHAR(18),
  `ProtivKonto` VARCHAR(12),
  `ValutaDuguje` DECIMAL(18,2) DEFAULT 0.00,
  `ValutaPotrazuje` DECIMAL(18,2) DEFAULT 0.00,
  `KursValute` DECIMAL(18,2) DEFAULT 1.00,
  `BrojRacuna` VARCHAR(255) DEFAULT '',
  `DatumPriUvozu` DATETIME,
  `PDVNeOdbiti` DECIMAL(18,2) DEFAULT '0.00',
  KEY `Konto`(`Konto`),
  KEY `DatumDokumenta`(`DatumDokumenta`),
  KEY `Rasknjizen` (`Rasknjizen`),
  KEY `BrojRacuna` (`BrojRacuna`)
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `sifrarnikdokumenta`
(
   idSifrarnik INTEGER UNSIGNED  PRIMARY KEY AUTO_INCREMENT
   ,`Sifra` VARCHAR(2)  COLLATE utf8_unicode_ci NOT NULL
   ,`Naziv` VARCHAR(50) COLLATE utf8_unicode_ci NOT NULL
   ,`Zakljucano` TINYINT(1) NOT NULL DEFAULT 0
   , mM_sifra varchar(255) default ''
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `KIR`(
`idKIR` INT(10) UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
`idPoslovniPartner` INT(10) UNSIGNED NOT NULL,
`DatumKnjizenja` DATE,
`DatumIzdavanjaRacuna` DATE,
`BrojRacuna` VARCHAR(30) COLLATE utf8_unicode_ci,
`UkupnaNaknada` DECIMAL(18,2),
`OslobodjenSaPravom` DECIMAL(18,2),
`OslobodjenBezPrava` DECIMAL(18,2),
`InostranstvoSaPravom` DECIMAL(18,2),
`InostranstvoBezPrava` DECIMAL(18,2),
`Osnov8` DECIMAL(18,2),
`Osnov18` DECIMAL(18,2),
`Status` tinyint(1) NOT NULL default 0,
`idMagacin` INTEGER UNSIGNED NOT NULL DEFAULT 0
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

CREATE TABLE `KPR`(
`idKPR` INT(10) UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
`idPoslovniPartner` INT(10) UNSIGNED NOT NULL,
`DatumKnjizenja` DATE,
`DatumPlacanja` DATE,
`DatumIzdavanjaRacuna` DATE,
`BrojRacuna` VARCHAR(30) COLLATE utf8_unicode_ci,
`UkupnaNaknada` DECIMAL(18,2),
`OslobodjeneNabavke` DECIMAL(18,2),
`NisuObvezniciPDV` DECIMAL(18,2),
`UvozBezPDV` DECIMAL(18,2),
`PrethodniPDV` DECIMAL(18,2),
`MozeSeOdbiti` DECIMAL(18,2),
`NeMozeSeOdbiti` DECIMAL(18,2),
`UvozIznosPDV` DECIMAL(18,2),
`PrimljenaDobra` DECIMAL(18,2),
`Naknada5` DECIMAL(18,2),
`NaknadaZaUvozBezPDV` DECIMAL(18,2),
`idMagacin` INTEGER UNSIGNED NOT NULL,
`Status` TINYINT(1) NOT NULL DEFAULT 0,
  `Placeno` TINYINT(1) DEFAULT 0,
  `idVirmani` INTEGER(10) DEFAULT 0,
  `DatumValute` DATE DEFAULT NULL,

  CONSTRAINT `kpr_ibfk_2` FOREIGN KEY (`idMagacin`) REFERENCES `magacin` (`idMagacin`) ON DELETE NO ACTION ON UPDATE NO ACTION
) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

{0}

{2}

{1}

{5}

{6}

{7}

{8}

{9}


INSERT INTO `poslovnipartner` (idPoslovniPartner, PIB_JMBG, MaticniBroj, Naziv, Adresa, VrednostKapitala, Kupac, Dobavljac, Prikazi, ObveznikPDV, Sediste, OvlascenaOsoba, Telefon, Fax, Mail, WebAdresa, Poljoprivrednik, OdobrenRabat, Zaduzenje, Razduzenje) 
VALUES
(1,0,0,'Pocetno stanje','',0.00,1,1,0,1,'','','','','','',0,0,0,0),
(2,0,0,'Nivelacija','',0.00,1,1,0,1,'','','','','','',0,0,0,0),
(3,0,0,'Kes','',0.00,1,1,0,1,'','','','','','',0,0,0,0),
(4,0,0,'','',0.00,1,1,1,1,'','','','','','',0,0,0,0);

INSERT INTO `jedinicamere` VALUES
(1,'kom'),
(2,'kg'),
(3,'litar');

INSERT INTO `pdv` VALUES
  (1, 'Oslobodjeno poreza', 0, 1, 0)
, (2, 'Niza stopa', 10, 4, 10)
, (3, 'Visa stopa', " + _visi_procenat_po_godini + @", 3, 20)
;



{10}

{11}

{12}

{13}

{14}

{15}

{16}

{17}

{18}

{19}

{20}

{21}

{22}

{23}

{24}

{25}

{26}

{27}

{28}

{29}

{30}

{31}

{32}

{33}

{34}

{35}

{36}

{37}

{38}

{39}

{40}

{41}

{42}
",
 string.Format(strKontiranjeDokumenata, string.Empty)
      , string.Format(strVirmani, string.Empty)
      , string.Format(strPrenosUFinansijsko, string.Empty)
      , string.Format(strTipRobe, string.Empty)
      , string.Format(strObracunskeJedinice, string.Empty)
      , string.Format(strStavkeAvansa, string.Empty)
      , string.Format(strVezaAvansa, string.Empty)
      , string.Format(strKontrolaKnjizenja, string.Empty)
      , string.Format(strPrihodi, string.Empty)
      , string.Format(strRashodi, string.Empty)
      , string.Format(strPunjenjeSifrarnikaDokumenta, string.Empty)
      , string.Format(strVezaRobeIPoslovnihPartnera, string.Empty)
      , string.Format(strKasaStavke, string.Empty)
      , string.Format(strFKPR, string.Empty)
      , string.Format(strFKIR, string.Empty)
      , string.Format(strRadniNalozi, string.Empty)
      , string.Format(strStavkeRadnihNaloga, string.Empty)
      , string.Format(strPopisRobeZaglavlje, string.Empty)
      , string.Format(strPopisRobeStavke, string.Empty)
      , string.Empty
      , string.Format(strCenovnik, string.Empty)
      , string.Format(strVeza_cenovnika_i_robe, string.Empty)
      , string.Format(strKonobar_porudzbenica, string.Empty)
      , string.Format(strKonobar_stavke_porudzbenice, string.Empty)
      , string.Format(SkriptBazeNorrevexSchema.strNorrevexSchemaPodesavanja, string.Empty)
      , string.Format(strStavke_naloga_blagajni, string.Empty)
      , string.Format(strMeseci, string.Empty)
      , string.Format(strDoprinosi, string.Empty)
      , string.Format(strObracuni, string.Empty)
      , string.Format(strRadnici + strZarade, string.Empty)
      , string.Format(strSati_radne_organizacije, string.Empty)
      , string.Format(strSati_rada, string.Empty)
      , string.Format(strFKIR_operacije, string.Empty)
      , string.Format(strFKPR_operacije, string.Empty)
      , string.Format(strKonobar_kontrolni_kodovi, string.Empty)
      , string.Format(str_usaglasavanje_kepu, string.Empty)
      , string.Format(str_prijava_odjava_radnika, string.Empty)
      , iskljuci_kljuceve + string.Format(str_grupe, string.Empty)
      , string.Format(str_tipovi_troska, string.Empty)
      , string.Format(str_roba_sastoji_se_od, string.Empty)
      , string.Format(str_stavke_rashoda, string.Empty)
      , string.Format(str_kreirani_dokumenti, string.Empty)
      , string.Format(str_grupeartikala, string.Empty) + ukljuci_kljuceve

                    );
            }

            // Assignments are accepted and discarded; later reads still return a freshly built
            // script.
            set{}
        }
    }
}
