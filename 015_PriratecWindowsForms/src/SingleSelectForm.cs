/*
 * A modal pick-list dialog. The caller sets the DataSet, table name, key column, display fields
 * and optionally an initial SelectedValue before showing it. The first load localizes the
 * captions, builds the grid's display and sort fields, and binds the data through BeginInvoke.
 * Every load then calls Query with the current SelectedValue. Typing in the locate box selects the
 * first row whose key column starts with the typed text. The fuzzy box rebinds the grid with a
 * LIKE row filter. Submit copies the first selected cell into SelectedValue and returns Yes, while
 * Close returns No.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Priratec.Windows.Forms.ResourceMng;

    internal sealed class SingleSelectForm : CForm
    {
        private CPanel m_panBottom;
        private CPanel m_panBody;
        private CButtonXP m_btnOK;
        private CButtonXP m_btnClose;
        private DataSet m_ds;
        private string[] m_sarrDisplayFields;
        private CPanel m_panTop;
        private CPanel m_panLocate;
        private CTextBox m_txbKeyword;
        private CLabel m_lblKeyword;
        private Panel m_panFuzzy;
        private CButtonXP m_btnErase;
        private CButtonXP m_btnFuzzy;
        private CLabel m_lblFuzzy;
        private CTextBox m_txbFuzzy;
        private CPanel m_panClient;
        private QueryGrid m_dgrid;
        /// <summary>
        /// Starts false and is set true once the one-time setup in OnLoad has run, so reloading the
        /// form skips localizing and rebinding.
        /// </summary>
        private bool m_bIsFirstLoad;
        /// <summary>
        /// Serves as both input and output: OnLoad passes it to Query, and Submit overwrites it
        /// with the chosen value.
        /// </summary>
        private string m_strSeletedResult = string.Empty;
        /// <summary>
        /// Column that the locate box matches against; it is set through KeyColumn.
        /// </summary>
        private string m_strLocatedFieldName = string.Empty;
        /// <summary>
        /// Table name in m_ds that the grid shows and the locate search reads; it is set through
        /// DataMember.
        /// </summary>
        private string m_strMasterTable = string.Empty;

        public SingleSelectForm()
        {
            this.InitializeComponent();
        }

        #region 初始化
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleSelectForm));
            this.m_panBottom = new CPanel();
            this.m_btnOK = new CButtonXP();
            this.m_btnClose = new CButtonXP();
            this.m_panBody = new CPanel();
            this.m_panClient = new CPanel();
            this.m_dgrid = new QueryGrid();
            this.m_panTop = new CPanel();
            this.m_panLocate = new CPanel();
            this.m_txbKeyword = new CTextBox();
            this.m_lblKeyword = new CLabel();
            this.m_panFuzzy = new Panel();
            this.m_btnErase = new CButtonXP();
            this.m_btnFuzzy = new CButtonXP();
            this.m_lblFuzzy = new CLabel();
            this.m_txbFuzzy = new CTextBox();
            this.m_panBottom.SuspendLayout();
            this.m_panBody.SuspendLayout();
            this.m_panClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgrid)).BeginInit();
            this.m_panTop.SuspendLayout();
            this.m_panLocate.SuspendLayout();
            this.m_panFuzzy.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panBottom
            // 
            this.m_panBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.m_panBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_panBottom.Controls.Add(this.m_btnOK);
            this.m_panBottom.Controls.Add(this.m_btnClose);
            this.m_panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panBottom.Location = new System.Drawing.Point(0, 320);
            this.m_panBottom.Name = "cPanel1";
            this.m_panBottom.Size = new System.Drawing.Size(358, 34);
            this.m_panBottom.TabIndex = 1;
            // 
            // m_btnOK
            // 
            this.m_btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.m_btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.m_btnOK.BtnStyle = XPStyle.Primary;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnOK.Location = new System.Drawing.Point(181, 2);
            this.m_btnOK.Name = "btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(80, 27);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "F8 选取";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.Submit);
            // 
            // m_btnClose
            // 
            this.m_btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.m_btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnClose.Location = new System.Drawing.Point(269, 2);
            this.m_btnClose.Name = "btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(80, 27);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "ESC 关闭";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.Close);
            // 
            // m_panBody
            // 
            this.m_panBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.m_panBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_panBody.Controls.Add(this.m_panClient);
            this.m_panBody.Controls.Add(this.m_panTop);
            this.m_panBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panBody.Location = new System.Drawing.Point(0, 0);
            this.m_panBody.Name = "panBody";
            this.m_panBody.Size = new System.Drawing.Size(358, 320);
            this.m_panBody.TabIndex = 0;
            // 
            // m_panClient
            // 
            this.m_panClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.m_panClient.Controls.Add(this.m_dgrid);
            this.m_panClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panClient.Location = new System.Drawing.Point(0, 61);
            this.m_panClient.Name = "panClient";
            this.m_panClient.Size = new System.Drawing.Size(356, 257);
            this.m_panClient.TabIndex = 11;
            // 
            // m_dgrid
            // 
            this.m_dgrid.AllowNavigation = false;
            this.m_dgrid.AllowSorting = false;
            this.m_dgrid.AutoColumnWidth = true;
            this.m_dgrid.BackgroundColor = System.Drawing.Color.White;
            this.m_dgrid.CaptionVisible = false;
            this.m_dgrid.DBGridTableStyle = null;
            this.m_dgrid.DisableGetColumnStylesInfo = false;
            this.m_dgrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgrid.EntireRow = true;
            this.m_dgrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.m_dgrid.InCellAutoComplete = false;
            this.m_dgrid.InitWidth = true;
            this.m_dgrid.Location = new System.Drawing.Point(0, 0);
            this.m_dgrid.MultiSelect = false;
            this.m_dgrid.Name = "cDataGrid1";
            this.m_dgrid.PaintRowNum = true;
            this.m_dgrid.ReadOnly = true;
            this.m_dgrid.RowHeaderWidth = 44;
            this.m_dgrid.ShowRowHeaderCheckBox = true;
            this.m_dgrid.Size = new System.Drawing.Size(356, 257);
            this.m_dgrid.TabIndex = 3;
            this.m_dgrid.SetRowFilter(null);
            this.m_dgrid.DBGridRowDoubleClick += new GridDoubleClickEventHandler(this.DgdList_DoubleClick);
            // 
            // panTop
            // 
            this.m_panTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.m_panTop.Controls.Add(this.m_panLocate);
            this.m_panTop.Controls.Add(this.m_panFuzzy);
            this.m_panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panTop.Location = new System.Drawing.Point(0, 0);
            this.m_panTop.Name = "panTop";
            this.m_panTop.Size = new System.Drawing.Size(356, 61);
            this.m_panTop.TabIndex = 10;
            // 
            // m_panLocate
            // 
            this.m_panLocate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.m_panLocate.Controls.Add(this.m_txbKeyword);
            this.m_panLocate.Controls.Add(this.m_lblKeyword);
            this.m_panLocate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panLocate.Location = new System.Drawing.Point(0, 31);
            this.m_panLocate.Name = "panLocate";
            this.m_panLocate.Size = new System.Drawing.Size(356, 30);
            this.m_panLocate.TabIndex = 11;
            // 
            // m_txbKeyword
            // 
            this.m_txbKeyword.BorderColor = System.Drawing.Color.Empty;
            this.m_txbKeyword.DataMember = null;
            this.m_txbKeyword.Enter2Tab = true;
            this.m_txbKeyword.FormatNullText = true;
            this.m_txbKeyword.Location = new System.Drawing.Point(79, 3);
            this.m_txbKeyword.Name = "txtKeyword";
            this.m_txbKeyword.Size = new System.Drawing.Size(226, 22);
            this.m_txbKeyword.TabIndex = 2;
            this.m_txbKeyword.TextChanged += new System.EventHandler(this.txbKeyword_TextChanged);
            // 
            // m_lblKeyword
            // 
            this.m_lblKeyword.BorderColor = System.Drawing.Color.Empty;
            this.m_lblKeyword.DataMember = null;
            this.m_lblKeyword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblKeyword.Location = new System.Drawing.Point(-1, 3);
            this.m_lblKeyword.Name = "lblKeyword";
            this.m_lblKeyword.Size = new System.Drawing.Size(76, 23);
            this.m_lblKeyword.TabIndex = 4;
            this.m_lblKeyword.Text = "定位查找";
            this.m_lblKeyword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblKeyword.UseCompatibleTextRendering = true;
            // 
            // m_panFuzzy
            // 
            this.m_panFuzzy.Controls.Add(this.m_btnErase);
            this.m_panFuzzy.Controls.Add(this.m_btnFuzzy);
            this.m_panFuzzy.Controls.Add(this.m_lblFuzzy);
            this.m_panFuzzy.Controls.Add(this.m_txbFuzzy);
            this.m_panFuzzy.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panFuzzy.Location = new System.Drawing.Point(0, 0);
            this.m_panFuzzy.Name = "panFuzzy";
            this.m_panFuzzy.Size = new System.Drawing.Size(356, 31);
            this.m_panFuzzy.TabIndex = 10;
            // 
            // m_btnErase
            // 
            this.m_btnErase.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.m_btnErase.Image = ((System.Drawing.Image)(resources.GetObject("btnErase.Image")));
            this.m_btnErase.Location = new System.Drawing.Point(278, 4);
            this.m_btnErase.Name = "btnErase";
            this.m_btnErase.Size = new System.Drawing.Size(27, 24);
            this.m_btnErase.TabIndex = 13;
            this.m_btnErase.UseVisualStyleBackColor = true;
            this.m_btnErase.Click += new System.EventHandler(this.ErasePage);
            // 
            // m_btnFuzzy
            // 
            this.m_btnFuzzy.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.m_btnFuzzy.Image = ((System.Drawing.Image)(resources.GetObject("btnFuzzy.Image")));
            this.m_btnFuzzy.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_btnFuzzy.Location = new System.Drawing.Point(250, 4);
            this.m_btnFuzzy.Name = "btnFuzzy";
            this.m_btnFuzzy.Size = new System.Drawing.Size(27, 24);
            this.m_btnFuzzy.TabIndex = 12;
            this.m_btnFuzzy.UseVisualStyleBackColor = true;
            this.m_btnFuzzy.Click += new System.EventHandler(this.btnFuzzy_Click);
            // 
            // m_lblFuzzy
            // 
            this.m_lblFuzzy.BorderColor = System.Drawing.Color.Empty;
            this.m_lblFuzzy.DataMember = null;
            this.m_lblFuzzy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblFuzzy.Location = new System.Drawing.Point(0, 4);
            this.m_lblFuzzy.Name = "lblFuzzy";
            this.m_lblFuzzy.Size = new System.Drawing.Size(75, 23);
            this.m_lblFuzzy.TabIndex = 11;
            this.m_lblFuzzy.Text = "模糊筛选";
            this.m_lblFuzzy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblFuzzy.UseCompatibleTextRendering = true;
            // 
            // m_txbFuzzy
            // 
            this.m_txbFuzzy.BorderColor = System.Drawing.Color.Empty;
            this.m_txbFuzzy.Enter2Tab = true;
            this.m_txbFuzzy.FormatNullText = true;
            this.m_txbFuzzy.Location = new System.Drawing.Point(80, 4);
            this.m_txbFuzzy.Name = "txtFuzzy";
            this.m_txbFuzzy.Size = new System.Drawing.Size(165, 22);
            this.m_txbFuzzy.TabIndex = 10;
            // 
            // SingleSelectForm
            // 
            this.ClientSize = new System.Drawing.Size(358, 354);
            this.Controls.Add(this.m_panBody);
            this.Controls.Add(this.m_panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximumSize = new System.Drawing.Size(416, 536);
            this.Name = "CSingleSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.SubmitForm += new System.EventHandler(this.Submit);
            this.CloseForm += new System.EventHandler(this.Close);
            this.m_panBottom.ResumeLayout(false);
            this.m_panBody.ResumeLayout(false);
            this.m_panClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgrid)).EndInit();
            this.m_panTop.ResumeLayout(false);
            this.m_panLocate.ResumeLayout(false);
            this.m_panLocate.PerformLayout();
            this.m_panFuzzy.ResumeLayout(false);
            this.m_panFuzzy.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region 屬性
        /// <summary>
        /// Write-only. It is read on the first OnLoad and again on every keystroke in the locate
        /// box, so it must be set before the form is shown.
        /// </summary>
        public string DataMember
        {
            set
            {
                this.m_strMasterTable = value;
            }
        }

        public string KeyColumn
        {
            set
            {
                this.m_strLocatedFieldName = value;
            }
        }

        public DataSet DataSource
        {
            set
            {
                this.m_ds = value;
            }
        }

        public string[] DisplayFieldNames
        {
            set
            {
                this.m_sarrDisplayFields = value;
            }
        }

        public string SelectedValue
        {
            get
            {
                return this.m_strSeletedResult;
            }
            set
            {
                this.m_strSeletedResult = value;
            }
        }
        #endregion

        #region 覆蓋
        /// <summary>引发 Load 事件。</summary>
        /// <param name="e">一个 EventArgs，其中包含事件数据。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.m_bIsFirstLoad)
            {
                // 參數取得
                this.Text = CResourceManager.GetValue("CQUERYFORM.FORMTEXT");
                this.m_btnOK.Text = CResourceManager.GetValue("CQUERYFORM.SELECTBUTTONTEXT");
                this.m_btnClose.Text = CResourceManager.GetValue("CQUERYFORM.CLOSEBUTTONTEXT");
                this.m_lblKeyword.Text = CResourceManager.GetValue("CQUERYFORM.KEYWORD");
                this.m_lblFuzzy.Text = CResourceManager.GetValue("CQUERYFORM.FUZZY");
                this.m_btnFuzzy.HintText = CResourceManager.GetValue("CQUERYFORM.FUZZY");
                this.m_btnErase.HintText = CResourceManager.GetValue("CQUERYFORM.FUZZYCLEAR");
                this.m_dgrid.DataMember = this.m_strMasterTable;
                this.m_dgrid.DisplayFields = string.Empty;
                // With no display fields, DisplayFields stays empty and no sort field is set.
                if(this.m_sarrDisplayFields != null && this.m_sarrDisplayFields.Length > 0)
                {
                    // 顯示欄位設定
                    for (int i = 0; i < this.m_sarrDisplayFields.Length; i++)
                    {
                        // The newline is added only between names, so {"Code","Name"} becomes
                        // "Code\nName" with no leading separator.
                        if (this.m_dgrid.DisplayFields.Length > 0)
                        {
                            this.m_dgrid.DisplayFields += "\n";
                        }
                        this.m_dgrid.DisplayFields += this.m_sarrDisplayFields[i];
                    }
                    // Sorting uses the first display field only.
                    this.m_dgrid.SortFields = this.m_sarrDisplayFields[0];
                }
                // grid 渲染
                Hashtable hasParams = new Hashtable();
                hasParams.Add("RowFilter", string.Empty);
                DataSetParamsHandler method = new DataSetParamsHandler(this.m_dgrid.BindDataSource);
                // BeginInvoke queues the bind on the UI thread, and DoEvents pumps that queued
                // message so the grid is bound before Query runs below.
                this.BeginInvoke(method, this.m_ds, hasParams);
                Application.DoEvents();
                this.m_bIsFirstLoad = true;
            }
            // Runs on every load, not only the first, so a SelectedValue set between showings is
            // passed to the grid again.
            this.m_dgrid.Query(this.m_strSeletedResult);
        }
        #endregion
        #region Query定位查找

        private void txbKeyword_TextChanged(object sender, EventArgs e)
        {
            DataView dvTmp = this.m_dgrid.GetDataView();
            bool bIsSeleted = false;
            // A null view leaves every row unselected, but focus and caret are still restored
            // below.
            if (dvTmp != null)
            {
                // DateTime keys are compared as yyyy-MM-dd text, so the time part never takes part
                // in matching.
                if (this.m_ds.Tables[this.m_strMasterTable].Columns[this.m_strLocatedFieldName].DataType.Equals(System.Type.GetType("System.DateTime")))
                {
                    for (int i = 0; i < dvTmp.Count; i++)
                    {
                        // Every row is unselected, even after a match, so at most one row, the
                        // first match, stays selected. An empty keyword matches the first non-null
                        // row because StartsWith("") is true.
                        this.m_dgrid.UnSelect(i);
                        if (!bIsSeleted)
                        {
                            if (!dvTmp[i][this.m_strLocatedFieldName].Equals(System.DBNull.Value))
                            {
                                if (((DateTime)dvTmp[i][this.m_strLocatedFieldName]).ToString("yyyy-MM-dd").StartsWith(this.m_txbKeyword.Text))
                                {
                                    this.m_dgrid.Select(i);
                                    this.m_dgrid.CurrentRowIndex = i;
                                    bIsSeleted = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dvTmp.Count; i++)
                    {
                        this.m_dgrid.UnSelect(i);
                        if (!bIsSeleted)
                        {
                            // Null keys are skipped, and other values are matched on their
                            // ToString text by a culture-sensitive, case-sensitive prefix test.
                            if (!dvTmp[i][this.m_strLocatedFieldName].Equals(System.DBNull.Value) && dvTmp[i][this.m_strLocatedFieldName].ToString().StartsWith(this.m_txbKeyword.Text))
                            {
                                this.m_dgrid.Select(i);
                                this.m_dgrid.CurrentRowIndex = i;
                                bIsSeleted = true;
                            }
                        }
                    }
                }
            }
            this.m_txbKeyword.Focus();
            // Moves the caret to the end so further typing keeps extending the prefix.
            this.m_txbKeyword.SelectionStart = this.m_txbKeyword.Text.Length;
        }
        #endregion
        #region Button OK/Close

        private void Submit(object sender, System.EventArgs e)
        {
            DataSet ds = this.m_dgrid.GetSelectedValue();
            // Only column 0 of the first selected row is used. With nothing selected, the previous
            // SelectedValue is kept while DialogResult is still Yes.
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.m_strSeletedResult = ds.Tables[0].Rows[0][0].ToString();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        private void Close(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }
        #endregion
        #region DGrid雙擊事件

        private void DgdList_DoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            // Reuses Submit, which ignores both arguments, so passing null is harmless.
            this.Submit(null, null);
        }
        #endregion
        #region 模糊筛选相关
        /// <summary>
        /// 關鍵字清空按鈕單擊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErasePage(object sender, System.EventArgs e)
        {
            // Clearing the text and binding with an empty RowFilter shows all rows again.
            this.m_txbFuzzy.Text = string.Empty;
            Hashtable hasParams = new Hashtable();
            hasParams.Add("RowFilter", string.Empty);
            DataSetParamsHandler method = new DataSetParamsHandler(this.m_dgrid.BindDataSource);
            this.BeginInvoke(method, this.m_ds, hasParams);
        }

        /// <summary>
        /// 關鍵字查詢按鈕單擊
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFuzzy_Click(object sender, System.EventArgs e)
        {
            string strFilter = string.Empty;
            // 主表關鍵字
            if (!string.IsNullOrEmpty(this.m_txbFuzzy.Text))
            {
                // The filter targets only the first displayed column.
                CColumnStyleInfo field = this.m_dgrid.ColumnStylesInfo.GetDisplayList()[0];
                // For input ab%c on column Name, this builds Name LIKE '%ab[%]c%', a
                // contains-match that treats % literally.
                strFilter += string.Format("{0} LIKE '%{1}%'", field.ColumnName, EscapeLikeValue(this.m_txbFuzzy.Text));
            }
            Hashtable hasParams = new Hashtable();
            hasParams.Add("RowFilter", strFilter);
            DataSetParamsHandler method = new DataSetParamsHandler(this.m_dgrid.BindDataSource);
            this.BeginInvoke(method, this.m_ds, hasParams);
        }

        /// <summary>
        /// Wraps [, ], * and % in brackets so the DataView LIKE syntax matches them literally, and
        /// doubles single quotes so they stay inside the quoted literal. For example, O'Ne* becomes
        /// O''Ne[*], and an empty input returns an empty string.
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
