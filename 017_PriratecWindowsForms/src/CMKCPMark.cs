/*
 * A dialog for picking stock rows of one product. The caller sets `row` before the form is shown.
 * GetData builds a SQL string from that row and the dialog's filters, runs it through the remote
 * query service and binds the result to the grid. The search button, the zero-quantity checkbox
 * and the quantity-source combo each call GetData again. On confirm, RowSelect copies the chosen
 * rows that have a positive QTY into `_dtReturn`, which the caller reads through SelectRow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using System.Linq;
using Priratec.RemotingManagement.Data;
namespace Priratec.Windows.Forms
{
    public class CMKCPMark : CForm
    {
        /// <summary>
        /// Must be set before the form loads: GetData reads PRD_NO, WH1, BAT_NO and QTY from it,
        /// and Load puts PRD_NO, WH1 and BAT_NO in the title.
        /// </summary>
        public DataRowView row;
        public DataRowView drView;
        /// <summary>
        /// Stays null until btnOk_Click fills it through RowSelect. If nothing qualifying is
        /// chosen, it is an empty table without columns.
        /// </summary>
        public DataTable _dtReturn = null;
        public DataSet ds = null;
        private DataRow[] _selectRow;
        private System.ComponentModel.IContainer components = null;
        private CLabel cLabel1;
        private CTextBox txtPmark;
        private CButtonXP btnFind;
        private CPanel cPanel1;
        private CDataGrid cDataGrid1;
        private CPanel cPanel2;
        private CComboBox cobQty;
        private CCheckBox chkQty;
        private CLabel cLabel3;
        private CButtonXP btnEsc;
        private CButtonXP btnOk;
        /// <summary>
        /// Holds the latest query result and is replaced on every GetData call. RowSelect clones
        /// table 0's schema for the returned rows.
        /// </summary>
        private PriratecDataSet _ds = new PriratecDataSet();
        public CMKCPMark()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns every row of `_dtReturn`, so it gives results only after the OK button has been
        /// pressed.
        /// </summary>
        public DataRow[] SelectRow
        {
            get { return this._dtReturn.Select(); }
        }
        /// <summary>
        /// True until the first Load finishes.
        /// </summary>
        bool isT = true;
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CMKCPMark_Load(object sender, EventArgs e)
        {
            // On the first load, moving the combo from no selection to index 0 raises
            // SelectedIndexChanged, which already runs GetData. Calling GetData here as well would
            // query twice.
            if (isT)
            {
                cobQty.SelectedIndex = 0;
            }
            else
            {
                GetData("");
            }
            this.Text = "货品:[" + row["PRD_NO"] + "] 库位:[" + row["WH1"] + "] 批号:[" + row["BAT_NO"] + "]";
            isT = false;
        }
        /// <summary>
        /// Both SELECTs are rebuilt from scratch on each call. `where` is spliced into every branch
        /// as given, so callers must escape any quotes themselves, as btnFind_Click does.
        /// </summary>
        private void GetData(string where)
        {
            #region
            string sQTY = "";
            string PRD_NO = "", WH1 = "", BAT_NO = "";
            string sWH = "", sWh1 = "", sQty = "";
            string sql = "";
            int qty = 0;
            if (row != null)
            {
                PRD_NO = row["PRD_NO"].ToString();
                WH1 = row["WH1"].ToString();
                BAT_NO = row["BAT_NO"].ToString();
                qty = Convert.ToInt32(row["QTY"]);
                // An empty warehouse adds no warehouse filter, so stock from every warehouse is
                // listed.
                if (!String.IsNullOrEmpty(WH1))
                {
                    sWH = " AND (A.WH='" + WH1.Replace("'", "''") + "') ";
                    sWh1 = " AND (A.WH='" + WH1.Replace("'", "''") + "') ";
                }
                // Unchecked hides rows with zero stock. PRDT1 uses its QTY column, while BAT_REC1
                // has no such column and uses QTY_IN minus QTY_OUT.
                if (!chkQty.Checked)
                {
                    sWH += " And (IsNull(A.QTY,0) <>0) ";
                    sWh1 += " And (IsNull(A.QTY_IN,0)-IsNull(A.QTY_OUT,0) <>0) ";
                }
                // The combo index picks the QTY column source. For index 1, on-hand 100 plus
                // on-way 20 plus in-process 0, minus on-order 30, reserved 10 and minimum 5, gives
                // 75. Index 2 copies the caller's QTY, so with 5 every row shows QTY=5.
                if (cobQty.SelectedIndex == 0) { sQTY = " ,'' AS QTY "; sQty = " ,'' AS QTY "; }//不取值
                if (cobQty.SelectedIndex == 1) { sQTY = " ,QTY=IsNull(A.QTY,0)+IsNull(A.Qty_ON_WAY,0)+IsNull(A.QTY_ON_PRC,0)-IsNull(A.QTY_ON_ODR,0)-IsNull(A.QTY_ON_RSV,0)-IsNull(A.QTY_MIN,0)"; sQty = ",QTY=IsNull(A.QTY_IN,0)-IsNull(A.QTY_OUT,0)+IsNull(A.Qty_ON_WAY,0)+IsNull(A.QTY_ON_PRC,0)-IsNull(A.QTY_ON_ODR,0)-IsNull(A.QTY_ON_RSV,0)-IsNull(A.QTY_MIN,0)"; }//取可用庫存值
                if (cobQty.SelectedIndex == 2) { sQTY = " ,QTY=" + qty; sQty = " ,QTY=" + qty; }//取單據數量
                // The product counts as batch-controlled only if the local PRDT cache marks it
                // CHK_BAT='T'.
                DataRow[] rows = new DataAssistant().LocalDataAssistant("PRDT").Select("PRD_NO='" + PRD_NO.Replace("'", "''") + "' AND CHK_BAT='T'");
                // Runs only with both a batch number on the row and batch control. Non-batch stock
                // from PRDT1, with blank batch fields, is unioned with batch records from
                // BAT_REC1. Both halves keep a mark only if its PRD_MARK entry has END_DD null, in
                // year 1899, or not before today, or if the mark has no PRD_MARK entry at all.
                if (!String.IsNullOrEmpty(BAT_NO) && rows.Length > 0)//有批號
                {
                    sql =
                        " Select A.PRD_MARK,WH=A.WH,WH_NAME=M.NAME,BAT_NO='',BAT_NAME='',LST_SFD=A.LST_SFD," +
                        "IsNull(A.QTY,0) AS QTY_KC ,IsNull(A.QTY1,0) AS QTY1_KC , QTY_END=IsNull(A.QTY,0)+IsNull(A.Qty_ON_WAY,0)+IsNull(A.QTY_ON_PRC,0)-IsNull(A.QTY_ON_ODR,0)-IsNull(A.QTY_ON_RSV,0)-IsNull(A.QTY_MIN,0),A.PRD_NO,P.SPC,P.DFU_UT,P.UPR,P.NAME,P.BAR_CODE " + sQTY +
                        " From PRDT1  A " +
                        "  Left Outer Join MY_WH M On M.WH=A.WH  " +
                        "  Left Outer Join PRDT P On P.PRD_NO=A.PRD_NO " +
                        " Where (1=1) " +
                        " AND (A.Prd_No='" + PRD_NO.Replace("'", "''") + "') " +
                        sWH +
                        where +
                        " And (Exists(Select Top 1 PM1.PRD_MARK From PRD_MARK PM1 Where (PM1.PRD_MARK=A.PRD_MARK) And ((PM1.END_DD IS NULL)OR(Year(PM1.END_DD)=1899)OR(PM1.END_DD>='" + DateTime.Today + "')))  Or (Not Exists(Select Top 1 PM2.PRD_MARK From PRD_MARK PM2 Where (PM2.PRD_MARK=A.PRD_MARK))) ) " +
                        "Union All " +
                        " Select A.PRD_MARK,WH=A.WH,WH_NAME=M.NAME,BAT_NO=A.BAT_NO,BAT_NAME=BT.NAME,LST_SFD=A.Valid_DD," +
                        "QTY_KC=IsNull(A.QTY_IN,0)-IsNull(A.QTY_OUT,0) ," +
                        "QTY1_KC=IsNull(A.QTY1_IN,0)-IsNull(A.QTY1_OUT,0) ," +
                        "QTY_END=IsNull(A.QTY_IN,0)-IsNull(A.QTY_OUT,0)+IsNull(A.Qty_ON_WAY,0)+IsNull(A.QTY_ON_PRC,0)-IsNull(A.QTY_ON_ODR,0)-IsNull(A.QTY_ON_RSV,0)-IsNull(A.QTY_MIN,0),A.PRD_NO,P.SPC,P.DFU_UT,P.UPR,P.NAME,P.BAR_CODE " + sQty +
                        " From BAT_REC1  A " +
                        "  Left Outer Join MY_WH M On M.WH=A.WH " +
                        "  Left Outer Join PRDT P On P.PRD_NO=A.PRD_NO  " +
                        "  Left Outer Join BAT_NO BT On BT.BAT_NO=A.BAT_NO " +
                        " Where (1=1) " +
                        " AND (A.Prd_No='" + PRD_NO.Replace("'", "''") + "') " +
                        sWh1 +
                        where +
                        " And (Exists(Select Top 1 PM1.PRD_MARK From PRD_MARK PM1 Where (PM1.PRD_MARK=A.PRD_MARK) And ((PM1.END_DD IS NULL)OR(Year(PM1.END_DD)=1899)OR(PM1.END_DD>='" + DateTime.Today + "')))  Or (Not Exists(Select Top 1 PM2.PRD_MARK From PRD_MARK PM2 Where (PM2.PRD_MARK=A.PRD_MARK))) ) " +
                        "Order By LST_SFD,A.WH,A.Prd_Mark,Bat_No ";
                    // Hides only product detail columns, so batch number, batch name and LST_SFD
                    // stay visible.
                    this.cDataGrid1.HideFields = "SPC\nDFU_UT\nUPR\nNAME\nPRD_NO\nBAR_CODE";
                }
                else
                {
                    sql =
                        " Select A.PRD_MARK,WH=A.WH,WH_NAME=M.NAME,BAT_NO='',BAT_NAME='',LST_SFD=A.LST_SFD," +
                        "IsNull(A.QTY,0) AS QTY_KC ,IsNull(A.QTY1,0) AS QTY1_KC ," +
                        "QTY_END=IsNull(A.QTY,0)+IsNull(A.Qty_ON_WAY,0)+IsNull(A.QTY_ON_PRC,0)-IsNull(A.QTY_ON_ODR,0)-IsNull(A.QTY_ON_RSV,0)-IsNull(A.QTY_MIN,0),A.PRD_NO,P.SPC,P.DFU_UT,P.UPR,P.NAME,P.BAR_CODE " + sQTY +
                        " From PRDT1  A " +
                        "Left Outer Join MY_WH M On M.WH=A.WH " +
                        "Left Outer Join PRDT P On P.PRD_NO=A.PRD_NO  " +
                        "Where (1=1) AND (A.Prd_No='" + PRD_NO.Replace("'", "''") + "') " +
                        sWH +
                        where +
                        "And (Exists(Select Top 1 PM1.PRD_MARK From PRD_MARK PM1 Where (PM1.PRD_MARK=A.PRD_MARK) And ((PM1.END_DD IS NULL)OR(Year(PM1.END_DD)=1899)OR(PM1.END_DD>='" + DateTime.Today + "'))) Or (Not Exists(Select Top 1 PM2.PRD_MARK From PRD_MARK PM2 Where (PM2.PRD_MARK=A.PRD_MARK))) ) " +
                        "Order By LST_SFD,A.WH,A.Prd_Mark ";
                    // Without batches, the blank batch columns and LST_SFD are hidden as well.
                    this.cDataGrid1.HideFields = "BAT_NO\nBAT_NAME\nLST_SFD\nSPC\nDFU_UT\nUPR\nNAME\nPRD_NO\nBAR_CODE";
                }

                Dictionary<string, object> inputPara = new Dictionary<string, object>();
                inputPara.Add("SQLSTRING", sql);
                // Sends the whole SQL text as the SQLSTRING parameter and replaces `_ds` with the
                // returned data set.
                this._ds = CDataSetDataManager.GetDataSet("Query_Service.rem", inputPara);

                // Renamed to match the grid's DataMember "PRDT1", which RowSelect also uses to
                // find the bound view.
                _ds.Tables[0].TableName = "PRDT1";
                // The selection flag goes first in column order and defaults to "F". In
                // MultiSelect mode, RowSelect treats "T" as ticked.
                _ds.Tables[0].Columns.Add(new DataColumn("ROW_CHK", typeof(System.String)));
                _ds.Tables[0].Columns["ROW_CHK"].DefaultValue = "F";
                _ds.Tables[0].Columns["ROW_CHK"].SetOrdinal(0);
                // Computed columns from the query may arrive read-only. They are unlocked so grid
                // edits, above all to QTY, can be stored.
                _ds.Tables[0].Columns["QTY_KC"].ReadOnly = false;
                _ds.Tables[0].Columns["QTY1_KC"].ReadOnly = false;
                _ds.Tables[0].Columns["QTY_END"].ReadOnly = false;
                _ds.Tables[0].Columns["QTY"].ReadOnly = false;
                // A length-limited QTY, such as the empty-string column from combo option 0, is
                // widened so typed quantities fit.
                if (_ds.Tables[0].Columns["QTY"].MaxLength > 0)
                {
                    _ds.Tables[0].Columns["QTY"].MaxLength = 99999;
                }
                this.cDataGrid1.RefreshDBGrid(_ds);
            }
            #endregion
        }
        /// <summary>
        /// Filters on marks that contain the typed text, with single quotes doubled. An empty box
        /// lists all marks.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            string strWhere = "";
            if (!String.IsNullOrEmpty(txtPmark.Text))
            {
                strWhere = " AND (A.PRD_MARK LIKE '%" + txtPmark.Text.Replace("'", "''") + "%') ";
            }
            GetData(strWhere);
        }

        /// <summary>
        /// Runs after each grid refresh. It sets column widths, unlocks the four quantity column
        /// styles and narrows the tick column to 30.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CommonHelper.FormatColumnWidthForDG(this.cDataGrid1);

            //可點擊類型的
            CGridTextBoxColumn ckStyle1 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY_KC"];
            ckStyle1.ReadOnly = false;

            CGridTextBoxColumn ckStyle2 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY1_KC"];
            ckStyle2.ReadOnly = false;

            CGridTextBoxColumn ckStyle3 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY_END"];
            ckStyle3.ReadOnly = false;

            CGridTextBoxColumn ckStyle4 = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY"];
            ckStyle4.ReadOnly = false;

            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["ROW_CHK"].Width = 30;


        }

        /// <summary>
        /// Per-cell check: only QTY and the tick column stay editable, although AfterRefresh
        /// unlocks the other quantity styles too.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            //除了數量欄位,勾選行號,其他不允許編輯
            if (e.ColumnName != "QTY" && e.ColumnName != "ROW_CHK")
            {
                e.EnableCellValue = false;
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog. The caller gets `_dtReturn`, which is
        /// empty rather than null when nothing qualifies.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _dtReturn = RowSelect(this.cDataGrid1, this._ds, this.cDataGrid1.DataMember);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Re-queries with no extra filter, so any typed mark filter is dropped until Find is
        /// pressed again.
        /// </summary>
        private void chkQty_CheckedChanged(object sender, EventArgs e)
        {
            GetData("");
        }

        /// <summary>
        /// Same reload as the checkbox. It also runs on the first Load, when the index is set to 0.
        /// </summary>
        private void cobQty_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetData("");
        }
        //數據集DataTable
        private DataTable RowSelect(CDataGrid gridBody, PriratecDataSet gridSource, string gridTableName)
        {
            #region 
            // Walks the grid's bound view and collects the view positions of selected rows as a
            // comma-separated string, then copies those rows into a clone of the result schema.
            // With QTY values 2, 0, 5, 1 and rows 0 to 2 ticked, row 1 is skipped for its zero
            // QTY, giving "0,2" and two returned rows.
            DataTable dt = new DataTable();
            string selectedIndex = "";
            bool isSelected = false;
            // Going through the binding context gives the grid's own view, so positions match what
            // the user sees and IsSelected(i).
            DataView dv = ((CurrencyManager)this.BindingContext[gridBody.DataSource, gridBody.DataMember]).List as DataView;
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    //先排除數量為空或不大於零的,不帶出
                    if (CommonHelper.Convert2Decimal(dv[i]["QTY"]) <= 0)
                    {
                        continue;
                    }
                    isSelected = false;
                    if (this.cDataGrid1.MultiSelect)
                    {
                        isSelected = (dv[i]["ROW_CHK"].ToString() == "T");
                    }
                    else
                    {
                        isSelected = gridBody.IsSelected(i);
                    }

                    if (isSelected)
                    {
                        if (!String.IsNullOrEmpty(selectedIndex)) { selectedIndex += ","; }
                        selectedIndex += i.ToString();
                    }
                }

            }
            if (!String.IsNullOrEmpty(selectedIndex))
            {
                string[] selectedIndexArray = selectedIndex.Split(',');
                // Clone copies columns only, with no rows, so each picked row is added below.
                dt = this._ds.Tables[0].Clone();
                _selectRow = new DataRow[selectedIndexArray.Length];
                for (int i = 0; i < selectedIndexArray.Length; i++)
                {
                    DataRow dr = dt.NewRow();
                    // The Current row's DataView is the same view as `dv`, so the stored positions
                    // index it directly. ItemArray copies the values into the new row.
                    dr.ItemArray = ((DataRowView)this.BindingContext[gridBody.DataSource, gridBody.DataMember].Current).DataView[Convert.ToInt32(selectedIndexArray[i])].Row.ItemArray;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
            #endregion
        }

        /// <summary>
        /// Releases designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items' order must match GetData's index checks 0, 1 and 2. The checkbox starts
        /// checked, so zero-stock rows show at first. The grid's DataMember "PRDT1" matches the
        /// table name set in GetData.
        /// </summary>
        private void InitializeComponent()
        {
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtPmark = new Priratec.Windows.Forms.CTextBox();
            this.btnFind = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnEsc = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cobQty = new Priratec.Windows.Forms.CComboBox();
            this.chkQty = new Priratec.Windows.Forms.CCheckBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Location = new System.Drawing.Point(5, 7);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(61, 31);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "特征";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtPmark
            // 
            this.txtPmark.BorderColor = System.Drawing.Color.Empty;
            this.txtPmark.Enter2Tab = true;
            this.txtPmark.FormatNullText = true;
            this.txtPmark.Location = new System.Drawing.Point(70, 11);
            this.txtPmark.Name = "txtPmark";
            this.txtPmark.Size = new System.Drawing.Size(173, 22);
            this.txtPmark.TabIndex = 1;
            // 
            // btnFind
            // 
            this.btnFind.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFind.Location = new System.Drawing.Point(251, 9);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(85, 24);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "查询";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cLabel1);
            this.cPanel1.Controls.Add(this.btnFind);
            this.cPanel1.Controls.Add(this.txtPmark);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(726, 51);
            this.cPanel1.TabIndex = 3;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "PRDT1";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 51);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.PRDT1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(726, 390);
            this.cDataGrid1.StyleFields = "ROW_CHK=B";
            this.cDataGrid1.TabIndex = 4;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnEsc);
            this.cPanel2.Controls.Add(this.btnOk);
            this.cPanel2.Controls.Add(this.cobQty);
            this.cPanel2.Controls.Add(this.chkQty);
            this.cPanel2.Controls.Add(this.cLabel3);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 441);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(726, 81);
            this.cPanel2.TabIndex = 5;
            // 
            // btnEsc
            // 
            this.btnEsc.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEsc.Location = new System.Drawing.Point(607, 17);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(87, 50);
            this.btnEsc.TabIndex = 3;
            this.btnEsc.Text = "关闭";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(484, 17);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 50);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "选取";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cobQty
            // 
            this.cobQty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobQty.FormattingEnabled = true;
            this.cobQty.Items.AddRange(new object[] {
            "1.不取值",
            "2.取可用库存数量",
            "3.取单据数量"});
            this.cobQty.Location = new System.Drawing.Point(72, 41);
            this.cobQty.Name = "cobQty";
            this.cobQty.Size = new System.Drawing.Size(140, 24);
            this.cobQty.TabIndex = 2;
            this.cobQty.SelectedIndexChanged += new System.EventHandler(this.cobQty_SelectedIndexChanged);
            // 
            // chkQty
            // 
            this.chkQty.Checked = true;
            this.chkQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQty.Location = new System.Drawing.Point(15, 3);
            this.chkQty.Name = "chkQty";
            this.chkQty.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkQty.Size = new System.Drawing.Size(121, 32);
            this.chkQty.TabIndex = 1;
            this.chkQty.Text = "数量为零显示";
            this.chkQty.UseCompatibleTextRendering = true;
            this.chkQty.UseVisualStyleBackColor = true;
            this.chkQty.CheckedChanged += new System.EventHandler(this.chkQty_CheckedChanged);
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Location = new System.Drawing.Point(14, 41);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(117, 31);
            this.cLabel3.TabIndex = 0;
            this.cLabel3.Text = "数量取值";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // CMKCPMark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 522);
            this.Controls.Add(this.cDataGrid1);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CMKCPMark";
            this.Text = "CMKCPMark";
            this.Load += new System.EventHandler(this.CMKCPMark_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
