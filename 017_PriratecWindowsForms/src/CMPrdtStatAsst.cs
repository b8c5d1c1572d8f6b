/*
 * Shows stock, price and cost figures for one product in one warehouse inside an assistant form,
 * and lets the user drill from a stock quantity into the bills behind it. The user sets a product
 * number, a warehouse, optional product-mark segments and, when the group panel is shown, a list
 * of department codes. The submit button flags empty fields and calls RefreshForm. The UpdateData
 * override packs these conditions into a dictionary and loads EditDataSet from the PrdtAsst.rem
 * service, whose STOREINFO, SH_PRDT1, PRICEINFO and STORCINFO1 tables feed the four grids. OnLoad
 * builds the product-mark boxes that the PRD_MARK property later reads, and the Load handler fills
 * the department list that the warehouse lookups and GetGroupWhere filter by.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;

using System.Windows.Forms;
using Aspose.Cells;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Helpers;
using System.Collections;
using System.ComponentModel.Design;
using Priratec.Design;
using Priratec.Design.Controls;
using System.Windows.Forms.Design;
using Priratec.Design.Windows;
using Priratec.Common.CommonHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 产品信息助理
    /// </summary>
    public class CMPrdtStatAsst : CAssistantForm, IDesDesign
    {
        private CPanel panViewer;
        private CPanel panCondition;
        private CLabel lblPRDT_LIST;
        private CComboBox cmbPRDT_LIST;
        private CTextBox4Button txtWH;
        private CLabel lblWH;
        private CTextBox4Button txtPRD_NO;
        private CLabel lblPRD_NO;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CPanel panViewerTop;
        private CMagicTabControl tabMain;
        private CMagicTabPage tpStoreInfo;
        private CDataGrid gridStoreInfo;
        private CMagicTabPage tpOtherInfo;
        private CMagicTabPage tpPriceInfo;
        private CDataGrid gridPriceInfo;
        private CMagicTabPage tpStoreInfo1;
        private CDataGrid gridStoreInfo1;
        private CButtonXP btnSubmit;
        private CButtonXP btnShowImage;
        private CTextBox txtDEF_WH;
        private CLabel lblDEF_WH;
        private CCheckBox chkBAT;
        private CTextBox txtVALID_QTY;
        private CLabel lblVALID_QTY;
        private CTextBox txtIDX;
        private CLabel lblIDX;
        private CTextBox txtSPC;
        private CLabel lblSPC;
        private CTextBox txtUPR_LEVEL1;
        private CLabel lblUPR_LEVEL1;
        private CTextBox txtUPR;
        private CLabel lblUPR;
        private CTextBox txtUPR_LEVEL3;
        private CLabel lblUPR_LEVEL3;
        private CTextBox txtUPR_LEVEL2;
        private CLabel lblUPR_LEVEL2;
        private CTextBox txtUP_MAX;
        private CLabel lblUP_MAX;
        private CTextBox txtUPR_LEVEL5;
        private CLabel lblUPR_LEVEL5;
        private CTextBox txtUPR_LEVEL4;
        private CLabel lblUPR_LEVEL4;
        private CTextBox txtUP_MIN;
        private CLabel lblUP_MIN;
        private CTextBox txtCST_STD;
        private CLabel lblCST_STD;
        private CTextBox txtFACT_QTY;
        private CLabel lblFACT_QTY;
        private CGroupBox gbLine;
        /// <summary>
        /// Today's date with the time cut off, set in both constructors. It bounds the product and
        /// warehouse lookups by their NOUSE_DD and STOP_DD dates and is sent to the service as
        /// DATETIME.
        /// </summary>
        private DateTime _date;
        /// <summary>
        /// Picture viewer owned by this form. It starts hidden, is shown by the image button, and
        /// is hidden again on a new query or a product change.
        /// </summary>
        private CMImageShow _img;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private CCheckBox chkCHK_PMARK;
        /// <summary>
        /// Product-mark entry boxes created in OnLoad. Keys are upper-cased FLDNAME values in
        /// segmented mode, or the single key "PRD_MARK" otherwise. The table stays empty when marks
        /// are off, and PRD_MARK then reads as "".
        /// </summary>
        private Hashtable _prd_MarkCtrls = new Hashtable();
        private CMagicTabPage tbStoreShInfo;
        private CDataGrid dgStoreSh;
        private CCheckBox chkWH0;
        private CCheckBox chkCHK_WH;
        /// <summary>
        /// Batch number sent as BAT_NO with each query; it is "" unless the caller sets BatNo.
        /// </summary>
        private string _batNo = "";
        private CPanel cPelGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private CLabel cLabel1;
        private CTextBox4Button ctxt4butGroup;
        /// <summary>
        /// Semicolon-separated department codes read from the user's CTRL_GROUP_COMP setting in the
        /// Load handler, with the company DEP appended when it is missing. When it is empty, the
        /// group picker does nothing.
        /// </summary>
        private string GetCompSpc;
        /// <summary>
        /// Initial dataset whose FX_SPC_PSWD table decides in OnLoad which figures stay bound.
        /// OnLoad replaces it with the parent key's InitDataSet when ParentKey is set.
        /// </summary>
        public DataSet InitDataSet;

        /// <summary>
        /// Creates the hidden picture viewer. The date round-trips through a yyyy-MM-dd string, so
        /// _date holds midnight of today.
        /// </summary>
        public CMPrdtStatAsst()
        {
            InitializeComponent();

            _img = new CMImageShow();
            _img.Parent = this;
            _img.Visible = false;
            _img.CanSave = false;
            this.Controls.Add(_img);

            _date = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Same setup as the parameterless constructor, and also gives the caller's rights to all
        /// four grids. The BeforeRefresh handlers of the two stock grids then set the QTY right on
        /// that object to read-only.
        /// </summary>
        public CMPrdtStatAsst(Priratec.Common.CommonVar.Rights.AdvanceRights _right)
        {
            InitializeComponent();

            _img = new CMImageShow();
            _img.Parent = this;
            _img.Visible = false;
            _img.CanSave = false;
            this.Controls.Add(_img);

            _date = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));

            gridStoreInfo.FormRights = _right;
            dgStoreSh.FormRights = _right;
            gridPriceInfo.FormRights = _right;
            gridStoreInfo1.FormRights = _right;
        }

        /// <summary>
        /// Designer layout and event wiring. The grid DataMember names must match the table names
        /// the service returns. The order of the tab pages (stock, batch stock, other, price, stock
        /// 1) gives the indexes that GetContainer and GetDesignView test.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrdtStatAsst));
            this.panViewer = new CPanel();
            this.tabMain = new CMagicTabControl();
            this.tpStoreInfo = new CMagicTabPage();
            this.gridStoreInfo = new CDataGrid();
            this.tbStoreShInfo = new CMagicTabPage();
            this.dgStoreSh = new CDataGrid();
            this.tpOtherInfo = new CMagicTabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCST_STD = new CLabel();
            this.txtUPR_LEVEL3 = new CTextBox();
            this.lblUPR_LEVEL3 = new CLabel();
            this.txtUPR_LEVEL2 = new CTextBox();
            this.lblUPR_LEVEL1 = new CLabel();
            this.txtUPR_LEVEL1 = new CTextBox();
            this.lblUPR_LEVEL2 = new CLabel();
            this.lblUPR_LEVEL5 = new CLabel();
            this.lblUPR = new CLabel();
            this.lblUP_MIN = new CLabel();
            this.lblUP_MAX = new CLabel();
            this.txtCST_STD = new CTextBox();
            this.lblUPR_LEVEL4 = new CLabel();
            this.txtUP_MAX = new CTextBox();
            this.txtUPR_LEVEL5 = new CTextBox();
            this.txtUPR_LEVEL4 = new CTextBox();
            this.txtUP_MIN = new CTextBox();
            this.txtUPR = new CTextBox();
            this.tpPriceInfo = new CMagicTabPage();
            this.gridPriceInfo = new CDataGrid();
            this.tpStoreInfo1 = new CMagicTabPage();
            this.gridStoreInfo1 = new CDataGrid();
            this.panViewerTop = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDEF_WH = new CLabel();
            this.txtVALID_QTY = new CTextBox();
            this.txtFACT_QTY = new CTextBox();
            this.txtIDX = new CTextBox();
            this.txtSPC = new CTextBox();
            this.lblSPC = new CLabel();
            this.lblFACT_QTY = new CLabel();
            this.txtDEF_WH = new CTextBox();
            this.lblIDX = new CLabel();
            this.lblVALID_QTY = new CLabel();
            this.chkBAT = new CCheckBox();
            this.gbLine = new CGroupBox();
            this.panCondition = new CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPRD_NO = new CLabel();
            this.txtPRD_NO = new CTextBox4Button();
            this.lblWH = new CLabel();
            this.txtWH = new CTextBox4Button();
            this.cmbPRDT_LIST = new CComboBox();
            this.lblPRDT_LIST = new CLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSubmit = new CButtonXP();
            this.btnShowImage = new CButtonXP();
            this.chkCHK_WH = new CCheckBox();
            this.chkCHK_PMARK = new CCheckBox();
            this.chkWH0 = new CCheckBox();
            this.cPelGroup = new CPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.ctxt4butGroup = new CTextBox4Button();
            this.palMain.SuspendLayout();
            this.panViewer.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpStoreInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStoreInfo)).BeginInit();
            this.tbStoreShInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStoreSh)).BeginInit();
            this.tpOtherInfo.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tpPriceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPriceInfo)).BeginInit();
            this.tpStoreInfo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStoreInfo1)).BeginInit();
            this.panViewerTop.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panCondition.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.cPelGroup.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.panViewer);
            this.palMain.Controls.Add(this.panCondition);
            this.palMain.Controls.Add(this.cPelGroup);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // panViewer
            // 
            this.panViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panViewer.Controls.Add(this.tabMain);
            this.panViewer.Controls.Add(this.panViewerTop);
            this.panViewer.Controls.Add(this.gbLine);
            resources.ApplyResources(this.panViewer, "panViewer");
            this.panViewer.Name = "panViewer";
            // 
            // tabMain
            // 
            this.tabMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.SelectedTab = this.tpStoreInfo;
            this.tabMain.ShowArrows = false;
            this.tabMain.ShowClose = false;
            this.tabMain.TabPages.AddRange(new CMagicTabPage[] {
            this.tpStoreInfo,
            this.tbStoreShInfo,
            this.tpOtherInfo,
            this.tpPriceInfo,
            this.tpStoreInfo1});
            this.tabMain.SelectionChanged += new System.EventHandler(this.tabMain_SelectionChanged);
            // 
            // tpStoreInfo
            // 
            this.tpStoreInfo.Controls.Add(this.gridStoreInfo);
            resources.ApplyResources(this.tpStoreInfo, "tpStoreInfo");
            this.tpStoreInfo.Name = "tpStoreInfo";
            // 
            // gridStoreInfo
            // 
            this.gridStoreInfo.AllowNavigation = false;
            this.gridStoreInfo.AllowSorting = false;
            this.gridStoreInfo.AutoFillWidth = false;
            this.gridStoreInfo.BackgroundColor = System.Drawing.Color.White;
            this.gridStoreInfo.CaptionVisible = false;
            this.gridStoreInfo.DataMember = "STOREINFO";
            this.gridStoreInfo.DBGridTableStyle = null;
            this.gridStoreInfo.DisableGetColumnStylesInfo = false;
            this.gridStoreInfo.DisplayFields = "WH\n" +
    "WH_NAME\n" +
    "VALID_QTY\n" +
    "FACT_QTY\n" +
    "QTY_NOW\n" +
    "QTY_ON_WAY\n" +
    "QTY_ON_PRC\n" +
    "QTY_ON_RSV\n" +
    "QTY_ON_ODR\n" +
    "QTY_BRW\n" +
    "QTY_LRN\n" +
    "QTY_ZG\n" +
    "QTY_RK\n" +
    "QTY_CK\n" +
    "QTY_SA\n" +
    "QTY_SQ\n" +
    "PRD_MARK\n" +
    "BAT_NO\n" +
    "BAT_NAME\n" +
    "LST_IND\n" +
    "LST_OTD\n" +
    "QTY_MAX\n" +
    "QTY_MIN";
            resources.ApplyResources(this.gridStoreInfo, "gridStoreInfo");
            this.gridStoreInfo.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gridStoreInfo.HideFields = "PRD_NO";
            this.gridStoreInfo.InCellAutoComplete = false;
            this.gridStoreInfo.InitWidth = true;
            this.gridStoreInfo.MultiSelect = false;
            this.gridStoreInfo.Name = "gridStoreInfo";
            this.gridStoreInfo.ResourceID = "SYS.PRDTASST";
            this.gridStoreInfo.RowHeaderWidth = 44;
            this.gridStoreInfo.EnableRow += new GridEnableEventHandler(this.gridStoreInfo_EnableRow);
            this.gridStoreInfo.BeforeRefresh += new System.EventHandler(this.gridStoreInfo_BeforeRefresh);
            this.gridStoreInfo.AfterRefresh += new System.EventHandler(this.gridStoreInfo_AfterRefresh);
            this.gridStoreInfo.LoadCustomFields += new System.EventHandler(this.gridStoreInfo_LoadCustomFields);
            // 
            // tbStoreShInfo
            // 
            this.tbStoreShInfo.Controls.Add(this.dgStoreSh);
            resources.ApplyResources(this.tbStoreShInfo, "tbStoreShInfo");
            this.tbStoreShInfo.Name = "tbStoreShInfo";
            this.tbStoreShInfo.Selected = false;
            // 
            // dgStoreSh
            // 
            this.dgStoreSh.AllowNavigation = false;
            this.dgStoreSh.AllowSorting = false;
            this.dgStoreSh.AutoFillWidth = false;
            this.dgStoreSh.BackgroundColor = System.Drawing.Color.White;
            this.dgStoreSh.CaptionVisible = false;
            this.dgStoreSh.DataMember = "SH_PRDT1";
            this.dgStoreSh.DBGridTableStyle = null;
            this.dgStoreSh.DisableGetColumnStylesInfo = false;
            this.dgStoreSh.DisplayFields = "WH\n" +
    "WH_NAME\n" +
    "BAT_NO\n" +
    "BAT_NAME\n" +
    "VALID_QTY\n" +
    "FACT_QTY\n" +
    "QTY_ON_WAY\n" +
    "QTY_ON_PRC\n" +
    "QTY_ON_RSV\n" +
    "QTY_ON_ODR\n" +
    "QTY_BRW\n" +
    "QTY_LRN\n" +
    "QTY_ZG\n" +
    "QTY_RK\n" +
    "QTY_CK\n" +
    "QTY_SA\n" +
    "QTY_SQ\n" +
    "PRD_MARK\n" +
    "LST_IND\n" +
    "LST_OTD\n" +
    "QTY_MAX\n" +
    "QTY_MIN";
            resources.ApplyResources(this.dgStoreSh, "dgStoreSh");
            this.dgStoreSh.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgStoreSh.HideFields = "PRD_NO";
            this.dgStoreSh.InCellAutoComplete = false;
            this.dgStoreSh.InitWidth = true;
            this.dgStoreSh.Name = "dgStoreSh";
            this.dgStoreSh.ResourceID = "SYS.PRDTASST";
            this.dgStoreSh.RowHeaderWidth = 44;
            this.dgStoreSh.BeforeRefresh += new System.EventHandler(this.dgStoreSh_BeforeRefresh);
            this.dgStoreSh.AfterRefresh += new System.EventHandler(this.dgStoreSh_AfterRefresh);
            this.dgStoreSh.LoadCustomFields += new System.EventHandler(this.dgStoreSh_LoadCustomFields);
            // 
            // tpOtherInfo
            // 
            this.tpOtherInfo.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.tpOtherInfo, "tpOtherInfo");
            this.tpOtherInfo.Name = "tpOtherInfo";
            this.tpOtherInfo.Selected = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblCST_STD, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR_LEVEL3, 5, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR_LEVEL3, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR_LEVEL2, 5, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR_LEVEL1, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR_LEVEL1, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR_LEVEL2, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR_LEVEL5, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblUP_MIN, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblUP_MAX, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtCST_STD, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblUPR_LEVEL4, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtUP_MAX, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR_LEVEL5, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR_LEVEL4, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtUP_MIN, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.txtUPR, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblCST_STD
            // 
            resources.ApplyResources(this.lblCST_STD, "lblCST_STD");
            this.lblCST_STD.BorderColor = System.Drawing.Color.Empty;
            this.lblCST_STD.Name = "lblCST_STD";
            this.lblCST_STD.UseCompatibleTextRendering = true;
            // 
            // txtUPR_LEVEL3
            // 
            this.txtUPR_LEVEL3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR_LEVEL3.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR_LEVEL3.DataMember = "PRDT.UPR_LEVEL3";
            this.txtUPR_LEVEL3.Enter2Tab = true;
            this.txtUPR_LEVEL3.FormatNullText = true;
            resources.ApplyResources(this.txtUPR_LEVEL3, "txtUPR_LEVEL3");
            this.txtUPR_LEVEL3.Name = "txtUPR_LEVEL3";
            this.txtUPR_LEVEL3.ReadOnly = true;
            // 
            // lblUPR_LEVEL3
            // 
            resources.ApplyResources(this.lblUPR_LEVEL3, "lblUPR_LEVEL3");
            this.lblUPR_LEVEL3.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR_LEVEL3.Name = "lblUPR_LEVEL3";
            this.lblUPR_LEVEL3.UseCompatibleTextRendering = true;
            // 
            // txtUPR_LEVEL2
            // 
            this.txtUPR_LEVEL2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR_LEVEL2.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR_LEVEL2.DataMember = "PRDT.UPR_LEVEL2";
            this.txtUPR_LEVEL2.Enter2Tab = true;
            this.txtUPR_LEVEL2.FormatNullText = true;
            resources.ApplyResources(this.txtUPR_LEVEL2, "txtUPR_LEVEL2");
            this.txtUPR_LEVEL2.Name = "txtUPR_LEVEL2";
            this.txtUPR_LEVEL2.ReadOnly = true;
            // 
            // lblUPR_LEVEL1
            // 
            resources.ApplyResources(this.lblUPR_LEVEL1, "lblUPR_LEVEL1");
            this.lblUPR_LEVEL1.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR_LEVEL1.Name = "lblUPR_LEVEL1";
            this.lblUPR_LEVEL1.UseCompatibleTextRendering = true;
            // 
            // txtUPR_LEVEL1
            // 
            this.txtUPR_LEVEL1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR_LEVEL1.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR_LEVEL1.DataMember = "PRDT.UPR_LEVEL1";
            this.txtUPR_LEVEL1.Enter2Tab = true;
            this.txtUPR_LEVEL1.FormatNullText = true;
            resources.ApplyResources(this.txtUPR_LEVEL1, "txtUPR_LEVEL1");
            this.txtUPR_LEVEL1.Name = "txtUPR_LEVEL1";
            this.txtUPR_LEVEL1.ReadOnly = true;
            // 
            // lblUPR_LEVEL2
            // 
            resources.ApplyResources(this.lblUPR_LEVEL2, "lblUPR_LEVEL2");
            this.lblUPR_LEVEL2.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR_LEVEL2.Name = "lblUPR_LEVEL2";
            this.lblUPR_LEVEL2.UseCompatibleTextRendering = true;
            // 
            // lblUPR_LEVEL5
            // 
            resources.ApplyResources(this.lblUPR_LEVEL5, "lblUPR_LEVEL5");
            this.lblUPR_LEVEL5.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR_LEVEL5.Name = "lblUPR_LEVEL5";
            this.lblUPR_LEVEL5.UseCompatibleTextRendering = true;
            // 
            // lblUPR
            // 
            resources.ApplyResources(this.lblUPR, "lblUPR");
            this.lblUPR.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR.Name = "lblUPR";
            this.lblUPR.UseCompatibleTextRendering = true;
            // 
            // lblUP_MIN
            // 
            resources.ApplyResources(this.lblUP_MIN, "lblUP_MIN");
            this.lblUP_MIN.BorderColor = System.Drawing.Color.Empty;
            this.lblUP_MIN.Name = "lblUP_MIN";
            this.lblUP_MIN.UseCompatibleTextRendering = true;
            // 
            // lblUP_MAX
            // 
            resources.ApplyResources(this.lblUP_MAX, "lblUP_MAX");
            this.lblUP_MAX.BorderColor = System.Drawing.Color.Empty;
            this.lblUP_MAX.Name = "lblUP_MAX";
            this.lblUP_MAX.UseCompatibleTextRendering = true;
            // 
            // txtCST_STD
            // 
            this.txtCST_STD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtCST_STD.BorderColor = System.Drawing.Color.Empty;
            this.txtCST_STD.DataMember = "PRDT.CST_STD";
            this.txtCST_STD.Enter2Tab = true;
            this.txtCST_STD.FormatNullText = true;
            resources.ApplyResources(this.txtCST_STD, "txtCST_STD");
            this.txtCST_STD.Name = "txtCST_STD";
            this.txtCST_STD.ReadOnly = true;
            // 
            // lblUPR_LEVEL4
            // 
            resources.ApplyResources(this.lblUPR_LEVEL4, "lblUPR_LEVEL4");
            this.lblUPR_LEVEL4.BorderColor = System.Drawing.Color.Empty;
            this.lblUPR_LEVEL4.Name = "lblUPR_LEVEL4";
            this.lblUPR_LEVEL4.UseCompatibleTextRendering = true;
            // 
            // txtUP_MAX
            // 
            this.txtUP_MAX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUP_MAX.BorderColor = System.Drawing.Color.Empty;
            this.txtUP_MAX.DataMember = "PRDT.UP_MAX";
            this.txtUP_MAX.Enter2Tab = true;
            this.txtUP_MAX.FormatNullText = true;
            resources.ApplyResources(this.txtUP_MAX, "txtUP_MAX");
            this.txtUP_MAX.Name = "txtUP_MAX";
            this.txtUP_MAX.ReadOnly = true;
            // 
            // txtUPR_LEVEL5
            // 
            this.txtUPR_LEVEL5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR_LEVEL5.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR_LEVEL5.DataMember = "PRDT.UPR_LEVEL5";
            this.txtUPR_LEVEL5.Enter2Tab = true;
            this.txtUPR_LEVEL5.FormatNullText = true;
            resources.ApplyResources(this.txtUPR_LEVEL5, "txtUPR_LEVEL5");
            this.txtUPR_LEVEL5.Name = "txtUPR_LEVEL5";
            this.txtUPR_LEVEL5.ReadOnly = true;
            // 
            // txtUPR_LEVEL4
            // 
            this.txtUPR_LEVEL4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR_LEVEL4.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR_LEVEL4.DataMember = "PRDT.UPR_LEVEL4";
            this.txtUPR_LEVEL4.Enter2Tab = true;
            this.txtUPR_LEVEL4.FormatNullText = true;
            resources.ApplyResources(this.txtUPR_LEVEL4, "txtUPR_LEVEL4");
            this.txtUPR_LEVEL4.Name = "txtUPR_LEVEL4";
            this.txtUPR_LEVEL4.ReadOnly = true;
            // 
            // txtUP_MIN
            // 
            this.txtUP_MIN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUP_MIN.BorderColor = System.Drawing.Color.Empty;
            this.txtUP_MIN.DataMember = "PRDT.UP_MIN";
            this.txtUP_MIN.Enter2Tab = true;
            this.txtUP_MIN.FormatNullText = true;
            resources.ApplyResources(this.txtUP_MIN, "txtUP_MIN");
            this.txtUP_MIN.Name = "txtUP_MIN";
            this.txtUP_MIN.ReadOnly = true;
            // 
            // txtUPR
            // 
            this.txtUPR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtUPR.BorderColor = System.Drawing.Color.Empty;
            this.txtUPR.DataMember = "PRDT.UPR";
            this.txtUPR.Enter2Tab = true;
            this.txtUPR.FormatNullText = true;
            resources.ApplyResources(this.txtUPR, "txtUPR");
            this.txtUPR.Name = "txtUPR";
            this.txtUPR.ReadOnly = true;
            // 
            // tpPriceInfo
            // 
            this.tpPriceInfo.Controls.Add(this.gridPriceInfo);
            resources.ApplyResources(this.tpPriceInfo, "tpPriceInfo");
            this.tpPriceInfo.Name = "tpPriceInfo";
            this.tpPriceInfo.Selected = false;
            // 
            // gridPriceInfo
            // 
            this.gridPriceInfo.AllowNavigation = false;
            this.gridPriceInfo.AllowSorting = false;
            this.gridPriceInfo.AutoFillWidth = false;
            this.gridPriceInfo.BackgroundColor = System.Drawing.Color.White;
            this.gridPriceInfo.CaptionVisible = false;
            this.gridPriceInfo.DataMember = "PRICEINFO";
            this.gridPriceInfo.DBGridTableStyle = null;
            this.gridPriceInfo.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.gridPriceInfo, "gridPriceInfo");
            this.gridPriceInfo.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPriceInfo.InCellAutoComplete = false;
            this.gridPriceInfo.InitWidth = true;
            this.gridPriceInfo.MultiSelect = false;
            this.gridPriceInfo.Name = "gridPriceInfo";
            this.gridPriceInfo.ResourceID = "SYS.PRDT_UPR4";
            this.gridPriceInfo.RowHeaderWidth = 44;
            this.gridPriceInfo.BeforeRefresh += new System.EventHandler(this.gridPriceInfo_BeforeRefresh);
            // 
            // tpStoreInfo1
            // 
            this.tpStoreInfo1.Controls.Add(this.gridStoreInfo1);
            resources.ApplyResources(this.tpStoreInfo1, "tpStoreInfo1");
            this.tpStoreInfo1.Name = "tpStoreInfo1";
            this.tpStoreInfo1.Selected = false;
            // 
            // gridStoreInfo1
            // 
            this.gridStoreInfo1.AllowNavigation = false;
            this.gridStoreInfo1.AllowSorting = false;
            this.gridStoreInfo1.AutoFillWidth = false;
            this.gridStoreInfo1.BackgroundColor = System.Drawing.Color.White;
            this.gridStoreInfo1.CaptionVisible = false;
            this.gridStoreInfo1.DataMember = "STORCINFO1";
            this.gridStoreInfo1.DBGridTableStyle = null;
            this.gridStoreInfo1.DisableGetColumnStylesInfo = false;
            this.gridStoreInfo1.DisplayFields = "WH\n" +
    "WH_NAME\n" +
    "PRD_MARK\n" +
    "VALID_QTY\n" +
    "FACT_QTY\n" +
    "QTY_ON_WAY\n" +
    "QTY_ON_PRC\n" +
    "QTY_ON_RSV\n" +
    "QTY_ON_ODR\n" +
    "QTY_BRW\n" +
    "QTY_LRN\n" +
    "QTY_ZG\n" +
    "QTY_RK\n" +
    "QTY_CK\n" +
    "QTY_SA\n" +
    "QTY_SQ";
            resources.ApplyResources(this.gridStoreInfo1, "gridStoreInfo1");
            this.gridStoreInfo1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.gridStoreInfo1.HideFields = "PRD_NO";
            this.gridStoreInfo1.InCellAutoComplete = false;
            this.gridStoreInfo1.InitWidth = true;
            this.gridStoreInfo1.MultiSelect = false;
            this.gridStoreInfo1.Name = "gridStoreInfo1";
            this.gridStoreInfo1.ResourceID = "SYS.PRDTASST";
            this.gridStoreInfo1.RowHeaderWidth = 44;
            this.gridStoreInfo1.BeforeRefresh += new System.EventHandler(this.gridStoreInfo1_BeforeRefresh);
            this.gridStoreInfo1.AfterRefresh += new System.EventHandler(this.gridStoreInfo1_AfterRefresh);
            // 
            // panViewerTop
            // 
            this.panViewerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panViewerTop.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panViewerTop, "panViewerTop");
            this.panViewerTop.Name = "panViewerTop";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblDEF_WH, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtVALID_QTY, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtFACT_QTY, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtIDX, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtSPC, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSPC, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblFACT_QTY, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDEF_WH, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblIDX, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblVALID_QTY, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkBAT, 4, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblDEF_WH
            // 
            resources.ApplyResources(this.lblDEF_WH, "lblDEF_WH");
            this.lblDEF_WH.BorderColor = System.Drawing.Color.Empty;
            this.lblDEF_WH.Name = "lblDEF_WH";
            this.lblDEF_WH.UseCompatibleTextRendering = true;
            // 
            // txtVALID_QTY
            // 
            this.txtVALID_QTY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtVALID_QTY.BorderColor = System.Drawing.Color.Empty;
            this.txtVALID_QTY.DataMember = "PRDT.VALID_QTY";
            this.txtVALID_QTY.Enter2Tab = true;
            this.txtVALID_QTY.FormatNullText = true;
            resources.ApplyResources(this.txtVALID_QTY, "txtVALID_QTY");
            this.txtVALID_QTY.Name = "txtVALID_QTY";
            this.txtVALID_QTY.ReadOnly = true;
            // 
            // txtFACT_QTY
            // 
            this.txtFACT_QTY.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtFACT_QTY.BorderColor = System.Drawing.Color.Empty;
            this.txtFACT_QTY.DataMember = "PRDT.FACT_QTY";
            this.txtFACT_QTY.Enter2Tab = true;
            this.txtFACT_QTY.FormatNullText = true;
            resources.ApplyResources(this.txtFACT_QTY, "txtFACT_QTY");
            this.txtFACT_QTY.Name = "txtFACT_QTY";
            this.txtFACT_QTY.ReadOnly = true;
            // 
            // txtIDX
            // 
            this.txtIDX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtIDX.BorderColor = System.Drawing.Color.Empty;
            this.txtIDX.DataMember = "PRDT.IDX1";
            this.txtIDX.Enter2Tab = true;
            this.txtIDX.FormatNullText = true;
            resources.ApplyResources(this.txtIDX, "txtIDX");
            this.txtIDX.Name = "txtIDX";
            this.txtIDX.ReadOnly = true;
            this.txtIDX.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtIDX_FormatString);
            // 
            // txtSPC
            // 
            this.txtSPC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtSPC.BorderColor = System.Drawing.Color.Empty;
            this.txtSPC.DataMember = "PRDT.SPC";
            this.txtSPC.Enter2Tab = true;
            this.txtSPC.FormatNullText = true;
            resources.ApplyResources(this.txtSPC, "txtSPC");
            this.txtSPC.Name = "txtSPC";
            this.txtSPC.ReadOnly = true;
            // 
            // lblSPC
            // 
            resources.ApplyResources(this.lblSPC, "lblSPC");
            this.lblSPC.BorderColor = System.Drawing.Color.Empty;
            this.lblSPC.Name = "lblSPC";
            this.lblSPC.UseCompatibleTextRendering = true;
            // 
            // lblFACT_QTY
            // 
            resources.ApplyResources(this.lblFACT_QTY, "lblFACT_QTY");
            this.lblFACT_QTY.BorderColor = System.Drawing.Color.Empty;
            this.lblFACT_QTY.Name = "lblFACT_QTY";
            this.lblFACT_QTY.UseCompatibleTextRendering = true;
            // 
            // txtDEF_WH
            // 
            this.txtDEF_WH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.txtDEF_WH.BorderColor = System.Drawing.Color.Empty;
            this.txtDEF_WH.DataMember = "PRDT.WH";
            this.txtDEF_WH.Enter2Tab = true;
            this.txtDEF_WH.FormatNullText = true;
            resources.ApplyResources(this.txtDEF_WH, "txtDEF_WH");
            this.txtDEF_WH.Name = "txtDEF_WH";
            this.txtDEF_WH.ReadOnly = true;
            this.txtDEF_WH.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWH_FormatString);
            // 
            // lblIDX
            // 
            resources.ApplyResources(this.lblIDX, "lblIDX");
            this.lblIDX.BorderColor = System.Drawing.Color.Empty;
            this.lblIDX.Name = "lblIDX";
            this.lblIDX.UseCompatibleTextRendering = true;
            // 
            // lblVALID_QTY
            // 
            resources.ApplyResources(this.lblVALID_QTY, "lblVALID_QTY");
            this.lblVALID_QTY.BorderColor = System.Drawing.Color.Empty;
            this.lblVALID_QTY.Name = "lblVALID_QTY";
            this.lblVALID_QTY.UseCompatibleTextRendering = true;
            // 
            // chkBAT
            // 
            resources.ApplyResources(this.chkBAT, "chkBAT");
            this.tableLayoutPanel2.SetColumnSpan(this.chkBAT, 2);
            this.chkBAT.DataMember = "PRDT.CHK_BAT";
            this.chkBAT.Name = "chkBAT";
            this.chkBAT.UseCompatibleTextRendering = true;
            // 
            // gbLine
            // 
            resources.ApplyResources(this.gbLine, "gbLine");
            this.gbLine.Name = "gbLine";
            this.gbLine.TabStop = false;
            // 
            // panCondition
            // 
            this.panCondition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panCondition.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panCondition, "panCondition");
            this.panCondition.Name = "panCondition";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPRD_NO, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPRD_NO, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblWH, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWH, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbPRDT_LIST, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPRDT_LIST, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCHK_WH, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCHK_PMARK, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkWH0, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            this.txtPRD_NO.BlankSearchType = ((EBlankSearchType)(0));
            this.txtPRD_NO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPRD_NO.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPRD_NO.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPRD_NO.ConditionType = ((EConditionType)(0));
            this.txtPRD_NO.CustomLocalDataJoin = null;
            this.txtPRD_NO.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPRD_NO, "txtPRD_NO");
            this.txtPRD_NO.Name = "txtPRD_NO";
            this.txtPRD_NO.QueryWinID = "PRDT_ALL";
            this.txtPRD_NO.SearchCaseSensitive = false;
            this.txtPRD_NO.TabStop = false;
            this.txtPRD_NO.TextChanged += new System.EventHandler(this.txtPRD_NO_TextChanged);
            this.txtPRD_NO.Enter += new System.EventHandler(this.txtPRD_NO_Enter);
            this.txtPRD_NO.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtPRD_NO_FormatString);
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
            this.txtWH.BlankSearchType = ((EBlankSearchType)(0));
            this.txtWH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWH.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtWH.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtWH.ConditionType = ((EConditionType)(0));
            this.txtWH.CustomLocalDataJoin = null;
            this.txtWH.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtWH, "txtWH");
            this.txtWH.Name = "txtWH";
            this.txtWH.SearchCaseSensitive = false;
            this.txtWH.TabStop = false;
            this.txtWH.TextChanged += new System.EventHandler(this.txtWH_TextChanged);
            this.txtWH.Enter += new System.EventHandler(this.txtWH_Enter);
            this.txtWH.Leave += new System.EventHandler(this.txtWH_Leave);
            this.txtWH.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtWH_FormatString);
            // 
            // cmbPRDT_LIST
            // 
            this.cmbPRDT_LIST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPRDT_LIST.DropDownWidth = 200;
            resources.ApplyResources(this.cmbPRDT_LIST, "cmbPRDT_LIST");
            this.cmbPRDT_LIST.Items.AddRange(new object[] {
            resources.GetString("cmbPRDT_LIST.Items"),
            resources.GetString("cmbPRDT_LIST.Items1"),
            resources.GetString("cmbPRDT_LIST.Items2"),
            resources.GetString("cmbPRDT_LIST.Items3")});
            this.cmbPRDT_LIST.Name = "cmbPRDT_LIST";
            // 
            // lblPRDT_LIST
            // 
            resources.ApplyResources(this.lblPRDT_LIST, "lblPRDT_LIST");
            this.lblPRDT_LIST.BorderColor = System.Drawing.Color.Empty;
            this.lblPRDT_LIST.Name = "lblPRDT_LIST";
            this.lblPRDT_LIST.UseCompatibleTextRendering = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnSubmit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnShowImage, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnShowImage
            // 
            this.btnShowImage.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnShowImage, "btnShowImage");
            this.btnShowImage.Name = "btnShowImage";
            this.btnShowImage.Click += new System.EventHandler(this.btnShowImage_Click);
            // 
            // chkCHK_WH
            // 
            resources.ApplyResources(this.chkCHK_WH, "chkCHK_WH");
            this.chkCHK_WH.Name = "chkCHK_WH";
            this.chkCHK_WH.UseCompatibleTextRendering = true;
            // 
            // chkCHK_PMARK
            // 
            resources.ApplyResources(this.chkCHK_PMARK, "chkCHK_PMARK");
            this.tableLayoutPanel1.SetColumnSpan(this.chkCHK_PMARK, 2);
            this.chkCHK_PMARK.Name = "chkCHK_PMARK";
            this.chkCHK_PMARK.UseCompatibleTextRendering = true;
            // 
            // chkWH0
            // 
            resources.ApplyResources(this.chkWH0, "chkWH0");
            this.chkWH0.Name = "chkWH0";
            this.chkWH0.UseCompatibleTextRendering = true;
            this.chkWH0.UseVisualStyleBackColor = true;
            this.chkWH0.CheckedChanged += new System.EventHandler(this.chkWH0_CheckedChanged);
            // 
            // cPelGroup
            // 
            this.cPelGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPelGroup.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.cPelGroup, "cPelGroup");
            this.cPelGroup.Name = "cPelGroup";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.ctxt4butGroup, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // ctxt4butGroup
            // 
            this.ctxt4butGroup.BackColor = System.Drawing.SystemColors.Window;
            this.ctxt4butGroup.BilNo = null;
            this.ctxt4butGroup.BlankSearchType = ((EBlankSearchType)(0));
            this.ctxt4butGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctxt4butGroup.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctxt4butGroup.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctxt4butGroup.ConditionType = ((EConditionType)(0));
            this.ctxt4butGroup.CustomLocalDataJoin = null;
            this.ctxt4butGroup.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctxt4butGroup, "ctxt4butGroup");
            this.ctxt4butGroup.Name = "ctxt4butGroup";
            this.ctxt4butGroup.SearchCaseSensitive = false;
            this.ctxt4butGroup.TabStop = false;
            this.ctxt4butGroup.Enter += new System.EventHandler(this.ctxt4butGroup_Enter);
            // 
            // CMPrdtStatAsst
            // 
            this.Name = "CMPrdtStatAsst";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CMPrdtStatAsst_Load);
            this.palMain.ResumeLayout(false);
            this.panViewer.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tpStoreInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStoreInfo)).EndInit();
            this.tbStoreShInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgStoreSh)).EndInit();
            this.tpOtherInfo.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tpPriceInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPriceInfo)).EndInit();
            this.tpStoreInfo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStoreInfo1)).EndInit();
            this.panViewerTop.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panCondition.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.cPelGroup.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #region 属性

        //是否检查W仓
        public bool CHK_WH
        {
            get { return chkCHK_WH.Checked; }
            set { chkCHK_WH.Checked = value; }
        }

        /// <summary>
        /// 产品代号
        /// </summary>
        public string PRD_NO
        {
            get
            {
                return txtPRD_NO.Text;
            }
            set
            {
                // A null value is stored as "", so the Length checks in the submit button and
                // UpdateData never see null.
                txtPRD_NO.Text = value ?? "";
            }
        }
      

        /// <summary>
        /// 库存部门
        /// </summary>
        public string GROUP_DEP
        {
            get
            {
                return ctxt4butGroup.Text;
            }
            set
            {
                // A null value is stored as ""; this text is the semicolon list that GetGroupWhere
                // splits.
                ctxt4butGroup.Text = value ?? "";
            }
        }

        //批号
        public string BatNo
        {
            get { return _batNo; }
            set { _batNo = value; }
        }

        /// <summary>
        /// 附注
        /// </summary>
        public string PRD_MARK
        {
            get
            {
                // Builds the mark string from the boxes OnLoad created, so the result is "" before
                // OnLoad or when marks are off.
                StringBuilder sbPrdMark = new StringBuilder();

                if (_prd_MarkCtrls.Count > 0)
                {
                    // In segmented mode each segment is left-padded with spaces to its SIZE, taken
                    // in ITM order. Example: sizes 3 and 2 with texts "A" and "B" give "  A B".
                    // Text longer than its size is kept whole.
                    if (PMarkHelper.RunBySubsection())
                    {
                        DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            string fld = rows[i]["FLDNAME"].ToString().ToUpper();
                            string txt = ((CTextBox4Button)_prd_MarkCtrls[fld]).Text;
                            sbPrdMark.Append(txt.PadLeft(Convert.ToInt32(rows[i]["SIZE"])));
                        }
                    }
                    else
                    {
                        // Non-segmented mode returns the single box text unchanged.
                        sbPrdMark.Append(((CTextBox4Button)_prd_MarkCtrls["PRD_MARK"]).Text);
                    }
                }

                return sbPrdMark.ToString();
            }
            set
            {
                // Cuts the value into consecutive pieces of each segment's SIZE, in ITM order. A
                // short value gives a partial last piece, then empty ones. Example: "ABCDE" with
                // sizes 3, 4 and 2 gives "ABC", "DE" and "".
                string sPmark = value;

                if (_prd_MarkCtrls.Count > 0)
                {
                    if (PMarkHelper.RunBySubsection())
                    {
                        DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                        // An empty value clears every segment box instead of slicing.
                        if (sPmark.Length > 0)
                        {
                            int nIndex = 0;
                            for (int i = 0; i < rows.Length; i++)
                            {
                                string fld = rows[i]["FLDNAME"].ToString().ToUpper();
                                int length = Convert.ToInt32(rows[i]["SIZE"]);
                                ((CTextBox4Button)_prd_MarkCtrls[fld]).Text = ((sPmark.Length >= (length + nIndex)) ? sPmark.Substring(nIndex, length) : ((sPmark.Length - nIndex) > 0 ? sPmark.Substring(nIndex, (sPmark.Length - nIndex)) : string.Empty));
                                nIndex += length;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < rows.Length; i++)
                            {
                                string fld = rows[i]["FLDNAME"].ToString().ToUpper();
                                ((CTextBox4Button)_prd_MarkCtrls[fld]).Text = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        ((CTextBox4Button)_prd_MarkCtrls["PRD_MARK"]).Text = sPmark;
                    }
                }
                
            }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        public string WH
        {
            get
            {
                return txtWH.Text;
            }
            set
            {
                txtWH.Text = value ?? "";
            }
        }

        /// <summary>
        /// 计算日期
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        #endregion

        /// <summary>
        /// 设置界面样式
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Adds product-mark entry boxes below the first condition row, and only when product
            // marks are in use.
            if (PMarkHelper.RunByPMark())
            {
                Point pointStart = lblPRD_NO.Location;
                // The first box starts at the left edge of the product label, at Y 32.
                Point point = new Point(pointStart.X, 32);

                if (PMarkHelper.RunBySubsection())//按分段显示
                {
                    DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");

                    // Places two segments per row. Each odd index moves 168 pixels right, and each
                    // even index above zero starts a new row 24 pixels lower. Example: indexes 0
                    // to 3 land at (X,32), (X+168,32), (X,56) and (X+168,56). A 72-wide label plus
                    // an 88-wide box fits inside each 168 step.
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (i > 0)
                        {
                            if ((i % 2) == 0)
                            {
                                point = new Point(lblPRD_NO.Location.X, point.Y + 24);
                            }
                            else
                            {
                                point = new Point(point.X + 168, point.Y);
                            }
                        }

                        //标签
                        CLabel lbl = new CLabel();
                        lbl.Location = point;
                        lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        lbl.Size = new System.Drawing.Size(72, 20);
                        lbl.Text = rows[i]["DSC"].ToString();

                        panCondition.Controls.Add(lbl);

                        //控件
                        CTextBox4Button txt4btn = new CTextBox4Button();
                        txt4btn.Location = new Point(point.X + 72, point.Y);
                        txt4btn.Size = new System.Drawing.Size(88, 21);
                        // The entry length is capped at the segment SIZE, the same width the
                        // PRD_MARK getter pads to.
                        txt4btn.TextBox.MaxLength = Convert.ToInt32(rows[i]["SIZE"]);
                        txt4btn.Enter += new EventHandler(PMark_Enter);
                        txt4btn.FormatString += new ConvertEventHandler(PMark_FormatString);
                        // Tag keeps FLDNAME in its stored case for PMark_Enter and
                        // PMark_FormatString. The dictionary key below is upper-cased for the
                        // PRD_MARK property.
                        txt4btn.Tag = rows[i]["FLDNAME"].ToString();

                        //查询挂窗
                        switch (rows[i]["TYPE"].ToString())
                        {
                            case "0": //AA部分
                                txt4btn.QueryWinID = "PMARK_DSC";
                                break;
                            case "1": //AB部分
                                txt4btn.QueryWinID = "PMARK_DSC1";
                                break;
                            case "2": //AC部分
                                txt4btn.QueryWinID = "PMARK_DSC2";
                                break;
                        }

                        panCondition.Controls.Add(txt4btn);

                        _prd_MarkCtrls[rows[i]["FLDNAME"].ToString().ToUpper()] = txt4btn;

                    }

                    //判断高度
                    if (point.Y + 24 > this.panCondition.Height)
                    {
                        this.Height += (point.Y + 24 - this.panCondition.Height);
                    }
                }
                else//不按分段显示
                {
                    //标签
                    CLabel lbl = new CLabel();
                    lbl.Location = point;
                    lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    lbl.Size = new System.Drawing.Size(72, 20);
                    lbl.Text = CompHelper.Information.SystemInfo.MARK_NAME;

                    panCondition.Controls.Add(lbl);

                    //文本控件
                    CTextBox4Button txt4Btn = new CTextBox4Button();
                    txt4Btn.Location = new Point(point.X + 72, point.Y);
                    txt4Btn.Size = new System.Drawing.Size(256, 20);
                    txt4Btn.QueryWinID = "PRD_MARK1";

                    panCondition.Controls.Add(txt4Btn);

                    _prd_MarkCtrls["PRD_MARK"] = txt4Btn;
                }

                //刷新按钮位置
                if (point.Y > btnSubmit.Location.Y)
                {
                    btnSubmit.Top = point.Y;
                    btnShowImage.Top = point.Y;
                }
            }

            //初始化检索方式
            ((System.Windows.Forms.ListControl)(this.cmbPRDT_LIST)).SelectedIndex = 0;
            chkCHK_PMARK.Checked = true;

            if (ParentKey != null)
                InitDataSet = ((CBaseKEY)ParentKey).InitDataSet;

            // Company bosses (COMP_BOSS "T") skip these checks. For other users, an ASSTSTOREINFO
            // or ASSTPRICEINFO row with SPC_ID "F" unbinds and disables the matching fields, and
            // having no such row keeps them.
            if (InitDataSet != null && InitDataSet.Tables.Contains("FX_SPC_PSWD") && InitDataSet.ExtendedProperties["COMP_BOSS"].ToString() != "T")
            {
                DataRow[] rows = InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='ASSTSTOREINFO'");
                if (rows != null && rows.Length > 0 && rows[0]["SPC_ID"].ToString() == "F")
                {
                    txtVALID_QTY.DataMember = "";
                    txtFACT_QTY.DataMember = "";
                    gridStoreInfo.DataMember = "";
                    gridStoreInfo.Enabled = false;
                    dgStoreSh.DataMember = "";
                    dgStoreSh.Enabled = false;
                    gridStoreInfo1.DataMember = "";
                    gridStoreInfo1.Enabled = false;
                }
                rows = InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='ASSTPRICEINFO'");
                if (rows != null && rows.Length > 0 && rows[0]["SPC_ID"].ToString() == "F")
                {
                    txtUPR.DataMember = "";
                    txtUPR_LEVEL1.DataMember = "";
                    txtUPR_LEVEL2.DataMember = "";
                    txtUPR_LEVEL3.DataMember = "";
                    txtUPR_LEVEL4.DataMember = "";
                    txtUPR_LEVEL5.DataMember = "";
                    txtUP_MIN.DataMember = "";
                    txtUP_MAX.DataMember = "";
                    gridPriceInfo.DataMember = "";
                    gridPriceInfo.Enabled = false;
                }
                rows = InitDataSet.Tables["FX_SPC_PSWD"].Select("CTRL_ID='ASSTCOSTINFO'");
                // Cost works the other way round: standard cost stays bound only when an
                // ASSTCOSTINFO row exists with SPC_ID "T", so a missing row also hides it.
                if (rows == null || rows.Length == 0 || rows[0]["SPC_ID"].ToString() != "T")
                {
                    txtCST_STD.DataMember = "";
                }
            }
            base.OnLoad(e);
            if (!DesignMode)
            {
                // At 120 DPI or more the form is scaled by 1.2 and moved up and left. Example:
                // Left 500 becomes 350 (minus 30%) and Top 300 becomes 240 (minus 20%).
                if (ScareDpiHelp.ScaleDipPro >= 120)
                {
                    this.Scale(new System.Drawing.SizeF(1.2f, 1.2f));
                    this.Left = this.Left - CommonHelper.Convert2Int(Math.Round(this.Left * 0.3, 0));
                    this.Top = this.Top - CommonHelper.Convert2Int(Math.Round(this.Top * 0.2, 0));
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Clears earlier error marks first, so only fields that are still empty are flagged.
            CErrorDataHelper.SetError(txtWH, "");
            CErrorDataHelper.SetError(txtPRD_NO, "");

            // The department list is checked only while the group panel is visible, that is, when
            // the user has a CTRL_GROUP_COMP setting.
            if (this.cPelGroup.Visible)
            {
                CErrorDataHelper.SetError(this.ctxt4butGroup, "");
                if (this.GROUP_DEP.Length == 0)
                {
                    CErrorDataHelper.SetError(this.ctxt4butGroup, ResourceHelper.ResourceManager["SYS.JC_JT_PROP.DEP_FGSISNULL"]);
                }
            }

            if (WH.Length == 0)
            {
                CErrorDataHelper.SetError(txtWH, ResourceHelper.ResourceManager["COMMON.HINT.WHNULL"]);
            }
            if (PRD_NO.Length == 0)
            {
                CErrorDataHelper.SetError(txtPRD_NO, ResourceHelper.ResourceManager["COMMON.HINT.PRDNO_ISNULL"]);
            }

            // RefreshForm runs even when a field is flagged. The UpdateData override skips the
            // query when WH or PRD_NO is empty, so the old data stays on screen.
            RefreshForm();
        }

        /// <summary>
        /// 显示产品图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowImage_Click(object sender, EventArgs e)
        {
            // Needs only a product number; the warehouse is not used for the picture.
            CErrorDataHelper.SetError(txtPRD_NO, "");

            if (PRD_NO.Length == 0)
            {
                CErrorDataHelper.SetError(txtPRD_NO, ResourceHelper.ResourceManager["COMMON.HINT.PRDNO_ISNULL"]);
                return;
            }
            
            // GETPIC with the product number asks the Prdt.rem object for the picture, and the
            // result goes straight to the viewer, which is then raised above the grids.
            Dictionary<string,object> dic= new Dictionary<string, object>();
            dic.Add("GETPIC", "");
            dic.Add("PRD_NO", txtPRD_NO.Text);
            _img.ShowImage(CObjectDataManager.GetObject("Prdt.rem", dic));
            _img.Show();
            _img.BringToFront();
            
            GC.Collect();
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        protected override void UpdateData()
        {
            try
            {
                // Nothing is queried unless both warehouse and product are set. In that case
                // EditDataSet keeps its previous contents.
                if (WH.Length > 0 && PRD_NO.Length > 0)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic["PRDTASSTPAGE"] = "";
                    dic["PRD_NO"] = this.PRD_NO;
                    dic["PRD_MARK"] = this.PRD_MARK;
                    dic["WH"] = this.WH;
                    dic["DATETIME"] = this._date;
                    dic["LISTTYPE"] = this.cmbPRDT_LIST.SelectedIndex.ToString();
                    dic["CHK_WH"] = this.chkCHK_WH.Checked;
                    // The chkWH0 state is sent as GETWHTREE, and the department text as
                    // ASST_GROUP_COMP.
                    dic["GETWHTREE"] = this.chkWH0.Checked;
                    dic["BAT_NO"] = _batNo;
                    dic["ASST_GROUP_COMP"] = this.ctxt4butGroup.Text;

                    // With the mark check off, the query ignores product marks by sending an empty
                    // PRD_MARK.
                    if (!chkCHK_PMARK.Checked)
                        dic["PRD_MARK"] = "";
                    EditDataSet = (DataSet)CDataSetDataManager.GetDataSet("PrdtAsst.rem", dic);

                    // The three stock tables are passed to PMarkHelper before binding. PRICEINFO
                    // is not passed.
                    PMarkHelper.CreatePMarkForReport(EditDataSet.Tables["STOREINFO"]);
                    PMarkHelper.CreatePMarkForReport(EditDataSet.Tables["SH_PRDT1"]);
                    PMarkHelper.CreatePMarkForReport(EditDataSet.Tables["STORCINFO1"]);

                    // In segmented mode the raw PRD_MARK column of the first stock grid is hidden
                    // as well as PRD_NO.
                    if (PMarkHelper.RunBySubsection())
                    {
                        gridStoreInfo.HideFields = "PRD_NO\nPRD_MARK";
                    }
                    else
                    {
                        gridStoreInfo.HideFields = "PRD_NO";
                    }

                    // Hides the picture so it does not stay over the new results.
                    _img.Hide();
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.Write("PRDT_STAT_ASST_ERROR:" + e.Message);
            }
        }

        /// <summary>
        /// 数据绑定前处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnBeforeDataBind(object sender, CKeyEventArgs e)
        {
            base.OnBeforeDataBind(sender, e);
        }

        /// <summary>
        /// 类型.数量小数位数
        /// </summary>
        private void SetAmtLength(){
            // POI_QTY is a decimal-place count. For example, 2 gives the format "F2", which shows
            // 12.5 as 12.50.
            string POI_QTY = CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString();
            if (!string.IsNullOrEmpty(POI_QTY))
            {

                // Only the first stock grid is changed here. The other two stock grids get "N"
                // formats in their AfterRefresh handlers.
                foreach (DataGridColumnStyle columnStyle in this.gridStoreInfo.DBGridTableStyle.GridColumnStyles)
                {
                    if (columnStyle is CGridTextBoxColumn)
                    {
                        CGridTextBoxColumn gridTextBoxColumn = (columnStyle as CGridTextBoxColumn);
                        string columnName = gridTextBoxColumn.ColumnName;

                        if (columnName == "VALID_QTY" || columnName == "FACT_QTY")
                            gridTextBoxColumn.Format = "F" + POI_QTY;
                    }
                }

            }
            
        }
        /// <summary>
        /// 数据绑定后处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnAfterDataBind(object sender, CKeyEventArgs e)
        {
            // Builds a composite format such as "{0:F2}". An empty box is first set to "0", so it
            // shows 0.00 rather than staying blank.
            string sQty = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY + "}";
            if (this.txtVALID_QTY.Text == string.Empty)
            {
                this.txtVALID_QTY.Text = "0";
            }
            this.txtVALID_QTY.Text = string.Format(sQty, Convert.ToDecimal(this.txtVALID_QTY.Text));
            if (this.txtFACT_QTY.Text == string.Empty)
            {
                this.txtFACT_QTY.Text = "0";
            }
            this.txtFACT_QTY.Text = string.Format(sQty, Convert.ToDecimal(this.txtFACT_QTY.Text));

            // Runs after binding so the grid's table style already holds the bound columns.
            SetAmtLength();//设置类型.数量小数位数
            this.gridPriceInfo.DisableAll();
            this.gridStoreInfo.DisableAll();
            this.dgStoreSh.DisableAll();
            this.gridStoreInfo1.DisableAll();
        }


        /// <summary>
        /// 进入产品代号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPRD_NO_Enter(object sender, EventArgs e)
        {
            // The product lookup lists only products whose NOUSE_DD is empty or later than the
            // query date, written in the system date pattern.
            txtPRD_NO.RowFilter = "NOUSE_DD IS NULL OR NOUSE_DD > '" + this._date.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "'";
        }

        /// <summary>
        /// 进入仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtWH_Enter(object sender, EventArgs e)
        {
            // With no group panel, or a department list containing the ######## code, the plain
            // WH1 lookup is used, filtered only by STOP_DD.
            if (this.cPelGroup.Visible == false || ((";" + this.ctxt4butGroup.Text + ";").IndexOf(";########;") >= 0))
            {
                txtWH.QueryWinID = "WH1";
                txtWH.RowFilter = "STOP_DD IS NULL OR STOP_DD > '" + this._date.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "'";
            }
            else
            {
                // With the group panel shown but no departments chosen, the lookup is cleared and
                // the user is told to pick departments first.
                if (string.IsNullOrEmpty(this.ctxt4butGroup.Text))
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["SYS.JC_JT_PROP.DEP_FGSISNULL"]);
                    txtWH.QueryWinID = "";
                    txtWH.RowFilter = "";
                }
                else
                {
                    // The group lookup shows only warehouses matching GetGroupWhere that are not
                    // stopped by the query date. txtWH_FormatString and txtWH_Leave test this
                    // QueryWinID to choose the matching table.
                    txtWH.QueryWinID = "__SKIPGROUP__WH";
                    txtWH.RowFilter = GetGroupWhere() + " AND (STOP_DD IS NULL OR STOP_DD > '" + this._date.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "')";
                }
            }
        }

        private void gridStoreInfo_LoadCustomFields(object sender, EventArgs e)
        {
            // Both stock grids add their product-mark columns through PMarkHelper when they load
            // custom fields.
            PMarkHelper.CreateFieldsForReport((CDataGrid)sender);
        }

        private void dgStoreSh_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForReport((CDataGrid)sender);
        }

        #region PMark

        /// <summary>
        /// Before a mark lookup opens, it narrows the list to the box's own field (from Tag), plus
        /// the product or its index as the window needs.
        /// </summary>
        private void PMark_Enter(object sender, EventArgs e)
        {
            CTextBox4Button ctl = (CTextBox4Button)sender;
            string fld = ctl.Tag.ToString();

            if (ctl.QueryWinID == "PMARK_DSC1")
            {
                // PMARK_DSC1 entries are kept per product, so the filter adds the current product
                // number with quotes doubled.
                ctl.RowFilter = "FLDNAME='" + fld + "' and PRD_NO='" + txtPRD_NO.Text.Replace("'", "''") + "'";
            }
            else if (ctl.QueryWinID == "PMARK_DSC2")
            {
                // PMARK_DSC2 entries are kept per product index (IDX1). An unknown product filters
                // on an empty IDX1.
                DataRow row = new DataAssistant().LocalDataAssistant("PRDT").Find(txtPRD_NO.Text);
                if (row != null)
                {
                    ctl.RowFilter = "FLDNAME='" + fld + "' and IDX1='" + row["IDX1"].ToString() + "'";
                }
                else
                {
                    ctl.RowFilter = "FLDNAME='" + fld + "' and IDX1=''";
                }
            }
            else
            {
                ctl.RowFilter = "FLDNAME='" + fld + "' ";
            }
        }

        /// <summary>
        /// Swaps the displayed code for its DSC description using the same keys as PMark_Enter. The
        /// value is left unchanged when no row or no DSC column is found.
        /// </summary>
        private void PMark_FormatString(object sender, ConvertEventArgs e)
        {
            CTextBox4Button ctl = (CTextBox4Button)sender;
            string fld = ctl.Tag.ToString();

            if (ctl.QueryWinID == "PMARK_DSC1")
            {
                DataRow row = new DataAssistant().LocalDataAssistant("PMARK_DSC1").Find(e.Value.ToString(), fld, txtPRD_NO.Text);
                if (row != null && row.Table.Columns.Contains("DSC"))
                {
                    e.Value = row["DSC"].ToString();
                }
            }
            else if (ctl.QueryWinID == "PMARK_DSC2")
            {
                DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(txtPRD_NO.Text);
                if (prdtRow != null && prdtRow.Table.Columns.Contains("IDX1"))
                {
                    DataRow row = new DataAssistant().LocalDataAssistant("PMARK_DSC2").Find(e.Value.ToString(), fld, prdtRow["IDX1"].ToString());
                    if (row != null && row.Table.Columns.Contains("DSC"))
                    {
                        e.Value = row["DSC"].ToString();
                    }
                }
            }
            else
            {
                DataRow row = new DataAssistant().LocalDataAssistant("PMARK_DSC").Find(e.Value.ToString(), fld);
                if (row != null && row.Table.Columns.Contains("DSC"))
                {
                    e.Value = row["DSC"].ToString();
                }
            }
        }

        #endregion

        private void txtPRD_NO_FormatString(object sender, ConvertEventArgs e)
        {
            // Displays the product NAME from the local PRDT table in place of the code.
            new DataAssistant().LocalDataAssistant("PRDT").FormatString("NAME", e);
        }

        private void txtPRD_NO_TextChanged(object sender, EventArgs e)
        {
            // A new product number hides a picture that belongs to the old one.
            if (this._img.Visible)
            {
                this._img.Hide();
            }
        }

        private void txtWH_FormatString(object sender, ConvertEventArgs e)
        {
            // The table follows txtWH's current lookup, not the sender's. txtDEF_WH shares this
            // handler, so it also reads names from the group table once txtWH has used the group
            // lookup.
            string tableName = string.Empty;

            if (this.txtWH.QueryWinID == "WH1")
            {
                tableName = "MY_WH";
            }
            else
            {
                tableName = "__SKIPGROUP__MY_WH";
            }

            new DataAssistant().LocalDataAssistant(tableName).FormatString("NAME", e);
        }

        private void txtIDX_FormatString(object sender, ConvertEventArgs e)
        {
            new DataAssistant().LocalDataAssistant("INDX").FormatString("NAME", e);
        }

        private void txtWH_TextChanged(object sender, EventArgs e)
        {
            // CHK_WH is enabled again on each change and disabled below only when the chosen
            // warehouse does not allow it.
            chkCHK_WH.Enabled = true;

            // The warehouse is checked only when chkWH0 is off and some text is present. Otherwise
            // the checkbox stays enabled.
            if (this.chkWH0.Checked == false
                    && this.txtWH.Text.Length > 0)
            {
                DataRow whRows;
                // The group table is used only when the panel is visible with a non-empty
                // department list that lacks the ######## code, the same test as in txtWH_Leave.
                if (this.cPelGroup.Visible == false || string.IsNullOrEmpty(this.ctxt4butGroup.Text) || (";" + this.ctxt4butGroup.Text + ";").IndexOf(";########;") >= 0)
                {
                    whRows = new DataAssistant().LocalDataAssistant("MY_WH").Find(this.txtWH.Text);
                }
                else
                {
                    // A warehouse outside the group filter reverts to OldText and shows a message.
                    // Returning here leaves CHK_WH enabled.
                    DataRow[] rows = new DataAssistant().LocalDataAssistant("__SKIPGROUP__MY_WH").Select(GetGroupWhere() + "AND WH = '" + this.txtWH.Text.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        this.txtWH.Text = this.txtWH.OldText;
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                        return;
                    }
                    else
                    {
                        whRows = rows[0];
                    }
                }

                // CHK_WH can stay on only when the warehouse row has a CHK_WH column set to "T". A
                // missing row also clears it.
                if (whRows == null || whRows.Table.Columns.Contains("CHK_WH") == false
                    || whRows["CHK_WH"].ToString().Equals("T") == false)
                {
                    chkCHK_WH.Enabled = false;
                    chkCHK_WH.Checked = false;
                }
            }
        }

        private void gridStoreInfo_EnableRow(object sender, GridEnableEventArgs e)
        {
        }

        #region IDesDesign 成员

        /// <summary>
        /// 虚拟设计控件
        /// </summary>
        /// <returns></returns>
        public  void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        /// <summary>
        /// 获取控件
        /// </summary>
        /// <returns></returns>
        public Control GetContainer()
        {
            // Maps the selected tab to its grid: 0 is stock, 1 is batch stock, 3 is price and 4 is
            // stock 1. Tab 2 holds no grid, so it and any other index fall back to the stock grid.
            CDataGrid grid = this.gridStoreInfo;

            if (tabMain.SelectedIndex == 0)
            {
                grid = this.gridStoreInfo;
            }
            else if (tabMain.SelectedIndex == 1)
            {
                grid = this.dgStoreSh;
            }
            else if (tabMain.SelectedIndex == 3)
            {
                grid = this.gridPriceInfo;
            }
            else if (tabMain.SelectedIndex == 4)
            {
                grid = this.gridStoreInfo1;
            }
            return grid;

        }

        /// <summary>
        /// 获取设计窗体
        /// </summary>
        /// <returns></returns>
        public DesContainerControl GetDesignView()
        {
            // Uses the same tab-to-grid choice as GetContainer and converts that grid for the
            // designer.
            CDataGrid grid = this.gridStoreInfo;

            if (tabMain.SelectedIndex == 0)
            {
                grid = this.gridStoreInfo;
            }
            else if (tabMain.SelectedIndex == 1)
            {
                grid = this.dgStoreSh;
            }
            else if (tabMain.SelectedIndex == 3)
            {
                grid = this.gridPriceInfo;
            }
            else if (tabMain.SelectedIndex == 4)
            {
                grid = this.gridStoreInfo1;
            }
            return DesManagement.ConvertFromDataGrid(grid);
        }

        #endregion

        private void CMPrdtStatAsst_Load(object sender, EventArgs e)
        {
            // Applies the saved PrdtStatAsst view to the grid of the selected tab;
            // tabMain_SelectionChanged repeats this on each tab change.
            IDesDesign design = this; if (design != null) { Control container = design.GetContainer(); ViewHelper.ImplementView("PrdtStatAsst", container, null); }
            this.GetCompSpc = CommonHelper.GetSpcPswd(LoginUserHelper.USERID, "CTRL_GROUP_COMP");
            CompanyInfo companyInfo = CompHelper.Information.CompanyInfo;
            // The group panel is hidden when the company department is ######## or the user has no
            // CTRL_GROUP_COMP setting. Every later group branch tests this visibility.
            if (companyInfo.DEP == "########" || (string.IsNullOrEmpty(this.GetCompSpc) == true))
            {
                this.cPelGroup.Visible = false;
            }
            else
            {
                // The semicolon wrapping makes the test match whole codes. Example: with
                // "D01;D02", company DEP D0 does not match D01 and is appended, giving
                // "D01;D02;D0", while D02 matches and nothing is appended.
                if ((";" + this.GetCompSpc + ";").IndexOf(";" + CompHelper.Information.CompanyInfo.DEP + ";") < 0)
                {
                    this.GetCompSpc = this.GetCompSpc + ";" + CompHelper.Information.CompanyInfo.DEP;
                }
                this.ctxt4butGroup.Text = this.GetCompSpc;
            }
        }

        private void tabMain_SelectionChanged(object sender, EventArgs e)
        {
            IDesDesign design = this; if (design != null) { Control container = design.GetContainer(); ViewHelper.ImplementView("PrdtStatAsst", container, null); }
        }

        private void gridStoreInfo_BeforeRefresh(object sender, EventArgs e)
        {
            // Both stock grids get bill decimal places and a read-only QTY right on every refresh.
            // The price and stock-1 grids get only the decimal places.
            CDataGridSetupHelper.SetBillDecimalDigits(sender as CDataGrid);

            (sender as CDataGrid).FormRights.QTY = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.Readonly;
        }

        private void dgStoreSh_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(sender as CDataGrid);

            (sender as CDataGrid).FormRights.QTY = Priratec.Common.CommonVar.Rights.ReadWriteRightsType.Readonly;
        }

        private void gridPriceInfo_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(sender as CDataGrid);
        }

        private void gridStoreInfo1_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(sender as CDataGrid);
        }

        private void dgStoreSh_AfterRefresh(object sender, EventArgs e)
        {
            formatQtyPoing(sender);
        }

        /// <summary>
        /// Sets the "N" format with POI_QTY places on VALID_QTY and FACT_QTY. Unlike "F", it adds
        /// group separators, so 1234.5 with 2 places shows as 1,234.50 in an en-US culture.
        /// </summary>
        private void formatQtyPoing(object sender)
        {
            CDataGrid tempGrid = sender as CDataGrid;
            CGridTextBoxColumn ctb = tempGrid.DBGridTableStyle.GridColumnStyles["VALID_QTY"] as CGridTextBoxColumn;
            ctb.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;

            ctb = tempGrid.DBGridTableStyle.GridColumnStyles["FACT_QTY"] as CGridTextBoxColumn;
            ctb.Format = "N" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY;
        }

        private void gridStoreInfo1_AfterRefresh(object sender, EventArgs e)
        {
            formatQtyPoing(sender);
        }

        private void chkWH0_CheckedChanged(object sender, EventArgs e)
        {
            // With chkWH0 on, CHK_WH is always available. Turning it off clears the box and then
            // reruns the warehouse check, which enables it again, still unchecked, when the
            // warehouse has CHK_WH "T" or the warehouse text is empty.
            if (this.chkWH0.Checked)
            {
                chkCHK_WH.Enabled = true;
            }
            else
            {
                chkCHK_WH.Checked = false;
                chkCHK_WH.Enabled = false;
                this.txtWH_TextChanged(null, null);
            }
        }

        private void gridStoreInfo_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid tempGrid = sender as CDataGrid;
            CGridTextBoxColumn gt;
            // Hooks a double-click drill-down on each column whose name is a
            // CMWhPrdtDetail.DetailType member. The editor's Tag points back to its column so the
            // handler can find it.
            foreach (string dataField in Enum.GetNames(typeof(CMWhPrdtDetail.DetailType)))
            {
                gt = tempGrid.DBGridTableStyle.GridColumnStyles[dataField] as CGridTextBoxColumn;
                if ((object)gt != null)
                {
                    gt.Editor.Tag = gt;
                    gt.Editor.DoubleClick += new EventHandler(_colQty_DoubleClick);
                }
            }
        }

        void _colQty_DoubleClick(object sender, EventArgs e)
        {
            // Finds the column from the editor's Tag and the grid from the editor's parent, then
            // reads the grid's current row through the form's BindingContext.
            CGridTextBoxColumn gt = (sender as CTextBox).Tag as CGridTextBoxColumn;

            CDataGrid tempGrid = (sender as CTextBox).Parent as CDataGrid;

            CMWhPrdtDetail detail = new CMWhPrdtDetail(((CBaseKEY)base.ParentKey).Pgm, ((CBaseKEY)base.ParentKey).FormRights, ((CBaseKEY)base.ParentKey).PropertyDataHelper);

            detail.StartPosition = FormStartPosition.CenterParent;

            DataRowView dataRow = this.BindingContext[tempGrid.DataSource, tempGrid.DataMember].Current as DataRowView;

            detail.WH = dataRow["WH"].ToString();
            detail.WH_Name = dataRow["WH_NAME"].ToString();
            detail.Prdt_NO = dataRow["PRD_NO"].ToString();
            // Uses the product NAME from the local PRDT table, and the product code itself when
            // the product is not found there.
            DataRow prdtRow = new DataAssistant().LocalDataAssistant("PRDT").Find(dataRow["PRD_NO"]);
            if (prdtRow == null)
            {
                detail.Prdt_Name = dataRow["PRD_NO"].ToString();
            }
            else
            {
                detail.Prdt_Name = prdtRow["NAME"].ToString();
            }
            detail.Prdt_Mark = dataRow["PRD_MARK"].ToString();
            // The column name parses as a DetailType because only such columns got this handler.
            detail.DType = (CMWhPrdtDetail.DetailType)Enum.Parse(typeof(CMWhPrdtDetail.DetailType), gt.ColumnName);
            detail.Text = gt.HeaderText + ResourceCenter.ResourceManager["SYS.CHKTASK.DETAILSEE"] + " : " + (sender as CTextBox).Text;
            detail.Bat_NO = dataRow["BAT_NO"].ToString();
            // After OK, walks up from ParentKey to the first CUserControl and opens the chosen
            // bill there. A fresh CUserControl is used when none is found.
            if (detail.ShowDialog() == DialogResult.OK)
            {
                CUserControl getUserControl = new CUserControl();
                Control getCurrentControl = base.ParentKey;
                while (true)
                {
                    if (getCurrentControl is CUserControl)
                    {
                        getUserControl = getCurrentControl as CUserControl;
                        break;
                    }
                    if (getCurrentControl.Parent == null)
                    {
                        break;
                    }
                    getCurrentControl = getCurrentControl.Parent;
                }
                CommonHelper.JumpBill(detail.BIL_ID, detail.BIL_NO, getUserControl);
            }
        }

        private void ctxt4butGroup_Enter(object sender, EventArgs e)
        {
            // Opens the multi-select department picker only when the user has a CTRL_GROUP_COMP
            // list. Its choices are exactly those codes, each with its name from GetDepName.
            if (string.IsNullOrEmpty(this.GetCompSpc) == false)
            {
                CTextBox4Button txtCtrl = sender as CTextBox4Button;
                using (CMultiSelectForm frmQueryWindow = new CMultiSelectForm())
                {
                    DataTable dtNewRows = new DataTable();

                    dtNewRows.Columns.Add(new DataColumn("DEP", typeof(string)));
                    dtNewRows.Columns.Add(new DataColumn("DEP_NAME", typeof(string)));

                    string[] values = this.GetCompSpc.Split(';');

                    for (int i = 0; i < values.Length; i++)
                    {
                        DataRow dr = dtNewRows.NewRow();
                        dr["DEP"] = values[i].ToString();
                        dr["DEP_NAME"] = GetDepName(values[i].ToString());
                        dtNewRows.Rows.Add(dr);
                    }

                    dtNewRows.AcceptChanges();

                    frmQueryWindow.DataSource = dtNewRows;

                    frmQueryWindow.SelectField = "DEP";
                    frmQueryWindow.DisplayFields = new string[] { "DEP", "DEP_NAME" };
                    frmQueryWindow.CreateByTextBox = false;
                    frmQueryWindow.ReturnValue = txtCtrl.Text;
                    // Only a Yes result replaces the department text; any other result keeps the
                    // earlier list.
                    if (frmQueryWindow.ShowDialog() == DialogResult.Yes)
                    {
                        txtCtrl.Text = frmQueryWindow.ReturnValue;
                    }
                }
            }
        }

        private void txtWH_Leave(object sender, EventArgs e)
        {
            // Checks the warehouse on leaving the box. An empty text is accepted, and an unknown
            // code reverts to OldText with a message.
            if (string.IsNullOrEmpty(this.txtWH.Text) == false)
            {
                DataRow row;
                if (this.cPelGroup.Visible == false || string.IsNullOrEmpty(this.ctxt4butGroup.Text) || (";" + this.ctxt4butGroup.Text + ";").IndexOf(";########;") >= 0)
                {
                    row = new DataAssistant().LocalDataAssistant("MY_WH").Find(this.txtWH.Text);
                }
                else
                {
                    row = new DataAssistant().LocalDataAssistant("__SKIPGROUP__MY_WH").Find(this.txtWH.Text);
                }
                if (row != null)
                {
                    // In group lookup mode the warehouse must also pass the group filter and not
                    // be stopped by the query date, or it reverts the same way.
                    if (this.txtWH.QueryWinID == "__SKIPGROUP__WH")
                    {
                        DataRow[] rows = new DataAssistant().LocalDataAssistant("__SKIPGROUP__MY_WH").Select(GetGroupWhere() + " AND (STOP_DD IS NULL OR STOP_DD > " + "'" + this._date.ToString(CompHelper.Information.SystemInfo.DATEPATTERN) + "') AND WH = '" + this.txtWH.Text.Replace("'", "''") + "'");
                        if (rows.Length == 0)
                        {
                            this.txtWH.Text = this.txtWH.OldText;
                            CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                        }
                    }
                }
                else
                {
                    this.txtWH.Text = this.txtWH.OldText;
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                }
            }
        }

        /// <summary>
        /// 获取本人部门隶属的部门代号
        /// </summary>
        /// <returns></returns>
        public string GetGroupWhere()
        {
            string dep = string.Empty;
            string depro_no = string.Empty;
            string subDep = string.Empty;
            string strWhere = string.Empty;

            DataSet dsDep = new DataSet();
            // Collects every listed department code plus all its subdepartments. Each listed code
            // is appended with a trailing semicolon, which is cut off below.
            foreach (string sdep in this.ctxt4butGroup.Text.Split(';'))
            {
                dsDep.Merge(GetSubDept(sdep.ToString()));
                dep = dep + sdep.ToString() + ";";
            }

            // When no table was merged, subDep stays "" and only the DEPRO_NO branch and the
            // no-DEP/no-DEPRO_NO branch can match.
            if (dsDep.Tables.Count > 0)
            {
                StringBuilder sbDep = new StringBuilder(dep.Substring(0, dep.Length - 1));
                foreach (DataRow r in dsDep.Tables[0].Rows)
                {
                    sbDep.Append(";" + r["DEP"].ToString());
                }

                subDep = sbDep.ToString();
            }

            Hashtable htDepro = new Hashtable();
            Hashtable htDep = new Hashtable();
            // Takes each DEPRO_NO that has at least one row whose DEP is in subDep. htDep caches
            // each DEP's membership so each DEP is tested once.
            foreach (DataRow r in new DataAssistant().LocalDataAssistant("DEPRO_SET").Select(""))
            {
                if (htDepro.ContainsKey(r["DEPRO_NO"].ToString()) == false)
                {
                    if (htDep.ContainsKey(r["DEP"].ToString()) == false)
                    {
                        htDep.Add(r["DEP"].ToString(), (";" + subDep + ";").IndexOf(";" + r["DEP"].ToString() + ";") < 0 ? "F" : "T");
                    }

                    if (htDep[r["DEP"].ToString()].ToString().Equals("T"))
                    {
                        htDepro.Add(r["DEPRO_NO"].ToString(), "");
                    }
                }
            }

            StringBuilder sbDepro = new StringBuilder();
            // Joins the kept DEPRO_NO keys with semicolons. Hashtable order is unspecified, which
            // does not matter inside an IN list.
            foreach (DictionaryEntry r in htDepro)
            {
                if (sbDepro.Length > 0)
                {
                    sbDepro.Append(";");
                }

                sbDepro.Append(r.Key.ToString());
            }

            depro_no = sbDepro.ToString();

            // Matches rows with no DEP and no DEPRO_NO, rows whose DEPRO_NO was kept, and rows
            // with no DEPRO_NO whose DEP is in subDep. Example: list "D1" with child D11 and
            // DEPRO_SET rows (P1,D11) and (P2,D9) gives DEPRO_NO in ('P1') and DEP in
            // ('D1','D11').
            strWhere = "((isnull(DEP,'')='' and isnull(DEPRO_NO,'')='') or (isnull(DEPRO_NO,'')<>'' and isnull(DEPRO_NO,'') in ('" + depro_no.Replace(";", "','") + "')) or (isnull(DEPRO_NO,'')='' and isnull(DEP,'')<>'' and isnull(DEP,'') in ('" + subDep.Replace(";", "','") + "')))";

            return strWhere;
        }

        /// <summary>
        /// 遍历子部门（递归算法）
        /// </summary>
        /// <param name="dep"></param>
        /// <returns></returns>
        private DataSet GetSubDept(string dep)
        {
            // Starts from an empty table with the DEPT schema, so callers get a table even when
            // there are no children.
            DataSet deptSet = new DataAssistant().LocalDataAssistant("DEPT").FillSchema(true);
            DataRow[] rows = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("UP='" + dep.Replace("'", "''") + "'");

            // Adds each direct child (UP equals dep) and then that child's descendants found by
            // recursion. Example: D1 with child D11, whose child is D111, returns D11 and D111.
            foreach (DataRow r in rows)
            {
                deptSet.Tables[0].ImportRow(r);
                foreach (DataRow subdept in GetSubDept(r["DEP"].ToString()).Tables[0].Rows)
                {
                    deptSet.Tables[0].ImportRow(subdept);
                }
            }

            return deptSet;
        }

        /// <summary>
        /// 获得部门名称
        /// </summary>
        /// <param name="depNo"></param>
        /// <returns></returns>
        public static string GetDepName(string depNo)
        {
            string depName = "";
            // Returns the department NAME, or "" when the code is not in the department table.
            DataRow depRow = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Find(depNo);
            if (depRow != null)
                depName = depRow["NAME"].ToString();

            return depName;
        }
    }
}
