/*
 * Shows a picker of program codes and titles in two tabbed grids and reports the chosen row to the
 * caller. On Load it builds a request dictionary from the mode properties and the UI culture,
 * fetches a data set once through CDataSetDataManager, and appends three fixed rows to the first
 * table. Outside PDA mode it then narrows the rows with the PGMFilter expression and drops
 * duplicate codes, and both grids are bound to the resulting BindDsPgm. Typing in the search box
 * filters both grids by code or title. OK, Enter or a left double-click copies the current row of
 * the selected tab into SelectPgm, SelectTitle and Tag and sets DialogResult to OK; the mode
 * properties must be set before the form loads, since Load reads them only once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
	/// <summary>
    /// CMPgmSelecter.
	/// </summary>
	public class CMPgmSelecter : Priratec.Windows.Forms.CForm
	{
        #region <Members>
        /// <summary>
        /// Results of the dialog, filled only by btnOk_Click; they stay empty when the user cancels
        /// or no row is current.
        /// </summary>
        public string SelectPgm = string.Empty;
        public string SelectTitle = string.Empty;
        private Priratec.Common.CommonVar.PriratecDataSet dsPgm;
        private Priratec.Common.CommonVar.PriratecDataSet BindDsPgm;
        /// <summary>
        /// Used as a DataTable.Select expression outside PDA mode and sent as SYS_FILTER in PDA
        /// mode; the special value DRP_RPT_DS is consumed as a request key instead.
        /// </summary>
        private string _pgmFilter;
        /// <summary>
        /// PDA mode changes the request key, retitles the second tab and binds its grid to table
        /// PGM_PDA instead of PGM1.
        /// </summary>
        private bool m_IsPda = false;
        private string m_PdaPgmFilter = "";
        /// <summary>
        /// When set, Load removes the first tab page, so only the second grid is shown and can be
        /// picked from.
        /// </summary>
        private bool m_HideSysPgm = false;
        private bool m_IsSpePdaPGM = false;
        #endregion

        #region <Property>
        /// <summary>
        /// Load may clear this value (see the DRP_RPT_DS case), so reading it back after the form
        /// loads can give an empty string.
        /// </summary>
        public string PGMFilter
        {
            set 
            {
                _pgmFilter = value; 
            }
            get 
            {
                return _pgmFilter; 
            }
        }
        public bool IsPDA 
        {
            get { return m_IsPda; }
            set { m_IsPda = value; }        
        }
        public bool HideSysPgm 
        {
            get { return m_HideSysPgm; }
            set { m_HideSysPgm = value; }
        }
        public string PdaPGMFilter
        {
            get { return m_PdaPgmFilter; }
            set { m_PdaPgmFilter = value; }
        }

        public bool IsSpePdaPGM
        {
            get { return m_IsSpePdaPGM; }
            set { m_IsSpePdaPGM = value; }
        }
        #endregion

        #region <Constructor>
		/// <summary>
		/// < Constructor >
		/// </summary>
		public CMPgmSelecter()
		{
			InitializeComponent();
		}
        #endregion

        #region <Control events>
        private void CMPgmSelecter_Load(object sender, System.EventArgs e)
        {
            // The server request runs only the first time this form instance loads; a later Load
            // reuses BindDsPgm.
            if (dsPgm == null)
            {
                Dictionary<string, object> p = new Dictionary<string, object>();
                if (!m_IsPda)
                {
                    p.Add("GET_PGM", "");
                    if (this.IsSpePdaPGM)
                        p.Add("SPE_PDA_PRTPGM", "N_BOX;MO_BOX;BOX_PRINT;N_BC_BOX;PDA_QRY_BOX;N_BC_BOX_XG;BAR_PRINT_BATCH;BAR_PRINT_BATCH_RN;SUPP_PRINT;BARCODE_PRINT_C;BARCODE_PRINT_BOX_C;BILLBAR_PRINT_BOX_C;BILLBAR_PRINT_BOX_RN;BILLBAR_PRINT_BYBILL;N_BC_BOX_RN;PDA_QRY_BOX_RN;N_BX_BOX_RN;N_CX_BOX_RN");
                    if (_pgmFilter == "DRP_RPT_DS") //加入客供料大陆报表权限
                    {
                        p.Add(_pgmFilter,"");
                        _pgmFilter = "";
                    }
                }
                else
                {
                    tabPage2.Text = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.PDA_BIL"];
                    cDataGrid2.DataMember = "PGM_PDA";
                    p.Add("GET_PDA_PGM", "");
                    p.Add("IS_SYS", "T");
                    p.Add("SYS_FILTER", _pgmFilter);
                    p.Add("PDA_FILTER", m_PdaPgmFilter);
                }
                // Sends LANG_ID 1 for zh-TW, 2 for en-US and 0 for every other culture.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
                    p.Add("LANG_ID", "1");
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
                    p.Add("LANG_ID", "2");
                else
                    p.Add("LANG_ID", "0");
                CDataSetDataManager.GetDataSet("Arpt.rem", p);
                dsPgm = CDataSetDataManager.GetDataSet("Arpt.rem", p);
                // The fixed rows are added to table 0 in every mode and give values by column
                // position, so that table must have two columns in code, title order.
                dsPgm.Tables[0].Rows.Add(new object[] { "MonExpZG", "其他支出预估单" });
                dsPgm.Tables[0].Rows.Add(new object[] { "MonExrZG", "其他收入预估单" });
                // Under zh-TW the third row gets a traditional-character title, otherwise a
                // simplified one.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
                {
                    dsPgm.Tables[0].Rows.Add(new object[] { "FixET", "固定資產驗收單" });
                }
                else
                {
                    dsPgm.Tables[0].Rows.Add(new object[] { "FixET", "固定资产验收单" });
                }
               
                if (!m_IsPda)
                {
                    if (!string.IsNullOrEmpty(_pgmFilter))
                    {
                        // Clone copies only the schema; each table's matching rows, made unique by
                        // code, are merged in. A table with no matches gives null from GroupDs and
                        // is skipped.
                        BindDsPgm = dsPgm.Clone();
                        DataSet ds;
                        foreach (DataTable dt in dsPgm.Tables)
                        {
                            ds = GroupDs(dt.Select(_pgmFilter));
                            if(ds!=null)
                                BindDsPgm.Merge(ds);
                        }
                    }
                    else
                    {
                        // Copy duplicates schema and rows, so the grids and their search filters
                        // work on BindDsPgm, not on dsPgm.
                        BindDsPgm = dsPgm.Copy();
                    }
                }
                else
                {
                    BindDsPgm = dsPgm.Copy();
                }
            }

            // Grid 1 is not bound when its tab is removed; grid 2 is always bound below.
            if (m_HideSysPgm)
            {
                cTabControl1.TabPages.RemoveAt(0);
            }
            else
            {
                cDataGrid1.RefreshDBGrid(BindDsPgm);
                cDataGrid1.ReadOnly = true;
            }
            cDataGrid2.RefreshDBGrid(BindDsPgm);
            cDataGrid2.ReadOnly = true;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // With the first tab removed, index 0 is the second tab, so the hide flag must send
            // that case to grid 2.
            if (cTabControl1.SelectedIndex==0&&!m_HideSysPgm)
            {
                // Position is -1 when the grid's list is empty, for instance when the search
                // filter matches nothing; then nothing is selected and the dialog stays open.
                if (this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position >= 0)
                {
                    DataRowView rowView = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                    SelectPgm = rowView["PGM"].ToString();
                    SelectTitle = rowView["TITLE"].ToString();
                    this.Tag = SelectPgm;//同以前的设计测试方式线控件的Tag传值
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                if (this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember].Position >= 0)
                {
                    DataRowView rowView = (DataRowView)this.BindingContext[cDataGrid2.DataSource, cDataGrid2.DataMember].Current;
                    SelectPgm = rowView["PGM"].ToString();
                    SelectTitle = rowView["TITLE"].ToString();
                    this.Tag = SelectPgm;//同以前的设计测试方式线控件的Tag传值
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void cDataGrid1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Double-click and Enter go through btnOk_Click, which reads the selected tab
                // rather than the grid that raised the event.
                this.btnOk_Click(sender, System.EventArgs.Empty);
            }
        }

        private void cDataGrid2_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.btnOk_Click(sender, System.EventArgs.Empty);
            }
        }

        private void cDataGrid1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.btnOk_Click(sender, System.EventArgs.Empty);
        }

        private void cDataGrid2_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.btnOk_Click(sender, System.EventArgs.Empty);
        }

        private void cButtonXP2_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The escaped text is written into both views' RowFilter. Example: typing a'b gives
            // PGM LIKE '%a''b%' OR TITLE LIKE '%a''b%'. An empty box clears both filters.
            string keyword = EscapeLikeValue(txtSearch.Text);
            // Table PGM is the one grid 1 binds to; grid 2's view is looked up through its current
            // DataMember, which differs in PDA mode.
            DataView vidw = ((CurrencyManager)this.BindingContext[BindDsPgm, "PGM"]).List as DataView;
            if (string.IsNullOrEmpty(txtSearch.Text))
                vidw.RowFilter = "";
            else
                vidw.RowFilter = "PGM LIKE '%" + keyword + "%'"
                    + " OR TITLE LIKE '%" + keyword + "%'";

            DataView vidw2 = ((CurrencyManager)this.BindingContext[BindDsPgm, cDataGrid2.DataMember]).List as DataView;
            if (string.IsNullOrEmpty(txtSearch.Text))
                vidw2.RowFilter = "";
            else
                vidw2.RowFilter = "PGM LIKE '%" + keyword + "%'"
                    + " OR TITLE LIKE '%" + keyword + "%'";
        }

        private void cDataGrid1_AfterRefresh(object sender, System.EventArgs e)
        {
            // Runs after each RefreshDBGrid and sizes the PGM and TITLE columns named in
            // DisplayFields, then replaces the TITLE header with a resource string.
            cDataGrid1.DBGridTableStyle.GridColumnStyles["PGM"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.REM;

            cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"].HeaderText = Priratec.Global.ResourceHelper.ResourceManager["SYS.DATA_HIS.BIL_NAME"];
        }

        private void txtSearch_TextChanged(object sender, System.EventArgs e)
        {
            // Every text change reruns the search, so the grids filter as the user types.
            this.btnSearch_Click(sender, e);
        }

        private void cDataGrid1_EnableRow(object sender, Priratec.Windows.Forms.GridEnableEventArgs e)
        {
            // Sets EnableCellValue to false for each row the grid asks about.
            e.EnableCellValue = false;
        }

        private void cDataGrid2_AfterRefresh(object sender, System.EventArgs e)
        {
            cDataGrid2.DBGridTableStyle.GridColumnStyles["PGM"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid2.DBGridTableStyle.GridColumnStyles["TITLE"].Width = Priratec.Global.CompHelper.Information.ColumnWidthInfo.COMMON.REM;

            cDataGrid2.DBGridTableStyle.GridColumnStyles["TITLE"].HeaderText = Priratec.Global.ResourceHelper.ResourceManager["SYS.DATA_HIS.BIL_NAME"];
        }

        private void cDataGrid2_EnableRow(object sender, Priratec.Windows.Forms.GridEnableEventArgs e)
        {
            e.EnableCellValue = false;
        }

        #endregion
        #region <Other Event>
        /// <summary>
        /// 使程序集中的单据不重复
        /// </summary>
        private DataSet GroupDs(DataRow[] drArray)
        {
            // Keeps the first row for each PGM value and drops later ones. Example: codes A, B, A
            // give a set with A (first row) and B. A DBNull code becomes an empty key, so such
            // rows also collapse to one. An empty array returns null.
            if (drArray.Length > 0)
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                // Cloning the source DataSet gives the result the same table names, so Merge puts
                // each row into its matching table.
                DataSet ds = drArray[0].Table.DataSet.Clone();
                foreach (DataRow dr in drArray)
                {
                    if (!ht.ContainsKey(dr["PGM"].ToString()))
                    {
                        ds.Merge(new DataRow[] { dr});
                        ht.Add(dr["PGM"].ToString(), "");
                    }
                }
                return ds;
            }

            return null;
        }

        internal static string EscapeLikeValue(string value)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
                return value;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                // A quote is doubled to stay inside the string literal; [, ], * and % are wrapped
                // in brackets so LIKE matches them literally. Example: 50%'s becomes 50[%]''s.
                if (c == '\'')
                    sb.Append("''");
                else if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer component container only on an explicit Dispose, not from
                // the finalizer path.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private Priratec.Windows.Forms.CPanel cPanel1;
        private Priratec.Windows.Forms.CButtonXP btnSearch;
        private Priratec.Windows.Forms.CTextBox txtSearch;
        private Priratec.Windows.Forms.CPanel cPanel2;
        private Priratec.Windows.Forms.CPanel cPanel3;
        private Priratec.Windows.Forms.CButtonXP cButtonXP2;
        private Priratec.Windows.Forms.CButtonXP btnOk;
        private Priratec.Windows.Forms.CDataGrid cDataGrid1;
        private Priratec.Windows.Forms.CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Priratec.Windows.Forms.CDataGrid cDataGrid2;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPgmSelecter));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.txtSearch = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.cButtonXP2 = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cDataGrid2 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Controls.Add(this.btnSearch);
            this.cPanel1.Controls.Add(this.txtSearch);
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
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Controls.Add(this.cButtonXP2);
            this.cPanel2.Controls.Add(this.btnOk);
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
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Ok;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Controls.Add(this.cTabControl1);
            this.cPanel3.Name = "cPanel3";
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage1);
            this.cTabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "PGM";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "PGM\nTITLE";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.EntireRow = true;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cDataGrid1_PreviewKeyDown);
            this.cDataGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseDoubleClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cDataGrid2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DataMember = "PGM1";
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            this.cDataGrid2.DisplayFields = "PGM\nTITLE";
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.EntireRow = true;
            this.cDataGrid2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid2_EnableRow);
            this.cDataGrid2.AfterRefresh += new System.EventHandler(this.cDataGrid2_AfterRefresh);
            this.cDataGrid2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cDataGrid2_PreviewKeyDown);
            this.cDataGrid2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid2_MouseDoubleClick);
            // 
            // CMPgmSelecter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMPgmSelecter";
            this.Load += new System.EventHandler(this.CMPgmSelecter_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

	}
}
