/*
 * Lets the user pick one row of the QUERYWIN table in a supplied DataSet, narrowed by a group from
 * the GROUP table. Checking system or custom fills the group list with GROUP rows whose FLAG is S
 * or C, and selecting a group fills the entry list with QUERYWIN rows sharing its GROUP_ID.
 * QueryWinID is both input and output. Load parses a preset value and preselects the matching
 * group and entry. The submit button writes the choice back as a kind letter, a dot and the row
 * ID, then sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Design.ResourceMng;

namespace Priratec.Design.UI
{
    /// <summary>
    /// 表示提供选择速查视窗的对话框。
    /// </summary>
    public class DesQueryWinIDEditorDialog : Form
    {
        #region Private Fields

        private DataSet _dataSource;
        private IContainer components;
        private Panel panBottom;
        private Panel panMain;
        private Panel panTop;
        private GroupBox gbGroup;
        private ListBox lstGroup;
        private FlatButton btnSubmit;
        private Label lblTableName;
        private RadioButton rbCustom;
        private RadioButton rbSystem;
        private GroupBox gbQueryWin;
        private ListBox lstQueryWin;
        #endregion

        #region Public Fields

        #region QueryWinID

        /// <summary>
        /// 对话框所选择的速查视窗标识符。
        /// </summary>
        public string QueryWinID;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// 初始化<see cref="DesQueryWinIDEditorDialog"/>类型的新实例。
        /// </summary>
        /// <param name="dataSource">速查视窗数据集。</param>
        public DesQueryWinIDEditorDialog(DataSet dataSource)
        {
            this.InitializeComponent();
            // The DataSet must contain GROUP and QUERYWIN tables with the columns the handlers
            // below read; this class only reads it.
            this._dataSource = dataSource;
        }

        #endregion

        #region Private Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panBottom = new Panel();
            this.btnSubmit = new FlatButton();
            this.panMain = new Panel();
            this.gbQueryWin = new GroupBox();
            this.lstQueryWin = new ListBox();
            this.gbGroup = new GroupBox();
            this.lstGroup = new ListBox();
            this.panTop = new Panel();
            this.rbCustom = new RadioButton();
            this.rbSystem = new RadioButton();
            this.lblTableName = new Label();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbQueryWin.SuspendLayout();
            this.gbGroup.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            //
            // panBottom
            //
            this.panBottom.BackColor = Color.FromArgb(241, 241, 241);
            this.panBottom.Controls.Add(this.btnSubmit);
            this.panBottom.Dock = DockStyle.Bottom;
            this.panBottom.Location = new Point(0, 241);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new Size(400, 32);
            this.panBottom.TabIndex = 0;
            //
            // btnSubmit
            //
            this.btnSubmit.Location = new Point(313, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(75, 26);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "F8 确定";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            //
            // panMain
            //
            this.panMain.BackColor = Color.FromArgb(241, 241, 241);
            this.panMain.Controls.Add(this.gbQueryWin);
            this.panMain.Controls.Add(this.gbGroup);
            this.panMain.Controls.Add(this.panTop);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(400, 241);
            this.panMain.TabIndex = 1;
            //
            // gbQueryWin
            //
            this.gbQueryWin.Controls.Add(this.lstQueryWin);
            this.gbQueryWin.Dock = DockStyle.Fill;
            this.gbQueryWin.Location = new Point(200, 37);
            this.gbQueryWin.Name = "gbQueryWin";
            this.gbQueryWin.Size = new Size(200, 204);
            this.gbQueryWin.TabIndex = 2;
            this.gbQueryWin.TabStop = false;
            this.gbQueryWin.Text = "选择";
            //
            // lstQueryWin
            //
            this.lstQueryWin.Dock = DockStyle.Fill;
            this.lstQueryWin.ItemHeight = 12;
            this.lstQueryWin.Location = new Point(3, 17);
            this.lstQueryWin.Name = "lstQueryWin";
            this.lstQueryWin.Size = new Size(194, 184);
            this.lstQueryWin.TabIndex = 3;
            //
            // gbGroup
            //
            this.gbGroup.Controls.Add(this.lstGroup);
            this.gbGroup.Dock = DockStyle.Left;
            this.gbGroup.Location = new Point(0, 37);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.Size = new Size(200, 204);
            this.gbGroup.TabIndex = 1;
            this.gbGroup.TabStop = false;
            this.gbGroup.Text = "分组";
            //
            // lstGroup
            //
            this.lstGroup.Dock = DockStyle.Fill;
            this.lstGroup.ItemHeight = 12;
            this.lstGroup.Location = new Point(3, 17);
            this.lstGroup.Name = "lstGroup";
            this.lstGroup.Size = new Size(194, 184);
            this.lstGroup.TabIndex = 3;
            this.lstGroup.SelectedIndexChanged += new EventHandler(this.lstGroup_SelectedIndexChanged);
            //
            // panTop
            //
            this.panTop.Controls.Add(this.rbCustom);
            this.panTop.Controls.Add(this.rbSystem);
            this.panTop.Controls.Add(this.lblTableName);
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new Size(400, 37);
            this.panTop.TabIndex = 0;
            this.panTop.Visible = false;
            //
            // rbCustom
            //
            this.rbCustom.AutoSize = true;
            this.rbCustom.Enabled = false;
            this.rbCustom.Location = new Point(150, 9);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new Size(107, 16);
            this.rbCustom.TabIndex = 3;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "自定义速查视窗";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new EventHandler(this.rbCustom_CheckedChanged);
            //
            // rbSystem
            //
            this.rbSystem.AutoSize = true;
            this.rbSystem.Location = new Point(22, 9);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new Size(95, 16);
            this.rbSystem.TabIndex = 2;
            this.rbSystem.TabStop = true;
            this.rbSystem.Text = "系统速查视窗";
            this.rbSystem.UseVisualStyleBackColor = true;
            this.rbSystem.CheckedChanged += new EventHandler(this.rbSystem_CheckedChanged);
            //
            // lblTableName
            //
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new Point(30, 9);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new Size(29, 12);
            this.lblTableName.TabIndex = 0;
            this.lblTableName.Text = "表名";
            //
            // DesQueryWinIDEditorDialog
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.ClientSize = new Size(400, 273);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DesQueryWinIDEditorDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "速查视窗选择器";
            this.Load += new EventHandler(this.QueryWinIDEditorDialog_Load);
            this.panBottom.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbQueryWin.ResumeLayout(false);
            this.gbGroup.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #region IDisposable Overrides

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Private Event Handlers

        private void QueryWinIDEditorDialog_Load(object sender, EventArgs e)
        {
            this.Text = CResourceManager.GetValue("DESQUERYWINIDEDITORDIALOG.TITLE");
            this.gbGroup.Text = CResourceManager.GetValue("DESQUERYWINIDEDITORDIALOG.GROUP");
            this.gbQueryWin.Text = CResourceManager.GetValue("DESQUERYWINIDEDITORDIALOG.SELECT");
            this.btnSubmit.Text = CResourceManager.GetValue("DESQUERYWINIDEDITORDIALOG.SUBMIT");

            // Checking a radio button raises its CheckedChanged, which binds lstGroup; binding
            // lstGroup selects a row and so fills lstQueryWin, and the lookup below scans those
            // filled lists.
            if (string.IsNullOrEmpty(this.QueryWinID))
                this.rbSystem.Checked = true;

            else
            {
                // A one-character value cannot hold a kind letter, a dot and an ID, so it is reset
                // to empty.
                if (this.QueryWinID.Length > 1)
                {
                    string queryWinID = this.QueryWinID;

                    // Without a dot at index 1, the whole value is taken as a system ID. With one,
                    // as in "C.Q7", the first letter picks custom or system groups.
                    if (this.QueryWinID.Substring(1, 1) != ".")
                        this.rbSystem.Checked = true;
                    else
                    {
                        if (this.QueryWinID.Substring(0, 1) == "C")
                            this.rbCustom.Checked = true;
                        else
                            this.rbSystem.Checked = true;

                        // Strips the kind letter and dot, so "S.Q7" becomes "Q7".
                        queryWinID = queryWinID.Substring(2, queryWinID.Length - 2);
                    }

                    // Single quotes are doubled so the ID forms a valid string literal in the
                    // filter expression.
                    DataRow[] rows = this._dataSource.Tables["QUERYWIN"].Select("ID='" + queryWinID.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        for (int i = 0; i < this.lstGroup.Items.Count; i++)
                        {
                            // Selecting the matching group rebinds lstQueryWin to that group's
                            // entries before they are scanned for the ID; if no group matches,
                            // nothing is preselected.
                            if ((((DataRowView)this.lstGroup.Items[i])["GROUP_ID"]).ToString() == rows[0]["GROUP_ID"].ToString())
                            {
                                this.lstGroup.SelectedIndex = i;
                                for (int j = 0; j < this.lstQueryWin.Items.Count; j++)
                                {
                                    if (((DataRowView)this.lstQueryWin.Items[j])["ID"].ToString() == rows[0]["ID"].ToString())
                                    {
                                        this.lstQueryWin.SelectedIndex = j;
                                        break;
                                    }
                                }
                                return;
                            }
                        }
                    }
                }

                else
                    this.QueryWinID = "";
            }
        }
        
        private void rbSystem_CheckedChanged(object sender, EventArgs e)
        {
            DataView systemDv = new DataView(this._dataSource.Tables["GROUP"]);
            systemDv.RowFilter = "FLAG='S'";
            this.lstGroup.DataSource = systemDv;
            this.lstGroup.DisplayMember = "TITLE";
        }

        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            DataView customDv = new DataView(this._dataSource.Tables["GROUP"]);
            customDv.RowFilter = "FLAG='C'";
            this.lstGroup.DataSource = customDv;
            this.lstGroup.DisplayMember = "TITLE";
        }

        private void lstGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no ValueMember set, SelectedValue is the selected DataRowView itself, whose
            // GROUP_ID picks the entries to list.
            string groupID = ((DataRowView)this.lstGroup.SelectedValue)["GROUP_ID"].ToString();
            DataView dvQueryWin = new DataView(this._dataSource.Tables["QUERYWIN"]);
            dvQueryWin.RowFilter = "GROUP_ID='" + groupID.Replace("'", "''") + "'";
            this.lstQueryWin.DataSource = dvQueryWin;
            this.lstQueryWin.DisplayMember = "TITLE";
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // An empty entry list yields an empty QueryWinID. Otherwise the kind letter follows
            // the custom radio button: a system entry with ID Q7 gives "S.Q7", the same format
            // Load parses.
            if (this.lstQueryWin.Items.Count > 0)
            {
                if (this.rbCustom.Checked)
                    this.QueryWinID = "C";
                else
                    this.QueryWinID = "S";

                this.QueryWinID = this.QueryWinID + "." + ((DataRowView)this.lstQueryWin.SelectedValue)["ID"].ToString();
            }
            else
                this.QueryWinID = "";

            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
