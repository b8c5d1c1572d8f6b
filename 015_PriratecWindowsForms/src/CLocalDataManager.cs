/*
 * Keeps local copies of server query results for each user and company, on disk and in memory, and
 * serves them through one shared static manager instance. Each LocalDataItem is stored either as a
 * saved DataSet file or as SQLite tables. On load the code reads the local copy, asks the server
 * for the latest stamp of each table and of its delete table, and then fetches all rows, only
 * newer rows, or only deletions, recording the new stamps through TableStampStore. In-memory
 * DataSets live in _CurLocalDatas, with department-filtered copies in _GroupLocalDatas.
 * UpdateSqlStrForUP_DD must run before any stamp comparison, and SeedRegistry records which seed
 * rows were already fetched on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using Priratec.Win32;
using System.Windows.Forms;
using System.Threading;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms.ResourceMng;
using ButtonStates;
using ConnectionState = Priratec.Global.ConnectionState;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 本地缓存数据文件管理类
    /// </summary>
    public sealed class CLocalDataManager
    {
        #region 变量
        /// <summary>
        /// 查询中自定义消息ID
        /// </summary>
        public static int WM_USER_RELOADDATA = 0x0511;

        private const int BUFFSIZE = 1024;
        /// <summary>
        /// Name of the special-password item. Several paths test for it so that only the login
        /// user's rows are cleared instead of dropping the whole table, and its change marker is
        /// saved under the FX_SPC_PSWD table name rather than its own.
        /// </summary>
        internal const string SpcPswdDataSetName = "SPC_PSWD";
        private static Dictionary<string, List<string>> _LocalDataIDHasLoaded = new Dictionary<string, List<string>>();
        /// <summary>
        ///  本地文件加载锁
        /// </summary>
        private static readonly object LoadLocalDataLockObject = new Object();
        private static readonly object _BackGroundLoadLockObject = new Object();
        /// <summary>
        /// Serialises the queued SQLite page inserts, so the thread-pool workers write one page at
        /// a time into the same database file.
        /// </summary>
        private static readonly object _InsertRowsLockObject = new Object();
        /// <summary>
        /// Number of queued inserts not yet finished. It is incremented before an item is queued
        /// and decremented in the worker's finally block, so WaitForQueuedInserts can spin until it
        /// drops back to zero.
        /// </summary>
        private static int _PendingInserts;
        /// <summary>
        /// Exception from a failed queued insert, held until WaitForQueuedInserts takes it. Only
        /// one is kept, so a later failure overwrites an earlier one.
        /// </summary>
        private static Exception _InsertRowsError;
        // 对象会随用户而变化，所以建议大家都保用单一对象名
        private static CLocalDataManager localDataMgr = new CLocalDataManager();

        private readonly string LocalDataMarkCode = "_LOCALDATAMGR" + (LocalDataHelper.CheckSpcPswd ? "_SKIP" : "");

        /// <summary>
        /// While this is set, LoadLocalFile creates its waiting form and then returns at once
        /// without loading any item.
        /// </summary>
        public static bool BackGroundLoading;
        internal static bool IsLoadInProgress;

        #endregion

        #region 构造函数
        /// <summary>
        /// Each instance starts with empty caches. The collation starts as AUTO and is set to the
        /// UI collation only when LoadLocalFile finishes; LoadLocalData compares the two to decide
        /// whether its cache is stale.
        /// </summary>
        private CLocalDataManager()
        {
            _CurLocalType = ECollation.AUTO;
            _CurLocalDatas = new Dictionary<string, DataSet>();
            _GroupLocalDatas = new Hashtable();
        }
        #endregion

        /// <summary>
        /// 获取或设置本地数据文件根目录
        /// </summary>
        public static string FilePath { get; set; }

        /// <summary>
        /// Names of SQLite data sets known to hold at least one row. HasData fills it, and
        /// UpdateDataCache removes the name so the next HasData call queries SQLite again.
        /// </summary>
        private static List<string> _HasCache = new List<string>();
        /// <summary>
        /// Names of data sets fetched through the four-argument LoadLocalData. DeleteDataCache and
        /// InitCommonValue remove entries.
        /// </summary>
        private static List<string> _GotDataSetNames = new List<string>();
        /// <summary>
        /// Copied into LocalDataSqlite.TraceEnabled each time LoadLocalFile starts, so a change
        /// takes effect at the next full load.
        /// </summary>
        public static bool debugSQL = false;//设定Sql查询语句是否使用MessageBox显示
        /// <summary>
        /// When true, LoadLocalData clears cached SQLite sets, sends every item through its reload
        /// branch without rereading local files, and LoadLocalFile leaves the seed search fields
        /// alone.
        /// </summary>
        private static bool _BeginLoadAllData = false;

        /// <summary>
        /// 已加载资料的DataSet名称
        /// </summary>
        private static List<string> _HasData = new List<string>();

        /// <summary>
        /// Picks the remote query endpoint from config: a non-empty offline connection string
        /// selects QueryObjectUri_OfflineMode, otherwise QueryObjectUri. Stamp queries and
        /// delete-table queries go through here, while GetData can switch NO_UP_DD fetches back to
        /// QueryObjectUri.
        /// </summary>
        internal static string GetQueryObjectUri()
        {
            if (!string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
            {
                return XmlConfig.AppSettings["QueryObjectUri_OfflineMode"];
            }
            return XmlConfig.AppSettings["QueryObjectUri"];
        }

        /// <summary>
        /// Returns the key under which stamps and per-user files are stored. When the login carries
        /// LOGIN_DEP, the key is that value wrapped in hash marks (D01 gives #D01#); otherwise it
        /// is the login USERID. With the hashes, a department code and an identical user ID map to
        /// different keys.
        /// </summary>
        private static string GetUserID()
        {
            //判断当前用户是否存在单号区段
            if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))
            {
                return "#" + LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString() + "#";    // 当前单号区段
            }
            else
            {
                return LoginUserHelper.USERID;   // 当前登入账号
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; O'Neil becomes
        /// O''Neil. Null passes through as null, so callers formatting it get an empty value.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the mark code sent with every DoSQLPaging call. The _SKIP suffix is added only
        /// when special-password checking is on and the item is stored in SQLite, so XML items send
        /// the plain code.
        /// </summary>
        private string GetCompMarkCode(LocalDataItem localDataItem)
        {   // 当前管理中心标识码
            return "_LOCALDATAMGR" + ((LocalDataHelper.CheckSpcPswd && localDataItem.IsSQLite) ? "_SKIP" : "");
        }

        /// <summary>
        /// Refreshes _UpDDTimeTable with the server's latest stamp per table. With no item and no
        /// offline connection it reads the VW_MAX_UP_DD view. Otherwise it unions MAX(stamp) of the
        /// main table and of the delete table for each stamped query item, of all items or only the
        /// given one. A second statement after a semicolon returns the SPC_ID marker. When no item
        /// qualifies, nothing is queried and the previous table stays.
        /// </summary>
        private void UpdateSqlStrForUP_DD(LocalDataItem localDataItem = null)
        {
            StringBuilder sb = new StringBuilder();
            if (LocalDataHelper.LocalDataItems.Count > 0)
            {
                if (localDataItem == null && string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
                {
                    sb.Append("SELECT * FROM VW_MAX_UP_DD");
                }
                else
                {
                    foreach (var tmp in LocalDataHelper.LocalDataItems)
                    {
                        var item = tmp.Value;
                        //如果未指定Item:检查所有LocalDataItem;如果指定Item,检查当前Item
                        if (localDataItem != null && item.DataSetName != localDataItem.DataSetName)
                        {
                            // When an item is given, only its query items contribute, so reloading
                            // one item does not query the stamps of every table.
                            continue;
                        }
                        for (int j = 0; j < item.QueryItems.Count; j++)
                        {
                            var queryItem = item.QueryItems[j] as QueryItem;
                            // Both a stamp field and a delete table are required. Query items
                            // without them are never compared by stamp, so they contribute nothing
                            // to this query.
                            if (queryItem.StampField.Length > 0 && queryItem.DeleteTable.Length > 0)
                            {
                                // Example: a query item on 'PRDT A' with stamp UP_DD and delete
                                // table PRDT_DEL adds a PRDT row holding MAX(UP_DD) from the
                                // parsed main table and a PRDT_DEL row holding MAX(UP_DD) from
                                // PRDT_DEL. The delete table name is used both as the row name and
                                // as the table to read.
                                string tableName = GetTableName(queryItem.DataSource.Table);
                                var sqlAnalyzer = new SqlAnalyzer(queryItem.DataSource.SQLString);
                                if (sb.Length > 0)
                                    sb.Append(" UNION ALL ");
                                sb.Append(string.Format("SELECT '{0}' AS TABLENAME,MAX({1}) AS TS FROM {2} WITH(NOLOCK)", tableName, queryItem.StampField, sqlAnalyzer.SqlTable));
                                sb.Append(" UNION ALL ");
                                sb.Append(string.Format("SELECT '{0}' AS TABLENAME,MAX({1}) AS TS FROM {0} WITH(NOLOCK)", queryItem.DeleteTable, queryItem.StampField));
                            }
                        }
                    }
                }
                if (sb.Length > 0)//不为空请求版本号
                {
                    //特殊口令优先级比较高  先查一下 再去LOAD 数据
                    if (LoginUserHelper.ExtendedProperties.ContainsKey("LOGIN_DEP"))   // 当前单号区段
                        sb.Append(string.Format(";SELECT SPC_ID FROM DEP_SPC_PSWD WITH(NOLOCK) WHERE DEP='{0}' AND CTRL_ID='UP_DD'"
                             , EscapeSql(LoginUserHelper.ExtendedProperties["LOGIN_DEP"].ToString())));
                    else
                        sb.Append(string.Format(";SELECT SPC_ID FROM FX_SPC_PSWD WITH(NOLOCK) WHERE USR='{0}' AND CTRL_ID='UP_DD'"
                            , EscapeSql(GetUserID())));

                    // The old table is disposed before the query, so a failing query leaves the
                    // field null. FileIsChanged then reports no change, while
                    // CheckTimeStampInfoForSql treats every table as changed.
                    if (_UpDDTimeTable != null)
                    {
                        _UpDDTimeTable.Dispose();
                        _UpDDTimeTable = null;
                    }
                    try
                    {   // 取服务器端更新时间版本记录
                        _UpDDTimeTable = CQueryDataManager.DoSQLString(GetQueryObjectUri(), string.Empty, string.Empty, sb.ToString(), string.Empty);
                    }
                    catch (Exception ex)
                    {
                        // 当通过远程调用发生严重错误，导致远程服务器不可用，需要停止现有登入 [StopOfError] 
                        if (ex.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))  // 屏蔽偶发的第三方内部异常
                        { throw ex; }
                        // Any other failure is wrapped with the service address, the endpoint and
                        // the full SQL text, so the message names the exact statement that failed.
                        throw new ApplicationException(string.Format("Error On:CLocalData.DoSQLString(),ServiceAddress={0},QueryObjectUri={1},SQL={2}", XmlConfig.AppSettings["ServiceAddress"], GetQueryObjectUri(), sb.ToString()), ex);
                    }
                    DataTable dtTemp = _UpDDTimeTable.Tables[0];
                    // TABLENAME becomes the primary key so that Rows.Find(tableName) works in
                    // FileIsChanged and CheckTimeStampInfoForSql. If two query items share a table
                    // name, the result holds a repeated value and setting the key throws.
                    dtTemp.PrimaryKey = new DataColumn[] { _UpDDTimeTable.Tables[0].Columns["TABLENAME"] };
                    _UpDDTimeTable.Tables[0].Columns["TABLENAME"].MaxLength = 100;
                    // UP_DD holds each stamp as hex text, the same form TableStampStore saves, so
                    // the two can be compared with Equals. An empty TS, for example MAX over an
                    // empty table, reads as DBNull and becomes FormatStampHex's default text.
                    _UpDDTimeTable.Tables[0].Columns.Add("UP_DD", typeof(string));
                    foreach (DataRow dr in _UpDDTimeTable.Tables[0].Rows)
                    {
                        byte[] buf = null;
                        if (dr["TS"].ToString().Length > 0)
                            buf = (byte[])dr["TS"];
                        // 转换成16进制
                        dr["UP_DD"] = TableStampStore.FormatStampHex(buf);
                    }
                    // The SPC_ID value is copied as-is, without hex conversion, into an extra
                    // FX_SPC_PSWD row. FileIsChanged compares it with the marker saved for the
                    // current user key.
                    if (_UpDDTimeTable.Tables.Count > 1 && _UpDDTimeTable.Tables[1].Rows.Count > 0)
                    {
                        var dr = _UpDDTimeTable.Tables[0].NewRow();
                        dr["TABLENAME"] = "FX_SPC_PSWD";
                        dr["UP_DD"] = _UpDDTimeTable.Tables[1].Rows[0][0];
                        _UpDDTimeTable.Tables[0].Rows.Add(dr);
                    }
                    // AcceptChanges marks the filled values, the added UP_DD column values and the
                    // extra row as unchanged.
                    if (_UpDDTimeTable.HasChanges())
                    {
                        _UpDDTimeTable.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the special-password marker on the server differs from the one saved
        /// locally for this user key. Publish items other than SPC_PSWD return false. If
        /// _UpDDTimeTable is null or has no FX_SPC_PSWD row, the answer is also false. A marker
        /// never saved locally (null) counts as changed when the server has one.
        /// </summary>
        private bool FileIsChanged(LocalDataItem localDataItem)
        {
            if (localDataItem.IsPublish && localDataItem.DataSetName != SpcPswdDataSetName)
                return false;
            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
            string tableName = "FX_SPC_PSWD";
            string CurTimeStamp = localDataHelper.GetCurrentStamp(GetUserID(), tableName);
            if (_UpDDTimeTable != null)
            {
                //数据库是否更新
                var rows = _UpDDTimeTable.Tables[0].Rows;
                var dr = rows.Find(tableName);
                if (dr != null && !dr["UP_DD"].Equals(CurTimeStamp))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 比较本地与服务器的时间戳，决定同步方式
        /// </summary>
        private SyncMode CheckTimeStampInfoForSql(LocalDataItem localDataItem, QueryItem queryItem)
        {
            // Chooses the sync mode from two comparisons: the saved current stamp against the
            // server row for the main table, and the saved delete stamp against the row for the
            // delete table. A missing local stamp, a missing _UpDDTimeTable or a missing server
            // row counts as changed. Example: current equal and delete different gives UpdateDel;
            // both different gives All; both equal gives None.
            SyncMode queryType = SyncMode.None;
            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
            string tableName = GetTableName(queryItem.DataSource.Table);
            // Publish items share one stamp row stored under an empty user name. Every other item
            // is keyed by GetUserID, so each login keeps its own stamps.
            string curStamp = localDataHelper.GetCurrentStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName);
            string delStamp = localDataHelper.GetDeletedStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName);
            bool curChanged = false;
            bool delChanged = false;
            if (curStamp != null && _UpDDTimeTable != null)
            {
                DataRow dr = _UpDDTimeTable.Tables[0].Rows.Find(tableName);
                curChanged = dr == null || !dr["UP_DD"].Equals(curStamp);
            }
            else
            {
                curChanged = true;
            }
            if (delStamp != null && _UpDDTimeTable != null)
            {
                DataRow dr = _UpDDTimeTable.Tables[0].Rows.Find(queryItem.DeleteTable);
                delChanged = dr == null || !dr["UP_DD"].Equals(delStamp);
            }
            else
            {
                delChanged = true;
            }
            if (curChanged && delChanged)
            {
                queryType = SyncMode.All;
            }
            else if (curChanged)
            {
                queryType = SyncMode.UpdateCur;
            }
            else if (delChanged)
            {
                queryType = SyncMode.UpdateDel;
            }
            return queryType;
        }

        /// <summary>
        /// Server stamps loaded by UpdateSqlStrForUP_DD: table 0 is keyed by TABLENAME and holds
        /// hex text in UP_DD. It is read by the stamp comparisons and by the code that saves the
        /// FX_SPC_PSWD marker after a load.
        /// </summary>
        private DataSet _UpDDTimeTable;
        /// <summary>
        /// Filled lazily by GetDataCache with department-filtered copies, keyed by the login's
        /// DEPGROUP. DeleteDataCache removes a data set from every group.
        /// </summary>
        private Hashtable _GroupLocalDatas;          // 数据源部门集合   HashID->DataSetName->DataSet
        /// <summary>
        /// Read through GetDataCache and written by UpdateDataCache, which merges into an existing
        /// SQLite entry instead of replacing it.
        /// </summary>
        private Dictionary<string, DataSet> _CurLocalDatas;// 数据源缓存集合   DataSetName->DataSet
        /// <summary>
        /// Collation recorded at the end of LoadLocalFile. A mismatch with the current UI collation
        /// makes LoadLocalData and LoadTimeStampLocalFile reread local data.
        /// </summary>
        private ECollation _CurLocalType;
        /// <summary>
        /// Dictionary refresh state. It is reset to Unknown at each LoadLocalFile and decided once
        /// by UpdateParaForGetDict. LoadLocalData reads it to decide whether DICT_FLD, DICT_TAB and
        /// DATAEX are fetched, and GetData reads it to decide whether SQLite schemas are rechecked.
        /// </summary>
        private DictLoadState _CurLocalDataType;
        /// <summary>
        /// Online dictionary version read by UpdateParaForGetDict. CheckDictInfo writes it to
        /// DICT_INFO after a GetDict load.
        /// </summary>
        private DataSet _CurLocalDataDictInfoDs;
        /// <summary>
        /// Progress form for the current load. GetData shows paging progress on it when it is set,
        /// and SetProgressBar lets callers supply one.
        /// </summary>
        private CLocalDataWaitingForm _WaitingForm;

        /// <summary>
        /// Backing delegate for OnLoadData. GetData invokes it once per query item before any
        /// server fetch, including items whose sync mode turns out to be None.
        /// </summary>
        private static LoadDataHanlder _onLoadData = null;
        /// <summary>
        /// 加载一个LocalDataItem数据之前产生该的事件.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static event LoadDataHanlder OnLoadData
        {
            // Adds without a lock: read the current delegate, combine, then publish with
            // CompareExchange. If another thread changed the field in the meantime, the exchange
            // returns a different value and the loop retries with it.
            add
            {
                LoadDataHanlder prevHandler;
                LoadDataHanlder newHandler;
                do
                {
                    prevHandler = _onLoadData;
                    newHandler = (LoadDataHanlder)Delegate.Combine(prevHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _onLoadData, newHandler, prevHandler) != prevHandler);
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
            // attached leaves the list unchanged.
            remove
            {
                LoadDataHanlder prevHandler;
                LoadDataHanlder newHandler;
                do
                {
                    prevHandler = _onLoadData;
                    newHandler = (LoadDataHanlder)Delegate.Remove(prevHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref _onLoadData, newHandler, prevHandler) != prevHandler);
            }
        }
        /// <summary>
        /// Receives the manager instance as sender and the QueryItem about to be fetched.
        /// </summary>
        public delegate void LoadDataHanlder(object sender, QueryItem queryItem);

        /// <summary>
        /// 清除指定DataSet的内存缓存
        /// </summary>
        private void DeleteDataCache(string dataSetName)
        {
            // Forgets a data set in memory only: the main cache, every department group, and both
            // loaded-name lists. The next read loads it again; files, SQLite tables and stamps are
            // untouched.
            if (_CurLocalDatas.ContainsKey(dataSetName))
            {
                _CurLocalDatas.Remove(dataSetName);
            }
            foreach (DictionaryEntry entry in _GroupLocalDatas)
            {
                Hashtable groupTable = entry.Value as Hashtable;
                if (groupTable != null && groupTable.ContainsKey(dataSetName))
                {
                    groupTable.Remove(dataSetName);
                }
            }
            if (_HasData.Contains(dataSetName))
            {
                _HasData.Remove(dataSetName);
            }
            if (_GotDataSetNames.Contains(dataSetName))
            {
                _GotDataSetNames.Remove(dataSetName);
            }
        }

        /// <summary>
        /// Clears this instance's caches, _HasData and _GotDataSetNames, then replaces the static
        /// localDataMgr with a fresh instance. Callers must read localDataMgr again afterwards, as
        /// LoadLocalFile and RefreshLocalData do, because the object this ran on is no longer the
        /// shared one.
        /// </summary>
        private void InitCommonValue()
        {
            _HasData.Clear();
            _GroupLocalDatas.Clear();
            _GotDataSetNames.Clear();
            _CurLocalDatas.Clear();
            localDataMgr = new CLocalDataManager();
        }

        #region 删除全部资料	
        /// <summary>
        /// 删除全部资料 
        /// </summary>
        public static void DeleteAllLocalDataItem()
        {
            // Deletes the local copy of every item that has at least one selected query item,
            // using a separate instance. The break ensures one delete per item. It then runs the
            // full LoadLocalFile, which resets the shared manager and loads everything again.
            if (LocalDataHelper.LocalDataItems != null && LocalDataHelper.LocalDataItems.Count > 0)
            {
                try
                {
                    CLocalDataManager tmp = new CLocalDataManager();
                    foreach (var tmpitem in LocalDataHelper.LocalDataItems)
                    {
                        var item = tmpitem.Value;
                        for (int j = 0; j < item.QueryItems.Count; j++)
                        {
                            if (((QueryItem)item.QueryItems[j]).IsSelected)
                            {
                                tmp.DeleteLocalDataItem(item);
                                break;
                            }
                        }
                    }
                    LoadLocalFile();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Only clears in-memory state through InitCommonValue; nothing is reloaded until data is
        /// next requested.
        /// </summary>
        public static void ClearAll()
        {
            localDataMgr.InitCommonValue();
        }
        #endregion

        /// <summary>
        /// Removes the saved FX_SPC_PSWD marker for the current user key and deletes the login
        /// user's rows from each SPC_PSWD SQLite table. FileIsChanged then reports a change
        /// whenever the server has a marker, so the rows are fetched again.
        /// </summary>
        internal void ClearSpcPswdRows()
        {
            var dlh = new TableStampStore(GetFilePath());

            //清空特殊口令资料
            dlh.ClearStamps(GetUserID(), "FX_SPC_PSWD");

            //清空特殊口令本地数据
            LocalDataItem specLocalDataItem = LocalDataHelper.GetItem(SpcPswdDataSetName);
            for (int i = 0; i < specLocalDataItem.QueryItems.Count; i++)
            {
                QueryItem specqueryItem = specLocalDataItem.QueryItems[i] as QueryItem;
                string strsql = string.Format("DELETE FROM {0} WHERE USR='{1}'", specqueryItem.DataSource.Table, EscapeSql(LoginUserHelper.USERID));
                LocalDataSqlite.ExecuteCommand(strsql, false);
            }
        }


        #region 删除本地缓存文件方法
        /// <summary>
        /// Removes the local copy of an item, or of one table only when deleteTable is given, then
        /// drops the memory cache and the stamp rows of stamped query items. A query item is
        /// touched only when its quoted SQLite table name from GetQuotedTableName equals
        /// deleteTable; an empty deleteTable touches all of them.
        /// </summary>
        public void DeleteLocalDataItem(LocalDataItem localDataItem, string deleteTable = "")
        {
            if (localDataItem.IsSQLite)
            {
                this.DeleteSqliteLocalDataItem(localDataItem, deleteTable);
            }
            else
            {
                this.DeleteXmlLocalDataItem(localDataItem);
            }
            DeleteDataCache(localDataItem.DataSetName);
            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
            for (int i = 0; i < localDataItem.QueryItems.Count; i++)
            {
                QueryItem queryItem = localDataItem.QueryItems[i] as QueryItem;
                if (!string.IsNullOrEmpty(deleteTable) && LocalDataSqlite.GetQuotedTableName(queryItem, localDataItem.IsPublish) != deleteTable)
                    continue;
                if (!(string.IsNullOrEmpty(queryItem.StampField)))  // 是否存在时间戳标记
                {
                    string tableName = GetTableName(queryItem.DataSource.Table);  // 要查询的主表 
                    localDataHelper.ClearStamps(GetUserID(), tableName);  // 清除主表时间戳版本
                }

            }
        }
        /// <summary>
        /// For each matching query item, drops its SQLite table, clears its stamps (with an empty
        /// user for publish items) and resets the seeds recorded for its LocalDataID. The next load
        /// then creates and fills the table from scratch.
        /// </summary>
        private void DeleteSqliteLocalDataItem(LocalDataItem localDataItem, string deleteTable = "")
        {
            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
            foreach (QueryItem queryItem in localDataItem.QueryItems)
            {
                if (!string.IsNullOrEmpty(deleteTable) && LocalDataSqlite.GetQuotedTableName(queryItem, localDataItem.IsPublish) != deleteTable)
                    continue;
                LocalDataSqlite.DropTable(queryItem, localDataItem.IsPublish);
                localDataHelper.ClearStamps(localDataItem.IsPublish ? "" : GetUserID(), queryItem.DataSource.Table);// 清除主表时间戳版本
                //清空种子资料记录
                SeedRegistry.ResetSeedList(queryItem.LocalDataID);
            }
        }

        #endregion

        #region 重新产生本地缓存文件方法
        /// <summary>
        /// Rebuilds one item. An ID prefixed with __SKIPGROUP__ (13 characters) is stripped, so
        /// __SKIPGROUP__CUST becomes CUST, and the group cache is not wanted. SQLite items refresh
        /// their server stamps and reload through LoadAndMergeData with SyncMode.All forced. XML
        /// items delete their file and stamps and are fetched again by SaveLocalFile. With usemsg,
        /// each open CQueryFormV20 form is told which ID changed.
        /// </summary>
        public static void ReloadLocalDataItem(String localDataID, bool usemsg = true)
        {
            bool UseCacheDataSet = true;
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                UseCacheDataSet = false;
                localDataID = localDataID.Substring(13);
            }
            //remove old 
            LocalDataItem item = LocalDataHelper.GetItemByID(localDataID);
            localDataMgr.DeleteDataCache(item.DataSetName);
            localDataMgr.GetDataCache(item.DataSetName, UseCacheDataSet);
            if (item.IsSQLite)
            {
                localDataMgr.UpdateSqlStrForUP_DD(item);
                LoadAndMergeData(item.DataSetName, true);
            }
            else
            {
                DeleteXmlLocalFile(item);
                SaveLocalFile(item);
            }
            if (usemsg)
            {
                // The byte length is measured in the system default ANSI encoding, and cData adds
                // one byte for a terminating null.
                byte[] b = System.Text.Encoding.Default.GetBytes(localDataID);  //将str的内容写入b
                int nLen = b.Length;

                //发送消息的内容必须是非托管c++的数据格式，c#有封装，这个类的结构和 c++ 一样
                COPYDATASTRUCT CopyDataStruct;
                CopyDataStruct.dwData = (IntPtr)100;           //可任意定义
                CopyDataStruct.lpData = localDataID;                 //发送
                CopyDataStruct.cData = nLen + 1;                //数据的长度+1
                foreach (Form m in Application.OpenForms)
                {
                    if (m.Name == "CQueryFormV20")
                    {
                        // SendMessage is synchronous, so each query form handles the reload
                        // message before the next form is notified.
                        User32.SendMessage(m.Handle, WM_USER_RELOADDATA, 0, ref CopyDataStruct);
                    }
                }
            }
        }
        #endregion

        #region 加载单据并执行时间戳判断

        /// <summary>
        /// 加载、判断文件中单据记录，判断加载本地数据文件(是否更新数据)	
        /// </summary>
        private static void LoadAndMergeData(string dataSetName, bool useCacheDataSet)
        {
            // For a data set not yet loaded, any XML item with a query item lacking a full stamp
            // setup is switched to a forced reload. A full stamp setup means a stamp field, a
            // delete table and no seed fields. Without the switch, GetData would choose
            // SyncMode.None for the NO_UP_DD load below and fetch nothing.
            if (false == _HasData.Contains(dataSetName))
            {
                LocalDataItem localDataItem = LocalDataHelper.LocalDataItems[dataSetName];
                for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                {
                    var queryItem = (QueryItem)localDataItem.QueryItems[j];
                    bool haveStampField = string.IsNullOrEmpty(queryItem.SeedFindFields) && queryItem.StampField.Length > 0 && queryItem.DeleteTable.Length > 0;
                    if (!localDataItem.IsSQLite && !haveStampField)//Xml
                    {
                        useCacheDataSet = true;
                        break;
                    }
                }
            }
            // Loading runs on first use in the session, or whenever a reload is requested. Later
            // calls return at once and readers use the cached DataSet.
            if (false == _HasData.Contains(dataSetName) || useCacheDataSet)
            {
                if (!LocalDataHelper.LocalDataItems.ContainsKey(dataSetName))
                {
                    throw new Exception(string.Format("不存在本地文件[{0}]", dataSetName));
                }
                DateTime t0 = DateTime.Now;
                // SQLite items load with stamp tracking (UP_DD). XML items load with NO_UP_DD,
                // which skips the stamp store and the save to file.
                if (LocalDataHelper.LocalDataItems[dataSetName].IsSQLite)
                {
                    localDataMgr.LoadLocalData(LocalDataHelper.LocalDataItems[dataSetName], useCacheDataSet
                        , LoadDataAction.UP_DD, true);
                }
                else
                {
                    localDataMgr.LoadLocalData(LocalDataHelper.LocalDataItems[dataSetName], useCacheDataSet
                        , LoadDataAction.NO_UP_DD, true);
                }
                if (false == _HasData.Contains(dataSetName))
                {
                    _HasData.Add(dataSetName);
                }
                System.Diagnostics.Trace.WriteLine("CLocalDataManager.GetLocalData.DataSetName." + dataSetName + "->" + DateTime.Now.Subtract(t0).TotalMilliseconds);
            }
        }
        #endregion

        #region 取值方法

        /// <summary>
        /// Returns the cached DataSet, or null when none is cached. With useCacheDataSet false, or
        /// when the company DEP is the eight-hash value, the raw cache is returned. For XML sets
        /// holding any listed table, it returns a copy filtered to the login's departments
        /// (DEPANDDOWN) and management centres (DEPRO). The copy is built once and kept per
        /// DEPGROUP unless the item's first query item is a seed item.
        /// </summary>
        private DataSet GetDataCache(string _localDatasKey, bool useCacheDataSet)
        {//收缩用户单据范围
            if (_CurLocalDatas.ContainsKey(_localDatasKey))
            {
                DataSet dsTmp = _CurLocalDatas[_localDatasKey];
                LocalDataItem localDataItem = LocalDataHelper.LocalDataItems[_localDatasKey];
                if (!useCacheDataSet || CompHelper.Information.CompanyInfo.DEP.Equals("########"))
                {
                    return dsTmp;
                }
                else if (dsTmp != null)
                {
                    if (!localDataItem.IsSQLite)
                    {   // 用特殊口令相关表过滤
                        if (dsTmp.Tables.Contains("CUST")
                            || dsTmp.Tables.Contains("MF_YG")
                            || dsTmp.Tables.Contains("SALM")
                            || dsTmp.Tables.Contains("PRDT")
                            || dsTmp.Tables.Contains("MY_WH")
                            || dsTmp.Tables.Contains("BACC")
                            || dsTmp.Tables.Contains("PRE_CUST")
                            || dsTmp.Tables.Contains("ACCN")
                            || dsTmp.Tables.Contains("MF_VHID")
                            || dsTmp.Tables.Contains("DEPT")
                            || dsTmp.Tables.Contains("DEPT_RO")
                            || dsTmp.Tables.Contains("DEPRO_SET")
                            || dsTmp.Tables.Contains("CASN")
                            || dsTmp.Tables.Contains("CASN_PRDT")
                            || dsTmp.Tables.Contains("PSWD")
                            || dsTmp.Tables.Contains("PSWD_USER")
                            || dsTmp.Tables.Contains("POSCARD")
                            || dsTmp.Tables.Contains("MVHED"))
                        {
                            Hashtable tmpht = _GroupLocalDatas[LoginUserHelper.DEPGROUP] as Hashtable;
                            if (tmpht == null)
                            {
                                tmpht = new Hashtable();
                                _GroupLocalDatas[LoginUserHelper.DEPGROUP] = tmpht;
                            }

                            // The filtered copy is reused by later calls for the same group.
                            // DeleteDataCache removes it, so a reload rebuilds it from the new
                            // cache.
                            DataSet tmpds = tmpht[_localDatasKey] as DataSet;
                            if (tmpds == null)
                            {
                                // The copy leaves the unfiltered cache intact. Each listed table
                                // is then cleared and refilled with only the rows that pass its
                                // filter.
                                tmpds = dsTmp.Copy();
                                foreach (DataTable dtTmp in tmpds.Tables)
                                {
                                    #region 后台过滤语句
                                    string tableName = dtTmp.TableName;
                                    // Semicolon lists become SQL IN lists; DEPRO 'R1;R2' gives IN
                                    // ('R1','R2'). For the first group of tables, a row stays when
                                    // it has neither DEP nor DEPRO_NO, when its DEPRO_NO is in
                                    // DEPRO, or when it has no DEPRO_NO and its DEP is in
                                    // DEPANDDOWN.
                                    string filter = String.Empty;
                                    //部门或管理中心过滤MF_YG，SALM，PRDT，MY_WH，BACC，CUST，CASN_PRDT
                                    if (tableName.Equals("CUST")
                                        || tableName.Equals("MF_YG")
                                        || tableName.Equals("SALM")
                                        || tableName.Equals("PRDT")
                                        || tableName.Equals("MY_WH")
                                        || tableName.Equals("BACC")
                                        || tableName.Equals("CASN_PRDT"))
                                    {
                                        //过滤语句
                                        filter = "((isnull(DEP,'')='' and isnull(DEPRO_NO,'')='') or (isnull(DEPRO_NO,'')<>'' and isnull(DEPRO_NO,'') in ('" + LoginUserHelper.DEPRO.Replace(";", "','") + "')) or (isnull(DEPRO_NO,'')='' and isnull(DEP,'')<>'' and isnull(DEP,'') in ('" + LoginUserHelper.DEPANDDOWN.Replace(";", "','") + "')))";
                                    }
                                    //部门过滤PRE_CUST，MF_VHID，CASN，POSCARD，MVHED
                                    else if (tableName.Equals("PRE_CUST") || tableName.Equals("MF_VHID") || tableName.Equals("CASN") || tableName.Equals("POSCARD") || tableName.Equals("MVHED"))
                                    {
                                        // Rows with no DEP, or whose DEP is in DEPANDDOWN, are
                                        // kept.
                                        filter = "(isnull(DEP,'')='' or (isnull(DEP,'')<>'' and isnull(DEP,'') in ('" + LoginUserHelper.DEPANDDOWN.Replace(";", "','") + "')))";
                                    }
                                    //部门过滤DEPT
                                    else if (tableName.Equals("DEPT"))
                                    {
                                        // DEPT keeps only rows whose DEP appears in DEPANDDOWN.
                                        // Unlike the tables above, there is no case that keeps
                                        // rows with an empty DEP.
                                        filter = "DEP in ('" + LoginUserHelper.DEPANDDOWN.Replace(";", "','") + "')";
                                    }
                                    //管理中心过滤DEPT_RO， DEPRO_SET
                                    else if (tableName.Equals("DEPT_RO") || tableName.Equals("DEPRO_SET"))
                                    {
                                        // DEPT_RO and DEPRO_SET keep only rows whose DEPRO_NO
                                        // appears in DEPRO.
                                        filter = "DEPRO_NO in ('" + LoginUserHelper.DEPRO.Replace(";", "','") + "')";
                                    }
                                    else if(tableName.Equals("ACCN") && tmpds.Tables.Contains("ACCN_DEP"))
                                    {
                                        // ACCN is filtered in place. An account with rows in
                                        // ACCN_DEP is removed unless one of them names a
                                        // department in DEPANDDOWN; accounts absent from ACCN_DEP
                                        // stay. The filter string stays empty, so the refill step
                                        // is skipped for this table.
                                        foreach(DataRow drTmp in tmpds.Tables[tableName].Select())
                                        {
                                            if(tmpds.Tables["ACCN_DEP"].Select("ACC_NO='" + drTmp["ACC_NO"].ToString().Replace("'", "''") + "'").Length>0)
                                            {
                                                if(tmpds.Tables["ACCN_DEP"].Select("ACC_NO='" + drTmp["ACC_NO"].ToString().Replace("'", "''") + "' and DEP in ('" + LoginUserHelper.DEPANDDOWN.ToString().Replace(";", "','") + "')").Length==0)
                                                {
                                                    drTmp.Delete();
                                                }
                                            }
                                        }
                                        // AcceptChanges turns the Delete calls into real removals,
                                        // so the returned copy holds no rows in the Deleted state.
                                        tmpds.Tables[tableName].AcceptChanges();
                                    }
                                    if (!string.IsNullOrEmpty(filter))
                                    {
                                        // Clear followed by Merge of the selected rows replaces
                                        // the copy's contents. The rows are selected from dsTmp,
                                        // so the filter always runs on the unfiltered cache.
                                        dtTmp.Clear();
                                        tmpds.Merge(dsTmp.Tables[tableName].Select(filter));
                                    }
                                    //删除权限管理中与基础资料不相关的私人口令资料(主要是考虑清理已删除用户相关的私人口令资料）
                                    else if (tableName.Equals("PSWD") || tableName.Equals("PSWD_USER"))
                                    {
                                        foreach (DataRow drTmp in tmpds.Tables[tableName].Select())
                                        {
                                            // A PSWD or PSWD_USER row is dropped when its COMPNO
                                            // differs from the login's. It is also dropped when it
                                            // names a DEPRO_NO not in DEPRO, or, with no DEPRO_NO,
                                            // a DEP not in DEPANDDOWN. Rows with neither value are
                                            // kept. Wrapping the list and the value in semicolons
                                            // makes this an exact token match: ';R1;R2;' contains
                                            // ';R2;' but not ';R;'.
                                            if (!drTmp["COMPNO"].ToString().Equals(LoginUserHelper.COMPNO)
                                                || ((!string.IsNullOrEmpty(drTmp["DEP"].ToString()) || !string.IsNullOrEmpty(drTmp["DEPRO_NO"].ToString()))
                                                    && (string.IsNullOrEmpty(drTmp["DEPRO_NO"].ToString()) || -1 == (';' + LoginUserHelper.DEPRO + ';').IndexOf(";" + drTmp["DEPRO_NO"].ToString() + ";"))
                                                    && (!string.IsNullOrEmpty(drTmp["DEPRO_NO"].ToString()) || string.IsNullOrEmpty(drTmp["DEP"].ToString()) || -1 == (';' + LoginUserHelper.DEPANDDOWN + ";").IndexOf(";" + drTmp["DEP"].ToString() + ";"))))
                                            {
                                                drTmp.Delete();
                                            }
                                        }
                                        tmpds.Tables[tableName].AcceptChanges();
                                    }
                                #endregion
                                }
                                // Only the first query item's SeedFindFields is checked.
                                // Seed-backed sets are not stored, so a new filtered copy is built
                                // on each call; their rows grow as keys are requested.
                                if (string.IsNullOrEmpty((LocalDataHelper.LocalDataItems[_localDatasKey].QueryItems[0] as QueryItem).SeedFindFields))
                                {
                                    tmpht[_localDatasKey] = tmpds;
                                }
                            }
                            return tmpds;
                        }
                    }
                    // SQLite sets, and XML sets without any listed table, are returned unfiltered.
                    return dsTmp;
                }
            }
            System.Diagnostics.Trace.WriteLine("CLocalDataManager.GetData._localDatas == null,dataSetName" + _localDatasKey);
            // Also reached when the cache entry exists but holds null.
            return null;
        }

        /// <summary>
        /// Stores a DataSet as the cache for its item and tags the incoming set with the current
        /// user key and company number. LoadLocalData and LoadTimeStampLocalFile compare these tags
        /// to detect a user or company switch. An existing SQLite cache is merged into, so rows
        /// found earlier stay; online seed items and non-SQLite items are replaced. The item is
        /// also removed from _HasCache.
        /// </summary>
        private void UpdateDataCache(LocalDataItem localDataItem, DataSet ds)
        {   // 更新缓存数据
            string dataSetName = localDataItem.DataSetName;
            ds.ExtendedProperties["USERID"] = GetUserID();
            ds.ExtendedProperties["COMPNO"] = CompHelper.Information.CompanyInfo.COMPNO;
            bool seedFind = false;
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {
                var qi = (QueryItem)localDataItem.QueryItems[0];
                seedFind = !string.IsNullOrEmpty(qi.SeedFindFields);
            }
            if (localDataItem.IsSQLite && _CurLocalDatas.ContainsKey(dataSetName) && !seedFind)
            {
                _CurLocalDatas[dataSetName].Merge(ds);
            }
            else
            {
                _CurLocalDatas[dataSetName] = ds;
            }
            if (_HasCache.Contains(localDataItem.DataSetName))
            {
                _HasCache.Remove(localDataItem.DataSetName);
            }
        }
        #endregion

        #region 载入Localdata

        /// <summary>
        /// Full load of every configured item. UsingMsg true keeps the waiting form hidden and
        /// skips progress counting. _UseThread true first refreshes server stamps, clears seed
        /// search fields and decides whether dictionaries need refetching, then lets each
        /// LoadLocalData call compare stamps. The stamp table and dictionary state must exist
        /// before the first item is loaded.
        /// </summary>
        private void LoadLocalFile(bool UsingMsg, bool _UseThread)
        {
            // Resetting to Unknown makes UpdateParaForGetDict query the dictionary version again
            // during this load.
            _CurLocalDataType = DictLoadState.Unknown;
            _CurLocalDataDictInfoDs = null;

            LocalDataSqlite.TraceEnabled = debugSQL;
            _WaitingForm = new CLocalDataWaitingForm();
            _WaitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT") + CResourceManager.GetValue("CLOCALFILESHELPER.TITLETEXT"));
            if (LocalDataHelper.LocalDataItems.Count > 0 && !UsingMsg)
            {
                _WaitingForm.ShowProgressBar();
                _WaitingForm.Value = 0;
                _WaitingForm.Maximum = LocalDataHelper.LocalDataItems.Count;
            }
            if (!UsingMsg)
            {
                _WaitingForm.TopMost = false;
                _WaitingForm.Show();
                Application.DoEvents();
            }
            _WaitingForm.BringToFront();
            _WaitingForm.Focus();
            // While BackGroundLoading is set, the call only creates and disposes the form and
            // loads nothing.
            if (BackGroundLoading == true)
            {
                if (!UsingMsg)
                {
                    _WaitingForm.Close();
                }
                _WaitingForm.Dispose();
                _WaitingForm = null;
                return;
            }
            if (_UseThread == true)
            {
                UpdateSqlStrForUP_DD(null);
                if (false == _BeginLoadAllData)
                {   // 清理种子资料的查询字段
                    SeedRegistry.ClearSeedFindFields();
                }
                this.UpdateParaForGetDict();
            }
            try
            {
                bool dataChange = false;
                if (LocalDataHelper.LocalDataItems.Count > 0)
                {
                    foreach (KeyValuePair<string, LocalDataItem> kvp in LocalDataHelper.LocalDataItems)
                    {
                        try
                        {
                            // After the user cancels, the remaining items are still read from
                            // local storage, but with checkTime false, so no server stamp check or
                            // fetch runs for them.
                            if (_WaitingForm.IsCancel)
                            {
                                if (LoadLocalData(kvp.Value, false, false))
                                {
                                    dataChange = true;
                                }
                            }
                            else
                            {
                                if (LoadLocalData(kvp.Value, _UseThread, false))
                                {
                                    dataChange = true;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The exception is wrapped with the item key so the failing data set
                            // is named. The loop stops at the first failure, and the finally block
                            // still closes the form.
                            throw new ApplicationException("Error On:CLocalData.LoadFile(),Key ="
                                + kvp.Key + ",Message=" + e.Message, e);
                        }
                        if (!UsingMsg)
                        {
                            _WaitingForm.Value += 1;
                        }
                        // DoEvents keeps the form painting and lets the cancel button be pressed
                        // between items.
                        Application.DoEvents();
                    }
                }
                if (LocalDataHelper.CheckSpcPswd)
                {
                    // The FX_SPC_PSWD marker is saved only after all items have loaded, and only
                    // when at least one reported a change. Each LoadLocalData compares against the
                    // saved marker, so saving it earlier would hide the change from the items that
                    // follow.
                    if (dataChange && _UpDDTimeTable != null && _UpDDTimeTable.Tables.Count > 0)
                    {
                        var rows = _UpDDTimeTable.Tables[0].Select("TABLENAME='FX_SPC_PSWD'");
                        if (rows.Length > 0)
                        {
                            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
                            localDataHelper.SetCurrentStamp(GetUserID(), "FX_SPC_PSWD", rows[0]["UP_DD"].ToString());
                        }
                    }
                    //重整用户-上级关系表 必放在最后
                    _WaitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT") + "正在重整上下级关系表");
                    DateTime t0 = DateTime.Now;
                    HierarchyRebuilder.ProcessAllChecks();
                    Trace.WriteLine("__CLocalDataManager:REBUILD_CHK:" + DateTime.Now.Subtract(t0).TotalMilliseconds);
                }
                // Saves the online dictionary version, so the next load can skip dictionaries if
                // the version is unchanged.
                CheckDictInfo();
            }
            finally
            {
                // Because the collation is recorded in finally, a failed load still marks the
                // cache as matching the current UI language.
                _CurLocalType = CollationHelper.UICollation;
                if (!UsingMsg)
                {
                    _WaitingForm.Close();
                }
                _WaitingForm.Dispose();
                _WaitingForm = null;
            }
        }

        /// <summary>
        /// Brings one item up to date and returns true only when a stamp check ran and the
        /// special-password marker had changed. The local copy is reread when the cache is missing,
        /// empty or has a different table count, when it belongs to another user or company, or
        /// when the UI collation changed. If checkTime is set, the marker then decides whether
        /// local data is cleared before fetching. An up-to-date cache returns false without any
        /// server call.
        /// </summary>
        private bool LoadLocalData(LocalDataItem localDataItem, bool checkTime, bool useCacheDataSet)
        {
            bool collationUnchanged = _CurLocalType == CollationHelper.UICollation;
            DataSet dataSet = GetDataCache(localDataItem.DataSetName, false);
            if (dataSet != null && localDataItem.IsSQLite && _BeginLoadAllData)
            {
                dataSet.Clear();
            }
            if (localDataItem.DataSetName == SpcPswdDataSetName)
            {
                // The special-password filter cache is dropped before its source data is reloaded.
                PasswordFilterBuilder.ClearCache();
            }
            bool diff = dataSet != null && dataSet.ExtendedProperties.ContainsKey("USERID")
                && dataSet.ExtendedProperties["USERID"] != null && !dataSet.ExtendedProperties["USERID"].ToString().Equals(GetUserID());
            bool compdiff = dataSet != null && dataSet.ExtendedProperties.ContainsKey("COMPNO")
                && dataSet.ExtendedProperties["COMPNO"] != null && !dataSet.ExtendedProperties["COMPNO"].ToString().Equals(CompHelper.Information.CompanyInfo.COMPNO);
            if (_BeginLoadAllData || (!collationUnchanged)           // 判断语言环境是否已经变更                
                || diff                         // 判断当前缓存是否与当前登入人员是否相等    DataSet.ExtendedProperties.USERID
                || compdiff
                || dataSet == null || dataSet.Tables.Count == 0
                || localDataItem.QueryItems.Count != dataSet.Tables.Count)
            {
                bool haveStampField = false;
                for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                {
                    var queryItem = localDataItem.QueryItems[j] as QueryItem;
                    if (!string.IsNullOrEmpty(queryItem.StampField) || queryItem.IsRequire)
                    {
                        haveStampField = true;
                        break;
                    }
                }
                // Online XML items with no stamp field and no required query item are not read
                // from disk. They are left to LoadAndMergeData, which forces a reload for such
                // items on first request.
                if (!haveStampField && ConnectionHelper.CurrentState == ConnectionState.Online && (!localDataItem.IsSQLite) && !useCacheDataSet)
                {   // 若连接上网络并且不存在时间戳时 
                    return false;
                }
                //种子资料不跳过修改
                if (!haveStampField && localDataItem.IsSQLite)
                {
                    for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                    {
                        var queryItem = localDataItem.QueryItems[j] as QueryItem;
                        if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                        {
                            // An unstamped SQLite item that has a seed query item is switched to
                            // the non-SQLite paths from now on, on this item object, and is not
                            // loaded here.
                            localDataItem.IsSQLite = false;
                            return false;
                        }
                    }
                }
                if (!_BeginLoadAllData)
                {
                    this.DeleteDataCache(localDataItem.DataSetName);
                    DataSet tmpDs = null;
                    var ms = new PriratecDataSet();
                    ms.CaseSensitive = true;
                    // Example: item CUST for user key ADMIN is read from GetFilePath() plus
                    // CUST_ADMIN. Publish items drop the user suffix.
                    string localDataPath = GetFilePath() + GetLocalDataMemory(localDataItem);
                    if (localDataItem.IsSQLite)
                    {
                        LocalDataSqlite.CreateDatabaseFile();
                        // A failed schema read forces a server check and starts from an empty set.
                        // On success, the SQLite tables, which carry GetQuotedTableName names, are
                        // renamed to the query table names the rest of the code looks up.
                        if (!LocalDataSqlite.FillSchemaForItems(ms, localDataItem))
                        {
                            checkTime = true;
                            ms = new PriratecDataSet();
                            //读取本地数据失败，使用新缓存
                        }
                        else
                        {
                            for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                            {
                                var queryItem = localDataItem.QueryItems[j] as QueryItem;
                                string tableName = LocalDataSqlite.GetQuotedTableName(queryItem, localDataItem.IsPublish);
                                if (ms.Tables.Contains(tableName))
                                    ms.Tables[tableName].TableName = queryItem.DataSource.Table;
                            }
                        }
                    }
                    else
                    {
                        // An unreadable XML file is deleted and replaced by an empty set, and
                        // checkTime is forced so the item is fetched again.
                        if (!LocalFileStore.LoadDataSet(ms, localDataPath))
                        {
                            checkTime = true;
                            ms = new PriratecDataSet();
                            LocalFileStore.DeleteDataFile(localDataPath);
                            //读取本地数据失败，使用新缓存
                        }
                    }

                    // Example: for user key ADMIN, a table PRDT_ADMIN_PRDT_BARCODE is removed from
                    // the loaded set if the file holds one.
                    if (ms.Tables.Contains("PRDT_" + GetUserID() + "_PRDT_BARCODE"))
                    {
                        ms.Tables.Remove("PRDT_" + GetUserID() + "_PRDT_BARCODE");
                    }

                    for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                    {
                        QueryItem queryItem = localDataItem.QueryItems[j] as QueryItem;
                        string oriName = GetLocalDataMemory(localDataItem) + "_" + queryItem.LocalDataID;
                        string tableName = queryItem.DataSource.Table;


                        // UpdateDataToMDB saves tables as the file base name plus _ and the
                        // LocalDataID. Here they get their query table names back, replacing any
                        // table already stored under that name.
                        if (ms.Tables.Contains(oriName))
                        {
                            //---特殊口令产生的
                            if (ms.Tables.Contains(tableName))
                                ms.Tables.Remove(tableName);
                            ms.Tables[oriName].TableName = tableName;
                        }
                    }

                    //增加自定义编辑机关字段．保存时自动省略
                    foreach (DataTable dt in ms.Tables)
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            // Undoes the _ERP suffix that UpdateDataToMDB adds to VALUE, SIZE and
                            // NOTE before saving, so in-memory columns keep their plain names.
                            if (dc.ColumnName.Equals("VALUE_ERP") || dc.ColumnName.Equals("SIZE_ERP") || dc.ColumnName.Equals("NOTE_ERP"))
                            {
                                dc.ColumnName = dc.ColumnName.Replace("_ERP", "");
                            }
                        }
                    }
                    try
                    {
                        tmpDs = ms;
                        tmpDs.DataSetName = localDataItem.DataSetName;
                    }
                    catch (ConstraintException)
                    {
                        LocalFileStore.DeleteDataFile(localDataPath);
                    }
                    // An empty set is not cached, so GetDataCache keeps returning null and the
                    // fetch below builds the cache from server data.
                    if (tmpDs.Tables.Count == 0)
                    {
                        tmpDs.Dispose();
                        tmpDs = null;
                    }
                    if (tmpDs != null)
                    {
                        UpdateDataCache(localDataItem, tmpDs);
                    }
                }
                //当时间戳和当前不符合的时候才更新
                if (checkTime)
                {
                    bool fileIsChanged = FileIsChanged(localDataItem);
                    //不是特殊口令( 默认是旧的程序逻辑)
                    if (!LocalDataHelper.CheckSpcPswd)
                    {
                        // Without special-password checking, SPC_PSWD and UPDOWN_CHK are not
                        // refreshed by this path.
                        if (localDataItem.DataSetName == SpcPswdDataSetName || localDataItem.DataSetName=="UPDOWN_CHK")
                            return false;
                    }
                    if (fileIsChanged)
                    {
                        // In special-password mode, only the login user's rows of SPC_PSWD are
                        // deleted, and failures are ignored; other items keep their data. In the
                        // old mode, a changed marker deletes the item's whole local copy and
                        // stamps before the fetch below.
                        if (LocalDataHelper.CheckSpcPswd)
                        {
                            if (localDataItem.DataSetName == SpcPswdDataSetName)
                            {

                                foreach (QueryItem queryItem in localDataItem.QueryItems)
                                {
                                    try
                                    {
                                        LocalDataSqlite.ExecuteCommand(string.Format("DELETE FROM {0} WHERE USR='{1}'", queryItem.DataSource.Table, EscapeSql(LoginUserHelper.USERID)), false);
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                        }
                        else
                        {
                            DeleteLocalDataItem(localDataItem);
                        }
                    }
                    else
                    {
                        // With an unchanged marker, SPC_PSWD is fetched again only when its SQLite
                        // table is missing.
                        if (localDataItem.DataSetName == SpcPswdDataSetName && LocalDataSqlite.TableExists(localDataItem.QueryItems[0] as QueryItem, localDataItem.IsPublish))
                        {
                            return false;
                        }
                    }
                    // useCacheDataSet is passed on as the forced-reload flag. The value returned
                    // is the marker test, not whether any rows arrived.
                    LoadLocalData(localDataItem, useCacheDataSet, LoadDataAction.UP_DD, true);
                    return fileIsChanged;
                }
            }
            return false;
        }

        /// <summary>
        /// Fetches one seed query item online, using the Condition the caller set, without stamps
        /// or a file save, and merges the rows into the item's cache. When no cache exists, one is
        /// created from the result's schema. Offline it does nothing, so callers then read whatever
        /// is already cached.
        /// </summary>
        private void LoadDataForUpdateCodeMarkTable(LocalDataItem localDataItem, QueryItem queryItem, bool useCacheDataSet)
        {
            DataSet receivedCacheData = new DataSet();
            receivedCacheData.CaseSensitive = true;
            DataSet localDataSetCache;
            localDataSetCache = localDataSetCache = GetDataCache(localDataItem.DataSetName, false);
            string tableName = GetTableName(queryItem.DataSource.Table);
            if (ConnectionHelper.CurrentState == ConnectionState.Online)
            {   //连线后
                using (DataSet ds = this.GetData(null, ref localDataSetCache, localDataItem, queryItem,
                    useCacheDataSet, LoadDataAction.NO_UP_DD, true))
                {
                    // Only a single-table result is accepted; anything else leaves the cache as it
                    // was.
                    if (ds != null && ds.Tables.Count == 1)
                        receivedCacheData.Merge(ds);
                }
                if (receivedCacheData.Tables.Contains(tableName))//有Online的资料
                {
                    if (localDataSetCache == null)
                    {
                        localDataSetCache = receivedCacheData.Clone();
                    }
                    localDataSetCache.Merge(receivedCacheData);
                    // AcceptChanges marks the merged rows as unchanged before the set is stored as
                    // the cache.
                    localDataSetCache.AcceptChanges();
                    this.UpdateDataCache(localDataItem, localDataSetCache);
                }
            }
        }

        /// <summary>
        /// Fetches each query item of an item through GetData and folds the rows into the cached
        /// DataSet. Stamped tables are upserted, and XML caches first remove rows with the same
        /// keys; unstamped tables are replaced. If anything arrived, XML items loaded with UP_DD
        /// are saved by UpdateDataToMDB, and all others update only the memory cache. Offline
        /// nothing is fetched, but the item is still marked loaded. Failures are wrapped in a
        /// DataException naming the data set.
        /// </summary>
        private void LoadLocalData(LocalDataItem localDataItem, bool useCacheDataSet, LoadDataAction loadDataAction, bool useThread = true)
        {
            DataSet dataSet = null;
            bool dtChange = false;
            try
            {
                DataSet receivedCacheData = new DataSet();
                receivedCacheData.CaseSensitive = true;
                dataSet = GetDataCache(localDataItem.DataSetName, false);
                if (ConnectionHelper.CurrentState == ConnectionState.Online)
                {   //连线后
                    TableStampStore localDataHelper = null;
                    if (loadDataAction != LoadDataAction.NO_UP_DD)
                        localDataHelper = new TableStampStore(GetFilePath());
                    bool load = true;
                    // DICT_FLD, DICT_TAB and DATAEX are fetched with a forced reload and no
                    // stamps, but only when they are not cached or UpdateParaForGetDict chose
                    // GetDict. Otherwise their query items fetch nothing.
                    if (localDataItem.DataSetName == "DICT_FLD" || localDataItem.DataSetName == "DICT_TAB" || localDataItem.DataSetName == "DATAEX")
                    {   // 字典表只在无缓存或字典有更新时取资料
                        if (dataSet == null || _CurLocalDataType == DictLoadState.GetDict)
                        {
                            load = true;
                            useCacheDataSet = true;
                            loadDataAction = LoadDataAction.NO_UP_DD;
                        }
                        else
                        {
                            load = false;
                        }
                    }
                    // localDataItem.QueryItems 一个本地资料也即一个Table 可对应多个QueryItem
                    for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                    {   // 初始查询条件
                        var queryItem = localDataItem.QueryItems[j] as QueryItem;
                        // Query items bound to a different case ID are skipped entirely.
                        if (!string.IsNullOrEmpty(queryItem.CaseId) && queryItem.CaseId != CompInfo.CaseID)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                        {
                            // Seed items get the 1<>1 condition, so a fetch returns only the table
                            // schema. Their rows come later, key by key, through
                            // LoadDataForUpdateCodeMarkTable.
                            queryItem.Condition = "1<>1";
                        }
                        string tableName = GetTableName(queryItem.DataSource.Table);  // 要查询的主表 
                        if (load)
                        {   // load data
                            using (DataSet ds = GetData(localDataHelper, ref dataSet, localDataItem, queryItem,
                                useCacheDataSet, loadDataAction, useThread))
                            {
                                // The first table for a name is moved over rather than copied.
                                // Later query items on the same table are merged into it.
                                if (ds != null && ds.Tables.Count == 1)
                                {
                                    if (!receivedCacheData.Tables.Contains(ds.Tables[0].TableName))
                                    {
                                        var dt = ds.Tables[0];
                                        ds.Tables.Remove(dt);
                                        receivedCacheData.Tables.Add(dt);
                                    }
                                    else receivedCacheData.Merge(ds);
                                }
                            }
                        }
                        if (receivedCacheData.Tables.Contains(tableName))
                        {
                            dtChange = true;
                            // queryDelTable marks a stamp-tracked table, whose fetched rows are
                            // changes to add to the cache rather than a full replacement.
                            bool queryDelTable = (queryItem.StampField.Length > 0) && (queryItem.DeleteTable.Length > 0);
                            var dt = receivedCacheData.Tables[tableName];
                            bool mustChangeStruct = false;
                            // With no cache yet, the received schema becomes the cache and it is
                            // flagged MODIFIEDSTRUCT.
                            if (dataSet == null)
                            {
                                dataSet = receivedCacheData.Clone();
                                dataSet.ExtendedProperties["MODIFIEDSTRUCT"] = true;    // 强制修改
                                mustChangeStruct = true;
                            }
                            else
                            {
                                try
                                {
                                    // Column lengths are raised or lowered to match the server, so
                                    // fetched values fit the cached columns. Errors while
                                    // adjusting are caught, and the merge continues.
                                    if (dataSet.Tables.Contains(dt.TableName))
                                    {
                                        var tmpTable = dataSet.Tables[dt.TableName];
                                        foreach (DataColumn dc in dt.Columns)
                                        {
                                            if (tmpTable.Columns.Contains(dc.ColumnName)
                                                && tmpTable.Columns[dc.ColumnName].MaxLength != dc.MaxLength)
                                            {
                                                tmpTable.Columns[dc.ColumnName].MaxLength = dc.MaxLength;
                                            }
                                        }
                                    }
                                }
                                catch 
                                {
                                }
                                if (!dataSet.Tables.Contains(dt.TableName))
                                {
                                    dataSet.Merge(dt.Clone());
                                }
                                if (receivedCacheData.ExtendedProperties.ContainsKey("MODIFIEDSTRUCT"))
                                {
                                    dataSet.ExtendedProperties["MODIFIEDSTRUCT"] = receivedCacheData.ExtendedProperties["MODIFIEDSTRUCT"];
                                }
                            }
                            // For a stamped table, an empty result means no row changed, so the
                            // cache is left alone. For an unstamped table, an empty result clears
                            // the cached rows.
                            if (dt.Rows.Count > 0 || !queryDelTable)
                            {
                                if (dataSet != null)
                                {
                                    var tmpdt = dataSet.Tables[tableName];
                                    if (tmpdt != null && tmpdt.Rows.Count > 0)
                                    {
                                        if (queryDelTable)
                                        {
                                            // XML caches first delete local rows that share a key
                                            // with fetched rows, then merge. SQLite caches only
                                            // merge, which overwrites rows with the same primary
                                            // key.
                                            if (!localDataItem.IsSQLite)
                                            {
                                                //已有时间戳范围内的数据因编辑时间问题会发生漏取的情况
                                                //先移除本地已有的同主键资料，再合并服务器取回的资料
                                                foreach (DataRow dr in dt.Rows)
                                                {
                                                    object[] pkvalue = new object[tmpdt.PrimaryKey.Length];
                                                    for (int i = 0; i < tmpdt.PrimaryKey.Length; i++)
                                                    {
                                                        pkvalue[i] = dr[tmpdt.PrimaryKey[i].ColumnName];
                                                    }
                                                    //remove 过滤已删除数据
                                                    DataRow delRow = tmpdt.Rows.Find(pkvalue);
                                                    if (delRow != null)
                                                        delRow.Delete();
                                                }
                                                tmpdt.AcceptChanges();
                                            }
                                            tmpdt.Merge(dt);
                                        }
                                        else
                                        {
                                            tmpdt.Clear();
                                            tmpdt.Merge(dt);
                                        }
                                    }
                                    else
                                    {
                                        // When the cache was just built from this result, the
                                        // empty cloned table is swapped for the received table
                                        // itself instead of merging row by row.
                                        if (mustChangeStruct)
                                        {
                                            receivedCacheData.Tables.Remove(dt);
                                            dataSet.Tables.Remove(tmpdt);
                                            dataSet.Tables.Add(dt);
                                        }
                                        else tmpdt.Merge(dt);
                                    }
                                }
                            }
                        }
                    }
                }
                if (dtChange)
                {
                    // XML items loaded with stamp tracking are written to file. SQLite items
                    // already stored their rows during GetData, so only the memory cache is
                    // updated.
                    if (loadDataAction != LoadDataAction.NO_UP_DD && !(localDataItem.IsSQLite))
                    {
                        DateTime t0 = DateTime.Now;
                        this.UpdateDataToMDB(localDataItem, dataSet);
                        System.Diagnostics.Trace.WriteLine("CLocalDataManager.UpdateData.UpdateDataToMDB.DataSetName."
                            + localDataItem.DataSetName + "->" + DateTime.Now.Subtract(t0).TotalMilliseconds);
                    }
                    else
                    {
                        this.UpdateDataCache(localDataItem, dataSet);
                    }
                }
                // The item is marked loaded even when offline or when nothing arrived, so
                // LoadAndMergeData does not try again this session unless a reload is forced.
                if (!_HasData.Contains(localDataItem.DataSetName))
                {
                    _HasData.Add(localDataItem.DataSetName);
                }
                if (!_GotDataSetNames.Contains(localDataItem.DataSetName))
                    _GotDataSetNames.Add(localDataItem.DataSetName);
            }
            catch (Exception e)
            {
                throw new DataException("LocalDataItem:" + localDataItem.DataSetName + "\r\n" + e.Message, e);
            }
        }


        /// <summary>
        /// Writes the online dictionary version to DICT_INFO only after a load that refetched
        /// dictionaries, so the stored version moves only when the dictionary data did.
        /// </summary>
        private void CheckDictInfo()
        {
            if (_CurLocalDataType == DictLoadState.GetDict && _CurLocalDataDictInfoDs != null)
            { //保存目前最新字典版本
                string path = GetFilePath() + "DICT_INFO";
                LocalFileStore.SaveDataSet(_CurLocalDataDictInfoDs, path);
            }
        }



        /// <summary>
        /// 检查字典信息是否变更
        /// </summary>
        private void UpdateParaForGetDict()
        {   //检查字典信息是否变更
            // Runs once per load. It compares the first cell of the local DICT_INFO file with the
            // DICT_DATE value in DRP_PROP. Equal, non-empty versions give SkipDict; an empty local
            // version or any difference gives GetDict. For example, a first run with no DICT_INFO
            // file always fetches the dictionaries.
            if (_CurLocalDataType == DictLoadState.Unknown)
            {
                string hv_VesionLocal = String.Empty;   //本地版本
                string hv_VesionOL = String.Empty;     //在线版本
                DataSet ms = new DataSet();
                ms.CaseSensitive = true;
                string path = GetFilePath() + "DICT_INFO";
                LocalFileStore.LoadDataSet(ms, path);
                if (ms.Tables.Count > 0 && ms.Tables[0].Rows.Count > 0)
                {
                    hv_VesionLocal = ms.Tables[0].Rows[0][0].ToString();
                }
                String sqlstr = "SELECT IsNull(VALUE,'')"
                    + "  FROM DRP_PROP WHERE ITEM = 'DICT_DATE'";
                _CurLocalDataDictInfoDs = CQueryDataManager.DoSQLString(GetQueryObjectUri(), string.Empty, string.Empty, sqlstr, string.Empty);
                if (_CurLocalDataDictInfoDs.Tables.Count > 0 && _CurLocalDataDictInfoDs.Tables[0].Rows.Count > 0)
                {
                    hv_VesionOL = _CurLocalDataDictInfoDs.Tables[0].Rows[0][0].ToString();
                }
                //字典版本无更改 则停用字典表更新
                if (hv_VesionLocal != String.Empty && hv_VesionLocal == hv_VesionOL)
                {
                    _CurLocalDataType = DictLoadState.SkipDict;
                }
                else
                {   //重新启用字典的自动投递
                    _CurLocalDataType = DictLoadState.GetDict;
                }
            }
        }
        #endregion

        #region 目录方法函数
        /// <summary>
        /// 更新数据集myDataSet到本地文件夹	
        /// </summary>
        /// <param name="localDataItem"></param>
        /// <param name="dataSource"></param>
        private void UpdateDataToMDB(LocalDataItem localDataItem, DataSet dataSource)
        {
            // Saves an XML item's DataSet to its file. Before saving, tables are renamed to the
            // file base name plus _ and the LocalDataID, and VALUE, SIZE and NOTE columns get an
            // _ERP suffix; the finally block undoes both. The load path reverses the same scheme.
            // The file is written only when a query item has a stamp field or is required, and
            // save errors are shown in a message box, not thrown.
            if (dataSource.Tables.Count > 0)
            {
                bool hasStampField = false;//查询语句中是否有时间戳取出 若查询语句中无时间戳 更改与否本地无法知晓 会一直重整资料
                Dictionary<string, string> TableNameList = new Dictionary<string, string>();
                for (int j = 0; j < localDataItem.QueryItems.Count; j++)
                {
                    try
                    {
                        QueryItem queryItem = localDataItem.QueryItems[j] as QueryItem;
                        if (!string.IsNullOrEmpty(queryItem.StampField) || queryItem.IsRequire)  //含有时间戳的取值语句查询
                        {
                            hasStampField = true;
                        }
                        if (dataSource.Tables.Contains(queryItem.DataSource.Table))
                        {
                            var table = dataSource.Tables[queryItem.DataSource.Table];
                            // Example: item CUST, user key ADMIN and LocalDataID CUST1 give the
                            // table name CUST_ADMIN_CUST1. TableNameList maps it back to the query
                            // table name.
                            table.TableName = GetLocalDataMemory(localDataItem) + "_" + queryItem.LocalDataID;
                            TableNameList[table.TableName] = queryItem.DataSource.Table;
                        }
                    }
                    catch
                    {
                    }
                }
                //--对DataSource增加自定义编辑字段
                foreach (DataTable dt in dataSource.Tables)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.ColumnName.Equals("VALUE") || dc.ColumnName.Equals("SIZE") || dc.ColumnName.Equals("NOTE"))
                        {
                            dc.ColumnName += "_ERP";
                        }
                    }
                }
                try
                {
                    if (hasStampField)
                    {
                        string localDataPath = GetFilePath() + GetLocalDataMemory(localDataItem);
                        LocalFileStore.SaveDataSet(dataSource, localDataPath);
                    }
                    // MODIFIEDSTRUCT is reset after the save attempt, including when the file was
                    // not written because no stamp field exists.
                    dataSource.ExtendedProperties["MODIFIEDSTRUCT"] = false;//保存完更改最新结构状态
                }
                catch (Exception e)
                {
                    CMessageBox.Show(CResourceManager.GetValue("CBASEKEY.SAVEERRORALERT") + e.Message);
                }
                finally
                {
                    // For XML items, UpdateDataCache stores this same DataSet object, so the
                    // renaming that follows also restores names in the cache.
                    this.UpdateDataCache(localDataItem, dataSource);
                    foreach (DataTable dt in dataSource.Tables)
                    {
                        if (TableNameList.ContainsKey(dt.TableName))
                        {
                            dt.TableName = TableNameList[dt.TableName];
                        }
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (dc.ColumnName.Equals("VALUE_ERP")
                                || dc.ColumnName.Equals("SIZE_ERP") || dc.ColumnName.Equals("NOTE_ERP"))  //对DataSource删除自定义编辑字段
                            {
                                dc.ColumnName = dc.ColumnName.Replace("_ERP", "");

                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Rewrites the SQLite tables LOGIN_GROUP_DEPT and LOGIN_GROUP_DEPT_RO with one row per
        /// semicolon-separated department or management centre of the login; DEPANDDOWN 'D1;D2'
        /// gives rows D1 and D2. An existing table is emptied first. A missing one is created with
        /// a single eight-character key column. Nothing happens when the company DEP is the
        /// eight-hash value.
        /// </summary>
        public static void UpdateGroupInfo()
        {
            if (!CompHelper.Information.CompanyInfo.DEP.Equals("########"))
            {
                LocalDataSqlite.CreateDatabaseFile();
                DataSet ds = LocalDataSqlite.FillSchemaFromQuery("select * from LOGIN_GROUP_DEPT", "LOGIN_GROUP_DEPT");
                // A table in the schema result is taken to mean the SQLite table already exists,
                // so its rows are deleted instead of creating it.
                if (ds.Tables.Count > 0)
                {
                    LocalDataSqlite.ExecuteCommand("delete from LOGIN_GROUP_DEPT", false);
                }
                else
                {
                    DataTable table = new DataTable("LOGIN_GROUP_DEPT");
                    table.Columns.Add("DEP");
                    table.Columns["DEP"].MaxLength = 8;
                    table.PrimaryKey = new DataColumn[] { table.Columns["DEP"] };
                    ds.Merge(table);
                    LocalDataSqlite.CreateTable(table, "LOGIN_GROUP_DEPT");
                }
                // An empty DEPANDDOWN still yields one row with an empty DEP, because Split
                // returns one empty element.
                foreach (string v in LoginUserHelper.DEPANDDOWN.Split(';'))
                {
                    DataRow row = ds.Tables["LOGIN_GROUP_DEPT"].NewRow();
                    row["DEP"] = v;
                    ds.Tables["LOGIN_GROUP_DEPT"].Rows.Add(row);
                }
                if (ds.Tables["LOGIN_GROUP_DEPT"].Rows.Count > 0)
                {
                    LocalDataSqlite.InsertRows(ds.Tables["LOGIN_GROUP_DEPT"], "LOGIN_GROUP_DEPT");
                }
                ds = LocalDataSqlite.FillSchemaFromQuery("select * from LOGIN_GROUP_DEPT_RO", "LOGIN_GROUP_DEPT_RO");
                if (ds.Tables.Count > 0)
                {
                    LocalDataSqlite.ExecuteCommand("delete from LOGIN_GROUP_DEPT_RO", false);
                }
                else
                {
                    DataTable table = new DataTable("LOGIN_GROUP_DEPT_RO");
                    table.Columns.Add("DEPRO_NO");
                    table.Columns["DEPRO_NO"].MaxLength = 8;
                    table.PrimaryKey = new DataColumn[] { table.Columns["DEPRO_NO"] };
                    ds.Merge(table);
                    LocalDataSqlite.CreateTable(table, "LOGIN_GROUP_DEPT_RO");
                }
                foreach (string v in LoginUserHelper.DEPRO.Split(';'))
                {
                    DataRow row = ds.Tables["LOGIN_GROUP_DEPT_RO"].NewRow();
                    row["DEPRO_NO"] = v;
                    ds.Tables["LOGIN_GROUP_DEPT_RO"].Rows.Add(row);
                }
                if (ds.Tables["LOGIN_GROUP_DEPT_RO"].Rows.Count > 0)
                {
                    LocalDataSqlite.InsertRows(ds.Tables["LOGIN_GROUP_DEPT_RO"], "LOGIN_GROUP_DEPT_RO");
                }
            }
        }



        /// <summary>
        /// Deletes the item's saved file and clears the stamps of each query table, with an empty
        /// user for publish items. It also resets seeds per LocalDataID and drops the memory cache.
        /// </summary>
        private void DeleteXmlLocalDataItem(LocalDataItem localDataItem)
        {
            TableStampStore localDataHelper = new TableStampStore(GetFilePath());
            string localDataPath = GetFilePath() + GetLocalDataMemory(localDataItem);
            LocalFileStore.DeleteDataFile(localDataPath);
            for (int i = 0; i < localDataItem.QueryItems.Count; i++)
            {
                QueryItem queryItem = localDataItem.QueryItems[i] as QueryItem;
                localDataHelper.ClearStamps(localDataItem.IsPublish ? "" : GetUserID(), queryItem.DataSource.Table);  // 清除主表时间戳版本
                SeedRegistry.ResetSeedList(queryItem.LocalDataID);
            }
            this.DeleteDataCache(localDataItem.DataSetName);
        }
        /// <summary>
        /// 从服务器取出资料并同步本地缓存
        /// </summary>
        private DataSet GetData(TableStampStore localDataHelper, ref DataSet dataSet, LocalDataItem localDataItem, QueryItem queryItem,
            bool useCacheDataSet, LoadDataAction loadDataAction, bool useThread = true)
        {
            // Fetches one query item from the server, updates local storage and returns the
            // fetched DataSet, or null when nothing was fetched. The sync mode is chosen in order:
            // a forced reload, nothing for plain XML NO_UP_DD items, All for required unstamped
            // items, All when no local table exists, then the stamp comparison. During a
            // dictionary refresh, SQLite items may first be rebuilt if their schema differs. All
            // and UpdateCur fetch pages; UpdateDel only applies deletions.
            DataSet retDs = null;
            try
            {
                string tableName = GetTableName(queryItem.DataSource.Table);  // 要查询的主表 
                string aliasName = GetTableAlias(queryItem.DataSource.Table);   // 主表别名  
                #region 时间戳同步检查方式
                DataTable oldTable = null;
                if (dataSet != null && dataSet.Tables.Contains(tableName))
                {
                    oldTable = dataSet.Tables[tableName];
                }
                bool haveStampField = string.IsNullOrEmpty(queryItem.SeedFindFields) && queryItem.StampField.Length > 0 && queryItem.DeleteTable.Length > 0;
                // A SQLite item with no cached table reads just the schema from SQLite (1<>1), so
                // the schema checks and the delete handling have a table to work with.
                if (localDataItem.IsSQLite && oldTable == null)
                {
                    oldTable = LocalDataSqlite.QueryTable(queryItem, "1<>1", "", localDataItem.IsPublish, false, 0);
                }
                // When UPDOWN_CHK has a local table, its rows are deleted and nothing is fetched.
                if (oldTable != null && localDataItem.DataSetName == "UPDOWN_CHK")
                {
                    LocalDataSqlite.ExecuteCommand(string.Format("DELETE FROM {0}", tableName), false);
                    return null;
                }
                SyncMode queryType = SyncMode.None;
                // SQLite tables without a full stamp setup are fetched with SyncMode.All and no
                // stamp filter.
                if (localDataItem.IsSQLite && !haveStampField)
                {
                    loadDataAction = LoadDataAction.NO_UP_DD;
                    useCacheDataSet = true;
                }
                if (useCacheDataSet)
                {//强制 全部清空 取资料
                    queryType = SyncMode.All;
                }
                else if (loadDataAction == LoadDataAction.NO_UP_DD
                    && !localDataItem.IsSQLite && !queryItem.IsRequire && !useCacheDataSet)
                {//空与不更改结构
                    queryType = SyncMode.None;
                }
                else if (loadDataAction == LoadDataAction.UP_DD && !haveStampField)
                {
                    if (queryItem.IsRequire)
                        queryType = SyncMode.All;
                }
                else if (oldTable == null)
                {
                    queryType = SyncMode.All;
                }
                else if (haveStampField)
                {
                    queryType = CheckTimeStampInfoForSql(localDataItem, queryItem);
                }
                #endregion
                if (_onLoadData != null)
                {
                    _onLoadData(this, queryItem);
                }
                //Sqlite资料投递 强制更新资料结构
                bool modifySchema = false;
                // During a dictionary refresh, SQLite tables compare their structure with a
                // one-row server query. A different key, a new column or a changed column type
                // forces SyncMode.All after the local table is deleted. Columns dropped on the
                // server are not looked for.
                if (localDataItem.IsSQLite && oldTable != null && string.IsNullOrEmpty(queryItem.SeedFindFields)
                    && _CurLocalDataType == DictLoadState.GetDict)
                {   //资料结构本地与服务器不一致
                    #region 用于Sqlite资料的结构重整
                    var sqlAnayzer = new SqlAnalyzer(queryItem.DataSource.SQLString);
                    string fieldsstr = sqlAnayzer.SqlFields;
                    sqlAnayzer.SqlFields = fieldsstr;
                    if (sqlAnayzer.SqlWhere.Length > 0)
                    {
                        sqlAnayzer.SqlWhere += " AND ";
                    }
                    sqlAnayzer.SqlWhere += "( 1<> 1)";
                    string sqlStr1 = sqlAnayzer.MakeSqlString();
                    sqlStr1 = ConvertVariable(sqlStr1);
                    string _tableName = queryItem.DataSource.Table;
                    //left join情况下CONNECTION字段支持和原来分开的情况
                    if (!string.IsNullOrEmpty(queryItem.DataSource.CONNECTION))
                        _tableName = queryItem.DataSource.CONNECTION + ":" + _tableName;
                    int pageCount = 0, totalRecordCount = 0;
                    string tmpUrl = GetQueryObjectUri();
                    // Unless the endpoint ends with LocalServer, NO_UP_DD queries that are neither
                    // offline nor required go to QueryObjectUri instead of the offline endpoint.
                    if (!tmpUrl.EndsWith("LocalServer") && loadDataAction == LoadDataAction.NO_UP_DD && !queryItem.IsOffline && !queryItem.IsRequire)
                    {
                        //服务器仍在线
                        tmpUrl = XmlConfig.AppSettings["QueryObjectUri"];
                    }
                    // Page size 1 and page 1: only the schema matters, because the appended WHERE
                    // already excludes every row.
                    var rtDataSet = CQueryDataManager.DoSQLPaging(tmpUrl, GetCompMarkCode(localDataItem), _tableName, sqlStr1, queryItem.DataSource.SQLOrderby, 1L, 1L, ref pageCount, ref totalRecordCount);
                    if (rtDataSet != null && rtDataSet.Tables.Count == 1)
                    {
                        var rtDataSetTable = rtDataSet.Tables[0];
                        if (oldTable.PrimaryKey.Length != rtDataSetTable.PrimaryKey.Length)
                        {
                            modifySchema = true;
                            //primary key changed
                        }
                        else
                        {
                            for (int i = 0; i < rtDataSetTable.PrimaryKey.Length; i++)
                            {
                                if (rtDataSetTable.PrimaryKey[i].ColumnName !=
                                    oldTable.PrimaryKey[i].ColumnName)
                                {
                                    modifySchema = true;
                                    //pk name changed
                                }
                            }
                        }
                        if (!modifySchema)
                        {
                            foreach (DataColumn dc in rtDataSet.Tables[tableName].Columns)
                            {
                                if (!oldTable.Columns.Contains(dc.ColumnName))
                                {
                                    modifySchema = true;
                                    break;
                                }
                                var olddc = oldTable.Columns[dc.ColumnName];
                                if (olddc.DataType != dc.DataType)
                                {
                                    modifySchema = true;
                                    //has column datatype changed
                                }
                            }
                        }
                    }
                    if (modifySchema)
                    {
                        queryType = SyncMode.All;
                        DeleteLocalDataItem(localDataItem, tableName);
                        if (dataSet != null && dataSet.Tables.Contains(tableName))
                        {
                            dataSet.Tables.Remove(tableName);
                        }
                        oldTable = null;
                    }
                    #endregion
                }
                #region 从服务器取出资料后再更新本地缓存资料
                if (queryType == SyncMode.All || queryType == SyncMode.UpdateCur)
                {
                    #region 取出在线资料
                    string sqlstr = queryItem.DataSource.SQLString;

                    // The SQL is parsed and rebuilt only when a condition or a stamp filter must
                    // be added; otherwise the configured SQL is sent unchanged.
                    if (queryItem.Condition.Length > 0 || haveStampField)
                    {
                        var sqlAnayzer = new SqlAnalyzer(queryItem.DataSource.SQLString);
                        string fieldsstr = sqlAnayzer.SqlFields;
                        sqlAnayzer.SqlFields = fieldsstr;
                        if (queryItem.Condition.Length > 0)
                        {
                            if (sqlAnayzer.SqlWhere.Length > 0)
                            {
                                sqlAnayzer.SqlWhere += " AND ";
                            }
                            sqlAnayzer.SqlWhere = sqlAnayzer.SqlWhere + "(" + queryItem.Condition + ")";
                        }
                        if (haveStampField && localDataHelper != null)
                        {
                            string cont = localDataHelper.GetCurrentStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName);
                            // The stamp filter is added only when a stamp is saved and a local
                            // table exists. In every other case the fetch covers all rows matching
                            // the query.
                            if (cont != null && oldTable != null)
                            {
                                if (sqlAnayzer.SqlWhere.Length > 0)
                                {
                                    sqlAnayzer.SqlWhere += " AND ";
                                }
                                // Example: alias A, stamp UP_DD and saved stamp 0x00FF give
                                // A.UP_DD > 0x00FF, which SQL Server reads as a binary literal.
                                // With no alias, GetTableAlias returns the table name itself, so
                                // the prefix becomes that name.
                                sqlAnayzer.SqlWhere += string.Format("{0}{1} > {2}", (aliasName.Length > 0 ? aliasName + "." : ""), queryItem.StampField, cont);  // 增加独立条件  
                            }
                        }
                        sqlstr = sqlAnayzer.MakeSqlString();
                    }
                    string _tableName = queryItem.DataSource.Table;
                    //left join情况下CONNECTION字段支持和原来分开的情况
                    if (!string.IsNullOrEmpty(queryItem.DataSource.CONNECTION))
                        _tableName = queryItem.DataSource.CONNECTION + ":" + _tableName;
                    int pageCount = 0, totalRecordCount = 0;
                    int curPage = 1;
                    // LocalDataPerPage sets the page size. The first call also returns pageCount
                    // and totalRecordCount through the ref parameters, and the loop below uses
                    // them.
                    int per = Convert.ToInt32(XmlConfig.AppSettings["LocalDataPerPage"]);
                    var oriurl = GetQueryObjectUri();
                    if (loadDataAction == LoadDataAction.NO_UP_DD && !queryItem.IsOffline && !queryItem.IsRequire)
                    {   //没有时间戳的 取出数据使用服务器方式
                        oriurl = XmlConfig.AppSettings["QueryObjectUri"];
                    }
                    sqlstr = ConvertVariable(sqlstr);
                    retDs = CQueryDataManager.DoSQLPaging(oriurl, GetCompMarkCode(localDataItem), _tableName, sqlstr, queryItem.DataSource.SQLOrderby, per, curPage, ref pageCount, ref totalRecordCount);
                    var tableName2 = LocalDataSqlite.GetQuotedTableName(queryItem, localDataItem.IsPublish);

                    // When a form is set, it is shown before paging starts. SQLite items get a
                    // page progress bar, and XML items hide it.
                    if (_WaitingForm != null)
                    {
                        _WaitingForm.TopMost = false;
                        _WaitingForm.Show();
                        Application.DoEvents();
                    }

                    if (_WaitingForm != null)
                    {
                        if (localDataItem.IsSQLite)
                        {
                            _WaitingForm.ShowPagingProgressBar();
                            _WaitingForm.SetPagingProgress(pageCount, 1);
                        }
                        else
                        {
                            _WaitingForm.HidePagingProgressBar();
                        }
                    }

                    if (retDs != null && retDs.Tables.Count > 0)
                    {
                        bool recreateTable = false;
                        if (localDataItem.IsSQLite)
                        {
                            // Unstamped SQLite tables, except SPC_PSWD, are dropped and recreated
                            // before inserting, so each fetch replaces their rows. A missing table
                            // is created, and a different key length or column count also forces
                            // recreation.
                            if (!haveStampField && localDataItem.DataSetName != SpcPswdDataSetName)
                            {
                                recreateTable = true;
                            }
                            if (oldTable == null)
                            {
                                LocalDataSqlite.CreateTable(retDs.Tables[tableName], tableName2);// 创建资料表
                            }
                            else if (oldTable.PrimaryKey.Length != retDs.Tables[tableName].PrimaryKey.Length
                                || oldTable.Columns.Count != retDs.Tables[tableName].Columns.Count)
                            {
                                recreateTable = true;
                            }
                            if (recreateTable)
                            {
                                LocalDataSqlite.DropTable(queryItem, localDataItem.IsPublish);// 清空资料
                                LocalDataSqlite.CreateTable(retDs.Tables[tableName], tableName2);
                            }
                            // The first page is inserted on the calling thread; later pages may go
                            // to the thread pool.
                            LocalDataSqlite.InsertRows(retDs.Tables[tableName], tableName2);// 插入资料
                        }

                        // Example: 2,500 rows at 1,000 per page. Page 1 came from the call above,
                        // then pages 2 and 3 are fetched here. The loop stops when 2,500 is no
                        // longer greater than 3 × 1,000.
                        if (totalRecordCount > per)
                        {
                            do
                            {
                                curPage++;
                                if (_WaitingForm != null)
                                {
                                    if (localDataItem.IsSQLite)
                                    {
                                        _WaitingForm.SetPagingProgress(pageCount, curPage);
                                    }
                                    else
                                    {
                                        _WaitingForm.HidePagingProgressBar();
                                    }
                                    Application.DoEvents();
                                }
                                using (DataSet exDs = CQueryDataManager.DoSQLPaging(oriurl, GetCompMarkCode(localDataItem), _tableName, sqlstr, queryItem.DataSource.SQLOrderby, per, curPage, ref pageCount, ref totalRecordCount))
                                {
                                    if (localDataItem.IsSQLite)
                                    {
                                        // SQLite pages are inserted, on worker threads when
                                        // useThread is set. XML pages are merged into the returned
                                        // set.
                                        UpdateXmlTableToSqlite(exDs.Tables[tableName], tableName2, useThread);
                                    }
                                    else
                                    {
                                        retDs.Merge(exDs);
                                    }
                                }
                            } while (totalRecordCount > curPage * per);
                            // Waits until every queued page is written and rethrows a stored
                            // insert error before any stamp is saved, so a failed insert leaves
                            // the old stamps in place.
                            WaitForQueuedInserts();
                        }
                        //在线时通过时间戳判断
                        for (int k = 0; k < retDs.Tables.Count; k++)
                        {
                            // Result tables are renamed with GetTableName, so 'PRDT A' becomes
                            // PRDT, the name the cache and the callers look up.
                            retDs.Tables[k].TableName = GetTableName(retDs.Tables[k].TableName);
                        }
                        if (haveStampField && localDataHelper != null)
                        {
                            #region 取出基础表的时间戳数据版本-存储
                            // The saved stamp is the server's current MAX of the stamp column over
                            // the whole table, read after the pages were fetched.
                            byte[] TS = null;
                            string tmpSql = "SELECT MAX(" + queryItem.StampField + ") AS " + queryItem.StampField
                                        + " FROM " + tableName;
                            using (PriratecDataSet TMPRTDS = CQueryDataManager.DoSQLString(GetQueryObjectUri(), "", "", tmpSql, ""))
                            {

                                if (TMPRTDS.Tables[0].Rows.Count > 0
                                    && TMPRTDS.Tables[0].Rows[0][0].ToString().Length > 0)
                                {
                                    TS = (byte[])TMPRTDS.Tables[0].Rows[0][0];
                                }
                            }
                            localDataHelper.SetCurrentStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName, TS);

                            #endregion
                            //获取删除记录
                            if (queryType == SyncMode.All)
                            {
                                // After SyncMode.All, the delete table is read as well, which also
                                // records its current stamp.
                                this.QueryDeleteDataFromDataSource(localDataHelper, retDs.Tables[tableName], oldTable,
                                     localDataItem, queryItem, modifySchema);// 删除已移除资料 
                            }
                        }
                    }
                    else
                    {   // 无资料则抛出异常值
                        // An empty or missing result for All or UpdateCur is raised as an error
                        // instead of being treated as an empty table.
                        throw new DataException(CResourceManager.GetValue("CLOCALFILESHELPER.LOADDATAERROR"));
                    }
                    #endregion
                }
                else if (queryType == SyncMode.UpdateDel)//只取出删除资料
                {
                    #region 只取出删除资料
                    // Deletions are applied to the local table itself, so it serves as both the
                    // source of key columns and the target.
                    this.QueryDeleteDataFromDataSource(localDataHelper, oldTable,
                         oldTable, localDataItem, queryItem, modifySchema);// 增量修改本机数据				
                    #endregion
                }
                #endregion
            }
            catch (Exception e)
            {
                throw new DataException("Table:" + queryItem.DataSource.Table + "\r\n" + e.Message, e);
            }
            return retDs;
        }


        /// <summary>
        /// 将查询语句中的变量替换为当前登入值
        /// </summary>
        private string ConvertVariable(string sqlStr)
        {
            // Example: WHERE DEP=@DEP AND USR=@USR, with DEP D1 and user ADMIN, becomes WHERE
            // DEP='D1' AND USR='ADMIN'. Quotes inside the values are doubled by EscapeSql.
            return sqlStr.Replace("@DEP", "'" + EscapeSql(LoginUserHelper.DEP) + "'")
                 .Replace("@USR", "'" + EscapeSql(LoginUserHelper.USERID) + "'");
        }

        /// <summary>
        /// Reads the keys of delete-table rows newer than the saved delete stamp, removes the
        /// matching local rows, and saves the delete table's newest stamp. dtMain supplies the key
        /// column names, and dtMasterLocal holds the local rows to remove.
        /// </summary>
        private void QueryDeleteDataFromDataSource(TableStampStore localDataHelper,
            DataTable dtMain, DataTable dtMasterLocal, LocalDataItem localDataItem, QueryItem queryItem,
            bool modifySchema)
        {  // 增量修改本机数据	
            try
            {
                string tableName = GetTableName(queryItem.DataSource.Table);
                string filter = "";
                string content = localDataHelper.GetDeletedStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName);
                if (content != null)
                {
                    filter = (" WHERE " + queryItem.StampField + " > " + content);
                }

                StringBuilder strSql = new StringBuilder("SELECT ");
                foreach (var v in dtMain.PrimaryKey)
                {
                    strSql.Append(v.ColumnName + ",");
                }
                // The subquery repeats MAX(stamp) of the whole delete table on every row, so row 0
                // carries the newest delete stamp even though rows are not ordered. Example: key
                // PRDT_NO gives SELECT PRDT_NO,(SELECT MAX(UP_DD) FROM X WITH(NOLOCK)) AS UP_DD
                // FROM X WITH(NOLOCK), plus a WHERE on the saved stamp.
                strSql.Append(string.Format("(SELECT MAX({0}) FROM {1} WITH(NOLOCK)) AS {2}", queryItem.StampField, queryItem.DeleteTable, queryItem.StampField));
                strSql.Append(" FROM " + queryItem.DeleteTable + " WITH(NOLOCK)");
                using (DataSet ds = CQueryDataManager.DoSQLString(GetQueryObjectUri(), "", queryItem.DeleteTable,
                    strSql.ToString() + filter, ""))
                {
                    byte[] curUpDD = null;
                    if (ds != null && ds.Tables[queryItem.DeleteTable].Rows.Count > 0)
                    {   // 获取删除表中时间戳
                        DataTable delTable = ds.Tables[queryItem.DeleteTable];
                        curUpDD = ((byte[])delTable.Rows[0][queryItem.StampField]);
                        // For SQLite, one DELETE per deleted key is sent in a single batch. Only
                        // when it affects rows are the matching in-memory rows removed too. This
                        // is skipped after a schema rebuild, because the table was just deleted
                        // and filled again.
                        if (localDataItem.IsSQLite && !modifySchema)
                        {
                            #region 采用sql语句删除当前资料存在的已删除数据
                            if (dtMasterLocal != null)
                            {
                                StringBuilder delSql = new StringBuilder();
                                List<DataRow> delRowList = new List<DataRow>();
                                object[] pkValue = new object[dtMain.PrimaryKey.Length];
                                //先找出对应项目里面 是否有记录
                                foreach (DataRow delDr in delTable.Rows)
                                {
                                    string sqlSubConditionStr = "1=1";
                                    for (int j = 0; j < dtMain.PrimaryKey.Length; j++)
                                    {
                                        // Example: keys PRDT_NO and WH with values A'1 and 01 give
                                        // 1=1 AND PRDT_NO='A''1' AND WH='01'.
                                        sqlSubConditionStr += string.Format(" AND {0}='{1}'",
                                            dtMain.PrimaryKey[j].ColumnName,
                                            delDr[dtMain.PrimaryKey[j].ColumnName]
                                            .ToString().Replace("'", "''"));//转义'
                                        pkValue[j] = delDr[dtMain.PrimaryKey[j].ColumnName];
                                    }
                                    DataRow findDr = dtMasterLocal.Rows.Find(pkValue);
                                    if (findDr != null)
                                    {
                                        delRowList.Add(findDr);
                                    }
                                    delSql.AppendFormat("DELETE FROM {0} WHERE {1};"
                                   , LocalDataSqlite.GetQuotedTableName(queryItem, localDataItem.IsPublish), sqlSubConditionStr);
                                }
                                if (delSql.Length > 0
                                     && LocalDataSqlite.ExecuteCommand(delSql.ToString(), true) > 0
                                     && delRowList.Count > 0)
                                {
                                    delRowList.ForEach(delegate(DataRow dr) { dr.Delete(); });
                                    dtMasterLocal.AcceptChanges();
                                }
                            }
                            #endregion
                        }
                        else if (dtMasterLocal != null && dtMasterLocal.Rows.Count > 0)
                        {
                            // 对资料增量修改
                            foreach (DataRow delDr in delTable.Rows)
                            {
                                // For XML caches, rows are only marked Deleted here, without
                                // AcceptChanges.
                                object[] pkValue = new object[dtMain.PrimaryKey.Length];
                                // 取出已删除的值中的主码内容
                                for (int j = 0; j < dtMain.PrimaryKey.Length; j++)
                                {
                                    pkValue[j] = delDr[dtMain.PrimaryKey[j].ColumnName];
                                }
                                // 根据主码值从已有本机数据中的提取要删除的行资料
                                DataRow delRow = dtMasterLocal.Rows.Find(pkValue);
                                // 删除在本机存在的资料项 
                                if (delRow != null) delRow.Delete();
                            }
                        }
                    }
                    // The delete stamp is saved when the server returned one, or when none was
                    // stored yet. In the second case an empty result stores FormatStampHex's
                    // default value, so the next call has a filter.
                    if (curUpDD != null || content == null)
                    {
                        localDataHelper.SetDeletedStamp(localDataItem.IsPublish ? "" : GetUserID(), tableName, curUpDD);  // 更新删除表的最新时间戳
                    }
                }
            }
            catch (Exception e)
            {
                throw new DataException("Can't Load Delete Data From Temp Delete Table.\r\n" + e.Message, e);
            }
        }
        #endregion

        #region 私有函数
        /// <summary>
        /// Inserts one fetched page into SQLite. With useThread, the page goes to the thread pool
        /// and is counted in _PendingInserts first, so WaitForQueuedInserts cannot miss it.
        /// Otherwise it is inserted at once. The table and its name travel in a Hashtable under pa1
        /// and pa2.
        /// </summary>
        private void UpdateXmlTableToSqlite(DataTable queryTable, string tableName = "", bool useThread = true)
        {   // 保存分页取回的资料
            Hashtable param = new Hashtable();
            param.Add("pa1", queryTable);
            param.Add("pa2", tableName);
            if (useThread)
            {
                Interlocked.Increment(ref _PendingInserts);
                ThreadPool.QueueUserWorkItem(InsertRowsQueued, param);
                return;
            }
            LocalDataSqlite.InsertRows(queryTable, tableName);
        }

        /// <summary>
        /// Only a Hashtable with exactly two entries is inserted; any other argument is ignored.
        /// </summary>
        private void InsertRowsFromParam(object param)
        {
            DataTable queryTable = null;
            string tableName = "";
            if (param is Hashtable)
            {
                Hashtable ht = (Hashtable)param;
                if (ht.Count == 2)
                {
                    queryTable = ht["pa1"] as DataTable;
                    tableName = ht["pa2"] as string;
                    LocalDataSqlite.InsertRows(queryTable, tableName);
                }
            }
        }

        /// <summary>
        /// Worker body: one insert at a time under _InsertRowsLockObject. An error is kept for
        /// WaitForQueuedInserts, and the counter is decremented in finally so the wait ends even
        /// after a failure.
        /// </summary>
        private void InsertRowsQueued(object param)
        {
            try
            {
                lock (_InsertRowsLockObject)
                {
                    this.InsertRowsFromParam(param);
                }
            }
            catch (Exception ex)
            {
                _InsertRowsError = ex;
            }
            finally
            {
                Interlocked.Decrement(ref _PendingInserts);
            }
        }

        /// <summary>
        /// Polls every 10 ms until no queued insert is pending. It then takes and clears the stored
        /// error in one atomic step and rethrows it wrapped in a DataException, so each error is
        /// reported once.
        /// </summary>
        private static void WaitForQueuedInserts()
        {
            while (Thread.VolatileRead(ref _PendingInserts) > 0)
            {
                Thread.Sleep(10);
            }
            Exception error = Interlocked.Exchange(ref _InsertRowsError, null);
            if (error != null)
            {
                throw new DataException(error.Message, error);
            }
        }
        #endregion

        #region 路径
        /// <summary>
        /// Builds the storage folder, creating each level as needed: FilePath, Online.LocalData, a
        /// language folder, then the company number, with $POS appended when an offline connection
        /// string is set. Example: FilePath C:\App, EN_US, company 01 and online give
        /// C:\App\Online.LocalData\EN-US\01\. Any collation other than ZH_TW or EN_US uses ZH-CN.
        /// </summary>
        public static string GetFilePath()
        {
            string path = FilePath + "\\Online.LocalData\\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            switch (CollationHelper.UICollation)
            {
                case ECollation.ZH_TW:
                    path += "ZH-TW\\";
                    break;
                case ECollation.EN_US:
                    path += "EN-US\\";
                    break;
                default:
                    path += "ZH-CN\\";
                    break;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
            {
                path = path + CompHelper.Information.CompanyInfo.COMPNO + "\\";
            }
            else
            {
                path = path + CompHelper.Information.CompanyInfo.COMPNO + "$POS\\";
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// File base name: the data set name, plus _ and the user key for non-publish items. CUST
        /// with user key #D01# gives CUST_#D01#.
        /// </summary>
        private static string GetLocalDataMemory(LocalDataItem localDataItem)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(localDataItem.DataSetName);
            if (!localDataItem.IsPublish)
            {
                sb.Append("_" + GetUserID());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Dictionary data sets keep their files and stamps on reload.
        /// </summary>
        private static void DeleteXmlLocalFile(LocalDataItem localDataItem)
        {
            if (localDataItem.DataSetName == "DICT_FLD" || localDataItem.DataSetName == "DICT_TAB" || localDataItem.DataSetName == "DATAEX")
            {
                return;
            }
            localDataMgr.DeleteXmlLocalDataItem(localDataItem);
        }
        #endregion

        #region 保存与加载
        /// <summary>
        /// Forces SyncMode.All with stamp tracking, so XML items are saved to file. It then resets
        /// the seeds stored under the data set name.
        /// </summary>
        public static void SaveLocalFile(LocalDataItem localDataItem)
        {
            localDataMgr.LoadLocalData(localDataItem, true, LoadDataAction.UP_DD, true);
            SeedRegistry.ResetSeedList(localDataItem.DataSetName);
        }

        /// <summary>
        /// Same as the overload above, except the caller chooses the load action and whether SQLite
        /// pages are inserted on worker threads.
        /// </summary>
        public static void SaveLocalFile(LocalDataItem localDataItem, LoadDataAction loadDataAction, bool UseThread = true)
        {
            localDataMgr.LoadLocalData(localDataItem, true, loadDataAction, UseThread);
            SeedRegistry.ResetSeedList(localDataItem.DataSetName);
        }

        /// <summary>
        /// Shows progress and reads every item from local storage, without server stamp checks.
        /// </summary>
        public static void LoadLocalFileNonUpdate()
        {
            localDataMgr.LoadLocalFile(false, false);
        }

        /// <summary>
        /// Runs without showing the form and with server stamp checks.
        /// </summary>
        public static void LoadLocalFileQuiet()
        {
            localDataMgr.LoadLocalFile(true, true);
        }

        /// <summary>
        /// Takes effect only until the next LoadLocalFile, which creates its own form.
        /// </summary>
        public static void SetProgressBar(CLocalDataWaitingForm waitForm)
        {
            if (localDataMgr != null)
            {
                localDataMgr._WaitingForm = waitForm;
            }
        }

        /// <summary>
        /// Loads one item through the marker-checking path, with checkTime and the reload flag both
        /// set.
        /// </summary>
        public static void LoadFile(LocalDataItem localItem)
        {
            if (localDataMgr != null)
            {
                localDataMgr.LoadLocalData(localItem, true, true);
            }
        }

        #region 载入本地缓存文件处理 载入时间戳本地缓存数据表中最大时间戳

        /// <summary>
        /// 获取基本资料时间戳记录--用于判断本机中是否为最新的时间戳
        /// 增量更新本地基本资料
        /// </summary>
        public static void LoadTimeStampLocalFile(LocalDataItem localItem)
        {
            try
            {
                // Refreshes one item incrementally. It rereads the XML file into the cache when
                // the cache is stale and refreshes server stamps for this item. If the
                // special-password marker changed, it clears the cache and the main-table stamps
                // so the load fetches everything again. The load runs under
                // LoadLocalDataLockObject. Errors are shown in a message box, except the remoting
                // error text checked below, which is rethrown.
                bool collationUnchanged = localDataMgr._CurLocalType == CollationHelper.UICollation;
                DataSet dataSet = localDataMgr.GetDataCache(localItem.DataSetName, false);
                bool diff = dataSet != null && dataSet.ExtendedProperties.ContainsKey("USERID")
                    && dataSet.ExtendedProperties["USERID"] != null && !dataSet.ExtendedProperties["USERID"].ToString().Equals(GetUserID());
                bool compdiff = dataSet != null && dataSet.ExtendedProperties.ContainsKey("COMPNO")
                    && dataSet.ExtendedProperties["COMPNO"] != null && !dataSet.ExtendedProperties["COMPNO"].ToString().Equals(CompHelper.Information.CompanyInfo.COMPNO);
                if (!collationUnchanged || diff || compdiff || dataSet == null || dataSet.Tables.Count == 0)
                {
                    string localDataPath = GetFilePath() + GetLocalDataMemory(localItem);
                    DataSet ds = new DataSet();
                    ds.CaseSensitive = true;
                    LocalFileStore.LoadDataSet(ds, localDataPath);
                    for (int j = 0; j < localItem.QueryItems.Count; j++)
                    {
                        QueryItem queryItem = localItem.QueryItems[j] as QueryItem;
                        string oriName = GetLocalDataMemory(localItem) + "_" + queryItem.LocalDataID;
                        string tableName = queryItem.DataSource.Table;
                        // The same renaming as the main load path restores query table names from
                        // saved file names.
                        if (ds.Tables.Contains(oriName))
                        {
                            if (ds.Tables.Contains(tableName))
                                ds.Tables.Remove(tableName);
                            ds.Tables[oriName].TableName = tableName;
                        }
                    }
                    ds.DataSetName = localItem.DataSetName;
                    localDataMgr.UpdateDataCache(localItem, ds);
                }
                //取最大时间版本记录
                localDataMgr.UpdateSqlStrForUP_DD(localItem);
                //增量判断
                bool fileIsChanged = localDataMgr.FileIsChanged(localItem);
                if (fileIsChanged)
                {
                    DataSet cacheDs = localDataMgr.GetDataCache(localItem.DataSetName, false);
                    if (cacheDs != null)
                    {
                        // Clearing the cached rows and the stamps means the load below finds no
                        // saved stamp and requests every row.
                        cacheDs.Clear();
                        TableStampStore localDataHelper = new TableStampStore(GetFilePath());
                        for (int j = 0; j < localItem.QueryItems.Count; j++)
                        {
                            QueryItem queryItem = localItem.QueryItems[j] as QueryItem;
                            if (!string.IsNullOrEmpty(queryItem.StampField))
                            {
                                string tableName = GetTableName(queryItem.DataSource.Table);
                                localDataHelper.ClearStamps(GetUserID(), tableName);
                            }
                        }
                    }
                }
                //基础表是否更新
                foreach (KeyValuePair<string, LocalDataItem> kvp in LocalDataHelper.LocalDataItems)
                {
                    if (localItem == null || localItem.DataSetName == kvp.Value.DataSetName)
                    {
                        // The lock keeps two callers from loading the same shared caches at once
                        // through this method.
                        lock (LoadLocalDataLockObject)
                        {
                            localDataMgr.LoadLocalData(kvp.Value, false, LoadDataAction.UP_DD, true);
                        }
                    }
                }
                // The new marker is saved only after the reload. If the load throws first, the old
                // marker stays and the change is detected again next time.
                if (fileIsChanged && localDataMgr._UpDDTimeTable != null && localDataMgr._UpDDTimeTable.Tables.Count > 0)
                {
                    var rows = localDataMgr._UpDDTimeTable.Tables[0].Select("TABLENAME='FX_SPC_PSWD'");
                    if (rows.Length > 0)
                    {
                        TableStampStore localDataHelper = new TableStampStore(GetFilePath());
                        localDataHelper.SetCurrentStamp(GetUserID(), "FX_SPC_PSWD", rows[0]["UP_DD"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // 当通过远程调用发生严重错误，导致远程服务器不可用，需要停止现有登入 [StopOfError] 
                if (e.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))  // 屏蔽偶发的第三方内部异常
                { throw e; }
                CMessageBox.Show(e.Message);
            }
        }
        #endregion
        #endregion

        #region 载入本地重新创建本地资料

        /// <summary>
        /// 加载并载入本地资料
        /// </summary>
        public static void LoadLocalFile()
        {
            // Full reset and reload: clears every cache and replaces the shared manager, loads
            // every item with stamp checks and progress, then forgets all seeds.
            LocalDataSqlite.Noop();
            localDataMgr.InitCommonValue();
            // localDataMgr is read again here, so the load runs on the fresh instance that
            // InitCommonValue created.
            localDataMgr.LoadLocalFile(false, true);
            SeedRegistry.ClearAllSeeds();
        }


        /// <summary>
        /// 清除指定的缓存数据
        /// </summary>
        /// <param name="dataSetName"></param>
        public static void ClearLocalData(string dataSetName)
        {
            // Memory only; the next read reloads the set from local storage.
            localDataMgr.DeleteDataCache(dataSetName);
        }

        /// <summary>
        /// 删除当前本地数据缓存数据
        /// </summary>
        public static void DeleteLocalData(LocalDataItem _localItem)
        {
            localDataMgr.DeleteLocalDataItem(_localItem);
        }

        public static void UpdateSpcPswd()
        {
            localDataMgr.RefreshSpcPswdAndDept();
        }

        /// <summary>
        /// Refreshes server stamps for all items, then reloads SPC_PSWD and DEPT_RO through the
        /// marker-checking path. The FX_SPC_PSWD marker is saved last, so the DEPT_RO load still
        /// sees the change.
        /// </summary>
        internal void RefreshSpcPswdAndDept()
        {
            localDataMgr.UpdateSqlStrForUP_DD(null);
            LocalDataItem localItem = LocalDataHelper.GetItem(SpcPswdDataSetName);
            localDataMgr.LoadLocalData(localItem, true, true);
            // Pswd_User中的部门可能和Dept表中的不一致，需要重取一次资料来修正
            localItem = LocalDataHelper.GetItem("DEPT_RO");
            localDataMgr.LoadLocalData(localItem, true, true);
            if (_UpDDTimeTable != null && _UpDDTimeTable.Tables.Count > 0)
            {
                var rows = _UpDDTimeTable.Tables[0].Select("TABLENAME='FX_SPC_PSWD'");
                if (rows.Length > 0)
                {
                    TableStampStore localDataHelper = new TableStampStore(GetFilePath());
                    localDataHelper.SetCurrentStamp(GetUserID(), "FX_SPC_PSWD", rows[0]["UP_DD"].ToString());
                }
            }
        }
        #endregion

        #region 取资料
        private static void UpdateCacheForPrdt(string dataSetName)
        {
        }

        /// <summary>
        /// Makes sure the data set has been loaded once this session and returns it. The result is
        /// department-filtered unless the name carries the __SKIPGROUP__ prefix.
        /// </summary>
        internal static DataSet GetLocalDataSet(string dataSetName)
        {
            bool useCacheDataSet = true;
            if (dataSetName.StartsWith("__SKIPGROUP__"))
            {
                useCacheDataSet = false;
                dataSetName = dataSetName.Substring(13);
            }
            if (dataSetName == "PRDT" && string.IsNullOrEmpty(ConnectionHelper.OffLineConnString))
            {
                UpdateCacheForPrdt(dataSetName);
            }
            LoadAndMergeData(dataSetName, false);
            return localDataMgr.GetDataCache(dataSetName, useCacheDataSet);
        }

        /// <summary>
        /// SQLite items run sqlstr against their tables and fail when the table named by the first
        /// LocalDataID exceeds the row limit. Other items return the whole cached data set, and
        /// sqlstr is not applied.
        /// </summary>
        public static DataSet ExecuteDataSet(string localDataID, string sqlstr = "")
        {
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            QueryItem queryItem = (QueryItem)localDataItem.QueryItems[0];
            if (localDataItem.IsSQLite && localDataItem.QueryItems.Count > 0)
            {
                DataSet ds = LocalDataSqlite.QueryDataSet(localDataItem, sqlstr);
                return CheckRecordLimit(ds, queryItem.LocalDataID);
            }
            return GetLocalDataSet(localDataItem.DataSetName);
        }

        /// <summary>
        /// The limit comes from SQLiteRecordLimit, and is 10000 when that setting is missing or not
        /// a number. With the default, 10,000 rows pass and 10,001 throw. Without a table name, the
        /// first table is checked.
        /// </summary>
        private static DataSet CheckRecordLimit(DataSet ds, string tableName = "")
        {
            int limit = 10000;
            if (!int.TryParse(XmlConfig.AppSettings["SQLiteRecordLimit"], out limit))
            {
                limit = 10000;
            }
            if (string.IsNullOrEmpty(tableName))
            {
                if (ds.Tables[0].Rows.Count > limit)
                {
                    throw new Exception("取出资料 笔数 大于 " + limit);
                }
            }
            else if (ds.Tables[tableName].Rows.Count > limit)
            {
                throw new Exception(string.Format("取出资料[{0}] 笔数" + limit, tableName));
            }
            return ds;
        }

        /// <summary>
        /// Returns structure only. SQLite items query with 1&lt;&gt;1, so their set is already
        /// empty. Other items return a Clone of the cached set, which copies tables and columns
        /// without rows.
        /// </summary>
        public static DataSet FillSchema(string localDataID)
        {
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            if (localDataItem == null)
            {
                throw new ArgumentNullException("CLocalDataManager.FillSchema._localDataItem == null;");
            }
            DataSet ds = ExecuteDataSet(localDataID, "1<>1");
            if (ds == null)
            {
                throw new ArgumentNullException("CLocalDataManager.FillSchema.ds == null;");
            }
            if (localDataItem.IsSQLite && localDataItem.QueryItems.Count > 0)
            {
                return ds;
            }
            return ds.Clone();
        }

        /// <summary>
        /// Runs SQL against the local SQLite file and applies the same row limit to the first table
        /// of the result.
        /// </summary>
        public static DataSet GetSQLiteForSql(string sqlstr)
        {
            DataSet ds = LocalDataSqlite.FillDataSet(sqlstr, MissingSchemaAction.Add);
            return CheckRecordLimit(ds, "");
        }

        /// <summary>
        /// Adds a row to the cached table unless a row with the same key already exists. Key values
        /// missing from importDr stay null. Without the __SKIPGROUP__ prefix, the target can be the
        /// department-filtered copy, and then the raw cache does not receive the row.
        /// </summary>
        public static void ImportRow(string localDataID, DataRow importDr)
        {
            bool useCacheDataSet = true;
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
                useCacheDataSet = false;
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            if (localDataItem.QueryItems.Count > 0)
            {
                QueryItem queryItem = (QueryItem)localDataItem.QueryItems[0];
                string tableName = GetTableName(queryItem.DataSource.Table);
                if (ConnectionHelper.CurrentState == ConnectionState.Online)
                {
                    LoadAndMergeData(localDataItem.DataSetName, false);
                }
                DataSet ds = localDataMgr.GetDataCache(localDataItem.DataSetName, useCacheDataSet);
                object[] pkValue = new object[ds.Tables[tableName].PrimaryKey.Length];
                for (int i = 0; i < ds.Tables[tableName].PrimaryKey.Length; i++)
                {
                    if (importDr.Table.Columns.Contains(ds.Tables[tableName].PrimaryKey[i].ColumnName))
                    {
                        pkValue[i] = importDr[ds.Tables[tableName].PrimaryKey[i].ColumnName];
                    }
                }
                DataRow dr = ds.Tables[tableName].Rows.Find(pkValue);
                if (dr == null)
                {
                    ds.Tables[tableName].ImportRow(importDr);
                }
            }
        }

        /// <summary>
        /// Finds one row by key. Online seed items fetch the row from the server the first time a
        /// key is requested and record the key in SeedRegistry; other items are loaded once per
        /// session. SQLite items look in memory first, then in SQLite, and copy a hit into memory
        /// for later calls.
        /// </summary>
        public static DataRow GetLocalDataRow(string localDataID, params object[] _pkValue)
        {
            bool useCacheDataSet = true;
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
                useCacheDataSet = false;
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            if (localDataItem.DataSetName == "PRDT")
            {
                UpdateCacheForPrdt(localDataItem.DataSetName);
            }
            bool seedLoaded = false;
            if (localDataItem.QueryItems.Count > 0)
            {
                QueryItem queryItem = (QueryItem)localDataItem.QueryItems[0];
                string tableName = GetTableName(queryItem.DataSource.Table);
                string aliasName = GetTableAlias(queryItem.DataSource.Table);
                string[] seedFields = null;
                if (ConnectionHelper.CurrentState == ConnectionState.Online)
                {
                    if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                    {
                        string condition = "";
                        seedFields = queryItem.SeedFindFields.Split(',');
                        for (int i = 0; i < seedFields.Length; i++)
                        {
                            if (condition.Length > 0)
                            {
                                condition += "AND";
                            }
                            // Example: seed fields CODE,NAME with alias A and keys X and Y give
                            // A.CODE='X'AND A.NAME='Y', with a leading space.
                            condition += string.Format(" " + (aliasName.Length > 0 ? aliasName + "." : "") + "{0}='{1}'", seedFields[i], EscapeSql(Convert.ToString(_pkValue[i])));
                        }
                        if (!SeedRegistry.ContainsSeedKey(localDataID, _pkValue))
                        {
                            queryItem.Condition = condition;
                            localDataMgr.LoadDataForUpdateCodeMarkTable(localDataItem, queryItem, true);
                            SeedRegistry.AddSeedKey(localDataID, _pkValue);
                        }
                        // seedLoaded sends SQLite seed items to the in-memory lookup, because
                        // their rows were just merged into the cache.
                        seedLoaded = true;
                    }
                    else
                    {
                        LoadAndMergeData(localDataItem.DataSetName, false);
                    }
                }
                DataRow row = null;
                DataSet ds = localDataMgr.GetDataCache(localDataItem.DataSetName, useCacheDataSet);
                if (ds.Tables.Contains(tableName))
                {
                    if (ds.Tables[tableName].PrimaryKey.Length > 0)
                    {
                        if (localDataItem.IsSQLite && !seedLoaded)
                        {
                            row = ds.Tables[tableName].Rows.Find(_pkValue);
                            if (row != null)
                            {
                                return row;
                            }
                            row = LocalDataSqlite.FindRowByKey(queryItem, useCacheDataSet, _pkValue);
                            if (row != null)
                            {
                                ds.Tables[tableName].ImportRow(row);
                            }
                        }
                        else
                        {
                            row = ds.Tables[tableName].Rows.Find(_pkValue);
                        }
                    }
                    else if (seedFields != null)
                    {
                        // For tables without a primary key, the seed fields and key values form a
                        // Select filter, and the first matching row is returned.
                        string filter = "";
                        for (int i = 0; i < seedFields.Length; i++)
                        {
                            if (filter.Length > 0)
                            {
                                filter += " AND ";
                            }
                            filter += string.Format("{0}='{1}'", seedFields[i], _pkValue[i]);
                        }
                        DataRow[] rows = ds.Tables[tableName].Select(filter);
                        if (rows.Length > 0)
                        {
                            row = rows[0];
                        }
                    }
                }
                return row;
            }
            return null;
        }

        public static DataRow[] GetLocalDataRow(string localDataID, string rowFilter)
        {
            return GetLocalDataRow(localDataID, rowFilter, "");
        }

        /// <summary>
        /// Online seed items fetch rows once for each upper-cased, trimmed filter text. SQLite
        /// items are then queried with the filter and ordering against their union table. The
        /// resulting table is filtered again in memory with the same text.
        /// </summary>
        public static DataRow[] GetLocalDataRow(string localDataID, string rowFilter, string orderby)
        {
            bool useCacheDataSet = true;
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
                useCacheDataSet = false;
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            if (localDataItem.QueryItems.Count > 0)
            {
                QueryItem queryItem = (QueryItem)localDataItem.QueryItems[0];
                string tableName = GetTableName(queryItem.DataSource.Table);
                if (ConnectionHelper.CurrentState == ConnectionState.Online)
                {
                    if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                    {
                        if (!SeedRegistry.ContainsSeedText(localDataID, rowFilter))
                        {
                            queryItem.Condition = rowFilter;
                            localDataMgr.LoadDataForUpdateCodeMarkTable(localDataItem, queryItem, true);
                            SeedRegistry.AddSeedText(localDataID, rowFilter);
                        }
                    }
                    else
                    {
                        LoadAndMergeData(localDataItem.DataSetName, false);
                    }
                }
                DataSet ds = localDataMgr.GetDataCache(localDataItem.DataSetName, useCacheDataSet);
                if (localDataItem.IsSQLite)
                {
                    ds = LocalDataSqlite.QueryUnionTable(queryItem, rowFilter, "", localDataItem.IsPublish, useCacheDataSet, orderby, 0).DataSet;
                }
                if (ds.Tables.Contains(tableName))
                {
                    if (!string.IsNullOrEmpty(orderby))
                    {
                        return ds.Tables[tableName].Select(rowFilter, orderby);
                    }
                    return ds.Tables[tableName].Select(rowFilter);
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces or merges the cache directly, with the same user and company tagging as a load.
        /// </summary>
        public static void SetLocalData(LocalDataItem localDataItem, DataSet dataSource)
        {
            localDataMgr.UpdateDataCache(localDataItem, dataSource);
        }

        /// <summary>
        /// Examples: 'PRDT A' gives PRDT, and 'PRDT' gives PRDT. A name containing '..' and a
        /// space, such as 'DB..PRDT P', gives its second word, P.
        /// </summary>
        public static string GetTableName(string tableStr)
        {
            string tableName = tableStr;
            if (tableStr.IndexOf("..") > 0 && tableStr.Trim().IndexOf(" ") > 0)
            {
                tableName = tableStr.Trim().Split(' ')[1];
            }
            else if (tableStr.Trim().IndexOf(" ") > 0)
            {
                tableName = tableStr.Trim().Split(' ')[0];
            }
            return tableName;
        }

        /// <summary>
        /// Returns the second word when there is a space, else the whole string: 'PRDT A' gives A
        /// and 'PRDT' gives PRDT. Callers that prefix the alias therefore use the table name when
        /// no alias exists.
        /// </summary>
        public static string GetTableAlias(string tableStr)
        {
            string aliasName = tableStr;
            if (tableStr.Trim().IndexOf(" ") > 0)
            {
                aliasName = tableStr.Trim().Split(' ')[1];
            }
            return aliasName;
        }

        /// <summary>
        /// Same reset and reload as LoadLocalFile(), except that LocalDataSqlite.Noop is not called
        /// first.
        /// </summary>
        public static void RefreshLocalData()
        {
            localDataMgr.InitCommonValue();
            localDataMgr.LoadLocalFile(false, true);
            SeedRegistry.ClearAllSeeds();
        }

        /// <summary>
        /// Answers whether the data set was loaded this session, not whether it holds rows.
        /// </summary>
        public static bool HasCache(string dataSetName)
        {
            return _HasData.Contains(dataSetName);
        }

        /// <summary>
        /// Reports whether the table named by localDataID has any row. Unseeded SQLite items ask
        /// SQLite for at most one row and remember a positive answer in _HasCache until
        /// UpdateDataCache clears it. Other items load the data set and count its rows.
        /// </summary>
        public static bool HasData(string localDataID)
        {
            if (localDataID.StartsWith("__SKIPGROUP__"))
            {
                localDataID = localDataID.Substring(13);
            }
            LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataID);
            if (localDataItem.IsSQLite && !HasSeedFindFields(localDataItem))
            {
                if (_HasCache.Contains(localDataItem.DataSetName))
                {
                    return true;
                }
                DataSet ds = LocalDataSqlite.QueryDataSet(localDataItem, " 1=1 Limit 1");
                bool hasRows = ds.Tables[localDataID].Rows.Count > 0;
                if (hasRows)
                {
                    _HasCache.Add(localDataItem.DataSetName);
                }
                return hasRows;
            }
            return GetLocalDataSet(localDataItem.DataSetName).Tables[localDataID].Rows.Count > 0;
        }

        private static bool HasSeedFindFields(LocalDataItem localDataItem)
        {
            for (int j = 0; j < localDataItem.QueryItems.Count; j++)
            {
                QueryItem queryItem = (QueryItem)localDataItem.QueryItems[j];
                if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 种子资料记录
        /// <summary>
        /// Records, per LocalDataID, which keys or filter texts were already fetched for seed
        /// items, so repeated lookups do not go back to the server. The dictionary is static;
        /// ResetSeedList empties one entry and ClearAllSeeds empties all.
        /// </summary>
        internal class SeedRegistry
        {
            private static Dictionary<string, List<string>> _seeds = new Dictionary<string, List<string>>();

            /// <summary>
            /// Online only. The IDs listed in DRP_PROP SEED_LOCALDATAID, separated by semicolons,
            /// lose their seed setting and load like normal items. Items that are still seeded then
            /// lose pinyin, autocomplete, delete table and stamp field, so they never take the
            /// stamp path.
            /// </summary>
            public static void ClearSeedFindFields()
            {
                if (ConnectionHelper.CurrentState == ConnectionState.Offline)
                {
                    return;
                }
                string sqlstr = "SELECT VALUE FROM DRP_PROP WHERE ITEM='SEED_LOCALDATAID'";
                PriratecDataSet ds = CQueryDataManager.DoSQLString(CLocalDataManager.GetQueryObjectUri(), string.Empty, string.Empty, sqlstr, string.Empty);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string value = ds.Tables[0].Rows[0][0].ToString();
                    foreach (string localDataID in value.Split(';'))
                    {
                        if (!string.IsNullOrEmpty(localDataID))
                        {
                            foreach (KeyValuePair<string, LocalDataItem> kvp in LocalDataHelper.LocalDataItems)
                            {
                                LocalDataItem item = kvp.Value;
                                for (int j = 0; j < item.QueryItems.Count; j++)
                                {
                                    QueryItem queryItem = (QueryItem)item.QueryItems[j];
                                    // Only the first matching query item of each item is cleared.
                                    if (queryItem.LocalDataID.Equals(localDataID))
                                    {
                                        queryItem.SeedFindFields = string.Empty;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (KeyValuePair<string, LocalDataItem> kvp in LocalDataHelper.LocalDataItems)
                {
                    LocalDataItem item = kvp.Value;
                    for (int j = 0; j < item.QueryItems.Count; j++)
                    {
                        QueryItem queryItem = (QueryItem)item.QueryItems[j];
                        if (!string.IsNullOrEmpty(queryItem.SeedFindFields))
                        {
                            queryItem.PinyinFields = string.Empty;
                            queryItem.AutoCompleteFields = string.Empty;
                            queryItem.DeleteTable = string.Empty;
                            queryItem.StampField = string.Empty;
                        }
                    }
                }
            }

            /// <summary>
            /// Keys are joined with a leading comma, so ('A', 5) gives ',A,5'. AddSeedKey and
            /// RemoveSeedKey build the same form, and the comparison is case-sensitive.
            /// </summary>
            public static bool ContainsSeedKey(string localDataID, params object[] keys)
            {
                string key = "";
                for (int i = 0; i < keys.Length; i++)
                {
                    key = key + "," + keys[i];
                }
                return _seeds.ContainsKey(localDataID) && _seeds[localDataID] != null && _seeds[localDataID].Contains(key);
            }

            public static bool ContainsSeedText(string localDataID, string filter)
            {
                // Filters are compared upper-cased and trimmed, so ' code=1 ' and 'CODE=1' count
                // as the same request.
                return _seeds.ContainsKey(localDataID) && _seeds[localDataID] != null && _seeds[localDataID].Contains(filter.ToUpper().Trim());
            }

            public static void AddSeedKey(string localDataID, params object[] keys)
            {
                string key = "";
                for (int i = 0; i < keys.Length; i++)
                {
                    key = key + "," + keys[i];
                }
                if (!_seeds.ContainsKey(localDataID))
                {
                    _seeds.Add(localDataID, new List<string>());
                }
                // A key is added even if it is already listed; GetLocalDataRow checks
                // ContainsSeedKey before calling this.
                _seeds[localDataID].Add(key);
            }

            public static void AddSeedText(string localDataID, string filter)
            {
                if (!_seeds.ContainsKey(localDataID))
                {
                    _seeds.Add(localDataID, new List<string>());
                }
                _seeds[localDataID].Add(filter.ToUpper().Trim());
            }

            public static void RemoveSeedKey(string localDataID, params object[] keys)
            {
                string key = "";
                for (int i = 0; i < keys.Length; i++)
                {
                    key = key + "," + keys[i];
                }
                if (_seeds.ContainsKey(localDataID) && _seeds[localDataID].Contains(key))
                {
                    _seeds[localDataID].Remove(key);
                }
            }

            /// <summary>
            /// Replaces the list with an empty one instead of removing the entry. An unknown or
            /// empty ID is ignored.
            /// </summary>
            public static void ResetSeedList(string localDataID)
            {
                if (!string.IsNullOrEmpty(localDataID) && _seeds.ContainsKey(localDataID))
                {
                    _seeds[localDataID] = new List<string>();
                }
            }

            public static void ClearAllSeeds()
            {
                _seeds.Clear();
            }
        }
        #endregion

        #region 时间戳记录
        /// <summary>
        /// Stores, per table and user key, the last server stamp of the main table (CUR_UP_DD) and
        /// of its delete table (DEL_UP_DD) as hex text in the TABLETS file, keyed by TABLENAME and
        /// USERNAME. Reads go through a static cache keyed by company, table, user and kind, shared
        /// by all instances. Each write saves the file and then updates the cache. Each constructor
        /// call makes sure the file exists.
        /// </summary>
        private class TableStampStore
        {
            private string _compNo;
            private string _filePath;
            /// <summary>
            /// Static, so a value read through one instance is seen by the next. ClearStamps
            /// removes both kinds for a key.
            /// </summary>
            private static Dictionary<string, string> _stampCache = new Dictionary<string, string>();

            public TableStampStore(string filePath)
            {
                _filePath = filePath;
                _compNo = CompHelper.Information.CompanyInfo.COMPNO;
                this.EnsureStampFile();
            }

            /// <summary>
            /// Creates TABLETS, with its four text columns and composite key, only when it cannot
            /// be loaded.
            /// </summary>
            private void EnsureStampFile()
            {
                DataSet ds = new DataSet();
                ds.CaseSensitive = true;
                string path = _filePath + "TABLETS";
                bool exists = LocalFileStore.LoadDataSet(ds, path);
                if (!exists)
                {
                    DataTable table = new DataTable();
                    table.Columns.Add(new DataColumn("TABLENAME", typeof(string)));
                    table.Columns.Add(new DataColumn("USERNAME", typeof(string)));
                    table.Columns.Add(new DataColumn("CUR_UP_DD", typeof(string)));
                    table.Columns.Add(new DataColumn("DEL_UP_DD", typeof(string)));
                    table.PrimaryKey = new DataColumn[] { table.Columns[0], table.Columns[1] };
                    ds.Tables.Add(table);
                    LocalFileStore.SaveDataSet(ds, path);
                }
            }

            /// <summary>
            /// Byte stamps are stored as hex text through FormatStampHex.
            /// </summary>
            public void SetCurrentStamp(string userName, string tableName, byte[] stamp)
            {
                this.SetCurrentStamp(userName, tableName, FormatStampHex(stamp));
            }

            /// <summary>
            /// Updates or adds the row, saves the whole file and caches the value. It throws when
            /// TABLETS cannot be loaded, whereas SetDeletedStamp then does nothing.
            /// </summary>
            public void SetCurrentStamp(string userName, string tableName, string stamp)
            {
                string path = _filePath + "TABLETS";
                DataSet ds = new DataSet();
                ds.CaseSensitive = true;
                bool exists = LocalFileStore.LoadDataSet(ds, path);
                if (exists)
                {
                    string key = string.Format("{0}_{1}_{2}_Current", _compNo, tableName, userName);
                    DataRow dr = ds.Tables[0].Rows.Find(new object[] { tableName, userName });
                    if (dr != null)
                    {
                        dr["CUR_UP_DD"] = stamp;
                    }
                    else
                    {
                        DataRow newRow = ds.Tables[0].NewRow();
                        newRow["TABLENAME"] = tableName;
                        newRow["USERNAME"] = userName;
                        newRow["CUR_UP_DD"] = stamp;
                        ds.Tables[0].Rows.Add(newRow);
                    }
                    ds.Tables[0].AcceptChanges();
                    LocalFileStore.SaveDataSet(ds, path);
                    _stampCache[key] = stamp;
                    return;
                }
                throw new Exception("Cannnot fond file:" + path);
            }

            public void SetDeletedStamp(string userName, string tableName, byte[] stamp)
            {
                string path = _filePath + "TABLETS";
                DataSet ds = new DataSet();
                ds.CaseSensitive = true;
                bool exists = LocalFileStore.LoadDataSet(ds, path);
                if (exists)
                {
                    string key = string.Format("{0}_{1}_{2}_Deleted", _compNo, tableName, userName);
                    string value = FormatStampHex(stamp);
                    DataRow dr = ds.Tables[0].Rows.Find(new object[] { tableName, userName });
                    if (dr != null)
                    {
                        dr["DEL_UP_DD"] = value;
                    }
                    else
                    {
                        DataRow newRow = ds.Tables[0].NewRow();
                        newRow["TABLENAME"] = tableName;
                        newRow["USERNAME"] = userName;
                        newRow["DEL_UP_DD"] = value;
                        ds.Tables[0].Rows.Add(newRow);
                    }
                    ds.Tables[0].AcceptChanges();
                    LocalFileStore.SaveDataSet(ds, path);
                    _stampCache[key] = value;
                }
            }

            /// <summary>
            /// Deletes the whole row, so the current and deleted stamps both disappear and the next
            /// comparison treats the table as changed. The file is saved even when no row matched.
            /// </summary>
            public void ClearStamps(string userName, string tableName)
            {
                using (DataSet ds = new DataSet())
                {
                    ds.CaseSensitive = true;
                    string path = _filePath + "TABLETS";
                    bool exists = LocalFileStore.LoadDataSet(ds, path);
                    if (exists)
                    {
                        DataRow dr = ds.Tables[0].Rows.Find(new object[] { tableName, userName });
                        if (dr != null)
                        {
                            dr.Delete();
                        }
                        ds.Tables[0].AcceptChanges();
                        LocalFileStore.SaveDataSet(ds, path);
                        string key = string.Format("{0}_{1}_{2}_Current", _compNo, tableName, userName);
                        if (_stampCache.ContainsKey(key))
                        {
                            _stampCache.Remove(key);
                        }
                        key = string.Format("{0}_{1}_{2}_Deleted", _compNo, tableName, userName);
                        if (_stampCache.ContainsKey(key))
                        {
                            _stampCache.Remove(key);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns null when no non-empty value is stored. When the file loads, a null result
            /// is cached too, so later calls skip the file until SetCurrentStamp or ClearStamps
            /// changes the entry.
            /// </summary>
            public string GetCurrentStamp(string userName, string tableName)
            {
                string stamp = null;
                string key = string.Format("{0}_{1}_{2}_Current", _compNo, tableName, userName);
                if (_stampCache.ContainsKey(key))
                {
                    return _stampCache[key];
                }
                using (DataSet ds = new DataSet())
                {
                    ds.CaseSensitive = true;
                    string path = _filePath + "TABLETS";
                    bool exists = LocalFileStore.LoadDataSet(ds, path);
                    if (exists)
                    {
                        DataRow dr = ds.Tables[0].Rows.Find(new object[] { tableName, userName });
                        if (dr != null && !string.IsNullOrEmpty(dr["CUR_UP_DD"].ToString()))
                        {
                            stamp = dr["CUR_UP_DD"].ToString();
                        }
                        _stampCache[key] = stamp;
                    }
                }
                return stamp;
            }

            /// <summary>
            /// Same lookup as GetCurrentStamp, reading DEL_UP_DD under the Deleted cache key.
            /// </summary>
            public string GetDeletedStamp(string userName, string tableName)
            {
                string stamp = null;
                string key = string.Format("{0}_{1}_{2}_Deleted", _compNo, tableName, userName);
                if (_stampCache.ContainsKey(key))
                {
                    return _stampCache[key];
                }
                using (DataSet ds = new DataSet())
                {
                    ds.CaseSensitive = true;
                    string path = _filePath + "TABLETS";
                    bool exists = LocalFileStore.LoadDataSet(ds, path);
                    if (exists)
                    {
                        DataRow dr = ds.Tables[0].Rows.Find(new object[] { tableName, userName });
                        if (dr != null && !string.IsNullOrEmpty(dr["DEL_UP_DD"].ToString()))
                        {
                            stamp = dr["DEL_UP_DD"].ToString();
                        }
                        _stampCache[key] = stamp;
                    }
                }
                return stamp;
            }

            /// <summary>
            /// Renders bytes as 0x followed by two upper-case hex digits per byte. Conversion.Hex
            /// drops the leading zero, so single digits are padded. Example: {0x00, 0x1A} gives
            /// 0x001A. Null or empty input gives a fixed literal of 0x and sixteen zeros.
            /// </summary>
            public static string FormatStampHex(byte[] stamp)
            {
                StringBuilder sb = new StringBuilder();
                if (stamp != null && stamp.Length > 0)
                {
                    sb.Append("0x");
                    foreach (byte b in stamp)
                    {
                        string hex = Microsoft.VisualBasic.Conversion.Hex(b);
                        if (hex.Length > 1)
                        {
                            sb.Append(hex);
                        }
                        else
                        {
                            sb.Append("0" + hex);
                        }
                    }
                }
                else
                {
                    sb.Append("0x0000000000000000");
                }
                return sb.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Unknown until UpdateParaForGetDict has compared versions for this load. SkipDict keeps
        /// the cached dictionaries. GetDict fetches them again, makes GetData recheck SQLite
        /// schemas, and lets CheckDictInfo save the new version.
        /// </summary>
        internal enum DictLoadState : int
        {
            Unknown = 0,
            SkipDict = 1,
            GetDict = 2,
        }

        /// <summary>
        /// UP_DD uses the stamp store and saves XML items to file. NO_UP_DD skips both, and plain
        /// XML items then fetch nothing unless a reload is forced.
        /// </summary>
        public enum LoadDataAction : int
        {
            UP_DD = 0,
            NO_UP_DD = 1,
            ALL = 2,
        }

        /// <summary>
        /// Result of the stamp comparison. None fetches nothing. UpdateCur fetches rows newer than
        /// the saved stamp. UpdateDel only applies deletions. All fetches rows, filtered by the
        /// saved stamp only when one exists and a local table is present, and then applies
        /// deletions.
        /// </summary>
        private enum SyncMode : int
        {
            None = 0,
            UpdateCur = 1,
            UpdateDel = 2,
            All = 3,
        }
    }
}
