/*
 * Shows a modal picker for invoice book rows and returns the chosen row's values to the caller. On
 * load it queries the remote "Inv_Id.rem" source by year-month, invoice id, department and current
 * user, then shows the result in the grid. Enter or a row double-click copies the first selected
 * row's SEQ_NO, INV_BOOK and TRACK_ID into the public fields InvNo, InvBook and TractId, and
 * closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Summary description for InvCNBookSearch.
	/// </summary>
	public class CMINVCNBookSearch : CMForm
	{
		private CDataGrid cDataGrid1;
		private CButtonXP btnEnter;
		private CButtonXP btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DateTime m_Ym;
		private string m_InvId;
		public string InvBook = "";
		public string InvNo = "";
		public String TractId = "";
		private string m_dep = "";

		#region 建構函數
		public CMINVCNBookSearch(DateTime ym, string invId, string dep)
		{
			InitializeComponent();
			this.m_Ym = ym;
            // Invoice ids "3" and "2" are swapped before being stored, and other values pass
            // through unchanged. For example, a caller passing "3" queries with INV_ID "2".
            if (invId == "3")
            {
                invId = "2";
            }
            else if (invId == "2")
            {
                invId = "3";
            }
            this.m_InvId = invId;
			m_dep = dep;
		}
		#endregion

		#region 釋放資源
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 程式碼
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMINVCNBookSearch));
			this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
			this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
			this.btnClose = new Priratec.Windows.Forms.CButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// cDataGrid1
			// 
			this.cDataGrid1.AllowNavigation = false;
			this.cDataGrid1.AllowSorting = false;
			this.cDataGrid1.AutoFillWidth = false;
			this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.cDataGrid1.CaptionVisible = false;
			this.cDataGrid1.DataMember = "INV_ID";
			this.cDataGrid1.DBGridTableStyle = null;
			this.cDataGrid1.DisableGetColumnStylesInfo = false;
			this.cDataGrid1.DisplayFields = (("INV_BOOK\n" + "TRACK_ID\n") 
						+ ("F_SEQ_NO\n" + ("E_SEQ_NO\n" + ("CNT_INV\n" + "SEQ_NO"))));
			resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
			this.cDataGrid1.EntireRow = true;
			this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.cDataGrid1.InCellAutoComplete = false;
			this.cDataGrid1.InitWidth = true;
			this.cDataGrid1.Name = "cDataGrid1";
			this.cDataGrid1.ResourceID = "INV.INV_ID";
			this.cDataGrid1.RowHeaderWidth = 44;
			this.cDataGrid1.DBGridRowDoubleClick += new Priratec.Windows.Forms.GridDoubleClickEventHandler(this.cDataGrid1_DBGridRowDoubleClick);
			// 
			// btnEnter
			// 
			this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.Emphasized;
			resources.ApplyResources(this.btnEnter, "btnEnter");
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
			// 
			// btnClose
			// 
			this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// $this
			// 
			this.AcceptButton = this.btnEnter;
			this.CancelButton = this.btnClose;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnEnter);
			this.Controls.Add(this.cDataGrid1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CMINVCNBookSearch";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.DrpInvCnBookSearch_Load);
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion

		#region Event Handle

		private void DrpInvCnBookSearch_Load(object sender, EventArgs e)
		{
            Dictionary<string, object> parms = new Dictionary<string, object> { { "GETDATA1", "" }, { "YYMM", this.m_Ym }, { "INV_ID", this.m_InvId }, { "DEP", this.m_dep }, { "GETPOS", "N" }, { "USR", Priratec.Global.LoginUserHelper.USERID } };
            PriratecDataSet sld = CRemotingDataManager.Load("Inv_Id.rem", parms);
			// The loaded dataset becomes the grid's DataSource. btnEnter_Click casts it back and
			// reads its "INV_ID" table, the same name as the grid's DataMember.
			cDataGrid1.RefreshDBGrid(sld);
		}

		private void btnEnter_Click(object sender, EventArgs e)
		{
			Priratec.Common.CommonVar.PriratecDataSet dts = (Priratec.Common.CommonVar.PriratecDataSet)cDataGrid1.DataSource;
			// Only the first selected row is copied. If no row is selected, the public fields keep
			// their earlier values, which are "" by default, yet the dialog still returns OK.
			for(int i=0; i<dts.Tables["INV_ID"].Rows.Count; i++)	
			{
				if(cDataGrid1.IsSelected(i))
				{
					this.InvNo   = dts.Tables["INV_ID"].Rows[i]["SEQ_NO"].ToString();
					this.InvBook = dts.Tables["INV_ID"].Rows[i]["INV_BOOK"].ToString();
					this.TractId = dts.Tables["INV_ID"].Rows[i]["TRACK_ID"].ToString();
					break;
				}
			}
			this.DialogResult = DialogResult.OK;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Closing ends the dialog with No instead of OK, and the public fields are not set.
			this.DialogResult = DialogResult.No;
		}

		#endregion

		private void cDataGrid1_DBGridRowDoubleClick(object sender, GridDoubleClickEventArgs e)
		{
			// A double-click reuses the Enter logic. The null EventArgs is never read there.
			this.btnEnter_Click(btnEnter, null);
		}

	} //class
} //namespace
