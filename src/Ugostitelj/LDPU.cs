/*
 * Maintains a grid of food and drink items for the header row currently selected in
 * PovezivanjeTabeleDatuma, backed by TabelaUgostitelja and written back through
 * AdapterTabeleUgostitelja. NovaStavka lets the user pick an item in the Roba dialog and checks
 * its type. If the item is not already listed, three scalar queries over stavke joined to
 * zaglavlje compute its quantities for the selected date and warehouse, and a new row is appended.
 * SnimiPromene recalculates UtrosenaKolicina for new and changed rows, saves the table, sets
 * zaglavlje.Iznos to the turnover total and refreshes the view. Both methods open the shared conn
 * on demand and close it in finally, and the _po_konobarima flag turns saving off.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using RMPCSharpMySql.NorrevexUtil.Sifrarnici;
using RMPCSharpMySql.NorrevexUtil;

namespace RMPCSharpMySql.Ugostitelj
{
    public partial class LDPU : Form
    {
        /// <summary>
        /// Adds one item to the grid; if the chosen item is already there, it only moves the focus
        /// to that row.
        /// </summary>
        private void NovaStavka()
        {

            // The dialog is read after OK through its dataGridView1.CurrentRow, so every value
            // below comes from the row the user left selected.
            RMPCSharpMySql.NorrevexUtil.Sifrarnici.Roba RobaForma =
               new RMPCSharpMySql.NorrevexUtil.Sifrarnici.Roba(Program.ConnectionString, Program.SifraMagacina, Program.StampatiDatumStampeFuter);

            // Hides the item code column when Program.TipSifriranja equals 1.
            RobaForma.SakrijKolonuSifraRobe(Program.TipSifriranja == 1);

            try
            {
                bool DaLiPostoji = false;
                if (RobaForma.ShowDialog() == DialogResult.OK)
                {
                    // Rejects a null TipRobe and any uint type other than 2 or 3; a non-null value
                    // that is not a uint passes this check.
                    if (RobaForma.dataGridView1.CurrentRow.Cells["TipRobe"].Value == DBNull.Value ||
                         RobaForma.dataGridView1.CurrentRow.Cells["TipRobe"].Value is uint && (uint)RobaForma.dataGridView1.CurrentRow.Cells["TipRobe"].Value != 2u && (uint)RobaForma.dataGridView1.CurrentRow.Cells["TipRobe"].Value != 3u)
                    {
                        MessageBox.Show("Ne mozete uneti robu koja nije jelo ili pice", "Greska", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;

                    }
                    // The cast assumes idRoba is a boxed uint; any other type throws, and the
                    // catch below only logs it.
                    uint SifraRobe = (uint)RobaForma.dataGridView1.CurrentRow.Cells["idRoba"].Value;

                    // The loop has no break, so if the item appears more than once, the focus ends
                    // on the last matching row.
                    foreach (DataGridViewRow dgvr in dataGridView1.Rows)
                    {
                        // Each grid row must hold a uint idRoba; a row with anything else throws,
                        // and no item is added.
                        if ((uint)dgvr.Cells["idRoba"].Value == SifraRobe)
                        {

                            DaLiPostoji = true;
                            dataGridView1.CurrentCell = dgvr.Cells["NazivJelaPica"];

                        }
                    }

                    if (!DaLiPostoji)
                    {
                        // These commands are only built here; they run after conn is opened
                        // further down, and the first two execute inside the Rows.Add call.
                        MySqlCommand JedinicaMereComm =
                            new MySqlCommand("SELECT JedinicaMere FROM jedinicamere WHERE idJedinicaMere=?idJedinicaMere", conn);
                        JedinicaMereComm.Parameters.AddWithValue("?idJedinicaMere", RobaForma.dataGridView1.CurrentRow.Cells["idJedinicaMere"].Value);

                        // The selected column comes from ProcenatUZavisnostiPDVObveznistva pasted
                        // into the SQL, so the rate returned depends on that field's current text.
                        MySqlCommand ProcenatComm =
                        new MySqlCommand("SELECT " + ProcenatUZavisnostiPDVObveznistva + " as Procenat FROM pdv p WHERE idPDV=?idPDV", conn);
                        ProcenatComm.Parameters.AddWithValue("?idPDV", RobaForma.dataGridView1.CurrentRow.Cells["idPDV"].Value);

                        // Returns 0 for type 3 and 1 for anything else, so with the check above
                        // type 2 gives 1 and type 3 gives 0.
                        MySqlCommand TipJelo =
                            new MySqlCommand("SELECT IF(idTipRobe=3,0,1) AS Jelo FROM roba WHERE idRoba=?idRoba", conn);
                        TipJelo.Parameters.AddWithValue("?idRoba", SifraRobe);

                        // Sums quantities dated exactly on the selected day for codes P, U, k, C
                        // and v, where v is matched on idRoba2 and idMagacin2. P falls back to
                        // DatumDokumenta when DatumPrometaDobara is null. IFNULL turns a missing
                        // sum into 0. The date, warehouse and item code are inserted as text with
                        // String.Format.
                        MySqlCommand PocetnaKolicina =
                            new MySqlCommand(
                                String.Format(
                                    @"SELECT 
    IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND {2} = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND {2} = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND {2} = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND {2} = stavke.idRoba AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND {2} = stavke.idRoba2 AND Status=1 AND DATE(DatumPrometaDobara)='{0}' AND idMagacin2={1}  GROUP BY idRoba), 0)",
                                      ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"),
                                      Program.SifraMagacina,
                                      SifraRobe), conn);


                        // Signed running balance. P, S, U, k, C on idRoba and v on idRoba2 are
                        // added; l, m, o, i, D, C on idRoba2 and v on idRoba are subtracted. P, U,
                        // i, k, incoming C and incoming v count only days before the date, and the
                        // rest also include the date itself. Code o counts Status=0 rows whose
                        // ZavisniTroskovi is below 1. The binary keyword makes the l comparison
                        // case-sensitive.
                        MySqlCommand KolicinaNaKrajuDana =
                            new MySqlCommand(String.Format(
                            @"
                                                                   SELECT IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND {2} = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<'{0}' AND  idMagacin={1}  GROUP BY idRoba), 0)
                                                                        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND {2} = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0) 
	                                                                    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
	                                                                    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
                                                                        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0)
                                                                        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin={1}  GROUP BY idRoba), 0)
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND {2} = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}' )) AND idMagacin2={1}  GROUP BY idRoba), 0)
                                                                        - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND {2} = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  )) AND idMagacin={1}  GROUP BY idRoba), 0)
                                                                        + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND {2} = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' ) AND idMagacin2={1}  GROUP BY idRoba), 0)",
                            ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"), Program.SifraMagacina, SifraRobe), conn);

                        // Sums same-day rows for l, m, o, D, C on idRoba2, v on idRoba, and i,
                        // leaving out i rows whose SaRabatom holds the 999999999.99 marker.
                        MySqlCommand IzlazUKasnimDatumima =
                            new MySqlCommand(
                                String.Format(
        @"SELECT 
      IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND {2} = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0) 
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND {2} = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0) 
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND {2} = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0) 
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND {2} = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND NOT SaRabatom=999999999.99 AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND {2} = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND {2} = stavke.idRoba2 AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin2={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND {2} = stavke.idRoba AND Status=1 AND CAST(DatumPrometaDobara AS DATE)='{0}' AND idMagacin={1}  GROUP BY idRoba), 0) 
AS UtrosenaKolicina",
                                      ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"), Program.SifraMagacina, SifraRobe), conn);

                        // Opened only now, after all commands exist, because each command is bound
                        // to conn and executes against it.
                        if (conn.State == ConnectionState.Closed)
                            conn.Open();

                        // The results may be DBNull or a non-decimal type, so they are kept as
                        // objects and checked before any arithmetic.
                        Object ObjectKolicinaNaKrajuDana = KolicinaNaKrajuDana.ExecuteScalar();
                        Object ObjectPocetnaKolicina = PocetnaKolicina.ExecuteScalar();
                        Object ObjectIzlazUKasnimDatumima = IzlazUKasnimDatumima.ExecuteScalar();

                        // A result that is not a decimal counts as 0. For example, a balance of
                        // 10, plus 4 on the day, minus 3 going out gives 11.
                        decimal dKolicinaNaKrajuDana =
                        (ObjectKolicinaNaKrajuDana is decimal ? (decimal)ObjectKolicinaNaKrajuDana : 0)
                        +
                        (ObjectPocetnaKolicina is decimal ? (decimal)ObjectPocetnaKolicina : 0)
                        -
                        (ObjectIzlazUKasnimDatumima is decimal ? (decimal)ObjectIzlazUKasnimDatumima : 0);


                        // The values are positional, so their order must match the column order of
                        // TabelaUgostitelja. The raw query objects and the computed sum go into
                        // separate columns, and ObjectPocetnaKolicina is stored twice. The unit
                        // and rate queries run here while conn is still open.
                        TabelaUgostitelja.Rows.Add(
                            SifraRobe,
                            Program.BezbedanString(RobaForma.dataGridView1.CurrentRow.Cells["NazivRobe"].Value),
                            RobaForma.dataGridView1.CurrentRow.Cells["MaloprodajnaCena"].Value,
                            ObjectKolicinaNaKrajuDana,
                            JedinicaMereComm.ExecuteScalar(),
                            ProcenatComm.ExecuteScalar(),
                            ObjectPocetnaKolicina,
                            TipJelo.ExecuteScalar(),
                            ObjectIzlazUKasnimDatumima,
                            dKolicinaNaKrajuDana,
                            ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"],
                            null,
                            false,
                            ObjectPocetnaKolicina,
                            decimal.Zero
                            );
                        // Moves the focus to the appended row, which is now the last one.
                        dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["NazivJelaPica"];


                        // Saving is enabled only when _po_konobarima is false, which matches the
                        // early return in SnimiPromene.
                        snimiToolStripMenuItem.Enabled = !_po_konobarima;

                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors are only logged; the user gets no message, and the grid stays unchanged
                // unless Rows.Add already ran.
                ErrorLogger.WriteToLog(Ex, Program.ImeRadnogPrograma);

            }
            finally
            {
                // Closes the shared connection on every path so that the next method can open it
                // again.
                if (conn.State != ConnectionState.Closed)
                    conn.Close();
            }


        }

        /// <summary>
        /// Saves without writing sale prices into the goods table.
        /// </summary>
        private bool SnimiPromene()
        {
            return SnimiPromene(false);
        }

        /// <summary>
        /// When the flag is set, Ubaci_prodajne_cene_u_sifrarnik runs after the recalculation and
        /// before the table is written.
        /// </summary>
        private bool SnimiPromene(bool ubaci_prodajne_cene_u_sifrarnik_robe)
        {

            // In _po_konobarima mode nothing is written, but true is returned, so callers treat
            // the save as successful.
            if (_po_konobarima)
            {
                return true;
            }
            // Pushes the pending cell edit and then the binding source edit into
            // TabelaUgostitelja; without this, the last typed value would be missing from the
            // recalculation and from the update.
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            PovezivanjeTabeleUgostitelja.EndEdit();


            bool uspesno = false;
            try
            {
                // Refresh repaints the form so the wait cursor shows before the blocking queries
                // start.
                this.Cursor = Cursors.WaitCursor;
                this.Refresh();

                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                // Computes the stock balance through the selected date inclusive, minus ?Kolicina,
                // which is the quantity entered for the row. The date and warehouse are formatted
                // into the text, while the item code and quantity are parameters, so one command
                // serves every row. The term for i rows with the SaRabatom marker adds
                // NabavnaVrednostBezPDV instead of Kolicina, counts only earlier days and has no
                // Status filter.
                MySqlCommand UtrosenaKolicinaComm =
                           new MySqlCommand(
                               string.Format(
                               @"                            
SELECT IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'P' AND ?Sifra = stavke.idRoba AND Status=1 AND DATE(COALESCE(DatumPrometaDobara, DatumDokumenta))<='{0}' AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'U' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(NabavnaVrednostBezPDV) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND SaRabatom=999999999.99 AND ?Sifra = stavke.idRoba AND (DATE(DatumPrometaDobara)<'{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'S' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE binary Opis = 'l' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'm' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'o' AND ?Sifra = stavke.idRoba AND (Status=0 AND COALESCE(ZavisniTroskovi,0)<1.0) AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0) 
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'i' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<'{0}' OR (CAST(DatumPrometaDobara AS DATE)='{0}'  AND NOT SaRabatom=999999999.99)) AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'k' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'D' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'C' AND ?Sifra = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)
    - IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND ?Sifra = stavke.idRoba AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin={1}  GROUP BY idRoba), 0)
    + IFNULL((SELECT SUM(Kolicina) FROM stavke JOIN zaglavlje USING(idZaglavlje) WHERE Opis = 'v' AND ?Sifra = stavke.idRoba2 AND Status=1 AND (DATE(DatumPrometaDobara)<='{0}') AND idMagacin2={1}  GROUP BY idRoba), 0)-?Kolicina",
                               ((DateTime)((DataRowView)PovezivanjeTabeleDatuma.Current)["DatumPrometaDobara"]).ToString("yyyy-MM-dd"), Program.SifraMagacina.ToString()), conn);
                // Both parameters are declared once, and their values are replaced for each row in
                // the loop.
                UtrosenaKolicinaComm.Parameters.Add("?Kolicina", MySqlDbType.Decimal);
                UtrosenaKolicinaComm.Parameters.Add("?Sifra", MySqlDbType.Int32);
                // Only added or modified rows are recalculated; unchanged rows keep their stored
                // UtrosenaKolicina.
                foreach (DataRow dr in TabelaUgostitelja.Select(string.Empty, string.Empty, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
                {
                    // Skips any row whose state is Deleted, whose column values cannot be read.
                    if (!dr.RowState.Equals(DataRowState.Deleted))
                    {
                        UtrosenaKolicinaComm.Parameters["?Kolicina"].Value = Convert.ToDecimal(dr["KolicinaNaKrajuDana"]);
                        UtrosenaKolicinaComm.Parameters["?Sifra"].Value = dr["idRoba"];

                        // Example: a balance of 20 with 12 entered gives 8, and a
                        // Nabavljena_kolicina_razlika of 2 makes 10. Convert.ToDecimal throws on
                        // DBNull, so a row with an empty quantity stops the save in the catch.
                        dr["UtrosenaKolicina"] = Convert.ToDecimal(UtrosenaKolicinaComm.ExecuteScalar()) + Convert.ToDecimal(dr["Nabavljena_kolicina_razlika"]);
                    }
                }
                if (ubaci_prodajne_cene_u_sifrarnik_robe)
                {
                    Ubaci_prodajne_cene_u_sifrarnik();
                }
                // Ends the edit again so that changes made by the loop or by the price step are
                // committed before the adapter reads the rows.
                PovezivanjeTabeleUgostitelja.EndEdit();

                // The adapter writes each inserted, changed and deleted row with its configured
                // commands.
                AdapterTabeleUgostitelja.Update(TabelaUgostitelja);

                // Reopens conn if it is closed after Update, because the commands below need an
                // open connection.
                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                MySqlCommand UpdejtIznos = new MySqlCommand("UPDATE zaglavlje SET Iznos=?Iznos WHERE idZaglavlje=?idZaglavlje", conn);
                UpdejtIznos.Parameters.AddWithValue("?idZaglavlje", ((DataRowView)PovezivanjeTabeleDatuma.Current)["idZaglavlje"]);
                // Compute returns DBNull when no row gives a sum, and then 0.00 (scale 2) is
                // written instead. Otherwise the sum of the two turnover columns is written, and
                // Compute runs a second time to get it.
                UpdejtIznos.Parameters.AddWithValue("?Iznos",
                    TabelaUgostitelja.Compute("SUM(PrometOdPica)+SUM(PrometOdJela)", "") == DBNull.Value ?
                    new decimal(0, 0, 0, false, (byte)2) : TabelaUgostitelja.Compute("SUM(PrometOdPica)+SUM(PrometOdJela)", "")
                    );
                UpdejtIznos.ExecuteNonQuery();
                UpdejtIznos.Parameters.Clear();
                 // Runs the shared SQL in Program.KolicinaNaZalihamaUpdate after the document
                 // total has been stored.
                 new MySqlCommand(Program.KolicinaNaZalihamaUpdate, conn).ExecuteNonQuery();

                // Reloads the view from the database, and then saving is turned off until the next
                // edit.
                OsveziPrikaz();
                
                snimiToolStripMenuItem.Enabled = false;

                // Set only if every step above completed without an exception.
                uspesno = true;
            }
            catch (Exception Ex)
            {
                // Logs the error and also shows its message, unlike NovaStavka, which only logs.
                ErrorLogger.WriteToLog(Ex, Program.ImeRadnogPrograma);
                MessageBox.Show("Došlo je do greške:" + Environment.NewLine + Ex.Message, "Greška...");
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

            }
            // The cursor is reset outside finally; it runs after both success and a caught
            // failure.
            this.Cursor = Cursors.Default;
            return uspesno;

        }
    }
}
