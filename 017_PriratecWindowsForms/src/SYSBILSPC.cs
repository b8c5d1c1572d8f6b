/*
 * Keeps the BIL_SPC sub-category rows for one BIL_ID/SPC_ID pair at a time, chosen by the index of
 * ccbType and, for index 3 only, by txtFpType. The selection-changed handler turns that index into
 * cdbkey1.SQLWhere and reloads, and CmdRefresh stamps the same pair as column defaults so new grid
 * rows land in the filtered set. Load maps the caller's QW_BilId, or failing that QW_PGM, to an
 * index. After a save or delete the local BIL_SPC cache is reloaded. The two index switches must
 * stay in step: an index whose filter and defaults differ would create rows the grid then hides.
 */
using Priratec.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class SYSBILSPC : CUserControl, Priratec.Design.IDesDesign
    {
        /// <summary>
        /// Document code supplied by the caller before the control loads; a non-empty value
        /// switches on quiet loading and the close button in OnInitialize, and Load uses it to pick
        /// the starting category.
        /// </summary>
        public string QW_BilId;

        /// <summary>
        /// Consulted only when QW_BilId matches none of the codes listed in Load.
        /// </summary>
        public string QW_PGM;

        private System.ComponentModel.IContainer components;
        private CPanel pnlFill;
        private CPanel pnlHead;
        private CDBKEY cdbkey1;
        private CLabel clabType;
        private CComboBox ccbType;
        private CDataGrid girdBody;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CComboBox txtFpType;
        private CLabel cLabel1;

        public SYSBILSPC()
        {
            PGM_Module = LicenseModule.None;
            InitializeComponent();
        }

        #region 事件处理

        private void cdbkey1_CmdBeforeSave(object sender, CKeyEventArgs e)
        {
        }

        /// <summary>
        /// Sets the default BIL_ID and SPC_ID for rows added to BIL_SPC, mirroring the SQLWhere
        /// pair in ccbType_SelectedIndexChanged case for case. Indexes 2, 7 and 10 all share MO/IB.
        /// With no selection the index is -1, no case matches and the previous defaults stay.
        /// </summary>
        private void cdbkey1_CmdRefresh(object sender, System.EventArgs e)
        {
            switch (ccbType.SelectedIndex.ToString())
            {
                case "0":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "PC";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "IB";
                    break;
                case "1":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "SA";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "OB";
                    break;
                case "2":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "MO";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "IB";
                    break;
                case "3":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "FP";
                    // Any txtFpType index other than 0, including -1, gives SA, matching the
                    // filter rule for index 3.
                    if (txtFpType.SelectedIndex != 0)
                        cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "SA";
                    else
                        cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "PC";
                    break;
                case "4":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "QA";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "QA";
                    break;

                case "5":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "KT";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "TS";
                    break;
                case "6":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "BX";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "BX";
                    break;
                case "7":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "MO";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "IB";
                    break;
                case "8":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "TZ";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "TZ";
                    break;
                case "9":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "19";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "19";
                    break;
                case "10":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "MO";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "IB";
                    break;
                case "11":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "PI";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "PI";
                    break;
                case "12":
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["BIL_ID"].DefaultValue = "FN";
                    cdbkey1.EditDataSet.Tables["BIL_SPC"].Columns["SPC_ID"].DefaultValue = "01";
                    break;
            }
        }

        private void cdbkey1_BeforeDataBind(object sender, CKeyEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the local cache only when the edit set holds no errors; see ReloadLocalData.
        /// </summary>
        private void cdbkey1_CmdAfterSave(object sender, CKeyEventArgs e)
        {
            this.ReloadLocalData();
        }

        private void cdbkey1_CmdAfterDel(object sender, EventArgs e)
        {
            this.ReloadLocalData();
        }

        /// <summary>
        /// 删除前校验
        /// 加入不能删除生产指令收货单的判断
        /// </summary>
        private void cdbkey1_CmdBeforeDel(object sender, EventArgs e)
        {
            // Only index 10 is checked; the row tested is the one current in the grid's binding,
            // not every selected row.
            string type = this.ccbType.SelectedIndex.ToString();
            switch (type)
            {
                    //生产指令收货单
                case "10":
                    DataRowView rowView = (DataRowView)this.BindingContext[((Priratec.Windows.Forms.CDBKEY)this.cdbkey1).EditDataSet, girdBody.DataMember].Current;
                    switch (rowView["SPC_NO"].ToString())
                    {
                        case "MF"://完工入库
                        case "SP"://样品领用
                        case "ZF"://自制件
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.BIL_SPC.CANNOTDEL"]);
                            // After the message, CanSave is cleared so cdbkey1 is told not to
                            // proceed with this deletion.
                            this.cdbkey1.CanSave = false;
                            break;
                    }
                    break;
            }
        }

        private void ccbType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both FP controls are hidden first and only case 3 shows them again, so they never
            // stay visible after switching away.
            this.txtFpType.Visible = this.cLabel1.Visible = false;
            switch (this.ccbType.SelectedIndex.ToString())
            {
                case "0":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='PC' AND SPC_ID='IB'";
                    break;
                case "1":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='SA' AND SPC_ID='OB'";
                    break;
                case "2":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='MO' AND SPC_ID='IB'";
                    break;
                case "3":
                    this.txtFpType.Visible = this.cLabel1.Visible = true;
                    // Example: index 3 with txtFpType at 0 filters FP/PC; at 1, or with nothing
                    // chosen (-1), it filters FP/SA.
                    if (this.txtFpType.SelectedIndex == 0)
                        this.cdbkey1.SQLWhere = " AND BIL_ID='FP' AND SPC_ID='PC'";
                    else
                        this.cdbkey1.SQLWhere = " AND BIL_ID='FP' AND SPC_ID='SA'";
                    break;
                case "4":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='QA' AND SPC_ID='QA'";
                    break;
                case "5":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='KT' AND SPC_ID='TS'";
                    break;
                case "6":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='BX' AND SPC_ID='BX'";
                    break;
                case "7":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='MO' AND SPC_ID='IB'";
                    break;
                case "8":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='TZ' AND SPC_ID='TZ'";
                    break;
                case "9":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='19' AND SPC_ID='19'";
                    break;
                case "10":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='MO' AND SPC_ID='IB'";
                    break;
                case "11":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='PI' AND SPC_ID='PI'";
                    break;
                case "12":
                    this.cdbkey1.SQLWhere = " AND BIL_ID='FN' AND SPC_ID='01'";
                    break;
            }
            // A null sender means the call came from Load, which only needs SQLWhere set. A real
            // sender can be ccbType or txtFpType, since both raise this handler, and it reloads
            // with cdbkey1's stored parameters.
            if (sender != null)
            {
                this.cdbkey1.LoadData((Dictionary<string, object>)cdbkey1.Parameter);
            }
        }
        #endregion
        #region 重载事件处理

        /// <summary>
        /// The quiet-load and close settings are made before base.OnInitialize, so they are in
        /// place for whatever the base initialization does.
        /// </summary>
        protected override void OnInitialize(EventArgs e)
        {
            if (!string.IsNullOrEmpty(QW_BilId))
            {
                this.cdbkey1.LoadQuiet = true;
                this.cdbkey1.CloseVisible = true;
            }
            base.OnInitialize(e);
        }

        /// <summary>
        /// Setting SelectedIndex here raises SelectedIndexChanged with the combo as sender, so each
        /// change that really moves an index loads data. Example for FP: ccbType moves to 3 while
        /// txtFpType is still -1, giving an FP/SA load, then txtFpType moving to 0 gives FP/PC.
        /// </summary>
        private void SYSBILSPC_Load(object sender, System.EventArgs e)
        {
            switch (this.QW_BilId)
            {
                case "PC":
                case "PB":
                case "PO":
                case "PR":
                case "SQ":
                    this.ccbType.SelectedIndex = 0;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "SA":
                case "SB":
                case "SD":
                case "SO":
                case "YC":
                case "YI":
                case "YH":
                case "YN":
                case "YX":
                case "CK":
                case "FH":
                case "KB":
                case "QB":
                case "SR":
                case "ER":
                    this.ccbType.SelectedIndex = 1;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "IO":
                case "IB":
                case "IC":
                case "IZ":
                case "IM":
                case "IJ":
                case "RV":
                case "MA":
                case "OT":
                case "OI":
                case "XH":
                case "XF":
                case "99":
                    this.ccbType.SelectedIndex = 2;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "FP":
                    this.ccbType.SelectedIndex = 3;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "MO":
                    this.ccbType.SelectedIndex = 7;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "TZ":
                    this.ccbType.SelectedIndex = 8;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "BX":
                    this.ccbType.SelectedIndex = 6;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "19":
                case "C7":
                case "C8":
                    this.ccbType.SelectedIndex = 9;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "V4":
                case "V2":
                    this.ccbType.SelectedIndex = 10;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                case "RT":
                case "PT":
                case "DR":
                case "DP":
                    this.ccbType.SelectedIndex = 6;
                    this.txtFpType.SelectedIndex = 0;
                    break;
                default:
                    // Without a recognised code, these program names select index 6, and MRPBM
                    // moves on to 12. Any other program falls back to index 0.
                    if (this.QW_PGM == "MONIRPBAT1" || this.QW_PGM == "MONIRPBAT2" || this.QW_PGM == "MRPBM")
                    {
                        this.ccbType.SelectedIndex = 6;
                        this.txtFpType.SelectedIndex = 0;
                        if (this.QW_PGM == "MRPBM") this.ccbType.SelectedIndex = 12;
                    }
                    else
                    {
                        this.ccbType.SelectedIndex = 0;
                        this.txtFpType.SelectedIndex = 0;
                    }
                    break;
            }
            // The closing call with null sender rebuilds SQLWhere from the final pair of indexes
            // without a further load.
            ccbType_SelectedIndexChanged(null, null);

        }
        /// <summary>
        /// 刷新后修改columns属性
        /// </summary>
        private void girdBody_AfterRefresh(object sender, EventArgs e)
        {
            // Column settings are reapplied after every refresh. SPC_NO accepts 4 characters under
            // index 3 and 2 characters under every other index.
            CGridTextBoxColumn cNo = (CGridTextBoxColumn)this.girdBody.DBGridTableStyle.GridColumnStyles["SPC_NO"];
            if (this.ccbType.SelectedIndex.ToString() == "3")
                cNo.MaxLength = 4;
            else
                cNo.MaxLength = 2;
            // Hooks the per-cell edit rule below to the SPC_NO column.
            cNo.EnableCell += new GridEnableEventHandler(NO_EnableCell);

            CGridTextBoxColumn cName = (CGridTextBoxColumn)this.girdBody.DBGridTableStyle.GridColumnStyles["NAME"];

            cNo.Width = 150;
            cName.Width = 200;

        }
        /// <summary>
        /// 栏位编辑性
        /// </summary>
        private void NO_EnableCell(object sender, GridEnableEventArgs e)
        {
            // SPC_NO is editable only on rows not yet saved (Added, or Detached while being
            // entered); rows loaded from the database keep their code read-only and only NAME can
            // change.
            if (e.CurrentRowView.Row.RowState == DataRowState.Added
                || e.CurrentRowView.Row.RowState == DataRowState.Detached)
            {
                e.EnableCellValue = true;
            }
            else
            {
                e.EnableCellValue = false;
            }
        }
        #endregion
        #region 根据特定条件刷新本地数据
        /// <summary>
        /// Skips the reload when the edit set still has errors, so a failed save does not refresh
        /// the cache.
        /// </summary>
        private void ReloadLocalData()
        {
            if (!this.cdbkey1.EditDataSet.HasErrors)
            {
                new DataAssistant().LocalDataAssistant("BIL_SPC").Reload();
            }
        }
        #endregion

        #region 实现IDesDesign
        /// <summary>
        /// IDesDesign members: the designer works on this control itself as its container.
        /// </summary>
        public Control GetContainer()
        {
            return this;
        }

        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            // cdbkey1 is initialised before conversion so the design view is built from a ready
            // data key.
            this.cdbkey1.QuickInit();
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }

        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer,
            Priratec.Design.EActionStatus actionStatus)
        {

        }
        #endregion

        /// <summary>
        /// Assumes the control's direct parent is a Form; the cast fails if it is hosted inside
        /// another container.
        /// </summary>
        private void cdbkey1_CmdClose(object sender, EventArgs e)
        {
            ((Form)this.Parent).Close();
        }

        /// <summary>
        /// Releases designer components, then lets the base control dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer layout: the grid shows SPC_NO and NAME and hides BIL_ID and SPC_ID, which come
        /// from the column defaults. cdbkey1 does not save automatically, and txtFpType shares the
        /// ccbType change handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SYSBILSPC));
            this.pnlFill = new CPanel();
            this.girdBody = new CDataGrid();
            this.cdbkey1 = new CDBKEY();
            this.pnlHead = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ccbType = new CComboBox();
            this.clabType = new CLabel();
            this.txtFpType = new CComboBox();
            this.cLabel1 = new CLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.pnlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.girdBody)).BeginInit();
            this.pnlHead.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlFill.Controls.Add(this.girdBody);
            this.pnlFill.Controls.Add(this.cdbkey1);
            this.pnlFill.Controls.Add(this.pnlHead);
            resources.ApplyResources(this.pnlFill, "pnlFill");
            this.pnlFill.Name = "pnlFill";
            // 
            // girdBody
            // 
            this.girdBody.AllowNavigation = false;
            this.girdBody.AllowSorting = false;
            this.girdBody.AutoFillWidth = false;
            this.girdBody.BackgroundColor = System.Drawing.Color.White;
            this.girdBody.CaptionVisible = false;
            this.girdBody.DataMember = "BIL_SPC";
            this.girdBody.DBGridTableStyle = null;
            this.girdBody.DisableGetColumnStylesInfo = false;
            this.girdBody.DisplayFields = "SPC_NO\nNAME";
            resources.ApplyResources(this.girdBody, "girdBody");
            this.girdBody.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.girdBody.HideFields = "BIL_ID\nSPC_ID";
            this.girdBody.InCellAutoComplete = false;
            this.girdBody.InitWidth = true;
            this.girdBody.Name = "girdBody";
            this.girdBody.ResourceID = "SYS.SYSBIL_SPC";
            this.girdBody.RowHeaderWidth = 44;
            this.girdBody.AfterRefresh += new System.EventHandler(this.girdBody_AfterRefresh);
            // 
            // cdbkey1
            // 
            this.cdbkey1.AutoSave = false;
            this.cdbkey1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cdbkey1.DataMember = "BIL_SPC";
            this.cdbkey1.DiableKeyItm = false;
            this.cdbkey1.DisableAutoNewRow = false;
            resources.ApplyResources(this.cdbkey1, "cdbkey1");
            this.cdbkey1.FindVisible = false;
            this.cdbkey1.HelpVisible = true;
            this.cdbkey1.LicModule = 0;
            this.cdbkey1.LoadQuiet = false;
            this.cdbkey1.Name = "cdbkey1";
            this.cdbkey1.ObjectUri = "SysBilSpc.rem";
            this.cdbkey1.Pgm = "SYSBIL_SPC";
            this.cdbkey1.PrintVisible = false;
            this.cdbkey1.PropertyVisible = false;
            this.cdbkey1.RowsPerPage = 20;
            this.cdbkey1.ShowPagingBar = false;
            this.cdbkey1.SQLOrderBy = "";
            this.cdbkey1.SQLWhere = "";
            this.cdbkey1.CmdRefresh += new System.EventHandler(this.cdbkey1_CmdRefresh);
            this.cdbkey1.CmdBeforeDel += new System.EventHandler(this.cdbkey1_CmdBeforeDel);
            this.cdbkey1.CmdAfterDel += new System.EventHandler(this.cdbkey1_CmdAfterDel);
            this.cdbkey1.CmdBeforeSave += new CKeyEventHandler(this.cdbkey1_CmdBeforeSave);
            this.cdbkey1.CmdAfterSave += new CKeyEventHandler(this.cdbkey1_CmdAfterSave);
            this.cdbkey1.CmdClose += new System.EventHandler(this.cdbkey1_CmdClose);
            this.cdbkey1.BeforeDataBind += new CKeyEventHandler(this.cdbkey1_BeforeDataBind);
            // 
            // pnlHead
            // 
            this.pnlHead.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pnlHead.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlHead, "pnlHead");
            this.pnlHead.Name = "pnlHead";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ccbType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.clabType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtFpType, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ccbType
            // 
            this.ccbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbType.FormattingEnabled = true;
            this.ccbType.Items.AddRange(new object[] {
            resources.GetString("ccbType.Items"),
            resources.GetString("ccbType.Items1"),
            resources.GetString("ccbType.Items2"),
            resources.GetString("ccbType.Items3"),
            resources.GetString("ccbType.Items4"),
            resources.GetString("ccbType.Items5"),
            resources.GetString("ccbType.Items6"),
            resources.GetString("ccbType.Items7"),
            resources.GetString("ccbType.Items8"),
            resources.GetString("ccbType.Items9"),
            resources.GetString("ccbType.Items10"),
            resources.GetString("ccbType.Items11"),
            resources.GetString("ccbType.Items12")});
            resources.ApplyResources(this.ccbType, "ccbType");
            this.ccbType.Name = "ccbType";
            this.ccbType.SelectedIndexChanged += new System.EventHandler(this.ccbType_SelectedIndexChanged);
            // 
            // clabType
            // 
            resources.ApplyResources(this.clabType, "clabType");
            this.clabType.BorderColor = System.Drawing.Color.Empty;
            this.clabType.Name = "clabType";
            this.clabType.UseCompatibleTextRendering = true;
            // 
            // txtFpType
            // 
            this.txtFpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtFpType.FormattingEnabled = true;
            this.txtFpType.Items.AddRange(new object[] {
            resources.GetString("txtFpType.Items"),
            resources.GetString("txtFpType.Items1")});
            resources.ApplyResources(this.txtFpType, "txtFpType");
            this.txtFpType.Name = "txtFpType";
            this.txtFpType.SelectedIndexChanged += new System.EventHandler(this.ccbType_SelectedIndexChanged);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // SYSBILSPC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlFill);
            this.Name = "SYSBILSPC";
            this.RefreshLocalDataID = "BIL_SPC";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.SYSBILSPC_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.pnlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.girdBody)).EndInit();
            this.pnlHead.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
