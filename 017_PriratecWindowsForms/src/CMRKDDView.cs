/*
 * Shows the same-day stock receipts for one product and returns the receipt date the user picks.
 * The caller sets the product, mark, warehouse, department, bill date and optional batch number
 * before showing the form, because Load reads them to choose and call the query service.
 * Confirming stores the selected row's RK_DD, or today's date when nothing is chosen, and closes
 * with OK. The caller then reads RK_DD.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 当天同商品入库资料次选择界面.
    /// </summary>
    public class CMRKDDView : CMForm
    {
        public CMRKDDView(String pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
        }
        /// <summary>
        /// These values are set by the caller through the properties below before Load. RK_DD is
        /// the only one the form writes back.
        /// </summary>
        private String m_PRD_NO;
        private String m_PRD_MARK;
        private String m_WH;
        private String m_DEP;
        private DateTime m_BILL_DD;
        private DateTime m_RK_DD;
        private String m_BAT_NO;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CButtonXP btnCancel;
        private CButtonXP btnEnter;
        private CDataGrid cDataGrid1;

        /// <summary>
        /// 标准成本档货名.
        /// </summary>
        public String PRD_NO
        {
            get { return m_PRD_NO; }
            set { m_PRD_NO = value; }
        }
        /// <summary>
        /// 标准成本档特征.
        /// </summary>
        public String PRD_MARK
        {
            get { return m_PRD_MARK; }
            set { m_PRD_MARK = value; }
        }
        /// <summary>
        /// 标准成本档仓库.
        /// </summary>
        public String WH
        {
            get { return m_WH; }
            set { m_WH = value; }
        }
        /// <summary>
        /// 标准成本档部门.
        /// </summary>
        public String DEP
        {
            get { return m_DEP; }
            set { m_DEP = value; }
        }
        /// <summary>
        /// 要计算移动成本的单据日期.
        /// </summary>
        public DateTime BILL_DD
        {
            get { return m_BILL_DD; }
            set { m_BILL_DD = value; }
        }
        /// <summary>
        /// 最新成本入库档日期.
        /// </summary>
        public DateTime RK_DD
        {
            get { return m_RK_DD; }
            set { m_RK_DD = value; }
        }
        /// <summary>
        /// 批号
        /// </summary>
        public String BAT_NO
        {
            get { return m_BAT_NO; }
            set { m_BAT_NO = value; }
        }

        #region -----Event------------

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Today's date is the fallback when no row is selected or the selected row has an
            // empty RK_DD. The dialog still closes with OK in that case.
            this.m_RK_DD = DateTime.Today;
            DataSet dsSource = this.cDataGrid1.DataSource as DataSet;
            if ((dsSource != null) && (dsSource.Tables.Count > 0))
            {
                // The grid allows a single selection, set in InitializeComponent, so the loop
                // takes the first selected row with a date.
                for (int i = 0; i < dsSource.Tables[0].Rows.Count; i++)
                {
                    if (this.cDataGrid1.IsSelected(i) && !String.IsNullOrEmpty(dsSource.Tables[0].Rows[i]["RK_DD"].ToString()))
                    {
                        this.m_RK_DD = Convert.ToDateTime(dsSource.Tables[0].Rows[i]["RK_DD"]);
                        break;
                    }
                }
            }
            // Setting DialogResult closes a modal form. The caller should read RK_DD only when the
            // result is OK.
            this.DialogResult = DialogResult.OK;
        }

        private void CMRKDDView_Load(object sender, EventArgs e)
        {
            Dictionary<string, object> dp = new Dictionary<string, object>();
            dp.Add("GET_DEALT_RK", "");
            dp.Add("PRD_NO", this.m_PRD_NO);
            dp.Add("PRD_MARK", this.m_PRD_MARK);
            dp.Add("WH", this.m_WH);
            dp.Add("DEP", this.m_DEP);
            dp.Add("BILL_DD", this.m_BILL_DD);
            PriratecDataSet sds= new PriratecDataSet();
            // A non-empty batch number adds BAT_NO and queries BatRec1Day.rem. Otherwise
            // Prdt1Day.rem is queried with the same other parameters.
            if (!String.IsNullOrEmpty(this.m_BAT_NO))
            {
                dp.Add("BAT_NO", this.m_BAT_NO);
                sds=CDataSetDataManager.GetDataSet("BatRec1Day.rem",dp) ;
            }
            else
            {
                sds = CDataSetDataManager.GetDataSet("Prdt1Day.rem", dp);
            }
            // The grid shows the PRDT1_DAY table named in InitializeComponent, so the service
            // result must contain that table.
            this.cDataGrid1.RefreshDBGrid(sds);
            // Rows cannot be deleted, edited or added, so the grid is only used to choose a row.
            this.cDataGrid1.AllowDelete(false);
            this.cDataGrid1.AllowEdit(false);
            this.cDataGrid1.AllowNew(false);
        }

        #endregion

        /// <summary>
        /// Esc also reaches this handler, because btnCancel is the form's CancelButton. Enter
        /// triggers btnEnter through AcceptButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        

        #region 清理所有正在使用的资源。
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRKDDView));
			this.panel1 = new System.Windows.Forms.Panel();
			this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
			this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cDataGrid1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// cDataGrid1
			// 
			this.cDataGrid1.AllowNavigation = false;
			this.cDataGrid1.AllowSorting = false;
			this.cDataGrid1.AutoFillWidth = false;
			this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.cDataGrid1.CaptionVisible = false;
			this.cDataGrid1.DataMember = "PRDT1_DAY";
			this.cDataGrid1.DBGridTableStyle = null;
			this.cDataGrid1.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
			this.cDataGrid1.EntireRow = true;
			this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.cDataGrid1.InCellAutoComplete = false;
			this.cDataGrid1.InitWidth = true;
			this.cDataGrid1.MultiSelect = false;
			this.cDataGrid1.Name = "cDataGrid1";
			this.cDataGrid1.RowHeaderWidth = 44;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnEnter);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// btnCancel
			// 
			this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnEnter
			// 
			this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.Flat;
			resources.ApplyResources(this.btnEnter, "btnEnter");
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.UseVisualStyleBackColor = true;
			this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
			// 
			// CMRKDDView
			// 
			this.AcceptButton = this.btnEnter;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CMRKDDView";
			this.Load += new System.EventHandler(this.CMRKDDView_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion

    }
}
