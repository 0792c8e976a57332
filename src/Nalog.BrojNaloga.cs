/*
 * Builds the next order number for a two-character code: TabelaNaloga is searched for the largest
 * BrojNaloga starting with that code, skipping the number being replaced, and its four-digit
 * suffix is incremented. The form's Dispose override is also here.
 */
using System;
using System.Windows.Forms;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql
{
    public partial class Nalog : Form
    {
        private string Sledeci_broj_naloga(string sifra, string stari_broj)
        {
            string brojNaloga = string.Empty;
            object maxBroj = null;

            // Formatiranje šifre
            sifra = string.Format("{0:00}", Funkcije.Right(sifra, 2).PadLeft(2, '0'));

            // Poziv Compute za pronalaženje maksimuma
            maxBroj = TabelaNaloga.Compute("MAX(BrojNaloga)", $"BrojNaloga <> '{(stari_broj ?? string.Empty).Replace("'", "''")}' and BrojNaloga like '{sifra.Replace("'", "''")}%'");

            // When no row matches, Compute yields DBNull, whose text is empty, so numbering starts
            // at 0001.
            if (maxBroj == null || string.IsNullOrEmpty(maxBroj.ToString()))
            {
                brojNaloga = $"{sifra}0001";
            }
            else
            {
                // A 9999 suffix cannot grow within four digits, so an empty string is returned and
                // callers must check for it.
                if (maxBroj.ToString().Length > 2 && maxBroj.ToString().Substring(2).Equals("9999"))
                {
                    MessageBox.Show("Prekoračenje maksimalnog broja naloga." + Environment.NewLine + Environment.NewLine +
                                    "Neophodna tehnička intervencija u programu.", "Obaveštenje...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return string.Empty;
                }
                else
                {
                    // Example: a maximum of "070041" has suffix "0041", which becomes 42 and is
                    // formatted as "070042".
                    brojNaloga = $"{sifra}{(Convert.ToInt32(maxBroj.ToString().Substring(2)) + 1):D4}";
                }
            }

            return brojNaloga;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
