/*
 * Loads the current day's lines from waiters' orders and keeps the form's view, deletions and
 * totals in step. PrenosZaliha_Po_konobarima deletes the stored lines of the current day header.
 * In the same transaction it reads one row per goods and unit price from the chosen waiters'
 * orders in a period, with stock before, during and at the end of the day, and these rows land in
 * TabelaUgostitelja as unsaved additions. OsveziPrikaz reloads the table for the current day
 * unless _po_konobarima is set or unsaved changes exist, then locks or unlocks the form by the
 * current line's Status. IzbrisiStavku removes one line or all of them, and IzracunajSume
 * recomputes the drink and food totals from the grid after every removal and after each successful
 * reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace RMPCSharpMySql.Ugostitelj
{
    public partial class LDPU : Form
    {
        /// <summary>
        /// Rebuilds the current day's lines from orders of the waiters in izabrani_konobari, a
        /// comma-separated id list. The order's Datum racuna, or Datum when that is null, must fall
        /// between od_period and do_period, both bounds included by BETWEEN. The four payment flags
        /// and neplaceni choose which payment codes count. On success the day's stored lines are
        /// gone and the new lines exist only in TabelaUgostitelja until written back.
        /// </summary>
        private void PrenosZaliha_Po_konobarima(string izabrani_konobari, bool faktura, bool gotovina, bool kartica, bool cek, bool neplaceni, DateTime od_period, DateTime do_period)
        {
            // The current date row is needed below for its idZaglavlje and DatumPrometaDobara, so
            // NovoZaglavlje is called when the binding is empty or has no current row.
            if (PovezivanjeTabeleDatuma.Count < 1 || PovezivanjeTabeleDatuma.Current == null)
                NovoZaglavlje();

            // The prompt appears only when lines are already loaded. Its default button is No
            // (Button2), so pressing Enter cancels. A No answer returns before the table or
            // database is touched.
            if (TabelaUgostitelja.Rows.Count > 0)
            {
                if (MessageBox.Show("Trenutne izmene (atrikli) će biti izbrisani." + Environment.NewLine + "Da li želite nastaviti prenos zaliha?", "Upozorenje...",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).Equals(DialogResult.Yes))
                { /* do nothing */ }
                else return;
            }

            // Clear drops the loaded lines outright, and AcceptChanges leaves the table with no
            // pending state. The rows added below are then the only changes it holds.
            TabelaUgostitelja.Clear();
            TabelaUgostitelja.AcceptChanges();


            // The connection is opened only when closed, but the finally block closes it in every
            // case. A connection that was already open on entry is closed on exit too.
            if (conn.State == ConnectionState.Closed)
                conn.Open();

            // The delete and the new query share one transaction. If that query fails, the
            // delete is rolled back and the day's stored lines are kept.
            MySqlTransaction transakcija = conn.BeginTransaction();
            if (((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"] != null)
            {
                // Every stored line of the current header is deleted inside the transaction.
                // Nothing is visible as removed until Commit runs.
                var cmdBrisanjeStavki = new MySqlCommand("DELETE FROM stavke WHERE idZaglavlje=@idZaglavlje", conn, transakcija);
                cmdBrisanjeStavki.Parameters.AddWithValue("@idZaglavlje", ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"]);
                cmdBrisanjeStavki.ExecuteNonQuery();
            }


            // Each checked flag appends ", code" to a list that the SQL places after -1 in "in
            // (-1{5})". For example, gotovina and kartica give "in (-1, 1, 2)", and no flags give
            // "in (-1)". An order whose Nacin_placanja is null is read as 0, so it is included
            // only when neplaceni is set.
            String cmd4Nacin_Placanja = string.Empty;

            if (faktura)
                cmd4Nacin_Placanja += ", 5";
            if (gotovina)
                cmd4Nacin_Placanja += ", 1";
            if (kartica)
                cmd4Nacin_Placanja += ", 2";
            if (cek)
                cmd4Nacin_Placanja += ", 3";
            if (neplaceni)
                cmd4Nacin_Placanja += ", 0";

            // A null or empty selection becomes "-1", so the IN list below always has at least one
            // entry.
            if (String.IsNullOrEmpty(izabrani_konobari))
                izabrani_konobari = "-1";

            // Ids are split on commas, trimmed, and empty pieces are dropped. For example, "4, 7,"
            // yields ["4", "7"].
            List<string> idKonobara = izabrani_konobari.Split(',')
                                                       .Select(s => s.Trim())
                                                       .Where(s => s.Length > 0)
                                                       .ToList();
            // Input made only of commas and spaces, such as ", ,", leaves the list empty, so "-1"
            // is added here as well.
            if (idKonobara.Count < 1)
                idKonobara.Add("-1");

            // One parameter name is made per id, by position. ["4", "7"] gives "@idKonobar0,
            // @idKonobar1", which fills {6} in the query.
            string konobariParametri = String.Join(", ", idKonobara.Select((s, i) => "@idKonobar" + i));


            // Placeholders: {0} is the day, {1} the warehouse, {2} the percentage, {3}/{4} the
            // period bounds, {5} the payment codes and {6} the waiter parameter names. Only {6}
            // becomes real parameters; the rest are formatted into the SQL text. The price is per
            // unit of the goods (the order's price over the link's quantity), and the stock
            // subqueries take the goods' stock at that price.
            var VratiUgostiteljaPoKonobarima = String.Format(@"SELECT
  r.idRoba as idRoba
  , r.NazivRobe as NazivRobe
  , round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) as MaloprodajnaCena

  , IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') ) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' and SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND (DATE(DatumPrometaDobara)<date('{0}') ) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') ) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') ) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}') )) AND idMagacin2={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}') )) AND idMagacin2={1}  GROUP BY idRoba), 0)
      AS KolicinaNaZalihi

  , JedinicaMere
  , {2} as Procenat
  , IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(DatumPrometaDobara)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(DatumPrometaDobara)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(DatumPrometaDobara)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(DatumPrometaDobara)=date('{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)
      AS NabavljenaKolicina
  , IF(r.idTipRobe = 3, 0, 1) AS Jelo

  , IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND NOT SaRabatom=999999999.99 AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + sum(ks.Kolicina * v.Kolicina)
      AS UtrosenaKolicina

  , IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<=date('{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' and SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND (DATE(DatumPrometaDobara)<date('{0}')) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  AND NOT SaRabatom=999999999.99)) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}') )) AND idMagacin2={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}')  )) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 and r.MaloprodajnaCena = round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2) AND Status=1 AND (DATE(DatumPrometaDobara)<date('{0}') OR (CAST(DatumPrometaDobara AS DATE)=date('{0}') )) AND idMagacin2={1}  GROUP BY idRoba), 0)
    - sum(ks.Kolicina * v.Kolicina)
      AS KolicinaNaKrajuDana

  FROM
    `konobar stavke porudzbenice` ks
    join `konobar porudzbenica` kp on kp.`idKonobar porudzbenica` = ks.`idKonobar porudzbenica` and coalesce(kp.`Datum racuna`, kp.`Datum`) between '{3}' and '{4}'
    join `veza cenovnika i robe` v using(idCenovnik)
    join roba r2 on r2.idRoba = v.idRoba and r2.Magacin = (select idMagacin from magacin where Tip = 10 limit 1)
    join roba r on if(r.SifraRobe != '' and r2.SifraRobe != '', r.SifraRobe = r2.SifraRobe, if(r.StaraSifra != '', r.StaraSifra = r2.idRoba, r.NazivRobe = r2.NazivRobe))
    JOIN pdv p on p.idPDV = r.idPDV
    JOIN jedinicamere j on j.idJedinicaMere = r.idJedinicaMere

  WHERE
    r.idTipRobe in (2, 3)
    AND coalesce(r.idTipRobe, 1) <> 4
    and r.Magacin = {1}
    and coalesce(kp.Nacin_placanja, 0) in (-1{5})
    and kp.idKonobar in ({6})

  group by r2.idRoba, round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2)
  ORDER BY r.idRoba, r.MaloprodajnaCena != round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2), round(ks.Vrednost / ks.Kolicina / if(v.Kolicina = 0, 1.000, v.Kolicina), 2)
", ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"),
                                   Program.SifraMagacina,
                                   ProcenatUZavisnostiPDVObveznistva,
                                   od_period.ToString("yyyy-MM-dd HH:mm:ss"),
                                   do_period.ToString("yyyy-MM-dd HH:mm:ss"),
                                   cmd4Nacin_Placanja,
                                   konobariParametri);

            // The query links each ordered item, through the price list link, to goods r2 in the
            // warehouse whose Tip is 10. It then links r2 to goods r in the current warehouse: by
            // SifraRobe when both codes are non-empty, else by r.StaraSifra against r2's id, else
            // by name. Rows are grouped per r2 goods and unit price, so one item sold at two
            // prices yields two rows. Per goods, the row whose price equals r.MaloprodajnaCena
            // comes first. The stock subqueries test the same price, so rows at any other price
            // get 0 from them.
            var cmdUgostiteljaInicijalnoPoKonobarima =
                   new MySqlCommand(VratiUgostiteljaPoKonobarima, conn, transakcija);

            // Values are bound as strings in the same order as the names built above, so
            // @idKonobar{i} always carries idKonobara[i].
            for (int i = 0; i < idKonobara.Count; i++)
                cmdUgostiteljaInicijalnoPoKonobarima.Parameters.AddWithValue("@idKonobar" + i, idKonobara[i]);

            try
            {
                // For example, order lines (Vrednost 300, Kolicina 2) and (450, 3) with a link
                // Kolicina of 0.5 both give a unit price of 300 / 2 / 0.5 = 450 / 3 / 0.5 =
                // 300.00, so they fall in one group. A link Kolicina of 0 is divided as 1. That
                // group's sum(ks.Kolicina * v.Kolicina) is 2.5. It is added to UtrosenaKolicina
                // and subtracted from KolicinaNaKrajuDana, the only two columns that include the
                // orders themselves.
                MySqlDataReader resultZaliha = cmdUgostiteljaInicijalnoPoKonobarima.ExecuteReader();

                    // Each result row becomes a table row of 15 values. These are the ten query
                    // columns, then the header id, null, false, NabavljenaKolicina again (index 6)
                    // and 0.00m. The order must match TabelaUgostitelja's columns. Jelo comes out
                    // as 1 for goods type 2 and 0 for type 3, the only types the WHERE allows.
                    while (resultZaliha.Read())
                        TabelaUgostitelja.Rows.Add(new object[] 
                        { 
                            resultZaliha.GetValue(0),resultZaliha.GetValue(1),resultZaliha.GetValue(2),
                            resultZaliha.GetValue(3),resultZaliha.GetValue(4),resultZaliha.GetValue(5),
                            resultZaliha.GetValue(6),resultZaliha.GetValue(7),resultZaliha.GetValue(8),
                            resultZaliha.GetValue(9),((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"],null,false,resultZaliha.GetValue(6),0.00m
                        });

                // The reader is closed before Commit because the connection cannot run another
                // command while a reader is open on it.
                resultZaliha.Close();
                // After this point the header has no stored lines. The new rows stay in the Added
                // state in TabelaUgostitelja, so they count as unsaved changes, and OsveziPrikaz
                // will refuse to reload over them.
                transakcija.Commit();
            }
            catch (Exception greska)
            {
                // Failures are logged and shown to the user. Rows added before the failure are
                // removed and the stored lines are restored by the rollback.
                ErrorLogger.WriteToLog(greska, Program.ImeRadnogPrograma);
                TabelaUgostitelja.Clear();
                MessageBox.Show(greska.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                transakcija.Rollback();
            }
            finally
            {

                // The connection is closed whether the transfer committed, rolled back or threw
                // inside the try.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

            }

        }


        /// <summary>
        /// Reloads the current day's lines and sets the form's lock state. It returns true when the
        /// reload succeeded or there was nothing to reload, and false when unsaved changes blocked
        /// it or loading threw. A caller can use false to keep the user where they are.
        /// </summary>
        private bool OsveziPrikaz()
        {

            // With _po_konobarima set, nothing is reloaded, disabled or recomputed, and the table
            // keeps whatever it holds.
            if(_po_konobarima)
                return true;

            // New-line entry is disabled when there are no dates, no current line, or the current
            // line's Status is true. A DBNull Status counts as not true. This method only disables
            // the two controls and never re-enables them.
            if (TabelaDatuma.Rows.Count < 1 || PovezivanjeTabeleUgostitelja.Current == null ||
                PovezivanjeTabeleUgostitelja.Current != null &&
                ((DataRowView)PovezivanjeTabeleUgostitelja.Current)["Status"] != DBNull.Value &&
                (bool)((DataRowView)PovezivanjeTabeleUgostitelja.Current)["Status"])
            {
                novaStavkaToolStripMenuItem.Enabled = false;
                toolStripButton1.Enabled = false;
            }

            // Without any date row there is no date to read below, so the method returns before
            // the cast on the current date row.
            if (TabelaDatuma.Rows.Count < 1)
                return true;

            // GetChanges is non-null when any row is added, edited or deleted and not yet
            // accepted, including rows from the waiter transfer. Reloading would discard them, so
            // the user is warned and false is returned.
            if (TabelaUgostitelja.GetChanges() != null)
            {
                MessageBox.Show("Trenutne promene nisu snimljene!", "Upozorenje", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                // The shared query text is formatted with the current day as yyyy-MM-dd and the
                // warehouse id. The adapter's SelectCommand keeps the last day loaded until the
                // next call.
                AdapterTabeleUgostitelja.SelectCommand.CommandText = String.Format(cmdUgostiteljaInicijalno, 
                                                                            ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"),
                                                                            Program.SifraMagacina);

                // The table is cleared first because Fill adds to whatever rows the table already
                // holds.
                TabelaUgostitelja.Clear();
                AdapterTabeleUgostitelja.Fill(TabelaUgostitelja);

                IzracunajSume();

                // The form is locked only when the binding has a current line whose Status is
                // true. A position of -1, no current row or a DBNull Status unlocks it.
                if (PovezivanjeTabeleUgostitelja.Position != -1 && PovezivanjeTabeleUgostitelja.Current != null && 
                    ((DataRowView)PovezivanjeTabeleUgostitelja.Current)["Status"] != DBNull.Value &&
                    (bool) ((DataRowView) PovezivanjeTabeleUgostitelja.Current)["Status"])
                {
                    ZakljucavanjeForme();
                }
                else
                {
                    OtkljucavanjeForme();
                }

                return true;
            }
            catch (Exception greska)
            {
                // Load failures are only logged, with no message to the user, and false tells the
                // caller the view was not refreshed.
                ErrorLogger.WriteToLog(greska, Program.ImeRadnogPrograma);
                return false;
            }
        }

        /// <summary>
        /// The parameterless form removes only the grid's current line and leaves it unsaved.
        /// </summary>
        private void IzbrisiStavku()
        {
            IzbrisiStavku(false);
        }

        /// <summary>
        /// With sveStavke true, every line the binding holds is removed and saved at once.
        /// Otherwise only the current line is removed, and only when the grid has a current row.
        /// </summary>
        private void IzbrisiStavku(bool sveStavke)
        {
            if (sveStavke)
            {
                // Lines are removed one at a time from the top until none remain. The save
                // afterwards is what writes the removals to the database.
                while (PovezivanjeTabeleUgostitelja.Count > 0)
                {
                    PovezivanjeTabeleUgostitelja.RemoveAt(0);
                }
                SnimiPromene();
            }
            else if (dataGridView1.CurrentRow != null)
            {
                // Only the line is removed here. The change stays pending until it is saved.
                PovezivanjeTabeleUgostitelja.RemoveCurrent();
            }

            // Totals are recomputed on both paths, also when nothing was removed because the grid
            // had no current row.
            IzracunajSume();
        }

        /// <summary>
        /// Sums the drink and food turnover cells over the grid's rows, so the totals follow what
        /// the grid shows rather than every row of the table.
        /// </summary>
        private void IzracunajSume()
        {
            decimal ukupan_promet_od_pica = 0.00m;
            decimal ukupan_promet_od_jela = 0.00m;

            foreach (DataGridViewRow red in dataGridView1.Rows)
            {
                // DBNull is tested first because Convert.ToDecimal throws on DBNull. A plain null
                // cell value, as in a grid's new row, converts to 0.
                ukupan_promet_od_pica += red.Cells["PrometOdPica"].Value == DBNull.Value ? 0.00m : Convert.ToDecimal(red.Cells["PrometOdPica"].Value);
                ukupan_promet_od_jela += red.Cells["PrometOdJela"].Value == DBNull.Value ? 0.00m : Convert.ToDecimal(red.Cells["PrometOdJela"].Value);
            }
            // The pattern groups thousands and keeps two decimals. For example, 1234567.5 shows as
            // 1,234,567.50 and 0 as 0.00, with separators taken from the current culture.
            toolStripStatusLabel2.Text = String.Format("Ukupan promet od pića: {0:###,###,##0.00}", ukupan_promet_od_pica);
            toolStripStatusLabel3.Text = String.Format("Ukupan promet od jela: {0:###,###,##0.00}", ukupan_promet_od_jela);
        }
    }
}
