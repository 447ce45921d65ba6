/*
 * Starts a WPF application around one GB03GB document: it fills the parameter dictionary that
 * SetUp reads, then shows the document as a window's content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows;

namespace WPFExcelReport
{
    /// <summary>
    /// 代替报表外壳：准备参数，打开纱线库存表
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI thread to run in a single-threaded apartment, so Main keeps this
        /// attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application app = new Application();
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            dicParamater["dsParamaters"] = new DataSet();
            // The service client runs the SQL it is given on the SQLite file intex.db.
            dicParamater["proxy"] = new IntexReptServBLClient("Data Source=intex.db");
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = "ZENVAREL\\ZENVARELSummaryReport.xls";

            GB03GB document = new GB03GB();
            document.SetUp(dicParamater);
            app.Run(new Window { Title = document.Name, Content = document, Width = 1000, Height = 600 });
        }
    }
}
