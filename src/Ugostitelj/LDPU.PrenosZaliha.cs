/*
 * Rebuilds the grid table of the current date header with per-article stock figures for one day
 * and one warehouse. The header comes from the current row of PovezivanjeTabeleDatuma, and
 * NovoZaglavlje is called first when there is none. After the user confirms, the grid is cleared,
 * the header's saved lines are deleted and one SQL query fills the grid, all inside one
 * transaction that is committed when the read succeeds and rolled back when it fails. The shared
 * connection is opened only if closed and is closed again at the end.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Linq;

namespace RMPCSharpMySql.Ugostitelj
{
    public partial class LDPU : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Replaces the grid rows with freshly computed stock rows. The rest of the method reads
        /// the header's idZaglavlje and DatumPrometaDobara through PovezivanjeTabeleDatuma.Current.
        /// </summary>
        private void PrenosZaliha()
        {
            // The header is only created when the binding has no rows or no current row; otherwise
            // the existing current header is reused.
            if (PovezivanjeTabeleDatuma.Count < 1 || PovezivanjeTabeleDatuma.Current == null)
            {
                NovoZaglavlje();
            }

            // The prompt appears only when the grid already holds rows. Button2 (No) is the
            // default, so pressing Enter cancels.
            if (TabelaUgostitelja.Rows.Count > 0)
            {
                //ako popunjeni atrikli - upozorenje 
                DialogResult dialogResult = MessageBox.Show("Trenutne izmene (atrikli) će biti izbrisani." + Environment.NewLine + "Da li želite nastaviti prenos zaliha?", "Upozorenje...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // Any answer other than Yes returns before the grid is cleared or anything is
                // deleted.
                if (!dialogResult.Equals(DialogResult.Yes))
                {
                    return;
                }
            }
            TabelaUgostitelja.Clear();
            TabelaUgostitelja.AcceptChanges();

            // A transaction needs an open connection; the finally block closes it again whatever
            // happens.
            if (conn.State == ConnectionState.Closed) { conn.Open(); }
            // The DELETE and the reload share one transaction, so a failed reload keeps the saved
            // lines.
            MySqlTransaction transakcija = conn.BeginTransaction();
            if (((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"] != null)
            {
                // Removes every saved line of this header. It runs in the same transaction, so the
                // removal only becomes permanent at the Commit after the reader finishes.
                MySqlCommand DeleteStavke = new MySqlCommand("DELETE FROM stavke WHERE idZaglavlje=@idZaglavlje", conn, transakcija);
                DeleteStavke.Parameters.AddWithValue("@idZaglavlje", ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"]);
                DeleteStavke.ExecuteNonQuery();
            }

            #region SqlFormula

            MySqlCommand PrenosZalihaCommand = new MySqlCommand(
                  @"SELECT r.idRoba,
    r.NazivRobe,
    r.MaloprodajnaCena,

     IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum ) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' and SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba AND (DATE(DatumPrometaDobara)<@Datum ) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum ) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum ) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum )) AND idMagacin2=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum )) AND idMagacin2=@Magacin  GROUP BY idRoba), 0) AS KolicinaNaZalihi,

    JedinicaMere,
    " + ProcenatUZavisnostiPDVObveznistva + @" as Procenat,
          IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND DATE(DatumPrometaDobara)=@Datum AND idMagacin2=@Magacin  GROUP BY idRoba), 0)  AS NabavljenaKolicina,
    IF(idTipRobe=3,0,1) AS Jelo,

          IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND NOT SaRabatom=999999999.99 AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin2=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0) AS UtrosenaKolicina,

    IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND r.idRoba = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<=@Datum AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' and SaRabatom=999999999.99 AND r.idRoba = stavke.idRoba AND (DATE(DatumPrometaDobara)<@Datum) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND r.idRoba = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0) 
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  AND NOT SaRabatom=999999999.99)) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum )) AND idMagacin2=@Magacin  GROUP BY idRoba), 0)
        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum  )) AND idMagacin=@Magacin  GROUP BY idRoba), 0)
        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND r.idRoba = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<@Datum OR (CAST(DatumPrometaDobara AS DATE)=@Datum )) AND idMagacin2=@Magacin  GROUP BY idRoba), 0)
            AS KolicinaNaKrajuDana

FROM roba r
    JOIN pdv p USING(idPDV)
    JOIN jedinicamere USING(idJedinicaMere)
    WHERE (r.idTipRobe=2 OR r.idTipRobe=3) AND coalesce(r.idTipRobe, 1) <> 4 AND Magacin=@Magacin
    ORDER BY r.idRoba", conn, transakcija);
            // The header's DatumPrometaDobara must hold a DateTime for this cast. The yyyy-MM-dd
            // text carries no time part, so it lines up with the DATE(...) and CAST(... AS DATE)
            // comparisons in the query.
            PrenosZalihaCommand.Parameters.AddWithValue("@Datum", ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"));
            // Binds the warehouse in both the article filter and every subquery, so all figures
            // refer to the same warehouse.
            PrenosZalihaCommand.Parameters.AddWithValue("@Magacin", Program.SifraMagacina);

            // Any failure while reading is logged and shown; the grid is then emptied and the
            // DELETE is rolled back.
            try
            {
                //intisha svake robe
                MySqlDataReader mysqldr = PrenosZalihaCommand.ExecuteReader();
                // Each reader row becomes one grid row. An empty result leaves the grid empty, and
                // the deletion is still committed.
                while (mysqldr.Read())
                {
                    // The 15 values must follow TabelaUgostitelja's column order. idZaglavlje ties
                    // every row to the current header; _Opis is null and _Status is false for each
                    // new row.
                    TabelaUgostitelja.Rows.Add(
                        new Object[] {
                mysqldr.GetValue(0), //idRoba
                mysqldr.GetValue(1), //Naziv
                mysqldr.GetValue(2), //Cena
                mysqldr.GetValue(3), //Stanje
                mysqldr.GetValue(4), //mera
                mysqldr.GetValue(5), //Procenat
                mysqldr.GetValue(6), //nabavljena koli
                mysqldr.GetValue(7), //Jelo
                mysqldr.GetValue(8), //utrošene
                mysqldr.GetValue(9), //stanje na kraju dana
                ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"], //idZaglavlje
                null, //_Opis
                false, //_Status
                mysqldr.GetValue(6),    //dodatno za kontrolu uporeduje se sa utrosenom i na osnovu toga se kiri redosled stavki
                0.0M
            });
                }
                // The reader is closed before Commit because the connection cannot run another
                // command while a reader is open on it.
                mysqldr.Close();
                // Committing here makes the deletion of the old saved lines permanent; the new
                // rows exist only in the grid table until they are saved.
                transakcija.Commit();
            }

            catch (Exception ex)
            {
                // The exception is logged before the grid is emptied and the message shown.
                ErrorLogger.WriteToLog(ex, Program.ImeRadnogPrograma); 
                TabelaUgostitelja.Clear();
                MessageBox.Show(ex.Message, "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The rollback runs after the user closes the message box, so the deleted lines
                // return only at that point.
                transakcija.Rollback();
            }
            finally
            {
                // Closing in finally also ends a reader left open by a failure.
                if (conn.State != ConnectionState.Closed) { conn.Close(); }
            }
            #endregion //SqlFormula
            // Saving is enabled unless _po_konobarima is true. This runs after both a successful
            // and a failed load, but not after the user declines the prompt.
            snimiToolStripMenuItem.Enabled = !_po_konobarima;
        }
        #endregion
    }
}
