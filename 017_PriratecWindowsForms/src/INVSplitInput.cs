/*
 * Lets a user split one bill detail row (BillDR) into several rows, each with its own warehouse,
 * storage location, batch, unit, quantity and optional price, discount, date, remark and mark
 * fields. The caller sets the Bill* field-name strings and BillDR before showing the form. On
 * Load, BindingData builds the working dataset EditDS from those names, seeds it with a copy of
 * BillDR, and SetDefaultRows may add one zero-quantity row per stocked warehouse. While the user
 * edits, the grid handlers, txtSplitCount_Leave and the batch dialog add, trim or fill rows, and
 * SumQty keeps txtTotalQty at the base-unit total. On confirm, btnEnter_Click checks that total
 * against the opening total in txtHideQty, writes the first non-zero row back into BillDR, appends
 * the others to BillDR's table with new ITM numbers and lists all their ITM values in SplitItmStr.
 */
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Results reach the caller only through BillDR, its table and SplitItmStr. DialogResult
    /// becomes OK only after btnEnter_Click has written every row.
    /// </summary>
    public class INVSplitInput : CMForm
    {
        /// <summary>
        /// Working dataset that each BindingData call creates anew. Its table named BodyTableName
        /// is the grid's data source and holds the split rows being edited, apart from BillDR's
        /// table until the user confirms.
        /// </summary>
        private PriratecDataSet EditDS;

        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CDataGrid cDataGrid1;
        private CLabel cLabel2;
        private CTextBox txtPrdNo;
        private CLabel cLabel1;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CPanel cPanel4;
        private CLabel cLabel7;
        /// <summary>
        /// Holds BillDR's quantity in the bill's own unit, formatted with POI_QTY digits.
        /// SplitInput_PositionChanged takes the remainder for new rows from it.
        /// </summary>
        private CTextBox txtQty;
        private CTextBox txtPrdName;
        private CTextBox txtUnit;
        /// <summary>
        /// Both shows and sets the row count: SumQty and SplitInput_RowChanged write the current
        /// count into it, and txtSplitCount_Leave resizes the table to a typed count.
        /// </summary>
        private CTextBox txtSplitCount;
        private CTextBox txtPrdMark;
        /// <summary>
        /// Base-unit total of all rows, recomputed by SumQty.
        /// </summary>
        private CTextBox txtTotalQty;
        private CButtonXP btnCancel;
        /// <summary>
        /// Shows the name of the bill's unit (UT, PK2_UT or PK3_UT by unit code).
        /// </summary>
        private CLabel lblUnitName;
        /// <summary>
        /// Shows the product's base unit name next to the base-unit total.
        /// </summary>
        private CLabel lblUnit;
        /// <summary>
        /// Read-only copy of the opening base-unit total, set once in Load. btnEnter_Click compares
        /// the edited total against it.
        /// </summary>
        private CTextBox txtHideQty;
        private System.ComponentModel.Container components;
        /// <summary>
        /// LOCAL标签节点
        /// </summary>
        public string BodyTableName = "";

        /// <summary>
        /// 仓库字段名
        /// </summary>
        public string BillWH = "";

        /// <summary>
        /// 储位字段名
        /// </summary>
        public string BillChuw = string.Empty;

        /// <summary>
        /// 折扣字段名
        /// </summary>
        public string BillDIS_CNT = "";

        /// <summary>
        /// 单据数量字段名
        /// </summary>
        public string BillQTY = "";

        /// <summary>
        /// 根据参数设置拆供应商数量字段以实际交货量为准
        /// </summary>
        public string BilSplitField = "";

        /// <summary>
        /// 根据BilSplitField对应的值区分拆出来的行，大小选供应商数量字段
        /// </summary>
        public string BillSplitQTY = "QTY";

        /// <summary>
        /// 单价字段名
        /// </summary>
        public string BillUP = "";
        /// <summary>
        /// 备注
        /// </summary>
        public string BillREM = "";
        /// <summary>
        /// 差异备注
        /// </summary>
        public string BillPMARK = "";

        /// <summary>
        /// 有效日期
        /// </summary>
        public string BillVALID_DD = "";

        /// <summary>
        /// 是否自动列出所有库
        /// </summary>
        public bool AutoListWH = false;

        /// <summary>
        /// 控制数量为整数
        /// </summary>
        public bool ControlInteger = false;

        /// <summary>
        /// Source detail row supplied by the caller. BindingData reads it, and its table must
        /// contain every column the body table gets. btnEnter_Click overwrites it with the first
        /// split row and adds the other rows to BillDR.Table.
        /// </summary>
        public DataRow BillDR;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;       

        /// <summary>
        /// Filled by btnEnter_Click with the ITM value of each written row, as strings: BillDR's
        /// own ITM first, then each newly numbered row. It is cleared at the start of every
        /// confirm.
        /// </summary>
        public ArrayList SplitItmStr = new ArrayList();
        /// <summary>
        /// 是否允许差异
        /// </summary>
        public bool AllowQtyDiff = false;//预设为false,强制检查差异数量

        /// <summary>
        /// Newline-separated names of extra columns. BindingData adds each one found in BillDR's
        /// table to the body table, with BillDR's value as the default. cDataGrid1_EnableRow makes
        /// those cells read-only.
        /// </summary>
        public string displayFieldCols;
        private CButtonXP btnEnter;
        /// <summary>
        /// Visible only when AllowQtyDiff is true. When checked, btnEnter_Click accepts a total
        /// that differs from the opening total.
        /// </summary>
        private CCheckBox chkQtyDiff;
        /// <summary>
        /// When not empty, BindingData uses it as the grid's ResourceID in place of BodyTableName.
        /// </summary>
        public string RESOURCEID = "";


        /// <summary>
        /// Builds the controls only. No data is bound until Load, so the Bill* fields and BillDR
        /// must be set before the form is shown.
        /// </summary>
        public INVSplitInput(string pgm, AdvanceRights formRights,CPropertyDataHelper propertyHelper):base(pgm,formRights,propertyHelper)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVSplitInput));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.lblUnit = new Priratec.Windows.Forms.CLabel();
            this.txtTotalQty = new Priratec.Windows.Forms.CTextBox();
            this.chkQtyDiff = new Priratec.Windows.Forms.CCheckBox();
            this.txtHideQty = new Priratec.Windows.Forms.CTextBox();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtQty = new Priratec.Windows.Forms.CTextBox();
            this.txtSplitCount = new Priratec.Windows.Forms.CTextBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdNo = new Priratec.Windows.Forms.CTextBox();
            this.txtPrdMark = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.txtUnit = new Priratec.Windows.Forms.CTextBox();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdName = new Priratec.Windows.Forms.CTextBox();
            this.lblUnitName = new Priratec.Windows.Forms.CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel4);
            this.cPanel1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "Table1";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.BeforeRefresh += new System.EventHandler(this.cDataGrid1_BeforeRefresh);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.tableLayoutPanel2);
            this.cPanel4.Controls.Add(this.btnEnter);
            this.cPanel4.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblUnit, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtTotalQty, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkQtyDiff, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtHideQty, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.DataMember = null;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.BorderColor = System.Drawing.Color.Empty;
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.UseCompatibleTextRendering = true;
            // 
            // txtTotalQty
            // 
            resources.ApplyResources(this.txtTotalQty, "txtTotalQty");
            this.txtTotalQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtTotalQty.BorderColor = System.Drawing.Color.Empty;
            this.txtTotalQty.DataMember = null;
            this.txtTotalQty.Enter2Tab = true;
            this.txtTotalQty.FormatNullText = true;
            this.txtTotalQty.Name = "txtTotalQty";
            this.txtTotalQty.ReadOnly = true;
            // 
            // chkQtyDiff
            // 
            resources.ApplyResources(this.chkQtyDiff, "chkQtyDiff");
            this.chkQtyDiff.Name = "chkQtyDiff";
            this.chkQtyDiff.UseCompatibleTextRendering = true;
            this.chkQtyDiff.UseVisualStyleBackColor = true;
            // 
            // txtHideQty
            // 
            resources.ApplyResources(this.txtHideQty, "txtHideQty");
            this.txtHideQty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtHideQty.BorderColor = System.Drawing.Color.Empty;
            this.txtHideQty.DataMember = null;
            this.txtHideQty.Enter2Tab = true;
            this.txtHideQty.FormatNullText = true;
            this.txtHideQty.Name = "txtHideQty";
            this.txtHideQty.ReadOnly = true;
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnEnter.BtnStyle = ((XPStyle)(resources.GetObject("btnEnter.BtnStyle")));
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.tableLayoutPanel1);
            this.cPanel2.Controls.Add(this.lblUnitName);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtQty, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSplitCount, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdMark, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtUnit, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdName, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtQty
            // 
            this.txtQty.BorderColor = System.Drawing.Color.Empty;
            this.txtQty.DataMember = null;
            resources.ApplyResources(this.txtQty, "txtQty");
            this.txtQty.Enter2Tab = true;
            this.txtQty.FormatNullText = true;
            this.txtQty.Name = "txtQty";
            // 
            // txtSplitCount
            // 
            this.txtSplitCount.BorderColor = System.Drawing.Color.Empty;
            this.txtSplitCount.DataMember = null;
            this.txtSplitCount.Enter2Tab = true;
            this.txtSplitCount.FormatNullText = true;
            resources.ApplyResources(this.txtSplitCount, "txtSplitCount");
            this.txtSplitCount.Name = "txtSplitCount";
            this.txtSplitCount.TextDataType = Priratec.Windows.Forms.EDataType.DT_SHORT;
            this.txtSplitCount.Leave += new System.EventHandler(this.txtSplitCount_Leave);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.DataMember = null;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // txtPrdNo
            // 
            this.txtPrdNo.BorderColor = System.Drawing.Color.Empty;
            this.txtPrdNo.DataMember = null;
            resources.ApplyResources(this.txtPrdNo, "txtPrdNo");
            this.txtPrdNo.Enter2Tab = true;
            this.txtPrdNo.FormatNullText = true;
            this.txtPrdNo.Name = "txtPrdNo";
            // 
            // txtPrdMark
            // 
            this.txtPrdMark.BorderColor = System.Drawing.Color.Empty;
            this.txtPrdMark.DataMember = null;
            resources.ApplyResources(this.txtPrdMark, "txtPrdMark");
            this.txtPrdMark.Enter2Tab = true;
            this.txtPrdMark.FormatNullText = true;
            this.txtPrdMark.Name = "txtPrdMark";
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // txtUnit
            // 
            this.txtUnit.BorderColor = System.Drawing.Color.Empty;
            this.txtUnit.DataMember = null;
            resources.ApplyResources(this.txtUnit, "txtUnit");
            this.txtUnit.Enter2Tab = true;
            this.txtUnit.FormatNullText = true;
            this.txtUnit.Name = "txtUnit";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.DataMember = null;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtPrdName
            // 
            this.txtPrdName.BorderColor = System.Drawing.Color.Empty;
            this.txtPrdName.DataMember = null;
            resources.ApplyResources(this.txtPrdName, "txtPrdName");
            this.txtPrdName.Enter2Tab = true;
            this.txtPrdName.FormatNullText = true;
            this.txtPrdName.Name = "txtPrdName";
            // 
            // lblUnitName
            // 
            this.lblUnitName.BorderColor = System.Drawing.Color.Empty;
            this.lblUnitName.DataMember = null;
            resources.ApplyResources(this.lblUnitName, "lblUnitName");
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.UseCompatibleTextRendering = true;
            // 
            // INVSplitInput
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSplitInput";
            this.Load += new System.EventHandler(this.SplitInput_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs the one-time setup in order: default the mark field name, bind the data, then copy
        /// the opening total into txtHideQty. The copy must follow BindingData, because that is
        /// where txtTotalQty first receives the bill quantity converted to base units.
        /// </summary>
        private void SplitInput_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(BillPMARK))
            {
                BillPMARK = "PRD_MARK";
            }
            chkQtyDiff.Visible = this.AllowQtyDiff;//先隐藏差异数量选择框，如果参数设成可以分批交货后，就显示选择框
            BindingData();
            txtHideQty.Text = txtTotalQty.Text;

            // Integer control stays on only for products whose CHK_NUM is "T". For any other
            // product found in PRDT it is switched off here, so txtQty_ExitCell stops truncating,
            // and the unit label is refreshed for unit code 1, 2 or 3. If the product is not
            // found, ControlInteger stays as the caller set it.
            if (this.ControlInteger)
            {
                DataRow prdt = this.DataAssistant.LocalDataAssistant("PRDT").Find(txtPrdNo.Text);
                if (prdt != null)
                {
                    if (prdt["CHK_NUM"].ToString() != "T")
                    {
                        this.ControlInteger = false;
                        if (this.txtUnit.Text == "1")
                        {
                            this.lblUnitName.Text = prdt["UT"].ToString();
                        }
                        else if (this.txtUnit.Text == "2")
                        {
                            this.lblUnitName.Text = prdt["PK2_UT"].ToString();
                        }
                        else if (this.txtUnit.Text == "3")
                        {
                            this.lblUnitName.Text = prdt["PK3_UT"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wires the column editors each time the grid is refreshed. The hard casts of the BillWH,
        /// BillQTY, BAT_NO and UNIT column styles require those columns to exist with these types.
        /// The storage-location column is optional and is skipped when the lookup yields null or
        /// another type.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CGridTextBox4ButtonColumn Col_BillWH = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles[this.BillWH];
            Col_BillWH.FormatText += new FormatTextEventHandler(this.txtWh_FormatText);
            Col_BillWH.ExitCell += new Priratec.Windows.Forms.ColumnEventHandler(this.txtWh_ExitCell);
            Col_BillWH.Lock = true;
            Col_BillWH.Width = 80;

            CGridTextBox4ButtonColumn Col_BillChuw = this.cDataGrid1.DBGridTableStyle.GridColumnStyles[this.BillChuw] as CGridTextBox4ButtonColumn;
            if (Col_BillChuw != null)
            {
                // The two quick-query items are added unless SelWHCWCtlPrdt is "3". Each item's
                // Tag holds the column so that _gcChuw_MenuItemClick can reach it. The order of
                // the items matters, because that handler branches on the item index.
                if (CompHelper.Information.SPC_Comp["SelWHCWCtlPrdt"].ToString() != "3")
                {//添加储位快捷查看
                    Col_BillChuw.Editor.PopupMenu = new CContextMenu();
                    Col_BillChuw.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["COMMON.HINT.QUERY_CHUW1"], this._gcChuw_MenuItemClick);
                    Col_BillChuw.Editor.PopupMenu.MenuItems[0].Tag = Col_BillChuw;
                    Col_BillChuw.Editor.PopupMenu.MenuItems.Add(ResourceHelper.ResourceManager["COMMON.HINT.QUERY_CHUW2"], this._gcChuw_MenuItemClick);
                    Col_BillChuw.Editor.PopupMenu.MenuItems[1].Tag = Col_BillChuw;
                }

                Col_BillChuw.EnterCell += new ColumnEventHandler(this._gcChuw_EnterCell);
                Col_BillChuw.ExitCell += new ColumnEventHandler(this._gcChuw_ExitCell);
                Col_BillChuw.FormatText += new FormatTextEventHandler(this._gcChuw_FormatText);
            }

            // The quantity column's exit handler truncates decimals when ControlInteger is on.
            CGridTextBoxColumn Col_BillQTY = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles[this.BillQTY];
            Col_BillQTY.ExitCell += new ColumnEventHandler(this.txtQty_ExitCell);

            // In the batch editor's menu, item 0 opens the batch picker that can split rows
            // (txtBatNoItm0_Click) and item 1 opens the plain batch query (txtBatNoItm1_Click).
            CGridTextBox4ButtonColumn Col_BAT_NO = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["BAT_NO"];
            Col_BAT_NO.FormatText += new FormatTextEventHandler(this.txtBatNo_FormatText);
            Col_BAT_NO.Lock = true;
            Col_BAT_NO.Width = 80;
            Col_BAT_NO.Editor.PopupMenu = new CContextMenu();
            Col_BAT_NO.Editor.PopupMenu.MenuItems.Add(0, new MenuItem(ResourceHelper.ResourceManager["INV.DRPBAT.BATFORM2"]));
            Col_BAT_NO.Editor.PopupMenu.MenuItems.Add(1, new MenuItem(ResourceHelper.ResourceManager["INV.DRPBAT.BATFORM1"]));
            Col_BAT_NO.Editor.PopupMenu.MenuItems[0].Click += new EventHandler(this.txtBatNoItm0_Click);
            Col_BAT_NO.Editor.PopupMenu.MenuItems[1].Click += new EventHandler(this.txtBatNoItm1_Click);

            // UNIT stores a code; txtUnit_FormatText shows the product's unit name for it.
            CGridTextBoxColumn Col_UNIT = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["UNIT"];
            Col_UNIT.FormatText += new FormatTextEventHandler(this.txtUnit_FormatText);

            if (!string.IsNullOrEmpty(BillPMARK))
            {
                PMarkHelper.SetPMarkColumnStyleForGrid(this.cDataGrid1);
            }

            // When SPLITJUMP is "T", the cursor moves by row; any other value sets cell movement
            // to None.
            if (CompHelper.Information.DRP_Prop["SPLITJUMP"].ToString() == "T")
            {
                this.cDataGrid1.CellMove = EGridCellMove.ByRow;
            }
            else
            {
                this.cDataGrid1.CellMove = EGridCellMove.None;
            }

        }

        /// <summary>
        /// Mark columns are created only when BillPMARK is non-empty, and Load defaults it to
        /// "PRD_MARK" before binding.
        /// </summary>
        private void cDataGrid1_LoadCustomFields(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(BillPMARK))
            {
                PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
            }
        }

        /// <summary>
        /// The grid calls this with a column name to decide whether the cell is editable. UNIT
        /// cells and every displayFieldCols column are read-only. SumQty runs on every call, so the
        /// total and row count follow edits without a separate change handler.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "UNIT")
            {
                e.EnableCellValue = false;
            }

            if (!string.IsNullOrEmpty(displayFieldCols))
            {
                string[] displayFields = displayFieldCols.Split('\n');
                foreach (string DispalyField in displayFields)
                {
                    if (e.ColumnName == DispalyField)
                        e.EnableCellValue = false;
                }
            }
            SumQty();
        }

        /// <summary>
        /// Applies the bill decimal-digit settings to the grid before each refresh.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(this.cDataGrid1);
        }

        /// <summary>
        /// Shows the unit code as the product's unit name: "2" maps to PK2_UT, "3" to PK3_UT, and
        /// anything else, including "1" or empty, to UT. If the product is not found or lacks any
        /// of the three columns, the display text is left as it is.
        /// </summary>
        private void txtUnit_FormatText(object sender, FormatTextArgs e)
        {
            string UNIT = e.ValueMember.ToString();
            DataRow prdtDR = this.DataAssistant.LocalDataAssistant("PRDT").Find(this.txtPrdNo.Text);
            if ((prdtDR != null) && (prdtDR.Table.Columns.Contains("UT")) && (prdtDR.Table.Columns.Contains("PK2_UT")) && (prdtDR.Table.Columns.Contains("PK3_UT")))
            {
                if (UNIT == "2")
                    e.DisplayMember = prdtDR["PK2_UT"].ToString();
                else if (UNIT == "3")
                    e.DisplayMember = prdtDR["PK3_UT"].ToString();
                else
                    e.DisplayMember = prdtDR["UT"].ToString();
            }
        }

        /// <summary>
        /// Reads the current grid row through the binding manager. It filters the location column's
        /// query by warehouse alone (item 0) or by product and warehouse (item 1), then opens the
        /// query form.
        /// </summary>
        private void _gcChuw_MenuItemClick(object sender, EventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            if (menu != null)
            {
                DataRowView drv = null;
                drv = (DataRowView)this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].Current;
                CGridTextBox4ButtonColumn col = (CGridTextBox4ButtonColumn)menu.Tag;
                if (menu.Index == 1)
                {//按商品+仓库
                    CommonHelper.SetChuwColumnRowFilterByPrdt(col, drv["PRD_NO"].ToString(), drv[this.BillWH].ToString());
                }
                else
                {//按仓库
                    CommonHelper.SetChuwColumnRowFilterByWh(col, drv[this.BillWH].ToString());
                }
                col.Editor.ShowQueryForm(false);
            }
        }

        /// <summary>
        /// Before editing starts, limits the location choices to the row's product and warehouse.
        /// </summary>
        private void _gcChuw_EnterCell(object sender, CColumnEventArgs e)
        {
            CGridTextBox4ButtonColumn col = sender as CGridTextBox4ButtonColumn;
            CommonHelper.SetChuwColumnEnter(col, e.CurrentRowView["PRD_NO"].ToString(), e.CurrentRowView[this.BillWH].ToString());
        }

        /// <summary>
        /// A changed, non-empty location is checked for existence under the row's product and
        /// warehouse. If it does not exist, the cell reverts to the value it had on entry. Clearing
        /// the cell is accepted without a check.
        /// </summary>
        private void _gcChuw_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() != e.ExitValue.ToString() && !string.IsNullOrEmpty(e.ExitValue.ToString()))
            {
                if (!CommonHelper.IsExistsChuw(e.CurrentRowView["PRD_NO"].ToString(), e.CurrentRowView[this.BillWH].ToString(), e.CurrentRowView[this.BillChuw].ToString()))
                {
                    e.CurrentRowView[this.BillChuw] = e.EnterValue;
                }
            }
        }

        /// <summary>
        /// Displays the name from the CW_WH local data for the stored location code.
        /// </summary>
        private void _gcChuw_FormatText(object sender, FormatTextArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CW_WH").FormatText("NAME", e);
        }

        /// <summary>
        /// Displays the name from the MY_WH local data for the stored warehouse code.
        /// </summary>
        private void txtWh_FormatText(object sender, FormatTextArgs e)
        {
            this.DataAssistant.LocalDataAssistant("MY_WH").FormatText("NAME", e);
        }

        /// <summary>
        /// A non-empty code not found in MY_WH only raises a message, and the typed value stays in
        /// the cell. A code that is found becomes the column's DefaultValue, so rows added later
        /// start with that warehouse.
        /// </summary>
        private void txtWh_ExitCell(object sender, CColumnEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.ExitValue.ToString()))
            {
                DataRow drWH = this.DataAssistant.LocalDataAssistant("MY_WH").Find(e.ExitValue);
                if (drWH == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.WHNOTEXIST"]);
                }
                else
                {
                    e.CurrentRowView.Row.Table.Columns[this.BillWH].DefaultValue = drWH["WH"].ToString();
                }
            }

            // When the warehouse changed and ChkWHCW is "T", the row's location is cleared, since
            // locations are picked under a specific warehouse (see _gcChuw_EnterCell).
            if ((e.EnterValue.ToString() != e.ExitValue.ToString()) && CompHelper.Information.SPC_Comp["ChkWHCW"].ToString() == "T" && !string.IsNullOrEmpty(this.BillChuw))
            {
                e.CurrentRowView[this.BillChuw] = DBNull.Value;
            }
        }

        /// <summary>
        /// Displays the name from the BAT_NO local data for the stored batch code.
        /// </summary>
        private void txtBatNo_FormatText(object sender, FormatTextArgs e)
        {
            this.DataAssistant.LocalDataAssistant("BAT_NO").FormatText("NAME", e);
        }

        /// <summary>
        /// 根据批号分货
        /// </summary>
        private void txtBatNoItm0_Click(object sender, EventArgs e)
        {
            // Opens the batch/warehouse picker for the current row's warehouse and quantity, with
            // the product and mark taken from the header. Each selected record becomes a row: the
            // first overwrites the current row and later ones are appended. Example: picking B1
            // with 4 and B2 with 6 sets the current row to B1 with 4 and adds a row B2 with 6.
            DataRowView drv = (DataRowView)this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].Current;
            InvBatWhQuery dialog = new InvBatWhQuery(this.PGM, this.FormRights, this.PropertyDataHelper);
            dialog.PrdNo = this.txtPrdNo.Text;
            dialog.Wh = drv["WH"].ToString();
            dialog.BillQty = CommonHelper.Convert2Decimal(drv[this.BillQTY]);
            dialog.PrdMark = this.txtPrdMark.Text;
            dialog.IsFilterPrdPmark = "T";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = dialog.SelectData.Tables["SEL_BATNO_PRD_MARK"];
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow[] drResults = dt.Select();
                    for (int i = 0; i < drResults.Length; i++)//批次多的时候加行处理
                    {
                        if (i != 0)
                        {
                            // AddNew makes the new row current. That fires
                            // SplitInput_PositionChanged, which may prefill a remainder quantity;
                            // the QTY assignment below replaces it.
                            this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].AddNew();
                            DataRowView newItm = (DataRowView)this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].Current;
                            newItm["WH"] = drResults[i]["WH"];
                            if (!string.IsNullOrEmpty(this.BillChuw) && dt.Columns.Contains(this.BillChuw))
                            {
                                newItm[this.BillChuw] = drResults[i][this.BillChuw];
                            }
                            newItm[this.BillQTY] = drResults[i]["QTY"];
                            newItm["BAT_NO"] = drResults[i]["BAT_NO"];
                            newItm["PRD_MARK"] = drResults[i]["PRD_MARK"];
                            // VALID_DD is copied only when both the picker result and the body
                            // table have the column and the picked value is not null.
                            if (dt.Columns.Contains("VALID_DD") && this.EditDS.Tables[this.cDataGrid1.TableID].Columns.Contains("VALID_DD") && (drResults[i]["VALID_DD"] != DBNull.Value))
                            {
                                newItm["VALID_DD"] = drResults[i]["VALID_DD"];
                            }
                            PMarkHelper.BreakDownPrd_Mark(newItm.Row);
                        }
                        else
                        {
                            drv["WH"] = drResults[0]["WH"];
                            if (!string.IsNullOrEmpty(this.BillChuw) && dt.Columns.Contains(this.BillChuw))
                            {
                                drv[this.BillChuw] = drResults[0][this.BillChuw];
                            }
                            drv[this.BillQTY] = drResults[0]["QTY"];
                            drv["BAT_NO"] = drResults[0]["BAT_NO"];
                            drv["PRD_MARK"] = drResults[0]["PRD_MARK"];
                            if (dt.Columns.Contains("VALID_DD") && this.EditDS.Tables[this.cDataGrid1.TableID].Columns.Contains("VALID_DD") && (drResults[0]["VALID_DD"] != DBNull.Value))
                            {
                                drv["VALID_DD"] = drResults[0]["VALID_DD"];
                            }
                            PMarkHelper.BreakDownPrd_Mark(drv.Row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the standard BAT_NO query on the batch column and clears any SQLWhere condition
        /// left by an earlier use.
        /// </summary>
        private void txtBatNoItm1_Click(object sender, EventArgs e)
        {
            CGridTextBox4ButtonColumn Col_BAT_NO = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["BAT_NO"];
            Col_BAT_NO.QueryWinID = "BAT_NO";
            Col_BAT_NO.SQLWhere = "";
            Col_BAT_NO.Editor.ShowQueryForm(true);
        }

        /// <summary>
        /// Resizes the body table to the typed row count. Text that is not a positive integer
        /// without a leading zero (pattern ^[1-9]\d*$) only shows a message, and empty text is
        /// undone. A count beyond Int32 throws in Convert.ToInt32, and the catch shows the
        /// exception message.
        /// </summary>
        private void txtSplitCount_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSplitCount.Text.Trim()) && !Regex.IsMatch(this.txtSplitCount.Text.Trim(), @"^[1-9]\d*$"))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.SPLITCOUNT_ISINT"]);
                return;
            }

            try
            {
                int count;
                if (string.IsNullOrEmpty(this.txtSplitCount.Text.Trim()) ||
                    Convert.ToInt32(this.txtSplitCount.Text.Trim()) <= 0)
                {
                    this.txtSplitCount.Undo();
                }
                else
                {
                    count = Convert.ToInt32(this.txtSplitCount.Text.Trim());
                    if (this.EditDS == null)
                    {
                        this.BindingData();
                    }
                    // Surplus rows are removed from the end, whatever quantities they hold.
                    // Example: 5 rows and a count of 3 remove the last two.
                    while (count < this.EditDS.Tables[0].Rows.Count)
                    {
                        this.EditDS.Tables[0].Rows.RemoveAt(this.EditDS.Tables[0].Rows.Count - 1);
                    }
                    // Missing rows are cloned from the first row with quantity 0. Blank UNIT,
                    // warehouse, price, date, remark and mark values are then filled from the
                    // header unit or from BillDR. Example: 2 rows and a count of 4 add two
                    // zero-quantity rows. If the table has no rows, Rows[0] throws and the catch
                    // shows the message.
                    for (int i = this.EditDS.Tables[0].Rows.Count; i < count; i++)
                    {
                        DataRow dr = this.EditDS.Tables[this.BodyTableName].NewRow();
                        foreach (DataColumn dc in this.EditDS.Tables[this.BodyTableName].Columns)
                        {
                            dr[dc.ColumnName] = this.EditDS.Tables[this.BodyTableName].Rows[0][dc.ColumnName];
                        }
                        dr[this.BillQTY] = 0;
                        if (string.IsNullOrEmpty(dr["UNIT"].ToString()))
                        {
                            dr["UNIT"] = this.txtUnit.Text;
                        }
                        if (!string.IsNullOrEmpty(this.BillWH) && string.IsNullOrEmpty(dr[this.BillWH].ToString()))
                        {
                            dr[this.BillWH] = this.BillDR[this.BillWH];
                        }
                        if (!string.IsNullOrEmpty(this.BillUP) && this.EditDS.Tables[this.BodyTableName].Columns.Contains(this.BillUP) && string.IsNullOrEmpty(dr[this.BillUP].ToString()))
                        {
                            dr[this.BillUP] = this.BillDR[this.BillUP];
                        }
                        if (!string.IsNullOrEmpty(this.BillVALID_DD) && string.IsNullOrEmpty(dr[this.BillVALID_DD].ToString()))
                        {
                            dr[this.BillVALID_DD] = this.BillDR[this.BillVALID_DD];
                        }
                        if (!string.IsNullOrEmpty(this.BillREM) && string.IsNullOrEmpty(dr[this.BillREM].ToString()))
                        {
                            dr[this.BillREM] = this.BillDR[this.BillREM];
                        }
                        if (!string.IsNullOrEmpty(this.BillPMARK) && string.IsNullOrEmpty(dr[this.BillPMARK].ToString()))
                        {
                            dr[this.BillPMARK] = this.BillDR[this.BillPMARK];
                        }
                        // Each Rows.Add fires SplitInput_RowChanged, so the count box is rewritten
                        // as rows arrive and ends equal to the requested count.
                        this.EditDS.Tables[this.BodyTableName].Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// With ControlInteger on, an entered quantity containing "." is cut at the point, not
        /// rounded: "12.7" becomes "12" and "-3.9" becomes "-3". The shortened text is stored back
        /// into the row's quantity column.
        /// </summary>
        private void txtQty_ExitCell(object sender, CColumnEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.ExitValue.ToString()) && this.ControlInteger)
            {
                if (e.ExitValue.ToString().IndexOf(".") >= 0)
                {
                    DataRow dr = e.CurrentRowView.Row;
                    dr[this.BillQTY] = e.ExitValue.ToString().Substring(0, e.ExitValue.ToString().IndexOf("."));
                }
            }
        }

        /// <summary>
        /// Validates the rows and then writes the split back. Failures are raised as exceptions
        /// that carry the localized message and are shown by the catch, which leaves the dialog
        /// open. Both checks run before anything is written.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            try
            {
                // Select() returns only current rows, so a table whose rows are all deleted also
                // counts as empty.
                if (EditDS.Tables[BodyTableName].Select().Length == 0)
                {
                    throw new Exception(ResourceHelper.ResourceManager["COMMON.HINT.BODYEMPTY"]);
                }

                // SumQty refreshes txtTotalQty from the current rows, so the comparison below uses
                // the latest edits.
                SumQty();

                // The base-unit total must equal the opening total kept in txtHideQty unless
                // chkQtyDiff is checked. Both are formatted with the same POI_QTY digits. Example:
                // an opening total of 30.00 and rows of 12 and 15 give 27.00, so confirmation is
                // refused.
                if (Convert.ToDecimal(txtHideQty.Text) != Convert.ToDecimal(txtTotalQty.Text) && !chkQtyDiff.Checked)
                {
                    throw new Exception(ResourceHelper.ResourceManager["INV.HINT.QTYCHECK"]);
                }

                // New rows are created from BillDR's own table and added to it.
                DataTable dt = this.BillDR.Table;

                PMarkHelper.UpdatePrd_Mark(this.EditDS.Tables[BodyTableName]);
                // Only rows with a non-zero quantity are written back. Zero-quantity rows left by
                // the split count or the warehouse listing are dropped.
                DataRow[] rows = this.EditDS.Tables[BodyTableName].Select(this.BillQTY + " <> 0");
                decimal remainQty = new decimal(0);
                this.SplitItmStr.Clear();

                // remainQty starts from BillDR's BilSplitField value. It is read here, before the
                // loop overwrites BillDR.
                if (!string.IsNullOrEmpty(BilSplitField))
                {
                    remainQty = this.Convert2Decimal(this.BillDR[BilSplitField]);
                }

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow dr = dt.NewRow();

                    // The first kept row reuses BillDR itself, so the source row keeps its ITM.
                    // Later rows copy every column from BillDR except auto-increment columns and
                    // QTY_KZ_ORG. By then BillDR already carries the first row's values, and the
                    // split fields below overwrite them.
                    if (i == 0)
                    {
                        dr = this.BillDR;
                        this.SplitItmStr.Add(this.BillDR["ITM"].ToString());
                    }
                    else
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (!dc.AutoIncrement && dc.ColumnName != "QTY_KZ_ORG")
                            {
                                dr[dc.ColumnName] = this.BillDR[dc.ColumnName];
                            }
                        }
                    }

                    // Warehouse, location, unit and quantity always come from the edited row,
                    // replacing what was copied from BillDR.
                    dr[this.BillWH] = rows[i][this.BillWH];
                    if (!string.IsNullOrEmpty(this.BillChuw) && this.EditDS.Tables[BodyTableName].Columns.Contains(this.BillChuw))
                    {
                        dr[this.BillChuw] = rows[i][this.BillChuw];
                    }
                    dr["UNIT"] = rows[i]["UNIT"].ToString();
                    dr[this.BillQTY] = rows[i][this.BillQTY];
                    #region 处理供应商送货量修改
                    // Spreads the header's BilSplitField amount over the rows in order: each row
                    // gets its own BillSplitQTY value while enough remains, the next gets the
                    // rest, and any later rows get 0. Example: 10 remaining with rows of 6 and 6
                    // gives 6 then 4, and a third row would get 0.
                    if (!string.IsNullOrEmpty(BilSplitField) && dr.Table.Columns.Contains(this.BilSplitField) && rows[i].Table.Columns.Contains(this.BilSplitField))
                    {
                        dr[this.BillSplitQTY] = rows[i][this.BillSplitQTY];
                        if (remainQty > this.Convert2Decimal(rows[i][this.BillSplitQTY]))
                        {
                            dr[this.BilSplitField] = dr[this.BillSplitQTY];
                            remainQty -= this.Convert2Decimal(rows[i][this.BillSplitQTY]);
                        }
                        else
                        {
                            dr[this.BilSplitField] = remainQty;
                            remainQty = new decimal(0);
                        }
                    }
                    #endregion 处理供应商送货量修改
                    // The price is copied whenever the body table has the BillUP column.
                    if (this.EditDS.Tables[BodyTableName].Columns.Contains(this.BillUP))
                    {
                        dr[this.BillUP] = rows[i][this.BillUP];
                    }

                    if (!string.IsNullOrEmpty(this.BillDIS_CNT) && this.EditDS.Tables[BodyTableName].Columns.Contains(this.BillDIS_CNT))
                    {
                        dr[this.BillDIS_CNT] = rows[i][this.BillDIS_CNT];
                    }
                    dr["BAT_NO"] = rows[i]["BAT_NO"];
                    if (!string.IsNullOrEmpty(this.BillVALID_DD))
                    {
                        dr[this.BillVALID_DD] = rows[i][this.BillVALID_DD];
                    }
                    if (!string.IsNullOrEmpty(this.BillREM))
                    {
                        dr[this.BillREM] = rows[i][this.BillREM];
                    }
                    if (!string.IsNullOrEmpty(this.BillPMARK))
                    {
                        dr[this.BillPMARK] = rows[i][this.BillPMARK];
                    }

                    // Rows after the first are numbered one above the highest ITM in BillDR's
                    // table. The number goes into SplitItmStr before dt.Rows.Add, so both
                    // GetMaxItm calls see the same table and return the same value. Adding the row
                    // then makes the next call one higher. Example: ITM values 1, 2 and 5 give 6,
                    // then 7.
                    if (i != 0)
                    {
                        dr["ITM"] = this.GetMaxItm();
                        this.SplitItmStr.Add(this.GetMaxItm().ToString());
                        dt.Rows.Add(dr);
                    }
                }

                // If no row had a non-zero quantity, the loop writes nothing, SplitItmStr stays
                // empty, and the dialog still returns OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to OK, and no split rows are written back.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the binding moves onto a row not yet in the table (Detached, as after AddNew), that
        /// row's quantity is prefilled with txtQty minus the sum of the existing quantities, if the
        /// result is not negative. The sum adds raw values whatever their unit. Example: txtQty 10
        /// and rows holding 6 give 4; rows holding 12 leave the new row's quantity as it is.
        /// </summary>
        private void SplitInput_PositionChanged(object sender, System.EventArgs e)
        {
            DataRowView drv = (DataRowView)this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].Current;
            if (drv.Row.RowState == DataRowState.Detached)//新资料默认数量剩余
            {
                decimal total = new decimal(0);
                foreach (DataRow dr in drv.Row.Table.Select())
                {
                    if (!string.IsNullOrEmpty(dr[this.BillQTY].ToString()))
                    {
                        total += Convert.ToDecimal(dr[this.BillQTY]);
                    }
                }
                if (!string.IsNullOrEmpty(this.txtQty.Text) && Convert.ToDecimal(this.txtQty.Text) >= total)
                {
                    drv[this.BillQTY] = Convert.ToDecimal(this.txtQty.Text) - total;
                }
            }
        }

        /// <summary>
        /// Keeps the count box equal to the row count whenever a row is added or changed. This
        /// covers the seed row and the rows added by txtSplitCount_Leave and SetDefaultRows.
        /// </summary>
        private void SplitInput_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            this.txtSplitCount.Text = this.EditDS.Tables[0].Rows.Count.ToString();
        }

        /// <summary>
        /// Converts each row's quantity to base units and adds it up. Unit "1" counts as is, "2" is
        /// multiplied by PK2_QTY and "3" by PK3_QTY; each factor defaults to 1 when the product or
        /// value is missing. Rows with an empty quantity or another unit code add nothing. Example:
        /// 2 of unit 2 with PK2_QTY 12, plus 5 of unit 1, give 29, shown as "29.00" when POI_QTY is
        /// 2.
        /// </summary>
        private void SumQty()
        {
            decimal total = new decimal(0);
            decimal pk2_qty = new decimal(1), pk3_qty = new decimal(1);
            DataRow prdtDR = this.DataAssistant.LocalDataAssistant("PRDT").Find(this.txtPrdNo.Text);
            if (prdtDR != null)
            {
                if (!string.IsNullOrEmpty(prdtDR["PK2_QTY"].ToString()))
                {
                    pk2_qty = Convert.ToDecimal(prdtDR["PK2_QTY"]);
                }
                if (!string.IsNullOrEmpty(prdtDR["PK3_QTY"].ToString()))
                {
                    pk3_qty = Convert.ToDecimal(prdtDR["PK3_QTY"]);
                }
            }
            DataRow[] rows = this.EditDS.Tables[BodyTableName].Select();
            foreach (DataRow dr in rows)
            {
                if (!string.IsNullOrEmpty(dr[this.BillQTY].ToString()))
                {
                    if (dr["UNIT"].ToString() == "1")
                    {
                        total += Convert.ToDecimal(dr[this.BillQTY]);
                    }
                    else if (dr["UNIT"].ToString() == "2")
                    {
                        total += Convert.ToDecimal(dr[this.BillQTY]) * pk2_qty;
                    }
                    else if (dr["UNIT"].ToString() == "3")
                    {
                        total += Convert.ToDecimal(dr[this.BillQTY]) * pk3_qty;
                    }
                }
            }
            this.txtSplitCount.Text = this.EditDS.Tables[BodyTableName].Select().Length.ToString();
            // The format is {0:Fn} with n taken from POI_QTY, the same format BindingData uses for
            // the opening total. That way txtHideQty and txtTotalQty are compared at equal
            // precision in btnEnter_Click.
            this.txtTotalQty.Text = string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString() + "}", total);
        }

        /// <summary>
        /// 获取分货后单身可以使用的项次
        /// </summary>
        private int GetMaxItm()
        {
            // Sorts every row of BillDR's table by ITM in descending order and returns the top
            // value plus one, or 1 when the table has no rows.
            DataRow[] drs = this.BillDR.Table.Select("", "ITM DESC");
            if (drs.Length > 0)
            {
                return Convert.ToInt32(drs[0]["ITM"]) + 1;
            }
            return 1;
        }

        /// <summary>
        /// 绑定资料
        /// </summary>
        private void BindingData()
        {

            // Does nothing without BillDR. Otherwise it fills the header boxes, builds a fresh
            // EditDS whose body columns follow the configured field names, binds it to the grid,
            // seeds it with a copy of BillDR and then calls SetDefaultRows.
            if (this.BillDR != null)
            {
                this.txtPrdNo.Text = this.BillDR["PRD_NO"].ToString();
                this.txtPrdMark.Text = this.BillDR["PRD_MARK"].ToString();
                this.txtUnit.Text = this.BillDR["UNIT"].ToString();
                string format = "{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString() + "}";
                // When the bill quantity is empty, txtQty and the total stay blank.
                if (!string.IsNullOrEmpty(this.BillDR[this.BillQTY].ToString()))
                {
                    this.txtQty.Text = string.Format(format, this.BillDR[this.BillQTY]);
                    this.txtTotalQty.Text = this.txtQty.Text;
                }

                DataRow prdtDR = this.DataAssistant.LocalDataAssistant("PRDT").Find(this.txtPrdNo.Text);
                if (prdtDR != null)
                {
                    this.txtPrdName.Text = prdtDR["NAME"].ToString();
                    this.lblUnit.Text = prdtDR["UT"].ToString();
                    // For units 2 and 3 the opening total is converted to base units; for unit 1
                    // it stays equal to txtQty. Example: quantity 3 in unit 2 with PK2_QTY 10
                    // shows 3.00 in txtQty and 30.00 in txtTotalQty.
                    if (this.txtUnit.Text == "1")
                    {
                        this.lblUnitName.Text = prdtDR["UT"].ToString();
                    }
                    else if (this.txtUnit.Text == "2")
                    {
                        this.lblUnitName.Text = prdtDR["PK2_UT"].ToString();
                        this.txtTotalQty.Text = string.Format(format, Convert.ToDecimal(this.txtQty.Text) * Convert.ToDecimal(prdtDR["PK2_QTY"]));
                    }
                    else if (this.txtUnit.Text == "3")
                    {
                        this.lblUnitName.Text = prdtDR["PK3_UT"].ToString();
                        this.txtTotalQty.Text = string.Format(format, Convert.ToDecimal(this.txtQty.Text) * Convert.ToDecimal(prdtDR["PK3_QTY"]));
                    }
                }

                this.EditDS = new PriratecDataSet();
                DataTable dt = new DataTable(this.BodyTableName);
                // DisplayFields and HideFields are newline-separated column lists, and StyleFields
                // holds name=style pairs. The grid reads all three after they are assigned below.
                string DisplayFields = "", StyleFields = "", HideFields = "";
                DisplayFields += this.BillWH;
                StyleFields += this.BillWH + "=Q_WH1";
                dt.Columns.Add(new DataColumn(this.BillWH, typeof(string)));
                // The location column is added only when ChkWHCW is "T" and BillChuw is set. The
                // same switch clears the location in txtWh_ExitCell.
                if (CompHelper.Information.SPC_Comp["ChkWHCW"].ToString() == "T" && !string.IsNullOrEmpty(this.BillChuw))
                {
                    DisplayFields += "\n" + this.BillChuw;
                    StyleFields += "\n" + this.BillChuw + "=Q_CW_WH";
                    dt.Columns.Add(new DataColumn(this.BillChuw));
                }

                DisplayFields += "\nBAT_NO" + "\nUNIT";
                StyleFields += "\nBAT_NO=Q_BAT_NO";
                dt.Columns.Add(new DataColumn("BAT_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("UNIT", typeof(string)));
                // UNIT defaults to the bill's unit, so rows added through the grid start with it,
                // and the grid keeps UNIT read-only.
                dt.Columns["UNIT"].DefaultValue = this.txtUnit.Text;
                // The hidden PRD_NO column carries the product code used by the location filters
                // and checks.
                HideFields += "\nPRD_NO";
                dt.Columns.Add(new DataColumn("PRD_NO", typeof(string)));
                DisplayFields += "\n" + this.BillQTY;
                dt.Columns.Add(new DataColumn(this.BillQTY, typeof(decimal)));

                // The BillSplitQTY column is added only when a split field is configured and
                // BillDR's table has that column.
                if (!string.IsNullOrEmpty(BilSplitField) && this.BillDR.Table.Columns.Contains(BillSplitQTY) && !dt.Columns.Contains(BillSplitQTY))
                {
                    dt.Columns.Add(new DataColumn(BillSplitQTY, typeof(decimal)));
                }

                #region 显示自定义列
                if (!string.IsNullOrEmpty(displayFieldCols))
                {
                    // Each extra column copies the data type of BillDR's column and takes BillDR's
                    // value as its default. Names already present, or missing from BillDR's table,
                    // are skipped.
                    string[] displayFields = displayFieldCols.Split('\n');
                    foreach (string DispalyField in displayFields)
                    {
                        if (!dt.Columns.Contains(DispalyField) && this.BillDR.Table.Columns.Contains(DispalyField))
                        {
                            DataColumn dcNew = this.BillDR.Table.Columns[DispalyField];
                            DataColumn dcField = new DataColumn(dcNew.ColumnName, dcNew.DataType);
                            dt.Columns.Add(dcField);
                            dt.Columns[DispalyField].DefaultValue = this.BillDR[DispalyField];
                            DisplayFields += "\n" + DispalyField;
                        }
                    }
                }
                #endregion 显示自定义列

                if (!string.IsNullOrEmpty(this.BillUP))
                {
                    DisplayFields += "\n" + this.BillUP;
                    dt.Columns.Add(new DataColumn(this.BillUP, typeof(decimal)));
                    if (!string.IsNullOrEmpty(this.BillDR[this.BillUP].ToString()))
                    {
                        dt.Columns[this.BillUP].DefaultValue = Convert.ToDecimal(this.BillDR[this.BillUP]);
                    }
                }

                if (!string.IsNullOrEmpty(this.BillDIS_CNT))
                {
                    DisplayFields += "\n" + this.BillDIS_CNT;
                    dt.Columns.Add(new DataColumn(this.BillDIS_CNT, typeof(decimal)));
                    if (!string.IsNullOrEmpty(this.BillDR[this.BillDIS_CNT].ToString()))
                    {
                        dt.Columns[this.BillDIS_CNT].DefaultValue = Convert.ToDecimal(this.BillDR[this.BillDIS_CNT]);
                    }
                }
                if (!string.IsNullOrEmpty(this.BillVALID_DD))
                {
                    DisplayFields += "\n" + this.BillVALID_DD;
                    // The date column gets style "G", and its default is BillDR's date when one is
                    // present.
                    StyleFields += "\n" + this.BillVALID_DD + "=G";
                    dt.Columns.Add(new DataColumn(this.BillVALID_DD, typeof(DateTime)));
                    if (!string.IsNullOrEmpty(this.BillDR[this.BillVALID_DD].ToString()))
                    {
                        dt.Columns[this.BillVALID_DD].DefaultValue = Convert.ToDateTime(this.BillDR[this.BillVALID_DD]);
                    }
                }
                if (!string.IsNullOrEmpty(this.BillREM))
                {
                    DisplayFields += "\n" + this.BillREM;
                    dt.Columns.Add(new DataColumn(this.BillREM, typeof(string)));
                    if (!string.IsNullOrEmpty(this.BillDR[this.BillREM].ToString()))
                    {
                        dt.Columns[this.BillREM].DefaultValue = this.BillDR[this.BillREM].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(this.BillPMARK))
                {
                    DisplayFields += "\n" + this.BillPMARK;
                    dt.Columns.Add(new DataColumn(this.BillPMARK, typeof(string)));
                    PMarkHelper.BreakDownPrd_Mark(this.BillDR);
                    PMarkHelper.CreatePMark(dt);
                }

                this.cDataGrid1.DisplayFields = DisplayFields;
                this.cDataGrid1.StyleFields = StyleFields;
                this.cDataGrid1.HideFields = HideFields;
                this.EditDS.Tables.Add(dt);
                // ResourceID is set to the body table name first and replaced by RESOURCEID when
                // that is set, before RefreshDBGrid reads it.
                this.cDataGrid1.ResourceID = this.BodyTableName;
                this.cDataGrid1.DataMember = this.BodyTableName;
                if (!string.IsNullOrEmpty(this.RESOURCEID))
                {
                    this.cDataGrid1.ResourceID = this.RESOURCEID;
                }
                this.cDataGrid1.RefreshDBGrid(this.EditDS);
                // Both handlers are attached after RefreshDBGrid, so the seed row added next
                // already fires SplitInput_RowChanged.
                this.BindingContext[this.EditDS, this.cDataGrid1.DataMember].PositionChanged += new EventHandler(this.SplitInput_PositionChanged);
                this.EditDS.Tables[0].RowChanged += new DataRowChangeEventHandler(this.SplitInput_RowChanged);

                //自动增加第1行信息
                DataRow dcRow = dt.NewRow();
                // The seed row takes each column's value from BillDR by name, so BillDR's table
                // must contain every body column. AllowDBNull is set to true on every column, so
                // null values from BillDR are accepted.
                foreach (DataColumn dccol in dt.Columns)
                {
                    dccol.AllowDBNull = true;
                    dcRow[dccol] = this.BillDR[dccol.ColumnName];
                }
                dt.Rows.Add(dcRow);
                // AcceptChanges marks the seed row as unchanged.
                dt.AcceptChanges();

                this.SetDefaultRows();
            }
        }

        /// <summary>
        /// Runs only for TF_PSS, TF_IC and TF_ML bodies, and only with AutoListWH and a BillDR. It
        /// asks the query service for warehouses where this product and mark have stock, and adds a
        /// zero-quantity row for each warehouse other than the bill's.
        /// </summary>
        private void SetDefaultRows()
        {
            if (!(this.BodyTableName == "TF_PSS" || this.BodyTableName == "TF_IC" || this.BodyTableName == "TF_ML"))
            {
                return;
            }

            if (this.AutoListWH && this.BillDR != null)
            {
                // Product number and mark are embedded as SQL literals with single quotes doubled.
                // Candidate warehouses come from @GETMYWH joined to MY_WH, limited to rows with an
                // empty CUS_NO.
                string Filter = "C.PRD_MARK='" + this.BillDR["PRD_MARK"].ToString().Replace("'", "''") + "' AND C.PRD_NO='" + this.BillDR["PRD_NO"].ToString().Replace("'", "''") + "'" +
                                "AND C.WH IN (select A.WH from  @GETMYWH A INNER JOIN MY_WH B ON A.WH = B.WH WHERE  B.CUS_NO  IS NULL)";
                // A warehouse qualifies when PRDT1 shows QTY above 0 or BAT_REC1 shows QTY_IN
                // minus QTY_OUT above 0, with nulls counted as 0. UNION removes duplicates across
                // the two.
                string SELECT = "SELECT DISTINCT C.WH FROM PRDT1 C WHERE " + Filter + " AND C.QTY>0" +
                                "  UNION SELECT DISTINCT C.WH FROM BAT_REC1 C WHERE " + Filter + " AND ISNULL(C.QTY_IN,0)-ISNULL(C.QTY_OUT,0) >0";
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("SQLSTRING", SELECT);
                parameters.Add("SPCPSWD", "T");
                PriratecDataSet ds = CDataSetDataManager.GetDataSet("Query_Service.rem", parameters);
                // A null result skips the listing.
                if (ds is PriratecDataSet)
                {
                    bool hasFlag = false;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (this.BillDR[this.BillWH].ToString() == dr["WH"].ToString())
                        {
                            hasFlag = true;
                        }
                        else
                        {
                            // Each other warehouse gets a clone of the seed row with quantity 0
                            // and that warehouse. Blank fields are then filled from the header
                            // unit or from BillDR, as in txtSplitCount_Leave.
                            DataRow drCopy = this.EditDS.Tables[this.BodyTableName].NewRow();
                            foreach (DataColumn dc in this.EditDS.Tables[this.BodyTableName].Columns)
                            {
                                drCopy[dc.ColumnName] = this.EditDS.Tables[this.BodyTableName].Rows[0][dc.ColumnName];
                            }
                            drCopy[this.BillQTY] = 0;
                            drCopy[this.BillWH] = dr["WH"].ToString();

                            if (string.IsNullOrEmpty(drCopy["UNIT"].ToString()))
                            {
                                drCopy["UNIT"] = this.txtUnit.Text;
                            }
                            if (!string.IsNullOrEmpty(this.BillWH) && string.IsNullOrEmpty(drCopy[this.BillWH].ToString()))
                            {
                                drCopy[this.BillWH] = this.BillDR[this.BillWH];
                            }
                            if (!string.IsNullOrEmpty(this.BillUP) && this.EditDS.Tables[this.BodyTableName].Columns.Contains(this.BillUP) && string.IsNullOrEmpty(drCopy[this.BillUP].ToString()))
                            {
                                drCopy[this.BillUP] = this.BillDR[this.BillUP];
                            }
                            if (!string.IsNullOrEmpty(this.BillVALID_DD) && string.IsNullOrEmpty(drCopy[this.BillVALID_DD].ToString()))
                            {
                                drCopy[this.BillVALID_DD] = this.BillDR[this.BillVALID_DD];
                            }
                            if (!string.IsNullOrEmpty(this.BillREM) && string.IsNullOrEmpty(drCopy[this.BillREM].ToString()))
                            {
                                drCopy[this.BillREM] = this.BillDR[this.BillREM];
                            }
                            if (!string.IsNullOrEmpty(this.BillPMARK) && string.IsNullOrEmpty(drCopy[this.BillPMARK].ToString()))
                            {
                                drCopy[this.BillPMARK] = this.BillDR[this.BillPMARK];
                            }

                            this.EditDS.Tables[this.BodyTableName].Rows.Add(drCopy);
                        }
                    }
                    if (!hasFlag && ds.Tables[0].Rows.Count > 0)//将源头仓库改成最后仓库
                    {
                        // When the bill's warehouse is not among the stocked ones, its seed row is
                        // deleted and the first remaining row takes the whole bill quantity.
                        // Example: bill warehouse A with 8 and stocked warehouses B and C leave B
                        // holding 8 and C holding 0.
                        DataRow[] drs = this.EditDS.Tables[this.BodyTableName].Select(string.Format("{0}='{1}'", this.BillWH, this.BillDR[this.BillWH]));
                        if (drs.Length > 0)
                        {
                            drs[0].Delete();
                            drs = EditDS.Tables[this.BodyTableName].Select();
                            if (drs.Length > 0)
                            {
                                drs[0][this.BillQTY] = this.BillDR[this.BillQTY];
                            }
                        }
                        // AcceptChanges removes the deleted row from the table, and SumQty then
                        // refreshes the count and the total.
                        EditDS.Tables[BodyTableName].AcceptChanges();
                        SumQty();//重算总比重   
                    }
                }
            }
        }

        /// <summary>
        /// Parses the value's string form. Null, DBNull or text that decimal.TryParse rejects gives
        /// 0. Example: "12.5" gives 12.5 and "abc" gives 0.
        /// </summary>
        private decimal Convert2Decimal(object p)
        {
            decimal value = new decimal(0);
            if (!decimal.TryParse(Convert.ToString(p), out value))
            {
                value = new decimal(0);
            }
            return value;
        }
        /// <summary>
        /// Converts through Int16, so anything not convertible or outside -32768 to 32767 returns 0
        /// instead of throwing. Example: 40000 gives 0.
        /// </summary>
        private int Convert2Int(object p)
        {
            try
            {
                return Convert.ToInt16(p);
            }
            catch
            {
                return 0;
            }
        }
    }
}
