/*
 * Builds MySQL script text for the program in two ways. The first is a complete script that
 * recreates a demo database named from datum's year, runs strNovaBaza inside it, fills it with
 * sample warehouses, partners, goods, documents and line items, and registers it in
 * `norrevex_schema`.baze. The second joins the scripts held in _listaZaMySqlScript into one text,
 * then either puts a database name into their {0} placeholders or strips the `{0}`. qualifiers.
 * Both build the text anew on each call, so the result follows the current values of datum and the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

namespace RMPCSharpMySql
{
    internal partial class SkriptNoveIDemoBaze
    {
        #region Public properties

        /// <summary>
        /// Every read interpolates the script again, so two reads on either side of a change to
        /// datum give different database names and dates. The last INSERT adds a row to
        /// `norrevex_schema`.baze under the same name, with ProveraStruktureBaze.TRENUTNA_VERZIJA
        /// as its version, so this script must run where that schema exists.
        /// </summary>
        public static string cmdNapraviDemoBazu
        {
            // strNovaBaza is placed right after USE, so its statements run inside the freshly
            // created database before any of the sample INSERTs that depend on them.
            get
            {
                // The database name, the sample dates and the registry row all come from datum.
                // For example, if datum falls in 2024 this builds demo_norrevex_robno2024 and
                // drops any earlier copy of it first. Documents 4 to 7 use datum plus or minus one
                // day, so the sample data covers three days around it.
                return $@"

DROP DATABASE IF EXISTS `demo_norrevex_robno{ datum.ToString("yyyy")}`;

CREATE DATABASE demo_norrevex_robno{datum.ToString("yyyy")} DEFAULT CHARSET=utf8 DEFAULT COLLATE=utf8_unicode_ci;

USE demo_norrevex_robno{datum.ToString("yyyy")};

{ strNovaBaza }


INSERT INTO `magacin` VALUES
(1,'Veleprodaja','','',1,'', date('{ datum.ToString("yyyy-MM-dd")}'), 123.45),
(2,'Maloprodaja','','',2,'', date('{ datum.ToString("yyyy-MM-dd")}'), 32.00);


INSERT INTO `poslovnipartner` (idPoslovniPartner, PIB_JMBG, MaticniBroj, Naziv, Adresa, VrednostKapitala, Kupac, Dobavljac, Prikazi, ObveznikPDV, Sediste, OvlascenaOsoba, Telefon, Fax, Mail, WebAdresa, Poljoprivrednik, OdobrenRabat, Zaduzenje, Razduzenje)
VALUES (5,'1234567890','22222222','Poslovni Partner','Primerna ulica 1','132132.00',1,1,1,1,'2100 Novi Sad','','','','','',0,0,0,0),
                                     (6,'0102955806543',NULL,'Fizicko Lice','Petra Petrovica Njegosa 1, Nis','1000000.00',NULL,1,1,1,'','','','','','',0,0,0,0);

INSERT INTO `roba` (idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj)
VALUES (1,1,2,'1234567898901','Demo roba','0.000','50.00',0,1,0.00,'X1',1,4,''),
                          (2,2,1,NULL,'Druga demo roba','-4.000','10.00',0,1,0.00,'X2',1,4,''),
                          (3,3,3,'46546545','Demo usluga','6.000','1000.00',1,1,0.00,'X3',1,4,'');

INSERT INTO `roba` (idRoba, idPDV, idJedinicaMere, SifraRobe, NazivRobe, KolicinaNaZalihi, ProdajnaCena, Usluga, Magacin, MaloprodajnaCena, StaraSifra, idTipRobe, idPoslovniPartner, KataloskiBroj)
VALUES (4,3,1,'','Maloprodajna roba','0.000','100.00',0,2,120.00,'M1',1,4,''),
                          (5,2,2,'','Druga maloprodajna roba','0.000','50.00',0,2,55.00,'M2',1,4,'');

INSERT INTO `tekuciracun` (idTekuciRacun, idPoslovniPartner, BrojTekucegRacuna, AktivniTekuciRacun)
VALUES (1,3,'454-45646-4656',1),(2,4,'123-45678-9012',1);

INSERT INTO `zaglavlje` (idZaglavlje, idPoslovniPartner, DatumDokumenta, DatumKnjizenja, DatumPrometaDobara, BrojDokumenta, BrojKalkulacijeFakture, Opis, PDV, Iznos, Kepu, SaRabatom, OsnovZaFakturisanje, NapomenaDole, NapomenaGore, NapomenaPDV, UplataNaRacun, DatumValute, Status, idMagacin, idMagacin2, idObracunskeJedinice, idKorisnik)
VALUES (1,5,'{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','','1','i',0,'0.00',2,'5025.00','otpremnica 123/{datum.ToString("yyyy")}','','','nema','0.00','{datum.ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (2,6,'{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','','1','U',0,'3260.00',3,'0.00',NULL,NULL,NULL,NULL,'0.00','{datum.ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (3,5,'{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','','2','U',0,'2000.00',4,'0.00',NULL,NULL,NULL,NULL,'0.00','{datum.ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (4,1,'{datum.AddDays(1).ToString("yyyy-MM-dd")}',NULL,NULL,'1','1','P',NULL,'450.00',1,'0.00',NULL,NULL,NULL,NULL,NULL,'{datum.ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (5,6,'{datum.AddDays(-1).ToString("yyyy-MM-dd")}','{datum.AddDays(-1).ToString("yyyy-MM-dd")}','{datum.AddDays(-1).ToString("yyyy-MM-dd")}','','2','i',0,'0.00',5,'0.00','po dogovoru','','','nema','0.00','{datum.AddDays(-1).ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (6,5,'{datum.AddDays(-1).ToString("yyyy-MM-dd")}','{datum.AddDays(-1).ToString("yyyy-MM-dd")}',NULL,'','1','Z',0,'0.00',6,'0.00',NULL,NULL,NULL,NULL,'1000.00','{datum.AddDays(-1).ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (7,6,'{datum.AddDays(-1).ToString("yyyy-MM-dd")}','{datum.AddDays(-1).ToString("yyyy-MM-dd")}',NULL,'','1','z',0,'0.00',7,'5500.00',NULL,NULL,NULL,NULL,'0.00','{datum.AddDays(-1).ToString("yyyy-MM-dd")}',1,1,1,1,1),
                               (8,2,'{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}','{datum.ToString("yyyy-MM-dd")}',NULL,'1','N',0,'-225.00',0,'0.00',NULL,NULL,NULL,NULL,'0.00','{datum.ToString("yyyy-MM-dd")}',1,1,1,1,1);

INSERT INTO `stavke` (idStavke, idZaglavlje, idRoba, idRoba2, Kolicina, NabavnaCena, ProdajnaCena, ZavisniTroskovi, CenaSaRabatom, ProdajnaVrednost, IznosPDV, ProdajnaVrednostBezPDV)
VALUES (1,1,1,1,'45.000','40.00','45.00','0.00','40.00','2025.00','0.00','2025.00'),
                            (2,1,2,2,'50.000','35.00','40.00','0.00','30.00','2000.00','160.00','2160.00'),
                            (3,1,3,3,'1.000','900.00','1000.00','0.00','1000.00','1000.00','180.00','1180.00'),
                            (4,2,1,1,'45.000','20.00','50.00','0.00','0.00','2250.00','0.00','2250.00'),
                            (5,2,3,3,'1.000','0.00','1000.00','0.00','0.00','1000.00','180.00','1180.00'),
                            (6,3,3,3,'2.000','500.00','1000.00','0.00','0.00','2000.00','360.00','2360.00'),
                            (7,4,2,2,'45.000','10.00','10.00','0.00','0.00','450.00','36.00','486.00'),
                            (8,2,2,2,'1.000','20.00','10.00','0.00','0.00','10.00','0.80','10.80'),
                            (9,5,3,3,'1.000',NULL,'1000.00',NULL,'1000.00','1000.00','180.00','1180.00'),
                            (10,8,1,1,'45.000','50.00','45.00','0.00','0.00','2025.00','0.00','2025.00');


INSERT INTO `norrevex_schema`.baze (idBaza, NazivBaze, NazivFirme, Slika, Adresa, Sediste, PIB_JMBG, MaticniBroj, SifraPoreskogObveznika, SifraDelatnosti, BrojZiroRacuna, Vidljiva, PDV, idOpstine, GodinaPoslovanja, Verzija)
VALUES (null,'demo_norrevex_robno{datum.ToString("yyyy")}','Demo firma',null,'Primerna ulica 1','Novi Sad','123456789','',1345621,4651321,'1111-2222-3333-4444',1,1,1,'{datum.ToString("yyyy")}','{ProveraStruktureBaze.TRENUTNA_VERZIJA}');
";
            }
            // The setter does nothing, so an assigned value is discarded and the next read still
            // builds the script from datum.
            set
            {
            }
        }
        #endregion

        #region Lista za mySql skripte

        /// <summary>
        /// Hands out the backing dictionary itself rather than a copy, so entries a caller adds or
        /// removes change what both Svi_mysql_skriptovi_po_firmama overloads return.
        /// </summary>
        public static Dictionary<string, string> ListaZaMySqlScript
        {
            get { return _listaZaMySqlScript; }
        }
        #endregion

        #region Public static functions

        /// <summary>
        /// Gives every script value in the dictionary as one text, with each followed by a line
        /// break. An empty dictionary gives an empty string.
        /// </summary>
        public static string Svi_mysql_skriptovi_po_firmama()
        {
            StringBuilder sb = new StringBuilder();
            // Keys are ignored, and the scripts come out in the dictionary's enumeration order.
            foreach (var skript in _listaZaMySqlScript)
            {
                sb.AppendLine(skript.Value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// baza.Trim() is called before any check, so a null baza throws here. A name made only of
        /// spaces counts as blank, but a name that is not blank is passed to string.Format as
        /// given, without trimming.
        /// </summary>
        public static string Svi_mysql_skriptovi_po_firmama(string baza)
        {
            // string.Format fills every {0} in the joined text. Any other single brace in the
            // scripts must be doubled, or Format throws FormatException. For example, with baza
            // "firma2024", "`{0}`.roba" becomes "`firma2024`.roba".
            if (!string.IsNullOrEmpty(baza.Trim()))
                return string.Format(Svi_mysql_skriptovi_po_firmama(), baza);

            // Without a name, only the exact text "`{0}`." is removed, so "`{0}`.roba" becomes
            // "roba" and falls to the current database. A {0} written any other way stays in the
            // output unchanged.
            return Svi_mysql_skriptovi_po_firmama().Replace("`{0}`.", string.Empty);
        }
        #endregion
    }
}
