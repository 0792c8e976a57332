using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// Text helpers shared by the screens.
    /// </summary>
    internal static class Funkcije
    {
        /// <summary>
        /// The last duzina characters of tekst, or the whole text when it is shorter.
        /// </summary>
        public static string Right(string tekst, int duzina)
        {
            tekst = tekst ?? string.Empty;
            return tekst.Length <= duzina ? tekst : tekst.Substring(tekst.Length - duzina);
        }

        /// <summary>
        /// The last character of tekst.
        /// </summary>
        public static string Right(string tekst)
        {
            return Right(tekst, 1);
        }

        /// <summary>
        /// The first duzina characters of tekst, or the whole text when it is shorter.
        /// </summary>
        public static string Left(string tekst, int duzina)
        {
            tekst = tekst ?? string.Empty;
            return tekst.Length <= duzina ? tekst : tekst.Substring(0, duzina);
        }

        /// <summary>
        /// A field of duzina characters: the text cut to it and padded with spaces on the right.
        /// </summary>
        public static string Left_pad_right(string tekst, int duzina)
        {
            return Left_pad_right(tekst, duzina, duzina);
        }

        /// <summary>
        /// A field of sirina characters holding at most duzina characters of the text.
        /// </summary>
        public static string Left_pad_right(string tekst, int duzina, int sirina)
        {
            return Left(tekst, duzina).PadRight(sirina);
        }

        /// <summary>
        /// A date and time as the settings keep it, "dd.MM.yyyy.HH.mm.ss".
        /// </summary>
        public static DateTime Datum_iz_podesavanja(object vrednost)
        {
            return DateTime.ParseExact(Convert.ToString(vrednost, CultureInfo.InvariantCulture), "dd.MM.yyyy.HH.mm.ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One line of a bank statement read from a PDF: Konto is the payee's bank account as the
        /// statement import maps it (18 digits), Broj_racuna the statement's number.
        /// </summary>
        public class Stavke_naloga
        {
            public string Konto;
            public string Opis;
            public decimal Duguje;
            public decimal Potrazuje;
            public DateTime DatumKnjizenja;
            public DateTime OstaliDatumi;
            public string Broj_racuna;
        }

        private static readonly Regex izvodBroj = new Regex(@"Izvod\s+broj\s*:?\s*(\d+)", RegexOptions.IgnoreCase);
        private static readonly Regex izvodDatum = new Regex(@"\b(\d{2})\.(\d{2})\.(\d{4})\b");
        // account 3-13-2 (with or without the middle's leading zeros), description, debit, credit
        private static readonly Regex stavka = new Regex(@"^\s*(\d{3})-(\d{1,13})-(\d{2})\s+(.*?)\s+(-?[\d.]+,\d{2})\s+(-?[\d.]+,\d{2})\s*$");

        /// <summary>
        /// Reads the lines of a bank statement from its PDF text: the number after "Izvod broj",
        /// the first date dd.MM.yyyy as the statement's date, and each line that starts with a
        /// bank account followed by a description and the debit and credit amounts written as
        /// 1.234,56.
        /// </summary>
        public static List<Stavke_naloga> PDF_tekst(string putanja)
        {
            List<Stavke_naloga> stavke = new List<Stavke_naloga>();
            NumberFormatInfo iznosi = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
            string broj = string.Empty;
            DateTime? datum = null;
            using (PdfDocument pdf = PdfDocument.Open(putanja))
            {
                foreach (Page strana in pdf.GetPages())
                {
                    foreach (string red in ContentOrderTextExtractor.GetText(strana).Split('\n'))
                    {
                        Match m = stavka.Match(red);
                        if (m.Success)
                        {
                            stavke.Add(new Stavke_naloga
                            {
                                Konto = m.Groups[1].Value + m.Groups[2].Value.PadLeft(13, '0') + m.Groups[3].Value,
                                Opis = m.Groups[4].Value.Trim(),
                                Duguje = decimal.Parse(m.Groups[5].Value, NumberStyles.Number, iznosi),
                                Potrazuje = decimal.Parse(m.Groups[6].Value, NumberStyles.Number, iznosi)
                            });
                            continue;
                        }
                        if (broj.Length == 0 && izvodBroj.IsMatch(red))
                            broj = izvodBroj.Match(red).Groups[1].Value;
                        Match d = izvodDatum.Match(red);
                        if (datum == null && d.Success)
                            datum = new DateTime(int.Parse(d.Groups[3].Value), int.Parse(d.Groups[2].Value), int.Parse(d.Groups[1].Value));
                    }
                }
            }
            foreach (Stavke_naloga s in stavke)
            {
                s.DatumKnjizenja = Program.DatumKnjizenja;
                s.OstaliDatumi = datum ?? Program.DatumKnjizenja;
                s.Broj_racuna = broj;
            }
            return stavke;
        }

        /// <summary>
        /// Whether the session firm is the program's owner (norrevex_schema.firma, by PIB), so
        /// that prints speak for the owner; else they speak for the firm. The header data are the
        /// session firm's either way (Program.levoPodaciKorisnika).
        /// </summary>
        public static bool Namesti_levo_podaci_korisnika_da_li_je_vlasnik()
        {
            if (RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows.Count == 0)
                return false;
            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(RMPCSharpMySql.Program.ConnectionString))
            {
                MySql.Data.MySqlClient.MySqlCommand com = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM norrevex_schema.firma WHERE PIB_JMBG = ?PIB", conn);
                com.Parameters.AddWithValue("?PIB", RMPCSharpMySql.Program.TabelaPodatkeFirme.Rows[0]["PIB_JMBG"].ToString());
                conn.Open();
                return Convert.ToInt32(com.ExecuteScalar()) > 0;
            }
        }
    }
}
