using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Shrinkage, spillage and breakage (Opis 'l'): goods written off the stock at their price,
    /// once the document is posted.
    /// </summary>
    public class RasturKaloLom : DokumentRobe
    {
        public RasturKaloLom()
            : base("l", "Rastur, kalo, lom", true, false, "IznosPDV", SacuvaneVrednosti, new[] { "idRoba", "Kolicina", "ProdajnaCena", "ProdajnaVrednostBezPDV", "ProdajnaVrednost" },
                  KoloneProdajnihVrednosti())
        {
        }

        /// <summary>
        /// The current document's lines (TabelaStavki holds the lines of every such document).
        /// </summary>
        protected DataTable TabelaStavkiRKL
        {
            get { return StavkeDokumenta.ToTable(); }
        }

        protected BindingSource PovezivanjeStavkiRKL
        {
            get { return PovezivanjeStavki; }
        }

        protected BindingSource PovezivanjeRKL
        {
            get { return PovezivanjeZaglavlja; }
        }

        protected override void DodajIzracunateKolone()
        {
            DodajProdajneVrednosti();
        }
    }
}
