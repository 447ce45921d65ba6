using System;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Text;
using Microsoft.Data.Sqlite;
using WPFExcelReport;

/// <summary>A fresh stock database behind the service's stand-in, with the rows the tests read.</summary>
static class StockDb
{
    /// <summary>Chinese text as the shop's database delivers it: GB2312 bytes as single-byte characters.</summary>
    public static string Raw(string text)
    {
        return Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.GetEncoding("gb2312").GetBytes(text));
    }

    /// <summary>GB03GBData as SetUp makes it, over rows of stores A1, JS and 12.</summary>
    public static GB03GBData Data()
    {
        string connection = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        IntexReptServBLClient proxy = new IntexReptServBLClient(connection);
        object[][] rows =
        {
            new object[] { "20241105", "C1", "A1", "P1", "ART2", "V1", Raw("棉纱"), Raw("红色"), Raw("华纺"), "B1", "L1", 1.234 },
            new object[] { "20241105", "C1", "A1", "P1", "ART2", "V1", Raw("棉纱"), Raw("红色"), Raw("华纺"), "B1", "L1", 2.345 },
            new object[] { "20241105", "C2", "A1", "P2", "ART1", "V1", Raw("麻纱"), Raw("红色"), Raw("华纺"), "B2", "L2", 5.0 },
            new object[] { "20241105", "C3", "A1", "P3", "ART0", "V1", Raw("丝线"), "BLUE", Raw("华纺"), "B3", "L3", 7.0 },
            new object[] { "20241105", "C4", "JS", "P4", "ART0", "V1", Raw("丝线"), "BLUE", Raw("华纺"), "B4", "L4", 9.0 },
            new object[] { "20241105", "C5", "12", "P5", "ART0", "V1", Raw("丝线"), "BLUE", Raw("华纺"), "B5", "L5", 9.0 },
        };
        using (SqliteConnection db = new SqliteConnection(connection))
        {
            db.Open();
            foreach (object[] row in rows)
            {
                SqliteCommand insert = db.CreateCommand();
                insert.CommandText = "INSERT INTO WAREHOUSE_YARN_REPORT_DETAIL VALUES "
                    + "($p0,$p1,$p2,$p3,$p4,$p5,$p6,$p7,$p8,$p9,$p10,$p11)";
                for (int i = 0; i < row.Length; i++)
                {
                    insert.Parameters.AddWithValue("$p" + i, row[i]);
                }
                insert.ExecuteNonQuery();
            }
        }
        GB03GBData data = new GB03GBData();
        data.OracleDB = new OracleConnection();
        data.proxy = proxy;
        return data;
    }

    /// <summary>The empty query condition that GB03GB hands to BuildData.</summary>
    public static DataRow EmptyRow()
    {
        return new DataTable("TableUI").NewRow();
    }
}
