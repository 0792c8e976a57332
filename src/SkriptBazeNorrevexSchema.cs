/*
 * Builds and refreshes the shared norrevex_schema MySQL database from SQL text held in static
 * strings. That text covers lookup tables with seed rows, the baze list of firms, the korisnici
 * table, print templates, and stored functions and procedures that report over a firm's own
 * database. During static initialization the table scripts are concatenated into strNorrevex, and
 * Svi_norrevex_schema_mysql_skriptovi appends the routine scripts to it as one delimiter block.
 * NapraviBazuNorrevex runs strNorrevex and then the separate seed scripts on one shared
 * connection, can also build the demo database, and in its finally block writes the version
 * through OsveziSkriptNoveBaze. Two properties choose a rate string, "18" or "20", from a settings
 * date.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    /// <summary>
    /// Builds and updates the shared `norrevex_schema` database. Each SQL script is kept as a
    /// static string, and the methods below run these scripts in a fixed order.
    /// </summary>
    class SkriptBazeNorrevexSchema
    {
        #region Fields

        /// <summary>
        /// This one connection is shared by every caller of NapraviBazuNorrevex. A second call
        /// replaces it, so calls must not overlap.
        /// </summary>
        static MySqlConnection conn;

        // Obavezna polja za upisivanje dokumenata
        public static string strObaveznaPolja = @"
CREATE TABLE IF NOT EXISTS {0}`ObaveznaPolja`
    (
        idObaveznaPolja INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
        NazivTabele             VARCHAR(70) DEFAULT '',
        NazivPolja              VARCHAR(50) DEFAULT '',
        Obavezno                TINYINT(1) DEFAULT 0
    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

";
        
        /// <summary>
        /// {0} is a schema prefix, as in strObaveznaPolja. The UNIQUE index on Konto means the
        /// REPLACE seeding in cmdNorrevexKontniPlan overwrites rows by Konto. It does not add
        /// duplicates.
        /// </summary>
        public static string strNorrevexSchemaKontniPlan = @"
                                                CREATE TABLE IF NOT EXISTS {0}`kontniplan` (
                                                    `idKontniPlan` int(10) unsigned NOT NULL auto_increment,
                                                    `Konto` VARCHAR(9) character set utf8 COLLATE utf8_unicode_ci NOT NULL,
                                                    `Opis` VARCHAR(50) character set utf8 COLLATE utf8_unicode_ci NOT NULL,
                                                    `PoslovniPartner` TINYINT(1) DEFAULT 0,
                                                     PRIMARY KEY  (`idKontniPlan`),
                                                     UNIQUE INDEX (`Konto`)
                                                      ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
";

        /// <summary>
        /// The foreign key points at `Norrevex_schema`.`Korisnici`. So in strNorrevex, korisnici
        /// must be created before this script runs. Deleting a user removes that user's settings
        /// through the cascade.
        /// </summary>
        public static string strNorrevexSchemaPodesavanja = @"
                                                CREATE TABLE IF NOT EXISTS {0}`Podesavanja` (
                                                    `idPodesavanja` INT(10) NOT NULL PRIMARY KEY AUTO_INCREMENT,
                                                    `Naziv` VARCHAR(1024) NOT NULL,
                                                    `Vrednost` VARCHAR(1024),
                                                    `idKorisnik` INT(10) UNSIGNED

                                                    ,CONSTRAINT `Podesavanja_ibfk_1` FOREIGN KEY `Podesavanja_ibfk_1` (`idKorisnik`) REFERENCES `Norrevex_schema`.`Korisnici`(`idKorisnik`) ON DELETE CASCADE ON UPDATE CASCADE
                                                      ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
";

        public static string strNorrevexSchemaPodesavanjaPodrazumeveneVrednosti = string.Empty;

        #region Console - baza, firma, kontni plan

        /// <summary>
        /// The three foreign keys need `oblik organizovanosti`, isplatilac and opstine to exist
        /// first. strNorrevex therefore concatenates those scripts before this one. The UPDATE at
        /// the end fills idOpstine only where it is still null. It matches the three-character
        /// SifraOpstine against opstine.Sifra, so rerunning it leaves firms that already have a
        /// value untouched.
        /// </summary>
        public static string strNorrevexSchemaBaze = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`baze`
                                                    (
                                                        idBaza INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
                                                        NazivBaze               VARCHAR(30),
                                                        NazivFirme              VARCHAR(200),
                                                        Slika                   MEDIUMBLOB,
                                                        Adresa                  VARCHAR(70),
                                                        Sediste                 VARCHAR(70),
                                                        PIB_JMBG                VARCHAR(13),
                                                        MaticniBroj             VARCHAR(8),
                                                        SifraPoreskogObveznika  VARCHAR(50),
                                                        SifraDelatnosti         VARCHAR(50),
                                                        BrojZiroRacuna          VARCHAR(150),
                                                        Vidljiva                TINYINT(1) DEFAULT 1,
                                                        PDV                     TINYINT(1) DEFAULT 1,
                                                        SifraOpstine            VARCHAR(3),
                                                        MesecniPDV              INTEGER(2) DEFAULT 1,
                                                        GodinaPoslovanja        CHAR(4) DEFAULT '',
                                                        Verzija                 VARCHAR(10) DEFAULT '',
                                                        FKPR                    TINYINT(1) DEFAULT 1,
                                                        FKIR                    TINYINT(1) DEFAULT 1,
                                                        `Broj dozvole za duvan` VARCHAR(50) DEFAULT '',

                                                        `Telefon`               VARCHAR(50) DEFAULT ' ',
                                                        `Fax`                   VARCHAR(50) DEFAULT ' ',
                                                        `Email`                 VARCHAR(100) DEFAULT ' ',
                                                        `web`                   VARCHAR(100) DEFAULT ' ',

                                                        `Skraceni naziv`        VARCHAR(100) DEFAULT ' ',
                                                        `Naziv delatnosti`      VARCHAR(100) DEFAULT ' ',
                                                        `Datum upisa u registar`    DATE,
                                                        `Datum evidentiranja u PDV` DATE,
                                                        `Opstina`               VARCHAR(100) DEFAULT ' ',
                                                        `Stan`                  VARCHAR(10) DEFAULT ' ',
                                                        `Povrsina`              DECIMAL(18,2) DEFAULT 0.00,

                                                        `Obveznik - JMBG`                  VARCHAR(100) DEFAULT ' ',
                                                        `Obveznik - ime ime oca i prezime` VARCHAR(100) DEFAULT ' ',
                                                        `Obveznik - opstina`               VARCHAR(100) DEFAULT ' ',
                                                        `Obveznik - mesto`                 VARCHAR(100) DEFAULT ' ',
                                                        `Obveznik - adresa`                VARCHAR(100) DEFAULT ' ',
                                                        `Obveznik - stan`                  VARCHAR(10) DEFAULT ' ',
                                                        `Obveznik - telefon`               VARCHAR(50) DEFAULT ' ',

                                                        `Procenat poreza na oporezivu i kapitalnu dobit` DECIMAL(6,2) DEFAULT 10
                                                        
                                                        , `Organizaciona jedinica` varchar(255) default ''
                                                        , `idOblik_organizovanosti` integer unsigned not null default 1
                                                        , `Registarski broj obveznika` varchar(50) default ''
                                                        , `idIsplatilac` integer unsigned not null default 1
                                                        , `idOpstine` integer unsigned default null

                                                        , Naziv_baze_prosle_godine varchar(255) default ''

                                                        , Tekuci_racun_za_bolovanje_preko_30_dana varchar(255) default ''

                                                        ,CONSTRAINT `baze_ibfk_1` FOREIGN KEY `baze_ibfk_1` (`idOblik_organizovanosti`) REFERENCES `norrevex_schema`.`oblik organizovanosti`(`idOblik_organizovanosti`) ON DELETE RESTRICT ON UPDATE CASCADE
                                                        ,CONSTRAINT `baze_ibfk_2` FOREIGN KEY `baze_ibfk_2` (`idIsplatilac`) REFERENCES `norrevex_schema`.`isplatilac`(`idIsplatilac`) ON DELETE RESTRICT ON UPDATE CASCADE
                                                        ,CONSTRAINT `baze_ibfk_3` FOREIGN KEY `baze_ibfk_3` (`idOpstine`) REFERENCES `norrevex_schema`.`opstine`(`idOpstine`) ON DELETE RESTRICT ON UPDATE CASCADE

                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

update norrevex_schema.baze b set b.idOpstine = (SELECT o.idOpstine FROM norrevex_schema.opstine o where o.Sifra = b.SifraOpstine) where b.idOpstine is null;
";

        /// <summary>
        /// Each id is given explicitly, and INSERT IGNORE skips ids that already exist, so a rerun
        /// adds only missing rows and keeps any edits made to existing ones. Redosled is a sort
        /// order separate from the id: id 8 has Redosled 4 and so sorts between ids 3 and 4. The
        /// ZEROFILL widths pad eOVP to three digits, eOL to two and eB to one on display, so 00 is
        /// stored as 0. The procedures below branch on these ids: 2, 3 and 8 are handled together,
        /// 4 and 7 together, and 5 and 6 are excluded by plate_m4, plate_kartica_zarada_zaposlenih
        /// and the first part of plate_nalozi_za_prenos.
        /// </summary>
        public static string strNorrevexSchema_Tip_obracuna = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`tip_obracuna`
                                                    (
                                                        idTip_obracuna INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Tip obracuna` varchar(255) default ''
                                                        , Redosled int default 9999

                                                        , eOVP int(3) UNSIGNED ZEROFILL default 000
                                                        , eOL int(2) UNSIGNED ZEROFILL default 00
                                                        , eB int(1) UNSIGNED ZEROFILL default 0
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`tip_obracuna` 
    (idTip_obracuna, `Tip obracuna`, Redosled, eOVP, eOL, eB) 
    values 
  (1, 'Redovan rad', 1, 101, 00, 0)
, (2, 'Bolovanje preko 30 dana', 2, 204, 00, 0)
, (3, 'Porodiljsko bolovanje', 3, 206, 00, 0)
, (4, 'Član 18. stav 1. tačka 1', 5, 110, 00, 0)

, (5, 'Zakup', 7, 501, 00, 0)
, (6, 'Dividenda', 8, 402, 00, 0)
, (7, 'Član 18. stav 1. tačka 4', 6, 110, 00, 0)
, (8, 'Porodiljsko bolovanje za preduzetnika', 4, 206, 00, 0)

, (9, 'Obračun doprinosa za osnivače', 9, 106, 00, 0)
, (10, 'Lična zarada preduzetnika', 10, 106, 00, 0)

;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// baze.idOblik_organizovanosti is NOT NULL with default 1 and a foreign key to this table,
        /// so row 1 must exist before a firm row can be inserted without that column, and MySQL
        /// refuses to delete a row any firm still uses. The fixed ids and INSERT IGNORE leave
        /// existing rows untouched on rerun. plate_nalozi_za_prenos reads the firm's value when it
        /// filters contributions. With 1 it leaves out contribution ids 8 to 11, with 2 it leaves
        /// out 6 and 7, and with any other value it leaves out id 0 only.
        /// </summary>
        public static string strNorrevexSchema_Oblici_organizovanosti = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`oblik organizovanosti`
                                                    (
                                                        idOblik_organizovanosti INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Oblik organizovanosti` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`oblik organizovanosti` 
    (idOblik_organizovanosti, `Oblik organizovanosti`) 
    values 
  (1, 'Preduzetnik')
, (2, 'Privredno društvo')
;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// Same pattern as the table above: fixed ids and INSERT IGNORE, so reruns add only missing
        /// rows. baze.idIsplatilac is NOT NULL with default 1 and an ON DELETE RESTRICT, ON UPDATE
        /// CASCADE key to this table. Row 1 must therefore exist for firms inserted without the
        /// column. Deleting a row that any firm uses is refused, while changing its id is carried
        /// into baze.
        /// </summary>
        public static string strNorrevexSchema_Isplatilac = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`isplatilac`
                                                    (
                                                        idIsplatilac INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Isplatilac` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`isplatilac` 
    (idIsplatilac, `Isplatilac`) 
    values 
(1, 'Pravno lice koje se ne finansira iz budžeta')
, (2, 'Pravno lice koje se finansira iz budžeta')
, (3, 'Strano predstavništvo')
, (4, 'Preduzetnik')
, (5, 'Fizičko lice')
;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// Seeds the municipalities with fixed ids through INSERT IGNORE, so a rerun adds missing
        /// ids and leaves existing rows as they are, edited or not. The ids have gaps (101 and 105
        /// are not seeded), so code must not assume they run without holes. Sifra, not idOpstine,
        /// is the value that ends up in payment data. plate_nalozi_za_prenos puts op.Sifra into the
        /// Opstina column and passes it to poziv_na_broj_po_modelu_97 as the first part of the
        /// reference. The municipality itself is chosen by idOpstine, from the worker's row or from
        /// the firm's row.
        /// </summary>
        public static string strNorrevexSchema_Opstine = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`opstine`
                                                    (
                                                        idOpstine INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Naziv` varchar(255) default ''
                                                        , `Kontrolni broj` varchar(3) default ''
                                                        , `Sifra` varchar(5) default ''
                                                        , `Iznos` decimal(18,2) default 0.00
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore norrevex_schema.opstine (idOpstine, Naziv, `Kontrolni broj`, Sifra, Iznos)
values
(1, 'Ada', '77', '201', '0.00')
,(2, 'Aleksandrovac', '95', '001', '0.00')
,(3, 'Aleksinac', '92', '002', '0.00')
,(4, 'Alibunar', '74', '202', '0.00')
,(5, 'Apatin', '71', '203', '0.00')
,(6, 'Aranđelovac', '89', '003', '0.00')
,(7, 'Arilje', '86', '004', '0.00')
,(8, 'Babušnica', '80', '006', '0.00')
,(9, 'Bajina Bašta', '77', '007', '0.00')
,(10, 'Barajevo', '68', '010', '0.00')
,(11, 'Batočina', '74', '008', '0.00')
,(12, 'Bač', '68', '204', '0.00')
,(13, 'Bačka Palanka', '65', '205', '0.00')
,(14, 'Bačka Topola', '62', '206', '0.00')
,(15, 'Bački Petrovac', '59', '207', '0.00')
,(16, 'Bela Palanka', '71', '009', '0.00')
,(17, 'Bela Crkva', '53', '209', '0.00')
,(18, 'Beočin', '50', '210', '0.00')
,(19, 'Bečej', '56', '208', '0.00')
,(20, 'Blace', '29', '023', '0.00')
,(21, 'Bogatić', '26', '024', '0.00')
,(22, 'Bojnik', '23', '025', '0.00')
,(23, 'Boljevac', '20', '026', '0.00')
,(24, 'Bor', '17', '027', '0.00')
,(25, 'Bosilegrad', '14', '028', '0.00')
,(26, 'Brus', '11', '029', '0.00')
,(27, 'Bujanovac', '08', '030', '0.00')
,(28, 'Valjevo', '68', '107', '0.00')
,(29, 'Varvarin', '65', '108', '0.00')
,(30, 'Velika Plana', '62', '109', '0.00')
,(31, 'Veliko Gradište', '59', '110', '0.00')
,(32, 'Vitina', '08', '321', '0.00')
,(33, 'Vladimirci', '53', '112', '0.00')
,(34, 'Vladičin Han', '56', '111', '0.00')
,(35, 'Vlasotince', '50', '113', '0.00')
,(36, 'Voždovac', '41', '019', '0.00')
,(37, 'Vranje', '47', '114', '0.00')
,(38, 'Vračar', '38', '020', '0.00')
,(39, 'Vrbas', '57', '240', '0.00')
,(40, 'Vrnjačka Banja', '44', '115', '0.00')
,(41, 'Vršac', '54', '241', '0.00')
,(42, 'Vučitrn', '05', '322', '0.00')
,(43, 'Gadžin Han', '78', '039', '0.00')
,(44, 'Glogovac', '59', '304', '0.00')
,(45, 'Gnjilane', '56', '305', '0.00')
,(46, 'Golubac', '75', '040', '0.00')
,(47, 'Gora', '75', '331', '0.00')
,(48, 'Gornji Milanovac', '72', '041', '0.00')
,(49, 'Grocka', '62', '012', '0.00')
,(50, 'Despotovac', '87', '036', '0.00')
,(51, 'Dečani', '68', '301', '0.00')
,(52, 'Dimitrovgrad', '84', '037', '0.00')
,(53, 'Doljevac', '81', '038', '0.00')
,(54, 'Đakovica', '62', '303', '0.00')
,(55, 'Žabalj', '48', '243', '0.00')
,(56, 'Žabari', '38', '117', '0.00')
,(57, 'Žagubica', '35', '118', '0.00')
,(58, 'Žitište', '45', '244', '0.00')
,(59, 'Žitorađa', '32', '119', '0.00')
,(60, 'Zaječar', '41', '116', '0.00')
,(61, 'Zvezdara', '32', '022', '0.00')
,(62, 'Zvečan', '78', '330', '0.00')
,(63, 'Zemun', '35', '021', '0.00')
,(64, 'Zrenjanin', '51', '242', '0.00')
,(65, 'Zubin Potok', '96', '324', '0.00')
,(66, 'Ivanjica', '69', '042', '0.00')
,(67, 'Inđija', '44', '212', '0.00')
,(68, 'Irig', '41', '213', '0.00')
,(69, 'Istok', '53', '306', '0.00')
,(70, 'Jagodina', '04', '096', '0.00')
,(71, 'Kanjiža', '38', '214', '0.00')
,(72, 'Kačanik', '50', '307', '0.00')
,(73, 'Kikinda', '35', '215', '0.00')
,(74, 'Kladovo', '66', '043', '0.00')
,(75, 'Klina', '47', '308', '0.00')
,(76, 'Knić', '63', '044', '0.00')
,(77, 'Knjaževac', '60', '045', '0.00')
,(78, 'Kovačica', '32', '216', '0.00')
,(79, 'Kovin', '29', '217', '0.00')
,(80, 'Kosjerić', '51', '048', '0.00')
,(81, 'Kosovo Polje', '84', '328', '0.00')
,(82, 'Kosovska Kamenica', '44', '309', '0.00')
,(83, 'Kosovska Mitrovica', '41', '310', '0.00')
,(84, 'Koceljeva', '57', '046', '0.00')
,(85, 'Kragujevac', '48', '049', '0.00')
,(86, 'Kraljevo', '45', '050', '0.00')
,(87, 'Krupanj', '42', '051', '0.00')
,(88, 'Kruševac', '39', '052', '0.00')
,(89, 'Kula', '26', '218', '0.00')
,(90, 'Kuršumlija', '33', '054', '0.00')
,(91, 'Kučevo', '36', '053', '0.00')
,(92, 'Lazarevac', '27', '056', '0.00')
,(93, 'Lajkovac', '30', '055', '0.00')
,(94, 'Lapovo', '26', '121', '0.00')
,(95, 'Lebane', '24', '057', '0.00')
,(96, 'Leposavić', '38', '311', '0.00')
,(97, 'Leskovac', '21', '058', '0.00')
,(98, 'Lipljan', '35', '312', '0.00')
,(99, 'Loznica', '18', '059', '0.00')
,(100, 'Lučani', '15', '060', '0.00')
,(102, 'Ljig', '12', '061', '0.00')
,(103, 'Ljubovija', '09', '062', '0.00')
,(104, 'Majdanpek', '06', '063', '0.00')
,(106, 'Mali Zvornik', '97', '065', '0.00')
,(107, 'Mali Iđoš', '23', '219', '0.00')
,(108, 'Malo Crniće', '94', '066', '0.00')
,(109, 'Medveđa', '91', '067', '0.00')
,(110, 'Mediana', '05', '128', '0.00')
,(111, 'Merošina', '88', '068', '0.00')
,(112, 'Mionica', '85', '069', '0.00')
,(113, 'Mladenovac', '82', '070', '0.00')
,(114, 'Negotin', '76', '072', '0.00')
,(115, 'Niška Banja', '23', '122', '0.00')
,(116, 'Nova Varoš', '70', '074', '0.00')
,(117, 'Nova Crnja', '20', '220', '0.00')
,(118, 'Novi Beograd', '59', '013', '0.00')
,(119, 'Novi Bečej', '17', '221', '0.00')
,(120, 'Novi Kneževac', '14', '222', '0.00')
,(121, 'Novi Pazar', '67', '075', '0.00')
,(122, 'Novi Sad', '11', '223', '1927.44.00')
,(123, 'Novo Brdo', '81', '329', '0.00')
,(124, 'Obilić', '87', '327', '0.00')
,(125, 'Obrenovac', '56', '014', '0.00')
,(126, 'Opovo', '05', '225', '0.00')
,(127, 'Orahovac', '32', '313', '0.00')
,(128, 'Osečina', '64', '076', '0.00')
,(129, 'Odžaci', '08', '224', '0.00')
,(130, 'Palilula', '53', '015', '0.00')
,(131, 'Palilula (Niš)', '08', '127', '0.00')
,(132, 'Pantelej', '14', '125', '0.00')
,(133, 'Pančevo', '02', '226', '0.00')
,(134, 'Paraćin', '61', '077', '0.00')
,(135, 'Petrovaradin', '36', '247', '0.00')
,(136, 'Petrovac na Mlavi', '58', '078', '0.00')
,(137, 'Peć', '29', '314', '0.00')
,(138, 'Pećinci', '96', '227', '0.00')
,(139, 'Pirot', '55', '079', '0.00')
,(140, 'Plandište', '93', '228', '0.00')
,(141, 'Podujevo', '26', '315', '0.00')
,(142, 'Požarevac', '52', '080', '0.00')
,(143, 'Požega', '49', '081', '0.00')
,(144, 'Preševo', '46', '082', '0.00')
,(145, 'Priboj na Limu', '43', '083', '0.00')
,(146, 'Prizren', '20', '317', '0.00')
,(147, 'Prijepolje', '40', '084', '0.00')
,(148, 'Priština', '23', '316', '0.00')
,(149, 'Prokuplje', '37', '085', '0.00')
,(150, 'Ražanj', '28', '088', '0.00')
,(151, 'Rakovica', '29', '120', '0.00')
,(152, 'Rača', '34', '086', '0.00')
,(153, 'Raška', '31', '087', '0.00')
,(154, 'Rekovac', '25', '089', '0.00')
,(155, 'Ruma', '90', '229', '0.00')
,(156, 'Savski venac', '50', '016', '0.00')
,(157, 'Svilajnac', '98', '097', '0.00')
,(158, 'Svrljig', '95', '098', '0.00')
,(159, 'Senta', '84', '231', '0.00')
,(160, 'Sečanj', '87', '230', '0.00')
,(161, 'Sjenica', '19', '091', '0.00')
,(162, 'Smederevo', '16', '092', '0.00')
,(163, 'Smederevska Palanka', '13', '093', '0.00')
,(164, 'Sokobanja', '10', '094', '0.00')
,(165, 'Sombor', '81', '232', '0.00')
,(166, 'Sopot', '47', '017', '0.00')
,(167, 'Srbica', '17', '318', '0.00')
,(168, 'Srbobran', '78', '233', '0.00')
,(169, 'Sremska Mitrovica', '75', '234', '0.00')
,(170, 'Sremski Karlovci', '27', '250', '0.00')
,(171, 'Stara Pazova', '72', '235', '0.00')
,(172, 'Stari grad', '44', '018', '0.00')
,(173, 'Stragari', '20', '123', '0.00')
,(174, 'Subotica', '69', '236', '0.00')
,(175, 'Suva Reka', '14', '319', '0.00')
,(176, 'Surdulica', '07', '095', '0.00')
,(177, 'Surčin', '17', '124', '0.00')
,(178, 'Temerin', '63', '238', '0.00')
,(179, 'Titel', '60', '239', '0.00')
,(180, 'Topola', '86', '101', '0.00')
,(181, 'Trgovište', '83', '102', '0.00')
,(182, 'Trstenik', '80', '103', '0.00')
,(183, 'Tutin', '77', '104', '0.00')
,(184, 'Ćićevac', '02', '032', '0.00')
,(185, 'Ćuprija', '96', '033', '0.00')
,(186, 'Ub', '74', '105', '0.00')
,(187, 'Užice', '89', '100', '0.00')
,(188, 'Uroševac', '11', '320', '0.00')
,(189, 'Crveni krst', '11', '126', '0.00')
,(190, 'Crna Trava', '05', '031', '0.00')
,(191, 'Čajetina', '90', '035', '0.00')
,(192, 'Čačak', '93', '034', '0.00')
,(193, 'Čoka', '47', '211', '0.00')
,(194, 'Čukarica', '65', '011', '0.00')
,(195, 'Šabac', '92', '099', '0.00')
,(196, 'Šid', '66', '237', '0.00')
,(197, 'Štimlje', '93', '325', '0.00')
,(198, 'Štrpce', '90', '326', '0.00')
;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// Fixed ids with INSERT IGNORE, like the other lookups, so rows 1 to 4 are only added when
        /// missing. plate_nalozi_za_prenos depends on these ids in two places. A name id of 4 is
        /// never given the combined worker/employer label for tip_obracuna 2, 3 and 8. For
        /// tip_obracuna 2, names 2 and 3 take the municipality code from doprinosi.Sifra_republike
        /// instead of the municipality's own Sifra.
        /// </summary>
        public static string strNorrevexSchema_Doprinos_naziv = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`doprinos_naziv`
                                                    (
                                                        idDoprinos_naziv INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Naziv` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`doprinos_naziv` 
    (idDoprinos_naziv, `Naziv`) 
    values 
  (1, 'Doprinos za PIO')
, (2, 'Doprinos za zdravstveno osiguranje')
, (3, 'Doprinos za slučaj nezaposlenosti')
, (4, 'Porez na zarade')
;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// Creates the table only. Its rows come from strNorrevexSchema_Doprinosi_na_teret_podaci,
        /// which strNorrevex appends right after this script, so the table exists before that
        /// REPLACE runs. plate_nalozi_za_prenos joins it through doprinosi.idDoprinos_na_teret and
        /// prints `Na teret 2` as the payer text. It also treats id 3 specially: for tip_obracuna 4
        /// and 7 only contributions with this id are kept, and their amount is the summed Porez.
        /// </summary>
        public static string strNorrevexSchema_Doprinos_na_teret = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`doprinos_na_teret`
                                                    (
                                                        idDoprinos_na_teret INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Na teret` varchar(255) default ''
                                                        , `Na teret 2` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
";

        /// <summary>
        /// Unlike the INSERT IGNORE lookups, REPLACE rewrites rows 1 to 9 on every run, so the
        /// texts here always win over edits made in the database. REPLACE deletes a row with the
        /// same id before inserting the new one. With foreign_key_checks at 0, MySQL checks no
        /// foreign keys during that delete and insert. The setting belongs to the session and is
        /// set back to 1 by the last statement. If the script stops between the two, checks stay
        /// off for the rest of that connection's session. Several ids carry identical texts, for
        /// example 1, 4 and 7, so the texts cannot serve as keys.
        /// </summary>
        public static string strNorrevexSchema_Doprinosi_na_teret_podaci = @"SET foreign_key_checks = 0; 
replace into `norrevex_schema`.`doprinos_na_teret` 
    (idDoprinos_na_teret, `Na teret`, `Na teret 2`) 
    values 
  (1, 'na teret zaposlenog', 'Na teret radnika')
, (2, 'na teret poslodavca', 'Na teret poslodavca')
, (3, 'na teret zaposlenog', 'Porez')
, (4, 'na teret zaposlenog', 'Na teret radnika')
, (5, 'na teret poslodavca', 'Na teret poslodavca')
, (6, 'na teret zaposlenog za osnivača', 'Na teret radnika za osnivača')
, (7, 'na teret zaposlenog', 'Na teret radnika')
, (8, 'na teret poslodavca', 'Na teret poslodavca')
, (9, 'na teret poslodavca za osnivača', 'Na teret poslodavca za osnivača')
;
SET foreign_key_checks = 1;";

        /// <summary>
        /// Fixed ids with INSERT IGNORE, added only when missing. In plate_nalozi_za_prenos a
        /// contribution whose idDoprinos_u_korist is 1 is booked to the firm's municipality, taken
        /// from baze.idOpstine and bound into the query. Any other value books it to the worker's
        /// municipality, r.idOpstine. Which municipality row is joined decides the Sifra that goes
        /// into Opstina and into the payment reference.
        /// </summary>
        public static string strNorrevexSchema_Doprinos_u_korist = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`doprinos_u_korist`
                                                    (
                                                        idDoprinos_u_korist INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `U korist` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`doprinos_u_korist` 
    (idDoprinos_u_korist, `U korist`) 
    values 
  (1, 'privrednog društva')
, (2, 'zaposlenog')
;
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// The leading DROP means every run deletes this table and reseeds ids 1 to 22 and 27 to
        /// 34, so changes made to it in the database do not survive. Operacija holds SQL fragments
        /// over the aliases p and pp. fkir_fkpr_operacije_case pastes them into a CASE expression,
        /// wrapping fragments that start with + or - in sum() and using the others as they are. The
        /// tokens _VS_, _NS_ and _PS_ stay in the stored text, and none of these scripts replaces
        /// them. The function sorts the rows by Redosled, not by id, before concatenating them.
        /// </summary>
        public static string strNorrevexSchema_FKIR_FKPR_tip_operacije = @"drop table if exists `norrevex_schema`.`fkir_fkpr_tip_operacije`;
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`fkir_fkpr_tip_operacije`
                                                    (
                                                        idFKIR_FKPR_tip_operacije INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT

, Redosled int(10) unsigned
, `Naziv` varchar(255) default ''
, `Operacija` varchar(255)
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
-- SET foreign_key_checks = 0; 
insert ignore `norrevex_schema`.`fkir_fkpr_tip_operacije` 
    (idFKIR_FKPR_tip_operacije, Redosled, `Naziv`, `Operacija`) 
    values 
    (1, 1, '+ dugovni promet', '+p.Duguje')
  , (2, 2, '+ potražni promet', '+p.Potrazuje')
  , (3, 3, '- dugovni promet', '-p.Duguje')
  , (4, 4, '- potražni promet', '-p.Potrazuje')

  , (5, 7, 'Naziv poslovnog partnera', 'pp.Naziv')
  , (6, 8, 'PIB/JMBG poslovnog partnera', 'pp.PIB_JMBG')
  , (7, 9, 'Broj računa', 'p.BrojRacuna')
  , (8, 10, 'Datum prijema isprave', 'p.DatumPriUvozu')

  , (9, 5, '+ PDV koji se ne odbije', '+p.PDVNeOdbiti')
  , (10, 6, '- PDV koji se ne odbije', '-p.PDVNeOdbiti')

  , (11, 19, '+ osnovica iz PDV-a dugovnog prometa za 20%', '+p.Duguje/_VS_')
  , (12, 20, '+ osnovica iz PDV-a potražnog prometa za 20%', '+p.Potrazuje/_VS_')
  , (13, 21, '+ osnovica iz PDV-a dugovnog prometa za 10%', '+p.Duguje/_NS_')
  , (14, 22, '+ osnovica iz PDV-a potražnog prometa za 10%', '+p.Potrazuje/_NS_')
  , (15, 23, '+ osnovica iz PDV-a dugovnog prometa za 5%', '+p.Duguje/_PS_')
  , (16, 24, '+ osnovica iz PDV-a potražnog prometa za 5%', '+p.Potrazuje/_PS_')

  , (17, 25, '- osnovica iz PDV-a dugovnog prometa za 20%', '-p.Duguje/_VS_')
  , (18, 26, '- osnovica iz PDV-a potražnog prometa za 20%', '-p.Potrazuje/_VS_')
  , (19, 27, '- osnovica iz PDV-a dugovnog prometa za 10%', '-p.Duguje/_NS_')
  , (20, 28, '- osnovica iz PDV-a potražnog prometa za 10%', '-p.Potrazuje/_NS_')
  , (21, 29, '- osnovica iz PDV-a dugovnog prometa za 5%', '-p.Duguje/_PS_')
  , (22, 30, '- osnovica iz PDV-a potražnog prometa za 5%', '-p.Potrazuje/_PS_')

  , (27, 11, '+ pozitivni dugovni promet', '+if(p.Duguje>0,p.Duguje,0.0)')
  , (28, 12, '+ pozitivni potražni promet', '+if(p.Potrazuje>0,p.Potrazuje,0.0)')
  , (29, 13, '+ negativni dugovni promet', '+if(p.Duguje<0,p.Duguje,0.0)')
  , (30, 14, '+ negativni potražni promet', '+if(p.Potrazuje<0,p.Potrazuje,0.0)')

  , (31, 15, '- pozitivni dugovni promet', '-if(p.Duguje>0,p.Duguje,0.0)')
  , (32, 16, '- pozitivni potražni promet', '-if(p.Potrazuje>0,p.Potrazuje,0.0)')
  , (33, 17, '- negativni dugovni promet', '-if(p.Duguje<0,p.Duguje,0.0)')
  , (34, 18, '- negativni potražni promet', '-if(p.Potrazuje<0,p.Potrazuje,0.0)')
;
-- SET foreign_key_checks = 1; 

";

        /// <summary>
        /// Sets Redosled by id for ids 14 to 22 and 27 to 34. An UPDATE whose id matches no row
        /// changes nothing and raises no error, so this script must run after the seeding insert to
        /// have rows to act on. strNorrevex appends it right after that insert. If the Redosled
        /// values in the insert are changed, these statements still set the listed rows to the
        /// values written here, so both places have to be kept in step.
        /// </summary>
        public static string strNorrevexSchema_FKIR_FKPR_tip_operacije_redosled = @"
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 22 where idFKIR_FKPR_tip_operacije = 14;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 23 where idFKIR_FKPR_tip_operacije = 15;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 24 where idFKIR_FKPR_tip_operacije = 16;
                                                                                               
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 25 where idFKIR_FKPR_tip_operacije = 17;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 26 where idFKIR_FKPR_tip_operacije = 18;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 27 where idFKIR_FKPR_tip_operacije = 19;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 28 where idFKIR_FKPR_tip_operacije = 20;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 29 where idFKIR_FKPR_tip_operacije = 21;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 30 where idFKIR_FKPR_tip_operacije = 22;
                                                                                               
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 11 where idFKIR_FKPR_tip_operacije = 27;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 12 where idFKIR_FKPR_tip_operacije = 28;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 13 where idFKIR_FKPR_tip_operacije = 29;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 14 where idFKIR_FKPR_tip_operacije = 30;
                                                                                               
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 15 where idFKIR_FKPR_tip_operacije = 31;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 16 where idFKIR_FKPR_tip_operacije = 32;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 17 where idFKIR_FKPR_tip_operacije = 33;
update norrevex_schema.fkir_fkpr_tip_operacije set Redosled = 18 where idFKIR_FKPR_tip_operacije = 34;  
";

        /// <summary>
        /// REPLACE with fixed ids rewrites rows 1 to 6 on every run, so the texts here override any
        /// edits. All values are stored as text. Row 1 is a label rather than a number, unlike rows
        /// 2 to 6, so any code that turns Zaokruzenje into a number has to treat that row apart.
        /// MySQL stores the table comment with the table definition, and it can be read back from
        /// information_schema.TABLES.
        /// </summary>
        public static string strNorrevexSchema_zaokruzenje = @"
                                                CREATE TABLE IF NOT EXISTS `norrevex_schema`.`zaokruzenje`
                                                    (
                                                        idZaokruzenje INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT
                                                        , `Zaokruzenje` varchar(255) default ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci comment 'Zaokruživanje za grupe';

-- SET foreign_key_checks = 0; 
replace `norrevex_schema`.`zaokruzenje` (idZaokruzenje, Zaokruzenje) values

 (1, 'Bez zaokruživanja')
,(2, '1.00')
,(3, '5.00')
,(4, '10.00')
,(5, '50.00')
,(6, '100.00')
;
-- SET foreign_key_checks = 1; 
";

        #endregion

        #region Norrevex schema - funkcije i procedure

        /// <summary>
        /// Returns, as text, one CASE expression built from every row of fkir_fkpr_tip_operacije.
        /// The inner query turns each row into 'when &lt;id&gt; then &lt;fragment&gt;', wrapping a
        /// fragment in sum() when it starts with + or -. group_concat joins these with spaces, and
        /// concat adds the head and 'else 0 end as `Rezultat operacija`'. For rows 1 and 5 that
        /// gives 'case idFKIR_FKPR_tip_operacije when 1 then sum(+p.Duguje) when 5 then pp.Naziv
        /// ... else 0 end as `Rezultat operacija`'. group_concat_max_len is raised to 65536 for the
        /// session so the list is not cut at the default 1024 bytes, and it stays raised after the
        /// call.
        /// </summary>
        public static string strNorrevexSchema_FKIR_FKPR_tip_operacije_case = @"delimiter $$

drop function if exists norrevex_schema.`fkir_fkpr_operacije_case`$$

create function norrevex_schema.`fkir_fkpr_operacije_case`() returns text CHARSET utf8 COLLATE utf8_unicode_ci
begin

set @vrati = '';
set group_concat_max_len = 65536;

select
    concat('case idFKIR_FKPR_tip_operacije ', group_concat(Operacije separator ' '), ' else 0 end as `Rezultat operacija`') as Operacije into @vrati

    from
        (SELECT
  concat('when ', t.idFKIR_FKPR_tip_operacije, ' then ', if(t.Operacija like '+%' or t.Operacija like '-%', concat('sum(', t.Operacija, ')'), t.Operacija)) as Operacije

  FROM
    norrevex_schema.fkir_fkpr_tip_operacije t

  order by
    t.Redosled
) a limit 1
;

return @vrati;

end$$



delimiter ;
";

        /// <summary>
        /// Returns a placeholder row, '-- nedefinisano --' with year 0, followed by every firm in
        /// baze except those named bazatemp or temp, each shown as '&lt;year&gt; - &lt;name&gt;'.
        /// Each ORDER BY key is a negated null-safe comparison, which gives 0 on a match and 1
        /// otherwise, so matching rows sort first. The placeholder always comes first, then firms
        /// of the year before _GodinaPoslovanja, then the rest by year and name. For
        /// _GodinaPoslovanja = Y, firms of year Y-1 appear above those of year Y. UNION, not UNION
        /// ALL, also removes exact duplicate rows.
        /// </summary>
        public static string strNorrevexSchema_lista_naziva_firmi = string.Format(@"delimiter $$

drop procedure if exists `{0}`.`lista_naziva_firmi`$$

create procedure `{0}`.`lista_naziva_firmi`(_GodinaPoslovanja int(4))
BEGIN 

select 
      0 as GodinaPoslovanja
    , '' as NazivBaze
    , '-- nedefinisano --' as NazivFirme
union
select 
      GodinaPoslovanja
    , NazivBaze
    , concat(GodinaPoslovanja, ' - ', NazivFirme) as NazivFirme
    
    from 
        `norrevex_schema`.`baze` b
    
    where 
        NazivBaze not in ('bazatemp', 'temp')

order by 
      !(GodinaPoslovanja <=> 0)
    , !(GodinaPoslovanja <=> _GodinaPoslovanja - 1)
    , GodinaPoslovanja
    , NazivFirme
;

end $$


delimiter ;
", "norrevex_schema");

        /// <summary>
        /// Returns 1 when a schema with the given name exists on the server and 0 otherwise.
        /// count(distinct 1) counts one constant over the matching rows, so any number of matches
        /// gives 1 and none gives 0. Both sides are converted to utf8 with utf8_unicode_ci before
        /// they are compared, so the match ignores letter case. The script goes through
        /// string.Format with {0} set to norrevex_schema. A literal brace added to this or any
        /// other formatted script must therefore be written twice, or Format throws while the class
        /// initializes.
        /// </summary>
        public static string strNorrevexSchema_postoji_baza = string.Format(@"delimiter $$

DROP function IF EXISTS `{0}`.`postoji_baza` $$
CREATE function `{0}`.`postoji_baza`(_baza varchar(255)) returns tinyint(1) DETERMINISTIC READS SQL DATA
BEGIN

  set @postoji = 0;

  SELECT count(distinct 1) into @postoji FROM information_schema.`SCHEMATA` S where convert(S.SCHEMA_NAME using utf8) COLLATE utf8_unicode_ci = convert(_baza using utf8) collate utf8_unicode_ci;

  return @postoji;

end $$


delimiter ;
", "norrevex_schema");

        /// <summary>
        /// Returns 1 when at least one firm in baze has the given GodinaPoslovanja and 0 otherwise,
        /// using the same count(distinct 1) pattern as postoji_baza. The argument is varchar(4) and
        /// baze.GodinaPoslovanja is CHAR(4), so the two are compared as strings. A year must be
        /// passed in the same four-character form that baze stores. The placeholder {0} appears
        /// twice and is filled with norrevex_schema by string.Format.
        /// </summary>
        public static string strNorrevexSchema_postoji_godina = string.Format(@"delimiter $$

DROP function IF EXISTS `{0}`.`postoji_godina` $$
CREATE function `{0}`.`postoji_godina`(_GodinaPoslovanja varchar(4)) returns tinyint(1)
BEGIN

  set @postoji = 0;

  select count(distinct 1) into @postoji from `{0}`.`baze` where GodinaPoslovanja = _GodinaPoslovanja;

  return @postoji;

end $$


delimiter ;
", "norrevex_schema");

        /// <summary>
        /// Builds one query over the firm's database and, when set, the database named in
        /// Naziv_baze_prosle_godine. That second name is kept only if it differs from the current
        /// one and postoji_baza confirms it exists; otherwise it becomes '' and the union is left
        /// out. Both copies keep only rows paid in the firm's GodinaPoslovanja. In each copy, the
        /// quoted 'XBaza' is first replaced by quote() of the name, then the bare XBaza inside
        /// backticks by the name with backticks doubled. Reversing that order would put the name
        /// into the string literal without escaping. Example: Bruto 1000, tip 4, Porez 100,
        /// olaksica 0 gives Oporezivi prihod 1100.
        /// </summary>
        public static string strNorrevexSchema_plate_ppp = string.Format(@"delimiter $$

DROP PROCEDURE IF EXISTS `{0}`.`plate_ppp` $$
CREATE PROCEDURE `{0}`.`plate_ppp`(_baza varchar(255))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

 set @baza_2 = '' collate utf8_unicode_ci;
 set @godina = 0;

 -- izvučemo naziv baze za prošlu godinu
 select Naziv_baze_prosle_godine, GodinaPoslovanja into @baza_2, @godina from `norrevex_schema`.`baze` where NazivBaze = @_baza;

 -- @baza_2 ima smisla samo ako je različit od @_baza
 if (@baza_2 != @_baza) then
   -- ako nepostoji, onda ingorišemo
   -- ovaj uslov je izdvojen (nije spojen se gornjim uslovom), da ne bi 'nepotrebno' korisntio tabelu `information_schema`, jer kada se poziva prvi put, onda zna da potraje i po koji deset sekundi dok se skocka...
   if (!(SELECT `norrevex_schema`.postoji_baza(@baza_2))) then set @baza_2 = '' collate utf8_unicode_ci; end if;
 else
   -- ako je @baza_2 isto kao i @_baza, onda ignorišemo
   set @baza_2 = '' collate utf8_unicode_ci;
 end if;


 -- 'unutrašnji' deo upita
 set @upit_srz = concat_ws(' ', 'select r.idRadnici, concat(r.Prezime, \' \', r.Ime) as `Prezime i ime osiguranika`, r.PIB_JMBG as JMBG, r.Prezime, r.Ime, r.PIB_JMBG, z.Bruto, o.idTip_obracuna, z.Porez, z.`Poreska olaksica`, z.Doprinosi_radnik_PIO, z.Doprinosi_radnik_zdravstveno, z.Doprinosi_radnik_nezaposlenost, concat(r.Sediste, \', \', r.Adresa) as Adresa, coalesce(r.Osnivac, 0) as Osnivac'
, 'from'
, '`XBaza`.radnici r'
, 'left join `XBaza`.zarade z using(idRadnici)'
, 'left join `XBaza`.obracuni o using(idObracuni)'
, 'join `norrevex_schema`.baze f on(f.NazivBaze = \'XBaza\')'
, ''
, 'where'
, 'o.`Datum isplate` is not null'
, 'and year(o.`Datum isplate`) <=> ', @godina
) collate utf8_unicode_ci;


-- 'spoljašnji' deo upita
set @upit = concat_ws(' ', 'select'
, 'idRadnici'
, ', `Prezime i ime osiguranika`'
, ', JMBG'

, ', sum(coalesce(Bruto, 0.00000000000000000000) + coalesce(if(idTip_obracuna in (4, 7), Porez, 0.00000000000000000000), 0.00000000000000000000) - coalesce(`Poreska olaksica`, 0.00000000000000000000)) as `Oporezivi prihod`'
, ', sum(coalesce(Porez, 0.00000000000000000000)) as `Porez na dohodak`'
, ', sum(coalesce(if(idTip_obracuna in (4, 5, 6, 7), 0.00000000000000000000, Doprinosi_radnik_PIO), 0.00000000000000000000)) as `Doprinos PIO`'
, ', sum(coalesce(if(idTip_obracuna in (4, 5, 6, 7), 0.00000000000000000000, Doprinosi_radnik_zdravstveno), 0.00000000000000000000)) as `Zdravstvo`'
, ', sum(coalesce(if(idTip_obracuna in (4, 5, 6, 7), 0.00000000000000000000, Doprinosi_radnik_nezaposlenost), 0.00000000000000000000)) as `Nezaposlenost`'
, ', Adresa'

, ', if((idTip_obracuna = 5) or (idTip_obracuna = 6 and Osnivac), 3, 2) as Grupa'

, ', Ime'
, ', Prezime'

, 'from ('
, replace(replace(@upit_srz, '\'XBaza\'', quote(@_baza)), 'XBaza', replace(@_baza, '`', '``'))
, if(@baza_2 != '', concat_ws(' ', 'union all', replace(replace(@upit_srz, '\'XBaza\'', quote(@baza_2)), 'XBaza', replace(@baza_2, '`', '``'))), '')
, ') a1'

, 'group by'
, '  Grupa'
, ', JMBG'
, ', `Prezime i ime osiguranika`'

, 'order by'
, '  Grupa'
, ', idRadnici'
, ';');

  prepare stmt from @upit;
  execute stmt;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
", "norrevex_schema");
        
      
        public static string strNorrevexSchema_konobar_ukupan_promet = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`konobar_ukupan_promet` $$
CREATE PROCEDURE `norrevex_schema`.`konobar_ukupan_promet`(_baza varchar(255), _idMagacin int(10) unsigned, _idKonobar int(10) unsigned, _Od_datuma datetime, _Do_datuma datetime, _Prodaja int(10))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @a = _Od_datuma;
  set @b = _Do_datuma;

  set @upit = concat_ws(' ', 'SELECT c.Sifra, c.Naziv, SUM(s.Vrednost) AS Vrednost, s.Vrednost / s.Kolicina AS Cena, SUM(s.Kolicina) AS Kolicina'
, 'from'
, '`XBaza`.`konobar stavke porudzbenice` s'
, 'join `XBaza`.`konobar porudzbenica` k using(`idKonobar porudzbenica`)'
, 'join `XBaza`.cenovnik c using(idCenovnik)'
, ''
, 'where'
, 'k.idMagacin = ', _idMagacin
, if(_idKonobar > 0, concat('and k.idKonobar = ', _idKonobar), '')
, 'and k.`Datum racuna` >= ? and k.`Datum racuna` <= ?'
, case _Prodaja
    when 1 then ''
    when 2 then 'and (k.idZaglavlje <=> 999999999)'
    else 'and (coalesce(k.idZaglavlje, 0) <> 999999999)'
  end
, ''
, 'GROUP BY s.idCenovnik, s.Vrednost / s.Kolicina'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @a, @b;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";
        public static string strNorrevexSchema_konobar_zaduzenje_konobara = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`konobar_zaduzenje_konobara` $$
CREATE PROCEDURE `norrevex_schema`.`konobar_zaduzenje_konobara`(_baza varchar(255), _idMagacin int(10) unsigned, _idKonobar int(10) unsigned, _Od_datuma datetime, _Do_datuma datetime)
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @m = _idMagacin;
  set @a = _Od_datuma;
  set @b = _Do_datuma;

  set @upit = concat_ws(' ', 'SELECT if(k.ImePrezimeZaStampu = \'\', k.Ime, k.ImePrezimeZaStampu) AS `Ime i prezime`, SUM(kp.Iznos) AS Zaduženje'
, 'from'
, '`XBaza`.`konobar porudzbenica` kp'
, 'join norrevex_schema.korisnici k ON k.idKorisnik = kp.idKonobar'
, ''
, 'where'
, 'kp.idMagacin = ?'
, if(_idKonobar > 0, concat('and kp.idKonobar = ', _idKonobar), '')
, 'and kp.`Datum racuna` IS NOT NULL'
, 'and kp.`Datum racuna` >= ? and kp.`Datum racuna` <= ?'
, ''
, 'GROUP BY kp.idKonobar'
, 'order by `Ime i prezime`'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @m, @a, @b;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        public static string strNorrevexSchema_konobar_zaglavlje_po_stolu = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`konobar_zaglavlje_po_stolu` $$
CREATE PROCEDURE `norrevex_schema`.`konobar_zaglavlje_po_stolu`(_baza varchar(255), _idKonobar int(10) unsigned, _idMagacin int(10) unsigned, _Sto varchar(50), _Za_sve_konobare tinyint(1), _Za_sve_stolove tinyint(1), _Razduzeni tinyint(1), _Naplaceni tinyint(1))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @m = _idMagacin;

  set @upit = concat_ws(' ', 'SELECT MAX(`idKonobar porudzbenica`) AS `idKonobar porudžbenica`, idKonobar, Datum, Broj, MAX(`Datum racuna`) AS `Datum računa`, SUM(Iznos) AS Iznos,'
, 'SUM(`Iznos PDV-a`) AS `Iznos PDV-a`, MAX(idZaglavlje) AS idZaglavlje, MAX(Status) AS Status, MAX(`Broj fiskalnog racuna`) AS `Broj fiskalnog računa`,'
, 'idMagacin, Sto'

, 'from'
, '`XBaza`.`konobar porudzbenica` kp'

, 'where'
, 'idMagacin = ?'
, 'AND coalesce(Sto, \'\') <> \'\''
, 'AND Iznos > 0'
, if(!_Za_sve_stolove, concat('AND Sto = ', quote(_Sto)), '')
, if(!_Za_sve_konobare, concat('AND idKonobar = ', _idKonobar), '')
,  case
    when !_Razduzeni and !_Naplaceni then 'and `Datum racuna` is null'
    when !_Razduzeni then 'and idZaglavlje is null'
    when !_Naplaceni then 'and (`Datum racuna` is null or idZaglavlje is not null)'
    else ''
  end

, 'GROUP BY Sto, idKonobar, idZaglavlje, `Datum racuna`'
, 'ORDER BY Datum DESC, `idKonobar porudžbenica` DESC'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @m;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";


        public static string strNorrevexSchema_demo_baza = @"delimiter $$

DROP function IF EXISTS norrevex_schema.`demo_baza` $$
CREATE function norrevex_schema.`demo_baza`(_baza varchar(255)) returns varchar(255) CHARSET utf8 COLLATE utf8_unicode_ci
BEGIN

  set @_baza = '';
  if(coalesce(_baza, '') = '') then
    set @_baza = 'aaaa2015';
  else
    set @_baza = _baza;
  end if;

  return @_baza;

end $$

delimiter ;
";

        /// <summary>
        /// Returns payment orders as a UNION ALL of three parts. The first groups contributions and
        /// tax per calculation, municipality code and account. The second gives net pay for each
        /// worker with a tekuci racun, and the third one line per calculation for the workers
        /// without one, using the firm's data. The seven ? are bound by position in the final text.
        /// The USING list therefore reads PIB, year, idOpstine, year, firm text, year, idOpstine.
        /// These feed the reference call, its year, the join's if(), part two's year, and part
        /// three's Na teret, year and municipality. Moving a fragment that holds a ? means
        /// reordering that list.
        /// </summary>
        public static string strNorrevexSchema_plate_nalozi_za_prenos = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`plate_nalozi_za_prenos` $$
CREATE PROCEDURE `norrevex_schema`.`plate_nalozi_za_prenos`(_baza varchar(255))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @firma_PIB_JMBG = '';
  set @firma_idOpstine = 0;
  set @firma_idOblik_organizovanosti = 0;
  set @firma_godina_poslovanja = 0;
  set @firma_podaci = '';

  select PIB_JMBG, idOpstine, idOblik_organizovanosti, GodinaPoslovanja, concat_ws(' ', NazivFirme, Adresa, Sediste) as Podaci into @firma_PIB_JMBG, @firma_idOpstine, @firma_idOblik_organizovanosti, @firma_godina_poslovanja, @firma_podaci from norrevex_schema.baze where NazivBaze = @_baza limit 1;

  set @_uslov_opstine = 'if(d.idDoprinos_u_korist = 1, ?, r.idOpstine)';
  set @_uslov_opstine_2 = 'if(o.idTip_obracuna = 2 and d.idDoprinos_naziv in (2, 3), d.Sifra_republike, op.Sifra)';
  set @_uslov_tr = concat_ws(' ', 'case o.idTip_obracuna '
, '      when 2 then d.`Tekuci racun bolovanje preko 30 dana`'
, '      when 3 then d.`Tekuci racun porodiljsko bolovanje`'
, '      when 8 then d.`Tekuci_racun_porodiljsko_preduzetnik`'
, '      else d.`Tekuci racun`'
, '  end'
) collate utf8_unicode_ci;


  set @_sumirati = concat_ws(' ', 'case'
, '            when d.idDoprinosi = 1 then z.Doprinosi_radnik_zdravstveno'
, '            when d.idDoprinosi = 2 then z.Doprinosi_radnik_nezaposlenost'
, '            when d.idDoprinosi = 3 then z.Doprinosi_poslodavac_zdravstveno'
, '            when d.idDoprinosi = 4 then z.Doprinosi_poslodavac_nezaposlenost'
, '            when d.idDoprinosi = 5 then if(r.ZSP_ZSD, (100.00000000000000000000 - r.`Procenat subvencionisanja poreza`) / 100.00000000000000000000 , 1.00000000000000000000) * z.Porez'
, '            when d.idDoprinosi = 6 then z.Doprinosi_radnik_PIO'
, '            when d.idDoprinosi = 7 then z.Doprinosi_poslodavac_PIO'
, '            when d.idDoprinosi = 8 and coalesce(r.Osnivac, 0) then z.Doprinosi_radnik_PIO'
, '            when d.idDoprinosi = 9 and !coalesce(r.Osnivac, 0) then z.Doprinosi_radnik_PIO'
, '            when d.idDoprinosi = 10 and !coalesce(r.Osnivac, 0) then z.Doprinosi_poslodavac_PIO'
, '            when d.idDoprinosi = 11 and coalesce(r.Osnivac, 0) then z.Doprinosi_poslodavac_PIO'
, '            else 0.00000000000000000000'
, '          end'
) collate utf8_unicode_ci;


  set @upit = concat_ws(' ', '(SELECT'
, 'z.idObracuni'

, ', dn.Naziv as Opis'
, ', if(o.idTip_obracuna in (2, 3, 8) and d.idDoprinos_naziv <> 4 and d.idDoprinosi not in (8, 11), \'Na teret radnika/poslodavca\', dt.`Na teret 2`) as `Na teret`'
, ', ', @_uslov_tr, ' as `Tekuci racun`'

, ', if(o.idTip_obracuna in (4, 7), sum(z.Porez), sum(', @_sumirati, ')) as Iznos'

, ', (@_Opstina := ', @_uslov_opstine_2, ') as Opstina'

, ', norrevex_schema.poziv_na_broj_po_modelu_97(@_Opstina, ?) as `Poziv na broj`'
, ', \'97\' as Model_dole'
, ', concat(o.idMeseci, \' - \' collate utf8_unicode_ci, ?) as Poziv_na_broj_gore'
, ', \'253\' as Sifra_placanja'
, ', 0 as Radnik'

, 'from'
, '`XBaza`.zarade z'
, 'join `XBaza`.obracuni o using(idObracuni)'
, 'join `XBaza`.radnici r using(idRadnici)'
, 'join `XBaza`.doprinosi d'
, 'join norrevex_schema.opstine op on(op.idOpstine = ', @_uslov_opstine, ')'
, 'join norrevex_schema.doprinos_naziv dn using(idDoprinos_naziv)'
, 'join norrevex_schema.doprinos_na_teret dt using(idDoprinos_na_teret)'

, 'where'
, '  d.idDoprinosi not in (', case @firma_idOblik_organizovanosti when 1 then '8, 9, 10, 11' when 2 then '6, 7' else '0' end, ')'
, '  and (o.idTip_obracuna not in (4, 7) or d.idDoprinos_na_teret = 3)'
, '  and o.idTip_obracuna not in (5, 6)'

, 'group by z.idMagacin, z.idObracuni, ', @_uslov_opstine_2, ', ', @_uslov_tr

, 'having Iznos > 0.00000000000000000000'

, 'order by z.idZarade, d.idDoprinosi)'

, 'union all'

, '(SELECT'
, 'z.idObracuni'

, ', \'Zarade i druga primanja zaposlenih\' as Opis'
, ', concat(r.Prezime, \' \', r.Ime, \', \', r.Sediste) as `Na teret`'
, ', r.`Tekuci racun` as `Tekuci racun`'

, ', if(o.idTip_obracuna in (4, 7), sum(z.Bruto), sum(z.Neto)) as Iznos'

, ', op.Sifra as Opstina'

, ', concat(o.idMeseci, \' - \' collate utf8_unicode_ci, ?) as `Poziv na broj`'
, ', \'\' as Model_dole'
, ', \'\' as Poziv_na_broj_gore'
, ', if(o.idTip_obracuna in (4, 7), \'242\', \'240\') as Sifra_placanja'
, ', 1 as Radnik'

, 'from'
, '`XBaza`.zarade z'
, 'join `XBaza`.radnici r using(idRadnici)'
, 'join `XBaza`.obracuni o using(idObracuni)'
, 'join `XBaza`.meseci m using(idMeseci)'
, 'join norrevex_schema.tip_obracuna t using(idTip_obracuna)'
, 'join norrevex_schema.opstine op using(idOpstine)'

, 'where coalesce(r.`Tekuci racun`, \'\') <> \'\''
, 'group by z.idMagacin, z.idObracuni, z.idRadnici'

, 'having Iznos > 0.00000000000000000000'

, 'order by z.idMagacin, z.idObracuni, z.idZarade)'

, 'union all'

, '(SELECT'
, 'z.idObracuni'

, ', \'Zarade i druga primanja zaposlenih\' as Opis'
, ', ? as `Na teret`'
, ', \'\' as `Tekuci racun`'

, ', if(o.idTip_obracuna in (4, 7), sum(z.Bruto), sum(z.Neto)) as Iznos'

, ', op.Sifra as Opstina'

, ', concat(o.idMeseci, \' - \' collate utf8_unicode_ci, ?) as `Poziv na broj`'
, ', \'\' as Model_dole'
, ', \'\' as Poziv_na_broj_gore'
, ', if(o.idTip_obracuna in (4, 7), \'142\', \'140\') as Sifra_placanja'
, ', 2 as Radnik'

, 'from'
, '`XBaza`.zarade z'
, 'join `XBaza`.radnici r using(idRadnici)'
, 'join `XBaza`.obracuni o using(idObracuni)'
, 'join `XBaza`.meseci m using(idMeseci)'
, 'join norrevex_schema.tip_obracuna t using(idTip_obracuna)'
, 'join norrevex_schema.opstine op on(op.idOpstine = ?)'

, 'where coalesce(r.`Tekuci racun`, \'\') = \'\''
, 'group by z.idMagacin, z.idObracuni'

, 'having Iznos > 0.00000000000000000000'

, 'order by z.idMagacin, z.idObracuni, z.idZarade)'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @firma_PIB_JMBG, @firma_godina_poslovanja, @firma_idOpstine, @firma_godina_poslovanja, @firma_podaci, @firma_godina_poslovanja, @firma_idOpstine;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        /// <summary>
        /// Reports one row per worker with a paid calculation other than tip 5 and 6, keeping
        /// workers whose Osnivac (null read as 0) equals _osnivaci. A row whose Broj sati equals
        /// the month's Fond sati counts as one month and no days. Any other row adds Broj sati /
        /// 240 to the months and Broj sati / 8 to the days. Example: two full months plus one
        /// 120-hour row give floor(1 + 1 + 0.5) = 2 months and 120 / 8 = 15 days, with the day
        /// total taken modulo 30. Founders report their own registration number and others the
        /// firm's, which is bound first; _osnivaci is bound second.
        /// </summary>
        public static string strNorrevexSchema_plate_m4 = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`plate_m4` $$
CREATE PROCEDURE `norrevex_schema`.`plate_m4`(_baza varchar(255), _osnivaci tinyint(1))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @_osnivaci = _osnivaci;
  set @_reg_broj_firme = '';

  select `Registarski broj obveznika` into @_reg_broj_firme from norrevex_schema.baze where NazivBaze = @_baza limit 1;

  set @upit = concat_ws(' ', 'SELECT'
, 'r.idRadnici'
, '  , concat(r.Prezime, \' \', r.Ime) as `Prezime i ime osiguranika`'
, '  , r.PIB_JMBG as JMBG'

, '  , floor(sum(coalesce(if(z.`Broj sati` = m.`Fond sati`, 1, z.`Broj sati` / 240), 0))) as Meseci'
, '  , sum(coalesce(if(z.`Broj sati` = m.`Fond sati`, 0, z.`Broj sati` / 8), 0)) % 30 as Dana'

, '  , sum(coalesce(if(o.idTip_obracuna not in (2, 3, 8), z.Bruto, 0.00000000000000000000), 0.00000000000000000000)) as Zarada'
, '  , sum(coalesce(if(o.idTip_obracuna not in (2, 3, 4, 7, 8), z.Doprinosi_radnik_PIO + z.Doprinosi_poslodavac_PIO, 0.00000000000000000000), 0.00000000000000000000)) as `Uplaceni doprinosi`'
, '  , sum(coalesce(if(o.idTip_obracuna in (2, 3, 8), z.Bruto, 0.00000000000000000000), 0.00000000000000000000)) as Bolovanje'
, '  , sum(coalesce(if(o.idTip_obracuna in (2, 3, 8), z.Doprinosi_radnik_PIO + z.Doprinosi_poslodavac_PIO, 0.00000000000000000000), 0.00000000000000000000)) as PIO'
, '  , coalesce(if(coalesce(r.Osnivac, 0), r.`Registarski broj obveznika`, ?), \'\') as `Registarski broj obveznika`'


, '  from'
, '    `XBaza`.radnici r'
, '    left join `XBaza`.zarade z using(idRadnici)'
, '    left join `XBaza`.obracuni o using(idObracuni)'
, '    left join `XBaza`.meseci m using(idMeseci)'

, '  where'
, '    o.`Datum isplate` is not null'
, '    and coalesce(r.Osnivac, 0) = ?'
, '    and o.idTip_obracuna not in (5, 6)'

, '  group by r.idRadnici'

, '  order by r.idRadnici'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @_reg_broj_firme, @_osnivaci;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        public static string strNorrevexSchema_plate_kartica_zarada_zaposlenih = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`plate_kartica_zarada_zaposlenih` $$
CREATE PROCEDURE `norrevex_schema`.`plate_kartica_zarada_zaposlenih`(_baza varchar(255))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @upit = concat_ws(' ', 'SELECT'
, '    z.idRadnici'

, '  , concat_ws(\' \', if(o.idTip_obracuna in (2, 3, 8), \'Bolovanje\', \'Zarada\'), \'za mesec\', m.Naziv, f.GodinaPoslovanja) as Opis'

, '  , if(o.idTip_obracuna not in (2, 3, 8), z.Bruto, 0.00000000000000000000) as `Bruto zarada`'
, '  , if(o.idTip_obracuna not in (2, 3, 4, 7, 8), z.Doprinosi_radnik_PIO + z.Doprinosi_poslodavac_PIO, 0.00000000000000000000) as `Doprinos PIO zarada`'
, '  , if(o.idTip_obracuna in (2, 3, 8), z.Bruto, 0.00000000000000000000)  as `Bruto bolovanje`'
, '  ,if(o.idTip_obracuna in (2, 3, 8), z.Doprinosi_radnik_PIO + z.Doprinosi_poslodavac_PIO, 0.00000000000000000000) as PIO'

, '  , m.idMeseci'

, '  from'
, '    `XBaza`.zarade z'
, '    join `XBaza`.obracuni o using(idObracuni)'
, '    join `XBaza`.meseci m using(idMeseci)'
, '    join norrevex_schema.baze f on(f.NazivBaze = ?)'

, '  where'
, '    o.`Datum isplate` is not null'
, '    and o.idTip_obracuna not in (5, 6)'

, '  order by z.idZarade'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @_baza;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        /// <summary>
        /// Returns two check digits followed by the municipality code and PIB joined as text. The
        /// joined text is used as a number, multiplied by 100 and reduced modulo 97. The check is
        /// 98 minus that remainder, left-padded to two digits. Example: '001' and '2' join to
        /// '0012', read as 12; 1200 mod 97 = 36, and 98 - 36 = 62, so the result is '620012'.
        /// Leading zeros drop out of the arithmetic but stay in the returned text. The remainder is
        /// always 0 to 96, so the check is always between 02 and 98.
        /// </summary>
        public static string strNorrevexSchema_poziv_na_broj_po_modelu_97 = @"delimiter $$

drop function if exists `norrevex_schema`.`poziv_na_broj_po_modelu_97`$$

create function `norrevex_schema`.`poziv_na_broj_po_modelu_97`(_Sifra_opstine varchar(3), _PIB varchar(9)) returns varchar(255) CHARSET utf8 COLLATE utf8_unicode_ci
BEGIN
  set @pozivNaBrojOdobrenjaPoModelu970 = concat(_Sifra_opstine, _PIB);
  set @kontrolni_broj = concat(lpad(98 - ((@pozivNaBrojOdobrenjaPoModelu970 * 100) % 97), 2, '0'), @pozivNaBrojOdobrenjaPoModelu970);

  return @kontrolni_broj;
end $$


delimiter ;
";

        /// <summary>
        /// Lists the postings of one account from the firm's promene table in idPromene order.
        /// Usaglasen is 1 when the posting's id appears in usaglasavanje_kepu. The subquery uses
        /// DISTINCT, so a posting listed there several times still gives a single row instead of
        /// repeating. The account is bound as a parameter and compared with =, so asking for '20'
        /// does not return postings made on '202'.
        /// </summary>
        public static string strNorrevexSchema_fk_knjizenja = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`fk_knjizenja` $$
CREATE PROCEDURE `norrevex_schema`.`fk_knjizenja`(_baza varchar(255), _konto varchar(12))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;
  set @_konto = _konto;

  set @upit = concat_ws(' ', 'SELECT'
, 'BrojNaloga'
, ', DatumKnjizenja'
, ', DatumDokumenta'
, ', Opis'
, ', Duguje'
, ', Potrazuje'

, ', p.idPromene'
, ', u.IDPromene is not null as Usaglasen'
, ', p.Rasknjizen'

, '  from `XBaza`.`promene` p'
, '  left join (select distinct u2.IDPromene from `XBaza`.`usaglasavanje_kepu` u2) u on(u.IDPromene = p.idPromene)'

, '  where p.`Konto` = ?'

, '  order by p.idPromene'
) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt using @_konto;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        /// <summary>
        /// Reports per calculation and worker, only for tip 3 and 8. kolona_3 is the Bruto sum, and
        /// kolona_8 is Bruto minus Poreska olaksica taken only from tip 3 rows, since tip 8 rows
        /// add 0. kolona_9 is tax, kolona_10 net, kolona_11 the six worker and employer
        /// contributions, and kolona_12 tax plus net plus those contributions. kolona_1 is always 0
        /// and kolona_4 to kolona_7 are always NULL. If any added column of a row is NULL, that row
        /// adds nothing to kolona_11 and kolona_12. Nothing is bound, so EXECUTE has no USING.
        /// </summary>
        public static string strNorrevexSchema_plate_nz_1 = @"delimiter $$

DROP PROCEDURE IF EXISTS `norrevex_schema`.`plate_nz_1` $$
CREATE PROCEDURE `norrevex_schema`.`plate_nz_1`(_baza varchar(255))
BEGIN

  set @_baza = norrevex_schema.demo_baza(_baza) collate utf8_unicode_ci;

  set @upit = concat_ws(' ', 'select'
, '    0 as kolona_1'
, '  , concat(r.Ime, \' \', r.Prezime) as kolona_2'

, '  , sum(z.Bruto) as kolona_3'
, '  , null as kolona_4'
, '  , null as kolona_5'
, '  , null as kolona_6'
, '  , null as kolona_7'

, '  , sum(if(o.idTip_obracuna <> 8, z.Bruto - z.`Poreska olaksica`, 0.00000000000000000000)) as kolona_8'
, '  , sum(z.Porez) as kolona_9'
, '  , sum(z.Neto) as kolona_10'
, '  , sum(z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost + z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost) as kolona_11'
, '  , sum(z.Porez + z.Neto + z.Doprinosi_radnik_PIO + z.Doprinosi_radnik_zdravstveno + z.Doprinosi_radnik_nezaposlenost + z.Doprinosi_poslodavac_PIO + z.Doprinosi_poslodavac_zdravstveno + z.Doprinosi_poslodavac_nezaposlenost) as kolona_12'

, '  , o.idObracuni'
, '  , z.idRadnici'

, '  from `XBaza`.zarade z'
, '  join `XBaza`.obracuni o using(idObracuni)'
, '  join `XBaza`.radnici r using(idRadnici)'

, '  where o.idTip_obracuna in (3, 8)'

, '  group by o.idObracuni, z.idRadnici'

, '  order by o.idObracuni, z.idRadnici'

) collate utf8_unicode_ci;


  set @upit = replace(@upit, 'XBaza', replace(@_baza, '`', '``'));

  prepare stmt from @upit;
  execute stmt;
  DEALLOCATE PREPARE stmt;

end $$


delimiter ;
";

        /// <summary>
        /// Turns an account written as a-b-c into 18 digits: a padded to 3, b to 13 and c to 2,
        /// each with leading zeros. Example: '160-123-45' gives '160' + '0000000000123' + '45'.
        /// Text without any '-' is returned unchanged. lpad also cuts a longer part down to its
        /// width, keeping the leftmost characters, so a last part '456' becomes '45'. With a single
        /// '-', as in '160-123', the middle part comes out empty and pads to 13 zeros, while '123'
        /// is taken as the last part and cut to '12'.
        /// </summary>
        public static string strNorrevexSchema_normalizovan_TR = @"delimiter $$

drop function if exists norrevex_schema.normalizovan_TR$$

create function norrevex_schema.normalizovan_TR(_Racun varchar(255)) returns text CHARSET utf8 COLLATE utf8_unicode_ci
begin

set @vrati = '';

set @vrati = if(locate('-', _Racun) > 0, concat(
        lpad(substr(_Racun, 1, locate('-', _Racun) - 1), 3, '0')
      , lpad(substr(_Racun, locate('-', _Racun) + 1, locate('-', substr(_Racun, locate('-', _Racun) + 1)) - 1), 13, '0')
      , lpad(substring(substr(_Racun, locate('-', _Racun) + 1), locate('-', substr(_Racun, locate('-', _Racun) + 1)) + 1), 2, '0')
   ), _Racun)
;

return @vrati;

end$$
";
    
        #endregion

        /// <summary>
        /// Creates the print templates for payment orders: fifteen field positions, fifteen field
        /// sizes and an X and Y shift, all kept as text. Row 1 is seeded with INSERT IGNORE, so
        /// once it exists, reruns keep whatever adjustments were made to it. Its positions repeat
        /// the column defaults, so a row inserted with only a Naziv starts with the same layout as
        /// row 1. The size columns are not in the insert list and take their '' default.
        /// </summary>
        public static string strNorrevexSchema_sabloni_virmana =
@"CREATE TABLE IF NOT EXISTS `norrevex_schema`.`sabloni_virmana`
(
    `idSabloni_virmana` INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT

    , `Naziv`          VARCHAR(255) default ''

    , polje_01_lokacija varchar(255) default '-750 250'
    , polje_02_lokacija varchar(255) default '-750 330'
    , polje_03_lokacija varchar(255) default '-750 420'
    , polje_04_lokacija varchar(255) default '-590 510'
    , polje_05_lokacija varchar(255) default '-350 260'
    , polje_06_lokacija varchar(255) default '-280 260'
    , polje_07_lokacija varchar(255) default '-150 260'
    , polje_08_lokacija varchar(255) default '-300 310'
    , polje_09_lokacija varchar(255) default '-350 360'
    , polje_10_lokacija varchar(255) default '-280 360'
    , polje_11_lokacija varchar(255) default '-300 420'
    , polje_12_lokacija varchar(255) default '-350 460'
    , polje_13_lokacija varchar(255) default '-280 460'
    , polje_14_lokacija varchar(255) default '-350 510'
    , polje_15_lokacija varchar(255) default '-200 510'

    , polje_01_velicina varchar(255) default ''
    , polje_02_velicina varchar(255) default ''
    , polje_03_velicina varchar(255) default ''
    , polje_04_velicina varchar(255) default ''
    , polje_05_velicina varchar(255) default ''
    , polje_06_velicina varchar(255) default ''
    , polje_07_velicina varchar(255) default ''
    , polje_08_velicina varchar(255) default ''
    , polje_09_velicina varchar(255) default ''
    , polje_10_velicina varchar(255) default ''
    , polje_11_velicina varchar(255) default ''
    , polje_12_velicina varchar(255) default ''
    , polje_13_velicina varchar(255) default ''
    , polje_14_velicina varchar(255) default ''
    , polje_15_velicina varchar(255) default ''

    , X_pomak varchar(255) default '0'
    , Y_pomak varchar(255) default '0'

) 
ENGINE = InnoDB
DEFAULT CHARSET = utf8
COLLATE = utf8_unicode_ci
COMMENT = 'Korisnički podešivi šabloni za štampu virmana.' ; 

-- SET foreign_key_checks = 0; 
insert ignore into `norrevex_schema`.`sabloni_virmana` (idSabloni_virmana, Naziv, polje_01_lokacija, polje_02_lokacija, polje_03_lokacija, polje_04_lokacija, polje_05_lokacija, polje_06_lokacija, polje_07_lokacija, polje_08_lokacija, polje_09_lokacija, polje_10_lokacija, polje_11_lokacija, polje_12_lokacija, polje_13_lokacija, polje_14_lokacija, polje_15_lokacija, X_pomak, Y_pomak)
values
(1, 'Podrazumevani šablon', '-750 250', '-750 330', '-750 420', '-590 510', '-350 260', '-280 260', '-150 260', '-300 310', '-350 360', '-280 360', '-300 420', '-350 460', '-280 460', '-350 510', '-200 510', '0', '0');
-- SET foreign_key_checks = 1; 
";

        public static string strPodesavanjaMenija =
@"CREATE TABLE IF NOT EXISTS `norrevex_schema`.`Podesavanja menija`
(
    `idPodesavanja menija` INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,

    `Naziv menija`          VARCHAR(255),
    `Tipovi magacina`       VARCHAR(255) DEFAULT '',
    `Tipovi operatera`      VARCHAR(255) DEFAULT '',
    `Dodatni uslov`         VARCHAR(255) DEFAULT '',
    `Napomena`              VARCHAR(255) DEFAULT ''

) 
ENGINE = InnoDB
DEFAULT CHARSET = utf8
COLLATE = utf8_unicode_ci
COMMENT = 'Zapisi o vidljivosti, pojavljivanju meni tačaka i tool bar dugmadi.' ; 


-- SET foreign_key_checks = 0; 
REPLACE `norrevex_schema`.`Podesavanja menija` 
VALUES

-- ***********************************************
-- GLAVNI MENIJI
-- Promene
(1, 'ulazRobeToolStripMenuItem', '', '', '', ''),
(2, 'izlazRobeToolStripMenuItem', '', '', '', ''),
(, 'pocetnoStanjePoslovniPartneriToolStripMenuItem', '', '', '', ''),
(, 'kEPUKnjigaToolStripMenuItem', '', '', '', ''),
(, 'ziroRacunToolStripMenuItem', '', '', '', ''),
(, 'nivelacijaToolStripMenuItem', '', '', '', ''),
(, 'knjigaPrimljenihRacunaPToolStripMenuItem', '', '', '', ''),
(, 'avansniRacunAToolStripMenuItem', '', '', '', ''),
(, 'predracunToolStripMenuItem', '', '', '', ''),
(, 'dnevniPrometUgostiteljaToolStripMenuItem', '', '', '', ''),
(, 'unosDnevnogPazaraToolStripMenuItem', '', '', '', ''),
(, 'rashodiToolStripMenuItem', '', '', '', ''),
(, 'unosnalogaZaKnjizenjeToolStripMenuItem', '', '', '', ''),
(, 'povezivanjeToolStripMenuItem', '', '', '', ''),
(, 'virmaniToolStripMenuItem', '', '', '', ''),
(, 'kasaToolStripMenuItem', '', '', '', ''),
(, 'porudžbenicaToolStripMenuItem', '', '', '', ''),
(, 'konobarToolStripMenuItem', '', '', '', ''),

-- Izvestaji
(, 'karticaRobeToolStripMenuItem', '', '', '', ''),
(, 'popisToolStripMenuItem', '', '', '', ''),
(, 'popisRobeNaDanToolStripMenuItem', '', '', '', ''),
(, 'karticaPoslovnihPartneraToolStripMenuItem', '', '', '', ''),
(, 'pregledDugovanjaIPotrazivanjaPoslovnihPartneraToolStripMenuItem', '', '', '', ''),
(, 'prometToolStripMenuItem', '', '', '', ''),
(, 'kIRToolStripMenuItem', '', '', '', ''),
(, 'trgovackaKnjigaToolStripMenuItem', '', '', '', ''),
(, 'knjigaPrihodaIRashodaToolStripMenuItem', '', '', '', ''),
(, 'karticaKontaToolStripMenuItem', '', '', '', ''),
(, 'PregledrasknjizenihnalogaToolStripMenuItem', '', '', '', ''),
(, 'rekapitulacijaToolStripMenuItem', '', '', '', ''),
(, 'zakljucniListToolStripMenuItem', '', '', '', ''),
(, 'kontaUKlasiToolStripMenuItem', '', '', '', ''),
(, 'karticaradneJediniceToolStripMenuItem', '', '', '', ''),
(, 'finansijskiIzvestajiToolStripMenuItem', '', '', '', ''),
(, 'izvestajOTokovimagotovineToolStripMenuItem', '', '', '', ''),
(, 'izvestajOPromenamaNaKapitaluToolStripMenuItem', '', '', '', ''),
(, 'statistickiAneksToolStripMenuItem', '', '', '', ''),
(, 'izvodOtvorenihStavkiToolStripMenuItem', '', '', '', ''),
(, 'elektronskiIzvodPodatakaToolStripMenuItem', '', '', '', ''),
(, 'poreskaEvidencijaToolStripMenuItem', '', '', '', ''),
(, 'bilansiToolStripMenuItem1', '', '', '', ''),
(, 'toolStripSeparatorIznadDuvana', '', '', '', ''),
(, 'godisnjiIzvestajTrgovacaNaMaloDuvanskimProizvodimaToolStripMenuItem', '', '', '', ''),


-- Sifrarnici
(, 'cenovnikToolStripMenuItem', '', '', '', ''),
(, 'vezaCenovnikaIRobeToolStripMenuItem', '', '', '', ''),
(, 'toolStripSeparatorIspodVezeCenovnikaIRobe', '', '', '', ''),
(, 'poslovniPartneriToolStripMenuItem', '', '', '', ''),
(, 'tekuciRacuniToolStripMenuItem', '', '', '', ''),
(, 'pDVToolStripMenuItem', '', '', '', ''),
(, 'robaToolStripMenuItem', '', '', '', ''),
(, 'jedniniceMereToolStripMenuItem', '', '', '', ''),
(, 'sifrarnikMagacinaToolStripMenuItem', '', '', '', ''),
(, 'sifrarnikObracunskihJedinicaToolStripMenuItem', '', '', '', ''),
(, 'sifrarnikTipovaMereToolStripMenuItem', '', '', '', ''),
(, 'kontniPlanToolStripMenuItem', '', '', '', ''),
(, 'dokumentaToolStripMenuItem', '', '', '', ''),
(, 'radneJediniceToolStripMenuItem', '', '', '', ''),
(, 'grupeToolStripMenuItem', '', '', '', ''),


-- Servis
(, 'podesavanjaToolStripMenuItem', '', '', '', ''),
(, 'korekcijaSaldaToolStripMenuItem', '', '', '', ''),
(, 'podaciOKorisnikuProgramaToolStripMenuItem', '', '', '', ''),
(, 'toolStripMenuItemPromenaFirmeKorisnikaServera', '', '', '', ''),
(, 'unosAktivacionogKljucaToolStripMenuItem', '', '', '', ''),
(, 'prenosPodatakaToolStripMenuItem', '', '', '', ''),
(, 'importovanjeSifrarnikaToolStripMenuItem', '', '', '', ''),
(, 'promeniDatumKnjizenjaToolStripMenuItem', '', '', '', ''),
(, 'razmenaPodatakaToolStripMenuItem', '', '', '', ''),
(, 'razmenaPodatakaSaKasomToolStripMenuItem', '', '', '', ''),
(, 'semaKontiranjaToolStripMenuItem', '', '', '', ''),
(, 'prenosUFinansijskoToolStripMenuItem', '', '', '', ''),
(, 'uvozIzDBFToolStripMenuItem', '', '', '', ''),
(, 'bilansiToolStripMenuItem', '', '', '', ''),
(, 'podesavanjeTabelenalogaToolStripMenuItem', '', '', '', ''),
(, 'uvozIzDBFToolStripMenuItem1', '', '', '', ''),
(, 'importovanjeKontnogPlanaToolStripMenuItem', '', '', '', ''),
(, 'azurirajBazuToolStripMenuItem', '', '', '', ''),
(, 'tESTToolStripMenuItem', '', '', '', ''),


-- Pomoc
(, 'oAutoruwebToolStripMenuItem', '', '', '', ''),
(, 'narodnaBankaSrbijewebToolStripMenuItem', '', '', '', ''),
(, 'oProgramuToolStripMenuItem', '', '', '', ''),
(, 'updateToolStripMenuItem', '', '', '', ''),

-- GLAVNI MENIJI - KRAJ
-- ***********************************************



-- ***********************************************
-- PODMENIJI

-- Promene - Ulaz
(, 'pocetnoStanjeToolStripMenuItem', '', '', '', ''),
(, 'kalkulacijeToolStripMenuItem', '', '', '', ''),
(, 'povracajDobavljacuToolStripMenuItem', '', '', '', ''),
(, 'visakToolStripMenuItem', '', '', '', ''),
(, 'prijemniceToolStripMenuItem', '', '', '', ''),


-- Promene - Izlaz
(, 'faktureFToolStripMenuItem', '', '', '', ''),
(, 'fiskalniRacuniToolStripMenuItem', '', '', '', ''),
(, 'otpremnicaOToolStripMenuItem', '', '', '', ''),
(, 'povracajKupcaToolStripMenuItem', '', '', '', ''),
(, 'rasturLomKalToolStripMenuItem', '', '', '', ''),
(, 'manjakToolStripMenuItem', '', '', '', ''),
(, 'radniNaloziToolStripMenuItem', '', '', '', ''),
(, 'porudzbeniceToolStripMenuItem', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', ''),
(, '', '', '', '', '')
; 
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// The full creation script. The order matters: lookup tables referenced by foreign keys in
        /// baze come before baze, and korisnici comes before Podesavanja. The routines are appended
        /// last and wrapped in one delimiter block, because Svi_norrevex_schema_mysql_skriptovi is
        /// called with true. Every CREATE uses IF NOT EXISTS, so running the script against an
        /// existing schema keeps its data, except for tables the script drops or overwrites itself.
        /// </summary>
        public static string strNorrevex = " \r\n                                               CREATE DATABASE IF NOT EXISTS `norrevex_schema` DEFAULT CHARSET=utf8 DEFAULT COLLATE=utf8_unicode_ci;\r\n                                                  USE norrevex_schema;\r\n                                               " + strNorrevexSchema_Tip_obracuna + strNorrevexSchema_Oblici_organizovanosti + strNorrevexSchema_Isplatilac + strNorrevexSchema_Opstine + strNorrevexSchema_Doprinos_naziv + strNorrevexSchema_Doprinos_na_teret + strNorrevexSchema_Doprinosi_na_teret_podaci + strNorrevexSchema_Doprinos_u_korist + strNorrevexSchemaBaze + strNorrevexSchema_FKIR_FKPR_tip_operacije + strNorrevexSchema_FKIR_FKPR_tip_operacije_redosled + strNorrevexSchema_zaokruzenje + @"
                                               CREATE TABLE IF NOT EXISTS `korisnici`
                                                    (
                                                        idKorisnik INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
                                                        Ime             VARCHAR(50) NOT NULL,
                                                        Sifra           VARCHAR(50),
                                                        Prava           INTEGER DEFAULT 2,
                                                        BrojLicneKarte  VARCHAR(12) DEFAULT '',
                                                        JMBG            VARCHAR(13) DEFAULT '',
                                                        ImePrezimeZaStampu VARCHAR(50) DEFAULT ''
                                                     ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

                                                " + String.Format(SkriptNoveIDemoBaze.strVirmani, string.Empty) + @"

                                                CREATE TABLE IF NOT EXISTS SifrePlacanja
                                                     (
                                                        idSifrePlacanja  INT UNSIGNED PRIMARY KEY AUTO_INCREMENT,
                                                        Sifra            VARCHAR(10),
                                                        SvrhaPlacanja    VARCHAR(200)
                                                       ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
                                                CREATE TABLE IF NOT EXISTS `firma`
                                                    (
                                                        `Naziv`                 VARCHAR(50) NOT NULL,
                                                        `ImePrezime`            VARCHAR(50),
                                                        `Sediste`               VARCHAR(50),
                                                        `Adresa`                VARCHAR(50),
                                                        `Opstina`               VARCHAR(50),
                                                        `SifraPoreskogObveznika` VARCHAR(50),
                                                        `SifraDelatnosti`       VARCHAR(50),
                                                        `PIB_JMBG`              VARCHAR(13) NOT NULL,
                                                        `MaticniBroj`           VARCHAR(50) NOT NULL,
                                                        `Kljuc`                 VARCHAR(300),
                                                        `Slika`                 MEDIUMBLOB,
                                                        `VrednostKapitala`      DECIMAL(18,2),
                                                        `ZiroRacuni`            VARCHAR(500),
                                                        `PDVObveznik`           TINYINT(1) DEFAULT 1,
                                                        `MesecniPDV`            INTEGER(2) DEFAULT 1,
                                                        `PostanskiBroj`         VARCHAR(5) DEFAULT ' ',
                                                        `Drzava`                VARCHAR(70) DEFAULT ' ',
                                                        `APR`                   VARCHAR(50) DEFAULT ' ',
                                                        `EPPDV`                 VARCHAR(50) DEFAULT ' ',
                                                        `IBAN`                  VARCHAR(50) DEFAULT ' ',
                                                        `Telefon`               VARCHAR(50) DEFAULT ' ',
                                                        `Fax`                   VARCHAR(50) DEFAULT ' ',
                                                        `Email`                 VARCHAR(100) DEFAULT ' ',
                                                        `web`                   VARCHAR(100) DEFAULT ' '
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
                                                CREATE TABLE IF NOT EXISTS `firma_2` (
                                                        `idfirma_2` int(10) unsigned NOT NULL auto_increment,
                                                         `ID` varchar(45) NOT NULL,
                                                        `SerijskiBroj` varchar(45)   COLLATE utf8_unicode_ci default '',
                                                        `InstalacioniKod` varchar(45)  default '' COLLATE utf8_unicode_ci,
                                                        `AktivacioniKod` varchar(45)  default '' COLLATE utf8_unicode_ci,
                                                        `Kontrolni_broj` VARCHAR(45),
                                                        PRIMARY KEY  (`idfirma_2`)
                                                        ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
                                                CREATE TABLE IF NOT EXISTS `stampa`
                                                    (
                                                        idDokumenta INTEGER UNSIGNED NOT NULL PRIMARY KEY AUTO_INCREMENT,
                                                        dokument VARCHAR(50) NOT NULL,
                                                        xml MEDIUMBLOB NOT NULL
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

                                                " + string.Format(strNorrevexSchemaKontniPlan, string.Empty) + @"

                                                CREATE TABLE IF NOT EXISTS  BILANSI
                                                    (
                                                        idBilansi INT UNSIGNED PRIMARY KEY auto_increment,
                                                        TipDokumenta INT UNSIGNED NOT NULL,
                                                        Opis VARCHAR(200)  COLLATE utf8_unicode_ci NOT NULL,
                                                        AOP CHAR(3) UNIQUE COLLATE utf8_unicode_ci NOT NULL,
                                                        UNIQUE INDEX (`AOP`)
                                                     ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;



                                                CREATE TABLE IF NOT EXISTS  BILANSIKONTA
                                                    (
                                                         idBilansiKonta INT UNSIGNED PRIMARY KEY auto_increment,
                                                         TipDokumenta INT UNSIGNED NOT NULL,
                                                         Konto VARCHAR(9)  COLLATE utf8_unicode_ci NOT NULL,
                                                         Opis VARCHAR(200)   COLLATE utf8_unicode_ci NOT NULL,
                                                         AOP CHAR(3)  COLLATE utf8_unicode_ci NOT NULL
                                                     ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

                                                CREATE TABLE IF NOT EXISTS `nova_baza`
                                                    (
                                                       Verzija VARCHAR(10),
                                                       Verzija_norrevex_schema VARCHAR(10) DEFAULT ''
                                                    ) ENGINE=InnoDB  DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

                                                CREATE TABLE IF NOT EXISTS `TipPrometa` (
                                                  `idTipPrometa` INTEGER(10) UNSIGNED PRIMARY KEY NOT NULL AUTO_INCREMENT,
                                                  `OpisPrometa` VARCHAR(200) COLLATE utf8_unicode_ci NOT NULL,
                                                  `Opis` CHAR(1) COLLATE utf8_unicode_ci NOT NULL DEFAULT '',
                                                  `Redosled` INTEGER(10) UNSIGNED DEFAULT 0
                                                )
                                                ENGINE = InnoDB DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;

                                                CREATE TABLE IF NOT EXISTS `TipoviDokumenata` (
                                                  `idTipoviDokumenata` INTEGER(10) UNSIGNED PRIMARY KEY NOT NULL AUTO_INCREMENT,
                                                  `OpisIzZaglavlje` CHAR(1) COLLATE utf8_unicode_ci NOT NULL DEFAULT 'P',
                                                  `IdDokumenta` INT UNSIGNED NOT NULL DEFAULT 1,
                                                  `OpisDokumenta` VARCHAR(70) COLLATE utf8_unicode_ci NOT NULL DEFAULT 'Pocetno stanje'
                                                )
                                                ENGINE = InnoDB DEFAULT CHARSET=utf8 COLLATE=utf8_unicode_ci ;
                                                " + string.Format(strObaveznaPolja, string.Empty) + string.Format(strNorrevexSchemaPodesavanja, string.Empty) + strNorrevexSchema_sabloni_virmana + Svi_norrevex_schema_mysql_skriptovi(true);

        /// <summary>
        /// Returns 1 when the version table nova_baza exists, otherwise 0. Because nova_baza is
        /// created near the end of strNorrevex, this also shows that the creation script ran that
        /// far.
        /// </summary>
        public static string cmdPostojanostNorrevexSchema = @"SELECT count(distinct 1) FROM information_schema.`TABLES` T WHERE TABLE_SCHEMA = 'norrevex_schema' AND TABLE_NAME = 'nova_baza';";

        /// <summary>
        /// Every row passes a null id, so each one gets a new auto-increment value. REPLACE first
        /// deletes the row holding the same Konto, so after a rerun these accounts carry new
        /// idKontniPlan values and the old ids are not kept. PoslovniPartner is not listed, so a
        /// replaced row gets its default 0 even if it had been set to 1. The table name is
        /// unqualified and resolves in the connection's current database. In NapraviBazuNorrevex
        /// this runs after strNorrevex, whose USE norrevex_schema sets that database for the
        /// session.
        /// </summary>
        public static string cmdNorrevexKontniPlan = @"
-- SET foreign_key_checks = 0; 
                                                    REPLACE INTO KontniPlan (idKontniPlan, Konto, Opis) VALUES 
                                                        (null,'00','NEUPLACENI UPISANI KAPITAL'),
                                                        (null,'000','Neuplacene upisane akcije'),
                                                        (null,'001','Neuplaceni upisani udeli'),
                                                        (null,'01','NEMATERIJALNA ULAGANJA'),
                                                        (null,'010','Ulaganja u razvoj'),
                                                        (null,'011','Koncesije'),
                                                        (null,'012','Godwill'),
                                                        (null,'013','Negativni godwill'),
                                                        (null,'014','Ostala nematerijalna ulaganja'),
                                                        (null,'015','Nematerijlna ulaganja u pripremi'),
                                                        (null,'016','Avansi za nematerijalna ulaganja'),
                                                        (null,'02','NEKRETNINE,POSTROJENJA,OPREMA I BIOL.SREDSTVA'),
                                                        (null,'020','Zemljista'),
                                                        (null,'021','Sume i visegodisnji zasadi'),
                                                        (null,'022','Gradjevinski objekti'),
                                                        (null,'023','Postrojenja i oprema'),
                                                        (null,'024','Investicione nekretnine'),
                                                        (null,'025','Osnovno stado'),
                                                        (null,'026','Ostale nekretnine'),
                                                        (null,'027','Nekretn'),
                                                        (null,'028','Avansi za nekretn.,postr,opremu i bilos.sred.'),
                                                        (null,'03','DUGOROCNI FINANSIJSKI PLASMANI'),
                                                        (null,'030','Ucesce u kapitalu zavisnih pravnih lica'),
                                                        (null,'031','Ucesce u kapitalu ostalih povezanih prav.lica'),
                                                        (null,'032','Ucesca u kapit.ost.prav.lica i dr.hart.vredn.'),
                                                        (null,'033','Dugor.kred.matic.'),
                                                        (null,'034','Dugorocni krediti u zemlji'),
                                                        (null,'035','Dugorocni krediti u inostranstvu'),
                                                        (null,'036','Hart.od vredn.koje se drze do dospeca'),
                                                        (null,'037','Otkuplj.sopstvene akcije'),
                                                        (null,'038','Ostali dugorocni plasmani'),
                                                        (null,'039','Isprav.vredn.dugor.finans.plasmana'),
                                                        (null,'10','ZALIHE MATERIJALA'),
                                                        (null,'100','Obracun zalihe mataer,rez.del.alata i invent.'),
                                                        (null,'101','Materijal'),
                                                        (null,'102','Rezervni delovi'),
                                                        (null,'103','Alat i inventar'),
                                                        (null,'109','Isprav.vredn.zaliha materijala'),
                                                        (null,'11','NEDOVRSENA PROIZVODNJA'),
                                                        (null,'110','Nedovrsena proizvodnja'),
                                                        (null,'111','Nedovrsene usluge'),
                                                        (null,'12','GOTOVI PROIZVODI'),
                                                        (null,'120','Gotovi proizvodi'),
                                                        (null,'13','ROBA'),
                                                        (null,'130','Obracun nabavke robe'),
                                                        (null,'131','Roba u magacinu'),
                                                        (null,'132','Roba u prometu na veliko'),
                                                        (null,'133','Roba u sklad,stovar. i prod.kod dr.pravnih lica'),
                                                        (null,'134','Roba u prometu na malo /analit.po prodavn./'),
                                                        (null,'135','Roba u obradi'),
                                                        (null,'136','Roba u tranzitu'),
                                                        (null,'137','Roba na putu'),
                                                        (null,'139','Ispravka vrednosti robe'),
                                                        (null,'14','NEKRETNINE PRIBAVLJENE RADI PRODAJE'),
                                                        (null,'140','Zemljiste pribavljeno radi prodaje'),
                                                        (null,'141','Gradj.objekti prib.radi prod./analit.po vrst/'),
                                                        (null,'142','Ostale nekret.pribavlj.radi prodaje'),
                                                        (null,'149','Isprav.vredn.nekret.pribavlj.radi prodaje'),
                                                        (null,'15','DATI AVANSI'),
                                                        (null,'150','Dati avansi za zalihe i usluge /analit.po dob'),
                                                        (null,'159','Ispravka vredn.datih avansa za zalihe i uslug'),
                                                        (null,'20','POTRAZIVANJA PO OSNOVU PRODAJE'),
                                                        (null,'200','Kupci - matic.i zavisna pravna lica'),
                                                        (null,'201','Kupci - ostala povezana pravna lica'),
                                                        (null,'202','Kupci u zemlji'),
                                                        (null,'203','Kupci u inostranstvu'),
                                                        (null,'209','Ispravka vrednosti potraz.od kupaca'),
                                                        (null,'21','POTRAZIVANJA IZ SPECIFICNIH ODNOSA'),
                                                        (null,'210','Potrazivanja od izvoznika'),
                                                        (null,'211','Potraz. po osnovu uvoza za tudj racun'),
                                                        (null,'212','Potraz.iz komisione i konsignacione prodaje'),
                                                        (null,'219','Isprav.vredn.potraz.iz specific. poslova'),
                                                        (null,'22','DRUGA POTRAZIVANJA'),
                                                        (null,'220','Potrazivanja za kamatu i dividende'),
                                                        (null,'221','Potrazivanja od zaposlenih'),
                                                        (null,'222','Potraz.od drzaavnih organa i organizacija'),
                                                        (null,'223','Potraziv.za vise placeni porez na dobit'),
                                                        (null,'224','Potraziv.po osnovu prepl.poreza i doprinosa'),
                                                        (null,'228','Ostala potrazivanja'),
                                                        (null,'229','Ispravka vrednosti drugih potrazivanja'),
                                                        (null,'23','KRATKOROCNI FINANSIJSKI PLASMANI'),
                                                        (null,'230','Kratkor.kred. i plasmani-matic.i zav.prav.lic'),
                                                        (null,'231','Kratkor.kred.i plasmani-ostala povez.prav.lic'),
                                                        (null,'232','Kratkorocni krediti u zemlji'),
                                                        (null,'233','Kratkorocni krediti u inostranstvu'),
                                                        (null,'234','Deo dugor.kred.koji dospeva do jedne godine'),
                                                        (null,'235','Hart.od vredn.koje se drze do dosp.-do 1.god.'),
                                                        (null,'236','Hart.od vrednosti kojima se trguje'),
                                                        (null,'237','Otkupljene sopstvene akcije'),
                                                        (null,'238','Ostali kratk.finans.plasmani'),
                                                        (null,'239','Isprav.vredn.kratk.finans.plasmana'),
                                                        (null,'24','GOTOVINSKI EKVIVALENTI I GOTOVINA'),
                                                        (null,'240','Hart.od vredn. - gotovinski ekvivalenti'),
                                                        (null,'241','Tekuci racuni'),
                                                        (null,'242','Izdvojena novcana sred.i akreditivi'),
                                                        (null,'243','Blagajna'),
                                                        (null,'244','Devizni racun'),
                                                        (null,'245','Devizni akreditivi'),
                                                        (null,'246','Devizna blagajna'),
                                                        (null,'248','Ostala novcana sredstva'),
                                                        (null,'249','Novcana sred.cije je korisc.ogran.ili vred.um'),
                                                        (null,'27','POREZ NA DODATU  VREDNOST'),
                                                        (null,'270','PDV u primlj.faktur.po opstoj stopi/osim avan'),
                                                        (null,'271','PDV u primlj.fak.po poseb.stopi/osim avansa/'),
                                                        (null,'272','PDV u datim avansima po opstoj stopi 20%'),
                                                        (null,'273','PDV u datim avansima po posebnoj stopi 10%'),
                                                        (null,'274','PDV pri uvozu dobara op opstoj stopi 20%'),
                                                        (null,'275','PDV placen pri uvozu dobara po pos.stopi 10%'),
                                                        (null,'276','PDV obracunat na usluge inostranih lica'),
                                                        (null,'277','PDV Nakn.vracen PDV kupcima-stranim drzavlj.'),
                                                        (null,'278','PDV nadokn.poljopr.za isporucena dobra i usl.'),
                                                        (null,'279','Potraz.za vise placen PDV'),
                                                        (null,'470','Obaveze za PDV po izd.rac.po opst.stopi 20%'),
                                                        (null,'471','Obaveze za PDV po izd.fakt.po pos.stopi 10%'),
                                                        (null,'472','Obaveze za PDV po prim.avan.po opst.stopi 20%'),
                                                        (null,'473','Obaveze za PDV po primlj.avan.po poseb.st.10%'),
                                                        (null,'474','Obav.za PDV po osn.sopstv.potr.po opst.stopi'),
                                                        (null,'475','Obav.za PDV po osn.sopstv.potr.10%'),
                                                        (null,'476','Obaveze za PDV po osnovu prodaje za gotovinu'),
                                                        (null,'479','Obav.za PDV po osn.razlike PDV i predh.poreza'),
                                                        (null,'28','AKTIVNA VREMENSKA RAZGRANICENJA'),
                                                        (null,'280','Unapred placeni troskovi'),
                                                        (null,'281','Potrazivanja za nefakturisani prihod'),
                                                        (null,'282','Akontacioni porez na dodatu vrednost'),
                                                        (null,'283','Obr.rash.po osnovu efek.ugov.zast.od rizika'),
                                                        (null,'288','Odlozena poreska sredstva'),
                                                        (null,'289','Ostala aktivna vremenska razgranicenja'),
                                                        (null,'29','GUBITAK IZNAD VISINE KAPITALA'),
                                                        (null,'290','Gubitak iznad visine kapitala'),
                                                        (null,'30','OSNOVNI I OSTALI KAPITAL'),
                                                        (null,'300','Akcijski kapital'),
                                                        (null,'301','Udeli drus.sa ogran.odg./analitika po ulagac/'),
                                                        (null,'302','Ulozi'),
                                                        (null,'303','Drzavni kapital'),
                                                        (null,'304','Drustveni kapital'),
                                                        (null,'305','Zadruzni udeli'),
                                                        (null,'309','Ostali kapital'),
                                                        (null,'31','NEUPLACENI UPISANI KAPITAL'),
                                                        (null,'310','Neuplacene upisane akcije'),
                                                        (null,'311','Neuplaceni upisani udeli'),
                                                        (null,'32','REZERVE'),
                                                        (null,'320','Emisiona premija'),
                                                        (null,'321','Zakonske rezerve'),
                                                        (null,'322','Statutarne i druge rezerve'),
                                                        (null,'33','REVALORIZACIONE REZERVE'),
                                                        (null,'330','Revalorizacione rezerve'),
                                                        (null,'34','NERASPOREDJENA DOBIT'),
                                                        (null,'340','Neraspor.dobit ranijih godina /anal.po godin.'),
                                                        (null,'341','Neraspor.dobit tekuce godine'),
                                                        (null,'35','GUBITAK'),
                                                        (null,'350','Gubitak ranijih godina /analitika po godinama'),
                                                        (null,'351','Gubitak tekuce godine'),
                                                        (null,'40','DUGOROCNA REZERVISANJA'),
                                                        (null,'400','Rezervisanja za trosk.u garant.roku'),
                                                        (null,'401','Rezerv.za troskove obnavlj.prirod.bogtstava'),
                                                        (null,'402','Rezervis.za zadrzane kaucije i depozite'),
                                                        (null,'403','Rezerv.za troskove restruktuiranja'),
                                                        (null,'409','Ostala dugorocna rezervisanja'),
                                                        (null,'41','DUGOROCNE OBAVEZE'),
                                                        (null,'410','Obav.koje se mogu konvertovati u kapital'),
                                                        (null,'411','Obav.prema maticnim i zavis.pravnim licima'),
                                                        (null,'412','Obav.prema ostalim povezanim pravnim licima'),
                                                        (null,'413','Obav.po emit.hart.u per.duzem od godinu dana'),
                                                        (null,'414','Dugorocni krediti u zemlji'),
                                                        (null,'415','Dugorocni krediti u inostranstvu'),
                                                        (null,'419','Ostale dugorocne obaveze'),
                                                        (null,'42','KRATKOROCNE FINANSIJSKE OBAVEZE'),
                                                        (null,'420','Kratk.kred.od matic.i zavisn.pravnih lica'),
                                                        (null,'421','Kratk.kred.od ostalih povez. prav.lica'),
                                                        (null,'422','Kratkorocni krediti u zemlji'),
                                                        (null,'423','Kratkorocni krediti u inostranstvu'),
                                                        (null,'424','Deo dugor.kredita koji dospeva do jedne godin'),
                                                        (null,'425','Deo ostal.dugor.obaveza koje dosp.do 1 godine'),
                                                        (null,'426','Obav.po kratk.hartij.od vrednosti'),
                                                        (null,'429','Ostale kratk.finansijske obaveze'),
                                                        (null,'43','OBAVEZE IZ POSLOVANJA'),
                                                        (null,'430','Primljeni avansi'),
                                                        (null,'431','Dobavlj.-maticna i zavisna pravna lica'),
                                                        (null,'432','Dobavljaci-ost.povez.lica'),
                                                        (null,'433','Dobavljaci u zemlji'),
                                                        (null,'434','Dobavljaci u inostranstvu'),
                                                        (null,'439','Ostale obaveze iz poslovanja'),
                                                        (null,'44','OBAVEZE IZ SPECIFICNIH POSLOVA'),
                                                        (null,'440','Obaveze prema uvozniku'),
                                                        (null,'441','Obaveze po osnovu izvoza za tudj racun'),
                                                        (null,'442','Obav. po osnovu komis.i konsignac.prodaje'),
                                                        (null,'449','Ostale obaveze iz specificnih poslova'),
                                                        (null,'45','OBAVEZE PO OSNOVU ZARADA I NAKNADA ZARADA'),
                                                        (null,'450','Neto zarade i naknade zar.osin koje se refund'),
                                                        (null,'451','Porez na zarade i nakn.zar.na teret zaposlen.'),
                                                        (null,'452','Doprin.na zarade i nakn.zar.na teret zaposlen'),
                                                        (null,'453','Doprin.na zarade i nakn.zar.na teret poslodav'),
                                                        (null,'454','Obav.za neto nakn.zarada koje se refundiraaju'),
                                                        (null,'455','Obaveze za por.i dopr.na ter.zapos.-refimd.se'),
                                                        (null,'456','Obav.za por.i dopr.na nakn.na ter.posl.refund'),
                                                        (null,'46','DRUGE OBAVEZE'),
                                                        (null,'460','Obaveze po osnovu kama.i troskova finansiranj'),
                                                        (null,'461','Obaveze za dividende'),
                                                        (null,'462','Obaveze za ucesce u dobiti'),
                                                        (null,'463','Obaveze prema zaposlenima'),
                                                        (null,'464','Obav.prema clanov.Upravnog i nadzor.odbora'),
                                                        (null,'465','Obaveze prema fizic.licima na nakn.po ugovori'),
                                                        (null,'466','Obav.za neto prih.preduz.akont.pod.u toku god'),
                                                        (null,'469','Ostale obaveze'),
                                                        (null,'48','OBAVEZE ZA OSTALE POREZE,DOPRINOSE I DR.DAZB.'),
                                                        (null,'480','Obaveze za porez na promet i akcize'),
                                                        (null,'481','Obaveze za poreze iz rezultata'),
                                                        (null,'482','Obav.za por'),
                                                        (null,'483','Obaveze za doprin.koji terete troskove'),
                                                        (null,'489','Ostale obaveze za por.'),
                                                        (null,'49','PASIVNA VREMENSKA RAZGRANICENJA'),
                                                        (null,'490','Unapred obracunati troskovi'),
                                                        (null,'491','Obracunati prihodi buduceg perioda'),
                                                        (null,'492','Naplacen porez na dodatu vrednost'),
                                                        (null,'493','Odloz.prih.po osn.efekata ugov.zast.od rizika'),
                                                        (null,'494','Razgraniceni zavisni troskovi nabavke'),
                                                        (null,'495','Odlozeni prihodi i primljene donacije'),
                                                        (null,'498','Odlozene poreske obaveze'),
                                                        (null,'499','Ostala pasivna vremenska razgranicenja'),
                                                        (null,'50','NABAVNA VREDNOST PRODATE ROBE'),
                                                        (null,'500','Nabavka robe'),
                                                        (null,'501','Nabavna vrednost prodate robe'),
                                                        (null,'502','Nabavna vred.prod.nekret.pribav.radi prodaje'),
                                                        (null,'51','TROSKOVI  MATERIIJALA'),
                                                        (null,'510','Nabavka materijala'),
                                                        (null,'511','Troskovi materijala za izradu'),
                                                        (null,'512','Troskovi ostalog materijal /rezijskog/'),
                                                        (null,'513','Troskovi goriva i energije'),
                                                        (null,'52','TROSK.ZARADA'),
                                                        (null,'520','Troskovi zarada i naknada zarada /bruto/'),
                                                        (null,'521','Trosk.por.i dopr.na zar.i nak.na ter.poslodav'),
                                                        (null,'522','Troskovi naknada po ugovoru o delu'),
                                                        (null,'523','Troskovi nakn.po autorskim ugovorima'),
                                                        (null,'524','Trosk.nakn.po ugov.o povr.i privr.poslovima'),
                                                        (null,'525','Trosk.naknada fizic.licima na osn.ostalih ugo'),
                                                        (null,'526','Trosk.nakn.clanovima upravn.i nadzor.odbora'),
                                                        (null,'529','Ostali licni rashodi i naknade'),
                                                        (null,'53','TROSKOVI PROIZVODNIH USLUGA'),
                                                        (null,'530','Troskovi usluga na izradi ucinaka'),
                                                        (null,'531','Toskovi transportnih usluga'),
                                                        (null,'532','Troskovi usluga odrzavanja'),
                                                        (null,'533','Troskovi zakupnina'),
                                                        (null,'534','Troskovi sajmova'),
                                                        (null,'535','Troskovi reklame i propagande'),
                                                        (null,'536','Troskovi istrazivanja'),
                                                        (null,'539','Troskovi ostalih usluga'),
                                                        (null,'54','TROSKOVI AMORTIZACIJE I REZERVISANJA'),
                                                        (null,'540','Troskovi amortizacije'),
                                                        (null,'541','Troskovi rezervisanja za garantni rok'),
                                                        (null,'542','Rezer.za trosk.obnavlj.prirodnih bogatstava'),
                                                        (null,'543','Rezerv.za zadrzane kaucije i depozite'),
                                                        (null,'544','Rererv.za troskove restruktuiranja'),
                                                        (null,'549','Ostala dugorocna rezervisanja'),
                                                        (null,'55','NEMATERIJALNI TROSKOVI'),
                                                        (null,'550','Troskovi neproizvodnih usluga'),
                                                        (null,'551','Troskovi reprezentacije'),
                                                        (null,'552','Troskovi premije osiguranja'),
                                                        (null,'553','Troskovi platnog prometa'),
                                                        (null,'554','Troskovi clanarina'),
                                                        (null,'555','Troskovi poreza'),
                                                        (null,'556','Troskovi doprinosa'),
                                                        (null,'559','Ostali nematerijalni troskovi'),
                                                        (null,'56','FINANSIJSKI RASHODI'),
                                                        (null,'560','Finan.rash.iz odnosa sa matic.i avis.prav.lic'),
                                                        (null,'561','Finan.rash.iz odnosa sa ost.povez.prav.licima'),
                                                        (null,'562','Rashodi kamata'),
                                                        (null,'563','Negativne kursne razlike'),
                                                        (null,'569','Ostali finansijski rashodi'),
                                                        (null,'57','OSTALI RASHODI'),
                                                        (null,'570','Gubici po osn.rashod.i prod.nem.ulat'),
                                                        (null,'571','Gubici po osnovu rash.i prod.biolos.sredstava'),
                                                        (null,'572','Gubici po osn.prodaje uces.u kapit.i har.vred'),
                                                        (null,'573','Gubici od prodaje materijala'),
                                                        (null,'574','Manjkovi'),
                                                        (null,'575','Rashodi po osnovu efek.ugov.zast.od rizika'),
                                                        (null,'576','Rashodi po osnovu direk.otpisa potrazivanja'),
                                                        (null,'579','Ostali nepomenuti rashodi'),
                                                        (null,'58','RASHODI PO OSNOVU OBEZVREDJENJA IMOVINE'),
                                                        (null,'580','Obezvredjenje bioloskih sredstava'),
                                                        (null,'581','Obezvredjenje nematerijalnih ulaganja'),
                                                        (null,'582','Obezvredjenje nekretnina'),
                                                        (null,'583','Obezvr.dug.fin.plasm. i dr.hart.od vred.-za p'),
                                                        (null,'584','Obezvr.vrednosti zaliha materijala i robe'),
                                                        (null,'585','Obezvr.potr.i kratkor.finans.plasmana'),
                                                        (null,'589','Obezvredj.ostale imovine'),
                                                        (null,'59','VANREDNI RASHODI I PRENOS RASHODA'),
                                                        (null,'590','Vanred.rash.od katastr.i element.nepogoda'),
                                                        (null,'591','Vanred.rash.iz ostal.retk.i neocekiv.dogadjaj'),
                                                        (null,'599','Prenos rashoda'),
                                                        (null,'60','PRIHODI OD PRODAJE ROBE'),
                                                        (null,'600','Prihodi od prod.robe mat.i zavis.prav.licima'),
                                                        (null,'601','Prihodi od prod.robe ost.povez.prav.licima'),
                                                        (null,'602','Prihodi od prodaje robe na domacem trzistu'),
                                                        (null,'603','Prihodi od prod.robe na ino-trzistu'),
                                                        (null,'61','PRIHODI OD PRODAJE PROIZVODA I USLUGA'),
                                                        (null,'610','Prih.od prod.proiz.i usl. matic.i zavis.pr.li'),
                                                        (null,'611','Prih.od prod.proiz.i usl.ost.povez.prav.licim'),
                                                        (null,'612','Prih.od prod.proizv.i usl.na domacem trzistu'),
                                                        (null,'613','Prihodi od prod.proiz.i usl.na ino-trzistu'),
                                                        (null,'62','PRIHODI OD AKTIVIRANJA UCINAKA I ROBE'),
                                                        (null,'620','Prih.od aktiv.i potros.robe za sopstv.potrebe'),
                                                        (null,'621','Prih.od aktiv.i potr.proiz.i usl.za sops.potr'),
                                                        (null,'63','PROMENA VREDNOSTI ZALIHA UCINAKA'),
                                                        (null,'630','Pov.vred.zaliha nedovr.i got.proiz.i nedov.us'),
                                                        (null,'631','Smanj.vred.zaliha ned.proiz,got.proiz. i ned.u'),
                                                        (null,'64','PRIH.OD PREMIJA,SUBV.,DOTACIJA,DONACIJA,I SL.'),
                                                        (null,'640','Prih.od prem,dotac,regr,komp.i povr.p.ob'),
                                                        (null,'641','Prihodi po osnovu uslovljenih donacija'),
                                                        (null,'65','DRUGI POSLOVNI PRIHODI'),
                                                        (null,'650','Prihodi od zakupnina'),
                                                        (null,'651','Prihodi od clanarina'),
                                                        (null,'652','Prihodi od tantijema'),
                                                        (null,'659','Ostali poslovni prihodi'),
                                                        (null,'66','FINANSIJSKI PRIHODI'),
                                                        (null,'660','Finan.prih.od matic.i zavis.pravnih lica'),
                                                        (null,'661','Finan.prih.od ostalih povezanih pravnih lica'),
                                                        (null,'662','Prihodi od kamata'),
                                                        (null,'663','Pozitivne kursne razlike'),
                                                        (null,'669','Ostali finansijski prihodi'),
                                                        (null,'67','OSTALI PRIHODI'),
                                                        (null,'670','Dobici o prod.nemat.ulag'),
                                                        (null,'671','Dobici od prodaje bioloskih sredstava'),
                                                        (null,'672','Dobici od prodaje uces.i dugor.hart.od vredn.'),
                                                        (null,'673','Dobici od prodaje materijala'),
                                                        (null,'674','Viskovi'),
                                                        (null,'675','Naplacena otpisana potrazivanja'),
                                                        (null,'676','Prih.po osn.efekata ugovorene zast.od rizika'),
                                                        (null,'677','Prihodi od smanjenja obaveza'),
                                                        (null,'678','Prihodi od ukidanja dugorocnih rezervisanja'),
                                                        (null,'679','Ostali nepomenuti prihodi'),
                                                        (null,'68','PRIHODI OD USKLADJIVANJA VREDNOSTI IMOVINE'),
                                                        (null,'680','Prih.od uskladj.vred.bioloskih sredstava'),
                                                        (null,'681','Prih.od uskladj.vred.nematerijal.ulaganja'),
                                                        (null,'682','Prih.od uskladj.vred.nekret'),
                                                        (null,'683','Prih.od uskl.vred.dug.finan.plas.i har.od vr.'),
                                                        (null,'684','Prihodi od uskladj.vrednosti zaliha'),
                                                        (null,'685','Prih.od uskl.vrd.potraz.krat.finans.plasmana'),
                                                        (null,'689','Prih.od uskladj.vred.ostaale imovine'),
                                                        (null,'69','VANREDNI PRIHODI I PRENOS PRIHODA'),
                                                        (null,'690','Vanr.prihodi od nakn.stete od katastr.i ekspr'),
                                                        (null,'691','Ostali vanr.prih.po odn.nepredvidj.dogadjaja'),
                                                        (null,'699','Prenos prihoda'),
                                                        (null,'70','OTVARANJE GLAVNE KNJIGE'),
                                                        (null,'700','Racun otvaranja glavne knjige'),
                                                        (null,'71','ZAKLJUCAK RACUNA USPEHA'),
                                                        (null,'710','Racun rashoda i prihoda'),
                                                        (null,'711','Racun vanrednih prihoda i rashoda'),
                                                        (null,'712','Prenos ukupnog rezultata'),
                                                        (null,'72','RACUN DOBITKA I GUBITKA'),
                                                        (null,'720','Racun dobitka ili gubitka'),
                                                        (null,'721','Porezi iz dobitka'),
                                                        (null,'722','Licna primanja poslodavca'),
                                                        (null,'723','Prenos dobitka ili gubitka'),
                                                        (null,'73','ZAKLJUCAK RACUNA STANJA'),
                                                        (null,'730','Racun izravnanja racuna stanja'),
                                                        (null,'88','VANBILANSNA AKTIVA'),
                                                        (null,'89','VANBILANSNA PASIVA');
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// Every row has a null id and a unique AOP. REPLACE therefore swaps out any row with the
        /// same AOP, and the new row gets a fresh id, so after a rerun there is still one row per
        /// AOP code but with new ids. TipDokumenta 1 rows use AOP codes in the 0xx and 1xx ranges,
        /// and TipDokumenta 2 rows use the 2xx range. The last row uses '000'. The table name is
        /// qualified, so the script does not depend on the current database.
        /// </summary>
        public static string cmdNorrevexBilansi = @"
-- SET foreign_key_checks = 0; 
                                                    REPLACE INTO norrevex_schema.BILANSI VALUES
                                                        (null, 1,'A. STALNA IMOVINA','001'),
                                                        (null, 1,'I. NEUPLACENI UPISANI KAPITAL','002'),
                                                        (null, 1,'II. GOODWILL','003'),
                                                        (null, 1,'III. NEMATERIJALNA ULAGANJA','004'),
                                                        (null, 1,'IV. NEKRETNINE, POSTROJENJA, OPREMA I BIOLOSKA SREDSTVA','005'),
                                                        (null, 1,'1. nekretnine, postrojenja i oprema','006'),
                                                        (null, 1,'2. Investicione nekretnine','007'),
                                                        (null, 1,'3. Bioloska sredstva','008'),
                                                        (null, 1,'V. DUGOROCNI FINANSIJSKI PLASMANI','009'),
                                                        (null, 1,'1. Ucesca u kapitalu','010'),
                                                        (null, 1,'2. Ostali dugorocni finansijski plasmani','011'),
                                                        (null, 1,'B. OBRTNA IMOVINA','012'),
                                                        (null, 1,'I. ZALIHE','013'),
                                                        (null, 1,'II. STALNA SREDSTVA NAMENJENA PRODAJI I SREDSTVA POSLOVANJA KOJE SE OBUSTAVLJA','014'),
                                                        (null, 1,'III. KRATKOROCNA POTRAZIVANJA, PLASMANI I GOTOVINA','015'),
                                                        (null, 1,'1. Potrazivanja','016'),
                                                        (null, 1,'2. Potrazivanja za vise placen porez na dobitak','017'),
                                                        (null, 1,'3. Kratkorocni finansijski plasmani','018'),
                                                        (null, 1,'4. Gotovinski ekvivalenti i gotovina','019'),
                                                        (null, 1,'5. Porez na dodatu vrednost i aktivna vremenska razgranicenja','020'),
                                                        (null, 1,'IV. ODLOZENA PORESKA SREDSTVA','021'),
                                                        (null, 1,'V. POSLOVNA IMOVINA','022'),
                                                        (null, 1,'G. GUBITAK IZNAD VISINE KAPITALA','023'),
                                                        (null, 1,'D. UKUPNA AKTIVA','024'),
                                                        (null, 1,'DJ. VANBILANSNA AKTIVA','025'),
                                                        (null, 1,'A. KAPITAL','101'),
                                                        (null, 1,'I. OSNOVNI KAPITAL','102'),
                                                        (null, 1,'II. NEUPLACENI UPISANI KAPITAL','103'),
                                                        (null, 1,'III. REZERVE','104'),
                                                        (null, 1,'IV. REVALORIZACIONE REZERVE','105'),
                                                        (null, 1,'V. NERASPOREDJENI DOBITAK','106'),
                                                        (null, 1,'VI. GUBITAK','107'),
                                                        (null, 1,'VII. OTKUPLJENE SOPSTVENE AKCIJE','108'),
                                                        (null, 1,'B. DUGOROCNA REZERVISANJA I OBAVEZE','109'),
                                                        (null, 1,'I. DUGOROCNA REZERVISANJA','110'),
                                                        (null, 1,'II. DUGOROCNE OBAVEZE','111'),
                                                        (null, 1,'1. Dugorocni krediti','112'),
                                                        (null, 1,'2. Ostale dugorocne obaveze','113'),
                                                        (null, 1,'III. KRATKOROCNE OBAVEZE','114'),
                                                        (null, 1,'1. Kratkorocne finansijske obaveze','115'),
                                                        (null, 1,'2. Obaveze po osnovu sredstava namenjenih prodaji i sredstava poslovanja koje se obustavlja','116'),
                                                        (null, 1,'3. Obaveze iz poslovanja','117'),
                                                        (null, 1,'ostale kratkorocne obaveze i pasivna vremenska razgranicenja','118'),
                                                        (null, 1,'5. obaveze po osnovu poreza na dodatu vrednost i ostalih javnih prihoda','119'),
                                                        (null, 1,'6. Obaveze po osnovu poreza na dobitak','120'),
                                                        (null, 1,'IV. ODLOZENE PORESKE OBAVEZE','121'),
                                                        (null, 1,'V. UKUPNA PASIVA','122'),
                                                        (null, 1,'G. VANBILANSNA PASIVA','123'),
                                                        (null, 2,'I. POSLOVNI PRIHODI','201'),
                                                        (null, 2,'1. Prihodi od prodaje','202'),
                                                        (null, 2,'2. Prihodi od aktiviranja ucinaka i robe','203'),
                                                        (null, 2,'3. povecanje vrednosti zaliha ucinaka','204'),
                                                        (null, 2,'4. Smanjenje vrednosti zaliha ucinaka','205'),
                                                        (null, 2,'5. Ostali poslovni prihodi','206'),
                                                        (null, 2,'II POSLOVNI RASHODI','207'),
                                                        (null, 2,'1. Nabavna vrednost prodate robe','208'),
                                                        (null, 2,'2. Troskovi materijala','209'),
                                                        (null, 2,'3. Troskovi zarada, naknada zarada  i ostali licni rashodi','210'),
                                                        (null, 2,'4. Troskovi amortizacije i rezervisanja','211'),
                                                        (null, 2,'5. Ostali poslovni rashodi','212'),
                                                        (null, 2,'III. POSLOVNI DOBITAK','213'),
                                                        (null, 2,'IV. POSLOVNI GUBITAK','214'),
                                                        (null, 2,'V. FINANSIJSKI PRIHODI','215'),
                                                        (null, 2,'VI. FINANSIJSKI RASHODI','216'),
                                                        (null, 2,'VII. OSTALI PRIHODI','217'),
                                                        (null, 2,'VIII. OSTALI RASHODI','218'),
                                                        (null, 2,'IX. DOBITAK IZ REDOVNOG POSLOVANJA PRE OPOREZIVANJA','219'),
                                                        (null, 2,'X. GUBITAK IZ REDOVNOG POSLOVANJA PRE OPOREZIVANJA','220'),
                                                        (null, 2,'XI. NETO DOBITAK POSLOVANJA KOJE SE OBUSTAVLJA','221'),
                                                        (null, 2,'XII. NETO GUBITAK POSLOVANJA KOJE SE OBUSTAVLJA','222'),
                                                        (null, 2,'B. DOBITAK PRE OPOREZIVANJA','223'),
                                                        (null, 2,'V. GUBITAK PRE OPOREZIVANJA','224'),
                                                        (null, 2,'1. Poreski rashod perioda','225'),
                                                        (null, 2,'2. Odlozeni poreski rashodi perioda','226'),
                                                        (null, 2,'3. Odlozeni poreski prihodi perioda','227'),
                                                        (null, 2,'d. Isplacena licna primanja poslodavcu','228'),
                                                        (null, 2,'DJ. NETO DOBITAK','229'),
                                                        (null, 2,'E. NETO GUBITAK','230'),
                                                        (null, 2,'Z. NETO DOBITAK KOJI PRIPADA MANJINSKIM ULAGACIMA','231'),
                                                        (null, 2,'Y. NETO DOBITAK KOJI PRIPADA VLASNICIMA MATICNOG PRAVNOG LICA','232'),
                                                        (null, 2,'1. Osnovna zarada po akciji','233'),
                                                        (null, 2,'2. Umanjena(razvodnjena); zarada po akciji','000');
-- SET foreign_key_checks = 1; 
";

        /// <summary>
        /// TRUNCATE first empties the table and resets its auto-increment, so each run rebuilds
        /// exactly this list and removes rows added by hand. The only unique key is the id, so
        /// INSERT IGNORE filters nothing here, and repeated mappings are all kept. By column order
        /// each row is (id, TipDokumenta, Konto, Opis, AOP), so the small number in fourth place is
        /// stored in Opis as text. One Konto can map to several AOP codes: '012' maps to '003',
        /// '004' and '022'. Some Konto values, such as '201' or '213', equal AOP codes of the same
        /// TipDokumenta.
        /// </summary>
        public static string cmdNorrevexBilansiKonta = @"
                                                    TRUNCATE norrevex_schema.BILANSIKONTA;
                                                    
                                                    INSERT IGNORE INTO norrevex_schema.BILANSIKONTA VALUES
                                                        (null, 1,'00',3,'002'),
                                                        (null, 1,'012',3,'003'),
                                                        (null, 1,'01',3,'004'),
                                                        (null, 1,'012',9,'004'),
                                                        (null, 1,'006',1,'005'),
                                                        (null, 1,'007',1,'005'),
                                                        (null, 1,'008',1,'005'),
                                                        (null, 1,'020',3,'006'),
                                                        (null, 1,'022',3,'006'),
                                                        (null, 1,'023',3,'006'),
                                                        (null, 1,'026',3,'006'),
                                                        (null, 1,'024',3,'007'),
                                                        (null, 1,'021',3,'008'),
                                                        (null, 1,'025',3,'008'),
                                                        (null, 1,'010',1,'009'),
                                                        (null, 1,'011',1,'009'),
                                                        (null, 1,'030',3,'010'),
                                                        (null, 1,'031',3,'010'),
                                                        (null, 1,'032',3,'010'),
                                                        (null, 1,'033',3,'011'),
                                                        (null, 1,'034',3,'011'),
                                                        (null, 1,'035',3,'011'),
                                                        (null, 1,'036',3,'011'),
                                                        (null, 1,'037',3,'011'),
                                                        (null, 1,'038',3,'011'),
                                                        (null, 1,'037',9,'011'),
                                                        (null, 1,'013',1,'012'),
                                                        (null, 1,'014',1,'012'),
                                                        (null, 1,'015',1,'012'),
                                                        (null, 1,'021',1,'012'),
                                                        (null, 1,'10',3,'013'),
                                                        (null, 1,'11',3,'013'),
                                                        (null, 1,'12',3,'013'),
                                                        (null, 1,'13',3,'013'),
                                                        (null, 1,'15',3,'013'),
                                                        (null, 1,'14',3,'014'),
                                                        (null, 1,'016',1,'015'),
                                                        (null, 1,'017',1,'015'),
                                                        (null, 1,'018',1,'015'),
                                                        (null, 1,'019',1,'015'),
                                                        (null, 1,'020',1,'015'),
                                                        (null, 1,'20',3,'016'),
                                                        (null, 1,'21',3,'016'),
                                                        (null, 1,'22',3,'016'),
                                                        (null, 1,'223',9,'016'),
                                                        (null, 1,'223',3,'017'),
                                                        (null, 1,'23',3,'018'),
                                                        (null, 1,'237',9,'018'),
                                                        (null, 1,'24',3,'019'),
                                                        (null, 1,'27',3,'020'),
                                                        (null, 1,'28',3,'020'),
                                                        (null, 1,'288',9,'020'),
                                                        (null, 1,'288',3,'021'),
                                                        (null, 1,'001',1,'022'),
                                                        (null, 1,'012',1,'022'),
                                                        (null, 1,'29',3,'023'),
                                                        (null, 1,'022',1,'024'),
                                                        (null, 1,'023',1,'024'),
                                                        (null, 1,'88',3,'025'),
                                                        (null, 1,'102',1,'101'),
                                                        (null, 1,'103',1,'101'),
                                                        (null, 1,'104',1,'101'),
                                                        (null, 1,'105',1,'101'),
                                                        (null, 1,'106',1,'101'),
                                                        (null, 1,'107',7,'101'),
                                                        (null, 1,'108',7,'101'),
                                                        (null, 1,'30',4,'102'),
                                                        (null, 1,'31',4,'103'),
                                                        (null, 1,'32',4,'104'),
                                                        (null, 1,'33',4,'105'),
                                                        (null, 1,'34',4,'106'),
                                                        (null, 1,'35',3,'107'),
                                                        (null, 1,'110',1,'109'),
                                                        (null, 1,'111',1,'109'),
                                                        (null, 1,'114',1,'109'),
                                                        (null, 1,'121',1,'109'),
                                                        (null, 1,'40',4,'110'),
                                                        (null, 1,'112',1,'111'),
                                                        (null, 1,'113',1,'111'),
                                                        (null, 1,'414',4,'112'),
                                                        (null, 1,'415',4,'112'),
                                                        (null, 1,'41',4,'113'),
                                                        (null, 1,'414',10,'113'),
                                                        (null, 1,'415',10,'113'),
                                                        (null, 1,'115',1,'114'),
                                                        (null, 1,'116',1,'114'),
                                                        (null, 1,'117',1,'114'),
                                                        (null, 1,'118',1,'114'),
                                                        (null, 1,'119',1,'114'),
                                                        (null, 1,'120',1,'114'),
                                                        (null, 1,'42',4,'115'),
                                                        (null, 1,'427',10,'115'),
                                                        (null, 1,'427',4,'116'),
                                                        (null, 1,'43',4,'117'),
                                                        (null, 1,'44',4,'117'),
                                                        (null, 1,'45',4,'118'),
                                                        (null, 1,'46',4,'118'),
                                                        (null, 1,'49',4,'118'),
                                                        (null, 1,'498',10,'118'),
                                                        (null, 1,'47',4,'119'),
                                                        (null, 1,'48',4,'119'),
                                                        (null, 1,'481',10,'119'),
                                                        (null, 1,'481',4,'120'),
                                                        (null, 1,'498',4,'121'),
                                                        (null, 1,'101',1,'122'),
                                                        (null, 1,'109',1,'122'),
                                                        (null, 2,'202',1,'201'),
                                                        (null, 2,'203',1,'201'),
                                                        (null, 2,'204',1,'201'),
                                                        (null, 2,'205',7,'201'),
                                                        (null, 2,'206',1,'201'),
                                                        (null, 2,'60',4,'202'),
                                                        (null, 2,'61',4,'202'),
                                                        (null, 2,'62',4,'203'),
                                                        (null, 2,'630',4,'204'),
                                                        (null, 2,'631',4,'205'),
                                                        (null, 2,'64',4,'206'),
                                                        (null, 2,'65',4,'206'),
                                                        (null, 2,'208',1,'207'),
                                                        (null, 2,'209',1,'207'),
                                                        (null, 2,'210',1,'207'),
                                                        (null, 2,'211',1,'207'),
                                                        (null, 2,'212',1,'207'),
                                                        (null, 2,'50',3,'208'),
                                                        (null, 2,'51',3,'209'),
                                                        (null, 2,'52',3,'210'),
                                                        (null, 2,'54',3,'211'),
                                                        (null, 2,'53',3,'212'),
                                                        (null, 2,'55',3,'212'),
                                                        (null, 2,'201',1,'213'),
                                                        (null, 2,'207',7,'213'),
                                                        (null, 2,'207',1,'214'),
                                                        (null, 2,'201',7,'214'),
                                                        (null, 2,'66',4,'215'),
                                                        (null, 2,'56',3,'216'),
                                                        (null, 2,'57',3,'218'),
                                                        (null, 2,'58',3,'218'),
                                                        (null, 2,'213',1,'219'),
                                                        (null, 2,'214',7,'219'),
                                                        (null, 2,'215',1,'219'),
                                                        (null, 2,'216',7,'219'),
                                                        (null, 2,'217',1,'219'),
                                                        (null, 2,'218',7,'219'),
                                                        (null, 2,'214',1,'220'),
                                                        (null, 2,'213',7,'220'),
                                                        (null, 2,'215',7,'220'),
                                                        (null, 2,'216',1,'220'),
                                                        (null, 2,'217',7,'220'),
                                                        (null, 2,'218',1,'220'),
                                                        (null, 2,'69',4,'221'),
                                                        (null, 2,'59',9,'221'),
                                                        (null, 2,'59',3,'222'),
                                                        (null, 2,'69',9,'222'),
                                                        (null, 2,'224',1,'230'),
                                                        (null, 2,'223',7,'230'),
                                                        (null, 2,'225',1,'230'),
                                                        (null, 2,'226',1,'230'),
                                                        (null, 2,'227',7,'230'),
                                                        (null, 2,'228',1,'230'),
                                                        (null, 2,'223',1,'229'),
                                                        (null, 2,'224',7,'229'),
                                                        (null, 2,'225',7,'229'),
                                                        (null, 2,'226',7,'229'),
                                                        (null, 2,'227',1,'229'),
                                                        (null, 2,'228',7,'229'),
                                                        (null, 2,'220',1,'224'),
                                                        (null, 2,'219',7,'224'),
                                                        (null, 2,'222',1,'224'),
                                                        (null, 2,'221',7,'224'),
                                                        (null, 2,'219',1,'223'),
                                                        (null, 2,'220',7,'223'),
                                                        (null, 2,'221',1,'223'),
                                                        (null, 2,'222',7,'223'),
                                                        (null, 1,'020',10,'006'),
                                                        (null, 1,'022',10,'006'),
                                                        (null, 1,'023',10,'006'),
                                                        (null, 1,'026',10,'006'),
                                                        (null, 2,'67',4,'217'),
                                                        (null, 2,'68',4,'217'),
                                                        (null, 1,'209',10,'016'),
                                                        (null, 1,'027',3,'006'),
                                                        (null, 1,'027',10,'006'),
                                                        (null, 1,'13',10,'013'),
                                                        (null, 1,'002',1,'001'),
                                                        (null, 1,'003',1,'001'),
                                                        (null, 1,'004',1,'001'),
                                                        (null, 1,'005',1,'001'),
                                                        (null, 1,'009',1,'001');
                                                        
                                                   ";

        /// <summary>
        /// REPLACE writes ids 1 to 14 with fixed texts. The DELETE then removes any row above 14,
        /// and the AUTO_INCREMENT reset makes the next insert take 15, so after a run the table
        /// holds exactly these 14 rows. Opis splits the rows into two lists, 'i' and 'U', and
        /// Redosled orders each list: id 10 has Redosled 4 in the 'i' list and sorts after id 3.
        /// The collation is case-insensitive, so comparing Opis with 'u' or 'I' also matches.
        /// </summary>
        public static string cmdTipPrometa = @"-- SET foreign_key_checks = 0; 
REPLACE INTO norrevex_schema.TipPrometa (idTipPrometa, OpisPrometa, Opis, Redosled) VALUES
(1,'Promet dobara i usluga u Republici', 'i', 1),
(2,'Konačni računi za primljene avanse', 'i', 2),
(3,'Izvoz dobara i usluga iz Republike', 'i', 3),

(4,'Promet dobara i usluga u Republici', 'U', 1),
(5,'Uvoz dobara i usluga u Republiku', 'U', 2),

(6,'Dati avansi', 'U', 3),
(7,'Izuzimanja i krajnja potrošnja', 'U', 4),
(8,'Nabavka od poljoprivrednika', 'U', 5),
(9,'Uvoz bez carine', 'U', 6),

(10,'Sopstvena potrošnja i rashodi', 'i', 4),
(11,'Ispravke PDV osnovice', 'i', 5),
(12,'Zbirni promet', 'i', 6),
(13,'Obračuni za delimične isporuke', 'i', 7),
(14,'Izvoz dobara i usluga za Kosovo i Metohiju', 'i', 8)
;
-- SET foreign_key_checks = 1; 
DELETE FROM norrevex_schema.TipPrometa WHERE idTipPrometa > 14;
ALTER TABLE norrevex_schema.TipPrometa AUTO_INCREMENT = 15;";

        /// <summary>
        /// REPLACE rewrites ids 1 to 25. Unlike cmdTipPrometa there is no DELETE, so rows above 25
        /// survive a rerun. IdDokumenta is a separate number from the row id and skips some values:
        /// 3, 5, 12, 13 and 18 to 21 are not used. Some OpisIzZaglavlje codes differ only by letter
        /// case, such as 'E' and 'e', 'L' and 'l', or 'Z' and 'z'. Under the table's
        /// utf8_unicode_ci collation a plain = comparison treats each pair as equal, so telling
        /// them apart in SQL takes a binary comparison.
        /// </summary>
        public static string cmdTipoviDokumenata = @"-- SET foreign_key_checks = 0; 
REPLACE INTO norrevex_schema.TipoviDokumenata (idTipoviDokumenata, OpisIzZaglavlje, IdDokumenta, OpisDokumenta) VALUES
(1, 'P', 1, 'Pocetno stanje'),
(2, 'U', 2, 'Kalk.'),
      
(3, 'i', 4, 'Izlazna Faktura'),
 
(4, 'o', 6, 'Otpremnica'),
(5, 'a', 7, 'Primljeni avansi'),
(6, 'C', 8, 'Interna prijemnica'),
(7, 'v', 9, 'Interna otpremnica'),
(8, 'k', 10, 'Povracaj kupca'),
(9, 'D', 11, 'Povracaj dobavljacu'),
 
      
(10, 'S', 14, 'Visak'),
(11, 'l', 15, 'Rastur - Kalo - Lom'),
(12, 'N', 16, 'Nivelacija'),
(13, 'm', 17, 'Manjak'),

(14, 'f', 22, 'Fiskalni racun'),
(15, 'b', 23, 'Dati avansi')

,(16, 'E', 24, 'Porudzbenica')
,(17, 'e', 25, 'Virmani')
,(18, 'H', 26, 'Prijemnica')
,(19, 'j', 27, 'Finansijsko - Nalog blagajni - ISPLATITE')
,(20, 'L', 28, 'Likvidatura Ulazne fakture')
,(21, 'Q', 29, 'Finansijsko - Nalog blagajni - NAPLATITE')
,(22, 'r', 30, 'Predracun')
,(23, 'w', 31, 'Rashodi')
,(24, 'Z', 32, 'Uplata na racun')
,(25, 'z', 33, 'Isplata sa racuna')
;
-- SET foreign_key_checks = 1; 
";
    
        #endregion

        /// <summary>
        /// Returns the higher rate as text, chosen by business year. The result is "18" while
        /// Program.GodinaPoslovanja is not later than the year of the PDV_Novi_procenat_1 setting,
        /// and "20" once it is later. With the setting's date in year Y, business year Y still
        /// gives "18" and Y+1 gives "20". The whole year in which the date falls therefore uses the
        /// old value, whatever the day. The value is read from the settings on every get and is not
        /// cached.
        /// </summary>
        public static string _visi_procenat_po_godini
        {
            get
            {
                if (Program.GodinaPoslovanja <= Properties.Settings.Default.PDV_Novi_procenat_1.Year)
                    return "18";
                return "20";
            }
        }

        /// <summary>
        /// Makes the same choice by day, comparing Program.DatumKnjizenja with the setting's date.
        /// It gives "20" from that date on and "18" before it. Only the setting is cut to its date;
        /// Program.DatumKnjizenja is compared as it is. The setting's own day already gives "20".
        /// When the business year is the year of the setting, bookings from that day to the year's
        /// end get "20" here, but "18" from _visi_procenat_po_godini.
        /// </summary>
        public static string _visi_procenat_po_danu
        {
            get
            {
                if (Program.DatumKnjizenja >= Properties.Settings.Default.PDV_Novi_procenat_1.Date)
                    return "20";
                return "18";
            }
        }

        /// <summary>
        /// Runs the full build in a fixed order on the shared conn. First strNorrevex, then the
        /// seed scripts for BILANSI, kontniplan, BILANSIKONTA, TipPrometa and TipoviDokumenata,
        /// then the demo database when asked for. Each step is its own MySqlScript and nothing is
        /// rolled back. When a step throws, the steps before it stay applied and the rest are
        /// skipped. Returns true only when every step and the version write succeeded; failures are
        /// logged, not rethrown.
        /// </summary>
        public static bool NapraviBazuNorrevex(string ConnectionString)
        {
            // Starts true and is only ever cleared: by the catch, or by a failed version write in
            // finally.
            bool uspeh = true;
            conn = new MySqlConnection(ConnectionString);
            // A new connection is Closed, so it is always opened here. This happens before the
            // try, so a failure to open is thrown to the caller, and OsveziSkriptNoveBaze is then
            // never called.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // One try covers every step, so the first exception ends the whole sequence.
            try
            {
                // strNorrevex contains its own delimiter block, which MySqlScript handles, so the
                // routines can be created in the same run.
                new MySqlScript(conn, strNorrevex).Execute();
                // Each step writes an Information entry to the NorrevexLog event log only after it
                // succeeds. After a failure, the last entry shows which step was the last to
                // finish.
                ErrorLogger.WriteToEventLog("Kreirana je baza norrevex_schema   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // BILANSI is created inside strNorrevex, so its seeding has to come after that
                // script.
                new MySqlScript(conn, cmdNorrevexBilansi).Execute();
                ErrorLogger.WriteToEventLog("Dodati su bilansi   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // Relies on strNorrevex twice: that script creates kontniplan, and its USE
                // statement sets the database that the unqualified table name in
                // cmdNorrevexKontniPlan resolves to on this connection.
                new MySqlScript(conn, cmdNorrevexKontniPlan).Execute();
                ErrorLogger.WriteToEventLog("Dodat je kontni plan   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // Its insert uses literal values only, so it reads neither BILANSI nor kontniplan.
                // Rerunning this step alone gives the same table as a full run.
                new MySqlScript(conn, cmdNorrevexBilansiKonta).Execute();
                ErrorLogger.WriteToEventLog("Dodati su bilansi konta   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // After this step TipPrometa holds exactly the 14 seeded rows, whatever it held
                // before.
                new MySqlScript(conn, cmdTipPrometa).Execute();
                ErrorLogger.WriteToEventLog("Dodati su tipovi prometa   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // Rows above id 25 added earlier survive this step, since the script only replaces
                // ids 1 to 25.
                new MySqlScript(conn, cmdTipoviDokumenata).Execute();
                ErrorLogger.WriteToEventLog("Dodati su tipovi dokumenata   Vreme: " + DateTime.Now.ToString(), NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.Information, "NorrevexLog");

                // Program.podaciNovo.KreirajDemoBazu decides whether the demo database is built.
                // Its scripts run on the same connection after norrevex_schema is complete. A
                // failure here leaves the shared schema and its seed rows in place, but makes the
                // result false.
                if (Program.podaciNovo.KreirajDemoBazu)
                {
                    // Runs before the posting-scheme script, which depends on the database this
                    // one leaves current. The two scheme templates are then joined into one
                    // MySqlScript. Its statements run one by one, so an error in the second
                    // template comes after the first template's statements have already run.
                    new MySqlScript(conn, SkriptNoveIDemoBaze.cmdNapraviDemoBazu).Execute();
                    // The default posting schemes of the demo's warehouses, 1 wholesale and 2 retail,
                    // in the demo database the script left current.
                    new MySqlScript(conn, string.Format(SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_VP, string.Empty, 1)
                        + string.Format(SkriptNoveIDemoBaze.str_podrazumevane_seme_kontiranja_MP, string.Empty, 2)).Execute();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps ends up here. It is logged through ErrorLogger and
                // turned into a false result instead of being rethrown.
                uspeh = false;
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
            }
            finally
            {
                // Runs in finally, so the version row in nova_baza is written after a failed step
                // as well as after success, and the &= keeps an earlier false. If strNorrevex
                // failed before nova_baza existed, the check there throws, and
                // OsveziSkriptNoveBaze shows its error box and returns false. The connection is
                // still open here, so OsveziSkriptNoveBaze leaves it open and the close below runs
                // once.
                uspeh &= OsveziSkriptNoveBaze(conn);
                // Closes the connection opened above. The static conn field still refers to this
                // closed connection after the method returns.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }

            // True only if every script step ran and the version write in finally succeeded.
            return uspeh;
        }

        /// <summary>
        /// Writes ProveraStruktureBaze.TRENUTNA_VERZIJA into both version columns of nova_baza.
        /// </summary>
        public static bool OsveziSkriptNoveBaze(MySqlConnection conn)
        {
            return OsveziSkriptNoveBaze(conn, ProveraStruktureBaze.TRENUTNA_VERZIJA);
        }

        /// <summary>
        /// Makes nova_baza carry verzijaZaUpis in both Verzija and Verzija_norrevex_schema. It
        /// inserts a row when the table has none and updates otherwise. The caller's connection is
        /// opened if needed and handed back in the state it arrived in. Errors are shown to the
        /// user in a message box and logged, and the method then returns false instead of throwing.
        /// </summary>
        public static bool OsveziSkriptNoveBaze(MySqlConnection conn, string verzijaZaUpis)
        {
            bool uspeh = true;
            // Remembered so that finally closes the connection only when this method opened it. A
            // caller that passes an open connection, as NapraviBazuNorrevex does, gets it back
            // open.
            ConnectionState pocetnoStanje = conn.State;
            // The open happens before the try, so a failure to open goes to the caller rather than
            // to the error box below.
            if (conn.State != ConnectionState.Open)
                conn.Open();

            try
            {
                // ExecuteScalar gives the first column of the first row, or null when nova_baza
                // has no rows. A missing table throws instead and lands in the catch. A row whose
                // first column is NULL returns DBNull.Value, not null, and so takes the UPDATE
                // branch.
                MySqlCommand cmdProvera = new MySqlCommand("SELECT * FROM norrevex_schema.nova_baza", conn);
                MySqlCommand cmdUpis = new MySqlCommand("", conn);

                // The UPDATE has no WHERE clause, so if the table ever holds several rows, every
                // one of them gets the new version.
                if (cmdProvera.ExecuteScalar() == null)
                    cmdUpis.CommandText = "INSERT INTO norrevex_schema.nova_baza (verzija, Verzija_norrevex_schema) values(?verzija, ?verzija)";
                else
                    cmdUpis.CommandText = "UPDATE norrevex_schema.nova_baza SET Verzija=?Verzija, Verzija_norrevex_schema=?verzija";

                // One parameter value is used for both columns in either statement, so the two
                // version columns always end up equal.
                cmdUpis.Parameters.AddWithValue("?Verzija", verzijaZaUpis);
                // The affected-row count is not checked; a statement that runs without error
                // counts as success.
                cmdUpis.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                uspeh = false;
                // MessageBox.Show is modal, so the method waits here until the user closes the
                // box. Only then is the exception logged and false returned.
                MessageBox.Show("Došlo je do greške prilikom ubacivanja najnovijeg skripta nove baze:" + Environment.NewLine + ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(ex, NorrevexUtil.Program.ImeRadnogPrograma);
            }
            finally
            {
                // Closes only a connection this method opened itself. It checks the current state
                // too, so a connection that is already closed is not closed again.
                if (pocetnoStanje == ConnectionState.Closed && conn.State != ConnectionState.Closed)
                    conn.Close();
            }

            return uspeh;
        }

        /// <summary>
        /// Returns the routine scripts with their delimiter lines stripped and no wrapper; see the
        /// bool overload.
        /// </summary>
        public static string Svi_norrevex_schema_mysql_skriptovi()
        {
            return Svi_norrevex_schema_mysql_skriptovi(false);
        }

        /// <summary>
        /// Collects every stored routine script into one text. With sa_delimiter true the text is
        /// wrapped in one 'delimiter $$' ... 'delimiter ;' pair, the form strNorrevex appends for
        /// MySqlScript. With false the delimiter lines are removed, but each statement still ends
        /// in $$, so the caller must split on $$ or set that delimiter itself. Called while
        /// strNorrevex initializes, and static initializers run in textual order. Every field read
        /// here must be declared above strNorrevex; otherwise it is still null at that point, and
        /// AppendLine adds only a line break.
        /// </summary>
        public static string Svi_norrevex_schema_mysql_skriptovi(bool sa_delimiter)
        {
            StringBuilder sb = new StringBuilder();

            // The marker cannot be written as 'delimiter $$' yet, because the Replace calls below
            // strip every such line. It is renamed only after they have run.
            if (sa_delimiter)
                sb.AppendLine("Xdelimiter");

            // Lines are appended in creation order. The routines refer to each other only when
            // they run, as plate_ppp does with postoji_baza and demo_baza. MySQL does not check
            // those references when a routine is created, so this order does not need to follow
            // the calls.
            sb.AppendLine(strNorrevexSchema_postoji_baza);
            sb.AppendLine(strNorrevexSchema_demo_baza);
            sb.AppendLine(strNorrevexSchema_postoji_godina);
            // The function appended here reads fkir_fkpr_tip_operacije each time it is called, so
            // its result reflects the table after strNorrevex dropped and reseeded it. An empty
            // table makes group_concat return NULL, and the concat around it then returns NULL as
            // well.
            sb.AppendLine(strNorrevexSchema_FKIR_FKPR_tip_operacije_case);
            sb.AppendLine(strNorrevexSchema_lista_naziva_firmi);
            sb.AppendLine(strNorrevexSchema_poziv_na_broj_po_modelu_97);
            // In the procedure appended here, Grupa is 3 for tip 5, and for tip 6 when the worker
            // is a founder; every other row is in Grupa 2. Rows are grouped by Grupa, JMBG and
            // name. The same worker can therefore appear once in each group, and the output is
            // ordered by Grupa and then by idRadnici.
            sb.AppendLine(strNorrevexSchema_plate_ppp);
            sb.AppendLine(strNorrevexSchema_konobar_ukupan_promet);
            sb.AppendLine(strNorrevexSchema_konobar_zaduzenje_konobara);
            sb.AppendLine(strNorrevexSchema_konobar_zaglavlje_po_stolu);
            // In the procedure appended here, each zarade row is paired with every doprinosi row,
            // and @_sumirati picks the amount per contribution id. Id 5 takes Porez, scaled by
            // (100 - subsidy percent) / 100 when ZSP_ZSD is set. Porez 100 with 75 percent
            // therefore gives 25. Ids 8 and 11 count only for founders, and 9 and 10 only for
            // other workers. Rows whose summed Iznos is not above zero are dropped by HAVING in
            // each of the three parts.
            sb.AppendLine(strNorrevexSchema_plate_nalozi_za_prenos);
            sb.AppendLine(strNorrevexSchema_plate_m4);
            sb.AppendLine(strNorrevexSchema_plate_kartica_zarada_zaposlenih);
            sb.AppendLine(strNorrevexSchema_fk_knjizenja);
            sb.AppendLine(strNorrevexSchema_plate_nz_1);
            sb.AppendLine(strNorrevexSchema_normalizovan_TR);

            // Only the wrapped form keeps a delimiter declaration; the other branch leaves bare $$
            // terminators.
            if (sa_delimiter)
            {
                // Replace order matters. The per-script delimiter lines are removed first, and
                // only then is Xdelimiter renamed. Done the other way round, the rename would
                // create a 'delimiter $$' line that the next Replace deletes. 'Xdelimiter'
                // contains neither pattern, so it survives the first two calls unchanged.
                sb.Replace("delimiter ;", string.Empty).Replace("delimiter $$", string.Empty).Replace("Xdelimiter", "delimiter $$");
                // Sets the delimiter back to ; for anything that runs after this text in the same
                // script.
                sb.AppendLine("delimiter ;");
            }
            else
            {
                // Without the wrapper only the delimiter lines are removed. The $$ after each
                // DROP, CREATE and END stays in the text.
                sb.Replace("delimiter ;", string.Empty).Replace("delimiter $$", string.Empty);
            }

            return sb.ToString();
        }

    }
}
