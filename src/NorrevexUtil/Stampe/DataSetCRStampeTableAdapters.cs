using System.Data;
using MySql.Data.MySqlClient;

namespace RMPCSharpMySql.NorrevexUtil.Stampe.DataSetCRStampeTableAdapters
{
    /// <summary>
    /// Fills a table of DataSetCRStampe from one query over the program's connection and writes
    /// the table's changes back to the one database table that query reads.
    /// </summary>
    public abstract class TableAdapterOsnova : System.ComponentModel.Component
    {
        private readonly string upit;

        protected TableAdapterOsnova(string upit)
        {
            this.upit = upit;
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected MySqlDataAdapter Adapter(string tekstUpita)
        {
            return new MySqlDataAdapter(tekstUpita, RMPCSharpMySql.Program.ConnectionString);
        }

        protected int Fill(DataTable tabela, string tekstUpita, params MySqlParameter[] parametri)
        {
            if (ClearBeforeFill)
                tabela.Clear();
            MySqlDataAdapter adapter = Adapter(tekstUpita);
            adapter.SelectCommand.Parameters.AddRange(parametri);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            return adapter.Fill(tabela);
        }

        public virtual int Fill(DataTable tabela)
        {
            return Fill(tabela, upit);
        }

        public virtual int Update(DataTable tabela)
        {
            MySqlDataAdapter adapter = Adapter(upit);
            new MySqlCommandBuilder(adapter);
            return adapter.Update(tabela);
        }
    }

    public class tip_obracunaTableAdapter : TableAdapterOsnova { public tip_obracunaTableAdapter() : base("SELECT * FROM norrevex_schema.tip_obracuna ORDER BY Redosled") { } }
    public class PDVTableAdapter : TableAdapterOsnova { public PDVTableAdapter() : base("SELECT *, CONCAT(Naziv, ' ', Procenat, '%') AS Naziv_Procenat FROM pdv") { } }
    public class kontni_planTableAdapter : TableAdapterOsnova { public kontni_planTableAdapter() : base("SELECT Konto, Opis, CONCAT(Konto, ' ', Opis) AS Konto_Opis FROM kontni_plan ORDER BY Konto") { } }
}
