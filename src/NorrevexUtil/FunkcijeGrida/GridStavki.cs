using System.Globalization;
using System.Windows.Forms;

namespace RMPCSharpMySql.NorrevexUtil.FunkcijeGrida
{
    /// <summary>
    /// Helpers for the item grids of the documents.
    /// </summary>
    public static class GridStavki
    {
        /// <summary>
        /// True when the key must not go into a quantity or amount cell: anything but a digit, a
        /// control key and one decimal separator of the current culture.
        /// </summary>
        public static bool UslovKolicine(TextBox polje, char znak)
        {
            if (char.IsDigit(znak) || char.IsControl(znak))
                return false;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return znak.ToString() != separator || polje.Text.Remove(polje.SelectionStart, polje.SelectionLength).Contains(separator);
        }
    }
}
