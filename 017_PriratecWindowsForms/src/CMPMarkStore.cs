/*
 * A selection dialog that lists stock rows per warehouse, product, mark and batch, and copies the
 * chosen row's WH, PRD_MARK and QTY into the current row of a caller's grid. The constructor that
 * takes a grid reads that grid's current row into the filter boxes. Load then runs the query
 * through InitData, which builds its SQL text in GetSql from those filters and the check boxes.
 * Search, either check box or F5 re-runs the query. OK, double-clicking a cell or F8 calls
 * SelectRow, which writes back to the caller's row and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Windows;
using Priratec.RemotingManagement.Data;
using Priratec;
using Priratec.Global;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class CMPMarkStore : CMForm, IDesDesign
    {
        /// <summary>
        /// 必需的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CDataGrid cdg;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lblWH;
        private CTextBox4Button txtWH;
        private CCheckBox ckWH;
        private CLabel lblPRD_NO;
        private CTextBox4Button txtPRD_NO;
        private CLabel lblPMARK;
        private CTextBox txtPMARK;
        private CButtonXP btnSure;
        private CButtonXP btnClose;
        private CCheckBox ckLowZero;
        private CButtonXP btnSearch;
        private CLabel cLabel1;
        private CComboBox cmbQtyType;
        /// <summary>
        /// The caller's grid whose current row receives the selection; the parameterless
        /// constructor leaves it as an empty grid.
        /// </summary>
        CDataGrid curCDG = new CDataGrid();

        public CMPMarkStore()
        {
            //
            // Windows Form 設計工具支援的必要項
            //
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run before InitFrmValue, because InitFrmValue writes into the
        /// filter text boxes it creates.
        /// </summary>
        public CMPMarkStore(CDataGrid pcdg)
        {
            InitializeComponent();
            curCDG = pcdg;
            this.FormRights = pcdg.FormRights;

            InitFrmValue();
        }
        /// <summary>
        /// The filters set by InitFrmValue are already in place here, so the first query is
        /// narrowed to the caller's product, warehouse and mark.
        /// </summary>
        private void CMPMarkStore_Load(object sender, EventArgs e)
        {

            InitRes();

            InitData();

            cmbQtyType.SelectedIndex = 2;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            SelectRow();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.InitData();
        }
        /// <summary>
        /// Only the QTY column stays editable; InitData clears ReadOnly on that column so the edit
        /// can be stored.
        /// </summary>
        private void cdg_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName != "QTY")
            {
                e.EnableCellValue = false;
            }
        }

        private void txtWH_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("WH_DETAIL").FormatString("NAME", e);
        }

        private void txtPRD_NO_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("PRDT").FormatString("NAME", e);
        }

        /// <summary>
        /// Runs after each grid refresh and hooks a double-click on every column editor to
        /// SelectRow; the cast assumes each column style is a CGridTextBoxColumn.
        /// </summary>
        private void cdg_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBoxColumn ctbc;
            foreach (DataGridColumnStyle dcs in this.cdg.DBGridTableStyle.GridColumnStyles)
            {
                ctbc = dcs as CGridTextBoxColumn;
                ctbc.Editor.DoubleClick += new EventHandler(Editor_DoubleClick);
            }
        }

        void Editor_DoubleClick(object sender, EventArgs e)
        {
            SelectRow();
        }

        private void ckLowZero_CheckedChanged(object sender, EventArgs e)
        {
            InitData();
        }

        private void ckWH_CheckedChanged(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Choosing index 1 copies the warehouse quantity into QTY for the current grid row only;
        /// for example, a QTY_WH of 5 makes QTY 5 in place of the default 1.
        /// </summary>
        private void cmbQtyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cmbQtyType.SelectedIndex==1 && this.BindingContext[this.cdg.DataSource, this.cdg.DataMember].Count > 0)
            {
                DataRowView drv = (DataRowView)this.BindingContext[this.cdg.DataSource, this.cdg.DataMember].Current;
                if (drv["QTY"] != null)
                    drv["QTY"] =drv["QTY_WH"];
                else
                    drv["QTY"] = 1;
            }
        }

        #region -- InitRes 载入资源档 --

        /// <summary>
        /// 载入资源档
        /// </summary>
        private void InitRes()
        {
        }
        #endregion

        /// <summary>
        /// Position is -1 when the grid has no rows. DialogResult is set to OK in either case,
        /// which closes the dialog when it is shown modally.
        /// </summary>
        private void SelectRow()
        {
            int index = -1;
            index = this.BindingContext[this.cdg.DataSource, this.cdg.DataMember].Position;

            if (index != -1)
            {
                this.cdg.Select(index);

                DataRowView dr_dst = (DataRowView)this.BindingContext[this.curCDG.DataSource, this.curCDG.DataMember].Current;
                DataRowView dr_src = (DataRowView)this.BindingContext[this.cdg.DataSource, this.cdg.DataMember].Current;

                if (dr_dst["WH"] != null)
                    dr_dst["WH"] = dr_src["WH"];
                if (dr_dst["PRD_MARK"] != null)
                    dr_dst["PRD_MARK"] = dr_src["PRD_MARK"];
                if (dr_dst["QTY"] != null)
                    dr_dst["QTY"] = dr_src["QTY"];

                ((CurrencyManager)this.BindingContext[this.curCDG.DataSource, this.curCDG.DataMember]).Refresh();
            }
            this.DialogResult=DialogResult.OK;
        }

        /// <summary>
        /// Moving the caller's currency manager to CurrentRowIndex first makes Current the row the
        /// user has highlighted.
        /// </summary>
        private void InitFrmValue()
        {
            this.BindingContext[this.curCDG.DataSource, this.curCDG.DataMember].Position = this.curCDG.CurrentRowIndex;
            DataRowView drv = (DataRowView)this.BindingContext[this.curCDG.DataSource, this.curCDG.DataMember].Current;
            if (drv["PRD_NO"] != null)
                this.txtPRD_NO.Text = drv["PRD_NO"].ToString();
            if (drv["WH"] != null)
                this.txtWH.Text = drv["WH"].ToString();
            if (drv["PRD_MARK"] != null)
                this.txtPMARK.Text = drv["PRD_MARK"].ToString();
        }

        /// <summary>
        /// The query goes to the server as custom SQL. TBL_NAME must match the grid's DataMember
        /// "PRDT1" so that RefreshDBGrid binds the returned table.
        /// </summary>
        private void InitData()
        {
            PriratecDataSet sds;

            string strsql = GetSql();
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras["GET_CUSTOM_SQL"] = "T";
            paras["SQL_STR"] = strsql;
            paras["TBL_NAME"] = "PRDT1";

            sds = CDataSetDataManager.GetDataSet("MTNMa.rem", paras);
            if (sds != null)
                sds.Tables[0].Columns["QTY"].ReadOnly = false;

            this.cdg.RefreshDBGrid(sds);
            this.cdg.AllowDelete(false);
            this.cdg.AllowNew(false);
        }

        /// <summary>
        /// 取得SQL

        /// </summary>
        /// <returns></returns>
        public string GetSql()
        {
            string strsql = string.Empty;

            // Rows from PRDT1 get an empty BAT_NO, and BAT_REC1 rows take QTY as QTY_IN minus
            // QTY_OUT. QTY is a constant 1 that the user edits. QTY_WH_KY treats nulls as 0: QTY
            // 10, QTY_ON_WAY 3 and QTY_ON_ODR 4, with the rest null, gives 9. WHERE 1=1 lets each
            // filter start with AND, and {0} receives them.
            strsql=@"SELECT P1.PRD_NO,P.NAME PRD_NAME,P1.WH,W.NAME WH_NAME,P1.BAT_NO,B.NAME BAT_NAME,P1.PRD_MARK, 
                    ISNULL(P1.QTY,0) AS QTY_WH,
                    1 AS QTY,
                    (ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)+ISNULL(P1.QTY_ON_PRC,0)+ISNULL(P1.QTY_ON_WAY,0)-ISNULL(P1.QTY_LRN,0)-ISNULL(P1.QTY_ON_RSV,0)-ISNULL(P1.QTY_ON_ODR,0))  AS QTY_WH_KY,
                    (ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)-ISNULL(P1.QTY_LRN,0))  AS QTY_WH_XY
                    FROM 
                    (SELECT PRD_NO,PRD_MARK,WH,QTY,QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,
                    QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,QTY_Q2_YL,QTY_Q3,QTY_SQC,
                    QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,'' AS BAT_NO FROM PRDT1 
                    UNION ALL 
                    SELECT PRD_NO,PRD_MARK,WH,(ISNULL(QTY_IN,0) - ISNULL(QTY_OUT,0)) AS QTY,
                    QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,
                    QTY_Q2_YL,QTY_Q3,QTY_SQC,QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,BAT_NO FROM BAT_REC1
                    ) P1
                    LEFT JOIN PRDT P WITH(NOLOCK) ON P1.PRD_NO=P.PRD_NO
                    LEFT JOIN MY_WH W ON P1.WH=W.WH
                    LEFT JOIN BAT_NO B ON P1.BAT_NO=B.BAT_NO WHERE 1=1 {0} ORDER BY P1.WH,P1.PRD_NO,P1.PRD_MARK,P1.BAT_NO";
            string condition = string.Empty;

            #region 检查条件
            if (!string.IsNullOrEmpty(txtWH.Text))
            {
                // Single quotes are doubled to keep the value inside its SQL literal. The opening
                // parenthesis is closed below, so the optional OR clause stays bound to this
                // warehouse test.
                condition = condition + " AND (P1.WH='" + this.txtWH.Text.Replace("'", "''") + "'";
                if (this.ckWH.Checked)
                {
                    // With ckWH checked, "A1" yields " AND (P1.WH='A1' OR P1.WH IN (SELECT WH FROM
                    // dbo.fn_GetWhTree('A1')))".
                    condition = condition + " OR P1.WH IN (SELECT WH FROM dbo.fn_GetWhTree('" + this.txtWH.Text.Replace("'", "''") + "'))";
                }
                condition += ")";
            }
            if (!string.IsNullOrEmpty(this.txtPMARK.Text))
            {
                condition = condition + " AND P1.PRD_MARK='" + this.txtPMARK.Text.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(this.txtPRD_NO.Text))
            {
                condition = condition + " AND P1.PRD_NO='" + this.txtPRD_NO.Text.Replace("'", "''") + "'";
            }
            // Unless ckLowZero is checked, only rows whose QTY is above zero are listed.
            if (!this.ckLowZero.Checked)
            {
                condition += " AND P1.QTY>0";
            }
            #endregion

            strsql = string.Format(strsql, condition);
            return strsql;
        }

        #region -- CustomDesignView 开窗客製修改DesContainer方法 --

        /// <summary>
        /// 客製修改DesContainer的方法，自DesDesigner進入
        /// </summary>
        /// <param name="desContainer"></param>
        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }
        #endregion

        #region ========== IDesDesign Members ==========

        /// <summary>
        /// 回傳目前的DataGrid
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control GetContainer()
        {
            // Hands the result grid to the design tooling.
            return this.cdg;
        }

        /// <summary>
        /// 取得此Datagrid對應的DesView內容
        /// </summary>
        /// <returns>傳回DesContainer</returns>
        public DesContainerControl GetDesignView()
        {
            return DesManagement.ConvertFromDataGrid(this.cdg);
        }
        #endregion

        #region -- 键盘按键处理 --

        /// <summary>
        /// F5 re-queries, F8 confirms and Escape closes. The base method still runs afterwards, so
        /// the key also gets its default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (!this.DesignMode)
            {
                if (keyData == Keys.F5)  // refresh
                {
                    this.InitData();
                }
                else if (keyData == Keys.F8)//决定
                {
                    this.SelectRow();
                }
                else if (keyData == Keys.Escape)  // exit
                {
                    this.Close();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region -- 资源回收 --

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region -- 以下为自动产生的程序代码 --
        /// <summary>
        /// The grid's DisplayFields follow the columns of GetSql's SELECT list. cmbQtyType is
        /// filled with three entries from resources, and Load selects the third.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPMarkStore));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblWH = new Priratec.Windows.Forms.CLabel();
            this.txtWH = new Priratec.Windows.Forms.CTextBox4Button();
            this.ckWH = new Priratec.Windows.Forms.CCheckBox();
            this.lblPRD_NO = new Priratec.Windows.Forms.CLabel();
            this.txtPRD_NO = new Priratec.Windows.Forms.CTextBox4Button();
            this.lblPMARK = new Priratec.Windows.Forms.CLabel();
            this.txtPMARK = new Priratec.Windows.Forms.CTextBox();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cdg = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cmbQtyType = new Priratec.Windows.Forms.CComboBox();
            this.ckLowZero = new Priratec.Windows.Forms.CCheckBox();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnSure = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cdg)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblWH, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtWH, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ckWH, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPRD_NO, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPRD_NO, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPMARK, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPMARK, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSearch, 6, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblWH
            // 
            resources.ApplyResources(this.lblWH, "lblWH");
            this.lblWH.BorderColor = System.Drawing.Color.Empty;
            this.lblWH.Name = "lblWH";
            this.lblWH.UseCompatibleTextRendering = true;
            // 
            // txtWH
            // 
            this.txtWH.BackColor = System.Drawing.SystemColors.Window;
            this.txtWH.BilNo = null;
            this.txtWH.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.Default;
            this.txtWH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWH.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWH.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtWH.ConditionType = Priratec.Windows.Forms.EConditionType.Default;
            this.txtWH.CustomLocalDataJoin = null;
            this.txtWH.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWH, "txtWH");
            this.txtWH.Name = "txtWH";
            this.txtWH.QueryWinID = "WH1";
            this.txtWH.SearchCaseSensitive = false;
            this.txtWH.TabStop = false;
            this.txtWH.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWH_FormatString);
            // 
            // ckWH
            // 
            resources.ApplyResources(this.ckWH, "ckWH");
            this.ckWH.Name = "ckWH";
            this.ckWH.UseCompatibleTextRendering = true;
            this.ckWH.UseVisualStyleBackColor = true;
            this.ckWH.CheckedChanged += new System.EventHandler(this.ckWH_CheckedChanged);
            // 
            // lblPRD_NO
            // 
            resources.ApplyResources(this.lblPRD_NO, "lblPRD_NO");
            this.lblPRD_NO.BorderColor = System.Drawing.Color.Empty;
            this.lblPRD_NO.Name = "lblPRD_NO";
            this.lblPRD_NO.UseCompatibleTextRendering = true;
            // 
            // txtPRD_NO
            // 
            this.txtPRD_NO.BackColor = System.Drawing.SystemColors.Window;
            this.txtPRD_NO.BilNo = null;
            this.txtPRD_NO.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.Default;
            this.txtPRD_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPRD_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPRD_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPRD_NO.ConditionType = Priratec.Windows.Forms.EConditionType.Default;
            this.txtPRD_NO.CustomLocalDataJoin = null;
            this.txtPRD_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPRD_NO, "txtPRD_NO");
            this.txtPRD_NO.Name = "txtPRD_NO";
            this.txtPRD_NO.QueryWinID = "PRDT2";
            this.txtPRD_NO.SearchCaseSensitive = false;
            this.txtPRD_NO.TabStop = false;
            this.txtPRD_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtPRD_NO_FormatString);
            // 
            // lblPMARK
            // 
            resources.ApplyResources(this.lblPMARK, "lblPMARK");
            this.lblPMARK.BorderColor = System.Drawing.Color.Empty;
            this.lblPMARK.Name = "lblPMARK";
            this.lblPMARK.UseCompatibleTextRendering = true;
            // 
            // txtPMARK
            // 
            resources.ApplyResources(this.txtPMARK, "txtPMARK");
            this.txtPMARK.BorderColor = System.Drawing.Color.Empty;
            this.txtPMARK.Enter2Tab = true;
            this.txtPMARK.FormatNullText = true;
            this.txtPMARK.Name = "txtPMARK";
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cdg);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cdg
            // 
            this.cdg.AllowNavigation = false;
            this.cdg.AllowSorting = false;
            this.cdg.AutoFillWidth = false;
            this.cdg.BackgroundColor = System.Drawing.Color.White;
            this.cdg.CaptionVisible = false;
            this.cdg.DataMember = "PRDT1";
            this.cdg.DBGridTableStyle = null;
            this.cdg.DisableGetColumnStylesInfo = false;
            this.cdg.DisplayFields = "PRD_NO\nPRD_NAME\nWH\nWH_NAME\nBAT_NO\nBAT_NAME\nPRD_MARK\nQTY_WH\nQTY\nQTY_WH_KY\nQTY_WH_X" +
                "Y";
            resources.ApplyResources(this.cdg, "cdg");
            this.cdg.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cdg.InCellAutoComplete = false;
            this.cdg.InitWidth = true;
            this.cdg.Name = "cdg";
            this.cdg.ResourceID = "PRDT1";
            this.cdg.RowHeaderWidth = 44;
            this.cdg.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cdg_EnableRow);
            this.cdg.AfterRefresh += new System.EventHandler(this.cdg_AfterRefresh);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cLabel1);
            this.cPanel3.Controls.Add(this.cmbQtyType);
            this.cPanel3.Controls.Add(this.ckLowZero);
            this.cPanel3.Controls.Add(this.btnClose);
            this.cPanel3.Controls.Add(this.btnSure);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cmbQtyType
            // 
            this.cmbQtyType.FormattingEnabled = true;
            this.cmbQtyType.Items.AddRange(new object[] {
            resources.GetString("cmbQtyType.Items"),
            resources.GetString("cmbQtyType.Items1"),
            resources.GetString("cmbQtyType.Items2")});
            resources.ApplyResources(this.cmbQtyType, "cmbQtyType");
            this.cmbQtyType.Name = "cmbQtyType";
            this.cmbQtyType.SelectedIndexChanged += new System.EventHandler(this.cmbQtyType_SelectedIndexChanged);
            // 
            // ckLowZero
            // 
            resources.ApplyResources(this.ckLowZero, "ckLowZero");
            this.ckLowZero.Name = "ckLowZero";
            this.ckLowZero.UseCompatibleTextRendering = true;
            this.ckLowZero.UseVisualStyleBackColor = true;
            this.ckLowZero.CheckedChanged += new System.EventHandler(this.ckLowZero_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSure
            // 
            this.btnSure.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSure.BtnStyle = Priratec.Windows.Forms.XPStyle.System;
            resources.ApplyResources(this.btnSure, "btnSure");
            this.btnSure.Name = "btnSure";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // CMPMarkStore
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMPMarkStore";
            this.Load += new System.EventHandler(this.CMPMarkStore_Load);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cdg)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
