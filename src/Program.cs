/*
 * Holds the application's global state and its startup. Main fills the program-type,
 * warehouse-type and document-type tables, fixes the culture to en-US and runs the main form;
 * after that the rest of the program reads and writes the static fields here. The licence lookup
 * in IzvuciTipPrograma and the settings dialog in PrikaziPodesavanja overwrite these fields, and
 * PromeniTipPrograma depends on the TipoviPrograma table filled at startup. Several members build
 * MySQL text without running it: stock quantity expressions per item and warehouse, and a partner
 * balance expression, which default to the warehouse in SifraMagacina. The Bezbedan helpers
 * convert loosely typed values to a target type, with a fallback default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceProcess;
using RMPCSharpMySql.NorrevexUtil;
using RMPCSharpMySql.NorrevexUtil.Podesavanja;
using MySql.Data.MySqlClient;
using System.IO;

using System.Diagnostics;
using System.Threading;

namespace RMPCSharpMySql
{
    internal static class Program
    {
        public static System.Drawing.Color BojaSintetickihKonta;
        public static System.Drawing.Color BojaPovezanihRacuna;
        public static int DuzinaAnalitikePoslovnihPartnera;
        /// <summary>
        /// Main creates this first; from then on the Firma setter copies the company name into it.
        /// </summary>
        public static Podesavanja_programa podaciNovo;

        private static bool PDVobveznik = true;
        public static bool PDVObveznik
        {
            get
            {
                return PDVobveznik;
            }
            set
            {
                PDVobveznik = value;
            }
        }

        /// <summary>
        /// Builds, without running it, the UPDATE that recalculates stored stock for every item of
        /// the given warehouse.
        /// </summary>
        public static string kolicinaNaZalihamaUpdate(uint idMagacin)
        {
            return kolicinaNaZalihamaUpdate(idMagacin, string.Empty);
        }

        /// <summary>
        /// Chooses between two formulas. When the Repromaterijal module check passes, stock is the
        /// signed sum of posted P, U and i rows only. Otherwise it reuses
        /// kolicinaNaZalihamaInicijalno with the posted-input condition and no date filter. A
        /// non-empty idovi_robe is appended as written inside an IN list. For example "5,7" gives
        /// "... WHERE Magacin = 1 and idRoba in (5,7)". Null or empty updates every item of the
        /// warehouse.
        /// </summary>
        public static string kolicinaNaZalihamaUpdate(uint idMagacin, string idovi_robe)
        {
            string q = string.Empty;
            if (DaLijeModul.Repromaterijal())
            {
                // P and U rows add their quantity and i rows subtract it. Goods whose idTipRobe is
                // 4 get the sign flipped; a missing type counts as 8 here, so it is not flipped.
                // Items with no matching rows get 0 through IFNULL.
                q = string.Format(@"UPDATE roba SET KolicinaNaZalihi = IF(coalesce(roba.idTipRobe, 8) = 4, -1, 1) * 
                                                          ( IFNULL((SELECT SUM(if(Opis in ('P', 'U'), 1.000, -1.000) * coalesce(Kolicina, 0.000)) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis in ('P', 'U', 'i') AND roba.idRoba = stavke.idRoba AND Status=1 AND idMagacin={0}  GROUP BY idRoba), 0) 
                                                          ) WHERE Magacin = {0}", idMagacin);
            }
            else
            {
                // The roba table is aliased r because the shared template refers to r.idRoba. The
                // third format argument is null, so the template's {2} slot becomes empty and no
                // date limit applies.
                q = string.Format("update roba r set KolicinaNaZalihi = " + kolicinaNaZalihamaInicijalno + " WHERE Magacin = {0}", idMagacin, UslovUlazRasknjizenji, null);
            }

            // This runs after either branch, so it narrows the WHERE of whichever statement was
            // built.
            if (!string.IsNullOrEmpty(idovi_robe))
            { 
                q += string.Format(" and idRoba in ({0})",idovi_robe);
            }

            return q;
        }
        /// <summary>
        /// Same as the one-argument overload, for the warehouse currently in SifraMagacina.
        /// </summary>
        public static string KolicinaNaZalihamaUpdate
        {
            get
            {
                return kolicinaNaZalihamaUpdate(SifraMagacina);
            }
        }

        /// <summary>
        /// Nine fragments make one scalar balance expression of eight COALESCE subqueries once the
        /// warehouse number and partner condition are placed between each pair. Each subquery falls
        /// back to 0 when the partner has no rows in its table.
        /// </summary>
        const string SaldoPoslovnogPartnera1 = @"COALESCE((SELECT Razduzenje - Zaduzenje
                  FROM PoslovniPartner pZaSaldo
                  WHERE ";
        /// <summary>
        /// Each following fragment first closes the previous subquery with its GROUP BY. It then
        /// opens the next subquery, ending in "pZaSaldo.idMagacin = ", so the warehouse number
        /// concatenated after it completes that comparison.
        /// </summary>
        const string SaldoPoslovnogPartnera2 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    + COALESCE((SELECT SUM(IF(Opis IN ('Z', 'z'), COALESCE(UplataNaRacun, 0) - COALESCE(SaRabatom, 0), 0))
                  FROM zaglavlje pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera3 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    + COALESCE((SELECT SUM(IF(Opis IN ('U', 'D', 'H', 'a'), IF(COALESCE(SaRabatom, 0) = 0, Iznos, SaRabatom), 0))
                  FROM zaglavlje pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera4 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    + COALESCE((SELECT SUM(IF(UkupnaNaknada = 0, NisuObvezniciPDV + OslobodjeneNabavke, UkupnaNaknada))
                  FROM KPR pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera5 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    + COALESCE((SELECT SUM(SvegaPrihoda)
                  FROM Prihodi pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";
       const string SaldoPoslovnogPartnera6 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)


    - COALESCE((SELECT SUM(IF(Opis IN ('i', 'f', 'o', 'k', 'b'), IF(COALESCE(SaRabatom, 0) <> 0, SaRabatom, Iznos), 0))
                  FROM zaglavlje pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera7 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    - COALESCE((SELECT SUM(Rashodi + PrethodniPDV + PrethodniPDVNeOdbiti)
                  FROM Rashodi pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera8 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)

    - COALESCE((SELECT SUM(UkupnaNaknada)
                  FROM KIR pZaSaldo
                  WHERE pZaSaldo.idMagacin = ";

        const string SaldoPoslovnogPartnera9 = @"
                  GROUP BY pZaSaldo.idPoslovniPartner), 0)
";
        /// <summary>
        /// The balance is built as: (Razduzenje − Zaduzenje of the partner row) + Z/z payments net
        /// of SaRabatom + U, D, H and a documents + KPR amounts + Prihodi − i, f, o, k and b
        /// documents − Rashodi including both prior-VAT columns − KIR UkupnaNaknada.
        /// </summary>
        private static string SaldoPoslovnogPartneraInicijalno(string PoslovniPartner, uint idMagacin)
        {
            // For documents, SaRabatom is used when nonzero and Iznos otherwise. In KPR, an
            // UkupnaNaknada of 0 is replaced by NisuObvezniciPDV + OslobodjeneNabavke. In the
            // first subquery the warehouse number stands alone right after WHERE. A nonzero
            // warehouse therefore lets that condition through, and 0 makes that term 0.
            return SaldoPoslovnogPartnera1 + idMagacin + PoslovniPartner + SaldoPoslovnogPartnera2 + 
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera3 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera4 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera5 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera6 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera7 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera8 +
                idMagacin + PoslovniPartner + SaldoPoslovnogPartnera9;
        }

        public static string SaldoPoslovnogPartnera(object idPoslovniPartner)
        {
            // Uses the current warehouse, SifraMagacina.
            return SaldoPoslovnogPartnera(idPoslovniPartner, SifraMagacina);
        }
        public static string SaldoPoslovnogPartnera(object idPoslovniPartner, uint idMagacin)
        {
            // The partner id is formatted straight into SQL text, so it can be a literal id or a
            // column expression of the outer query. For example, 12 puts "AND
            // pZaSaldo.idPoslovniPartner = 12" into each of the eight subqueries.
            return SaldoPoslovnogPartneraInicijalno(string.Format(" AND pZaSaldo.idPoslovniPartner = {0}", idPoslovniPartner),idMagacin);
        }

        /// <summary>
        /// Format template for one item's stock, correlated to an outer roba row aliased r. {0} is
        /// the warehouse. {1} is the input-document condition and is used by the first subquery
        /// only. {2} is an optional extra condition such as a date limit. Goods with idTipRobe 4
        /// have the whole result negated; a missing type counts as 1. BINARY makes the 'H' and 'l'
        /// comparisons case-sensitive.
        /// </summary>
        const string kolicinaNaZalihamaInicijalno = @"IF(coalesce(r.idTipRobe, 1) = 4, -1, 1) *  
    (COALESCE((SELECT SUM(IF(BINARY Opis <> 'H' OR COALESCE(stavke.idZaglavlje2, 0) = 0,Kolicina,0))
              FROM stavke
              JOIN zaglavlje USING(idZaglavlje)
              WHERE idMagacin={0}{1}{2}
              GROUP BY r.idRoba), 0)

    -COALESCE((SELECT SUM(Kolicina)
              FROM stavke
              JOIN zaglavlje USING(idZaglavlje)
              WHERE (binary Opis = 'l' or Opis IN ('m','i','f','D','v') OR (Opis='o' AND COALESCE(stavke.ZavisniTroskovi,0)=0.00)) AND r.idRoba = stavke.idRoba AND (Status=1 OR (Opis='o' AND COALESCE(stavke.ZavisniTroskovi,0)=0.00)) AND idMagacin={0}{2}
              GROUP BY r.idRoba), 0)

    - COALESCE((SELECT SUM(Kolicina)
               FROM stavke
               JOIN zaglavlje USING(idZaglavlje)
               WHERE r.idRoba = stavke.idRoba2 AND Status=1 AND (Opis='C' AND idMagacin<>{0} AND idMagacin2={0}){2}
               GROUP BY r.idRoba), 0)

    - COALESCE((SELECT SUM(Kolicina)
              FROM KasaStavke s
              WHERE s.Status = 1 AND s.idZaglavlje = 0 AND s.idRoba = r.idRoba AND s.idMagacin = {0}
              GROUP BY r.idRoba), 0)

    + COALESCE((SELECT SUM(Kolicina)
               FROM stavke
               JOIN zaglavlje USING(idZaglavlje)
               WHERE !roba_postoji_sastojci(r.idRoba) and r.idRoba = stavke.idRoba2 AND Status=1 AND (Opis='v' AND idMagacin<>{0} AND idMagacin2={0}){2}
               GROUP BY r.idRoba), 0)

    + COALESCE((SELECT SUM(s.Kolicina)
               FROM stavke s
               JOIN zaglavlje z on z.idZaglavlje = s.idZaglavlje
               join kreirani_dokumenti kd on !kd.Obrisan and kd.Tabela_1 = 'zaglavlje' and kd.Tabela_2 = 'zaglavlje' and kd.ID_1 = z.idZaglavlje
               join zaglavlje z2 on z2.idZaglavlje = kd.ID_2  and z2.Opis = 'v' and z2.Status=1 and z2.idMagacin2 = {0}
               WHERE roba_postoji_sastojci(r.idRoba) and r.idRoba = s.idRoba AND z.Status=1 AND z.Opis='i' AND z.idMagacin={0}
               GROUP BY r.idRoba), 0)
)";
        /// <summary>
        /// Puts the condition DATE(DatumDokumenta) &lt;= the given day, formatted yyyy-MM-dd, into
        /// the {2} slot. That limits the first three subqueries and the internal-dispatch inflow
        /// for items without ingredients. It does not limit the unattached cash register rows or
        /// the ingredient-linked i documents, whose subqueries have no {2}.
        /// </summary>
        public static string KolicinaNaZalihamaNaDan(DateTime datum)
        {
            string q = string.Empty;

            string uslovUlaz, uslovIzlaz;
            // DATE() drops the time of day, so documents from any hour of the chosen day are
            // included.
            uslovUlaz = uslovIzlaz = string.Format(" AND DATE(DatumDokumenta) <= '{0}'", datum.ToString("yyyy-MM-dd"));
            q = string.Format(kolicinaNaZalihamaInicijalno, SifraMagacina, UslovUlazRasknjizenji, uslovUlaz, uslovIzlaz);

            return q;
        }
        /// <summary>
        /// Stock now in SifraMagacina = posted inputs S, P, U, k, C, H (an H row counts only when
        /// idZaglavlje2 is 0 or null) − posted outputs l, m, i, f, D, v − o rows without dependent
        /// costs, even unposted ones − posted C documents of another warehouse whose idMagacin2 is
        /// this one, via idRoba2 − posted cash register rows not yet on a document + posted v
        /// transfers into this warehouse for items without ingredients + for items with
        /// ingredients, posted i rows here linked through kreirani_dokumenti to a posted v into
        /// this warehouse.
        /// </summary>
        public static string KolicinaNaZalihama
        {
            get
            {
                return string.Format(kolicinaNaZalihamaInicijalno, SifraMagacina, UslovUlazRasknjizenji, null);
            }
        }

        /// <summary>
        /// Fills {1}: posted (Status=1) rows of input documents that match the outer item. It
        /// begins with AND so it can follow idMagacin={0} directly.
        /// </summary>
        private static string UslovUlazRasknjizenji = " AND Opis IN ('S','P','U','k','C','H') AND r.idRoba = stavke.idRoba AND Status=1";
        /// <summary>
        /// This variant also counts 'U' documents that are not posted, since their Status is not
        /// checked.
        /// </summary>
        private static string UslovUlazRasknjizenjiINerasknjizeneKalkulacije = " AND Opis IN ('S','P','U','k','C','H') AND r.idRoba = stavke.idRoba AND (Status=1 OR Opis = 'U')";

        /// <summary>
        /// Stock for SifraMagacina with the variant condition above in place of
        /// UslovUlazRasknjizenji; every other term is unchanged.
        /// </summary>
        public static string KolicinaNaZalihamaINerasknjizeneKalkulacije
        {
            get
            {
                return string.Format(kolicinaNaZalihamaInicijalno, SifraMagacina, UslovUlazRasknjizenjiINerasknjizeneKalkulacije, null);
            }
        }


        public static string Server = string.Empty;
        public static string Korisnik = string.Empty;
        public static string MySQL_korisnik = "<db-user>";
        public static string MySQL_sifra = "<db-password>";
        public static string PodaciOperatera = string.Empty;
        public static uint idKorisnik = 0;
        public static uint idFirmaIzBazeNorrevexSchema = 0;
        public static bool FirmaJeU_PDVu = true;
        public static uint KontniPlan = 0;
        public static string Sifra = string.Empty;
        public static string Baza = string.Empty;
        private static string _Firma = string.Empty;
        /// <summary>
        /// The setter mirrors the value into podaciNovo once Main has created it. A value set
        /// before that is kept only here.
        /// </summary>
        public static string Firma
        {
            get {
                return _Firma;
            }
            set
            {
                _Firma = value;
                if (podaciNovo != null)
                {
                    podaciNovo.Firma = _Firma;
                }
            }
        }
        
        /// <summary>
        /// Set to the current year when the class is first used.
        /// </summary>
        public static int GodinaPoslovanja = DateTime.Now.Year;
        public static string ConnectionString = string.Empty;
        public static MySqlConnectionStringBuilder connStrBld = new MySqlConnectionStringBuilder();
        /// <summary>
        /// Key into TipoviPrograma for the running program; changed through PromeniTipPrograma.
        /// </summary>
        public static ulong TipPrograma = 0;
        public static long TipSifriranja = 0;
        public static System.Drawing.Color BojaZakljucanihFaktura;
        public static System.Drawing.Color BojaOtkljucanihFaktura;
        public static string ImeRadnogPrograma = "RMP";
        public static string NaslovFormePrviDeo = "Norrevex RMP system ";
        public static System.Drawing.Color BojaKontaSaKnjizenjem;
        /// <summary>
        /// Default warehouse for every query builder overload that takes no warehouse argument.
        /// </summary>
        public static uint SifraMagacina = 1;
        public static System.Drawing.Color BojaPredracuna;
        public static RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe.FirmeDataTable TabelaPodatkeFirme = new RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampe.FirmeDataTable();
        public static DateTime DatumKnjizenja;
        public static NabavneCene TipNabavnihCena;

        public static string GodinaCopyrighta
        {
            get{ return godinaCopyrighta; }
        }
        public static string NorrevexCopyrightUDvaReda
        {
            // {0:yyyy} is applied to a string, and strings ignore format specifiers, so
            // godinaCopyrighta appears exactly as written. {1} inserts the line break that the
            // one-line property below removes.
            get{ return string.Format(@"Copyright © 1990-{0:yyyy} 'Norrevex' doo Novi Sad. {1}All rights reserved. - {2}", GodinaCopyrighta, "\r\n", URLDramina); }
        }
        public static string NorrevexCopyright
        {
            get{ return NorrevexCopyrightUDvaReda.Replace("\r\n",string.Empty); }
        }

        public static bool StampatiDatumStampeFuter = false;
        public static bool StampatiOperateraNaFakturi = false;
        public static string ImeMagacina = "Novi Sad";
        public static ModulRMP TipMagacina;
        public static string MestoMagacina;
        public static string AdresaMagacina;
        public static ProdajneCeneKolicine ReagovanjaNaPromeneProdajneCene;
        public static ProdajneCeneKolicine ReagovanjaNaPromeneProdajneCeneUsluga;
        public static ProdajneCeneKolicine ReagovanjaNaPromeneKolicine;
        public static double koeficijentZaPretvaranjePixelaUMil = 0.7227;
        /// <summary>
        /// Keyed by program type number. Filled once by DodajPodatkeOProgramima and read by
        /// PromeniTipPrograma and DaLiMozeModul.
        /// </summary>
        public static Dictionary<ulong, PodaciPrograma> TipoviPrograma = new Dictionary<ulong, PodaciPrograma>();
        /// <summary>
        /// Keyed by module. DaLiMozeModul reads Opis from here for each module that a program type
        /// allows.
        /// </summary>
        public static Dictionary<ModulRMP, PodaciTipaMagacina> TipoviMagacina = new Dictionary<ModulRMP, PodaciTipaMagacina>();

        /// <summary>
        /// Maps a document letter to a numbered label and is built in Main. Keys are case-sensitive
        /// chars, so 'Z' and 'z', and 'L' and 'l', are different keys.
        /// </summary>
        public static Dictionary<char, PodaciTipaDokumenta> TabelaTipovaDokumenata;

        public static string TextZaRasknjizavanje = "Rasknjiži";
        public static string TextZaOtkljucavanje = "Otključaj";
        public static string KontaktEMailDramina = "info@norrevex.example";
        public static string EventLogEMailDramina = "eventlog@norrevex.example";
        public static string LicenciranjeEMailDramina = "licenciranje@norrevex.example";
        public static string URLDramina = "norrevex.example";
        public static string godinaCopyrighta = "2016";

        /// <summary>
        /// The type must already be a key of TipoviPrograma. Otherwise the indexer throws
        /// KeyNotFoundException after TipPrograma has already been changed, leaving the title
        /// prefix from the previous type.
        /// </summary>
        public static void PromeniTipPrograma(ulong TipPrograma)
        {
            // Qualified with the class name because the parameter hides the static field.
            Program.TipPrograma = TipPrograma;
            NaslovFormePrviDeo = TipoviPrograma[TipPrograma].NazivForme;
        }

        /// <summary>
        /// Reopens the same dialog for as long as it returns Retry. Only an OK result copies its
        /// date back; any other result leaves DatumKnjizenja as it was.
        /// </summary>
        public static void PromeniDatumKnjizenja()
        {
            PromenaDatumaKnjizenja pdk = new PromenaDatumaKnjizenja(DatumKnjizenja, ImeRadnogPrograma);
            
            DialogResult rezPDK;

            do
            {
                rezPDK = pdk.ShowDialog();
            } while (rezPDK == DialogResult.Retry);

            if (rezPDK == DialogResult.OK)
            {
                DatumKnjizenja = pdk.DatumKnjizenja;
            }
        }

        /// <summary>
        /// Registers every program type with its modules. It must run only once, because
        /// Dictionary.Add throws ArgumentException on a key already present. The keys are not
        /// contiguous, so a type number without an entry fails later in PromeniTipPrograma.
        /// </summary>
        private static void DodajPodatkeOProgramima()
        {
            List<ModulRMP> mozda = null;
            ModulRMP[] svirmp = new ModulRMP[] { };
            // svirmp ends up holding every ModulRMP value except these four, in enum order, grown
            // by one slot per accepted value.
            mozda = new List<ModulRMP>() { ModulRMP.FIFO, ModulRMP.ProsecneNabavneCene, ModulRMP.OsnovnaSredstva, ModulRMP.Likvidatura };
            foreach (var item in Enum.GetValues(typeof(ModulRMP)))
            {
                if (!mozda.Contains((ModulRMP)item))
                {
                    Array.Resize<ModulRMP>(ref svirmp, svirmp.GetLength(0) + 1);
                    svirmp[svirmp.GetLength(0) - 1] = (ModulRMP)item;
                }
            }
            // Type 0 is also the fallback that IzvuciTipPrograma sets whenever no licence can be
            // read.
            TipoviPrograma.Add(0, new PodaciPrograma("Demo", "Demo verzija", "bljV-Aigj-ibkg-aS7K-jYiA-RZ6D-PCP7-lcQ6", "Demo programaaaaa", svirmp));
            TipoviPrograma.Add(2, new PodaciPrograma("RMPFinansijsko", "Norrevex finansijsko", "egeg-Alhe-hega-YZbU-MShE-7dAF-NADd-TDdJ", "RMP Finansijsko", ModulRMP.Finansijsko));
            // Type 8 gets the same module list as type 0. It is the type IzvuciTipPrograma picks
            // when a serial number's program ordinal is not 0.
            TipoviPrograma.Add(8, new PodaciPrograma("RMP", "Norrevex RMP system", "bljV-Aigj-ibkg-aS7K-jYiA-RZ6D-PCP7-lcQ6", "Robno magacinsko poslovanje", svirmp));
            TipoviPrograma.Add(9, new PodaciPrograma("Kasa", "Norrevex Kasa", "irol-Amqo-vire-QjMV-kHvI-InMG-WKRh-eFnV", "Kasa", ModulRMP.Kasa));
            TipoviPrograma.Add(10, new PodaciPrograma("RMPVeleprodaja", "Norrevex veleprodaja", "kfiS-Arfi-ckfb-TZWe-BacK-6h4L-LE8j-S6hD", "RMP Veleprodaja", ModulRMP.Veleprodaja));
            TipoviPrograma.Add(11, new PodaciPrograma("RMPMaloprodaja", "Norrevex maloprodaja", "hasb-Anas-mhal-dVRa-LMmH-1rEH-GOIg-NDrN", "RMP Maloprodaja", ModulRMP.Maloprodaja));
            TipoviPrograma.Add(12, new PodaciPrograma("RMPLDPU", "Norrevex list DPU", "mogU-Avrg-dmoZ-XdiM-9adM-Ff8P-XC9l-bCfH", "RMP list dnevnog prometa ugostitelja", ModulRMP.Ugostitelj));
            TipoviPrograma.Add(13, new PodaciPrograma("RMPVeleprodajaMaloprodaja", "Norrevex veleprodaja-maloprodaja ", "hahi-Amgh-phaa-mUXe-AMpH-1gNG-MDLg-NAgW", "RMP Maloprodaja - Veleprodaja", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja));
            TipoviPrograma.Add(14, new PodaciPrograma("RMPVPFK", "Norrevex veleprodaja-finansijsko", "fpqc-Agjq-wfph-pDgR-dOwE-VgJB-SJdB-pVXJ", "RMP Veleprodaja - Finansijsko", ModulRMP.Veleprodaja, ModulRMP.Finansijsko));
            TipoviPrograma.Add(15, new PodaciPrograma("RMPMPFK", "Norrevex maloprodaja-finansijsko", "hjkT-Akik-jhjc-SXRO-PLjG-PaBF-RDQD-jYRB", "RMP Maloprodaja - Finansijsko", ModulRMP.Maloprodaja, ModulRMP.Finansijsko));
            TipoviPrograma.Add(16, new PodaciPrograma("RMPVPMPFK", "Norrevex veleprodaja-maloprodaja-finansijsko", "nmkT-Aqok-hnmb-iNla-X7hM-SaCL-XDOJ-mYRC", "RMP Veleprodaja - Maloprodaja - Finansijsko", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Finansijsko));
            TipoviPrograma.Add(17, new PodaciPrograma("RMPMPKasa", "Norrevex maloprodaja-Kasa", "jkeV-Ahfe-rjkV-lEcK-RGrI-QUFC-O7YF-kXLF", "RMP Maloprodaja - Kasa", ModulRMP.Maloprodaja, ModulRMP.Kasa));
            TipoviPrograma.Add(18, new PodaciPrograma("RMPVPMPKasa", "Norrevex veleprodaja-maloprodaja-Kasa", "eioZ-Ahio-reif-qEfD-bSrD-OeKC-RHYA-idVK", "RMP Veleprodaja - Maloprodaja - Kasa", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Kasa));
            TipoviPrograma.Add(19, new PodaciPrograma("RMPMPFKKasa", "Norrevex maloprodaja-finansijsko-Kasa", "kfsW-Apks-kkfj-oMhM-fFkJ-LiIK-TLRG-fdZI", "RMP Maloprodaja - Finansijsko - Kasa", ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Kasa));
            TipoviPrograma.Add(20, new PodaciPrograma("RMPVPMPFKKasa", "Norrevex veleprodaja-maloprodaja-finansijsko-Kasa", "lskW-Ajrk-rlsb-pGo6-XBrK-YaJE-aDYH-s6RJ", "RMP Veleprodaja - Maloprodaja - Finansijsko - Kasa", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Kasa));
            TipoviPrograma.Add(21, new PodaciPrograma("RMPVPLDPU", "Norrevex veleprodaja-list DPU", "hsoO-Alxo-ehsh-aTl8-PKeG-YeCG-gHLD-sPVC", "RMP Veleprodaja - list dnevnog prometa ugostitelja", ModulRMP.Veleprodaja, ModulRMP.Ugostitelj));
            TipoviPrograma.Add(22, new PodaciPrograma("Konobar", "Konobar", "mrnM-Armn-nmrZ-USOR-K8nL-XdBM-VGUI-rfUB", "Konobar", ModulRMP.Konobar));
            TipoviPrograma.Add(23, new PodaciPrograma("KonobarUgostitelj", "Konobar - list DPU", "igrV-Aifr-tigh-OedL-iJtH-MhLD-OKaE-g7YL", "Konobar - list dnevnog prometa ugostitelja", ModulRMP.Ugostitelj, ModulRMP.Konobar));

            // plate
            TipoviPrograma.Add(24, new PodaciPrograma("Plate", "Plate", "kgmM-Akpm-bkgW-dkUJ-jFbK-7UPf-TMPW-ICWc", "Obračun zarada", ModulRMP.Plate));
            TipoviPrograma.Add(25, new PodaciPrograma("RMPFinansijskoPL", "Norrevex finansijsko - Plate", "eglL-Ajhl-jegg-TcIR-fSjE-7TPe-LLXQ-INVc", "RMP Finansijsko - Plate", ModulRMP.Finansijsko, ModulRMP.Plate));
            TipoviPrograma.Add(26, new PodaciPrograma("KasaPL", "Norrevex Kasa - Plate", "ivhP-Alth-rivc-YeUB-bHrI-MPUg-XHfU-XaRh", "Kasa - Plate", ModulRMP.Kasa, ModulRMP.Plate));
            TipoviPrograma.Add(27, new PodaciPrograma("RMPVPPL", "Norrevex veleprodaja - Plate", "iqhI-Amxh-ciqc-SfYD-bbcI-HPOh-bHQU-SFRb", "RMP Veleprodaja - Plate", ModulRMP.Veleprodaja, ModulRMP.Plate));
            TipoviPrograma.Add(28, new PodaciPrograma("RMPMPPL", "Norrevex maloprodaja - Plate", "eenL-Ahen-neei-WaFc-hSnE-5VSc-INbQ-GdXf", "RMP Maloprodaja - Plate", ModulRMP.Maloprodaja, ModulRMP.Plate));
            TipoviPrograma.Add(29, new PodaciPrograma("RMPLDPUPL", "Norrevex list DPU - Plate", "lgkB-Aihk-dlgf-NbIa-eCdL-7SJd-LKRX-IfUW", "RMP list dnevnog prometa ugostitelja - Plate", ModulRMP.Ugostitelj, ModulRMP.Plate));
            TipoviPrograma.Add(30, new PodaciPrograma("RMPVPMPPL", "Norrevex veleprodaja-maloprodaja - Plate", "lfj7-Ajcj-elfe-KcD7-dDeL-6RGe-GJSX-HSTT", "RMP Maloprodaja - Veleprodaja - Plate", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Plate));
            TipoviPrograma.Add(31, new PodaciPrograma("RMPVPFKPL", "Norrevex veleprodaja-finansijsko - Plate", "epkI-Ajpk-nepf-WcQD-eRnE-GSSe-TKbQ-RDUf", "RMP Veleprodaja - Finansijsko - Plate", ModulRMP.Veleprodaja, ModulRMP.Finansijsko, ModulRMP.Plate));
            TipoviPrograma.Add(32, new PodaciPrograma("RMPMPFKPL", "Norrevex maloprodaja-finansijsko - Plate", "penB-Axin-dpei-QqJ5-hadP-5VMs-MNRb-GFXZ", "RMP Maloprodaja - Finansijsko - Plate", ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Plate));
            TipoviPrograma.Add(33, new PodaciPrograma("RMPVPMPFKPL", "Norrevex veleprodaja-maloprodaja-finansijsko - Plate", "bksE-Ajgs-pbkn-UcHN-mYpB-BaQe-KSdN-MJcd", "RMP Veleprodaja - Maloprodaja - Finansijsko - Plate", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Plate));
            TipoviPrograma.Add(34, new PodaciPrograma("RMPMPKasaPL", "Norrevex maloprodaja-Kasa - Plate", "coo8-Aejo-lcoj-PXKJ-iVlC-FWLZ-NOZO-QRYY", "RMP Maloprodaja - Kasa - Plate", ModulRMP.Maloprodaja, ModulRMP.Kasa, ModulRMP.Plate));
            TipoviPrograma.Add(35, new PodaciPrograma("RMPVPMPKasaPL", "Norrevex veleprodaja-maloprodaja-Kasa - Plate", "mimH-Ascm-wmih-ZlD6-gAwM-9UVn-GMkY-KYWi", "RMP Veleprodaja - Maloprodaja - Kasa - Plate", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Kasa, ModulRMP.Plate));
            TipoviPrograma.Add(36, new PodaciPrograma("RMPMPFKKasaPL", "Norrevex maloprodaja-finansijsko-Kasa - Plate", "eqio-Ahrj-neqe-XaS7-dRnE-HRTc-VJbQ-SLTg", "RMP Maloprodaja - Finansijsko - Kasa - Plate", ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Kasa, ModulRMP.Plate));
            TipoviPrograma.Add(37, new PodaciPrograma("RMPVPMPFKKasaPL", "Norrevex veleprodaja-maloprodaja-finansijsko-Kasa - Plate", "bqlm-Acsm-lbqh-WVTR-gXlB-HUSX-WMZN-S8Wf", "RMP Veleprodaja - Maloprodaja - Finansijsko - Kasa - Plate", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Kasa, ModulRMP.Plate));
            TipoviPrograma.Add(38, new PodaciPrograma("RMPVPLDPUPL", "Norrevex veleprodaja-list DPU - Plate", "kqde-Aope-hkqZ-PhQb-YDhK-HMLj-TEVW-SWOY", "RMP Veleprodaja - list dnevnog prometa ugostitelja - Plate", ModulRMP.Veleprodaja, ModulRMP.Ugostitelj, ModulRMP.Plate));
            TipoviPrograma.Add(39, new PodaciPrograma("KonobarPL", "Konobar - Plate", "iwto-Anuu-tiwp-agVa-oGtI-NcWi-YUhU-YUej", "Konobar - Plate", ModulRMP.Konobar, ModulRMP.Plate));
            TipoviPrograma.Add(40, new PodaciPrograma("KonobarUgostiteljPL", "Konobar - list DPU - Plate", "ijhi-Anli-kijd-VgM6-cJkI-AQRi-PIYU-LCSe", "Konobar - list dnevnog prometa ugostitelja - Plate", ModulRMP.Ugostitelj, ModulRMP.Konobar, ModulRMP.Plate));
            TipoviPrograma.Add(41, new PodaciPrograma("RMPVPMPFKLDPU", "Norrevex veleprodaja-maloprodaja-finansijsko-ugostitelj", "iqgo-Annh-wiqT-fOJe-UHwI-HPYi-RHkU-SARl", "RMP Veleprodaja - Maloprodaja - Finansijsko - Ugostitelj", ModulRMP.Veleprodaja, ModulRMP.Maloprodaja, ModulRMP.Finansijsko, ModulRMP.Ugostitelj));

            TipoviPrograma.Add(42, new PodaciPrograma("Pausal", "Pausal", "llhk-Amli-qlle-LKd9-ACpl-aUbK-ZUel-g9AR", "Pausal", ModulRMP.Pausal));
        }

        /// <summary>
        /// Six modules are registered with true and four with false as the second argument. Each
        /// entry is described by its enum name, which is the text DaLiMozeModul compares against.
        /// </summary>
        private static void DodajPodatkeOTipovimaMagacina()
        {
            TipoviMagacina.Add(ModulRMP.Veleprodaja, new PodaciTipaMagacina(ModulRMP.Veleprodaja.ToString(), true));
            TipoviMagacina.Add(ModulRMP.Maloprodaja, new PodaciTipaMagacina(ModulRMP.Maloprodaja.ToString(), true));
            TipoviMagacina.Add(ModulRMP.Ugostitelj, new PodaciTipaMagacina(ModulRMP.Ugostitelj.ToString(), true));
            TipoviMagacina.Add(ModulRMP.Repromaterijal, new PodaciTipaMagacina(ModulRMP.Repromaterijal.ToString(), true));
            TipoviMagacina.Add(ModulRMP.Magacin, new PodaciTipaMagacina(ModulRMP.Magacin.ToString(), true));
            TipoviMagacina.Add(ModulRMP.Finansijsko, new PodaciTipaMagacina(ModulRMP.Finansijsko.ToString(), true));

            TipoviMagacina.Add(ModulRMP.Kasa, new PodaciTipaMagacina(ModulRMP.Kasa.ToString(), false));
            TipoviMagacina.Add(ModulRMP.Konobar, new PodaciTipaMagacina(ModulRMP.Konobar.ToString(), false));
            TipoviMagacina.Add(ModulRMP.Plate, new PodaciTipaMagacina(ModulRMP.Plate.ToString(), false));
            TipoviMagacina.Add(ModulRMP.Pausal, new PodaciTipaMagacina(ModulRMP.Pausal.ToString(), false));
        }

        public static DialogResult PrikaziPodesavanja()
        {
            // Opens the settings dialog without preselecting a page.
            return PrikaziPodesavanja(null);
        }

        /// <summary>
        /// When podesavanje is not empty, it selects a page, and only then are parametri handed
        /// over. After the dialog closes, whatever its result, the settings are copied back into
        /// the static fields through ref, so Cancel still refreshes them from the dialog. The form
        /// is disposed before returning.
        /// </summary>
        public static DialogResult PrikaziPodesavanja(string podesavanje,params object[] parametri)
        {
            DialogResult result = DialogResult.Cancel;
            PodesavanjaX PODESAVANJA = new PodesavanjaX(ConnectionString, Korisnik, ImeRadnogPrograma, TipPrograma);
            if (!string.IsNullOrEmpty(podesavanje))
            { 
                PODESAVANJA.IzaberiPodesavanje(podesavanje);
                PODESAVANJA.Parametri = parametri;
            }

            result = PODESAVANJA.ShowDialog();

            PODESAVANJA.PrenesiPodesavanjaRMP(ref BojaOtkljucanihFaktura, ref  BojaZakljucanihFaktura, ref BojaPredracuna, ref TipSifriranja, ref TipNabavnihCena, ref BojaKontaSaKnjizenjem
                , ref StampatiDatumStampeFuter, ref ReagovanjaNaPromeneProdajneCene, ref ReagovanjaNaPromeneProdajneCeneUsluga, ref ReagovanjaNaPromeneKolicine, ref DuzinaAnalitikePoslovnihPartnera);
            PODESAVANJA.Dispose();
            return result;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Must run before any window is created; WinForms throws InvalidOperationException
            // once one exists.
            Application.SetCompatibleTextRenderingDefault(false);
            // From here on, the Firma setter mirrors assignments into this object.
            podaciNovo = new Podesavanja_programa();
            // These tables are filled before the main form runs because PromeniTipPrograma,
            // DaLiMozeModul and readers of TabelaTipovaDokumenata index them directly and would
            // throw on a missing key.
            DodajPodatkeOProgramima();
            DodajPodatkeOTipovimaMagacina();
            DodajPodatkeOTipovimaDokumenataZaKontiranje();

            //Postavljanje regionalnog seperata na tacku gde je potrebno (kod unosa faktura vpc za maloprodaju)
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            // This also fixes how the Bezbedan helpers parse numbers, for example a period as the
            // decimal separator.
            Application.CurrentCulture = ci;
            
            Application.EnableVisualStyles();
            // Unhandled exceptions on the UI thread go to the handler below and are only logged,
            // so the program keeps running and the user sees no message.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            try
            {
                // args is passed to the main form unchanged. An exception that escapes, such as
                // one from the form's constructor, reaches the catch below; the program ends after
                // the message.
                Application.Run(new GlavnaForma(args));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Došlo je do greške prilikom pokretanja programa." + Environment.NewLine + ex.Message, "Greška",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Writes only the exception message, not the stack trace, to the event log as
            // FailureAudit. It uses the program name from the utility library's Program class, not
            // the field in this class.
            ErrorLogger.WriteToEventLog(e.Exception.Message, NorrevexUtil.Program.ImeRadnogPrograma, EventLogEntryType.FailureAudit, "NorrevexLog");
        }
        /// <summary>
        /// Ova metoda open Internet URL koji je joj je poslat kao parametar 
        /// </summary>
        /// <param name="cNazivWebStranice">Naziv Internet adrese</param>
        public static void PozoviWebStranicu(string cNazivWebStranice)
        {
            // Any exception from Process.Start, whatever its cause, shows the same message about a
            // missing default browser and is then logged with the full exception.
            try
            {
                System.Diagnostics.Process.Start(cNazivWebStranice);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Na Vašem računaru nije definisan podrazumevani Internet browser ! Kreirajte dodelu na kontrolnoj tabli u 'Opcijama fascikle'"
                    , "Upozorenje ! Pokušali ste da otvorite web stranicu : " + cNazivWebStranice, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.WriteToLog(exc, NorrevexUtil.Program.ImeRadnogPrograma);
            }
        }

        /// <summary>
        /// Returns true when any module allowed by the current program type has an Opis equal to
        /// nazivModula. The comparison is exact and case-sensitive. Both dictionary lookups throw
        /// if TipPrograma or a listed module is not registered.
        /// </summary>
        public static bool DaLiMozeModul(string nazivModula)
        {
            bool moze = false;
            foreach (ModulRMP modul in TipoviPrograma[TipPrograma].MoguciTipoviMagacina)
            {
                // Assigns and tests in one step, so moze holds the latest comparison and the loop
                // stops at the first match; an empty module list leaves it false.
                if (moze = nazivModula == TipoviMagacina[modul].Opis)
                {
                    break;
                }
            }
            return moze;
        }

        /// <summary>
        /// Checks a serial number without changing Program.TipPrograma. It returns the utility's
        /// serial-derived type when validation passes and 0 when it fails. An exception also resets
        /// TipProgramaIzSerijskogBroja to 0. The connection handed to the check is new and is never
        /// opened here.
        /// </summary>
        public static ulong VratiTipPrograma(string sifra)
        {
            ulong moguci_tip_programa = 0;
            try
            {
                if (NorrevexUtil.Program.daLiJeValidan(sifra, 1, new MySqlConnection(), 0, 0))
                    moguci_tip_programa = NorrevexUtil.Program.TipProgramaIzSerijskogBroja;
            }
            catch
            {
                NorrevexUtil.Program.TipProgramaIzSerijskogBroja = 0;
            }
            return moguci_tip_programa;
        }
        /// <summary>
        /// Sets the program type from the licence stored for this computer. An activation code
        /// takes precedence and yields TipProgramaIzAktivacionogKoda. Without one, the serial
        /// number is validated and its program ordinal decides between types 8 and 0. Every failure
        /// ends in type 0. The connection is opened only while closed, and is closed and disposed
        /// at the end.
        /// </summary>
        public static void IzvuciTipPrograma(string ConnectionString)
        {
            MySqlConnection ConnectionStringToUse = new MySqlConnection(ConnectionString);
            // COALESCE turns a NULL column into an empty string, so the string cast below holds. A
            // missing row makes ExecuteScalar return null, which also counts as no code.
            MySqlCommand KomandaIzvuciTipPrograma = new MySqlCommand("SELECT COALESCE(AktivacioniKod,'') " + @"FROM norrevex_schema.firma_2 " + "WHERE ID=@IDRacunara LIMIT 1", ConnectionStringToUse);
            KomandaIzvuciTipPrograma.Parameters.AddWithValue("@IDRacunara", Convert.ToString(NorrevexUtil.Program.IDRacunara));
            bool datAktivacioniKod = false;
            try
            {
                if (ConnectionStringToUse.State == System.Data.ConnectionState.Closed)
                    ConnectionStringToUse.Open();
                string aktivacija = (string)KomandaIzvuciTipPrograma.ExecuteScalar();
                // datAktivacioniKod is set before validation. An exception inside this block
                // therefore selects type 0 and also skips the serial-number fallback.
                if (datAktivacioniKod = !String.IsNullOrEmpty(aktivacija))
                {
                    NorrevexUtil.Program.daLiJeValidan(aktivacija, 3, ConnectionStringToUse, 0, 0);
                    // The type is read from the utility field that the validation call sets. A
                    // number with no TipoviPrograma entry throws here and lands in the catch as
                    // type 0.
                    PromeniTipPrograma(NorrevexUtil.Program.TipProgramaIzAktivacionogKoda);
                }
            }
            catch
            {
                PromeniTipPrograma(0);
            }
            // Reached when the activation code was empty or missing, or when opening or querying
            // failed before a value was read.
            if (!datAktivacioniKod)
            {
                // Same command and parameter, now reading the serial number column.
                KomandaIzvuciTipPrograma.CommandText = "SELECT COALESCE(SerijskiBroj,'') " + @"FROM norrevex_schema.firma_2 " + "WHERE ID=@IDRacunara LIMIT 1";
                try
                {
                    if (ConnectionStringToUse.State == System.Data.ConnectionState.Closed)
                        ConnectionStringToUse.Open();
                    NorrevexUtil.Program.daLiJeValidan((string)KomandaIzvuciTipPrograma.ExecuteScalar(), 1, ConnectionStringToUse, 0, 0);
                    // A program ordinal of 0 gives the demo type 0; any other ordinal gives type
                    // 8.
                    if (NorrevexUtil.Program.RedniBrojProgramaIzSerijskogBroja.Equals(0ul))
                        PromeniTipPrograma(0);
                    else
                        PromeniTipPrograma(8);
                }
                catch
                {
                    PromeniTipPrograma(0);
                }
            }
            ConnectionStringToUse.Close();
            KomandaIzvuciTipPrograma.Dispose();
            ConnectionStringToUse.Dispose();

        }

        /// <summary>
        /// Maps each document letter stored in Opis to a number and label; the letters are the same
        /// codes the stock and balance queries test. It assigns a new dictionary first, so a
        /// repeated call rebuilds the table instead of throwing on duplicate keys.
        /// </summary>
        private static void DodajPodatkeOTipovimaDokumenataZaKontiranje()
        {
            TabelaTipovaDokumenata = new Dictionary<char, PodaciTipaDokumenta>();
            TabelaTipovaDokumenata.Add('P', new PodaciTipaDokumenta(1, "Pocetno stanje"));
            TabelaTipovaDokumenata.Add('U', new PodaciTipaDokumenta(2, "Kalk."));
            TabelaTipovaDokumenata.Add('i', new PodaciTipaDokumenta(4, "Izlazna Faktura"));
            TabelaTipovaDokumenata.Add('o', new PodaciTipaDokumenta(6, "Otpremnica"));
            TabelaTipovaDokumenata.Add('a', new PodaciTipaDokumenta(7, "Primljeni avansi"));
            TabelaTipovaDokumenata.Add('C', new PodaciTipaDokumenta(8, "Interna prijemnica"));
            TabelaTipovaDokumenata.Add('v', new PodaciTipaDokumenta(9, "Interna otpremnica"));
            TabelaTipovaDokumenata.Add('k', new PodaciTipaDokumenta(10, "Povracaj od kupca"));
            TabelaTipovaDokumenata.Add('D', new PodaciTipaDokumenta(11, "Povracaj dobavljacu"));
            TabelaTipovaDokumenata.Add('t', new PodaciTipaDokumenta(12, "Dnevni pazar"));
            TabelaTipovaDokumenata.Add('Z', new PodaciTipaDokumenta(13, "Ziro racun"));
            TabelaTipovaDokumenata.Add('S', new PodaciTipaDokumenta(14, "Visak"));
            TabelaTipovaDokumenata.Add('l', new PodaciTipaDokumenta(15, "Rastur - Kalo - Lom"));
            TabelaTipovaDokumenata.Add('N', new PodaciTipaDokumenta(16, "Nivelacija"));
            TabelaTipovaDokumenata.Add('m', new PodaciTipaDokumenta(17, "Manjak"));
            TabelaTipovaDokumenata.Add('z', new PodaciTipaDokumenta(18, "Uplata dnevnog pazara"));
            TabelaTipovaDokumenata.Add('e', new PodaciTipaDokumenta(19, "Virmani"));
            TabelaTipovaDokumenata.Add('w', new PodaciTipaDokumenta(20, "Rashodi"));
            TabelaTipovaDokumenata.Add('r', new PodaciTipaDokumenta(21, "Prihodi"));
            TabelaTipovaDokumenata.Add('f', new PodaciTipaDokumenta(22, "Fiskalni racun"));
            TabelaTipovaDokumenata.Add('b', new PodaciTipaDokumenta(23, "Dati avansi"));
            TabelaTipovaDokumenata.Add('L', new PodaciTipaDokumenta(28, "Likvidatura Ulazne fakture"));
        }

        /// <summary>
        /// Returns podrazumevano only for null, and returns a boxed bool as is. Any other value
        /// becomes trimmed lower-case text, which is false only for the listed zero and "no" words.
        /// So "0.00" or "NE" give false, while "1", "0.5", "yes" or "false" give true.
        /// </summary>
        public static bool BezbedanBool(object valjdaBool, bool podrazumevano)
        {
            bool rbool = podrazumevano;
            var _stvarnabool = valjdaBool;
            if (_stvarnabool is bool)
            {
                rbool = Convert.ToBoolean(_stvarnabool);
            }
            else if (_stvarnabool != null)
            {
                switch (_stvarnabool.ToString().Trim().ToLower())
                { 
                    case "0":
                    case "0.0":
                    case "0.00":
                    case "0.000":
                    case "n":
                    case "no":
                    case "not":
                    case "ne":
                        rbool = false;
                        break;
                    default:
                        rbool = true;
                        break;
                }
            }
            return rbool;
        }
        public static bool BezbedanBool(object valjdaBool)
        {
            return BezbedanBool(valjdaBool, false);
        }
        public static string BezbedanString(object valjdaString, string podrazumevano)
        {
            // A null value returns the text of podrazumevano. If that is null too, calling
            // ToString on it throws NullReferenceException.
            return (valjdaString != null ? valjdaString : podrazumevano).ToString();
        }
        public static string BezbedanString(object valjdaString)
        {
            return BezbedanString(valjdaString,string.Empty);
        }
        /// <summary>
        /// Parses the value's text with the current culture, en-US after Main. Null falls back to
        /// the default's own text, and text that fails to parse gives podrazumevano. For example,
        /// 12.5m or "12.5" give 12.5, "abc" gives the default, and "12,5" parses as 125 because the
        /// comma is read as a group separator.
        /// </summary>
        public static decimal BezbedanDecimal(object valjdaDecimal, decimal podrazumevano)
        {
            var _stvarnidecimal = valjdaDecimal != null ? valjdaDecimal : podrazumevano.ToString();
            decimal rdecimal = default(decimal);
            if (!decimal.TryParse(_stvarnidecimal.ToString(), out rdecimal))
            {
                rdecimal = podrazumevano;
            }
            return rdecimal;
        }
        public static decimal BezbedanDecimal(object valjdaDecimal)
        {
            return BezbedanDecimal(valjdaDecimal, decimal.Zero);
        }
        /// <summary>
        /// Uses int.TryParse on the value's text, so "42" or 42L give 42. "3.7", 5.00m (text
        /// "5.00") or a value beyond the int range give podrazumevano rather than a rounded or
        /// clipped number.
        /// </summary>
        public static int BezbedanInt32(object valjdaInt32, int podrazumevano)
        {
            var _stvarni = valjdaInt32 != null ? valjdaInt32 : podrazumevano.ToString();
            int rint = 0;
            if (!int.TryParse(_stvarni.ToString(), out rint))
            {
                rint = podrazumevano;
            }
            return rint;
        }
        public static int BezbedanInt32(object valjdaInt32)
        {
            return BezbedanInt32(valjdaInt32, 0);
        }
        /// <summary>
        /// Same rule for uint: negative text such as "-1", or anything above uint.MaxValue, gives
        /// podrazumevano.
        /// </summary>
        public static uint BezbedanUInt32(object valjdaUInt32, uint podrazumevano)
        {
            var _stvarni = valjdaUInt32 != null ? valjdaUInt32 : podrazumevano.ToString();
            uint rint = 0;
            if (!uint.TryParse(_stvarni.ToString(), out rint))
            {
                rint = podrazumevano;
            }
            return rint;
        }
        public static uint BezbedanUInt32(object valjdaUInt32)
        {
            return BezbedanUInt32(valjdaUInt32, 0);
        }
        public static DateTime BezbedanDateTime(object valjdaDateTime, DateTime podrazumevano)
        {

            // No parsing happens, so a date given as text, any other type, or null all yield
            // podrazumevano; only a boxed DateTime passes through.
            var _stvarni = valjdaDateTime != null ? valjdaDateTime : podrazumevano;
            if ((_stvarni is DateTime) == false)
            {
                return podrazumevano;
            }
            return (DateTime)_stvarni;
        }
        public static DateTime BezbedanDateTime(object valjdaDateTime)
        {
            // The default is DateTime.Now, read at the moment of the call.
            return BezbedanDateTime(valjdaDateTime, DateTime.Now);
        }

        public static string PutanjeEXEa()
        {
            // CodeBase is a URI, and GetDirectoryName keeps its scheme as the first path segment.
            // The next line cuts the text up to and including the first directory separator,
            // leaving a plain folder path.
            string pathname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            pathname = pathname.Substring(pathname.IndexOf(Path.DirectorySeparatorChar) + 1);
            return pathname;
        }

        private static int test_trenutna_verzija = 703;
        public static Memorija Moja_memorija = null;
        public static bool Posmatraj_memoriju = false;
        /// <summary>
        /// The first call only constructs Memorija and does not call Inicijalizacija, so
        /// pokreni_osvezenje takes effect only on later calls, which reinitialise the existing
        /// instance.
        /// </summary>
        public static void Inicijalizuj_memoriju( bool pokreni_osvezenje)
        {
            if (Program.Moja_memorija == null)
            {
                Moja_memorija = new Memorija();
            }
            else
            {
                Moja_memorija.Inicijalizacija(pokreni_osvezenje);
            }
        }
        public static void Inicijalizuj_memoriju()
        {
            // Reinitialises without requesting a refresh.
            Inicijalizuj_memoriju( false);
        }

        public static bool Pokretanje_programa = true;
    }
}
