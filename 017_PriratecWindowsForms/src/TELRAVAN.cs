/*
 * A dialog for editing the rows that link items (MRK) to sale channels (SAL_WAY) with a start date
 * (S_DD). The constructor keeps the caller's table, and Load copies its four columns into a new
 * CUS_MARKET table inside ret_ds, which the grid is bound to. After each grid refresh, handlers
 * are attached to the MRK and SAL_WAY lookup columns. Clicking OK runs HasErrData and sets
 * DialogResult.OK only when it finds no error, so the caller should read the edited rows from
 * ret_ds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
	public class TELRAVAN : CMForm
	{
		#region 页面变量
		/// <summary>
		/// Source rows from the caller; Load reads only its CUS_NO, MRK, S_DD and SAL_WAY columns,
		/// so all four must exist.
		/// </summary>
		public System.Data.DataTable cus_market;
		/// <summary>
		/// Holds the edited CUS_MARKET table; the grid edits it in place and the caller reads it
		/// after OK.
		/// </summary>
		public Priratec.Common.CommonVar.PriratecDataSet ret_ds;
		/// <summary>
		/// Becomes the default CUS_NO for rows added in the grid, so it must be set before Load
		/// runs.
		/// </summary>
		public string cus_no;
		#endregion

		#region 窗体
		private System.ComponentModel.IContainer components;
		private Priratec.Windows.Forms.CPanel cPanel1;
		private Priratec.Windows.Forms.CDataGrid cDataGrid1;
		private Priratec.Windows.Forms.CButtonXP btnCancel;
		private Priratec.Windows.Forms.CButtonXP btnOK;



		public TELRAVAN(System.Data.DataTable _dt)//构造
		{
			InitializeComponent();
			cus_market = _dt;
			ret_ds = new PriratecDataSet();
		}
		#endregion

		#region 事件
		/// <summary>
		/// Copies the rows into a new CUS_MARKET table rather than binding cus_market directly.
		/// </summary>
		private void TELRAVAN_Load(object sender, EventArgs e)
		{
			//初始化表结构
			System.Data.DataTable _dt = new System.Data.DataTable("CUS_MARKET");
			_dt.Columns.Add("CUS_NO", typeof(string));
			_dt.Columns.Add("MRK", typeof(string));
			_dt.Columns.Add("S_DD", typeof(DateTime));
			_dt.Columns.Add("SAL_WAY", typeof(string));
			_dt.Columns["CUS_NO"].DefaultValue = cus_no;
			//填充数据
			foreach (System.Data.DataRow dr in cus_market.Rows)
			{
				System.Data.DataRow _dr = _dt.NewRow();
				_dr["CUS_NO"] = dr["CUS_NO"];
				_dr["MRK"] = dr["MRK"];
				_dr["S_DD"] = dr["S_DD"];
				_dr["SAL_WAY"] = dr["SAL_WAY"];
				_dt.Rows.Add(_dr);
			}
			// Marks the copied rows Unchanged before merging, so only edits made in the grid
			// appear as changes.
			_dt.AcceptChanges();
			ret_ds.Merge(_dt);

			cDataGrid1.RefreshDBGrid(ret_ds);
		}
		/// <summary>
		/// 数据验证和更新
		/// </summary>
		/// <returns>true:错误;false:正确</returns>
		bool HasErrData()
		{
			bool _b = false;
			DateTime _d = new DateTime(1899, 1, 1);
			string _mrk = "";
			// Sorting by CUS_NO, MRK, S_DD puts each item's dates next to each other in ascending
			// order, which the date check below depends on. The method shows one message and
			// returns true at the first failing row. It returns false when every row passes or
			// there are no rows.
			foreach (System.Data.DataRow _dr in ret_ds.Tables["CUS_MARKET"].Select("", "CUS_NO,MRK,S_DD"))
			{
				if (_dr["MRK"].ToString() == "")
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.MARKET_CHL.MRK_EMPTY"]);
					return true;
				}
				if (_dr["S_DD"].ToString() == "")
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.TELRAVAN.S_DDEMPTY"]);//日期不能为空
					return true;
				}
				if (_dr["SAL_WAY"].ToString() == "")
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYEMPTY"]);
					return true;
				}

				//检验通路数据是否存在
				System.Data.DataRow _drFind = this.DataAssistant.LocalDataAssistant("MARKET_CHL").Find(_dr["SAL_WAY"]);
				if (_drFind == null)
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYNOTEXISTS"]);
					return true;
				}

				//检查料号数据是否存在
				_drFind = this.DataAssistant.LocalDataAssistant("MARK").Find(_dr["MRK"]);
				if (_drFind == null)
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.MARKET_CHL.MRK_NOTEXISTS"]);
					return true;
				}

				//检查当是相同料号时，日期是否有重复
				if (_mrk == _dr["MRK"].ToString() && Convert.ToDateTime(_dr["S_DD"].ToString()) <= _d)
				{
					CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["SYS.TELRAVAN.S_DDERR"]);
					return true;
				}

				// The previous row's item and date are remembered for the next row. A row with the
				// same MRK must have a later date than that row. For example, item A dated
				// 2020-01-01 twice fails, because the second date is <= the first. The starting
				// values never match a row, because an empty MRK is rejected first.
				_d = Convert.ToDateTime(_dr["S_DD"].ToString());
				_mrk = _dr["MRK"].ToString();
			}
			return _b;
		}




		private void btnOK_Click(object sender, EventArgs e)
		{
			if (HasErrData())
			{
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
		private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
		{
			#region 绑定本栏位
			// These handlers are added on every AfterRefresh, so each further refresh attaches
			// them again.
			CGridTextBox4ButtonColumn _cComboBox = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SAL_WAY"] as CGridTextBox4ButtonColumn;
			_cComboBox.Editor.MultiSelect = false; //因为通路代号是字串码，故此项设置为false; 
			_cComboBox.FormatText += new FormatTextEventHandler(_sal_way_FormatText);
			_cComboBox.ExitCell += new ColumnEventHandler(_sal_way_ExitCell);
			_cComboBox.EnterCell += new ColumnEventHandler(_sal_wayEnterCell);

			CGridTextBox4ButtonColumn MRK_cComboBox = (CGridTextBox4ButtonColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["MRK"];
			MRK_cComboBox.Editor.MultiSelect = false;
			MRK_cComboBox.FormatText += new FormatTextEventHandler(_mrk_FormatText);
			MRK_cComboBox.ExitCell += new ColumnEventHandler(_mrk_ExitCell);
			cDataGrid1.DBGridTableStyle.GridColumnStyles["MRK"].Width=130;
			cDataGrid1.DBGridTableStyle.GridColumnStyles["S_DD"].Width = 105;
			cDataGrid1.DBGridTableStyle.GridColumnStyles["SAL_WAY"].Width = 145;			
			#endregion
		}


		private void _sal_wayEnterCell(object sender, CColumnEventArgs e)
		{
			CGridTextBox4ButtonColumn _cComboBox = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SAL_WAY"] as CGridTextBox4ButtonColumn;
			// Limits the channel lookup to channels recorded for this row's item. Quotes are
			// doubled so that the item code stays a valid filter literal. An empty item clears the
			// filter.
			string _mrk = e.CurrentRowView["MRK"].ToString();
			if (!string.IsNullOrEmpty(_mrk))
			{
				//藉由料号(MRK)  取出物料对应的通路代号
				_cComboBox.RowFilter = "MRK='" + _mrk.Replace("'", "''") + "'";
			}
			else
			{
				_cComboBox.RowFilter = "";
			}
		}

		private void _mrk_ExitCell(object sender, CColumnEventArgs e)
		{
			// An item code not found in MARK is replaced by the value the cell had on entry.
			if (!this.DataAssistant.LocalDataAssistant("MARK").IsExists(sender, new object[] { e.ExitValue }, Priratec.Global.ResourceHelper.ResourceManager["INV.MARKET_CHL.MRK_NOTEXISTS"]))
			{
				e.CurrentRowView["MRK"] = e.EnterValue;
			}
		}
		private void _mrk_FormatText(object sender, FormatTextArgs e)
		{
			this.DataAssistant.LocalDataAssistant("MARK").FormatText("NAME", e);
		}

		private void _sal_way_ExitCell(object sender, CColumnEventArgs e)
		{
			// The result is not used here, so an unknown channel stays in the cell until
			// HasErrData rejects it at OK.
			this.DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(sender, new object[] { e.ExitValue.ToString() }, Priratec.Global.ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYNOTEXISTS"]);
		}
		private void _sal_way_FormatText(object sender, FormatTextArgs e)
		{
			this.DataAssistant.LocalDataAssistant("MARKET_CHL").FormatText("NAME", e);
		}

		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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






		#region 代码
		//本段代码是窗体设定，请谨慎修改
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TELRAVAN));
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
			this.btnOK = new Priratec.Windows.Forms.CButtonXP();
			this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
			this.cPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.cPanel1.Controls.Add(this.btnCancel);
			this.cPanel1.Controls.Add(this.btnOK);
			resources.ApplyResources(this.cPanel1, "cPanel1");
			this.cPanel1.Name = "cPanel1";
			// 
			// btnCancel
			// 
			this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// cDataGrid1
			// 
			this.cDataGrid1.AllowNavigation = false;
			this.cDataGrid1.AllowSorting = false;
			this.cDataGrid1.AutoFillWidth = false;
			this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
			this.cDataGrid1.CaptionVisible = false;
			this.cDataGrid1.DataMember = "CUS_MARKET";
			this.cDataGrid1.DBGridTableStyle = null;
			this.cDataGrid1.DisableGetColumnStylesInfo = false;
			this.cDataGrid1.DisplayFields = "MRK\nS_DD\nSAL_WAY\n";
			resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
			this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.cDataGrid1.HideFields = "CUS_NO\n";
			this.cDataGrid1.InCellAutoComplete = false;
			this.cDataGrid1.InitWidth = true;
			this.cDataGrid1.Name = "cDataGrid1";
			this.cDataGrid1.PKIsValid = false;
			this.cDataGrid1.ResourceID = "INV.CUS_MARKET";
			this.cDataGrid1.RowHeaderWidth = 44;
			this.cDataGrid1.StyleFields = "SAL_WAY=Q_MARKET_CHL\nMRK=Q_MARK";
			this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
			// 
			// TELRAVAN
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cDataGrid1);
			this.Controls.Add(this.cPanel1);
			this.Name = "TELRAVAN";
			this.Load += new System.EventHandler(this.TELRAVAN_Load);
			this.cPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion



	}
}
