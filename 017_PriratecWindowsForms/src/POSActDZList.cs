/*
 * Shows a list of promotion gift rows and lets the user tick which ones to take. The caller passes
 * a table whose rows need ITM, IS_SELECT, PRD_NO, PRD_MARK, QTY and ACT_DSC columns. When the form
 * loads, those rows are copied into an ACT_DZ table with a T/F tick column, SEL_ID, and that table
 * is bound to the grid. The grid handlers set column widths and the product text, and allow
 * editing of the tick column only. When OK is clicked, the ITM numbers of ticked rows are
 * collected into ListSelectItem, which the caller reads after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using static Priratec.Common.CommonVar.ColumnWidthInfo;
using static Priratec.Global.CompHelper;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// POSActDZList 的摘要说明。
    /// Purpose:窗体[POS赠品选择]
	/// </summary>
	public class POSActDZList : CMForm
	{
        /// <summary>
        /// 活动赠品数据集
        /// </summary>
        public DataTable dtFree;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        private CPanel cPanel1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CPanel cPanel2;
        private CDataGrid cDataGrid1;

        /// <summary>
        /// The OK click replaces this list with a new one each time, so it stays empty if the
        /// dialog is cancelled before OK is ever clicked.
        /// </summary>
        List<int> listSelectItem = new List<int>();
        /// <summary>
        /// 选中项目
        /// </summary>
        public List<int> ListSelectItem
        {
            get { return listSelectItem; }
        }

		public POSActDZList(DataTable dt)
		{
			InitializeComponent();

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            // Only the reference is kept, and its rows are read when the form loads, so the table
            // must be filled before the form is shown.
            dtFree = dt;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnCancel);
            this.cPanel1.Controls.Add(this.btnOK);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 284);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(576, 34);
            this.cPanel1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(296, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "ESC取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = Priratec.Windows.Forms.XPStyle.Highlight;
            this.btnOK.Location = new System.Drawing.Point(208, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "F8确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(576, 284);
            this.cPanel2.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "ACT_DZ";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "SEL_ID\nPRD_NO\nPRD_MARK\nQTY\nACT_DSC\n";
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.POS_DZ";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(576, 284);
            this.cDataGrid1.StyleFields = "SEL_ID=B";
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.LoadCustomFields += new System.EventHandler(this.cDataGrid1_LoadCustomFields);
            // 
            // POSActDZList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(576, 318);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "POSActDZList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "赠品列示";
            this.Load += new System.EventHandler(this.POSActDZList_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Form Events

        private void POSActDZList_Load(object sender, EventArgs e)
        {
            DataTable dtAct = new DataTable("ACT_DZ");
            dtAct.Columns.Add("ITM");
            dtAct.Columns.Add("SEL_ID");
            dtAct.Columns.Add("PRD_NO");
            dtAct.Columns.Add("PRD_MARK");
            dtAct.Columns.Add("QTY", typeof(decimal));
            dtAct.Columns.Add("ACT_DSC");

            DataRow dr;
            foreach (DataRow drFree in dtFree.Rows)
            {
                dr = dtAct.NewRow();
                dr["ITM"] = drFree["ITM"];
                // Any value other than "F" is ticked. A DBNull gives an empty string here, so it
                // is ticked too and gifts start out selected by default.
                if (drFree["IS_SELECT"].ToString() == "F")
                {
                    dr["SEL_ID"] = "F";
                }
                else
                {
                    dr["SEL_ID"] = "T";
                }
                dr["PRD_NO"] = drFree["PRD_NO"];
                dr["PRD_MARK"] = drFree["PRD_MARK"];
                dr["QTY"] = drFree["QTY"];
                dr["ACT_DSC"] = drFree["ACT_DSC"];
                dtAct.Rows.Add(dr);
            }
            // Marks the copied rows as unchanged before they are bound.
            dtAct.AcceptChanges();

            PriratecDataSet dsAct = new PriratecDataSet();
            // The merged table keeps its name, ACT_DZ, which matches the grid's DataMember.
            dsAct.Merge(dtAct);
            this.cDataGrid1.RefreshDBGrid(dsAct);
            this.cDataGrid1.AllowDelete(false);
            this.cDataGrid1.AllowNew(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            listSelectItem = new List<int>();
            // Reads the rows through the grid's binding view, so ticks made in the grid are seen.
            // For example, ITM 1, 2, 3 ticked T, F, T gives the list [1, 3].
            DataView dvAct = ((CurrencyManager)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember]).List as DataView;
            if (dvAct != null)
            {
                for (int i = 0; i < dvAct.Count; i++)
                {
                    if (dvAct[i]["SEL_ID"].ToString() == "T")
                    {
                        // Convert.ToInt32 throws if ITM is not numeric.
                        listSelectItem.Add(Convert.ToInt32(dvAct[i]["ITM"]));
                    }
                }
            }
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Grid Events

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            DataGridColumnStyle dc1 = cDataGrid1.DBGridTableStyle.GridColumnStyles["ACT_DSC"];
            dc1.Width = Information.ColumnWidthInfo.COMMON.Long;

            CGridTextBoxColumn column = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            // PRD_NO cells are formatted with the NAME field from the "PRDT" local data assistant.
            column.FormatText += new FormatTextEventHandler(dcPrdNo_FormatText);

            cDataGrid1.DBGridTableStyle.GridColumnStyles["SEL_ID"].Width = 30;
        }

        private void dcPrdNo_FormatText(object sender, FormatTextArgs e)
        {
            DataAssistant.LocalDataAssistant("PRDT").FormatText("NAME", e);
        }
        
        private void cDataGrid1_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        /// <summary>
        /// Only SEL_ID can be edited, so the user can tick a row but cannot change its product,
        /// quantity or description.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "SEL_ID")
            {
                e.EnableCellValue = true;
            }
            else
            {
                e.EnableCellValue = false;
            }
        }
        #endregion

    }
}
