/*
 * Edits a custom list of approvers for an audit flow and hands the dataset back to the caller
 * through the public _ds field. On load, if the dataset has no MF_DTLC table yet, a dataset is
 * fetched from "Auditing.rem" and one header row is added with a generated number. The grid shows
 * that header's TF_DTLC detail rows, each with an auto-numbered SH_ITM, a USR lookup and a TONEXT
 * flag. Leaving a USR cell rejects a user already listed. Submit returns OK only when there is at
 * least one row and every row has a USR.
 */
using System.Data;

namespace Priratec.Windows.Forms
{
    public class SYSAuditCustomMng : Priratec.Windows.Forms.CDialogForm
    {
        private System.ComponentModel.IContainer components;
        private CDataGrid cDataGrid1;
        private CButtonXP btnSub;
        private CButtonXP btnClose;

        /// <summary>
        /// SYSAuditingMng assigns its own dataset here before ShowDialog and reads it back on OK,
        /// so a flow built earlier can be edited again.
        /// </summary>
        public Priratec.Common.CommonVar.PriratecDataSet _ds = new Priratec.Common.CommonVar.PriratecDataSet();

        //構造函數
        public SYSAuditCustomMng()
        {
            InitializeComponent();
        }

        #region 窗體事件
        private void SYSAuditCustomMng_Load(object sender, System.EventArgs e)
        {
            // A dataset that already holds MF_DTLC keeps its rows, so reopening the dialog edits
            // the same list instead of adding a second header.
            if (!_ds.Tables.Contains("MF_DTLC"))
            {
                _ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Auditing.rem", null);
                System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[_ds, "MF_DTLC"];

                // The generated number serves as both DTSH_NO and NAME, and the version starts at
                // "1.0".
                string DtshNo = CommonHelper.GetSqNo("FL", System.DateTime.Today, "", "");
                System.Data.DataRow dr = _ds.Tables["MF_DTLC"].NewRow();
                dr["DTSH_NO"] = DtshNo;
                dr["VER_NO"] = "1.0";
                dr["NAME"] = DtshNo;
                _ds.Tables["MF_DTLC"].Rows.Add(dr);
                // Pushes the added row through the binding so that the grid, bound to the
                // MF_DTLC_TF_DTLC relation, can list the detail rows under it.
                cm.EndCurrentEdit();
                cm.Refresh();
            }
            cDataGrid1.RefreshDBGrid(_ds);
        }

        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // DBGridTableStyle is null until the grid refreshes, so the column styles can only be
            // reached and wired here.
            CGridTextBox4ButtonColumn txtUsr = (CGridTextBox4ButtonColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["USR"];
            // Restricts the user lookup to the current company.
            txtUsr.SQLWhere = " COMPNO = '" + Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO + "'";
            txtUsr.ExitCell += new Priratec.Windows.Forms.ColumnEventHandler(_txtUsr_ExitCell);

            CGridBoolColumn tonext = (CGridBoolColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TONEXT"];
            tonext.OutOfPSWD = true;
        }

        private void _txtUsr_ExitCell(object sender, Priratec.Windows.Forms.CColumnEventArgs e)
        {
            string usr = e.ExitValue.ToString();
            if (_ds.Tables["TF_DTLC"].Rows.Count>0)
            {
                // Single quotes are doubled so that a name containing ' does not break the Select
                // filter, and any matching TF_DTLC row counts as a duplicate.
                DataRow[] drs = _ds.Tables["TF_DTLC"].Select("USR='" + usr.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    CMessageBox.Show("审核人重复，请检查");
                    // Clearing the value leaves the cell empty, and btnSub_Click later rejects an
                    // empty cell.
                    e.CurrentValue = string.Empty;
                }
            }
        }

        private void btnSub_Click(object sender, System.EventArgs e)
        {
            // For example, with two rows where the second USR is blank, the loop stops at i = 1
            // and the hint is shown; with no rows the hint is shown as well.
            bool isFind = true;
            if (_ds.Tables["TF_DTLC"].Rows.Count>0)
            {
                for (int i =0;i<_ds.Tables["TF_DTLC"].Rows.Count;i++)
                {
                    if(string.IsNullOrEmpty(_ds.Tables["TF_DTLC"].Rows[i]["USR"].ToString()))
                    {
                        isFind = false;
                        break;
                    }
                }
            }
            else
            {
                isFind = false;
            }
            if (!isFind)
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager.GetResource("COMMON.HINT.CHKNONULL"));
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // SH_ITM is filled by the grid through IncrementField, so it is kept read-only.
            if (string.CompareOrdinal(e.ColumnName, "SH_ITM") == 0)
            {
                e.EnableCellValue = false;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Priratec.Windows.Forms.SYSAuditCustomMng));
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.btnSub = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSub);
            this.panButton.Controls.Add(this.btnClose);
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
            this.cDataGrid1.DataMember = "MF_DTLC.MF_DTLC_TF_DTLC";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "SH_ITM\nUSR\nTONEXT";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.Increment = true;
            this.cDataGrid1.IncrementField = "SH_ITM";
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.AUDIT";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "USR=Q_PSWD\nTONEXT=B";
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // btnSub
            // 
            this.btnSub.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSub.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnSub, "btnSub");
            this.btnSub.Name = "btnSub";
            this.btnSub.UseVisualStyleBackColor = true;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SYSAuditCustomMng
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "SYSAuditCustomMng";
            this.Load += new System.EventHandler(this.SYSAuditCustomMng_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
