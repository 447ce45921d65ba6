/*
 * Runs the report path with the data class's Excel agent handed to the report class. REPORT2EXCEL
 * writes the workbook from the template, and the tests read the saved sheet back with NPOI to
 * check the header, the rows and the values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WPFExcelReport;
using Xunit;

/// <summary>打印报表: REPORT2EXCEL writes the stock into a workbook made from the template.</summary>
public class ReportTests
{
    private readonly Dictionary<string, object> dicParamater = new Dictionary<string, object>
    {
        { "Company", "ZENVAREL" }, { "ExcelFile", "ZENVAREL\\ZENVARELSummaryReport.xls" },
    };

    private readonly string reportFile;

    public ReportTests()
    {
        // The agent reads C:\intex.w\... below the current folder, where the template is copied.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // The file name carries today's date as yyyyMMdd, and any file already there is deleted,
        // so each test reads only its own output.
        reportFile = Path.Combine("intex.w", "Report", "ZENVAREL", "Warehouse", "纱线库存报表" + DateTime.Now.ToString("yyyyMMdd") + ".xls");
        File.Delete(reportFile);
    }

    /// <summary>As btnReport_Click joins the classes.</summary>
    private ISheet Print(DataSet setUI)
    {
        GB03GBData m_DataX = new GB03GBData(dicParamater);
        GB03GBReport m_rpt = new GB03GBReport(dicParamater);
        // The report writes through the agent the data class created, because BaseReport never
        // creates one.
        m_rpt.exAgent = m_DataX.exAgent;
        m_rpt.dsSource = setUI;
        m_rpt.REPORT2EXCEL("EXCEL");
        using (FileStream stream = File.OpenRead(reportFile))
        {
            return new HSSFWorkbook(stream).GetSheet("Warehouse_Yarn_Stock");
        }
    }

    [Fact]
    public void Report_WritesTheStockRowsUnderTheHeader_InColumnOrder()
    {
        DataSet setUI = new DataSet();
        setUI.Merge(StockDb.Data().BuildData(StockDb.EmptyRow()));

        ISheet sheet = Print(setUI);

        Assert.Equal("GPEINDAT", sheet.GetRow(0).GetCell(0).StringCellValue);
        Assert.Equal("WEI", sheet.GetRow(0).GetCell(11).StringCellValue);
        // LastRowNum counts from zero, so the three stock rows fill indices 1 to 3 under the
        // header at 0.
        Assert.Equal(3, sheet.LastRowNum);
        IRow row = sheet.GetRow(3);
        string[] text = new string[11];
        for (int i = 0; i < text.Length; i++)
        {
            text[i] = row.GetCell(i).StringCellValue;
        }
        Assert.Equal(new[] { "20241105", "C1", "A1", "P1", "ART2", "V1", "棉纱", "红色", "华纺", "B1", "L1" }, text);
        // WEI arrives as a double, so the agent writes it as a number, while the other columns are
        // stored as text.
        Assert.Equal(3.58, row.GetCell(11).NumericCellValue);
    }

    [Fact]
    public void Report_BeforeAnyQuery_IsWrittenWithNoStockRows()
    {
        ISheet sheet = Print(new DataSet());

        // With no stock rows, only the header at index 0 remains.
        Assert.Equal(0, sheet.LastRowNum);
    }
}
