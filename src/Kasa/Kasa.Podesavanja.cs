/*
 * Declares public static string fields on the Kasa form whose values name cash-register settings:
 * allowing service sales, the fiscal receipt number, the bill counter with its reset date, and an
 * old POSLINK option.
 */
using System.Windows.Forms;

namespace RMPCSharpMySql.Kasa
{
    public partial class Kasa : Form
    {
        #region Deklaracija promenljivih
		public static string Podesavanja_dozvoli_usluge = "Kasa - Dozvoli prodaju usluge";

		public static string Podesavanja_broj_fiskalnog_isecka = "Kasa - Broj fiskalnog isecka";
        public static string Podesavanja_brojac_bona = "Kasa - Brojac bona";
        public static string Podesavanja_datum_reseta_brojaca_bona = "Kasa - Datum reseta brojaca bona";
        public static string Podesavanja_POSLINK_stara_verzija = "Kasa - POSLINK stara verzija";
        #endregion
    }
}
