/*
 * Implements a Windows Forms panel for choosing options on one configurable order or quote line
 * (SourceDr) and writing the result back into the caller's tables. RefreshInfo loads the plans for
 * the line's product into the combo box and builds two checkbox trees from the server: the plan's
 * own options in cTreeView1 and a second plan in cTreeView2. It then re-ticks the choices already
 * saved for the line. OK_Click validates the ticks, rewrites the option rows in Tf_dyh_xp from
 * tree 1, recomputes the line's UP, and inserts one component line into SourceDt per ticked leaf
 * of tree 2. CHBKEY1.Pgm picks the column and table names throughout: "DRPYCWIN" uses the
 * YH_/MF_DYH names and every other value uses the OS_/MF_POS names. While RefreshInfo or Load
 * runs, m_IsLoading is true so BeforeCheck lets programmatic ticks through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.Global;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CXPMBINFOBase 的摘要说明。
	/// </summary>
	public class CXPMBINFOBase : Priratec.Windows.Forms.CContainer
	{
        #region 变量
        /// <summary>
        /// Host key object: Pgm selects column names, GetProperty supplies the default-warehouse
        /// setting and PropertyDataHelper stores tree layout; it is dereferenced without a null
        /// check, so the host must assign it before Load or RefreshInfo run.
        /// </summary>
        public Priratec.Windows.Forms.CHBKEY CHBKEY1;

        /// <summary>
        /// The order or quote line being configured; its ITM, PRD_NO, WH, QTY, UP, XPM_NO and
        /// XPM_NO1 are read and written.
        /// </summary>
        private System.Data.DataRow _sourcedr;
        /// <summary>
        /// Table holding the lines that SourceDr belongs to; component lines for tree 2 are
        /// inserted here directly below SourceDr.
        /// </summary>
        private System.Data.DataTable _sourcedt;
        /// <summary>
        /// Used only by RefreshInfo as the OS_NO parameter when option rows must be fetched from
        /// the server because Tf_dyh_xp was not supplied.
        /// </summary>
        private string _yh_no ;
        /// <summary>
        /// Passed as BIL_DD to both GetXPMB queries, so it should be set before RefreshInfo.
        /// </summary>
        private DateTime _bil_dd;
        /// <summary>
        /// Caller-owned option-row table; OK_Click deletes and re-adds this line's rows here, and
        /// RefreshInfo reads it to restore ticks.
        /// </summary>
        private System.Data.DataTable _tf_dyh_xp;
        private bool _isAdd;
        private string _itmField;
        private string msg;

        /// <summary>
        /// Table RefreshInfo actually reads saved ticks from: either the caller's Tf_dyh_xp or a
        /// copy fetched from the server.
        /// </summary>
        private System.Data.DataTable TF_DYH_XP;
        /// <summary>
        /// Invocation list behind OnGetPrice; it is invoked with "1" for the main line and "2" for
        /// each inserted component line.
        /// </summary>
        private CXPMBINFO.GetpriceEventHandle m_getprice;
        #endregion

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        #region 变量

        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CGroupBox cGroupBox1;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CPanel cPanel4;
        private Priratec.Windows.Forms.CTextBox txtqty;
        private Priratec.Windows.Forms.CComboBox cbxpmno;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CLabel cLabel1;
        private Priratec.Windows.Forms.CGroupBox cGroupBox2;
        private Priratec.Windows.Forms.CPanel cPanel5;
        private Priratec.Windows.Forms.CPanel cPanel6;
        private Priratec.Windows.Forms.CTextBox cbxpmno1;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CTextBox txtxpmno1;
        private Priratec.Windows.Forms.CTreeView cTreeView1;
        private Priratec.Windows.Forms.CTreeViewButton cTreeViewButton1;
        private Priratec.Windows.Forms.CTreeView cTreeView2;
        private Priratec.Windows.Forms.CTreeViewButton cTreeViewButton2;
        private Priratec.Windows.Forms.CTextBox txtqtyzx;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CPanel palMain;
        /// <summary>
        /// Starts as a private instance; SetButton swaps in the host's confirm button so Load and
        /// RefreshInfo can show, hide, enable and hint it.
        /// </summary>
        CButtonXP cButtonXP1=new CButtonXP();

        #endregion


        #region 属性...
        /// <summary>
        /// Must be set (with SourceDt and ItmField) before RefreshInfo; a null value makes
        /// RefreshInfo clear the panel instead.
        /// </summary>
        public System.Data.DataRow SourceDr
        {
            get
            {
                return _sourcedr;
            }
            set
            {
                _sourcedr = value;
            }
        }
        /// <summary>
        /// 增加WIN,整单属性组
        /// </summary>
        public System.Data.DataTable SourceDt
        {
            get
            {
                return _sourcedt;
            }
            set
            {
                _sourcedt = value;
            }
        }
        /// <summary>
        /// 报价单头
        /// </summary>
        public System.Data.DataRow DrHead
        {
            // Chooses the header table by Pgm and always takes row 0, so SourceDr must belong to a
            // DataSet holding that table with at least one row.
            get
            {
                if (this.CHBKEY1.Pgm == "DRPYCWIN")
                    return _sourcedr.Table.DataSet.Tables["MF_DYH"].Rows[0];
                else
                    return _sourcedr.Table.DataSet.Tables["MF_POS"].Rows[0];
            }
        }
        /// <summary>
        /// Fallback order number for fetching saved option rows in RefreshInfo.
        /// </summary>
        public string YH_NO
        {
            get
            {
                return this._yh_no;
            }
            set
            {
                this._yh_no = value;
            }
        }
        /// <summary>
        /// Bill date sent with the plan lookups in GetXPMB.
        /// </summary>
        public DateTime BIL_DD
        {
            get
            {
                return this._bil_dd;
            }
            set
            {
                 this._bil_dd = value;
            }

        }
        /// <summary>
        /// Required when IsAdd is true (CheckCanRefresh) and by OK_Click, which returns false
        /// without touching anything if it is null.
        /// </summary>
        public System.Data.DataTable Tf_dyh_xp
        {
            get
            {
                return this._tf_dyh_xp;
            }
            set
            {
                this._tf_dyh_xp = value;
            }
        }
        /// <summary>
        /// *是否可以修改
        /// </summary>
        public bool IsAdd
        {
            // Load enables the trees, plan combo and confirm button only when this is true;
            // RefreshInfo disables the combo again when it is false.
            get
            {
                return this._isAdd;
            }
            set
            {
                this._isAdd = value;
            }
        }
        /// <summary>
        /// 选配主件字段(OS_ITM,YH_ITM)
        /// </summary>
        public string ItmField
        {
            // Read with SourceDr[ItmField] to key option rows and to set XPPRD_ITM on component
            // lines.
            get
            {
                return this._itmField;
            }
            set
            {
                this._itmField = value;
            }
        }
        /// <summary>
        /// A non-empty value disables the confirm button on RefreshInfo and shows this text as its
        /// hint.
        /// </summary>
        public string Msg
        {
            get
            {
                return this.msg;
            }
            set
            {
                this.msg = value;
            }
        }
        #endregion

        #region 选配获取单价时使用的参数
        /// <summary>
        /// Lets the host recompute amounts after this panel writes UP: handlers receive the changed
        /// row and "1" for the main line or "2" for a component line.
        /// </summary>
        public event CXPMBINFO.GetpriceEventHandle OnGetPrice
        {
            add
            {
                m_getprice += value;
            }
            remove
            {
                m_getprice -= value;
            }
        }
        #endregion

		/// <summary>
		/// Builds the designer controls; nothing else is loaded until the host calls RefreshInfo.
		/// </summary>
		public CXPMBINFOBase()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// 设置button
        /// </summary>
        /// <param name="pButtonXP1"></param>
        public void SetButton(CButtonXP pButtonXP1)
        {
            // Replaces the internal button so later Visible, Enabled and HintText changes act on
            // the host's button; call it before Load.
            this.cButtonXP1 = pButtonXP1;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Disposes designer components only on explicit disposal, then lets the base class
			// release its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
              System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CXPMBINFOBase));
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox2 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel5 = new Priratec.Windows.Forms.CPanel();
            this.cTreeView2 = new Priratec.Windows.Forms.CTreeView();
            this.cTreeViewButton2 = new Priratec.Windows.Forms.CTreeViewButton();
            this.cPanel6 = new Priratec.Windows.Forms.CPanel();
            this.txtqtyzx = new Priratec.Windows.Forms.CTextBox();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.txtxpmno1 = new Priratec.Windows.Forms.CTextBox();
            this.cbxpmno1 = new Priratec.Windows.Forms.CTextBox();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cTreeView1 = new Priratec.Windows.Forms.CTreeView();
            this.cTreeViewButton1 = new Priratec.Windows.Forms.CTreeViewButton();
            this.cPanel4 = new Priratec.Windows.Forms.CPanel();
            this.txtqty = new Priratec.Windows.Forms.CTextBox();
            this.cbxpmno = new Priratec.Windows.Forms.CComboBox();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.palMain = new Priratec.Windows.Forms.CPanel();
            this.cPanel2.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cPanel5.SuspendLayout();
            this.cPanel6.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.palMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cGroupBox2);
            this.cPanel2.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.cPanel5);
            this.cGroupBox2.Controls.Add(this.cPanel6);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Controls.Add(this.cTreeView2);
            this.cPanel5.Controls.Add(this.cTreeViewButton2);
            resources.ApplyResources(this.cPanel5, "cPanel5");
            this.cPanel5.Name = "cPanel5";
            // 
            // cTreeView2
            // 
            this.cTreeView2.AutoRefresh = false;
            this.cTreeView2.CheckBoxes = true;
            this.cTreeView2.DataGrid = null;
            this.cTreeView2.DataMember = "";
            this.cTreeView2.DataSource = null;
            this.cTreeView2.DisplayField = "";
            this.cTreeView2.DisplayFormat = "";
            resources.ApplyResources(this.cTreeView2, "cTreeView2");
            this.cTreeView2.Name = "cTreeView2";
            this.cTreeView2.PKField = "";
            this.cTreeView2.RelationField = "";
            this.cTreeView2.RowFilter = "";
            this.cTreeView2.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.cTreeView2_BeforeCheck);
            this.cTreeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView2_AfterCheck);
            // 
            // cTreeViewButton2
            // 
            this.cTreeViewButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cTreeViewButton2, "cTreeViewButton2");
            this.cTreeViewButton2.Name = "cTreeViewButton2";
            this.cTreeViewButton2.RefreshButtonVisble = false;
            this.cTreeViewButton2.SaveButtonVisble = true;
            this.cTreeViewButton2.TreeView = this.cTreeView2;
            this.cTreeViewButton2.TreeViewContainer = this.cPanel5;
            this.cTreeViewButton2.TreeViewButton += new Priratec.Windows.Forms.CTreeViewButtonEventHandler(this.cTreeViewButton2_TreeViewButton);
            // 
            // cPanel6
            // 
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel6.Controls.Add(this.txtqtyzx);
            this.cPanel6.Controls.Add(this.cLabel4);
            this.cPanel6.Controls.Add(this.txtxpmno1);
            this.cPanel6.Controls.Add(this.cbxpmno1);
            this.cPanel6.Controls.Add(this.cLabel3);
            resources.ApplyResources(this.cPanel6, "cPanel6");
            this.cPanel6.Name = "cPanel6";
            // 
            // txtqtyzx
            // 
            this.txtqtyzx.BorderColor = System.Drawing.Color.Empty;
            this.txtqtyzx.Enter2Tab = true;
            this.txtqtyzx.FormatNullText = true;
            resources.ApplyResources(this.txtqtyzx, "txtqtyzx");
            this.txtqtyzx.Name = "txtqtyzx";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtxpmno1
            // 
            this.txtxpmno1.BorderColor = System.Drawing.Color.Empty;
            this.txtxpmno1.Enter2Tab = true;
            this.txtxpmno1.FormatNullText = true;
            resources.ApplyResources(this.txtxpmno1, "txtxpmno1");
            this.txtxpmno1.Name = "txtxpmno1";
            // 
            // cbxpmno1
            // 
            this.cbxpmno1.BorderColor = System.Drawing.Color.Empty;
            this.cbxpmno1.Enter2Tab = true;
            this.cbxpmno1.FormatNullText = true;
            resources.ApplyResources(this.cbxpmno1, "cbxpmno1");
            this.cbxpmno1.Name = "cbxpmno1";
            this.cbxpmno1.ReadOnly = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cPanel3);
            this.cGroupBox1.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cTreeView1);
            this.cPanel3.Controls.Add(this.cTreeViewButton1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // cTreeView1
            // 
            this.cTreeView1.AutoRefresh = false;
            this.cTreeView1.BackColor = System.Drawing.SystemColors.Window;
            this.cTreeView1.CheckBoxes = true;
            this.cTreeView1.DataGrid = null;
            this.cTreeView1.DataMember = "";
            this.cTreeView1.DataSource = null;
            this.cTreeView1.DisplayField = "";
            this.cTreeView1.DisplayFormat = "";
            resources.ApplyResources(this.cTreeView1, "cTreeView1");
            this.cTreeView1.Name = "cTreeView1";
            this.cTreeView1.PKField = "";
            this.cTreeView1.RelationField = "";
            this.cTreeView1.RowFilter = "";
            this.cTreeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.cTreeView1_BeforeCheck);
            this.cTreeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);
            // 
            // cTreeViewButton1
            // 
            this.cTreeViewButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cTreeViewButton1, "cTreeViewButton1");
            this.cTreeViewButton1.Name = "cTreeViewButton1";
            this.cTreeViewButton1.RefreshButtonVisble = false;
            this.cTreeViewButton1.SaveButtonVisble = true;
            this.cTreeViewButton1.TreeView = this.cTreeView1;
            this.cTreeViewButton1.TreeViewContainer = this.cPanel3;
            this.cTreeViewButton1.TreeViewButton += new Priratec.Windows.Forms.CTreeViewButtonEventHandler(this.cTreeViewButton1_TreeViewButton);
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.txtqty);
            this.cPanel4.Controls.Add(this.cbxpmno);
            this.cPanel4.Controls.Add(this.cLabel2);
            this.cPanel4.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // txtqty
            // 
            this.txtqty.BorderColor = System.Drawing.Color.Empty;
            this.txtqty.Enter2Tab = true;
            this.txtqty.FormatNullText = true;
            resources.ApplyResources(this.txtqty, "txtqty");
            this.txtqty.Name = "txtqty";
            this.txtqty.TextChanged += new System.EventHandler(this.txtqty_TextChanged);
            // 
            // cbxpmno
            // 
            this.cbxpmno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxpmno.FormattingEnabled = true;
            resources.ApplyResources(this.cbxpmno, "cbxpmno");
            this.cbxpmno.Name = "cbxpmno";
            this.cbxpmno.SelectionChangeCommitted += new System.EventHandler(this.cbxpmno_SelectionChangeCommitted);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // palMain
            // 
            this.palMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.palMain.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.palMain, "palMain");
            this.palMain.Name = "palMain";
            // 
            // CXPMBINFOBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.palMain);
            this.Name = "CXPMBINFOBase";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CXPMBINFOBase_Load);
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox2.ResumeLayout(false);
            this.cPanel5.ResumeLayout(false);
            this.cPanel6.ResumeLayout(false);
            this.cPanel6.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel4.PerformLayout();
            this.palMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region 取得选配信息
        /// <summary>
        /// Loads one plan by number; callers expect tables MF_XPMB (plan header, row 0 used) and
        /// TF_XPMB (option lines with UP links) in the result.
        /// </summary>
        private DataSet GetXPMBInfo(string xpm_no)
        {
            // The single XPM_NO key is the only filter sent to the remote definition.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("XPM_NO", xpm_no);
            return CHBDataManager.Load("SYSXPMB.rem", dic, false);
        }

        /// <summary>
        /// 包含必要选配(STD_ID=T)的所有选配方案
        /// </summary>
        /// <param name="prd_no"></param>
        private DataSet GetXPMB(string prd_no)
        {
            // The empty GETPRDTXP entry marks the query kind; rows returned carry XPM_NO,
            // XPM_NAME, XPM_ID, XPM_ID1 and XPM_NO1 for the combo and tree 2.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("GETPRDTXP", "");
            dic.Add("PRD_NO", prd_no);
            dic.Add("BIL_DD", this.BIL_DD);
            return CDataSetDataManager.GetDataSet("SYSXPMB.rem", dic);
        }

        /// <summary>
        /// 包含必要选配(STD_ID=T)的所有选配方案
        /// </summary>
        /// <param name="prd_no"></param>
        private DataSet GetXPMB(string prd_no,string xpm_no)
        {
            // Same query as the one-argument overload but narrowed to one plan, so
            // BindTreeView2ByPRDT can find that plan's second-plan link.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("GETPRDTXP", "");
            dic.Add("PRD_NO", prd_no);
            dic.Add("XPM_NO", xpm_no);
            dic.Add("BIL_DD", this.BIL_DD);
            return CDataSetDataManager.GetDataSet("SYSXPMB.rem", dic);
        }

        /// <summary>
        /// Recursively adds one tree node per row in _drarr under node (or at the top level when
        /// node is null), then descends into rows whose UP equals that row's PRD_NO. Each node's
        /// Tag is "PRD_NO|PRD_MARK|QTY|BOM_ID": index 2 feeds component quantity and index 3 holds
        /// the group rule ("Y" exactly one, "C" at most one). Its Name is KEY_ITM, the key saved as
        /// XPPRD_ITM1.
        /// </summary>
        private void CreateTree(System.Data.DataRow[] _drarr, System.Windows.Forms.TreeNode node, System.Data.DataTable source, Priratec.Windows.Forms.CTreeView treeview)
        {
            foreach (DataRow _dr in _drarr)
            {
                System.Windows.Forms.TreeNode _node = new TreeNode();
                // Tag layout is positional; CheckTree, the AfterCheck handler and both
                // AddNodeToTable overloads split on '|' and read fixed indexes, so the order must
                // not change.
                _node.Tag = _dr["PRD_NO"].ToString() + "|" + _dr["PRD_MARK"].ToString() + "|" + _dr["QTY"].ToString()+"|"+_dr["BOM_ID"].ToString();
                _node.Name = _dr["KEY_ITM"].ToString();
                _node.Text = _dr["NAME"].ToString();
                // CHK_DEF = "T" gives the option its default tick when the tree is built;
                // RefreshInfo may clear these defaults afterwards.
                if (_dr["CHK_DEF"].ToString() == "T")
                {
                    _node.Checked = true;
                }
                if (node != null)
                {
                    // Adding through SelectedNode leaves the last parent selected; BindTreeView
                    // resets the selection to the root afterwards.
                    treeview.SelectedNode = node;
                    treeview.SelectedNode.Nodes.Add(_node);
                }
                else
                    treeview.Nodes.Add(_node);

                // Children are matched on UP = this row's PRD_NO and sorted by PRD_NO, so sibling
                // order in the tree follows product number.
                DataRow[] drarr = source.Select("UP = '" + _dr["PRD_NO"].ToString() + "'", "PRD_NO ASC");
                if (drarr.Length > 0)
                {
                    this.CreateTree(drarr, _node, source, treeview);
                }
            }

        }

        /// <summary>
        /// Fills _tree with one root node for the plan (Tag "XPM_NO|CHK_SUBUP") and its option
        /// hierarchy from TF_XPMB, then restores the saved expand level and width. Nothing is added
        /// when the plan is not found.
        /// </summary>
        private void BindTreeView(string xpm_no, Priratec.Windows.Forms.CTreeView _tree)
        {
            DataSet ds = GetXPMBInfo(xpm_no);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                System.Data.DataTable _dt = ds.Tables["MF_XPMB"];
                System.Data.DataTable tf_dt = ds.Tables["TF_XPMB"];
                System.Data.DataRow _dr = null;
                if (_dt.Rows.Count > 0)
                    _dr = _dt.Rows[0];
                if (_dr != null)
                {
                    // Only the second tree shows its plan number and name in the text boxes above
                    // it.
                    if (_tree == this.cTreeView2)
                    {
                        this.txtxpmno1.Text = _dr["XPM_NO"].ToString();
                        this.cbxpmno1.Text = _dr["NAME"].ToString();
                    }
                    System.Windows.Forms.TreeNode node = new TreeNode();
                    // Index 1 of the root Tag (CHK_SUBUP) is read by OK_Click: "T" adds the option
                    // prices to the main line's UP.
                    node.Tag = _dr["XPM_NO"].ToString() + "|" + _dr["CHK_SUBUP"].ToString();
                    node.Name = _dr["XPM_NO"].ToString() ;
                    node.Text = _dr["NAME"].ToString();
                    _tree.Nodes.Add(node);

                    // Top-level option rows are those with an empty or null UP; CreateTree
                    // descends from them.
                    CreateTree(tf_dt.Select("UP = '' OR UP IS NULL", "PRD_NO ASC"), node, tf_dt, _tree);

                    if (_tree.Nodes.Count > 0)
                        _tree.SelectedNode = _tree.Nodes[0];
                    // Applies the saved expand state and width only after nodes exist, since
                    // SetTreeExpand skips empty trees.
                    this.SetTreeExpand(_tree);
                }
            }

        }

        /// <summary>
        /// Builds tree 2 from the product's plan list: the first row for plan xpm_no with XPM_ID1 =
        /// '2' supplies XPM_NO1, the plan loaded into cTreeView2. Without such a row, or without
        /// any rows, it only clears the second-plan text boxes. Unlike BindTreeView, the root Tag
        /// here is just XPM_NO with no CHK_SUBUP part.
        /// </summary>
        private void BindTreeView2ByPRDT(string prd_no, string xpm_no)
        {
            DataSet ds = GetXPMB(prd_no,xpm_no);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                //选配1与选配2
                if (ds.Tables[0].Select("XPM_ID1 = '2'").Length > 0)
                {
                    DataSet deptinfo = GetXPMBInfo(ds.Tables[0].Select("XPM_ID1 = '2'")[0]["XPM_NO1"].ToString());
                    if (deptinfo != null && deptinfo.Tables.Count > 0 && deptinfo.Tables[0].Rows.Count > 0)
                    {
                        DataTable _dt = deptinfo.Tables["MF_XPMB"];
                        DataTable tf_dt = deptinfo.Tables["TF_XPMB"];
                        DataRow _dr = null;
                        if (_dt.Rows.Count > 0)
                            _dr = _dt.Rows[0];
                        if (_dr != null)
                        {
                            // These text boxes are what OK_Click later writes back as XPM_NO1 on
                            // the line.
                            this.txtxpmno1.Text = _dr["XPM_NO"].ToString();
                            this.cbxpmno1.Text = _dr["NAME"].ToString();

                            System.Windows.Forms.TreeNode node = new TreeNode();
                            node.Tag = _dr["XPM_NO"].ToString();
                            node.Name = _dr["XPM_NO"].ToString() ;
                            node.Text = _dr["NAME"].ToString();
                            cTreeView2.Nodes.Add(node);
                            CreateTree(tf_dt.Select("UP = '' OR UP IS NULL", "PRD_NO ASC"), node, tf_dt, cTreeView2);

                            if (cTreeView2.Nodes.Count > 0)
                                cTreeView2.SelectedNode = cTreeView2.Nodes[0];
                            SetTreeExpand(cTreeView2);
                        }
                    }
                }
                else
                {
                    // Clearing txtxpmno1 means OK_Click will store an empty XPM_NO1.
                    this.cbxpmno1.Text="";
                    this.txtxpmno1.Text = "";
                }
            }
            else
            {
                this.cbxpmno1.Text = "";
                this.txtxpmno1.Text = "";
            }

        }

        #endregion 取得选配信息

        #region 检查选配树

        /// <summary>
        /// 检查选配树,计算选配价格-选取子节点时查询此树
        /// </summary>
        /// <param name="_noderoot"></param>
        /// <returns></returns>
        private void CheckTree(System.Windows.Forms.TreeNode _noderoot, System.Text.StringBuilder error)
        {
            // For a group, only the first child is visited: a leaf's check inspects all of its
            // siblings, so one leaf per group covers the whole group.
            if (_noderoot.Nodes.Count > 0)
            {
                foreach (System.Windows.Forms.TreeNode _node in _noderoot.Nodes)
                {
                    CheckTree(_node, error);
                    break;
                }
            }
            else
            {
                // Group rule "Y": exactly one child must be ticked. Example: a group with two
                // ticked leaves gives count 2 and appends the CHECKONE message with the group's
                // text; none ticked appends CHECKMORE.
                if(_noderoot.Parent.Tag.ToString().Split('|').Length > 3 && _noderoot.Parent.Tag.ToString().Split('|')[3] == "Y")
                {
                    int count = 0;
                    foreach (System.Windows.Forms.TreeNode _node in _noderoot.Parent.Nodes)
                    {
                        if (_node.Checked)
                            count ++;
                    }
                    if (count == 0)
                    {
                        error.Append(string.Format(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.CHECKMORE"], _noderoot.Parent.Text) + "\n");
                        return;
                    }
                    else if (count > 1)
                    {
                        error.Append(string.Format(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.CHECKONE"], _noderoot.Parent.Text) + "\n");
                        return;
                    }
                }
                else if (_noderoot.Parent.Tag.ToString().Split('|').Length > 3 && _noderoot.Parent.Tag.ToString().Split('|')[3] == "C")
                {
                    int count = 0;
                    foreach (System.Windows.Forms.TreeNode _node in _noderoot.Parent.Nodes)
                    {
                        if (_node.Checked)
                            count++;
                    }
                    if (count > 1)
                    {
                        error.Append(string.Format(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.CHECKONE"], _noderoot.Parent.Text) + "\n");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 提交钱验证串检查串,来实现是否必选其中一个節點
        /// </summary> 
        /// <param name="_noderoot"></param>
        private void CheckTree(System.Text.StringBuilder error)
        {
            // The server flag SPC_ID decides whether the one-per-group rules apply at all; only
            // "F" triggers validation, any other value lets every combination through.
            System.Collections.Generic.Dictionary<string, object> para = new System.Collections.Generic.Dictionary<string, object>();
            para.Add("XPMBCHKMUC", "T");
            Priratec.Common.CommonVar.PriratecDataSet ds = CDataSetDataManager.GetDataSet("SXPMBINFO.rem", para);

            if(ds.Tables[0].Rows[0]["SPC_ID"].ToString() == "F")
            {
                if (this.cTreeView1.Nodes.Count > 0)
                {
                    // Walks the groups directly under the plan root of tree 1 only; tree 2 is
                    // never validated here.
                    foreach (System.Windows.Forms.TreeNode _node in this.cTreeView1.Nodes[0].Nodes)
                    {
                        this.CheckTree(_node, error);
                    }
                }
            }
        }

        /// <summary>
        /// tree事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cTreeViewButton1_TreeViewButton(object sender, CTreeViewButtonEventArgs e)
        {
            // Persists tree 1's expand state and width only when the user saves options and a
            // property store exists; SetTreeExpand reads them back as TV_STATE and TV_WIDTH.
            if (this.CHBKEY1.PropertyDataHelper != null && e.EventType == ETreeViewButtonEventType.TreeViewButtonSaveOption)
            {
                Priratec.Windows.Forms.CTreeViewButton tvbtn = (Priratec.Windows.Forms.CTreeViewButton)sender;

                // The enum is stored as an int so SetTreeExpand can cast it back with
                // Convert.ToInt32.
                this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_STATE", (int)tvbtn.ExpandState);
                if (tvbtn.TreeViewContainer != null)
                    this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_WIDTH", tvbtn.TreeViewContainer.Width);
                else
                    this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_WIDTH", tvbtn.Width);

                this.CHBKEY1.PropertyDataHelper.SavePropertyData();
            }

        }

        /// <summary>
        /// Same as the tree 1 handler but under the TV_STATE1 and TV_WIDTH1 keys so the two trees
        /// keep separate layouts.
        /// </summary>
        private void cTreeViewButton2_TreeViewButton(object sender, CTreeViewButtonEventArgs e)
        {
            if (this.CHBKEY1.PropertyDataHelper != null && e.EventType == ETreeViewButtonEventType.TreeViewButtonSaveOption)
            {
                Priratec.Windows.Forms.CTreeViewButton tvbtn = (Priratec.Windows.Forms.CTreeViewButton)sender;

                this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_STATE1", (int)tvbtn.ExpandState);
                if (tvbtn.TreeViewContainer != null)
                    this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_WIDTH1", tvbtn.TreeViewContainer.Width);
                else
                    this.CHBKEY1.PropertyDataHelper.SetPropertyData("TV_WIDTH1", tvbtn.Width);

                this.CHBKEY1.PropertyDataHelper.SavePropertyData();
            }
        }

        /// <summary>
        /// Restores the saved expand state (defaulting to level 2 when none is stored) and width
        /// for whichever tree was just filled; does nothing without a property store or when that
        /// tree is empty.
        /// </summary>
        private void SetTreeExpand(Priratec.Windows.Forms.CTreeView _treeview)
        {
            if (this.CHBKEY1.PropertyDataHelper != null)
            {
                if (_treeview == this.cTreeView1 && this.cTreeView1.Nodes.Count > 0)
                {
                    string tv_state = System.Convert.ToString(this.CHBKEY1.PropertyDataHelper.GetPropertyData("TV_STATE"));
                    if (!string.IsNullOrEmpty(tv_state))
                        this.cTreeViewButton1.ExpandTreeView((ETreeViewExpandState)System.Convert.ToInt32(tv_state));
                    else
                        this.cTreeViewButton1.ExpandTreeView(ETreeViewExpandState.TreeViewExpandLevel2);

                    string tv_width = System.Convert.ToString(this.CHBKEY1.PropertyDataHelper.GetPropertyData("TV_WIDTH"));
                    if (!string.IsNullOrEmpty(tv_width))
                    {
                        // The width is applied to the container panel when one is set, matching
                        // how the save handlers measured it.
                        if (this.cTreeViewButton1.TreeViewContainer != null)
                            this.cTreeViewButton1.TreeViewContainer.Width = System.Convert.ToInt32(tv_width);
                        else
                            this.cTreeViewButton1.Width = System.Convert.ToInt32(tv_width);
                    }
                }
                if (_treeview == this.cTreeView2 && this.cTreeView2.Nodes.Count > 0)
                {
                    string tv_state = System.Convert.ToString(this.CHBKEY1.PropertyDataHelper.GetPropertyData("TV_STATE1"));
                    if (!string.IsNullOrEmpty(tv_state))
                        this.cTreeViewButton2.ExpandTreeView((ETreeViewExpandState)System.Convert.ToInt32(tv_state));
                    else
                        this.cTreeViewButton2.ExpandTreeView(ETreeViewExpandState.TreeViewExpandLevel2);

                    string tv_width = System.Convert.ToString(this.CHBKEY1.PropertyDataHelper.GetPropertyData("TV_WIDTH1"));
                    if (!string.IsNullOrEmpty(tv_width))
                    {
                        if (this.cTreeViewButton2.TreeViewContainer != null)
                            this.cTreeViewButton2.TreeViewContainer.Width = System.Convert.ToInt32(tv_width);
                        else
                            this.cTreeViewButton2.Width = System.Convert.ToInt32(tv_width);
                    }
                }
            }
        }
        #endregion


        #region 初始化树    
        /// <summary>
        /// 给树节点赋值
        /// </summary>
        /// <param name="itm"></param>
        /// <param name="_noderoot"></param>
        private void SetTreeValue(string itm, System.Windows.Forms.TreeNode _noderoot)
        {
            // Ticks every node, at any depth, whose Name equals itm; both groups and leaves are
            // tested, so a matching group key would tick the group too.
            foreach (System.Windows.Forms.TreeNode _node in _noderoot.Nodes)
            {
                if (_node.Nodes.Count > 0)
                {
                    if (_node.Name == itm)
                        _node.Checked = true;
                    this.SetTreeValue(itm, _node);
                }
                else
                {
                    if (_node.Name == itm)
                        _node.Checked = true;
                }
            }
        }
        /// <summary>
        /// Unticks every node below _noderoot, clearing the CHK_DEF defaults before saved ticks are
        /// applied.
        /// </summary>
        private void SetTreeValue(System.Windows.Forms.TreeNode _noderoot)
        {
            foreach (System.Windows.Forms.TreeNode _node in _noderoot.Nodes)
            {
                if (_node.Nodes.Count > 0)
                {
                    _node.Checked = false;
                    this.SetTreeValue(_node);
                }
                else
                {
                    _node.Checked = false;
                }
            }
        }
        #endregion


        #region 确定
        /// <summary>
        /// 选取子节点时,把节点数据放到选配表，同时计算价格
        /// </summary>
        /// <param name="_noderoot"></param>
        /// <returns></returns>
        private void AddNodeToTable(System.Windows.Forms.TreeNode _noderoot, Hashtable _ht)
        {
            // Walks tree 1 and appends one option row to Tf_dyh_xp per ticked leaf, linking it to
            // SourceDr and storing the group (parent Tag) as PRD_NO/PRD_MARK and the leaf as
            // PRD_NO1/PRD_MARK1. Each leaf's price for quantity 1 is added to _ht["UP"], which
            // OK_Click adds to the main line's UP when CHK_SUBUP is "T".
            string YH_ID = "", YH_NO = "", YH_ITM = "";
            string DOC_NO = "";

            // DRPYCWIN writes YH_ columns; other programs write OS_ columns and also copy QT_NO
            // into BIL_NO.
            if (this.CHBKEY1.Pgm == "DRPYCWIN")
            {
                YH_ID = "YH_ID";
                YH_NO = "YH_NO";
                YH_ITM = "YH_ITM";
            }
            else
            {
                YH_ID = "OS_ID";
                YH_NO = "OS_NO";
                YH_ITM = "OS_ITM";
                DOC_NO = "QT_NO";
            }
            foreach (System.Windows.Forms.TreeNode _node in _noderoot.Nodes)
            {
                // Groups are only recursed into; a ticked group node itself never produces a row.
                if (_node.Nodes.Count > 0)
                {
                    this.AddNodeToTable(_node, _ht);
                }
                else if (_node.Checked)
                {
                    DataRow _dr = Tf_dyh_xp.NewRow();
                    _dr[YH_ID] = _sourcedr[YH_ID];
                    _dr[YH_NO] = _sourcedr[YH_NO];
                    _dr[YH_ITM] = _sourcedr[ItmField];
                    // New ITM is one above the highest current ITM, or 1 for an empty table.
                    // Example: current rows numbered 3 and 7 give 8; rows deleted earlier in
                    // OK_Click are not counted because Select returns current rows only.
                    _dr["ITM"] = (Tf_dyh_xp.Select("", "ITM DESC").Length > 0 ? System.Convert.ToDecimal(Tf_dyh_xp.Select("", "ITM DESC")[0]["ITM"]) + 1 : 1);
                    _dr["PRD_NO"] = _node.Parent.Tag.ToString().Split('|')[0];
                    _dr["PRD_MARK"] = _node.Parent.Tag.ToString().Split('|')[1];
                    _dr["PRD_NO1"] = _node.Tag.ToString().Split('|')[0];
                    _dr["PRD_MARK1"] = _node.Tag.ToString().Split('|')[1];
                    // XPPRD_ITM1 holds the node Name (KEY_ITM), which RefreshInfo matches later to
                    // re-tick this leaf.
                    _dr["XPPRD_ITM1"] = _node.Name;

                    if (!string.IsNullOrEmpty(DOC_NO))
                    {
                        _dr["BIL_NO"] = _sourcedr[DOC_NO];
                        // A null QT_NO on the source line is replaced by an empty string on both
                        // rows.
                        if (_dr["BIL_NO"] == DBNull.Value)
                        {
                            _sourcedr[DOC_NO] = "";
                            _dr["BIL_NO"] = "";
                        }
                    }
                    Tf_dyh_xp.Rows.Add(_dr);
                    // Accumulates as decimal; _ht["UP"] starts as the string "0", which
                    // Convert.ToDecimal accepts.
                    _ht["UP"] = System.Convert.ToDecimal(_ht["UP"]) + System.Convert.ToDecimal(GetPrice(_dr["PRD_NO1"].ToString(),_dr["PRD_MARK1"].ToString(), _sourcedr, 1)["UP"]);
                }
            }
        }

        /// <summary>
        /// 复制选配子件资料至单身数据,包含UP价格
        /// </summary>
        /// <param name="_noderoot"></param>
        private void AddNodeToTable(System.Windows.Forms.TreeNode _noderoot)
        {
            // Walks tree 2 and inserts one line into SourceDt per ticked leaf, directly below the
            // main line, with default warehouse, unit, name, quantity, price and discount filled
            // in. Each inserted line is passed to the OnGetPrice handlers with "2".
            string YH_ID = "", YH_NO = "", defwh = "";
            decimal qty1 = 0, qty2 = 0;
            if (this.CHBKEY1.Pgm == "DRPYCWIN")
            {
                YH_ID = "YH_ID";
                YH_NO = "YH_NO";
                defwh = "DFT_WH";
            }
            else
            {
                YH_ID = "OS_ID";
                YH_NO = "OS_NO";
                defwh = "DEFAULT_WH";
            }

            // Insert position starts at the main line's ITM at the tree root; recursive calls
            // continue after the lines already inserted, so groups keep their tree order.
            if (_noderoot.Parent == null)
                m_xpInsItm = System.Convert.ToInt32(SourceDr["ITM"].ToString());
            int itm = m_xpInsItm;
            foreach (System.Windows.Forms.TreeNode _node in _noderoot.Nodes)
            {
                if (_node.Nodes.Count > 0)
                {
                    this.AddNodeToTable(_node);
                    itm = m_xpInsItm;
                }
                else if (_node.Checked)
                {
                    DataRow _dr = _sourcedt.NewRow();
                    _dr[YH_ID] = _sourcedr[YH_ID];
                    _dr[YH_NO] = _sourcedr[YH_NO];
                    // This provisional ITM is overwritten with itm + 1 further down before the row
                    // is inserted.
                    _dr["ITM"] = (_sourcedt.Select("", "ITM DESC").Length > 0 ? System.Convert.ToDecimal(_sourcedt.Select("", "ITM DESC")[0]["ITM"]) + 1 : 1);
                    _dr["PRD_NO"] = _node.Tag.ToString().Split('|')[0];
                    _dr["PRD_MARK"] = _node.Tag.ToString().Split('|')[1];
                    // A non-empty PRD_MARK is split into its feature columns before the warehouse
                    // and unit logic runs.
                    if (!string.IsNullOrEmpty(_dr["PRD_MARK"].ToString()))
                    {
                        PMarkHelper.BreakDownPrd_Mark(_dr);
                    }
                    // The setting name differs per program (DFT_WH or DEFAULT_WH); the main line's
                    // WH is passed as the fallback warehouse.
                    _dr["WH"] = CommonHelper.GetDefaultWh("O", "", "", _dr["PRD_NO"].ToString(), this.CHBKEY1.GetProperty(defwh).ToString(), _sourcedr["WH"].ToString(), _sourcedr["WH"].ToString());
                    DataRow drPRDT = new DataAssistant().LocalDataAssistant("PRDT").Find(_dr["PRD_NO"]);
                    if (drPRDT != null)
                    {
                        _dr["UNIT"] = drPRDT["DFU_UT"];
                        _dr["PRD_NAME"] = drPRDT["NAME"].ToString();
                    }

                    //选配件自动转换料件数量 如果ERP中已经有对应的关系则也自动转换 而不会捆绑转换 主件重新设置UNIT 会导致QTY等与之前不符
                    if (string.IsNullOrEmpty(_dr[CommonHelper.IsPrdtUT2(_dr["PRD_NO"].ToString(), "1") ? "QTY1" : "QTY"].ToString()))
                    {
                        decimal.TryParse(_node.Tag.ToString().Split('|')[2], out qty1);
                        decimal.TryParse(this.txtqtyzx.Text, out qty2);
                        _dr[CommonHelper.IsPrdtUT2(_dr["PRD_NO"].ToString(), "1") ? "QTY1" : "QTY"] = qty1 * qty2;
                    }
                    // Recomputes the companion quantity column from the one just set, using the
                    // product's unit formula.
                    UnitFormulaHelper.Calculator(_dr,"PRD_NO","PRD_MARK","BAT_NO","QTY","QTY1",UFChangeMode.PRDT, "1");
                    // XPPRD_ITM ties the component to its main line; OK_Click and RefreshInfo find
                    // these lines by it.
                    _dr["XPPRD_ITM"] = this.SourceDr[this.ItmField].ToString();
                    _dr["XPPRD_ITM1"] = _node.Name;

                    DataRow[] oldDr = _sourcedt.Select("ITM > " + itm);
                    for (int i = oldDr.Length - 1; i >= 0; i--)
                    {
                        oldDr[i]["ITM"] = System.Convert.ToInt32(oldDr[i]["ITM"]) + 1;
                    }
                    _dr["ITM"] = itm + 1;
                    // Component price is looked up for the computed quantity, unlike tree 1
                    // options, which are priced for quantity 1.
                    System.Collections.Hashtable priceHt = this.GetPrice(_dr["PRD_NO"].ToString(),_dr["PRD_MARK"].ToString(), _sourcedr, qty1 * qty2);

                    _dr["UP"] = System.Convert.ToDecimal(priceHt["UP"]);
                    SetDefaultDiscount(_dr, priceHt);
                    // Inserted by position so the row sits under the main line in row order as
                    // well as in ITM numbering.
                    _sourcedt.Rows.InsertAt(_dr, itm);
                    itm = System.Convert.ToInt32(_dr["ITM"]);
                    m_xpInsItm = itm;
                    m_getprice(_dr, "2");
                }
            }
        }

        /// <summary>
        /// Copies a non-zero DIS_CNT from the price result and clears AMT_DIS_CNT so the rate
        /// discount takes effect; an empty or zero DIS_CNT leaves the row with a null DIS_CNT.
        /// Example: DIS_CNT 0 gives DBNull.
        /// </summary>
        private void SetDefaultDiscount(System.Data.DataRow drv, Hashtable priceHt)
        {
            if (!string.IsNullOrEmpty(priceHt["DIS_CNT"].ToString()) && System.Convert.ToDecimal(priceHt["DIS_CNT"]) != 0)
            {
                drv["DIS_CNT"] = priceHt["DIS_CNT"];
                drv["AMT_DIS_CNT"] = System.DBNull.Value;
            }
            else
            {
                drv["DIS_CNT"] = System.DBNull.Value;
            }
            
        }
        /// <summary>
        /// Returns a Hashtable with at least UP and DIS_CNT for one product on the given line. A
        /// detached or deleted line, or one with FREE_ID = "T", returns zeros without a lookup, and
        /// any exception during the lookup also yields zeros rather than propagating.
        /// </summary>
        private Hashtable GetPrice(string prd_no, string prd_mark, System.Data.DataRow drSrouce, decimal qyt)
        {
            string BILLTABLE = "", YC = "", YH_DD = "",DEP = "";
            // Header table, bill id, date and department columns differ between DRPYCWIN and the
            // other programs.
            if (this.CHBKEY1.Pgm == "DRPYCWIN")
            {
                BILLTABLE = "MF_DYH";
                YC = "YC";
                YH_DD = "YH_DD";
                DEP = "DEP";
            }
            else
            {
                BILLTABLE = "MF_POS";
                YC = "SO";
                YH_DD = "OS_DD";
                DEP = "PO_DEP";
            }


            System.Collections.Hashtable ht = new System.Collections.Hashtable(2);
            // The header is always row 0 of the bill table in the line's DataSet, read before the
            // row-state checks.
            System.Data.DataRow drHead = drSrouce.Table.DataSet.Tables[BILLTABLE].Rows[0];
            if (drSrouce.RowState == DataRowState.Detached || drSrouce.RowState == DataRowState.Deleted)
            {
                ht["UP"] = 0;
                ht["DIS_CNT"] = 0;
                ht["COST"] = 0;
                return ht;
            }
            if (drSrouce["FREE_ID"].ToString() == "T")
            {
                ht["UP"] = 0;
                ht["DIS_CNT"] = 0;
                return ht;
            }
            try
            {
                Dictionary<string, object> para = new Dictionary<string, object>();
                para["OLD_UP"] = "0";
                DateTime dtbildd = Convert.ToDateTime(drHead[YH_DD]);
                para["ORDERS"] = "2";
                para["UP_ORG"] = "0";
                para["BIL_ID"] = YC;
                para["BIL_DD"] = dtbildd;
                para["BIL_TYPE"] = drHead["BIL_TYPE"];
                para["CUS_NO"] = drHead["CUS_NO"];
                para["DEP"] = drHead[DEP];
                para["CARD_NO"] = "";
                // Currency is sent only for DRPYCWIN and only when the MF_DYH header exists, has a
                // row and has a CUR_ID column.
                if (this.CHBKEY1.Pgm == "DRPYCWIN" && this._sourcedr.Table.DataSet.Tables.Contains("MF_DYH") && this._sourcedr.Table.DataSet.Tables["MF_DYH"].Rows.Count > 0
                    && this._sourcedr.Table.DataSet.Tables["MF_DYH"].Columns.Contains("CUR_ID"))
                {
                    para["CUR_ID"] = this._sourcedr.Table.DataSet.Tables["MF_DYH"].Rows[0]["CUR_ID"];
                }
                para["WH"] = drSrouce["WH"];
                para["PRD_NO"] = prd_no;
                para["PRD_MARK"] = prd_mark;
                // Price is requested in unit "1" with no batch, matching the quantity passed in.
                para["UNIT"] = "1";
                para["QTY"] = qyt;
                para["BAT_NO"] = "";
                para["GET_COST"] = "";
                return CommonHelper.GetPrice("PRD_NO", para);
            }
            catch (Exception)
            {
                ht["UP"] = 0;
                ht["DIS_CNT"] = 0;
            }
            return ht;
        }

        /// <summary>
        /// Checks the properties RefreshInfo and OK_Click depend on, showing a message for the
        /// first missing one and returning false; Tf_dyh_xp is only required when IsAdd is true.
        /// </summary>
        private bool CheckCanRefresh()
        {
            if (this._sourcedr == null)
            {
                CMessageBox.Show("属性SourceDr必须指定！");
                return false;
            }
            if (this.SourceDt == null)
            {
                CMessageBox.Show("属性SourceDt必须指定！");
                return false;
            }
            if (string.IsNullOrEmpty(this.ItmField))
            {
                CMessageBox.Show("属性ItmField必须指定");
                return false;
            }
            if (this.IsAdd && this.Tf_dyh_xp == null)
            {
                CMessageBox.Show("属性IsAdd为TRUE时属性Tf_dyh_xp必须指定");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 隐藏组
        /// </summary>
        /// <param name="clarry"></param>
        void HideButton(Control.ControlCollection clarry)
        {
            // Searches the control tree depth-first for a Button named "btn3", hides it and stops
            // scanning that collection.
            foreach (Control item in clarry)
            {
                if (item is System.Windows.Forms.Button && item.Name == "btn3")
                {
                    item.Visible = false;
                    return;
                }
                if (item.Controls.Count > 0)
                    HideButton(item.Controls);
            }
        }
        
        #region 控制项目
        /// <summary>
        /// Applies IsAdd to the trees, combo and confirm button, hides the extra buttons in both
        /// tree button strips, and then applies OnlyCanEditQty.
        /// </summary>
        private void CXPMBINFOBase_Load(object sender, System.EventArgs e)
        {
            // Marks loading so BeforeCheck does not cancel ticks made while the panel is being set
            // up.
            m_IsLoading = true;
            try
            {
                if (this.IsAdd)
                {
                    this.cButtonXP1.Visible = true;
                    this.cTreeView1.Enabled = true;
                    this.cTreeView2.Enabled = true;
                    this.cbxpmno.Enabled = true;
                }
                else
                {
                    this.cTreeView1.Enabled = false;
                    this.cTreeView2.Enabled = false;
                    this.cbxpmno.Enabled = false;

                    this.cButtonXP1.Visible = false;

                }
                this.HideButton(this.cTreeViewButton1.Controls);
                this.HideButton(this.cTreeViewButton2.Controls);
                EnableControl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_IsLoading = false;
                this.SetFocus();
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the panel for the current SourceDr: loads the plan list, binds both trees and
        /// restores saved ticks. A null SourceDr only clears the panel. Errors are rethrown; the
        /// finally block always clears m_IsLoading and refocuses the quantity box.
        /// </summary>
        public void RefreshInfo()
        {
            m_IsLoading = true;
            try
            {
                if (SourceDr != null)
                {
                    if (!CheckCanRefresh())
                    {
                        return;
                    }
                }
                else
                {
                    this.KEYADD();
                    return;
                }

                this.cTreeView1.Nodes.Clear();
                this.cTreeView2.Nodes.Clear();

                // A non-empty Msg blocks confirmation and shows the reason as the button hint.
                if (!string.IsNullOrEmpty(this.Msg))
                {
                    this.cButtonXP1.HintText = this.Msg;
                    this.cButtonXP1.Enabled = false;
                }
                else
                {
                    this.cButtonXP1.HintText = "";
                    this.cButtonXP1.Enabled = true;
                }

                if (_sourcedr != null)
                {
                    this.cbxpmno.Enabled = true;
                    this.txtqty.Enabled = true;
                    this.txtqtyzx.Enabled = true;
                    this.cTreeView1.Enabled = true;
                    this.cTreeView2.Enabled = true;
                    //取原有选配方案，已有选配方案置顶,选配2定义取：材料组合+选配2 ," "+XPM_NO1


                    string xpm_no = _sourcedr["XPM_NO"].ToString();
                    string xpm_no1 =   _sourcedr["XPM_NO1"].ToString();
                    string prd_no  = _sourcedr["PRD_NO"].ToString();

                    // Detached so that assigning DataSource and SelectedValue below does not
                    // rebuild the trees through the user-selection handler.
                    this.cbxpmno.SelectionChangeCommitted -= new EventHandler(this.cbxpmno_SelectionChangeCommitted);

                    DataSet ds = GetXPMB(_sourcedr["PRD_NO"].ToString());
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        cbxpmno.DataSource = null;
                        this.txtqty.Text = "1";
                        this.txtqtyzx.Text = "1";
                        this.txtxpmno1.Text = "";
                        this.cbxpmno1.Text = "";
                        //判断有踢出的数据
                        foreach (DataRow item in ds.Tables[0].Select("XPM_ID = '2'"))
                        {
                            item.Delete();
                        }
                        ds.Tables[0].AcceptChanges();
                        cbxpmno.DataSource = ds.Tables[0];
                        cbxpmno.DisplayMember = "XPM_NAME";
                        cbxpmno.ValueMember = "XPM_NO";

                        #region 选配方案选取规则
                        //1.以xpprd_itm和xpprd_itm1对应的单头字段XPM_NO和XPM_NO1选配方案为初始显示
                        if (string.IsNullOrEmpty(xpm_no))
                        {
                            //2.若为空以prd_no获取选配方案下拉并选取第一个
                            this.cbxpmno.SelectedIndex = 0;
                            xpm_no = this.cbxpmno.SelectedValue.ToString();
                        }
                        else
                        {
                            this.cbxpmno.SelectedValue = xpm_no;
                        }
                        #endregion
                        
                    }
                    else
                    {
                        // A product with no plans disables input and leaves the combo without a
                        // DataSource, which OK_Click reports as not configurable.
                        this.cbxpmno.Enabled = false;
                        this.txtqty.Enabled = false;
                        this.txtqtyzx.Enabled = false;
                        this.cTreeView1.Enabled = false;
                        this.cTreeView2.Enabled = false;

                        this.cbxpmno.DataSource = null;
                        this.txtqty.Text = "";
                        this.txtqtyzx.Text = "";
               
                        this.txtxpmno1.Text = "";
                        this.cbxpmno1.Text = "";
                        return;

                    }
                    this.cbxpmno.SelectionChangeCommitted += new EventHandler(this.cbxpmno_SelectionChangeCommitted);
                    {
                        if (!string.IsNullOrEmpty(xpm_no))
                        {

                            // A caller-supplied option table takes priority; otherwise the saved
                            // rows for the whole order are fetched by OS_NO.
                            if (this.Tf_dyh_xp != null)
                            {
                                this.TF_DYH_XP = this.Tf_dyh_xp;
                            }
                            else
                            {
                                Dictionary<string, object> para = new Dictionary<string, object>();
                                para.Add("GETTFPOSXP", "");
                                para.Add("OS_NO", YH_NO);
                                this.TF_DYH_XP = ((PriratecDataSet)CDataSetDataManager.GetDataSet("SYSXPMB.rem", para)).Tables[0];
                            }

                            this.BindTreeView(xpm_no, cTreeView1);

                            //选配方案2应该是据子件的选配关系判断
                            if (!string.IsNullOrEmpty(xpm_no1))
                            {
                                this.BindTreeView(xpm_no1, cTreeView2);
                            }
                            else
                            {
                                this.BindTreeView2ByPRDT(prd_no, xpm_no);
                            }
                            // Formats the line quantity with the system's configured decimal
                            // places. Example: QTY 2.5 with 2 places gives "2.50". Setting txtqty
                            // also copies it into txtqtyzx through TextChanged.
                            this.txtqty.Text = System.Convert.ToDecimal(_sourcedr["QTY"].ToString()).ToString("F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY.ToString());
                            this.txtqtyzx.Text = this.txtqty.Text;
                            //如果整单有选配需要带出!
                            //节点赋值
                            this.cTreeView1.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);
                            this.cTreeView2.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.cTreeView2_AfterCheck);

                            // itmField names the line-number column of the option table, while
                            // ItmField names the column read from SourceDr; both are compared as
                            // strings.
                            string itmField = "";
                            if (this.CHBKEY1.Pgm == "DRPYCWIN")
                            {
                                itmField = "YH_ITM";
                            }
                            else
                            {
                                itmField = "OS_ITM";
                            }
                            // Defaults are cleared only when the line already has saved option
                            // rows; rows marked CHK_DEL = "T" are placeholders for empty "C"
                            // groups and tick nothing.
                            if(this.TF_DYH_XP != null && this.TF_DYH_XP.Select(itmField + " = '" + this.SourceDr[this.ItmField].ToString() +"'").Length > 0)
                            {
                                this.SetTreeValue(this.cTreeView1.Nodes[0]);

                                foreach (DataRow _dr in this.TF_DYH_XP.Select(itmField + " = '" + this.SourceDr[this.ItmField].ToString() +"' AND ISNULL(CHK_DEL,'') <> 'T'"))
                                {
                                    this.SetTreeValue(_dr["XPPRD_ITM1"].ToString(), this.cTreeView1.Nodes[0]);
                                }
                            }
                            //选配方案2赋值 拷贝需要用到!
                            if (this.SourceDt != null && this.SourceDt.Rows.Count > 0)
                            {
                                //部品
                                if(this.cTreeView2.Nodes.Count > 0 && this.SourceDt.Select("(XPM_NO1 = '' OR XPM_NO1 IS NULL) AND (XPPRD_ITM = '" + this._sourcedr[this.ItmField].ToString()+"')").Length > 0)
                                {
                                    this.SetTreeValue(this.cTreeView2.Nodes[0]);

                                    foreach(DataRow _dr in this.SourceDt.Select("(XPM_NO1 = '' OR XPM_NO1 IS NULL) AND (XPPRD_ITM = '" + this._sourcedr[this.ItmField].ToString()+"')"))
                                    {
                                        this.SetTreeValue(_dr["XPPRD_ITM1"].ToString(), this.cTreeView2.Nodes[0]);
                                    }
                                }
                                else if (this.TF_DYH_XP != null && this.TF_DYH_XP.Select(itmField + " = '" + this.SourceDr[this.ItmField].ToString() + "' AND ISNULL(CHK_DEL,'') <> 'T'").Length > 0)
                                {
                                    //如果有选配赋值则把树选配方案默认带出
                                    if (this.cTreeView2.Nodes.Count > 0)
                                        this.SetTreeValue(this.cTreeView2.Nodes[0]);
                                }
                            }

                            this.cTreeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);
                            this.cTreeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView2_AfterCheck);
                        }
                        // When IsAdd is false the plan choice stays read-only even though it was
                        // enabled above.
                        if (this.IsAdd == false)
                        {
                            this.cbxpmno.Enabled = false;
                        }

                    }
                }
                else
                {
                    this.cbxpmno.Enabled = false;
                    this.txtqty.Enabled = false;
                    this.txtqtyzx.Enabled = false;
                    this.cTreeView1.Enabled = false;
                    this.cTreeView2.Enabled = false;
                    return;
                }
                this.EnableControl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                m_IsLoading = false;
                this.SetFocus();
            }
        }

        /// <summary>
        /// Puts the cursor in the main quantity box with its text selected.
        /// </summary>
        public void SetFocus()
        {
            this.txtqty.Focus();
            this.txtqty.SelectAll();
        }

        /// <summary>
        /// "T" locks plan and option choices (combo disabled, trees greyed, ticks cancelled in
        /// BeforeCheck) while the quantity stays editable.
        /// </summary>
        public string OnlyCanEditQty
        {
            get { return m_OnlyCanEditQty; }
            set { m_OnlyCanEditQty = value; }
        }

        /// <summary>
        /// Only the tree background is changed here; the trees stay enabled and BeforeCheck blocks
        /// the actual ticks.
        /// </summary>
        private void EnableControl()
        {
            if (OnlyCanEditQty == "T")
            {
                this.cbxpmno.Enabled = false;
                cTreeView1.BackColor = SystemColors.ButtonFace;
                cTreeView2.BackColor = SystemColors.ButtonFace;
            }
            else
            {
                cTreeView1.BackColor = SystemColors.Window;
                cTreeView2.BackColor = SystemColors.Window;
            }
        }
        /// <summary>
        /// 确认操作
        /// </summary>
        /// <returns></returns>
        public bool OK_Click()
        {
            // A null DataSource means the product had no plans in RefreshInfo, or the panel was
            // cleared by KEYADD.
            if (this.cbxpmno.DataSource == null)
            {
                CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.NOTXPMBPRDT"]);
                return false;
            }
            if (SourceDr != null)
            {
                if (!CheckCanRefresh())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            System.Text.StringBuilder error = new System.Text.StringBuilder();
            // Group rules are checked before any table is touched, so a rejected selection leaves
            // the existing rows intact.
            CheckTree(error);
            if (!string.IsNullOrEmpty(error.ToString()))
            {
                CMessageBox.Show(error.ToString());
                return false;
            }

            // Without an option table nothing is written and the call returns false.
            if (this.Tf_dyh_xp != null)
            {
                bool YesTree1 = false, YesTree2 = false;
                try
                {
                    string YH_ID = "", YH_NO = "", YH_ITM = "", KEY_ITM = "";
                    if (this.CHBKEY1.Pgm == "DRPYCWIN")
                    {
                        YH_ID = "YH_ID";
                        YH_NO = "YH_NO";
                        YH_ITM = "YH_ITM";
                        KEY_ITM = "KEY_ITM";
                    }
                    else
                    {
                        YH_ID = "OS_ID";
                        YH_NO = "OS_NO";
                        YH_ITM = "OS_ITM";
                        // KEY_ITM is assigned here but the loop below reads only YH_ID, YH_NO and
                        // YH_ITM.
                        KEY_ITM = "EST_ITM";
                    }
                    // The quantity text must convert before any row is changed.
                    if (this.cTreeView1.Nodes.Count > 0)
                        System.Convert.ToDecimal(this.txtqty.Text);
                    // Removes this line's previous option rows, matched by order number and line
                    // number, before the current ticks are added back.
                    foreach (System.Data.DataRow dr in Tf_dyh_xp.Select(YH_NO + " = '" + _sourcedr[YH_NO].ToString() + "' AND " + YH_ITM + " = '" + _sourcedr[ItmField].ToString() + "'"))
                    {
                        dr.Delete();
                    }

                    // Running sum of tree 1 option prices, filled by AddNodeToTable.
                    Hashtable _ht = new Hashtable();
                    _ht["UP"] = "0";
                    if (this.cTreeView1.Nodes.Count > 0)
                    {
                        this.AddNodeToTable(this.cTreeView1.Nodes[0], _ht);
                        //必选项内其中必须选配其中一个,正品和副品不可以
                        foreach (TreeNode rootnode in this.cTreeView1.Nodes[0].Nodes)
                        {
                            bool check = false;
                            // For a "C" group with nothing ticked, a placeholder row with empty
                            // PRD_NO1 and CHK_DEL = "T" records the group; RefreshInfo skips such
                            // rows when re-ticking.
                            if (rootnode.Tag.ToString().Split('|')[3] == "C")
                            {
                                foreach (TreeNode _node in rootnode.Nodes)
                                {
                                    if (_node.Checked)
                                    {
                                        check = true;
                                        break;
                                    }
                                }
                                if (!check)
                                {
                                    DataRow _dr = Tf_dyh_xp.NewRow();
                                    _dr[YH_ID] = _sourcedr[YH_ID];
                                    _dr[YH_NO] = _sourcedr[YH_NO];
                                    _dr[YH_ITM] = _sourcedr[ItmField];
                                    _dr["ITM"] = (Tf_dyh_xp.Select("", "ITM DESC").Length > 0 ? System.Convert.ToDecimal(Tf_dyh_xp.Select("", "ITM DESC")[0]["ITM"]) + 1 : 1);
                                    _dr["PRD_NO"] = rootnode.Tag.ToString().Split('|')[0];
                                    _dr["PRD_MARK"] = rootnode.Tag.ToString().Split('|')[1];
                                    _dr["PRD_NO1"] = "";
                                    _dr["PRD_MARK1"] = "";
                                    _dr["XPPRD_ITM1"] = rootnode.Name;
                                    _dr["CHK_DEL"] = "T";
                                    // Here BIL_NO is copied only for DRPSO, while AddNodeToTable
                                    // copies it for every program other than DRPYCWIN.
                                    if (this.CHBKEY1.Pgm == "DRPSO")
                                    {
                                        _dr["BIL_NO"] = _sourcedr["QT_NO"];
                                    }
                                    Tf_dyh_xp.Rows.Add(_dr);
                                }
                            }
                        }
                        
                        _sourcedr["XPM_NO"] = this.cbxpmno.SelectedValue.ToString();
                        _sourcedr["XPM_NO1"] = this.txtxpmno1.Text;
                        // QTY is written from the raw text; the price lookup below uses the parsed
                        // value, which is 0 when parsing fails.
                        _sourcedr["QTY"] = this.txtqty.Text;
                        decimal qty = 0;
                        decimal.TryParse(this.txtqty.Text, out qty);
                        // CHK_SUBUP "T" on the plan root makes UP the product's own price plus the
                        // option sum. Example: base 100 and options 15 and 5 give UP 120;
                        // otherwise UP is the base price alone.
                        if (this.cTreeView1.Nodes[0].Tag.ToString().Split('|')[1].ToString() == "T")
                        {
                            _sourcedr["UP"] = Convert.ToDecimal(this.GetPrice(_sourcedr["PRD_NO"].ToString(),_sourcedr["PRD_MARK"].ToString(), _sourcedr, qty)["UP"]) + Convert.ToDecimal(_ht["UP"]);
                            
                        }
                        else
                        {
                            _sourcedr["UP"] = Convert.ToDecimal(this.GetPrice(_sourcedr["PRD_NO"].ToString(),_sourcedr["PRD_MARK"].ToString(), _sourcedr, qty)["UP"]);
                        }
                        // Lets the host recompute the main line after UP changes.
                        m_getprice(_sourcedr, "1");
                        YesTree1 = true;
                    }

                    string YC = "";
                    if (this.CHBKEY1.Pgm == "DRPYCWIN")
                    {
                        YC = "YH_ITM";
                    }
                    else
                    {
                        YC = "EST_ITM";
                    }

                    // Removes the main line's existing component lines (empty XPM_NO1 whose
                    // XPPRD_ITM matches) before tree 2 inserts fresh ones. The column read from
                    // SourceDr here is ItmField, the key stamped on component lines.
                    foreach (System.Data.DataRow _dr in _sourcedt.Select("(XPM_NO1 = '' OR XPM_NO1 IS NULL) AND (XPPRD_ITM = '" + this.SourceDr[this.ItmField].ToString() + "')"))
                    {
                        _dr.Delete();
                    }
                    if (this.cTreeView2.Nodes.Count > 0)
                    {
                        AddNodeToTable(this.cTreeView2.Nodes[0]);
                        YesTree2 = true;
                    }
                    else
                    {
                        YesTree2 = true;
                    }
                    // An empty tree 1 leaves YesTree1 false, so the call returns false even though
                    // the tree 2 component lines have already been rewritten.
                    return YesTree1 && YesTree2;
                }
                catch (Exception ep)
                {
                    CMessageBox.Show(ep.Message);
                }
                return false;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Empties both trees, the quantities, the plan list and the second plan name, which leaves
        /// the panel unusable until the next RefreshInfo.
        /// </summary>
        public void KEYADD()
        {
            this.cTreeView1.Nodes.Clear();
            this.cTreeView2.Nodes.Clear();
            this.txtqty.Text = "";
            this.cbxpmno.DataSource = null;
            this.cbxpmno1.Text = "";
            this.txtqtyzx.Text = "";
        }

        /// <summary>
        /// Runs only on a user's pick, since RefreshInfo detaches it while filling the combo. It
        /// rebuilds both trees for the new plan with CHK_DEF defaults only; saved ticks are not
        /// reapplied.
        /// </summary>
        private void cbxpmno_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            this.cTreeView1.Nodes.Clear();
            this.cTreeView2.Nodes.Clear();

            string xpm_no = cbxpmno.SelectedValue.ToString();
            this.BindTreeView(xpm_no, cTreeView1);
            this.BindTreeView2ByPRDT(_sourcedr["PRD_NO"].ToString(), xpm_no);
        }

        private void cTreeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Programmatic ticks during loading pass; user ticks are refused when only the
            // quantity may be edited.
            if (!m_IsLoading && OnlyCanEditQty == "T")
            {
                e.Cancel = true;
            }
        }

        private void cTreeView2_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (!m_IsLoading && OnlyCanEditQty == "T")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// True while Load or RefreshInfo runs; read by both BeforeCheck handlers.
        /// </summary>
        bool m_IsLoading;
        string m_OnlyCanEditQty;
        // ITM after which the next tree 2 component line is inserted.
        int m_xpInsItm;
        /// <summary>
        /// Enforces single choice in tree 1 when the server flag SPC_ID is "F". Ticking or
        /// unticking a leaf unticks its siblings, and the only leaf of a "Y" group is forced back
        /// to ticked. Group nodes cannot be ticked and show a message instead. The flag is fetched
        /// from the server on every check.
        /// </summary>
        private void cTreeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("XPMBCHKMUC", "T");

            Priratec.Common.CommonVar.PriratecDataSet ds = CDataSetDataManager.GetDataSet("SXPMBINFO.rem", para);

            // Detached while siblings are changed so those changes do not re-enter this handler;
            // it is re-attached at the end.
            this.cTreeView1.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);

            System.Windows.Forms.TreeNode tn = e.Node;
            if (tn.Nodes.Count <= 0)
            {
                if (ds.Tables[0].Rows[0]["SPC_ID"].ToString() == "F")
                {
                    foreach (System.Windows.Forms.TreeNode _node in tn.Parent.Nodes)
                    {
                        if(_node != e.Node)
                            _node.Checked = false;
                    }
                    //只有一个
                    if (tn.Parent.Nodes.Count == 1)
                    {
                        // The group Tag must carry the rule part before index 3 is compared.
                        if (tn.Parent.Tag.ToString().Split('|').Length > 2)
                        {
                            if (tn.Parent.Tag.ToString().Split('|')[3] == "Y")
                            {
                                tn.Checked = true;
                            }
                        }
                    }
                }
            }
            else
            {
                CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.TF_XPMB.NOTSELECTNODE"]);
                e.Node.Checked = false;
            }
            this.cTreeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);
        }

        /// <summary>
        /// Tree 2 allows any number of ticked leaves; only group nodes are refused, with a message.
        /// </summary>
        private void cTreeView2_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            this.cTreeView2.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.cTreeView2_AfterCheck);
            System.Windows.Forms.TreeNode tn = e.Node;
            if (tn.Nodes.Count > 0)
            {
                CMessageBox.Show(Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.TF_XPMB.NOTSELECTNODE"]);
                e.Node.Checked = false;
            }

            this.cTreeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView2_AfterCheck);
        }

        /// <summary>
        /// Keeps the component multiplier equal to the main quantity; editing txtqty always
        /// overwrites a separately typed txtqtyzx value.
        /// </summary>
        private void txtqty_TextChanged(object sender, EventArgs e)
        {
            txtqtyzx.Text = txtqty.Text;
        }
    }
}
