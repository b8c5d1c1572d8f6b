/*
 * A picker dialog that shows program codes and titles in a read-only grid, filters them as the
 * user types, and hands back the chosen code. On load it fills a table named PGM from
 * DefineHelper.DefineInfo if no dataset is set yet, then binds it to the grid. Typing in the
 * search box narrows the bound DataView by code or title. OK, a left double-click or Enter copies
 * the current row's PGM value into SelectPgm and closes with DialogResult.OK, while Close returns
 * Cancel.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.PLM.Design.CommonVar;

    public class DefinePGM : CForm
    {
        /// <summary>
        /// Stays empty unless a row was current when OK was taken, so callers should read it only
        /// after a DialogResult.OK.
        /// </summary>
        public string SelectPgm = string.Empty;

        public DefinePGM()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Position is -1 when the grid shows no rows, for example when the filter matches
            // nothing; the dialog then stays open and SelectPgm is left unchanged.
            if (BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Position >= 0)
            {
                DataRowView current = (DataRowView) BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                SelectPgm = current["PGM"].ToString();
                base.DialogResult = DialogResult.OK;
            }
        }
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            System.Data.DataView dataView;
            // Filters the same DataView the grid is bound to, so the change shows up in the grid
            // at once.
            dataView = ((CurrencyManager)this.BindingContext[this.dsPgm, "PGM"]).List as DataView;
            if (string.IsNullOrEmpty(txtSearch.Text))
            {
                dataView.RowFilter = "";
            }
            else
            {
                string searchText = EscapeLikeValue(txtSearch.Text);
                // Searches both columns for the text anywhere in the value; for input a%b the
                // filter becomes PGM LIKE '%a[%]b%' OR TITLE LIKE '%a[%]b%'.
                dataView.RowFilter = "PGM LIKE '%" + searchText + "%' OR TITLE LIKE '%" + searchText + "%'";
            }
        }

        /// <summary>
        /// Prepares text for a DataColumn expression: the wildcards * and % and the brackets are
        /// wrapped in brackets so they match literally, and a single quote is doubled so the quoted
        /// literal is not ended early.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    builder.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Refilters on every keystroke, so the Search button is not needed to update the list.
            btnSearch_Click(sender, e);
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            // Runs after each grid refresh, so these widths and the TITLE header text are set
            // again whenever the grid is rebuilt.
            cDataGrid1.DBGridTableStyle.GridColumnStyles["PGM"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"].Width = CompHelper.Information.ColumnWidthInfo.COMMON.REM;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["TITLE"].HeaderText = ResourceHelper.ResourceManager["SYS.DATA_HIS.BIL_NAME"];
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Turns off cell editing for every row.
            e.EnableCellValue = false;
        }

        private void cDataGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                btnOk_Click(sender, EventArgs.Empty);
            }
        }

        private void cDataGrid1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnOk_Click(sender, EventArgs.Empty);
            }
        }

        private void DefinePGM_Load(object sender, EventArgs e)
        {
            // The table is built only when no dataset has been assigned; its PGM and TITLE column
            // names must match the grid's DisplayFields and the search filter.
            if (dsPgm == null)
            {
                DataTable dataTable = new DataTable("PGM");
                dataTable.Columns.Add(new DataColumn("PGM", typeof(string)));
                dataTable.Columns.Add(new DataColumn("TITLE", typeof(string)));
                foreach (KeyValuePair<string, DefineInfo> item in DefineHelper.DefineInfo)
                {
                    {
                        // One row per entry, using its Pgm and TitleCN; the dictionary key itself
                        // is not stored.
                        dataTable.Rows.Add(new object[] { item.Value.Pgm, item.Value.TitleCN });
                    }
                }

                this.dsPgm = new Priratec.Common.CommonVar.PriratecDataSet();
                this.dsPgm.Tables.Add(dataTable);
            }
            this.cDataGrid1.RefreshDBGrid(this.dsPgm);
            this.cDataGrid1.ReadOnly = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinePGM));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnSearch = new Priratec.Windows.Forms.CButtonXP();
            this.txtSearch = new Priratec.Windows.Forms.CTextBox();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.SuspendLayout();
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnSearch);
            this.cPanel1.Controls.Add(this.txtSearch);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            this.btnSearch.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.txtSearch.BorderColor = System.Drawing.Color.Empty;
            this.txtSearch.Enter2Tab = true;
            this.txtSearch.FormatNullText = true;
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnClose);
            this.cPanel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = ((XPStyle)(4));
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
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
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseDoubleClick);
            this.cDataGrid1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cDataGrid1_PreviewKeyDown);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DefinePGM";
            this.Load += new System.EventHandler(this.DefinePGM_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.ResumeLayout(false);
        }
        private CPanel cPanel1;
        private CButtonXP btnSearch;
        private CTextBox txtSearch;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CButtonXP btnClose;
        private CDataGrid cDataGrid1;
        private CButtonXP btnOk;
        private IContainer components;
        /// <summary>
        /// Null until Load builds it, unless a dataset was assigned before then.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet dsPgm;
    }
}
