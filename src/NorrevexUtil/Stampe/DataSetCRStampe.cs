using System.Data;

namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    /// <summary>
    /// The data that prints and the shared screens work on. Each table takes its columns from the
    /// query its table adapter fills it with.
    /// </summary>
    public partial class DataSetCRStampe : DataSet
    {
        public DataSetCRStampe()
        {
            DataSetName = "DataSetCRStampe";
            Tables.AddRange(new DataTable[] { Firme, tip_obracuna, grupa_tipa_troska, PDV, kontni_plan, doprinosi, tipovi_troska, Dnevnik_blagajne, Stampa_naloga_blagajni });
            Tables.AddRange(new DataTable[] { uvoz_izvoda_TR, PoslovniPartner, sifrarnikdokumenta });
        }

        public readonly FirmeDataTable Firme = new FirmeDataTable();
        public readonly DataTable tip_obracuna = new DataTable("tip_obracuna");
        public readonly DataTable grupa_tipa_troska = new DataTable("grupa_tipa_troska");
        public readonly DataTable PDV = new DataTable("PDV");
        public readonly DataTable kontni_plan = new DataTable("kontni_plan");
        public readonly DataTable doprinosi = new DataTable("doprinosi");
        public readonly DataTable tipovi_troska = new DataTable("tipovi_troska");
        public readonly DataTable Dnevnik_blagajne = new DataTable("Dnevnik_blagajne");
        public readonly DataTable Stampa_naloga_blagajni = new DataTable("Stampa_naloga_blagajni");
        public readonly DataTable uvoz_izvoda_TR = new DataTable("uvoz_izvoda_TR");
        public readonly DataTable PoslovniPartner = new DataTable("PoslovniPartner");
        public readonly DataTable sifrarnikdokumenta = new DataTable("sifrarnikdokumenta");

        /// <summary>
        /// Firms as norrevex_schema.baze holds them.
        /// </summary>
        public class FirmeDataTable : DataTable
        {
            public FirmeDataTable() : base("Firme")
            {
            }
        }
    }
}
