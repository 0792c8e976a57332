using System;
using System.Collections.Generic;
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
