/*
 * Shows the first table of DataSource in a topmost, read-only grid dialog. After each grid
 * refresh, the column styles are locked and sized. A BIL_NO column's editor also gets a
 * double-click handler that opens the bill in the current row through ParentControl.
 */
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 錯誤檢測窗口
	/// </summary>
	public class CMErrorShow : CMDialogForm
	{
		private System.ComponentModel.IContainer components;

        private CButtonXP btnOk;
        /// <summary>
        /// Must be set before the form loads and must hold at least one table; only Tables[0] is
        /// shown.
        /// </summary>
        public PriratecDataSet DataSource;
        /// <summary>
        /// Needed for the bill jump; when it is null, double-clicking does nothing.
        /// </summary>
        public CUserControl ParentControl;
        public string ResourceID = "";
        private CDataGrid cDataGrid1;

        /// <summary>
		///建構函式
		/// </summary>		
		public CMErrorShow()
		{
            InitializeComponent();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
		}

		private void ACCErrorShow_Load(object sender, System.EventArgs e)
		{
            if (this.DataSource != null)
            {
                cDataGrid1.ResourceID = ResourceID;
                cDataGrid1.DataMember = DataSource.Tables[0].TableName;
                cDataGrid1.RefreshDBGrid(DataSource);
                cDataGrid1.AllowDelete(false);
                cDataGrid1.AllowNew(false);
                cDataGrid1.AllowEdit(false);
            }
		}

        /// <summary>
        /// Marks every row as not editable.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            e.EnableCellValue = false;
        }

        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // The bound stops one short of Count, so the last column style keeps its lock and
            // width. For example, with five styles, indexes 0 to 3 are set: the first to 200 and
            // the others to 80.
            for (int i = 0; i < cDataGrid1.DBGridTableStyle.GridColumnStyles.Count - 1; i++)
            {
                CGridTextBoxColumn cgrid = (CGridTextBoxColumn)(cDataGrid1.DBGridTableStyle.GridColumnStyles[i]);
                cgrid.Lock = true;
                if (i == 0)
                {
                    cgrid.Width = 200;
                }
                else
                {
                    cgrid.Width = 80;
                }
            
                if (string.Compare(cgrid.ColumnName, "BIL_NO", true) == 0)
                {
                    cgrid.Editor.DoubleClick += new System.EventHandler(_bilNo_DoubleClick);
                }
            }
        }

        private void _bilNo_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.ParentControl == null)
            {
                return;
            }

            // Takes the row at the grid's current binding position. Both BIL_ID and BIL_NO must be
            // non-empty before the jump.
            System.Data.DataRowView drv = (System.Data.DataRowView)this.BindingContext[DataSource, cDataGrid1.DataMember].Current;
            if (drv != null && drv.DataView.Table.Columns.Contains("BIL_ID"))
            {
                string bilid = drv["BIL_ID"].ToString();
                string bilno = drv["BIL_NO"].ToString();
                if (!string.IsNullOrEmpty(bilid) && !string.IsNullOrEmpty(bilno))
                {
                    CommonHelper.JumpBill(bilid, bilno, this.ParentControl);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMErrorShow));
            this.cDataGrid1 = new CDataGrid();
            this.btnOk = new CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.panMain, "panMain");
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
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BtnStyle = XPStyle.Default;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CMErrorShow
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMErrorShow";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ACCErrorShow_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
