using System.Data;
using System.Windows.Forms;

namespace RMPCSharpMySql.Veleprodaja
{
    /// <summary>
    /// Customer returns (Opis 'k'): goods that customers bring back, at the price and discount
    /// they were sold at; a posted return counts in the stock again.
    /// </summary>
    public class Povracaj_od_kupaca : DokumentRobe
    {
        public Povracaj_od_kupaca()
            : base("k", "Povraćaj od kupaca", true, true, "VrednostPDV", new[] { "Vrednost", "VrednostPDV", "ProdajnaVrednostBezPDV" },
                  new[] { "idRoba", "Kolicina", "ProdajnaCena", "CenaSaRabatom" }, Kolona("idRoba", "Šifra", 60, null), Kolona("Naziv", "Naziv", 200, null),
                  Kolona("JedinicaMere", "JM", 40, null), Kolona("Kolicina", "Količina", 70, "N3"), Kolona("ProdajnaCena", "Prodajna cena", 80, "N2"),
                  Kolona("CenaSaRabatom", "Cena sa rabatom", 80, "N2"), Kolona("IznosRabata", "Rabat po JM", 70, "N2"), Kolona("UkupnoRabata", "Ukupno rabata", 80, "N2"),
                  Kolona("ProcenatPDV", "PDV %", 45, "0'%'"), Kolona("Vrednost", "Vrednost", 90, "N2"), Kolona("VrednostPDV", "PDV", 70, "N2"),
                  Kolona("ProdajnaVrednostBezPDV", "Vrednost bez PDV-a", 90, "N2"))
        {
        }

        protected DataTable TabelaStavkiPovracaja
        {
            get { return TabelaStavki; }
        }

        protected BindingSource PovezivanjeStavkiPovracaja
        {
            get { return PovezivanjeStavki; }
        }

        /// <summary>
        /// Wholesale prices are without VAT: the value is the discounted price times the quantity,
        /// and the VAT is added to it.
        /// </summary>
        protected override void DodajIzracunateKolone()
        {
            DodajIzracunatuKolonu("IznosRabata", "ProdajnaCena-CenaSaRabatom");
            DodajIzracunatuKolonu("UkupnoRabata", "(ProdajnaCena-CenaSaRabatom)*Kolicina");
            DodajIzracunatuKolonu("Vrednost", "CenaSaRabatom*Kolicina");
            DodajIzracunatuKolonu("VrednostPDV", "Kolicina*CenaSaRabatom*(Procenat/100.0)");
            DodajIzracunatuKolonu("ProdajnaVrednostBezPDV", "CenaSaRabatom*Kolicina");
        }
    }
}
