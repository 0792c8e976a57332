using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.Konobar.Sifrarnici
{
    /// <summary>
    /// The waiter's price list of the warehouse. In sale (Prodaja) the rows picked when it closes
    /// with "U redu" (or a double click) are the ones the waiter enters.
    /// </summary>
    public class Cenovnik : NorrevexUtil.Sifrarnici.Sifrarnik
    {
        private bool prodaja;
        private readonly Kasa.IFiskalniUredjaj fiskalniUredjaj;

        public Cenovnik(string connectionString, bool stampatiDatumStampeFuter, Kasa.IFiskalniUredjaj fiskalniUredjaj)
            : base(connectionString, "Cenovnik", "SELECT idCenovnik, Sifra, Naziv, Cena, idMagacin FROM Cenovnik WHERE idMagacin = @idMagacin ORDER BY Sifra", new MySqlParameter("@idMagacin", Program.SifraMagacina))
        {
            this.fiskalniUredjaj = fiskalniUredjaj;
            Tabela.Columns["idMagacin"].DefaultValue = Program.SifraMagacina;
            dataGridView1.Columns["idCenovnik"].Visible = dataGridView1.Columns["idMagacin"].Visible = false;
            dataGridView1.Columns["Sifra"].HeaderText = "Šifra";
            dataGridView1.Columns["Sifra"].Name = "šifraDataGridViewTextBoxColumn";
            dataGridView1.CellDoubleClick += (s, e) => { if (prodaja && e.RowIndex >= 0) AcceptButton.PerformClick(); };
        }

        public bool Prodaja
        {
            get { return prodaja; }
            set
            {
                prodaja = value;
                dataGridView1.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
                AcceptButton = (IButtonControl)Controls["buttonOK"];
            }
        }

        /// <summary>
        /// The picked rows in the grid's order.
        /// </summary>
        public List<DataGridViewRow> Izabrani_redovi
        {
            get
            {
                List<DataGridViewRow> redovi = new List<DataGridViewRow>();
                foreach (DataGridViewRow red in dataGridView1.Rows)
                    if (red.Selected && !red.IsNewRow)
                        redovi.Add(red);
                return redovi;
            }
        }
    }

    /// <summary>
    /// Norms: how much of which goods one price-list entry uses.
    /// </summary>
    public class Normativi : NorrevexUtil.Sifrarnici.Sifrarnik
    {
        public Normativi() : base(Program.ConnectionString, "Normativi", "SELECT * FROM `Veza cenovnika i robe`") { }
    }
}
