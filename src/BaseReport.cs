/*
 * Base for report classes: it holds the ordered columns, the Excel agent and the source DataSet,
 * and writes a table's rows through the agent one cell per column. Neither constructor creates the
 * agent, so it must be assigned before FillInData runs.
 */
using System.Collections.Generic;
using System.Data;

using AgentXLS;

namespace WPFExcelReport
{
    /// <summary>
    /// 报表类的基类
    /// </summary>
    public class BaseReport
    {
        #region Public Fields

        /// <summary>
        /// 要导出的栏位，按顺序
        /// </summary>
        public List<string> columns = new List<string>();

        /// <summary>
        /// Excel代理
        /// </summary>
        public ExcelAgent exAgent;

        /// <summary>
        /// 报表的数据来源
        /// </summary>
        public DataSet dsSource;

        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseReport()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }

        #endregion

        #region 写数据

        /// <summary>
        /// 把数据表的每一行写入表格，每个栏位一格，从iRow行iCol列开始（从1数起）
        /// </summary>
        /// <param name="columns">栏位，按顺序</param>
        /// <param name="tbData">数据表，没有时不写</param>
        /// <param name="iRow">开始的行</param>
        /// <param name="iCol">开始的列</param>
        public void FillInData(List<string> columns, DataTable tbData, int iRow, int iCol)
        {
            // A null table writes nothing; an empty table also writes no row.
            if (tbData == null)
            {
                return;
            }
            foreach (DataRow dwData in tbData.Rows)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    // Values are looked up by column name, so each name must exist in the table.
                    // For example, starting at row 4, column 1, the third column goes to cell (4,
                    // 3).
                    exAgent.SetCellValue(iRow, iCol + i, dwData[columns[i]]);
                }
                // Only the row advances; iCol stays fixed, so every data row starts in the same
                // column.
                iRow++;
            }
        }

        #endregion
    }
}
