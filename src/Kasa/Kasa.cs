/*
 * Part of the cash register form that toggles whether service items show in the goods list, opens
 * the counter and turnover dialogs, and pulls items from chosen calculations into the current
 * receipt. For a transfer, the dialog's selected IDs are reduced to numbers. A grouped query sums
 * quantity per item and price over rows not yet transferred. Each resulting row goes through
 * UbaciUGrid. The receipt is then saved, and only the accepted rows are flagged as transferred.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;
using RMPCSharpMySql.FiskalniUredjaji.classes;

namespace RMPCSharpMySql.Kasa
{
  public partial class Kasa : Form
  {
    #region Properties
    private void Podesi_dozvoljenost_usluge(bool dozvoljeno)
    {
      // An empty filter shows every row, while "Usluga = 0" hides service rows from the goods
      // list.
      _dozvoli_usluge = dozvoljeno ? string.Empty : "Usluga = 0";
      PovezivanjeTabeleRobe.Filter = _dozvoli_usluge;
    }
    #endregion

    private void predajaSmeneToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
    {
      // Ties the fiscal device selection item to the enabled state of the shift handover item.
      izborFiskalnogUređajaToolStripMenuItem.Enabled = ((ToolStripMenuItem)sender).Enabled;
    }

    private void brojaciFiskalnogRacunaIBonaToolStripMenuItem_Click(object sender, EventArgs e)
    {
      new Azuriranje_internih_brojaca().ShowDialog();
    }

    private void pregledPrometaToolStripMenuItem_Click(object sender, EventArgs e)
    {
      new Pregled_prometa().ShowDialog();
    }

    private void prenosIzKalkulacijeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      Preuzmi_stavke();
    }

    /// <summary>
    /// Splits on commas, trims spaces and single quotes, and keeps only parts that parse as a long.
    /// For example, "'12', x,7" becomes "12,7". Null or empty input is returned unchanged.
    /// </summary>
    private static string Samo_brojevi(string lista)
    {
      if (string.IsNullOrEmpty(lista))
        return lista;

      List<string> delovi = new List<string>();
      foreach (string deo in lista.Split(','))
      {
        long id;
        if (long.TryParse(deo.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
          delovi.Add(id.ToString(CultureInfo.InvariantCulture));
      }
      return string.Join(",", delovi);
    }

    private void Preuzmi_stavke()
    {
      Prenos_iz_kalkulacije dlg = new Prenos_iz_kalkulacije();
      dlg.Kolona_unosa = kolonaUnosa;
      if (dlg.ShowDialog().Equals(DialogResult.OK))
      {
        this.Cursor = Cursors.WaitCursor;
        this.Refresh();

        // The list is inserted into the SQL with string.Format, so this reduction is what keeps
        // non-numeric text out of the query.
        string id_kalk_lista = Samo_brojevi(dlg.Izabrane_kalkulacije_ID);
        const string SQL =
        @"select
    r.idRoba as idRoba
  , r.StaraSifra as KorisnickaSifra
  , r.SifraRobe as Barkod

  , sum(s.Kolicina) as kolicina

  , s.ProdajnaCena as cena

  from
    stavke s
  join roba r using(idRoba)

  where
    s.idZaglavlje in ({0})
    and coalesce(s.Preneta_u_kasu, 0) = 0
  
  group by s.idRoba, s.ProdajnaCena

  order by s.idStavke
";
        DataTable dt_konstrukcija = new DataTable();
        MySqlDataAdapter da = new MySqlDataAdapter(string.Format(SQL, id_kalk_lista), Program.ConnectionString);
        da.Fill(dt_konstrukcija);

        na_displej = false; // bez ispisivanja na displej
        DataRow row = null;
        List<DataRow> prenete = new List<DataRow>();
        for (int i = 0; i < dt_konstrukcija.Rows.Count; i++ )
        {
          row = dt_konstrukcija.Rows[i];
          // Stops at the fiscal device's per-receipt limit. Rows after the break are not added to
          // prenete, so they stay unmarked and can be transferred later.
          if (FiskalniUredjaj != null && PovezivanjeTabeleKasaStavke.Count >= FiskalniUredjaj.MOGUCI_BROJ_STAVKI_PO_RACUNU)
          {
            MessageBox.Show(
              string.Format(@"Dostignut je maksimalni broj stavki po računu ({0}).

Zatvorite (odštampajte) račun i možete nastaviti sa prodajom.
(Jedna prodaja iz dva ili više računa.)
"
              , FiskalniUredjaj.MOGUCI_BROJ_STAVKI_PO_RACUNU));
            break;
          }

          // Only the last row writes to the customer display, which avoids flicker during a bulk
          // insert.
          na_displej = i.Equals(dt_konstrukcija.Rows.Count - 1);
          // Only rows that UbaciUGrid accepts are remembered for marking.
          if (UbaciUGrid(
              row[kolonaUnosa].ToString(),
              Convert.ToDecimal(row["kolicina"]),
              Convert.ToDecimal(row["cena"])))
            prenete.Add(row);
        }
        SacuvajStavke();

        // tek ovde se markiraju kao Preneta_u_kasu = 1 .. jer je unos nadomak uspeha
        using (MySqlConnection veza = (MySqlConnection)conn.Clone())
        {
          veza.Open();
          // Matches on idRoba and ProdajnaCena, the same keys the query grouped by, so every
          // source row summed into a transferred line gets flagged. The single command is reused,
          // so its parameters are cleared before each row.
          MySqlCommand oznaci = new MySqlCommand(string.Format("update stavke set Preneta_u_kasu = 1 where idZaglavlje in ({0}) and coalesce(Preneta_u_kasu, 0) = 0 and idRoba = @idRoba and ProdajnaCena = @cena", id_kalk_lista), veza);
          foreach (DataRow prenet in prenete)
          {
            oznaci.Parameters.Clear();
            oznaci.Parameters.AddWithValue("@idRoba", prenet["idRoba"]);
            oznaci.Parameters.AddWithValue("@cena", prenet["cena"]);
            oznaci.ExecuteNonQuery();
          }
        }
      }
      dlg.Dispose();

      // Runs even when the dialog is cancelled, restoring display output and the cursor.
      na_displej = true; // opet uključivanje ispisa
      this.Cursor = Cursors.Default;
    }

    #region Disposed
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
