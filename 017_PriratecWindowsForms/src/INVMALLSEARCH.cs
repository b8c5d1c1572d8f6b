/*
 * Lets the user pick customers from a grid and returns the choice through properties. The caller
 * sets Current, PgmStr, Time1 and Time2 before showing the form. On load the grid is bound to an
 * empty result that carries only the columns. The search button then picks one of five SQL texts
 * by PgmStr and Current, fills in date-range filters built from the two pickers, and fetches rows
 * through CDataSetDataManager. On confirm, rows marked ISSELECT='T' (ticked in the grid or by the
 * check-all box) become a quoted, comma-separated customer list in StrSql, and the picker dates go
 * to StrBegin and StrEnd.
 */
using System;
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 子查询窗体
    /// </summary>
    public partial class INVMALLSEARCH : CMForm
    {
        string time1;
        string time2;
        string current;
        string strSql;
        DateTime strBegin;
        DateTime strEnd;
        string pgmStr;

        /// <summary>
        /// Holds the parameters for each GetDataSet call. Every fill clears it first, because
        /// Dictionary.Add throws when a key is already present.
        /// </summary>
        Dictionary<string, object> _ht = new Dictionary<string, object>();
        /// <summary>
        /// The last fetched result. Each search replaces it, and the check-all handler and
        /// GetSelectRows read it.
        /// </summary>
        PriratecDataSet _ds;

        public INVMALLSEARCH()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Initial text for the begin-date picker. It is copied into the picker only in the Load
        /// handler, so changing it after the form is shown has no effect.
        /// </summary>
        public string Time1
        {
            get { return this.time1; }
            set { this.time1 = value; }
        }

        /// <summary>
        /// Initial text for the end-date picker, applied only on load.
        /// </summary>
        public string Time2
        {
            get { return this.time2; }
            set { this.time2 = value; }
        }

        /// <summary>
        /// Chooses the query family. The code compares it with "SO", "CK" and "SA"; any other value
        /// falls into the last branch of the search and the date filters.
        /// </summary>
        public string Current
        {
            get { return this.current; }
            set { this.current = value; }
        }

        /// <summary>
        /// Set by the confirm button to the selected customer numbers, each in single quotes and
        /// comma-separated, for example 'C1','C2'. It is an empty string when nothing is selected.
        /// </summary>
        public string StrSql
        {
            get { return this.strSql; }
            set { this.strSql = value; }
        }

        /// <summary>
        /// Begin date parsed from the picker text when the user confirms.
        /// </summary>
        public DateTime StrBegin
        {
            get { return this.strBegin; }
            set { this.strBegin = value; }
        }

        /// <summary>
        /// End date from the picker. The confirm handler writes the backing field directly.
        /// </summary>
        public DateTime StrEnd
        {
            get { return this.strEnd; }
            set { this.strEnd = value; }
        }

        /// <summary>
        /// When it equals "1", "3" or "4", the search uses an alternative pair of queries and skips
        /// the Current-based branches below.
        /// </summary>
        public string PgmStr
        {
            get { return this.pgmStr; }
            set { this.pgmStr = value; }
        }

        #region 打开窗体
        private void INVPGMSEARCH_Load(object sender, System.EventArgs e)
        {
            // Convert.ToString turns a null property into an empty string before it is assigned to
            // the picker text.
            this.dtDateB.Text = Convert.ToString(this.Time1);
            this.dtDateE.Text = Convert.ToString(this.Time2);

            // The condition 1<>1 matches no rows, so the fetch returns only the column layout
            // (ISSELECT, CUS_NO, CUS_NAME), and the grid shows an empty table with the right
            // columns until a search runs.
            string sSql = "SELECT 'F' AS ISSELECT,CUS_NO,NAME AS CUS_NAME FROM CUST WHERE 1<>1";
            _ht.Clear();
            _ht.Add("GETCUST", "") ;
            _ht.Add("SQL", sSql) ;
            this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
            this.DataBind(this._ds);
        }
        #endregion

        private void cbtnOk_Click(object sender, System.EventArgs e)
        {
            string temStr = string.Empty;
            // GetSelectRows has already shown a message if nothing is ticked. In that case the
            // loop below does nothing and StrSql ends up empty.
            System.Data.DataTable _dt = this.GetSelectRows();
            foreach (System.Data.DataRow _row in _dt.Rows)
            {
                // Wraps each customer number in quotes followed by a comma. For rows C1 and C2
                // this builds 'C1','C2', with a trailing comma.
                temStr += "'" + _row["CUS_NO"].ToString() + "',";
            }
            // Removes the trailing comma, so 'C1','C2', becomes 'C1','C2'.
            this.StrSql = temStr.TrimEnd(new char[] { ',' });
            // The dates are parsed from the picker text, which is in the yyyy-MM-dd format, not
            // read from the picker Value.
            this.StrBegin = Convert.ToDateTime(this.dtDateB.Text);
            this.strEnd = Convert.ToDateTime(this.dtDateE.Text);
        }

        private void cbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cCheckAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Does nothing before any data is loaded. Otherwise it sets every row's ISSELECT to T
            // or F to match the box, overwriting ticks made one by one.
            if (this._ds != null)
            {
                if (this._ds.Tables["CUST"].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow row in this._ds.Tables["CUST"].Rows)
                    {
                        row["ISSELECT"] = this.cCheckAll.Checked ? "T" : "F";
                    }
                }
            }
        }

        #region 查询客户
        private void btnSearch_Click_1(object sender, System.EventArgs e)
        {
            string sSql = "";
            // These PgmStr values take an early branch, and the return below keeps the
            // Current-based queries from running as well.
            if (this.PgmStr == "1" || this.PgmStr == "3" || this.PgmStr == "4")
            {
                if (this.Current == "SO")
                {
                    sSql = "SELECT DISTINCT * FROM (\r\n"
                        + "SELECT 'F' AS ISSELECT,MF.CUS_NO,CUST.NAME AS CUS_NAME\r\n"
                        + "FROM MF_POS MF INNER JOIN CUST ON CUST.CUS_NO=MF.CUS_NO WHERE 1=1 {0}) AS NEWMF_POS WHERE CUS_NO IN\r\n"
                        + "(SELECT DISTINCT  CUS_NO FROM\r\n"
                        + "(SELECT * FROM\r\n"
                        + "(SELECT distinct  MF_POS.CUS_NO AS CUS_NO,MF_POS.CHK_CACHE FROM MF_POS \r\n"
                        + "INNER JOIN TF_POS  ON MF_POS.OS_ID=TF_POS.OS_ID AND MF_POS.OS_NO=TF_POS.OS_NO\r\n"
                        + "WHERE MF_POS.OS_ID='SO'  \r\n"
                        + "And (ISNULL(MF_POS.CANCEL_ID,'')<>'T')\r\n"
                        + "AND ISNULL(MF_POS.CLS_ID,'F')<>'T' \r\n"
                        + "AND ISNULL(MF_POS.CHK_MAN,'')<>'' \r\n"
                        + "AND MF_POS.CLS_DATE is not null \r\n"
                        + "AND ISNULL(ISSVS,'F')='F'\r\n"
                        + "AND ISNULL(RK_CLS_ID,'F')<>'T' \r\n"
                        + "AND (ISNULL(CHK_FX,'F')='F' OR (ISNULL(CHK_FX,'F')='T' AND ISNULL(HAS_FX,'F')='T'))\r\n"
                        + "AND ISNULL(TF_POS.QTY,0)-ISNULL(TF_POS.QTY_PS,0)-ISNULL(TF_POS.QTY_PS_UNSH,0)-ISNULL(TF_POS.QTY_IC,0)-ISNULL(TF_POS.QTY_IC_UNSH,0)-ISNULL(TF_POS.QTY_PRE,0)-ISNULL(TF_POS.QTY_PRE_UNSH,0)-ISNULL(TF_POS.QTY_RK,0)-ISNULL(TF_POS.QTY_RK_UNSH,0)>0 \r\n"
                        + "AND ISNULL(TF_POS.QTY_RK,0)=0 AND ISNULL(TF_POS.QTY_RK_UNSH,0)=0  AND ISNULL(TF_POS.QTY_FH,0) + ISNULL(TF_POS.QTY_FH_UNSH,0)<= 0 {1}) AS MF_POS WHERE ISNULL(MF_POS.CHK_CACHE,'')<>'T') AS MF_POS2)";
                    // Index 1 is the fragment that uses the MF alias, and it fills {0} in the
                    // outer query over MF_POS MF. Index 0 uses the table name MF_POS and fills {1}
                    // in the unaliased subquery. Swapping them would point each filter at a name
                    // that is not in scope there.
                    sSql = string.Format(sSql, this.GetWhereList()[1], this.GetWhereList()[0]);
                    _ht.Clear();
                    _ht.Add("GETCUST", "");
                    _ht.Add("SQL", sSql);
                    this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
                }
                else
                {
                    // Reached when Current is not "SO", so GetWhereStr yields an MF.PS_DD filter
                    // that matches the MF_PSS MF alias here.
                    sSql = " SELECT 'F' AS ISSELECT,MF.CUS_NO AS CUS_NO,CUST.NAME AS CUS_NAME\r\n"
                        + "FROM MF_PSS MF\r\n"
                        + "INNER JOIN CUST ON CUST.CUS_NO=MF.CUS_NO\r\n"
                        + "WHERE MF.PS_ID='SA' AND MF.CHK_PKCHE='T' AND ISNULL(MF.CHK_MAN,'')<>'' {0}";
                    sSql = string.Format(sSql, this.GetWhereStr());
                    _ht.Clear();
                    _ht.Add("GETCUST", "");
                    _ht.Add("SQL", sSql);
                    this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
                }
                // Binds whichever result this branch fetched, then returns so that no second query
                // runs.
                this.DataBind(this._ds);
                return;
            }

            // This branch is taken when Current is "SO". GetWhereListCK falls to its last case for
            // "SO" and returns OS_DD filters, so both placeholders filter order dates.
            if (this.Current == "SO")
            {
                sSql = "SELECT DISTINCT * FROM(\r\n"
                    + "SELECT 'F' AS ISSELECT,MF.CUS_NO AS CUS_NO,CUST.NAME AS CUS_NAME\r\n"
                    + "FROM MF_POS MF\r\n"
                    + "INNER JOIN CUST ON CUST.CUS_NO = MF.CUS_NO \r\n"
                    + "WHERE MF.OS_ID = 'SO' \r\n"
                    + "And ISNULL(MF.CANCEL_ID,'')<>'T' \r\n"
                    + "AND ISNULL(MF.CHK_MAN,'')<>''\r\n"
                    + "AND ISNULL(MF.RK_CLS_ID,'F')='F'\r\n"
                    + "AND ISNULL(MF.CLS_ID,'')<>'T' {0}\r\n"
                    + ") AS NEWMF_POS\r\n"
                    + "JOIN (SELECT CUS_NO AS CUS_NO1 FROM(\r\n"
                    + "SELECT DISTINCT * FROM (\r\n"
                    + "SELECT distinct MF_POS.CUS_NO AS CUS_NO,MF_POS.CHK_CACHE\r\n"
                    + "FROM MF_POS \r\n"
                    + "INNER JOIN TF_POS TF ON MF_POS.OS_NO=TF.OS_NO And MF_POS.OS_ID=TF.OS_ID \r\n"
                    + "WHERE MF_POS.OS_ID = 'SO' \r\n"
                    + "And ISNULL(MF_POS.CANCEL_ID,'')<>'T' \r\n"
                    + "AND ISNULL(MF_POS.RK_CLS_ID,'F')='F'\r\n"
                    + "AND ISNULL(MF_POS.CLS_ID,'')<>'T'\r\n"
                    + "AND ISNULL(MF_POS.CHK_MAN,'')<>''\r\n"
                    + "And ((ISNULL(TF.QTY_RK,0)+ISNULL(TF.QTY_RK_UNSH,0) = 0 AND ISNULL(TF.QTY_PS,0)+ISNULL(TF.QTY_PS_UNSH,0) = 0 \r\n"
                    + "AND ISNULL(TF.QTY_PRE,0)+ISNULL(TF.QTY_PRE_UNSH,0) = 0) OR (ISNULL(TF.QTY_RK,0)+ISNULL(TF.QTY_RK_UNSH,0) <> 0 \r\n"
                    + "AND ISNULL(TF.QTY_RK,0)+ISNULL(TF.QTY_RK_UNSH,0) < ISNULL(TF.QTY,0))) And ISNULL(TF.QTY_FH,0)+ISNULL(TF.QTY_FH_UNSH,0)='0' {1}) AS MF_POS WHERE  MF_POS.CHK_CACHE IS NULL OR MF_POS.CHK_CACHE='F') AS MF_POS2) AS A1 ON NEWMF_POS.CUS_NO=A1.CUS_NO1";
                // As with the earlier SO query, the MF-alias fragment goes to the outer {0} and
                // the MF_POS fragment to the inner {1}.
                sSql = string.Format(sSql, this.GetWhereListCK()[1], this.GetWhereListCK()[0]);
                _ht.Clear();
                _ht.Add("GETCUST", "");
                _ht.Add("SQL", sSql);
                this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
            }
            else if (this.Current == "CK")
            {
                // For "CK", GetWhereListCK returns CK_DD filters: one on MF for the outer query
                // and one on MF_CK for the unaliased subquery. The subquery leaves out customers
                // whose cached or picking flag is T.
                sSql = "SELECT DISTINCT * FROM(\r\n"
                    + "SELECT 'F' AS ISSELECT,MF.CUS_NO AS CUS_NO,CUST.NAME AS CUS_NAME\r\n"
                    + "FROM MF_CK MF \r\n"
                    + "INNER JOIN CUST ON CUST.CUS_NO=MF.CUS_NO\r\n"
                    + "WHERE (MF.CK_ID = 'CK') \r\n"
                    + "AND ISNULL(MF.OS_ID,'')<>'SA' \r\n"
                    + "AND (ISNULL(MF.SA_CLS_ID, 'F') <> 'T') \r\n"
                    + "AND (ISNULL(MF.CHK_MAN, '') <> '') \r\n"
                    + "AND (MF.CLS_DATE IS NOT NULL) {0}) AS NEWMF_CK WHERE CUS_NO IN\r\n"
                    + "(SELECT DISTINCT CUS_NO FROM(SELECT DISTINCT * FROM(\r\n"
                    + "SELECT distinct MF_CK.CUS_NO AS CUS_NO,MF_CK.CHK_PICKING,MF_CK.CHK_CACHE  \r\n"
                    + "FROM  MF_CK  \r\n"
                    + "INNER JOIN TF_CK TF ON TF.CK_ID = MF_CK.CK_ID AND TF.CK_NO = MF_CK.CK_NO   \r\n"
                    + "WHERE (MF_CK.CK_ID = 'CK') \r\n"
                    + "AND ISNULL(MF_CK.OS_ID,'')<>'SA' \r\n"
                    + "AND (ISNULL(MF_CK.SA_CLS_ID, 'F') <> 'T') \r\n"
                    + "AND (ISNULL(MF_CK.CHK_MAN, '') <> '') \r\n"
                    + "AND (MF_CK.CLS_DATE IS NOT NULL) \r\n"
                    + "AND (ISNULL(TF.QTY, 0) - ISNULL(TF.QTY_PRE, 0) - ISNULL(TF.QTY_PS, 0) - ISNULL(TF.QTY_RK, 0)- ISNULL(TF.QTY_PRE_UNSH, 0) - ISNULL(TF.QTY_PS_UNSH, 0) - ISNULL(TF.QTY_RK_UNSH, 0)> 0 {1})  \r\n"
                    + ") AS MF_CK WHERE ISNULL(MF_CK.CHK_CACHE,'')<>'T'  AND ISNULL(MF_CK.CHK_PICKING,'')<>'T' ) AS MF_CK2)";
                sSql = string.Format(sSql, this.GetWhereListCK()[1], this.GetWhereListCK()[0]);
                _ht.Clear();
                _ht.Add("GETCUST", "");
                _ht.Add("SQL", sSql);
                this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
            }
            else
            {
                // Covers "SA" and any other value. It differs from the CK query in that the
                // subquery keeps only customers whose CHK_PICKING is 'T'.
                sSql = "SELECT DISTINCT * FROM(\r\n"
                    + "SELECT 'F' AS ISSELECT,MF.CUS_NO AS CUS_NO,CUST.NAME AS CUS_NAME\r\n"
                    + "FROM MF_CK MF \r\n"
                    + "INNER JOIN CUST ON CUST.CUS_NO=MF.CUS_NO\r\n"
                    + "WHERE (MF.CK_ID = 'CK') \r\n"
                    + "AND ISNULL(MF.OS_ID,'')<>'SA' \r\n"
                    + "AND (ISNULL(MF.SA_CLS_ID, 'F') <> 'T') \r\n"
                    + "AND (ISNULL(MF.CHK_MAN, '') <> '') \r\n"
                    + "AND (MF.CLS_DATE IS NOT NULL) {0}) AS NEWMF_CK WHERE CUS_NO IN\r\n"
                    + "(SELECT DISTINCT CUS_NO FROM\r\n"
                    + "(SELECT DISTINCT * FROM(SELECT distinct MF_CK.CUS_NO,MF_CK.CHK_CACHE,MF_CK.CHK_PICKING  \r\n"
                    + "FROM  MF_CK  \r\n"
                    + "INNER JOIN TF_CK TF ON TF.CK_ID = MF_CK.CK_ID AND TF.CK_NO = MF_CK.CK_NO   \r\n"
                    + "WHERE (MF_CK.CK_ID = 'CK') \r\n"
                    + "AND ISNULL(MF_CK.OS_ID,'')<>'SA' \r\n"
                    + "AND (ISNULL(MF_CK.SA_CLS_ID, 'F') <> 'T') \r\n"
                    + "AND (ISNULL(MF_CK.CHK_MAN, '') <> '') \r\n"
                    + "AND (MF_CK.CLS_DATE IS NOT NULL) \r\n"
                    + "AND (ISNULL(TF.QTY, 0) - ISNULL(TF.QTY_PRE, 0) - ISNULL(TF.QTY_PS, 0) - ISNULL(TF.QTY_RK, 0)- ISNULL(TF.QTY_PRE_UNSH, 0) - ISNULL(TF.QTY_PS_UNSH, 0) - ISNULL(TF.QTY_RK_UNSH, 0)> 0) {1}) AS MF_CK WHERE  MF_CK.CHK_PICKING='T' AND ISNULL(MF_CK.CHK_CACHE,'')<>'T') AS MF_CK2)";
                sSql = string.Format(sSql, this.GetWhereListCK()[1], this.GetWhereListCK()[0]);
                _ht.Clear();
                _ht.Add("GETCUST", "");
                _ht.Add("SQL", sSql);
                this._ds = CDataSetDataManager.GetDataSet("DrpSOTOSA.rem", this._ht);
            }
            this.DataBind(this._ds);
        }
        #endregion

        #region
        /// <summary>
        /// 获取选择的行
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable GetSelectRows()
        {
            // Clone copies the columns without any rows, so the selected rows can be added to a
            // table of the same shape. Without data, an empty table with no columns is used.
            System.Data.DataTable _selectTable = this._ds != null ? this._ds.Tables[0].Clone() : new System.Data.DataTable();
            if (this._ds != null && this._ds.Tables[0].Rows.Count > 0)
            {
                // Only rows explicitly marked T count. F, null or any other value is left out.
                System.Data.DataRow[] _selectRow = _ds.Tables[0].Select("ISSELECT='T'");
                foreach (System.Data.DataRow _row in _selectRow)
                {
                    // Adds a copy of the row's values rather than the row itself, because a
                    // DataRow cannot belong to two tables.
                    _selectTable.Rows.Add(_row.ItemArray);
                }
            }
            // An empty selection only shows a message. The empty table is still returned, and the
            // caller goes on with it.
            if (_selectTable == null || _selectTable.Rows.Count <= 0)
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["请选择你要过滤客户的数据!"]);
            }
            return _selectTable;
        }
        #endregion

        #region DataBind
        //数据绑定
        private void DataBind(PriratecDataSet _ds)
        {
            // Column read-only flags are set only when CUST has rows. Then ISSELECT stays editable
            // so users can tick rows, and every other column is locked.
            if (_ds != null)
            {
                if (_ds.Tables["CUST"].Rows.Count > 0)
                {
                    foreach (System.Data.DataColumn _column in _ds.Tables["CUST"].Columns)
                    {
                        if(_column.ColumnName.ToUpper() == "ISSELECT")
                        {
                            _column.ReadOnly = false;
                        }
                        else
                        {
                            _column.ReadOnly = true;
                        }
                    }
                }
            }
            // These grid settings run even when the data set is null or empty, so the grid is
            // refreshed on every bind.
            this.cDataGrid1.StyleFields = "ISSELECT=B";
            this.cDataGrid1.DataMember = "CUST";
            this.cDataGrid1.RefreshDBGrid(_ds);
            // Turns off adding and deleting rows, so the grid only toggles selections on fetched
            // customers.
            this.cDataGrid1.AllowNew(false);
            this.cDataGrid1.AllowDelete(false);

        }
        #endregion

        #region 生成sql语句
        /// <summary>
        /// Returns two BETWEEN fragments built from the picker text: index 0 names the table, and
        /// index 1 uses the alias MF. With Current "SO" they filter OS_DD on MF_POS; otherwise they
        /// filter PS_DD on MF_PSS. Each fragment has the form AND MF.OS_DD BETWEEN 'begin' AND
        /// 'end', with leading and trailing spaces so it can be appended directly.
        /// </summary>
        private List<string> GetWhereList()
        {
            List<string> tempStringList = new List<string>();
            string TempStrWhereS = string.Empty;
            string TempStrWhereX = string.Empty;
            if (this.current == "SO")
            {
                TempStrWhereS += " AND MF_POS.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
                TempStrWhereX += " AND MF.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else
            {
                TempStrWhereS += " AND MF_PSS.PS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
                TempStrWhereX += " AND MF.PS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }

            tempStringList.Add(TempStrWhereS);
            tempStringList.Add(TempStrWhereX);
            return tempStringList;
        }

        /// <summary>
        /// Builds only the MF-alias fragment, with the same SO/PS_DD choice as GetWhereList, for
        /// queries that have a single placeholder.
        /// </summary>
        private string GetWhereStr()
        {
            string TempStrWhereX = string.Empty;
            if (this.current == "SO")
            {
                TempStrWhereX += " AND MF.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else
            {
                TempStrWhereX += " AND MF.PS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            return TempStrWhereX;
        }

       /// <summary>
       /// Same two-fragment layout as GetWhereList. "CK" and "SA" both give CK_DD filters on MF_CK
       /// and MF, and any other value gives OS_DD filters on MF_POS and MF.
       /// </summary>
       private List<string> GetWhereListCK()
        {           
            List<string> tempStringList=new List<string>();
            string TempStrWhereS = string.Empty;
            string TempStrWhereX = string.Empty;
            if (this.current == "CK")
            {
                TempStrWhereS += " AND MF_CK.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
                TempStrWhereX += " AND MF.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else if (this.current == "SA")
            {
                TempStrWhereS += " AND MF_CK.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
                TempStrWhereX += " AND MF.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else
            {
                TempStrWhereS += " AND MF_POS.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
                TempStrWhereX += " AND MF.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            tempStringList.Add(TempStrWhereS);
            tempStringList.Add(TempStrWhereX);
            return tempStringList;
        }

        /// <summary>
        /// Single MF-alias fragment that follows the same CK/SA/other rule as GetWhereListCK.
        /// </summary>
        private string GetWhereStrCK()
        {
            string TempStrWhereX = string.Empty;
            if (this.current == "CK")
            {
                TempStrWhereX += " AND MF.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else if (this.current == "SA")
            {
                TempStrWhereX += " AND MF.CK_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            else
            {
                TempStrWhereX += " AND MF.OS_DD BETWEEN '" + this.dtDateB.Text + "' AND '" + this.dtDateE.Text + "' ";
            }
            return TempStrWhereX;
        }
        #endregion
    }
}
