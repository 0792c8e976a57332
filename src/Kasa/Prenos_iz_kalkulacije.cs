/*
 * Lets the user pick the warehouse's 'U' documents that still have lines with Preneta_u_kasu 0 or
 * NULL. The constructor loads the documents and all their pending lines once, with the same
 * condition. The lower grid is filtered to the current document whenever that changes, and again
 * when the form is shown. Kolona_unosa should be set before showing, since it decides which code
 * column is visible. Prenesi fills Izabrane_kalkulacije_ID before the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Kasa
{
    /// <summary>
    /// Picks the warehouse's costings ('U') that have lines not yet taken over into the cash
    /// register; the lines of the current costing show with the code the register enters them by.
    /// </summary>
    public class Prenos_iz_kalkulacije : Form
    {
        private readonly DataGridView kalkulacijeDataGridView = new DataGridView();
        private readonly DataGridView stavkeDataGridView = new DataGridView();
        private readonly BindingSource kalkulacije = new BindingSource();
        /// <summary>
        /// A view over all pending lines of every listed document; only its filter changes.
        /// </summary>
        private readonly DataView stavke;

        /// <summary>
        /// The column of the goods the register enters them by: idRoba, KorisnickaSifra or Barkod.
        /// </summary>
        public string Kolona_unosa { get; set; }

        /// <summary>
        /// The chosen costings' ids, comma separated.
        /// </summary>
        public string Izabrane_kalkulacije_ID { get; private set; }

        public Prenos_iz_kalkulacije()
        {
            // Shared by both queries, so the counts and the shown lines agree; BINARY makes the
            // 'U' match case-sensitive.
            const string neprenete = " FROM zaglavlje z JOIN stavke s USING(idZaglavlje) JOIN roba r USING(idRoba) WHERE BINARY z.Opis = 'U' AND z.idMagacin = ?idMagacin AND COALESCE(s.Preneta_u_kasu, 0) = 0";
            DataTable tabela = new DataTable();
            // COUNT(*) per document is its number of pending lines; documents with none give no
            // row.
            MySqlDataAdapter da = new MySqlDataAdapter("SELECT z.idZaglavlje, z.BrojDokumenta AS Broj, z.DatumDokumenta AS Datum, z.Iznos, COUNT(*) AS `Stavki za prenos`" + neprenete
                + " GROUP BY z.idZaglavlje ORDER BY z.DatumDokumenta, z.idZaglavlje", Program.ConnectionString);
            da.SelectCommand.Parameters.AddWithValue("?idMagacin", Program.SifraMagacina);
            da.Fill(tabela);
            kalkulacije.DataSource = tabela;
            tabela = new DataTable();
            // The adapter is reused with new text, and the ?idMagacin parameter stays set.
            da.SelectCommand.CommandText = "SELECT z.idZaglavlje, r.idRoba, r.StaraSifra AS KorisnickaSifra, r.SifraRobe AS Barkod, r.NazivRobe AS Naziv, s.Kolicina AS `Količina`, s.ProdajnaCena AS Cena" + neprenete + " ORDER BY s.idStavke";
            da.Fill(tabela);
            stavke = tabela.DefaultView;

            kalkulacijeDataGridView.Dock = DockStyle.Top;
            kalkulacijeDataGridView.Height = 180;
            stavkeDataGridView.Dock = DockStyle.Fill;
            foreach (DataGridView grid in new[] { kalkulacijeDataGridView, stavkeDataGridView })
            {
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            kalkulacijeDataGridView.DataSource = kalkulacije;
            stavkeDataGridView.DataSource = stavke;
            // The lower grid follows the current document.
            kalkulacije.CurrentChanged += (s, e) => PrikaziStavke();
            FlowLayoutPanel dugmad = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button odustani = new Button { Text = "&Odustani", DialogResult = DialogResult.Cancel };
            Button prenesi = new Button { Text = "&Prenesi", DialogResult = DialogResult.OK };
            // Izaberi runs in the click, before ShowDialog returns OK.
            prenesi.Click += (s, e) => Izaberi();
            dugmad.Controls.AddRange(new Control[] { odustani, prenesi });
            // Docking lays out the last-added controls first, so the Fill grid, added first, takes
            // the space left by the top grid and the buttons.
            Controls.AddRange(new Control[] { stavkeDataGridView, kalkulacijeDataGridView, dugmad });
            // With no documents, only Cancel is usable.
            prenesi.Enabled = kalkulacije.Count > 0;
            AcceptButton = prenesi;
            CancelButton = odustani;
            ClientSize = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Prenos iz kalkulacije";
            // Applied again once shown, when the bound grid has its columns.
            Shown += (s, e) => PrikaziStavke();
        }

        private void PrikaziStavke()
        {
            DataRowView kalkulacija = kalkulacije.Current as DataRowView;
            // Example: current document 42 gives "idZaglavlje = 42"; with no current document the
            // filter uses 0.
            stavke.RowFilter = "idZaglavlje = " + (kalkulacija == null ? "0" : kalkulacija["idZaglavlje"].ToString());
            foreach (string kolona in new[] { "idZaglavlje", "idRoba", "KorisnickaSifra", "Barkod" })
                if (stavkeDataGridView.Columns.Contains(kolona))
                    stavkeDataGridView.Columns[kolona].Visible = kolona == Kolona_unosa;
        }

        /// <summary>
        /// The selected costings, or the current one when none is selected.
        /// </summary>
        private void Izaberi()
        {
            List<string> idovi = new List<string>();
            // Ids are taken from the rows' bound data, in the order SelectedRows lists them.
            foreach (DataGridViewRow red in kalkulacijeDataGridView.SelectedRows)
                idovi.Add(((DataRowView)red.DataBoundItem)["idZaglavlje"].ToString());
            if (idovi.Count == 0 && kalkulacije.Current != null)
                idovi.Add(((DataRowView)kalkulacije.Current)["idZaglavlje"].ToString());
            // Example: "12,15"; the string is empty when there are no documents.
            Izabrane_kalkulacije_ID = string.Join(",", idovi.ToArray());
        }
    }
}
