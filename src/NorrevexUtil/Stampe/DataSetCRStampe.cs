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
            Tables.AddRange(new DataTable[] { Firme, tip_obracuna, grupa_tipa_troska, PDV, kontni_plan, doprinosi, tipovi_troska, Dnevnik_blagajne, Stampa_naloga_blagajni, uvoz_izvoda_TR, PoslovniPartner, sifrarnikdokumenta, LDPU });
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
        public readonly LDPUDataTable LDPU = new LDPUDataTable();

        /// <summary>
        /// Firms as norrevex_schema.baze holds them.
        /// </summary>
        public class FirmeDataTable : DataTable
        {
            public FirmeDataTable() : base("Firme")
            {
            }
        }
    
        /// <summary>
        /// The lines of the caterer's daily turnover ledger as the LDPU grid shows them.
        /// </summary>
        public class LDPUDataTable : DataTable
        {
            public LDPUDataTable() : base("LDPU")
            {
                foreach (string kolona in new[] { "RedniBroj", "NazivJelaPica", "StopaPDV", "JedinicaMere", "PrenetaKolicina", "NabavljenaKolicina", "Ukupno", "ZaliheNaKrajuDana", "UtrosenaKolicina", "ProdajnaCenaJM" })
                    Columns.Add(kolona, typeof(string));
                foreach (string kolona in new[] { "PrometOdPica", "PrometOdJela", "ProdajnaVrednost" })
                    Columns.Add(kolona, typeof(decimal));
            }

            public DataRow AddLDPURow(string RedniBroj, string NazivJelaPica, string StopaPDV, string JedinicaMere, string PrenetaKolicina, string NabavljenaKolicina,
                string Ukupno, string ZaliheNaKrajuDana, string UtrosenaKolicina, string ProdajnaCenaJM, decimal PrometOdPica, decimal PrometOdJela, decimal ProdajnaVrednost)
            {
                return Rows.Add(RedniBroj, NazivJelaPica, StopaPDV, JedinicaMere, PrenetaKolicina, NabavljenaKolicina, Ukupno, ZaliheNaKrajuDana, UtrosenaKolicina, ProdajnaCenaJM,
                    PrometOdPica, PrometOdJela, ProdajnaVrednost);
            }
        }
    }
}
