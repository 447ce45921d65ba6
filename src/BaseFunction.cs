using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;

using AgentXLS;

namespace WPFExcelReport
{
    /// <summary>
    /// 数据类的基类
    /// </summary>
    public class BaseFunction
    {
        #region Public Fields

        /// <summary>
        /// 一个查询数据库的命令，所有的SELECT语句都用它
        /// </summary>
        public OracleCommand orlReadCommand = new OracleCommand();

        /// <summary>
        /// 全局联接，只用来建命令，SQL由报表服务执行
        /// </summary>
        public OracleConnection OracleDB;

        /// <summary>
        /// 报表服务的客户端
        /// </summary>
        public IntexReptServBLClient proxy;

        /// <summary>
        /// Excel代理，由带参数的构造函数创建
        /// </summary>
        public ExcelAgent exAgent;

        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseFunction()
        {
        }

        /// <summary>
        /// 构造函数，创建Excel代理
        /// </summary>
        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelAgent();
        }

        #endregion

        #region 取数据

        /// <summary>
        /// 把命令的SQL交给报表服务执行
        /// </summary>
        /// <param name="orlCommand">查询命令</param>
        /// <returns>服务返回的数据</returns>
        public DataSet Connect2Proxy(OracleCommand orlCommand)
        {
            return proxy.GetData(orlCommand.CommandText);
        }

        #endregion
    }
}
