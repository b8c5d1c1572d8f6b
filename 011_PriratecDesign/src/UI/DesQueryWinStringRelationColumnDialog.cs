/*
 * Edits a list of column mappings held as one string, each entry
 * "TARGETTABLE.TARGETCOLUMN=SOURCETABLE.SOURCECOLUMN", joined by commas. The caller sets
 * RelationColumns before the form loads. The Load handler parses that string into a four-column
 * table, and the grid shows and edits its rows. Submit validates every row, rebuilds
 * RelationColumns from the rows that pass, and closes with OK only when none failed; Cancel closes
 * without touching the field. Edited cells are upper-cased when the edit ends, and column headers
 * are localised once binding completes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Design.UI
{
    public class DesQueryWinStringRelationColumnDialog : System.Windows.Forms.Form
    {
        #region 变量区
        /// <summary>
        /// Holds the COLUMNS_DATA table that Load creates and the grid edits; Submit reads its rows
        /// back, so every handler looks the table up by that same name.
        /// </summary>
        private System.Data.DataSet _dataSetInput = new System.Data.DataSet();
        /// <summary>
        /// Serves as both input and output: Load reads it once, and Submit clears and rebuilds it.
        /// After a failed Submit it holds only the rows that passed, and the dialog stays open.
        /// </summary>
        public string RelationColumns = string.Empty;
        #endregion 变量区

        #region 方法区
        /// <summary>
        /// Builds the controls and wires the handlers; the data table is not created until the Load
        /// event.
        /// </summary>
        public DesQueryWinStringRelationColumnDialog()
        {
            this.InitForms();
        }
        #endregion 方法区

        #region 事件区
        /// <summary>
        /// Runs when the form is first shown, so RelationColumns must already be set. An entry is
        /// skipped without notice if it is blank, does not split into exactly two parts on '=',
        /// does not split into exactly two parts on '.' on either side, or has an empty part.
        /// Example: "A.X=B.Y,A.X,C.P.Q=D.R" yields one row: A, X, B, Y. Parts are stored as split,
        /// without trimming.
        /// </summary>
        void _DesQueryWinStringRelationColumnDialog_Load(object sender, EventArgs e)
        {
            this.Text = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.RELATIONTITLE");
            this.btnSubmit.Text = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.SUBMIT");
            this.btnCancel.Text = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.CANCEL");
            // Submit and the header handler look up these four column names, so all three places
            // must use the same names.
            this._dataSetInput.Tables.Add("COLUMNS_DATA");
            this._dataSetInput.Tables["COLUMNS_DATA"].Columns.Add("TABLE_NAME_TRG");
            this._dataSetInput.Tables["COLUMNS_DATA"].Columns.Add("COLUMN_NAME_TRG");
            this._dataSetInput.Tables["COLUMNS_DATA"].Columns.Add("TABLE_NAME_SRC");
            this._dataSetInput.Tables["COLUMNS_DATA"].Columns.Add("COLUMN_NAME_SRC");
            if (!string.IsNullOrEmpty(this.RelationColumns))
            {
                string[] strColumns = this.RelationColumns.Split(',');
                foreach (string strColumn in strColumns)
                {
                    if (!string.IsNullOrEmpty(strColumn.Trim()))
                    {
                        string[] strColumnsArr = strColumn.Split('=');
                        if (strColumnsArr.Length == 2)
                        {
                            string[] strTargetArr = strColumnsArr[0].Split('.');
                            string[] strSourceArr = strColumnsArr[1].Split('.');
                            if (strTargetArr.Length == 2 && strSourceArr.Length == 2
                                && !string.IsNullOrEmpty(strTargetArr[0].Trim()) && !string.IsNullOrEmpty(strTargetArr[1].Trim())
                                && !string.IsNullOrEmpty(strSourceArr[0].Trim()) && !string.IsNullOrEmpty(strSourceArr[1].Trim()))
                            {
                                DataRow dr = this._dataSetInput.Tables["COLUMNS_DATA"].NewRow();
                                dr["TABLE_NAME_TRG"] = strTargetArr[0];
                                dr["COLUMN_NAME_TRG"] = strTargetArr[1];
                                dr["TABLE_NAME_SRC"] = strSourceArr[0];
                                dr["COLUMN_NAME_SRC"] = strSourceArr[1];
                                this._dataSetInput.Tables["COLUMNS_DATA"].Rows.Add(dr);
                            }

                        }
                    }
                }
            }
            // Binding happens after the rows are added, so the grid opens showing the parsed
            // entries; DataBindingComplete, which renames the headers, follows this binding.
            this.dataGridView1.DataMember = "COLUMNS_DATA";
            this.dataGridView1.DataSource = this._dataSetInput;
        }

        /// <summary>
        /// Rebuilds RelationColumns from scratch and sets OK only if every row is valid; otherwise
        /// the cell errors stay visible and the dialog remains open.
        /// </summary>
        void _btnSubmit_Click(object sender, EventArgs e)
        {
            RelationColumns = string.Empty;
            // Commits a row still being edited into the DataTable, so the last value typed is
            // present in the rows read below.
            if (this.dataGridView1.IsCurrentRowDirty)
            {
                this.dataGridView1.EndEdit();
                this.dataGridView1.BindingContext[this._dataSetInput, "COLUMNS_DATA"].EndCurrentEdit();
            }
            bool success = true;
            System.Collections.Hashtable key = new System.Collections.Hashtable();
            // Select() with no filter returns the current rows, so rows deleted in the grid are
            // neither checked nor written out.
            foreach (DataRow dr in this._dataSetInput.Tables["COLUMNS_DATA"].Select())
            {
                // Clears marks from a previous Submit so a corrected row no longer shows its old
                // message.
                dr.ClearErrors();
                // Only the first empty field in a row gets an error, checked in the order target
                // table, target column, source table, source column; an empty or DBNull cell reads
                // as an empty string here.
                if (string.IsNullOrEmpty(dr["TABLE_NAME_TRG"].ToString()))
                {
                    dr.SetColumnError("TABLE_NAME_TRG", Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.TABLENAMETARGETNULL"));
                    success = false;
                }
                else if (string.IsNullOrEmpty(dr["COLUMN_NAME_TRG"].ToString()))
                {
                    dr.SetColumnError("COLUMN_NAME_TRG", Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAMETARGETNULL"));
                    success = false;
                }
                else if (string.IsNullOrEmpty(dr["TABLE_NAME_SRC"].ToString()))
                {
                    dr.SetColumnError("TABLE_NAME_SRC", Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.TABLENAMESOURCENULL"));
                    success = false;
                }
                else if (string.IsNullOrEmpty(dr["COLUMN_NAME_SRC"].ToString()))
                {
                    dr.SetColumnError("COLUMN_NAME_SRC", Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAMESOURCENULL"));
                    success = false;
                }
                else
                {
                    // The target pair must be unique. The first row with a given pair is kept and
                    // later ones are flagged: rows A.X=B.Y then A.X=C.Z give "A.X=B.Y" and an
                    // error on the second row. The Hashtable match is exact, so pairs that differ
                    // only in case count as distinct.
                    string keyString = dr["TABLE_NAME_TRG"].ToString() + "." + dr["COLUMN_NAME_TRG"].ToString();
                    if (key.ContainsKey(keyString))
                    {
                        dr.SetColumnError("COLUMN_NAME_TRG", Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAMEREPEAT"));
                        success = false;
                    }
                    else
                    {
                        // A comma is added only between entries, so a single valid row gives
                        // "A.X=B.Y" with no leading or trailing comma.
                        if (!string.IsNullOrEmpty(RelationColumns))
                        {
                            RelationColumns += ",";
                        }
                        RelationColumns += keyString + "="
                            + dr["TABLE_NAME_SRC"].ToString() + "." + dr["COLUMN_NAME_SRC"].ToString();
                        key[keyString] = "";
                        dr.SetColumnError("COLUMN_NAME_TRG", "");                    
                    }
                }
            }
            if (success)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        void _btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region _dataGridView1_DataBindingComplete
        /// <summary>
        /// The lookups use the DataTable column names because the grid generates its columns from
        /// the bound table.
        /// </summary>
        void _dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridViewColumn targetTable = this.dataGridView1.Columns["TABLE_NAME_TRG"];
            targetTable.HeaderText = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.TABLENAMETARGET");
            DataGridViewColumn targetColumn = this.dataGridView1.Columns["COLUMN_NAME_TRG"];
            targetColumn.HeaderText = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAMETARGET");
            DataGridViewColumn sourceTable = this.dataGridView1.Columns["TABLE_NAME_SRC"];
            sourceTable.HeaderText = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.TABLENAMESOURCE");
            DataGridViewColumn sourceColumn = this.dataGridView1.Columns["COLUMN_NAME_SRC"];
            sourceColumn.HeaderText = Priratec.Design.ResourceMng.CResourceManager.GetValue("DESQUERYWINSTRING.COLUMNNAMESOURCE");
        }
        #endregion _dataGridView1_DataBindingComplete

        /// <summary>
        /// Upper-cases the text of every edited cell in place, so names typed in any case are saved
        /// in upper case; entries loaded from RelationColumns keep their case until edited.
        /// </summary>
        void _dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().ToUpper();
        }
        #endregion 事件区

        #region 实现区

        #region Dispose
        /// <summary>
        /// Disposes the components container when one exists, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form 设计器生成的代码
        /// <summary>
        /// InitForms
        /// </summary>
        private void InitForms()
        {
            // Lays out the grid to fill the form above a bottom panel that holds the two buttons;
            // Load replaces the fixed button and title texts set here with resource strings.
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new Priratec.Design.UI.FlatButton();
            this.btnCancel = new Priratec.Design.UI.FlatButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panBottom.Controls.Add(this.btnSubmit);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 229);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(464, 32);
            this.panBottom.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(155, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 26);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "F8 确定";
            // Submit is the only handler that sets OK, and only after validation passes; setting
            // DialogResult closes a form shown with ShowDialog.
            this.btnSubmit.Click += new System.EventHandler(this._btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Esc 取消";
            this.btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(464, 229);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._dataGridView1_CellEndEdit);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this._dataGridView1_DataBindingComplete);
            // 
            // _DesQueryWinStringRelationColumnDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 261);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesQueryWinStringRelationColumnDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "返回对应栏位编辑器";
            // The Load handler is wired here, so parsing happens when the form is first shown, not
            // at construction.
            this.Load += new System.EventHandler(this._DesQueryWinStringRelationColumnDialog_Load);
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Form 设计器生成的代码

        #region 自定义控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panBottom;
        private FlatButton btnSubmit;
        private FlatButton btnCancel;
        private System.Windows.Forms.DataGridView dataGridView1;
        #endregion 自定义控件
        #endregion 实现区
    }
}
