/*
 * Checks GB03GBData.BuildData against a fresh SQLite stock database: the summed, ordered and
 * decoded stock table, and an empty DataSet when the read fails.
 */
using System.Data;
using System.Data.OracleClient;
using WPFExcelReport;
using Xunit;

/// <summary>查询: BuildData reads the yarn stock through the report service.</summary>
public class QueryTests
{
    [Fact]
    public void BuildData_SumsStockPerGroup_LeavesOutStoresJSAnd12_AndDecodesChinese()
    {
        DataSet result = StockDb.Data().BuildData(StockDb.EmptyRow());

        DataTable stock = result.Tables["YARN_INVENTORY"];
        Assert.NotNull(stock);
        // Of six detail rows, JS and 12 are dropped and the two ART2 rows merge into one group,
        // which leaves three.
        Assert.Equal(3, stock.Rows.Count);
        // ordered by colour, then article
        Assert.Equal(new[] { "ART0", "ART1", "ART2" }, new[] { stock.Rows[0]["ART"], stock.Rows[1]["ART"], stock.Rows[2]["ART"] });
        Assert.Equal("A1", stock.Rows[0]["GLLB"]);
        DataRow group = stock.Rows[2];
        // 1.234 + 2.345 = 3.579, and 3.58 is expected, so the sum comes back rounded to two
        // places.
        Assert.Equal(3.58, System.Convert.ToDouble(group["WEI"]));
        Assert.Equal("棉纱", group["BEZ"]);
        Assert.Equal("红色", group["COLOR"]);
        Assert.Equal("华纺", group["SUPPLIER"]);
    }

    [Fact]
    public void BuildData_WhenTheReadFails_AnswersAnEmptyDataSet()
    {
        GB03GBData data = new GB03GBData();
        // No proxy is set, so the read cannot succeed, and the test checks the empty result.
        data.OracleDB = new OracleConnection();

        DataSet result = data.BuildData(StockDb.EmptyRow());

        Assert.Empty(result.Tables);
    }
}
