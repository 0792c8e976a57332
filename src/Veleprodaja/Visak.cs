using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Surplus (Opis 'S'): goods found over the stock, at their price; a posted surplus counts in
    /// the stock.
    /// </summary>
    public class Visak : DokumentRobe
    {
        public Visak()
            : base("S", "Višak", true, false, "IznosPDV", SacuvaneVrednosti, new[] { "idRoba", "Kolicina", "ProdajnaVrednostBezPDV", "ProdajnaVrednost" }, KoloneProdajnihVrednosti())
        {
        }

        /// <summary>
        /// The current document's lines (TabelaStavki holds the lines of every such document).
        /// </summary>
        protected DataTable TabelaStavkiViska
        {
            get { return StavkeDokumenta.ToTable(); }
        }

        protected BindingSource PovezivanjeStavkiViska
        {
            get { return PovezivanjeStavki; }
        }

        protected BindingSource PovezivanjeViska
        {
            get { return PovezivanjeZaglavlja; }
        }

        protected override void DodajIzracunateKolone()
        {
            DodajProdajneVrednosti();
        }
    }
}
