/*
 * Dialog for editing one program's mobile field layout: the order of fields within each table, two
 * flags per field, and three remark texts. On load it fetches the program's saved TF_FLD_M rows
 * from the "FieldMng.rem" service. If there are none, it seeds rows from the registered definition
 * for the program, or else from the TF_FLD table passed in. In both cases it fills OLD_TEXT with
 * the current field caption. The order buttons rewrite FLD_INDEX inside one TABLE_NAME group and
 * reselect the moved row. OK sends changed rows back to the service, and the default button
 * deletes the saved rows and reloads.
 */
using Microsoft.VisualBasic;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Global;
using Priratec.PLM.Design.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.PLM.Design.CommonVar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class FieldEditorMobile : CForm
    {
        /// <summary>
        /// Program key used in the service query, the DefineInfo lookup and the PGM column of
        /// seeded rows.
        /// </summary>
        private string _pgm;
        /// <summary>
        /// Fallback source with a TF_FLD table, read only when no DefineInfo is registered for
        /// _pgm; when null in that case, no rows are seeded and no captions are filled.
        /// </summary>
        private DataSet _dsField;
        private System.ComponentModel.IContainer components;
        private CPanel cPanel1;
        private CPanel cPanel3;
        private CPanel cPanel2;
        private CButtonXP btnBottom;
        private CButtonXP btnDown;
        private CButtonXP btnTop;
        private CButtonXP btnUp;
        private CButtonXP btnCancel;
        private CButtonXP btnOK;
        private CDataGrid cDataGrid1;
        private CButtonXP btnDefault;
        /// <summary>
        /// Only stores its arguments; data is loaded later by the Load handler, so the grid is
        /// filled after InitializeComponent has built it.
        /// </summary>
        public FieldEditorMobile(string pgm,DataSet dsField)
        {
            this.InitializeComponent();
            _pgm = pgm;
            _dsField = dsField;
        }
        #region Define
        /// <summary>
        /// Runs on Load and again after a reset, and always ends by binding the rebuilt data set to
        /// the grid, which then becomes the data source that OK, reset and the order buttons read
        /// back.
        /// </summary>
        private void InitializeData()
        {
            PriratecDataSet dsTf_Fld_M = CDataSetDataManager.GetDataSet("FieldMng.rem", new Dictionary<string, object> { {"GET_DATA_MOBILE",""},{"PGM",_pgm}});
            // Adds OLD_TEXT locally, limited to 50 characters, when the service table lacks it, so
            // both seeding branches and the caption refresh below can write to it.
            if (!dsTf_Fld_M.Tables["TF_FLD_M"].Columns.Contains("OLD_TEXT"))
            {
                 dsTf_Fld_M.Tables["TF_FLD_M"].Columns.Add("OLD_TEXT").MaxLength = 50;
            }

            // No saved rows for this program: build one row per known field, taking the registered
            // definition first and the passed TF_FLD table second.
            if (dsTf_Fld_M.Tables["TF_FLD_M"].Rows.Count == 0)
            {
                if (DefineHelper.DefineInfo.ContainsKey(_pgm))
                {
                    DefineInfo defineInfo = DefineHelper.DefineInfo[_pgm];
                    if (defineInfo != null)
                    {
                        // Counts fields per table, so FLD_INDEX restarts at 1 for each table;
                        // members A.X, A.Y, B.Z in that order give A.X=1, A.Y=2, B.Z=1.
                        Dictionary<string, Int32> Fld_Index = new Dictionary<string, int>();
                        foreach (SystemField field in defineInfo.Fields)
                        {
                            string tableName = "";
                            string fieldName = "";
                            // A DataMember without a dot leaves both names empty and is skipped;
                            // with more dots only the first two parts count, so "A.B.C" gives
                            // table A, field B.
                            if (field.DataMember.IndexOf('.') >= 0)
                            {
                                tableName = field.DataMember.Split('.')[0];
                                fieldName = field.DataMember.Split('.')[1];
                            }
                            if (!String.IsNullOrEmpty(tableName) && !String.IsNullOrEmpty(fieldName))
                            {
                                DataRow dr = dsTf_Fld_M.Tables["TF_FLD_M"].NewRow();
                                dr["PGM"] = _pgm;
                                if (Fld_Index.ContainsKey(tableName))
                                {
                                    Fld_Index[tableName] += 1; ;
                                }
                                else
                                {
                                    Fld_Index[tableName] = 1;
                                }
                                dr["FLD_INDEX"] = Fld_Index[tableName];
                                dr["TABLE_NAME"] = tableName;
                                dr["FLD_NAME"] = fieldName;
                                // Seeded rows start with both flags set to "F".
                                dr["STOP_ID"] = "F";
                                dr["FLD_NOTNULL"] = "F";
                                // The caption comes from the resource text for the field's
                                // ResourceId.
                                dr["OLD_TEXT"] = ResourceHelper.ResourceManager[field.ResourceId];
                                dsTf_Fld_M.Tables["TF_FLD_M"].Rows.Add(dr);
                            }
                        }
                    }
                }
                else if (_dsField != null)
                {
                    Dictionary<string, Int32> Fld_Index = new Dictionary<string, int>();
                    // Sorting by TABLE_NAME then FLD_INDEX makes the new numbering follow the
                    // source order within each table.
                    DataRow[] drTemps = _dsField.Tables["TF_FLD"].Select("", "TABLE_NAME,FLD_INDEX");
                    foreach (DataRow dr in drTemps)
                    {
                        string tableName = dr["TABLE_NAME"].ToString();
                        string fieldName = dr["FLD_NAME"].ToString();

                        if (!string.IsNullOrEmpty(tableName) && !String.IsNullOrEmpty(fieldName) && !String.IsNullOrEmpty(dr["TABLE_NAME"].ToString()) && !String.IsNullOrEmpty(dr["FLD_NAME"].ToString()))
                        {
                            // Skips a table and field pair that is already in TF_FLD_M, so
                            // duplicates in TF_FLD yield one row; the counter is not advanced for
                            // a skip, so indexes stay contiguous.
                            if (dsTf_Fld_M.Tables["TF_FLD_M"].Select("TABLE_NAME='"+ tableName +"' AND FLD_NAME='"+ fieldName +"'").Length <= 0)
                            {
                                DataRow newDR = dsTf_Fld_M.Tables["TF_FLD_M"].NewRow();
                                newDR["PGM"] = _pgm;
                                if (Fld_Index.ContainsKey(tableName))
                                {
                                    Fld_Index[tableName] += 1;;
                                }
                                else
                                {
                                    Fld_Index[tableName] = 1;
                                }
                                newDR["FLD_INDEX"] = Fld_Index[tableName];
                                newDR["TABLE_NAME"] = tableName;
                                newDR["FLD_NAME"] = fieldName;
                                newDR["STOP_ID"] = "F";
                                newDR["FLD_NOTNULL"] = "F";
                                newDR["OLD_TEXT"] = dr["FLD_TEXT"];
                                dsTf_Fld_M.Tables["TF_FLD_M"].Rows.Add(newDR);
                            }
                        }

                    }
                }

            }
            else
            {
                // Saved rows exist: keep their order and flags and only refresh the displayed
                // caption.
                if (DefineHelper.DefineInfo.ContainsKey(_pgm))
                {
                    DefineInfo defineInfo = DefineHelper.DefineInfo[_pgm];
                    if (defineInfo != null)
                    {
                        DataRow[] drs = dsTf_Fld_M.Tables["TF_FLD_M"].Select();
                        for (Int32 i = 0; i < drs.Length; i++)
                        {
                            DataRow dr = drs[i];
                            // Matches on "TABLE.FIELD"; rows without a matching definition keep
                            // whatever OLD_TEXT they already had.
                            SystemField sf = defineInfo.Fields.Find(u => u.DataMember == dr["TABLE_NAME"].ToString() + "." + dr["FLD_NAME"].ToString());
                            if (sf!=null)
                            {
                                dr["OLD_TEXT"] = ResourceHelper.ResourceManager[sf.ResourceId];
                            }
                        }
                        // Marks the caption refresh as unchanged so that OK's HasChanges reflects
                        // only user edits, not these display values.
                        dsTf_Fld_M.AcceptChanges();
                    }
                }
                else if (_dsField != null)
                {

                    foreach (DataRow dr in dsTf_Fld_M.Tables["TF_FLD_M"].Select())
                    {
                        // When several TF_FLD rows match, the first one supplies the caption.
                        DataRow[] temps = _dsField.Tables["TF_FLD"].Select("TABLE_NAME='" + dr["TABLE_NAME"] + "' AND FLD_NAME='" + dr["FLD_NAME"] + "'");
                        if (temps.Length > 0)
                        {
                            dr["OLD_TEXT"] = temps[0]["FLD_TEXT"];
                        }
                    }
                    // Same reason as above: the caption refresh must not count as pending changes.
                    dsTf_Fld_M.AcceptChanges();
                }
            }
            // DataMember is set before RefreshDBGrid so the grid binds TF_FLD_M; adding and
            // deleting rows is turned off, so users can only reorder and edit cells.
            this.cDataGrid1.DataMember = "TF_FLD_M";
            this.cDataGrid1.RefreshDBGrid(dsTf_Fld_M);
            this.cDataGrid1.AllowNew(false);
            this.cDataGrid1.AllowDelete(false);

        }
        /// <summary>
        /// Loads the data once the form is shown.
        /// </summary>
        private void DefineEditorMobile_Load(object sender, EventArgs e)
        {
            this.InitializeData();
        }
                 
        /// <summary>
        /// Closes without sending anything; edits in the grid are dropped with the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

       
        /// <summary>
        /// Seeded rows are still in the Added state, so the first OK sends all of them; later it
        /// sends only edited rows. The success message appears even when nothing changed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            PriratecDataSet dtDefine = this.cDataGrid1.DataSource as PriratecDataSet;
            if (dtDefine.HasChanges())
            {
                CDataSetDataManager.UpdateDataSet("FieldMng.rem", dtDefine.GetChanges(), new Dictionary<string, object> { { "UPDATE_DATA_MOBILE", "" } });
                dtDefine.AcceptChanges();
            }
            CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.MODIFY_SUCCESS"]);
            this.DialogResult = DialogResult.OK;

        }
        /// <summary>
        /// Swaps FLD_INDEX with the nearest smaller index in the same table. With the current row
        /// at 3 and others at 1 and 2, the descending sort picks 2, so the row becomes 2 and the
        /// other becomes 3. At the top nothing matches and nothing changes.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = this.GetCurrencyManager();
            if (cm.Position >= 0)
            {
                DataRowView drv = (DataRowView)cm.Current;
                if (drv != null)
                {
                    DataRow[] drs = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX DESC");
                    if (drs.Length > 0)
                    {
                        string tempIndex = drv["FLD_INDEX"].ToString();
                        drv["FLD_INDEX"] = drs[0]["FLD_INDEX"];
                        drs[0]["FLD_INDEX"] = tempIndex;

                    }
                    // Commits the edit; the grid is sorted by TABLE_NAME and FLD_INDEX, so the row
                    // moves in the view and DoGridSelect finds its new position.
                    cm.EndCurrentEdit();
                    this.DoGridSelect(drv);
                }
            }
        }
        /// <summary>
        /// Mirror of moving up: swaps with the nearest larger index in the same table, found by the
        /// ascending sort.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = this.GetCurrencyManager();
            if (cm.Position >= 0)
            {
                DataRowView drv = (DataRowView)cm.Current;
                if (drv != null)
                {
                    DataRow[] drs = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    if (drs.Length > 0)
                    {
                        string tempIndex = drv["FLD_INDEX"].ToString();
                        drv["FLD_INDEX"] = drs[0]["FLD_INDEX"];
                        drs[0]["FLD_INDEX"] = tempIndex;

                    }
                    cm.EndCurrentEdit();
                    this.DoGridSelect(drv);
                }
            }
        }
        /// <summary>
        /// Shifts every earlier row of the same table down by one and puts the current row at 1.
        /// With 1,2,3,4 and the current row at 3, rows 1 and 2 become 2 and 3, the current row
        /// becomes 1, and 4 stays.
        /// </summary>
        private void btnTop_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = this.GetCurrencyManager();
            if (cm.Position >= 0)
            {
                DataRowView drv = (DataRowView)cm.Current;
                if (drv != null)
                {
                    DataRow[] drs = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX<" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (DataRow dr in drs)
                    {
                        dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) + 1;
                    }
                    drv["FLD_INDEX"] = 1;

                    cm.EndCurrentEdit();
                    this.DoGridSelect(drv);
                }

            }
        }
        /// <summary>
        /// Shifts every later row of the same table up by one and gives the current row the table's
        /// row count. With 1,2,3,4 and the current row at 2, rows 3 and 4 become 2 and 3 and the
        /// current row becomes 4. The result is contiguous when the indexes already run from 1 to
        /// n.
        /// </summary>
        private void btnBottom_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = this.GetCurrencyManager();
            if (cm.Position >= 0)
            {
                DataRowView drv = (DataRowView)cm.Current;
                if (drv != null)
                {
                    DataRow[] drs = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "' AND FLD_INDEX>" + drv["FLD_INDEX"].ToString(), "FLD_INDEX");
                    foreach (DataRow dr in drs)
                    {
                        dr["FLD_INDEX"] = Convert.ToInt32(dr["FLD_INDEX"]) - 1;
                    }
                    drv["FLD_INDEX"] = drv.DataView.Table.Select("TABLE_NAME='" + drv["TABLE_NAME"] + "'").Length;

                    cm.EndCurrentEdit();
                    this.DoGridSelect(drv);
                }

            }
        }
        /// <summary>
        /// Uses the same DataSource and DataMember pair the grid binds to, so Position and Current
        /// match the grid's selected row.
        /// </summary>
        private CurrencyManager GetCurrencyManager()
        {
            return (CurrencyManager)this.cDataGrid1.BindingContext[this.cDataGrid1.DataSource, this.cDataGrid1.DataMember];
        }

        /// <summary>
        /// Scans the manager's sorted view for the given row and selects its index; nothing is
        /// selected if the row is not found.
        /// </summary>
        private void DoGridSelect(DataRowView drv)
        {
            CurrencyManager cm = this.GetCurrencyManager();
            DataView dvTemp = (DataView)cm.List;
            for (Int32 i = 0; i < dvTemp.Count; i++)
            {
                if (dvTemp[i].Equals(drv))
                {
                    this.cDataGrid1.Select(i);
                }
            }
        }
        #endregion
        #region 画面设置事件
        /// <summary>
        /// Only the two flag columns and the three remark columns are editable; every other column
        /// is read only.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "STOP_ID" || e.ColumnName == "FLD_NOTNULL"|| e.ColumnName == "REM_GB" || e.ColumnName == "REM_BIG5" || e.ColumnName == "REM_ENG")
            {
                e.EnableCellValue = true;
            }
            else
            {
                e.EnableCellValue = false;
            }
        }
        /// <summary>
        /// Runs after each grid refresh, including the one after a reset: it sets fixed widths,
        /// titles the caption column and hooks up the remark conversion.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            CommonHelper.FormatColumnWidthForDG(cDataGrid1);
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_INDEX"].Width = 50;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["STOP_ID"].Width = 50;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NOTNULL"].Width = 60;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TABLE_NAME"].Width = 70;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["FLD_NAME"].Width = 70;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["OLD_TEXT"].Width= 70;

            (this.cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("OLD_TEXT") as DataGridColumnStyle).HeaderText = ResourceHelper.ResourceManager["SYS.SH_OBJECT.FIELD_NAME"];
            // When the REM_GB cell is enabled while empty and REM_BIG5 has text, REM_GB is filled
            // with a simplified Chinese conversion of that text made by the Visual Basic StrConv
            // helper.
            this.cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("REM_GB").EnableCell += (s1, e1) =>
            {
                if (e1.CurrentRowView["REM_BIG5"].ToString() != "" && e1.CurrentRowView["REM_GB"].ToString() == "")
                {
                    e1.CurrentRowView["REM_GB"] = Strings.StrConv(e1.CurrentRowView["REM_BIG5"].ToString(), VbStrConv.SimplifiedChinese, 0x804);
                }
            };
            // The reverse case: an empty REM_BIG5 is filled with a traditional Chinese conversion
            // of REM_GB.
            this.cDataGrid1.GetColumnStyles<CGridTextBoxColumn>("REM_BIG5").EnableCell += (s1, e1) =>
            {
                if (e1.CurrentRowView["REM_GB"].ToString() != "" && e1.CurrentRowView["REM_BIG5"].ToString() == "")
                {
                    e1.CurrentRowView["REM_BIG5"] = Strings.StrConv(e1.CurrentRowView["REM_GB"].ToString(), VbStrConv.TraditionalChinese, 0x804);
                }
            };
        }
        #endregion

        /// <summary>
        /// After the user confirms, deletes every row and sends the deletions, then reloads; if the
        /// service then returns no rows, InitializeData seeds them again from the definition or
        /// TF_FLD.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (CMessageBox.Show("是否恢复初始值", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                PriratecDataSet dtDefine = this.cDataGrid1.DataSource as PriratecDataSet;
                DataRow[] drsTemps = dtDefine.Tables["TF_FLD_M"].Select();
                foreach (DataRow drTemp in drsTemps)
                {
                    drTemp.Delete();
                }
                // Deleting rows that were still in the Added state detaches them, so GetChanges
                // returns null when every row was an unsaved seed, and no call is made.
                if (dtDefine.GetChanges() != null)
                {
                    Priratec.RemotingManagement.Data.CDataSetDataManager.UpdateDataSet("FieldMng.rem", dtDefine.GetChanges(), new Dictionary<string, object> { { "UPDATE_DATA_MOBILE", "" } });
                    dtDefine.AcceptChanges();
                }
                this.InitializeData();
            }
        }

        /// <summary>
        /// Releases designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel3 = new Priratec.Windows.Forms.CPanel();
            this.btnBottom = new Priratec.Windows.Forms.CButtonXP();
            this.btnDown = new Priratec.Windows.Forms.CButtonXP();
            this.btnTop = new Priratec.Windows.Forms.CButtonXP();
            this.btnUp = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.btnDefault = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.cDataGrid1);
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(803, 397);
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
            this.cDataGrid1.DisplayFields = "FLD_INDEX\nTABLE_NAME\nFLD_NAME\nOLD_TEXT\nSTOP_ID\nFLD_NOTNULL\nREM_GB\nREM_BIG5\nREM_EN" +
                "G";
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "SYS.FORM_DEF_M";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(744, 397);
            this.cDataGrid1.SortFields = "TABLE_NAME|A\nFLD_INDEX|A";
            this.cDataGrid1.StyleFields = "STOP_ID=B\nFLD_NOTNULL=B";
            this.cDataGrid1.TabIndex = 3;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.EnableRow += new Priratec.Windows.Forms.GridEnableEventHandler(this.cDataGrid1_EnableRow);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.btnBottom);
            this.cPanel3.Controls.Add(this.btnDown);
            this.cPanel3.Controls.Add(this.btnTop);
            this.cPanel3.Controls.Add(this.btnUp);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.cPanel3.Location = new System.Drawing.Point(744, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(59, 397);
            this.cPanel3.TabIndex = 2;
            // 
            // btnBottom
            // 
            this.btnBottom.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnBottom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnBottom.Location = new System.Drawing.Point(6, 232);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(46, 35);
            this.btnBottom.TabIndex = 12;
            this.btnBottom.Text = "底部";
            this.btnBottom.UseVisualStyleBackColor = true;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnDown
            // 
            this.btnDown.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDown.Location = new System.Drawing.Point(6, 196);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(46, 35);
            this.btnDown.TabIndex = 11;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnTop
            // 
            this.btnTop.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTop.Location = new System.Drawing.Point(6, 124);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(46, 35);
            this.btnTop.TabIndex = 10;
            this.btnTop.Text = "顶部";
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnUp
            // 
            this.btnUp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUp.Location = new System.Drawing.Point(6, 160);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(46, 35);
            this.btnUp.TabIndex = 9;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnDefault);
            this.cPanel2.Controls.Add(this.btnCancel);
            this.cPanel2.Controls.Add(this.btnOK);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel2.Location = new System.Drawing.Point(0, 397);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(803, 37);
            this.cPanel2.TabIndex = 1;
            // 
            // btnDefault
            // 
            this.btnDefault.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnDefault.Location = new System.Drawing.Point(12, 6);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(120, 24);
            this.btnDefault.TabIndex = 4;
            this.btnDefault.Text = "恢复预设值";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(709, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Esc取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.XPThemeBlue;
            this.btnOK.Location = new System.Drawing.Point(617, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "F8确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FieldEditorMobile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(803, 434);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.cPanel2);
            this.Name = "FieldEditorMobile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手机画面设置";
            this.Load += new System.EventHandler(this.DefineEditorMobile_Load);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
