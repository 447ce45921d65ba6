/*
 * Runs a yarn stock report screen. SetUp takes the Oracle connection, parameter data set and
 * service proxy from the passed dictionary, wires them into a GB03GBData loader, builds a
 * GB03GBReport and prepares the UI data set. The query button asks the loader for the stock rows,
 * replaces the contents of setUI with them and binds MasterData to the result. The report button
 * builds a second loader from the same dictionary only to borrow its Excel agent, then hands that
 * agent and setUI to the report, which writes the Excel file from whatever setUI holds at that
 * moment.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

using ReflectionStudio.Core.Database;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Components.UserControls;
using ReflectionStudio.Core.Helpers;

using System.Data.OracleClient;
#endregion

namespace WPFExcelReport
{
    /// <summary>
    /// Interaction logic for GB03GB.xaml
    /// </summary>
    public partial class GB03GB : DocumentBase
    {
        #region Public Fields

        /// <summary>
        /// 一个查询数据库的命令，所有的SELECT语句都用它
        /// </summary>
        public OracleCommand orlReadCommand = new OracleCommand();

        /// <summary>
        /// 注意：这是一个全局联接，在另一个Application里将使用他。
        /// </summary>
        public OracleConnection OracleDB;

        private INTEXDataSet iNTEXDataSet;

        public IntexReptServBLClient proxy;

        /// <summary>
        /// 传递的参数
        /// </summary>
        private Dictionary<string, object> dicParamater;

        private string fromorderdate = "";
        private string endorderdate = "";
        private string fromincomedate = "";
        private string endincomedate = "";

        public DataSet setUI = new DataSet();
        public DataSet dsResult;
        public DataSet dsParamaters;
        #endregion

        #region Private and protected Fields

        private GB03GBData m_Data;
        private GB03GBData m_DataX;
        private GB03GBReport m_rpt;

        private DataRow dwUI;
        private DataTable tbUI;

        private string m_GSART = "";
        private string m_GSVAR = "";
        private string m_GSCOLOR = "";
        private string m_Supplier = "";
        #endregion

        #region Constructor

        public GB03GB()
        {
            
            InitializeComponent();
            Name = "纱线库存表";
        }
       
        #endregion

        #region Base Overrides

        /// <summary>
        /// 初始化这块界面
        /// </summary>
        /// <param name="dicParamater">传递进来的参数</param>
        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            base.SetUp(dicParamater);

            InitializeComponent();
            this.dicParamater = dicParamater;

            // SetUp expects the keys OracleDB, dsParamaters and proxy in the dictionary; a missing
            // key throws KeyNotFoundException and a wrong type throws InvalidCastException, and
            // neither is caught here.
            OracleDB = (OracleConnection)dicParamater["OracleDB"];
            dsParamaters = (DataSet)dicParamater["dsParamaters"];
            proxy = (IntexReptServBLClient)dicParamater["proxy"];

            // The command is recreated from the shared connection, replacing the one made by the
            // field initializer; its OrdNum parameter starts as an empty string.
            orlReadCommand = OracleDB.CreateCommand();
            orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";

            m_Data = new GB03GBData();
            m_Data.OracleDB = OracleDB;
            m_Data.proxy = proxy;
            // The report constructor reads Company and ExcelFile from the same dictionary, so
            // those keys must be present as well.
            m_rpt = new GB03GBReport(dicParamater);
            using (LongOperation lo = new LongOperation(this, @"读取符合条件的记录"))
            {
                InitDataBinding();
            }
        }

        #endregion Base Overrides
        
        #region Private and protected Function

        private void ItemsControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        #region designer

        private void InitDataBinding()
        {
            try
            {
                
                // FindResource throws when the key is absent and the catch below only logs it; in
                // that case setUI keeps the instance from its field initializer, and tbUI and dwUI
                // stay null.
                iNTEXDataSet = (INTEXDataSet)FindResource("iNTEXDataSet");
                
                // TryFindResource returns null instead of throwing, hence the fallback to a fresh
                // data set.
                setUI = (DataSet)this.TryFindResource("setUI");
                if (setUI == null)
                {
                    setUI = new DataSet();
                }
                tbUI = new DataTable("TableUI");
                // The row is detached and its table has no columns; it is the row the query button
                // passes to BuildData.
                dwUI = tbUI.NewRow();
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }
        #endregion

        #endregion

        #region Event handling

        /// <summary>
        /// 查询纱线库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet resultset;
                using (LongOperation lo = new LongOperation(this, @"读取符合条件的记录"))
                {
                    resultset = m_Data.BuildData(dwUI);
                    // Clearing before merging stops rows from an earlier query from being combined
                    // with the new ones.
                    setUI.Clear();
                    setUI.Merge(resultset);
                    // Resetting the data context after the merge makes MasterData show the
                    // refreshed set.
                    MasterData.DataContext = setUI;
                }
                
            }
            catch (Exception ex)
            {
                // Failures are only written to the trace log and are not shown to the user.
                Tracer.Error(ex.StackTrace, ex);
            }
        }

        /// <summary>
        /// 打印报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            // m_DataX is used only for its exAgent, and it is built with the base constructor that
            // takes the dictionary.
            m_DataX = new GB03GBData(dicParamater);
            m_DataX.OracleDB = OracleDB;
            m_DataX.proxy = proxy;
            m_rpt.exAgent = m_DataX.exAgent;
            // The report reads the YARN_INVENTORY table from setUI, which holds that table after a
            // successful query.
            m_rpt.dsSource = setUI;
            m_rpt.REPORT2EXCEL("EXCEL");
        }

        #endregion
    }

}
