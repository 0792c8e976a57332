/*
 * Adds to DataSetCRStampe a table for the lines of an internal document, taking its columns and
 * row method from DataSet2's InternaSastavnicaDataTable. The field is created with the data set,
 * and the data set's constructor adds it to Tables. AddInternaOtpremnicaRow passes its eleven
 * arguments to the base method in the same order.
 */
namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    public partial class DataSetCRStampe
    {
        public readonly InternaOtpremnicaDataTable InternaOtpremnica = new InternaOtpremnicaDataTable();

        /// <summary>
        /// The lines of a printed internal document: the goods and prices of both warehouses.
        /// </summary>
        public class InternaOtpremnicaDataTable : DataSet2.InternaSastavnicaDataTable
        {
            /// <summary>
            /// The base is given the name InternaOtpremnica, and this is the name the data set's
            /// Tables knows the table by.
            /// </summary>
            public InternaOtpremnicaDataTable() : base("InternaOtpremnica")
            {
            }

            public System.Data.DataRow AddInternaOtpremnicaRow(string SifraRobe, string NazivRobe, string SifraRobe2, string JedinicaMere, decimal Kolicina, decimal ProdajnaCena,
                decimal ProdajnaCena2, decimal ProdajnaVrednostBezPDV, decimal IznosPDV, decimal ProdajnaVrednost, string ProcenatPDV)
            {
                return AddInternaSastavnicaRow(SifraRobe, NazivRobe, SifraRobe2, JedinicaMere, Kolicina, ProdajnaCena, ProdajnaCena2, ProdajnaVrednostBezPDV, IznosPDV, ProdajnaVrednost, ProcenatPDV);
            }
        }
    }
}
