using System.Data;

namespace RMPCSharpMySql.NorrevexUtil.Stampe
{
    /// <summary>
    /// The data that prints and the shared screens work on.
    /// </summary>
    public partial class DataSetCRStampe : DataSet
    {
        public DataSetCRStampe()
        {
            DataSetName = "DataSetCRStampe";
        }

        /// <summary>
        /// Firms as norrevex_schema.baze holds them; filled with that table's columns.
        /// </summary>
        public class FirmeDataTable : DataTable
        {
            public FirmeDataTable() : base("Firme")
            {
            }
        }
    }
}
