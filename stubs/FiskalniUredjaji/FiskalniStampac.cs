// Stand-in for the fiscal devices the settings offer (Galeb FP-550, HCP printer and register,
// BSYS UNIdriver, ComTrade, POSLINK): neither the devices nor their helper programs can be had
// here. It answers the program's commands in the device's exchange folder ("Kasa - <device> -
// Putanje razmene", for a device on a COM port, which has none, rmp-fiskalni-uredjaj in the
// temporary folder): what it prints is appended to zurnal.txt, its customer display is
// displej.txt, its article (PLU) table is plu.xml, and the turnover since its last daily report
// is stanje.txt.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RMPCSharpMySql.Kasa;

namespace RMPCSharpMySql.FiskalniUredjaji.classes
{
    public class FiskalniStampac : IFiskalniUredjaj
    {
        private readonly string uredjaj;
        private readonly string razmena;

        public FiskalniStampac(string uredjaj, string razmena)
        {
            this.uredjaj = uredjaj;
            this.razmena = string.IsNullOrEmpty(razmena) ? Path.Combine(Path.GetTempPath(), "rmp-fiskalni-uredjaj") : razmena;
        }

        public int MOGUCI_BROJ_STAVKI_PO_RACUNU { get { return 100; } }
        public uint MAKSIMALNI_BROJ_ARTIKALA { get { return 3000; } }
        public uint JEDINICNO_VREME_CITANJA_ARTIKLA { get { return 250; } }

        private string Datoteka(string ime)
        {
            Directory.CreateDirectory(razmena);
            return Path.Combine(razmena, ime);
        }

        private bool Stampaj(StringBuilder tekst)
        {
            tekst.Insert(0, string.Format("---- {0} {1:dd.MM.yyyy. HH:mm:ss}{2}", uredjaj, DateTime.Now, Environment.NewLine));
            File.AppendAllText(Datoteka("zurnal.txt"), tekst.ToString(), Encoding.UTF8);
            return true;
        }

        public bool OdstampajKomandu(MoguceKomande komanda, string tekst, bool sa_zvucnim_signalom)
        {
            if (komanda == MoguceKomande.IspisNaDispleju)
            {
                File.WriteAllText(Datoteka("displej.txt"), tekst, Encoding.UTF8);
                return true;
            }
            return Stampaj(new StringBuilder(tekst).AppendLine());
        }

        public bool OdstampajKomandu(Enum komanda, out DataTable rezultat, object[] parametri)
        {
            rezultat = Artikli();
            switch ((MoguceKomande)komanda)
            {
                case MoguceKomande.FiskalniRacun:
                    return Racun((DataTable)parametri[0], Convert.ToDecimal(parametri[1]), Convert.ToDecimal(parametri[2]), Convert.ToDecimal(parametri[3]), Convert.ToString(parametri[4]), parametri[5]);
                case MoguceKomande.PresekStanja:
                    return Izvestaj("PRESEK STANJA", false);
                case MoguceKomande.DnevniIzvestaj:
                    return Izvestaj("DNEVNI IZVEŠTAJ", true);
                case MoguceKomande.SifrarnikArtikalaIzKase:
                    uint od = Convert.ToUInt32(parametri[0]), @do = Convert.ToUInt32(parametri[1]), plu;
                    DataTable svi = rezultat;
                    rezultat = svi.Clone();
                    foreach (DataRow red in svi.Rows)
                        if (uint.TryParse(red["PLU"].ToString(), out plu) && plu >= od && plu <= @do)
                            rezultat.ImportRow(red);
                    return true;
                case MoguceKomande.SifrarnikArtikalaUKasu:
                    return Upisi_artikle(rezultat, (DataGridViewSelectedRowCollection)parametri[0]);
                default:
                    return OdstampajKomandu((MoguceKomande)komanda, Convert.ToString(parametri[0]), false);
            }
        }

        /// <summary>
        /// Refuses a receipt with more lines than it takes, or whose payments don't cover it.
        /// </summary>
        private bool Racun(DataTable stavke, decimal gotovina, decimal kartica, decimal cek, string kasir, object bon)
        {
            decimal ukupno = 0m;
            StringBuilder tekst = new StringBuilder(string.Format("FISKALNI RAČUN   bon {0}{1}", bon, Environment.NewLine));
            foreach (DataRow red in stavke.Rows)
            {
                decimal vrednost = Math.Round(Convert.ToDecimal(red["SALE_PRICE"]) * Convert.ToDecimal(red["SALE_QTY"]), 2);
                ukupno += vrednost;
                tekst.AppendFormat(CultureInfo.InvariantCulture, "{0} ({1}){4}  {2:0.###} x {3:0.00} = {5:0.00}{4}", red["ART_DESC"], red["TAX_ID"], red["SALE_QTY"], red["SALE_PRICE"], Environment.NewLine, vrednost);
            }
            if (stavke.Rows.Count == 0 || stavke.Rows.Count > MOGUCI_BROJ_STAVKI_PO_RACUNU || gotovina + kartica + cek < ukupno)
                return false;
            tekst.AppendFormat(CultureInfo.InvariantCulture, "UKUPNO {0:0.00}{4}GOTOVINA {1:0.00}{4}KARTICA {2:0.00}{4}ČEK {3:0.00}{4}", ukupno, gotovina, kartica, cek, Environment.NewLine);
            tekst.AppendFormat("Kasir: {0}{1}", kasir, Environment.NewLine);
            decimal[] stanje = Stanje();
            stanje[0] += ukupno;
            stanje[1] += ukupno - kartica - cek;
            stanje[2] += kartica;
            stanje[3] += cek;
            File.WriteAllText(Datoteka("stanje.txt"), string.Join(";", Array.ConvertAll(stanje, s => s.ToString(CultureInfo.InvariantCulture))));
            return Stampaj(tekst);
        }

        /// <summary>
        /// Turnover since the last daily report: total, cash, card, cheque.
        /// </summary>
        private decimal[] Stanje()
        {
            return File.Exists(Datoteka("stanje.txt"))
                ? Array.ConvertAll(File.ReadAllText(Datoteka("stanje.txt")).Split(';'), s => decimal.Parse(s, CultureInfo.InvariantCulture))
                : new decimal[4];
        }

        private bool Izvestaj(string naslov, bool nuliraj)
        {
            decimal[] stanje = Stanje();
            if (nuliraj)
                File.Delete(Datoteka("stanje.txt"));
            return Stampaj(new StringBuilder().AppendFormat(CultureInfo.InvariantCulture, "{0}{5}UKUPNO {1:0.00}{5}GOTOVINA {2:0.00}{5}KARTICA {3:0.00}{5}ČEK {4:0.00}{5}",
                naslov, stanje[0], stanje[1], stanje[2], stanje[3], Environment.NewLine));
        }

        /// <summary>
        /// Its article table: PLU, tax group, unit (from 0), barcode, name and price.
        /// </summary>
        private DataTable Artikli()
        {
            DataTable artikli = new DataTable("PLU");
            artikli.Columns.Add("PLU", typeof(string));
            artikli.Columns.Add("PG", typeof(uint));
            artikli.Columns.Add("JM", typeof(uint));
            artikli.Columns.Add("barcode", typeof(string));
            artikli.Columns.Add("naziv", typeof(string));
            artikli.Columns.Add("cena", typeof(decimal));
            artikli.PrimaryKey = new DataColumn[] { artikli.Columns["PLU"] };
            if (File.Exists(Datoteka("plu.xml")))
                artikli.ReadXml(Datoteka("plu.xml"));
            return artikli;
        }

        /// <summary>
        /// Takes the goods rows (their user code is the PLU), at most as many as it holds; a PLU it
        /// has is overwritten.
        /// </summary>
        private bool Upisi_artikle(DataTable artikli, DataGridViewSelectedRowCollection redovi)
        {
            int broj = 0;
            foreach (DataGridViewRow red in redovi)
            {
                DataRowView roba = red.DataBoundItem as DataRowView;
                if (roba == null || ++broj > MAKSIMALNI_BROJ_ARTIKALA)
                    continue;
                artikli.LoadDataRow(new object[] { roba["KorisnickaSifra"], roba["TarifnaGrupa"], Convert.ToUInt32(roba["idJedinicaMere"]) - 1, roba["Barkod"], roba["NazivRobe"], roba["MaloprodajnaCena"] }, true);
            }
            artikli.WriteXml(Datoteka("plu.xml"), XmlWriteMode.WriteSchema);
            return true;
        }

        public void Destroy()
        {
        }
    }
}
