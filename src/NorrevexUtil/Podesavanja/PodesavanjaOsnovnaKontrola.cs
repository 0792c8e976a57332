/*
 * Base settings panel: it keeps a MySQL connection string, a connection built from it, and a
 * parameter array, and subclasses override the empty load and save hooks.
 */
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Podesavanja
{
    internal class PodesavanjaOsnovnaKontrola : UserControl
    {
        protected string ConnectionString;
        protected MySqlConnection conn;
        protected object[] parametri;

        public PodesavanjaOsnovnaKontrola(string connString)
        {
            ConnectionString = connString;
            // Created but not opened here; the parameterless constructor leaves this null.
            conn = new MySqlConnection(connString);
        }
        public object[] Parametri
        {
            get { return parametri; }
            set { parametri = value; }
        }

        public PodesavanjaOsnovnaKontrola()
        {
        }

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void UcitajPodesavanja()
        {
        }
        public virtual void SnimiPodesavanja()
        {
        }
    }
}
