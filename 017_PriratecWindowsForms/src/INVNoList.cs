/*
 * Shows the INVNOLIST table of a caller-supplied data set in a read-only grid, with a bill number
 * in a read-only box above it. The caller sets SourceDataSet and BIL_NO before the form loads.
 * Load binds the grid. Each refresh sets the column widths and hooks a double-click on the BIL_NO
 * cell editor, which opens that bill through Parent.
 */
#region
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
#endregion
namespace Priratec.Windows.Forms
{
	public class INVNoList : Priratec.Windows.Forms.CForm
	{
        private System.Data.DataSet _sourceDs;
        private string _bil_no;
        /// <summary>
        /// Passed to CommonHelper.JumpBill. While it is null, double-clicking a bill number does
        /// nothing.
        /// </summary>
        public CUserControl Parent;

		private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CTextBox txtBilNo;
        private CLabel cLabel1;
        private CPanel cPanel2;
        private CButtonXP xpbnCancel;
        private CDataGrid cDataGrid1;

		public INVNoList()
		{
			InitializeComponent();
		}

        public DataSet SourceDataSet
        {
            get
            {
                return this._sourceDs;
            }
            set
            {
                this._sourceDs = value;
            }
        }

        public String BIL_NO
        {
            get
            {
                return this._bil_no;
            }
            set
            {
                this._bil_no = value;
            }
        }

        private void xpbnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void INVNoList_Load(object sender, System.EventArgs e)
        {
            // SourceDataSet must be set before the form is shown. Without it, the form is closed.
            if (this._sourceDs == null)
                this.Close();

            this.txtBilNo.Text = this.BIL_NO;

            // Editor_DoubleClick uses this same member name to find the current row, so the two
            // must match.
            this.cDataGrid1.DataMember = "INVNOLIST";
            this.cDataGrid1.ResourceID = "INV.TF_LZ";
            this.cDataGrid1.RefreshDBGrid(this._sourceDs);
            this.cDataGrid1.AllowNew(false);
            this.cDataGrid1.AllowDelete(false);
        }

        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // INV_NO reuses the shared bill-number width rather than having its own.
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["BIL_NO"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["FP_AMTN"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.AMTN;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["INV_NO"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.BIL_NO;

            // The cast assumes the BIL_NO column style is a CGridTextBoxColumn.
            CGridTextBoxColumn tgc = (CGridTextBoxColumn)this.cDataGrid1.DBGridTableStyle.GridColumnStyles["BIL_NO"];
            tgc.Editor.DoubleClick += new System.EventHandler(this.Editor_DoubleClick);
        }

        private void Editor_DoubleClick(object sender, System.EventArgs e)
        {
            // Reading the form's BindingContext for the same data set and member as the grid gives
            // the row currently selected in the grid.
            System.Data.DataRowView drv = (System.Data.DataRowView)this.BindingContext[this.SourceDataSet, this.cDataGrid1.DataMember].Current;

            if (!String.IsNullOrEmpty(drv["BIL_NO"].ToString()) && this.Parent != null)
            {
                // The first two characters of the bill number go as a separate leading argument. A
                // one-character number would make Substring throw.
                CommonHelper.JumpBill(drv["BIL_NO"].ToString().Substring(0, 2), drv["BIL_NO"].ToString(), this.Parent);
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVNoList));
            this.cPanel1 = new CPanel();
            this.txtBilNo = new CTextBox();
            this.cLabel1 = new CLabel();
            this.cPanel2 = new CPanel();
            this.xpbnCancel = new CButtonXP();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cPanel1.Controls.Add(this.txtBilNo);
            this.cPanel1.Controls.Add(this.cLabel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // txtBilNo
            // 
            this.txtBilNo.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtBilNo.BorderColor = System.Drawing.Color.Empty;
            this.txtBilNo.Enter2Tab = true;
            this.txtBilNo.FormatNullText = true;
            resources.ApplyResources(this.txtBilNo, "txtBilNo");
            this.txtBilNo.Name = "txtBilNo";
            this.txtBilNo.ReadOnly = true;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.xpbnCancel);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // xpbnCancel
            // 
            this.xpbnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.xpbnCancel.BtnStyle = XPStyle.Orange;
            resources.ApplyResources(this.xpbnCancel, "xpbnCancel");
            this.xpbnCancel.Name = "xpbnCancel";
            this.xpbnCancel.Click += new System.EventHandler(this.xpbnCancel_Click);
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "ITM\nBIL_NO\nEST_ITM\nINV_NO\nFP_AMTN\n";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ReadOnly = true;
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // INVNoList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cDataGrid1);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "INVNoList";
            this.Load += new System.EventHandler(this.INVNoList_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
