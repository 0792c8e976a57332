using System.Data;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil
{
    /// <summary>
    /// The second data set of the documents: the warehouses that a document's goods take their
    /// ingredients from, and the composition part of the bill of materials' print.
    /// </summary>
    public partial class DataSet2 : DataSet
    {
        public DataSet2()
        {
            DataSetName = "DataSet2";
            Tables.AddRange(new DataTable[] { izdatnica_magacini_sastojaka, InternaSastavnica });
        }

        public readonly izdatnica_magacini_sastojakaDataTable izdatnica_magacini_sastojaka = new izdatnica_magacini_sastojakaDataTable();
        public readonly InternaSastavnicaDataTable InternaSastavnica = new InternaSastavnicaDataTable();

        public class izdatnica_magacini_sastojakaDataTable : DataTable
        {
            public izdatnica_magacini_sastojakaDataTable() : base("izdatnica_magacini_sastojaka")
            {
                Columns.Add("idMagacin", typeof(uint));
                Columns.Add("Naziv", typeof(string));
            }
        }

        /// <summary>
        /// Lines of a print of goods, as the internal delivery note's print has them (the
        /// composition part of the bill of materials' print).
        /// </summary>
        public class InternaSastavnicaDataTable : DataTable
        {
            public InternaSastavnicaDataTable() : this("InternaSastavnica")
            {
            }

            protected InternaSastavnicaDataTable(string ime) : base(ime)
            {
                foreach (string kolona in new[] { "SifraRobe", "NazivRobe", "SifraRobe2", "JedinicaMere" })
                    Columns.Add(kolona, typeof(string));
                foreach (string kolona in new[] { "Kolicina", "ProdajnaCena", "ProdajnaCena2", "ProdajnaVrednostBezPDV", "IznosPDV", "ProdajnaVrednost" })
                    Columns.Add(kolona, typeof(decimal));
                Columns.Add("ProcenatPDV", typeof(string));
            }

            public DataRow AddInternaSastavnicaRow(string SifraRobe, string NazivRobe, string SifraRobe2, string JedinicaMere, decimal Kolicina, decimal ProdajnaCena,
                decimal ProdajnaCena2, decimal ProdajnaVrednostBezPDV, decimal IznosPDV, decimal ProdajnaVrednost, string ProcenatPDV)
            {
                return Rows.Add(SifraRobe, NazivRobe, SifraRobe2, JedinicaMere, Kolicina, ProdajnaCena, ProdajnaCena2, ProdajnaVrednostBezPDV, IznosPDV, ProdajnaVrednost, ProcenatPDV);
            }
        }
    }
}
