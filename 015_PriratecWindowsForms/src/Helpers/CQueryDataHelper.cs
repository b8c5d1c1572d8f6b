/*
 * Builds the SQL for a query and sends it through CQueryDataManager to an endpoint whose URI is
 * read from XmlConfig.AppSettings. The result is a DataSet whose first table is renamed and passed
 * to ResourceHelper.UpdateDataForUI. The SqlDataSource constructor merges extra where and join
 * text and custom computed columns into m_sqlWhere; the other constructors take SQL text that is
 * already complete. DoSQLPaging and GetData read the fields set at construction. DoSQLPaging also
 * reads IsOnlineQuery and OnlineSqlWhere, so callers set those before calling it. The static
 * AppendDepartmentFilter uses no instance state and only extends the where text a caller passes
 * in.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using static Priratec.Global.CompHelper;
namespace Priratec.Windows.Forms.Helpers
{
   /// <summary>
   /// 查询資料輔助類別
   /// </summary>
   public class CQueryDataHelper
   {
      /// <summary>
      /// Value from CLocalDataManager.GetTableName; it names the result table, forms the
      /// "connection:table" key and prefixes the custom-column aliases.
      /// </summary>
      private string m_Table__ = string.Empty;
      /// <summary>
      /// After construction this holds a whole SQL statement, not only a condition; both query
      /// methods send it as is.
      /// </summary>
      private string m_sqlWhere = string.Empty;
      private string m_sqlOrderBy = string.Empty;
      private string m_pgm = string.Empty;
      /// <summary>
      /// "LOCAL_SQL" selects the offline-mode URI setting; any other non-empty value is prefixed to
      /// the table name.
      /// </summary>
      internal string connectionString = string.Empty;

      /// <summary>
      /// Used only by DoSQLPaging, and only when IsOnlineQuery is true and the SQL carries the
      /// Winform_QW marker.
      /// </summary>
      internal string OnlineSqlWhere { get; set; }

      internal bool IsOnlineQuery { get; set; }

      internal static void AppendDepartmentFilter(string personSelectionTableName, ref string sqlWhere)
      {
         // Nothing is appended when the company DEP equals the literal "########", or when the
         // table is not among the eighteen names below; the comparisons are case-sensitive.
         if (!Information.CompanyInfo.DEP.Equals("########"))
         {
            if ((personSelectionTableName.Equals("CUST") || personSelectionTableName.Equals("MF_YG")
                || personSelectionTableName.Equals("SALM") || personSelectionTableName.Equals("PRDT")
                || personSelectionTableName.Equals("MY_WH") || personSelectionTableName.Equals("BACC")
                || personSelectionTableName.Equals("PRE_CUST") || personSelectionTableName.Equals("ACCN")
                || personSelectionTableName.Equals("MF_VHID") || personSelectionTableName.Equals("DEPT")
                || personSelectionTableName.Equals("DEPT_RO") || personSelectionTableName.Equals("DEPRO_SET")
                || personSelectionTableName.Equals("CASN") || personSelectionTableName.Equals("CASN_PRDT")
                || personSelectionTableName.Equals("PSWD") || personSelectionTableName.Equals("PSWD_USER")
                || personSelectionTableName.Equals("POSCARD") || personSelectionTableName.Equals("MVHED"))
                )
            {
               // The " and " can be added before the branch because each name in the outer list
               // matches exactly one inner branch, so a condition always follows it.
               if (!string.IsNullOrEmpty(sqlWhere))
               {
                  sqlWhere += " and ";
               }

               // Single quotes are doubled because the value is concatenated inside quoted SQL
               // literals; a null DEPROOT becomes an empty string.
               string depRoot = (LoginUserHelper.DEPROOT ?? string.Empty).Replace("'", "''");

               // In every branch, the allowed departments are DEPROOT itself plus each DEP_DW that
               // DEPT_CHK lists under it as DEP_UP.
               if (personSelectionTableName.Equals("CUST") || personSelectionTableName.Equals("MF_YG")
                   || personSelectionTableName.Equals("SALM") || personSelectionTableName.Equals("PRDT")
                   || personSelectionTableName.Equals("MY_WH") || personSelectionTableName.Equals("BACC")
                   || personSelectionTableName.Equals("CASN_PRDT")
                   || personSelectionTableName.Equals("PSWD") || personSelectionTableName.Equals("PSWD_USER"))
               {
                  // A row with neither DEP nor DEPRO_NO is visible. A row with DEPRO_NO passes if
                  // DEPRO_SET maps that DEPRO_NO to an allowed DEP, and its own DEP is ignored.
                  // Otherwise its DEP must be allowed.
                  sqlWhere += string.Format(@"((isnull({0}.DEP,'')='' and isnull({0}.DEPRO_NO,'')='') or (isnull({0}.DEPRO_NO,'')<>'' and exists (select 1 from DEPRO_SET where DEPRO_NO={0}.DEPRO_NO and DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "'))) or (isnull({0}.DEPRO_NO,'')='' and isnull({0}.DEP,'')<>'' and {0}.DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "')))", personSelectionTableName);
               }
               else if (personSelectionTableName.Equals("PRE_CUST") || personSelectionTableName.Equals("MF_VHID")
                   || personSelectionTableName.Equals("CASN") || personSelectionTableName.Equals("POSCARD") || personSelectionTableName.Equals("MVHED"))
               {
                  // A blank DEP passes; otherwise DEP must be one of the allowed departments.
                  sqlWhere += string.Format(@"(isnull({0}.DEP,'')='' or (isnull({0}.DEP,'')<>'' and {0}.DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "')))", personSelectionTableName);
               }
               else if (personSelectionTableName.Equals("DEPT"))
               {
                  sqlWhere += string.Format(@"{0}.DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "')", personSelectionTableName);
               }
               else if (personSelectionTableName.Equals("DEPT_RO"))
               {
                  sqlWhere += string.Format(@"exists (select 1 from DEPRO_SET where DEPRO_NO={0}.DEPRO_NO and DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "'))", personSelectionTableName);
               }
               else if (personSelectionTableName.Equals("DEPRO_SET"))
               {
                  sqlWhere += string.Format(@"{0}.DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "')", personSelectionTableName);
               }
               else if (personSelectionTableName.Equals("ACCN"))
               {
                  // Accounts with no ACCN_DEP rows are unrestricted; otherwise at least one mapped
                  // DEP must be allowed.
                  sqlWhere += string.Format(@"(not exists (select 1 from ACCN_DEP where ACC_NO={0}.ACC_NO) or exists (select 1 from ACCN_DEP where ACC_NO={0}.ACC_NO and DEP in (select '" + depRoot + "' union select DEP_DW from DEPT_CHK where DEP_UP='" + depRoot + "')))", personSelectionTableName);
               }
            }
         }
      }

      #region NewBuild
      /// <summary>
      /// 建構式
      /// </summary>
      public CQueryDataHelper(string pgm, SqlDataSource sqlDataSource, string advSqlWhere, string advSqlJoin, List<CCustomSql> _lstCustomSql = null)
      {
         m_pgm = pgm;
         m_Table__ = CLocalDataManager.GetTableName(sqlDataSource.Table);

         connectionString = sqlDataSource.CONNECTION;

         // On the placeholder path the text is substituted without parsing, "(   1=1   ) " stands
         // in for an empty advSqlWhere, and advSqlJoin is not used.
         if (sqlDataSource.SQLString.IndexOf("@SQLWHERE") != -1)
         {
            //直接替換 SQLWhere(不需要解析)
            m_sqlWhere = sqlDataSource.SQLString.Replace("@SQLWHERE", string.IsNullOrEmpty(advSqlWhere) ? "(   1=1   ) " : advSqlWhere);
         }
         else
         {
            #region 解析 SQL
            string _onlineTable = "";
            // The leading OnlineTable comment is cut off here and put back in front of the rebuilt
            // SQL, so DoSQLPaging can still find its marker.
            if (sqlDataSource.SQLString.StartsWith("/*OnlineTable"))
            {
               _onlineTable = sqlDataSource.SQLString.Substring(0, sqlDataSource.SQLString.IndexOf("*/") + 2);
            }
            Priratec.Common.CommonVar.SqlAnalyzer _SqlAnalyzer = new Priratec.Common.CommonVar.SqlAnalyzer(sqlDataSource.SQLString);

            if (advSqlWhere != null
                && advSqlWhere.Length > 0)
            {
               if (_SqlAnalyzer.SqlWhere.Length > 0)
               {
                  _SqlAnalyzer.SqlWhere += " AND ";
               }

               // The @SQLWHERE token stays in the rebuilt SQL, after the appended condition.
               advSqlWhere += " @SQLWHERE ";
               _SqlAnalyzer.SqlWhere += advSqlWhere;
            }

            if (advSqlJoin != null
                && advSqlJoin.Length > 0)
            {
               if (_SqlAnalyzer.SqlJoin.Length > 0)
               {
                  _SqlAnalyzer.SqlJoin += " ";
               }
               _SqlAnalyzer.SqlJoin += advSqlJoin;
            }
            

            m_sqlWhere = _onlineTable + _SqlAnalyzer.MakeSqlString();
            #endregion 解析 SQL
         }
         //檢查解析的內容，如果解析的內容比不解析的來的短，代表解析的內容不正確，使用原始內容
         if (m_sqlWhere.Length + m_sqlOrderBy.Length < sqlDataSource.SQLString.Length)
         {
            m_sqlWhere = sqlDataSource.SQLString;
            m_sqlOrderBy = sqlDataSource.SQLOrderby;
         }
         else
         {
            m_sqlOrderBy = sqlDataSource.SQLOrderby;
         }


         #region 處理SQL自訂欄位
         if (_lstCustomSql != null)
         {
            // Child-table entries and entries whose first column has null Content are skipped;
            // each entry is expected to have at least one column.
            List<CCustomSql> _lstSql = _lstCustomSql.FindAll(delegate(CCustomSql _sql) { return !_sql.IsChildTable && _sql.ColumnCollection[0].Content != null; });
            if (_lstSql != null
                && _lstSql.Count > 0)
            {
               // __1 wraps the base query so custom subqueries can refer to it. __2 wraps that
               // projection so the outer WHERE can filter on the computed aliases.
               string _strTable1 = m_Table__ + "__1";
               string _strTable2 = m_Table__ + "__2";
               StringBuilder _sbSelectColumn = new StringBuilder("SELECT " + _strTable1 + ".* ");
               StringBuilder _sbWhere = new StringBuilder();
               _lstSql.ForEach(_sql =>
               {
                  CCustomColumn _col = _sql.ColumnCollection[0];
                  //select
                  _sbSelectColumn.AppendFormat(",({0}) AS {1}", _sql.SqlString.Replace(":" + m_Table__, _strTable1), _col.ColumnName);

                  if (_col.Content != null && _col.Content.ToString() != "")
                  {
                     string _cond = _col.Content.ToString().Trim();
                     // A condition that starts with AND or OR gets " 1=1 " in front, so "OR X=1"
                     // becomes " AND ( 1=1 OR X=1)".
                     if (Regex.IsMatch(_cond, @"^(AND|OR)\b", RegexOptions.IgnoreCase))
                     {
                        _cond = " 1=1 " + _cond;
                     }
                     //where
                     _sbWhere.AppendFormat(" AND ({0})", _cond);
                  }
               });
               _sbSelectColumn.AppendFormat(" FROM ({0}){1}", m_sqlWhere, _strTable1);

               // The VNAME markers enclose the outer alias in the final text.
               m_sqlWhere = string.Format("SELECT * FROM ({0}) /*VNAME_START*/{1}/*VNAME_END*/ WHERE 1=1 {2}", _sbSelectColumn.ToString(), _strTable2, _sbWhere.ToString());


               // Once the query is wrapped, table prefixes in the ORDER BY no longer resolve, so
               // each prefix from the last space up to its dot is removed.
               if(m_sqlOrderBy.IndexOf(".") >= 0)
               {
                  //處理order by 可能會有帶到前置名稱的問題
                  m_sqlOrderBy = m_sqlOrderBy.Replace(",", " , ");

                  List<string> sortArray = new List<string>();
                  int _lastSpaceIndex = 0;
                  for (int i = 0; i < m_sqlOrderBy.Length; i++)
                  {
                     if (m_sqlOrderBy[i] == ' ')
                     {
                        _lastSpaceIndex = i;
                     }

                     if (m_sqlOrderBy[i] == '.')
                     {
                        // Tracing "A.NO, B.NAME": commas are padded to "A.NO ,  B.NAME", the
                        // pieces "A." and " B." are collected, and each is replaced by a space,
                        // giving " NO , NAME".
                        sortArray.Add(m_sqlOrderBy.Substring(_lastSpaceIndex, i - _lastSpaceIndex + 1));
                     }
                  }
                  sortArray.ForEach(s => { m_sqlOrderBy = m_sqlOrderBy.Replace(s, " "); });
               }

            }
         }
         #endregion
      }

      /// <summary>
      /// 建構式
      /// </summary>
      public CQueryDataHelper(string sqlContent, bool noLock)
         : this(sqlContent, noLock, false)
      {
      }

      /// <summary>
      /// 建構式
      /// </summary>
      public CQueryDataHelper(string sqlContent, bool noLock, bool offline)
      {
         if (noLock)
         {
            // The statement runs at READ UNCOMMITTED, and the level is set back to READ COMMITTED
            // afterwards in the same batch.
            sqlContent = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; " + sqlContent + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED;";
         }
         m_sqlWhere = sqlContent;
         m_sqlOrderBy = string.Empty;
         if (offline)
         {
            // The table name stays empty in this mode, and GetData sends the bare name without a
            // connection prefix.
            connectionString = "LOCAL_SQL";
         }
      }
      #endregion NewBuild

      #region Method
      /// <summary>
      /// 依頁數取得資料
      /// </summary>
      /// <param name="pageRows">每頁幾行</param>
      /// <param name="currentPage">目前的頁數</param>
      /// <param name="totalPages">資料共幾頁</param>
      /// <param name="totalRows">資料共幾行</param>
      public DataSet DoSQLPaging(int pageRows, int currentPage, out int totalPages, out int totalRows)
      {
         int _totalPages = 0;
         int _totalRows = 0;
         string _mainTableName = m_Table__;
         System.Data.DataSet _returnResult = null;
         string _sqlWhere = m_sqlWhere;
         string _sqlOrderBy = m_sqlOrderBy;

         if (!string.IsNullOrEmpty(connectionString))
         {
            // The table key sent to the manager becomes "connection:table" whenever a connection
            // name exists, including "LOCAL_SQL".
            _mainTableName = connectionString + ":" + m_Table__;
         }

         // 線上狀態且是用查詢視窗進來的(OnlineTable=Winform_QW)，將原查詢包成子查詢後再加上條件.
         if (IsOnlineQuery && m_sqlWhere.IndexOf("/*OnlineTable=Winform_QW") >= 0)
         {
            // Positions come from an upper-cased copy, so the keyword search ignores case;
            // markPosition is the first FROM anywhere in the text.
            int markPosition = m_sqlWhere.ToUpper().IndexOf("FROM");
            int _leftBracketPosition = m_sqlWhere.ToUpper().IndexOf("DISTINCT");
            // TOP goes after DISTINCT when DISTINCT comes before FROM, and otherwise after the
            // first SELECT.
            if (_leftBracketPosition == -1 || _leftBracketPosition > markPosition)
            {
               _leftBracketPosition = m_sqlWhere.ToUpper().IndexOf("SELECT");
               if (_leftBracketPosition != -1)
               {
                  _leftBracketPosition += "SELECT".Length;
               }
            }
            else
            {
               _leftBracketPosition += "DISTINCT".Length;
            }

            if (_leftBracketPosition >= 0)
            {
               // TOP 100 PERCENT lets the ORDER BY stay inside the derived table, which SQL Server
               // otherwise rejects. It is not added again when " PERCENT " already appears before
               // FROM.
               int _rightBracketPosition = m_sqlWhere.ToUpper().IndexOf(" PERCENT ");
               if (_rightBracketPosition == -1 || _rightBracketPosition > markPosition)
               {
                  // For example, "SELECT A FROM T" with "ORDER BY A" becomes "SELECT * FROM
                  // (SELECT TOP 100 PERCENT  A FROM T ORDER BY A)_ONLINETAB ", plus the online
                  // condition.
                  _sqlWhere = "SELECT * FROM (" + m_sqlWhere.Insert(_leftBracketPosition, " TOP 100 PERCENT ") + " " + m_sqlOrderBy + ")_ONLINETAB ";
               }
               else
               {
                  _sqlWhere = "SELECT * FROM (" + m_sqlWhere + " " + m_sqlOrderBy + ")_ONLINETAB ";
               }

               if (!string.IsNullOrEmpty(OnlineSqlWhere))
               {
                  _sqlWhere += " WHERE " + OnlineSqlWhere;
               }
               // The ordering now lives inside the subquery, so none is sent separately.
               _sqlOrderBy = "";
            }
         }


         // The page size and page number are widened to long, and the totals come back through the
         // ref arguments.
         _returnResult = CQueryDataManager.DoSQLPaging(Priratec.Common.CommonVar.XmlConfig.AppSettings[(connectionString == "LOCAL_SQL" ? "QueryObjectUri_OfflineMode" : "QueryObjectUri")],
            m_pgm,
            _mainTableName,
            _sqlWhere,
            _sqlOrderBy,
            (long)pageRows,
            (long)currentPage,
            ref _totalPages,
            ref _totalRows);

         // The first table is renamed before UpdateDataForUI so that the name passed to it
         // matches.
         if (_returnResult != null)
         {
            _returnResult.Tables[0].TableName = m_Table__;
            ResourceHelper.UpdateDataForUI(_returnResult, new string[] { m_Table__ }, true);
         }

         // The totals keep the 0 set above unless the manager call writes them.
         totalPages = _totalPages;
         totalRows = _totalRows;
         return _returnResult;
      }

      /// <summary>
      /// 取得資料
      /// </summary>
      /// <returns>DataSet</returns>
      public DataSet GetData()
      {
         // Unlike DoSQLPaging, there is no paging and no wrapping for online queries here.
         DataSet _returnResult = null;
         string _mainTableName = m_Table__;
         if (connectionString == "LOCAL_SQL")
         {
            _returnResult = CQueryDataManager.DoSQLString(Priratec.Common.CommonVar.XmlConfig.AppSettings["QueryObjectUri_OfflineMode"], m_pgm, _mainTableName, m_sqlWhere.ToString(), m_sqlOrderBy.ToString());
         }
         else
         {
            if (!string.IsNullOrEmpty(connectionString))
            {
               _mainTableName = connectionString + ":" + m_Table__;
            }
            _returnResult = CQueryDataManager.DoSQLString(Priratec.Common.CommonVar.XmlConfig.AppSettings["QueryObjectUri"], m_pgm, _mainTableName, m_sqlWhere.ToString(), m_sqlOrderBy.ToString());
         }


         if (_returnResult != null)
         {
            // An empty table name leaves the server's table name in place, and that name is what
            // UpdateDataForUI receives.
            if (m_Table__.Length > 0)
            {
               _returnResult.Tables[0].TableName = m_Table__;
            }
            ResourceHelper.UpdateDataForUI(_returnResult, new string[] { _returnResult.Tables[0].TableName }, true);
         }
         return _returnResult;
      }
      #endregion Method
   }
}
