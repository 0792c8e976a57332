/*
 * A variant of the Na_teret_radnika list for wage tax. It keeps the base form and supplies its own
 * help link, captions and data. The data comes from the Fill_Porez query on the doprinosi table.
 * It also hides the Sifra_republike column.
 */
using RMPCSharpMySql.NorrevexUtil.Pomoc_na_internetu;

namespace RMPCSharpMySql.NorrevexUtil.Sifrarnici.Porez_i_doprinosi
{
    public class Porez : Na_teret_radnika
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public Porez()
        {
        }
        public Porez(string ConnectionString, bool stampaDatumIVreme)
            : base(ConnectionString, stampaDatumIVreme)
        {
        }
        protected override string Pomoc_na_internetu
        {
            get { return global::RMPCSharpMySql.NorrevexUtil.Pomoc_na_internetu.NorrevexUtil.Sifrarnici.Porez_i_doprinosi.Porez; }
        }
        protected override void Puni_tabelu()
        {
            // The base class calls this to load its rows. Fill_Porez fills the same doprinosi
            // table that the base grid displays.
            doprinosiTableAdapter.Fill_Porez(dataSetCRStampe.doprinosi);
        }
        /// <summary>
        /// Hiding the column by name requires dataGridView1 to contain a column named
        /// Sifra_republike when this runs.
        /// </summary>
        protected override void Podesi_natpise()
        {
            Naslov_forme = "Porez na zarade";
            Naslov_okvira = "Porezi";
            Naslov_menija = "P&orez";
            dataGridView1.Columns["Sifra_republike"].Visible = false;
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
