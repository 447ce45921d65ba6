// Stand-in for the report service's client: it runs the SQL it is given on a local SQLite database
// in place of the service's Oracle database.
using System.Data;
using Microsoft.Data.Sqlite;

namespace WPFExcelReport
{
    public class IntexReptServBLClient
    {
        private readonly string connectionString;

        /// <param name="connectionString">the SQLite database, e.g. "Data Source=intex.db"</param>
        public IntexReptServBLClient(string connectionString)
        {
            this.connectionString = connectionString;
            // Text columns hold what the shop's database delivers: GB2312 bytes as ISO-8859-1 characters.
            Execute("CREATE TABLE IF NOT EXISTS WAREHOUSE_YARN_REPORT_DETAIL (GPEINDAT TEXT, CODE TEXT, GLLB TEXT, GLLP TEXT, "
                + "ART TEXT, VAR TEXT, BEZ TEXT, COLOR TEXT, SUPPLIER TEXT, SUPPLIERBATCH TEXT, LOT TEXT, WEI REAL)");
        }

        /// <summary>Runs the SQL and answers its rows as a DataSet holding one table.</summary>
        public DataSet GetData(string sql)
        {
            DataSet result = new DataSet();
            result.Tables.Add(Execute(sql));
            return result;
        }

        private DataTable Execute(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }
    }
}
