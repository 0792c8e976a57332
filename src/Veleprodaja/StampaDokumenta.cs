using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using RMPCSharpMySql.NorrevexUtil.Stampe;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// The print path of the wholesale documents: the built-in layout, or the user's own layout of
    /// the same name stored in the database, shown in the print preview.
    /// </summary>
    internal static class StampaDokumenta
    {
        /// <summary>
        /// The user's layout named naziv when the program-level setting "Korisnicki obrasci" lists
        /// it (extracted to the temporary file privremena), else the built-in one. Null when the
        /// user's layout can't be opened (the user is told).
        /// </summary>
        public static ReportDocument Izvestaj(ReportDocument ugradjeni, string naziv, out string privremena)
        {
            privremena = string.Empty;
            List<string> obrasci = new List<string>(Program.podaciNovo.CitajZaSveKorisnikeNaNivouPrograma("Korisnicki obrasci", string.Empty).ToString()
                .Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
            if (!obrasci.Contains(naziv))
                return ugradjeni;
            ReportDocument korisnicki = new ReportDocument();
            privremena = NorrevexUtil.Program.IzvuciRPTIzBaze(Program.ImeRadnogPrograma, naziv, Program.ConnectionString);
            try
            {
                korisnicki.Load(privremena);
                return korisnicki;
            }
            catch
            {
                MessageBox.Show("Ne mogu da otvorim štampu." + Environment.NewLine + Environment.NewLine + "(Privremena datoteka štampe:" + Environment.NewLine + "  \"" + privremena + "\".)");
                Zavrsi(korisnicki, privremena);
                return null;
            }
        }

        /// <summary>
        /// Sets a parameter where the layout has it (a layout without it refuses it).
        /// </summary>
        public static void Parametar(ReportDocument izvestaj, string ime, object vrednost)
        {
            try
            {
                izvestaj.SetParameterValue(ime, vrednost);
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// The invoice layout, with or without discount, for a VAT payer or not.
        /// </summary>
        public static ReportDocument Faktura(bool saRabatom)
        {
            if (Program.PDVObveznik)
                return saRabatom ? (ReportDocument)new Stampe.StampaMaloprodajneFaktureSaRabatom() : new Stampe.StampaMaloprodajneFaktureBezRabata();
            return saRabatom ? (ReportDocument)new Stampe.StampaMaloprodajneFaktureSaRabatomNEPDV() : new Stampe.StampaMaloprodajneFaktureBezRabataNEPDV();
        }

        /// <summary>
        /// Prints an invoice-like document to the preview on the layout ugradjeni (or the user's
        /// own of its name): its lines, header and partner, and the parameters ostali gives for
        /// the lines' value without VAT and their VAT.
        /// </summary>
        public static void StampajFakturu(ReportDocument ugradjeni, DataSetCRStampe podaci, DataRow[] stavke, DataRowView dokument, DataRowView partner,
            Func<decimal, decimal, Dictionary<string, object>> ostali, bool vlasnik, string naslov)
        {
            string privremena;
            ReportDocument izvestaj = Izvestaj(ugradjeni, ugradjeni.GetType().Name, out privremena);
            if (izvestaj == null)
                return;
            decimal osnovica, pdv;
            Stavke(podaci, stavke, out osnovica, out pdv);
            izvestaj.SetDataSource(podaci);
            Parametri(izvestaj, dokument, partner, ostali(osnovica, pdv));
            Prikazi(izvestaj, privremena, vlasnik, naslov);
        }

        /// <summary>
        /// The lines of an invoice-like document (its goods, quantity, price, discounted price,
        /// VAT rate, value and VAT) as the print's table; their value without VAT and their VAT.
        /// </summary>
        private static void Stavke(DataSetCRStampe podaci, DataRow[] stavke, out decimal osnovica, out decimal pdv)
        {
            podaci.KalkulacijaFakturaSaRabatom.Clear();
            int redniBroj = 0;
            osnovica = pdv = 0;
            foreach (DataRow stavka in stavke)
            {
                decimal kolicina = Program.BezbedanDecimal(stavka["Kolicina"]), cena = Program.BezbedanDecimal(stavka["ProdajnaCena"]);
                decimal saRabatomCena = Program.BezbedanDecimal(stavka["CenaSaRabatom"]), procenat = Program.BezbedanDecimal(stavka["Procenat"]);
                decimal vrednost = Program.BezbedanDecimal(stavka["Vrednost"]), iznosPDV = Program.BezbedanDecimal(stavka["VrednostPDV"]);
                osnovica += vrednost;
                pdv += iznosPDV;
                podaci.KalkulacijaFakturaSaRabatom.AddKalkulacijaFakturaSaRabatomRow((++redniBroj).ToString(),
                    Program.BezbedanString(stavka[Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra"]), Program.BezbedanString(stavka["NazivRobe"]), kolicina,
                    Program.BezbedanString(stavka["JedinicaMere"]), cena, kolicina * cena, (cena == 0 ? 0 : 100 - 100 * saRabatomCena / cena).ToString("0.##"),
                    Program.BezbedanDecimal(stavka["UkupnoRabata"]), saRabatomCena, vrednost, procenat.ToString("0"), iznosPDV, saRabatomCena * (1 + procenat / 100), vrednost + iznosPDV);
            }
        }

        /// <summary>
        /// The parameters of an invoice-like document: its partner, number, dates and notes, and
        /// the document's own ones (ostali).
        /// </summary>
        private static void Parametri(ReportDocument izvestaj, DataRowView dokument, DataRowView partner, Dictionary<string, object> ostali)
        {
            foreach (KeyValuePair<string, object> parametar in new Dictionary<string, object>(ostali) {
                { "desnoObveznik", partner["Naziv"] }, { "desnoSediste", partner["Sediste"] }, { "desnoPIB", partner["PIB_JMBG"] }, { "desnoAdresa", partner["Adresa"] },
                { "desnoTelefonFax", (Program.BezbedanString(partner["Telefon"]) + " " + Program.BezbedanString(partner["Fax"])).Trim() },
                { "desnoIme", partner["OvlascenaOsoba"] }, { "desnoMaticniBroj", partner["MaticniBroj"] }, { "desnoRegistarskiBroj", " " },
                { "brojDokumenta2", dokument["BrojKalkulacijeFakture"] }, { "brojDokumenta3", " " },
                { "datumIzdavanjaRacuna", Convert.ToDateTime(dokument["DatumDokumenta"]).ToString("dd.MM.yyyy") },
                { "DatumDokumenta", Convert.ToDateTime(dokument["DatumDokumenta"]).ToString("dd.MM.yyyy") },
                { "DatumPrometa", Convert.ToDateTime(dokument["DatumPrometaDobara"]).ToString("dd.MM.yyyy") },
                { "DatumValute", Convert.ToDateTime(dokument["DatumValute"]).ToString("dd.MM.yyyy") },
                { "NaOsnovu", dokument["OsnovZaFakturisanje"] }, { "NapomenaPDV", dokument["NapomenaPDV"] }, { "NapomenaGore", dokument["NapomenaGore"] },
                { "NapomenaDole", dokument["NapomenaDole"] }, { "Grad", Program.MestoMagacina } })
                Parametar(izvestaj, parametar.Key, parametar.Value is DBNull ? " " : parametar.Value);
        }

        /// <summary>
        /// Prints an internal delivery note or receipt (dokument, e.g. "INTERNA OTPREMNICA") to
        /// the preview on the internal note's layout (or the user's own of its name), as the bill
        /// of materials prints: its lines, both warehouses' goods and prices, its number, date of
        /// supply and the warehouses it goes from and to.
        /// </summary>
        public static void StampajInterni(DataSetCRStampe podaci, BindingSource stavke, string dokument, string broj, DateTime datumPrometa, string iz, string u, string naslov)
        {
            string privremena;
            ReportDocument izvestaj = Izvestaj(new Stampe.StampaInternaOtpremnicaNEPDV(), "StampaInternaOtpremnicaNEPDV", out privremena);
            if (izvestaj == null)
                return;
            podaci.InternaOtpremnica.Clear();
            foreach (DataRowView stavka in stavke)
                podaci.InternaOtpremnica.AddInternaOtpremnicaRow(Program.BezbedanString(stavka[Program.TipSifriranja == 0 ? "idRoba" : "StaraSifra"]),
                    Program.BezbedanString(stavka["NazivRobe"]), Program.BezbedanString(stavka["idRoba2"]), Program.BezbedanString(stavka["JedinicaMere"]),
                    Program.BezbedanDecimal(stavka["Kolicina"]), Program.BezbedanDecimal(stavka["ProdajnaCena"]), Program.BezbedanDecimal(stavka["NabavnaCena"]),
                    Program.BezbedanDecimal(stavka["ProdajnaVrednostBezPDV"]), Program.BezbedanDecimal(stavka["IznosPDV"]), Program.BezbedanDecimal(stavka["ProdajnaVrednost"]),
                    Program.BezbedanString(stavka["Procenat"]));
            izvestaj.SetDataSource(podaci);
            Parametar(izvestaj, "brojDokumenta", dokument + " BROJ : " + broj.Trim());
            Parametar(izvestaj, "NaslovStampe2", "Datum prometa: " + datumPrometa.ToString("dd.MM.yyyy"));
            Parametar(izvestaj, "NaslovStampe3", "Iz magacina: " + iz.Trim() + "    u magacin: " + u.Trim());
            Prikazi(izvestaj, privremena, true, naslov);
        }

        /// <summary>
        /// Shows the report with the firm's header and logo, then releases it.
        /// </summary>
        public static void Prikazi(ReportDocument izvestaj, string privremena, bool vlasnik, string naslov)
        {
            using (crStampa stampa = new crStampa(vlasnik, izvestaj, Program.ConnectionString, Program.StampatiDatumStampeFuter))
            {
                DataSetCRStampe.slikeDataTable slike = new DataSetCRStampe.slikeDataTable();
                slike.AddslikeRow(NorrevexUtil.Program.levoPodaciKorisnikaLogo, null);
                stampa.PodesiLogoLevo(izvestaj, slike);
                stampa.Text = naslov;
                stampa.crystalReportViewer1.Zoom(1);
                stampa.ShowDialog();
            }
            Zavrsi(izvestaj, privremena);
        }

        private static void Zavrsi(ReportDocument izvestaj, string privremena)
        {
            izvestaj.Dispose();
            if (privremena.Length > 0 && File.Exists(privremena))
                File.Delete(privremena);
        }
    }
}
