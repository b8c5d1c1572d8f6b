/*
 * Shows a read-only grid of company rows passed in by the caller, lets the user filter them by
 * typing, and returns the chosen company_code through SelectComp with DialogResult OK. Every text
 * change reruns the search, which rebuilds the RowFilter on the DataView behind the grid's
 * binding. OK, a left double-click and Return in the grid all go through btnOk_Click, which reads
 * the current row from that same BindingContext entry.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Newtonsoft.Json;
namespace Priratec.Windows.Forms
{
	public class CMLogiComp : CForm
	{

		/// <summary>
		/// Stays empty unless a row was confirmed; the caller reads it after ShowDialog returns OK.
		/// </summary>
		public string SelectComp = "";
		private System.ComponentModel.IContainer components;
		private CPanel cPanel1;
		private CButtonXP btnSearch;
		private CTextBox txtSearch;
		private CPanel cPanel2;
		private CPanel cPanel3;
		private CButtonXP cButtonXP2;
		private CButtonXP btnOk;
		private CDataGrid cDataGrid1;
		
		public CMLogiComp(System.Data.DataTable dt)
		{
			InitializeComponent();
			if (dt != null)
			{
				PriratecDataSet mDataDS = new PriratecDataSet();
				// The grid binds by DataMember "LOGI_COMP" and the form reads company_code and
				// company_name, so dt is expected to carry that table name and those columns. A
				// table that already belongs to another DataSet is rejected by Tables.Add.
				mDataDS.Tables.Add(dt);
				this.cDataGrid1.RefreshDBGrid(mDataDS);
				this.cDataGrid1.ReadOnly = true;
			}
		}

		#region override

		/// <summary>
		/// 清除任何使用中的资源。
		/// </summary>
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

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMLogiComp));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.txtSearch = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cButtonXP2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnSearch);
            this.cPanel1.Controls.Add(this.txtSearch);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // btnSearch
            // 
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.BorderColor = System.Drawing.Color.Empty;
            this.txtSearch.Enter2Tab = true;
            this.txtSearch.FormatNullText = true;
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cButtonXP2);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cButtonXP2
            // 
            this.cButtonXP2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.cButtonXP2, "cButtonXP2");
            this.cButtonXP2.Name = "cButtonXP2";
            this.cButtonXP2.UseVisualStyleBackColor = true;
            this.cButtonXP2.Click += new System.EventHandler(this.cButtonXP2_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            this.cDataGrid1.DataMember = "LOGI_COMP";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "company_code\ncompany_name";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.EntireRow = true;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseDoubleClick);
            this.cDataGrid1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cDataGrid1_PreviewKeyDown);
            // 
            // CMLogiComp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMLogiComp";
            this.Load += new System.EventHandler(this.SYSLogiComp_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
		#endregion

		private void SYSLogiComp_Load(object sender, System.EventArgs e)
		{
			txtSearch.Select();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Position is -1 when the view has no rows, for example after a filter matches
			// nothing, so OK then does nothing and the dialog stays open.
			if (this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Position >= 0)
			{
				DataRowView drv = (DataRowView)this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember].Current;
				SelectComp = drv["company_code"].ToString();
				this.DialogResult = DialogResult.OK;
			}
		}

		private void cDataGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.btnOk_Click(sender, e);
			}
		}

		private void cDataGrid1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.btnOk_Click(sender, e);
			}
		}

		private void cButtonXP2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember];
            DataView drView = cm.List as DataView;

            // An empty box clears the filter and shows every row again.
            if (string.IsNullOrEmpty(this.txtSearch.Text))
            {
                drView.RowFilter = "";
            }
            else
            {
                string filterText = EscapeFilterValue(this.txtSearch.Text);
                drView.RowFilter = "company_code LIKE '%" + filterText + "%'"
                                 + " OR company_name LIKE '%" + filterText + "%'";
            }
		}

		/// <summary>
		/// Escapes text for a LIKE pattern in a DataColumn expression. Wildcard and bracket
		/// characters are wrapped in brackets so they match literally, and a quote is doubled so it
		/// cannot end the string literal. Example: "50%'s" becomes "50[%]''s".
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in value)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
				{
					sb.Append('[').Append(ch).Append(']');
				}
				else if (ch == '\'')
				{
					sb.Append("''");
				}
				else
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
		{
			this.cDataGrid1.DBGridTableStyle.GridColumnStyles["company_code"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
			this.cDataGrid1.DBGridTableStyle.GridColumnStyles["company_name"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.REM;
			this.cDataGrid1.DBGridTableStyle.GridColumnStyles["company_code"].HeaderText = ResourceHelper.ResourceManager["SYS.COMP.COMPNO"];
			this.cDataGrid1.DBGridTableStyle.GridColumnStyles["company_name"].HeaderText = ResourceHelper.ResourceManager["SYS.COMP.NAME"];

		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			this.btnSearch_Click(sender, e);
		}

		
		private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
		{
            e.EnableCellValue = false;
		}
		
	}
}
