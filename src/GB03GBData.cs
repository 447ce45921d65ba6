/*
 * Loads the yarn stock rows for the report screen. BuildData runs a fixed grouped query on
 * WAREHOUSE_YARN_REPORT_DETAIL through the inherited Connect2Proxy and names the first returned
 * table YARN_INVENTORY. It re-decodes three text columns as GB2312 Chinese, then merges the result
 * into a new data set. Callers set OracleDB and proxy before calling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using ReflectionStudio.Core.Events;
using System.Windows.Controls;
using ReflectionStudio.Core.Helpers;

namespace WPFExcelReport
{
    /// <summary>
    /// 纱线库存数据类
    /// </summary>
    public class GB03GBData : BaseFunction
    {
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public GB03GBData()
        {
            
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GB03GBData(Dictionary<string, object> DicGlobalPara)
            : base(DicGlobalPara)
        {
        }

        #endregion

        #region 取数据

        /// <summary>
        /// 创建输出临时对象
        /// </summary>
        /// <param name="dwThis">查询条件</param>
        /// <returns></returns>
        public DataSet BuildData(DataRow dwThis)
        {
            // resultSet is returned even when the query throws, so callers get an empty data set
            // rather than null.
            DataSet resultSet = new DataSet();
            DataSet dsd;
            try
            {
                orlReadCommand = OracleDB.CreateCommand();
                // Rows whose GLLB is JS, 12 or 13 are left out, and WEI is summed over each
                // combination of the other eleven columns and rounded to two decimals; for
                // example, two rows of 1.234 and 2.5 with equal keys give one row with WEI 3.73.
                orlReadCommand.CommandText = "SELECT GPEINDAT,CODE,GLLB,GLLP,ART,VAR,BEZ,COLOR,SUPPLIER,SUPPLIERBATCH,LOT,ROUND(SUM(WEI),2) AS WEI "
                                             + " FROM WAREHOUSE_YARN_REPORT_DETAIL "
                                             + " WHERE GLLB NOT IN ('JS','12','13') "
                                             + " GROUP BY GPEINDAT,CODE,GLLB,GLLP,ART,VAR,BEZ,COLOR,SUPPLIER,SUPPLIERBATCH,LOT "
                                             + " order by color,art";
                dsd = Connect2Proxy(orlReadCommand);
                if (dsd.Tables.Count > 0)
                {
                    // The report looks this table up by the name YARN_INVENTORY, and the loop
                    // below does too.
                    dsd.Tables[0].TableName = "YARN_INVENTORY";
                    string strText, strColumn;
                    byte[] b;
                    foreach (DataRow drStock in dsd.Tables["YARN_INVENTORY"].Rows)
                    {
                        //处理中文语言
                        strColumn = "BEZ";
                        // Encoding with ISO-8859-1 turns each character back into one byte, and
                        // decoding those bytes as GB2312 yields the Chinese text; Trim drops
                        // padding first, and a DBNull becomes an empty string.
                        b = Encoding.GetEncoding("ISO-8859-1").GetBytes(drStock[strColumn].ToString().Trim());
                        strText = Encoding.GetEncoding("gb2312").GetString(b);
                        drStock[strColumn] = strText;

                        strColumn = "SUPPLIER";
                        b = Encoding.GetEncoding("ISO-8859-1").GetBytes(drStock[strColumn].ToString().Trim());
                        strText = Encoding.GetEncoding("gb2312").GetString(b);
                        drStock[strColumn] = strText;

                        strColumn = "COLOR";
                        b = Encoding.GetEncoding("ISO-8859-1").GetBytes(drStock[strColumn].ToString().Trim());
                        strText = Encoding.GetEncoding("gb2312").GetString(b);
                        drStock[strColumn] = strText;
                    }
                }
                // Merge copies the renamed table into the returned set; when no table came back,
                // the set stays empty.
                resultSet.Merge(dsd);
            }
            catch (Exception ex)
            {
                // After a logged failure, the returned set is empty or holds nothing from this
                // query.
                Tracer.Error(ex.StackTrace, ex);
            }
            return resultSet;
        }
        #endregion
    }
}
