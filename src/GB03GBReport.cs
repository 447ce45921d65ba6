/*
 * Writes the yarn stock rows to an Excel sheet. The constructors fix the twelve exported columns
 * in query order. REPORT2EXCEL opens a fixed workbook through exAgent, adds a dated sheet from a
 * template, fills it from the YARN_INVENTORY table of dsSource and saves. The caller sets exAgent
 * and dsSource before calling REPORT2EXCEL, as the screen does.
 */
using System;
using ReflectionStudio.Core.Events;
using System.Collections.Generic;
using System.Data.OracleClient;

using AgentXLS;

namespace WPFExcelReport
{
    public class GB03GBReport : BaseReport
    {
        private string strCompany = "ZENVAREL";
        private string strExcelFile = "";
        #region Constructor

        public GB03GBReport()
        {
            AssignColumns();
        }
        
        public GB03GBReport(Dictionary<string,object> dicParamater) : base(dicParamater)
        {
            // Throws if Company or ExcelFile is missing from the dictionary; both values are
            // trimmed.
            strCompany = dicParamater["Company"].ToString().Trim();
            strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            AssignColumns();
        }
        
        #endregion

        #region Private columns

        /// <summary>
        /// 指定表格所要导出Excel的数据表的栏位。栏位的名字必须和数据库里的一致。
        /// </summary>
        private void AssignColumns()
        {
            // Clearing first leaves exactly these twelve names, in this order; each must match a
            // column name of the exported table.
            columns.Clear();
            columns.Add("GPEINDAT");
            columns.Add("CODE");
            columns.Add("GLLB");
            columns.Add("GLLP");
            columns.Add("ART");
            columns.Add("VAR");
            columns.Add("BEZ");
            columns.Add("COLOR");
            columns.Add("SUPPLIER");
            columns.Add("SUPPLIERBATCH");
            columns.Add("LOT");
            columns.Add("WEI");

        }
        #endregion

        /// <summary>
        /// 主函数
        /// 打印数据
        /// </summary>
        /// <param name="fileType">输出的文件类型</param>
        public void REPORT2EXCEL(string fileType)
        {
            string strSheetName = "";
            string strFileTime = "";
            string strTempName = "Warehouse_Yarn_Stock";
            // The workbook path is set here, so the ExcelFile value read by the constructor does
            // not choose the file that is opened.
            strExcelFile = "ZENVAREL\\ZENVARELSummaryReport.xls";
            string ExcelFileName = "C:\\intex.w\\Report\\" + strExcelFile;
            exAgent.Open(ExcelFileName);
            // Close runs even when the sheet or the data fails, so the workbook is not left held.
            try
            {
                exAgent.Company = "";
                exAgent.strExcelFile = strExcelFile;

                // Month and day are zero-padded (yyyyMMdd), so each date gives its own sheet name.
                string strDateTime = System.DateTime.Now.ToString("yyyyMMdd");
                strSheetName = "Warehouse\\"+"纱线库存报表" + strDateTime + ".xls";
                // The short time loses its colons, so 14:05 gives 1405; the exact text follows the
                // current culture's time format.
                strFileTime = System.DateTime.Now.ToShortTimeString().Replace(":", "");
                exAgent.CreateNewSheet(strSheetName, strTempName, strFileTime, "", "");
                // Data is written starting at row 2, column 1, with one column for each name in
                // columns, in that order.
                FillInData(columns, dsSource.Tables["YARN_INVENTORY"], 2, 1);
                if (exAgent != null)
                {
                    exAgent.Save("");
                }
            }
            finally
            {
                exAgent.Close();
            }
        }
    }
}
