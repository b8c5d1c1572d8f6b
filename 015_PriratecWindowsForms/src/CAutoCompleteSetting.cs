/*
 * A modal dialog for editing the column widths held in the first table of the DataSet supplied
 * through ColumnDS. On load, the grid is bound to that table with COL_TEXT and COL_WIDTH shown and
 * COL_NAME hidden. After each grid refresh, the headers and widths are set and the COL_WIDTH
 * column's ExitCell handler is attached. EnableRow makes COL_TEXT read-only, so only widths can be
 * edited, and leaving a width cell raises any empty or too-small value to MIN_WIDTH. F8 or Esc, or
 * the two buttons, set DialogResult to OK or Cancel; the dialog itself neither copies nor saves
 * the data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// ATC宽度设置
    /// </summary>
    public class CAutoCompleteSetting : CForm
    {
        /// <summary>
        /// Smallest width ExitCell accepts: an empty width, or any value below 50, is replaced by
        /// 50.
        /// </summary>
        private const int MIN_WIDTH = 50;
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CDataGrid cDataGrid1;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private DataSet mDataSet;
        /// <summary>
        /// Static, so one delegate wrapping the static ExitCell is created on first need and then
        /// shared by every instance of this dialog.
        /// </summary>
        private static ColumnEventHandler ce_cDataGrid1_ExitCell;
        /// <summary>
        /// DataGridBoxSetting Column DataSet
        /// </summary>
        public DataSet ColumnDS
        {
            get { return mDataSet; }
            set { mDataSet = value; }
        }

        /// <summary>
        /// @constructor
        /// </summary>
        public CAutoCompleteSetting()
        {
            InitializeComponent();
        }

        #region 快捷键

        /// <summary>
        ///  Preprocess input key messages before they are dispatched.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // get the pressed keys or system value
            System.Windows.Forms.Keys pressedKey = (System.Windows.Forms.Keys)((int)m.WParam & 0xFFFF);

            // Only key-down messages are handled here. F8 and Esc are consumed before
            // base.ProcessKeyPreview runs, so CForm's SubmitForm and CloseForm are never raised
            // for them in this dialog.
            if (m.Msg == CWndMsg.WM_KEYDOWN)
            {
                switch (pressedKey)      
                {
                    case Keys.F8:
                        this.btnOK_Click(this, System.EventArgs.Empty);
                        return true;
                    case Keys.Escape:
                        this.btnCancel_Click(this, System.EventArgs.Empty);
                        return true;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        #endregion

        #region CAutoCompleteSetting_Load
        private void CAutoCompleteSetting_Load(object sender, EventArgs e)
        {
           
            cDataGrid1.DisplayFields = "COL_TEXT\nCOL_WIDTH";
            cDataGrid1.HideFields = "COL_NAME";
            // ColumnDS must be set before the form is shown, because the grid binds to the first
            // table of mDataSet by that table's name.
            cDataGrid1.DataMember = mDataSet.Tables[0].TableName;
            cDataGrid1.RefreshDBGrid(mDataSet);
            cDataGrid1.AllowDelete(false);
            cDataGrid1.AllowNew(false);
        }
        #endregion

        #region AfterRefresh
        private void CAutoCompleteSetting_AfterRefresh(object sender, System.EventArgs e)
        {
            // This runs after the grid has refreshed, so the column styles for COL_TEXT and
            // COL_WIDTH already exist and can be looked up by name.
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COL_TEXT"].HeaderText = "栏位";
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COL_TEXT"].Width = 150;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COL_WIDTH"].HeaderText = "宽度";
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COL_WIDTH"].Width = 80;
            // The cast expects COL_WIDTH to be built as a CGridTextBoxColumn, whose ExitCell event
            // drives the minimum-width rule.
            CGridTextBoxColumn gridTextBoxColumn = (CGridTextBoxColumn)(cDataGrid1.DBGridTableStyle.GridColumnStyles["COL_WIDTH"]);
            if ( null==ce_cDataGrid1_ExitCell) ce_cDataGrid1_ExitCell =new ColumnEventHandler(ExitCell);
            gridTextBoxColumn.ExitCell += ce_cDataGrid1_ExitCell;
        }
        #endregion

        #region EnableRow
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Blocking edits to COL_TEXT cells leaves COL_WIDTH as the only value the user can
            // change.
            if (e.ColumnName == "COL_TEXT")
            {
                e.EnableCellValue = false;
            }
        }
        #endregion

        #region btnOK_Click
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so this both confirms and dismisses
            // the dialog.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region btnCancel_Click
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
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

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This is a custom function
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel2 = new CPanel();
            this.btnCancel = new CButtonXP();
            this.btnOK = new CButtonXP();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cDataGrid1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(330, 247);
            this.cPanel1.TabIndex = 0;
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
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(330, 247);
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.CAutoCompleteSetting_AfterRefresh);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 247);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(330, 41);
            this.cPanel2.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(180, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Esc取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Primary;
            this.btnOK.Location = new System.Drawing.Point(63, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "F8确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CAutoCompleteSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 288);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CAutoCompleteSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "宽度设置";
            this.Load += new System.EventHandler(this.CAutoCompleteSetting_Load);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region ExitCell
        private static void ExitCell(object sender, CColumnEventArgs e)
        {
            // The DBNull test comes first, so Convert.ToInt32 is never called on an empty cell.
            // For example, 30 becomes 50, an empty cell becomes 50, and 120 is kept.
            if (e.CurrentRowView.Row["COL_WIDTH"] == DBNull.Value ||
                Convert.ToInt32(e.CurrentRowView.Row["COL_WIDTH"]) < MIN_WIDTH)
            {
                e.CurrentRowView.Row["COL_WIDTH"] = MIN_WIDTH;
            }
        }
        #endregion
    }
}
