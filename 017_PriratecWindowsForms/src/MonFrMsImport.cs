/*
 * Imports rows from an Excel workbook into one table of a dataset, lets the user map sheet columns
 * to target fields, review and pick the resulting rows, and then submit them to the server. Load
 * clones the caller's dataset into dsSource, builds an error dataset whose columns are all
 * strings, and restores a saved column mapping from the user's properties. Reading the workbook
 * runs on a thread-pool thread; the list of sheets and their mapping tables reach lstExcelTable
 * through BeginInvoke. While the user edits cDataGrid1, SetExcel2DbRelation copies the grid back
 * into lstExcelTable and excelDbDict records the target table of each sheet. ExcelBind then reads
 * each mapped sheet row by row into dsSource or dsError, and btnSubmit_Click saves the mapping,
 * keeps only the checked rows, stamps user fields and sends dsSource for update.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Excel = Microsoft.Office.Interop.Excel;

#endregion

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 传真匹配对账引入UserControl
    /// </summary>
    public class MonFrMsImport : CMDialogForm
    {
        private CPanel cPanel1;
        /// <summary>
        /// Dataset passed in by the caller; Load copies its schema into dsSource and lists its
        /// table names in cbDbTable.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet editDataSet;

        /// <summary>
        /// Read only by the constructor, where its EditDataSet and DataMember seed editDataSet and
        /// dataMember.
        /// </summary>
        private CHBKEY chbkey;
        /// <summary>
        /// Name of the dsSource table that receives imported rows and feeds cDataGrid2; Load,
        /// BindDataGrid2 and btnSubmit_Click all index dsSource with it.
        /// </summary>
        private string dataMember = string.Empty;
        /// <summary>
        /// Filled by LoadUserProperty; its PSWD_PROP table is looked up by the key COMPNO, user,
        /// PGM and field name.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet dsUserProperty;
        private IContainer components;
        /// <summary>
        /// Built up by ExcelBind with one formatted message per rejected field and a line break per
        /// rejected row; BindDataGrid2 shows it in txtErrorMsg.
        /// </summary>
        private string errorMsg = string.Empty;

        //保存Grid2上得错误信息
        private PriratecDataSet dsError = new PriratecDataSet();

        //记录Excel表明与数据库表名的关系
        private Dictionary<string, string> excelDbDict = new Dictionary<string, string>();

        //获取Excel中的ExcelTable
        private List<DataTable> lstExcelTable = new List<DataTable>();

        /// <summary>
        /// Used as the PGM key when loading and saving the mapping template in the user properties.
        /// </summary>
        private string pgm;
        /// <summary>
        /// Sheet whose mapping cDataGrid1 currently shows, so BindDataGrid1 can save the grid's
        /// edits to that sheet before switching; the parameterless BindDataGrid1 empties it.
        /// </summary>
        private string preTable;

        //grid2绑定数据
        private PriratecDataSet dsSource;
        //判断是否为多表
        private bool multiTable;
        //需要显示出来的数据库中Grid2的表字段
        private string displayFields;
        /// <summary>
        /// Name of the dataMember table; used as cDataGrid3's member and as the default target
        /// table when multiTable is false.
        /// </summary>
        private string grid2TableName;
        private CTextBox4Button txtExcelPath;
        private CDataGrid cDataGrid1;
        private CLabel cLabel2;
        private CComboBox cbExcelTableName;
        private CComboBox cbDbTable;
        private CPanel cPanel2;
        private CButtonXP btnCancel;
        private CButtonXP btnSubmit;
        private CGroupBox cGroupBox1;
        private CCheckBox cCheckBox2;
        private CDataGrid cDataGrid2;
        private CButtonXP btnImportData;
        private CPanel pnlExcel2Db;
        private TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel4;
        private OpenFileDialog openFileDialog1;
        private CPanel pnlWait;
        private CLabel lbInfo;
        private CTabControl cTabControl1;
        private TabPage tabPage1;
        private CPanel cPanel3;
        private TabPage tabPage2;
        private CPanel cPanel4;
        private CGroupBox cGroupBox2;
        private CDataGrid cDataGrid3;
        private CTextBox txtErrorMsg;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CCheckBox chkFirst;
        private CButtonXP btnReadExcel;
        private CLabel cLabel3;
        /// <summary>
        /// Its text becomes FAX_DD on every imported row and its value bounds the account lookup
        /// filter in txtBaccNo_Enter.
        /// </summary>
        private CDateTimePicker txtFaxDd;
        private CLabel cLabel5;
        private FlowLayoutPanel flowLayoutPanel1;
        private CButtonXP btnCUR_ID;
        /// <summary>
        /// Set from the currency dialog in btnCUR_ID_Click; copied into CUR_ID of each imported
        /// row, blank when empty.
        /// </summary>
        private CLabel lbCUR_ID;
        private CLabel cLabel13;
        /// <summary>
        /// Exchange rate from the currency dialog; copied into EXC_RTO of each imported row, with
        /// "1" when empty.
        /// </summary>
        private CLabel lbEXC_RTO;
        private CLabel cLabel6;
        /// <summary>
        /// Must hold a value before btnImportData_Click will import; its text becomes BACC_NO on
        /// every row.
        /// </summary>
        private CTextBox4Button txtBaccNo;
        /// <summary>
        /// When checked, text bound for DateTime columns goes through ConvertToDatetime first; its
        /// CheckedChanged shares cCheckBox2's handler, which returns early for it.
        /// </summary>
        private CCheckBox cbConvertDate;

        public string PGM
        {
            get { return pgm; }
            set { pgm = value; }
        }

        /// <summary>
        /// Load replaces this with a clone of editDataSet, so a value set before the form loads is
        /// overwritten.
        /// </summary>
        public PriratecDataSet DsSource
        {
            get { return dsSource; }
            set { dsSource = value; }
        }

        /// <summary>
        /// When false, Load hides the sheet/table selector panel and BindDataGrid1 maps a sheet
        /// without a saved target to grid2TableName.
        /// </summary>
        public bool MultiTable
        {
            get { return multiTable; }
            set { multiTable = value; }
        }

        /// <summary>
        /// Newline-separated column list shown in the grids; cbDbTable_SelectedIndexChanged splits
        /// it to limit the target field choices, so it needs a value before a table is selected.
        /// </summary>
        public string DisplayFields
        {
            get { return displayFields; }
            set { displayFields = value; }
        }

        public MonFrMsImport()
        {
            InitializeComponent();
        }

        public MonFrMsImport(CHBKEY chbkey, string pgm)
            : this()
        {
            // Takes both the dataset and the target table name from the chbkey object.
            this.chbkey = chbkey;
            this.pgm = pgm;
            this.editDataSet=this.chbkey.EditDataSet as Priratec.Common.CommonVar.PriratecDataSet;
            this.dataMember = this.chbkey.DataMember;
        }

        public MonFrMsImport(PriratecDataSet ds, string dataTable, string pgm)
            : this()
        {
            // Takes the dataset and target table name directly instead of through a chbkey object.
            this.pgm = pgm;
            this.editDataSet = ds;
            this.dataMember = dataTable;
        }

        private void MonFrMsImport_Load(object sender, EventArgs e)
        {
            // Clone gives dsSource the schema of editDataSet; imports and submission then work on
            // dsSource.
            dsSource = editDataSet.Clone();
            pnlWait.Visible = false;

            //绑定cDataGrid1
            PriratecDataSet ds = new PriratecDataSet();
            // Binds an empty mapping table so cDataGrid1 has its columns and
            // cDataGrid1_AfterRefresh finds the TARGET_FIELD combo column before any workbook is
            // read.
            ds.Merge(CreateWorkSheetTable(cDataGrid1.DataMember));
            cDataGrid1.RefreshDBGrid(ds);

            //绑定cDataGrid2
            if (this.dsSource != null)
            {
                // dataMember must name a table in the dataset; the lines below read dt without a
                // null check.
                DataTable dt = this.dsSource.Tables[this.dataMember];
                this.grid2TableName = dt.TableName;
                // IS_CHECKED is a selection flag defaulting to T, so every imported row starts
                // selected and GetFilterView keeps it unless the user unchecks it.
                if (!dt.Columns.Contains("IS_CHECKED"))
                {
                    dt.Columns.Add("IS_CHECKED", typeof(string));
                    dt.Columns["IS_CHECKED"].ReadOnly = false;
                    dt.Columns["IS_CHECKED"].DefaultValue = "T";
                }
                // The selection column is shown first, followed by the configured fields.
                cDataGrid2.DisplayFields = "IS_CHECKED\n" + this.displayFields;
                cDataGrid2.ResourceID = "MON.FAX_DATA";
                cDataGrid2.DataMember = this.dataMember;
                cDataGrid2.RefreshDBGrid(this.dsSource);

                //创建与dsSource表结构相同的世界给异常信息的数据集dsError
                foreach (DataTable table in dsSource.Tables)
                {
                    // Tables already in dsError are skipped, so running this loop again adds no
                    // duplicates.
                    if (dsError.Tables.Contains(table.TableName))
                    {
                        continue;
                    }

                    // Each column is copied as a string column, so a cell that failed type
                    // conversion or the length check can still be kept as raw text for review.
                    DataTable innerDataTable = new DataTable(table.TableName);

                    foreach (DataColumn c in dsSource.Tables[table.TableName].Columns)
                    {
                        innerDataTable.Columns.Add(c.ColumnName, typeof(string));
                    }

                    dsError.Tables.Add(innerDataTable);
                }

                // cDataGrid3 shows the rejected rows from dsError under the same table name as
                // cDataGrid2.
                cDataGrid3.DisplayFields = displayFields;
                cDataGrid3.ResourceID = "MON.FAX_DATA";
                cDataGrid3.DataMember = this.grid2TableName;
                cDataGrid3.RefreshDBGrid(this.dsError);
            }

            foreach (DataTable dt in DsSource.Tables)
            {
                // ITM becomes a unique auto-increment column counting from 1, so rows that
                // ExcelBind adds get sequential numbers without code assigning them.
                if (dt.Columns.Contains("ITM"))
                {
                    dt.Columns["ITM"].AutoIncrement = true;
                    dt.Columns["ITM"].AutoIncrementSeed = 1;
                    dt.Columns["ITM"].AutoIncrementStep = 1;
                    dt.Columns["ITM"].Unique = true;
                }
            }
            // The list starts with a blank entry at index 0, meaning no table chosen, followed by
            // every table of editDataSet.
            DataTable dtDBTableName = CreateBindTable("DB_TABLE", "TABLE");
            DataRow row = dtDBTableName.NewRow();
            row["TABLE_NAME"] = "";
            row["TABLE_NAME_VALUE"] = "";
            dtDBTableName.Rows.Add(row);
            foreach (DataTable dt in this.editDataSet.Tables)
            {
                row = dtDBTableName.NewRow();
                row["TABLE_NAME"] = dt.TableName;
                row["TABLE_NAME_VALUE"] = dt.TableName;
                dtDBTableName.Rows.Add(row);
            }
            this.cbDbTable.DataSource = dtDBTableName.DefaultView;
            this.cbDbTable.DataMember = "TABLE_NAME_VALUE";
            this.cbDbTable.DisplayMember = "TABLE_NAME";
            // Removing before adding keeps exactly one handler attached even if this code runs
            // again.
            this.cbDbTable.SelectedIndexChanged -= cbDbTable_SelectedIndexChanged;
            this.cbDbTable.SelectedIndexChanged += cbDbTable_SelectedIndexChanged;
            if (!multiTable)
            {
                pnlExcel2Db.Visible = false;
            }
            // Runs last because it may fill cbExcelTableName and call BindDataGrid1, which relies
            // on cDataGrid1, cbDbTable and grid2TableName set up above.
            LoadUserProperty();
        }


        /// <summary>
        /// 设置cDataGrid1对应列的编辑样式
        /// </summary>
        private void cbDbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called directly with null arguments from BindDataGrid1 to rebuild the choices
            // for the current table.
            DataRowView row = (DataRowView)this.cbDbTable.SelectedItem;
            if (row != null)
            {
                CGridComboColumn cobo = (CGridComboColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TARGET_FIELD"];
                cobo.DropDownStyle = ComboBoxStyle.DropDownList;
                // Choices start with a blank so a source column can stay unmapped; then come only
                // columns of the chosen table that also appear in displayFields, each shown by its
                // MON.FAX_DATA resource caption.
                DataTable dt = CreateBindTable("DB_FIELD", "TARGET");
                DataRow dr = dt.NewRow();
                dr["TARGET_NAME"] = "";
                dr["TARGET_NAME_VALUE"] = "";
                dt.Rows.Add(dr);
                // With the blank table entry selected, only the blank choice remains in the list.
                if (!string.IsNullOrEmpty(row["TABLE_NAME_VALUE"].ToString()))
                {
                    foreach (DataColumn dc in dsSource.Tables[row["TABLE_NAME_VALUE"].ToString()].Columns)
                    {
                        if (Array.IndexOf(displayFields.Split(new char[] { '\n' }), dc.ColumnName) >= 0)
                        {
                            dr = dt.NewRow();
                            dr["TARGET_NAME_VALUE"] = dc.ColumnName;
                            dr["TARGET_NAME"] = ResourceHelper.ResourceManager["MON.FAX_DATA." + dc.ColumnName];
                            dt.Rows.Add(dr);
                        }
                    }
                }

                ((ComboBox)cobo.Editor).DataSource = dt.DefaultView;
                ((ComboBox)cobo.Editor).DisplayMember = "TARGET_NAME";
                ((ComboBox)cobo.Editor).ValueMember = "TARGET_NAME_VALUE";
                ((ComboBox)cobo.Editor).Refresh();

                // Records the chosen table as the target of the current sheet; an existing entry
                // is overwritten, so each sheet has at most one target table.
                if (this.cbExcelTableName.SelectedValue != null)
                {
                    if (excelDbDict.ContainsKey(this.cbExcelTableName.SelectedValue.ToString()))
                    {
                        excelDbDict[this.cbExcelTableName.SelectedValue.ToString()] = row["TABLE_NAME_VALUE"].ToString();
                    }
                    else
                    {
                        excelDbDict.Add(this.cbExcelTableName.SelectedValue.ToString(), row["TABLE_NAME_VALUE"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// cbExcelTableName选择项改变时更新cDataGrid1
        /// </summary>
        private void cbExcelTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the combo has no selection, which is skipped.
            if (cbExcelTableName.SelectedIndex >= 0)
            {
                DataRowView row = (DataRowView)this.cbExcelTableName.SelectedItem;
                if (row != null)
                {
                    BindDataGrid1(row["EXCEL_NAME_VALUE"].ToString());
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 选择源Excel
        /// </summary>
        private void txtExcelPath_ButtonClick(object sender, EventArgs e)
        {
            // Cleared so the dialog does not open with a previous name filled in.
            this.openFileDialog1.FileName = "";
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.txtExcelPath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// 从Excel中读取出数据
        /// </summary>
        private void btnReadExcel_Click(object sender, EventArgs e)
        {
            // Without a path the click does nothing.
            if (!string.IsNullOrEmpty(this.txtExcelPath.Text))
            {

                if (this.cbExcelTableName.SelectedValue != null)
                {
                    // Saves the grid's current edits into the sheet's mapping first, so unsaved
                    // edits count in the check below.
                    SetExcel2DbRelation(this.cbExcelTableName.SelectedValue.ToString());
                    // Reading again clears every sheet mapping, so when one exists the user must
                    // confirm; Cancel leaves everything unchanged.
                    if (HasSetExcel2DbRelation())
                    {
                        if (CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P1"], ResourceHelper.ResourceManager["COMMON.HINT.CONFIRM"], MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                this.lbInfo.Text = ResourceHelper.ResourceManager["INV.EXCEL.P2"];
                pnlWait.Visible = true;
                pnlWait.BringToFront();
                // Old sheets and sheet-to-table links are dropped because the new workbook may
                // have different sheets.
                this.lstExcelTable.Clear();
                this.excelDbDict.Clear();
                // Rebinding each grid to an empty clone of its current dataset empties the preview
                // and the mapping grid.
                this.cDataGrid2.RefreshDBGrid((((DataGrid)cDataGrid2).DataSource as PriratecDataSet).Clone());
                this.cDataGrid1.RefreshDBGrid((((DataGrid)cDataGrid1).DataSource as PriratecDataSet).Clone());
                // Detached so changes to the combo while it is repopulated do not call
                // BindDataGrid1; BindDataGrid1() reattaches it after the read ends.
                this.cbExcelTableName.SelectedIndexChanged -= cbExcelTableName_SelectedIndexChanged;
                // Excel automation runs on a pool thread with the path and the header flag, so the
                // form can paint the wait panel; ExcelRead hands results back through BeginInvoke.
                ThreadPool.QueueUserWorkItem(ExcelRead, new object[] { this.txtExcelPath.Text, this.chkFirst.Checked });
            }
        }

        /// <summary>
        /// 按照设定的Excel-数据库对应关系导入数据
        /// </summary>
        private void btnImportData_Click(object sender, EventArgs e)
        {
            // Checks run in order: workbook path, account, then at least one complete mapping;
            // each failure shows its message and stops.
            if (string.IsNullOrEmpty(this.txtExcelPath.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P3"]);
                return;
            }
            if (string.IsNullOrEmpty(this.txtBaccNo.Text))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["MON.FRSM.BACC_N"]);
                return;
            }
            if (this.cbExcelTableName.SelectedValue != null)
            {
                // Saves the grid's edits for the current sheet so HasSetExcel2DbRelation sees
                // them.
                SetExcel2DbRelation(this.cbExcelTableName.SelectedValue.ToString());
            }
            if (!HasSetExcel2DbRelation())
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P4"]);
                return;
            }

            this.lbInfo.Text = ResourceHelper.ResourceManager["INV.EXCEL.P5"];
            pnlWait.Visible = true;
            pnlWait.BringToFront();
            // ExcelBind runs on the calling thread here; BindDataGrid2, queued by ExcelBind
            // through BeginInvoke, hides the wait panel afterwards.
            ExcelBind(null);
        }

        private void cCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            // cbConvertDate shares this handler, and its changes must not alter the row selection.
            if (sender == this.cbConvertDate)
            {
                return;
            }

            // Sets IS_CHECKED of every row in the grid's current view to T or F to match
            // cCheckBox2, then ends the edit so the last change is committed to the table.
            if (this.BindingContext[((DataGrid)cDataGrid2).DataSource, this.cDataGrid2.DataMember].Count > 0)
            {
                System.Data.DataView dtv = (DataView)((CurrencyManager)this.BindingContext[((DataGrid)cDataGrid2).DataSource, this.cDataGrid2.DataMember]).List;
                foreach (DataRowView dr in dtv)
                {
                    dr["IS_CHECKED"] = this.cCheckBox2.Checked ? "T" : "F";
                }
                this.BindingContext[((DataGrid)this.cDataGrid2).DataSource, this.cDataGrid2.DataMember].EndCurrentEdit();
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {


            // The mapping template is saved before the data is sent, so it persists whether or not
            // the server accepts the rows.
            UpdateUserProperty();
            if (this.dsSource != null)
            {
                // The checked rows are copied out first, then the table is cleared and refilled
                // with them, so unchecked rows are not sent.
                DataTable dt = GetFilterView();
                DataTable table = this.dsSource.Tables[this.dataMember];
                table.Clear();
                table.Merge(dt);
                // Every submitted row is stamped with the logged-in user as USR and SAL_NO and
                // with the user's department.
                foreach (DataRow dr in table.Rows)
                {
                    dr["USR"] = LoginUserHelper.USERID;
                    dr["SAL_NO"] = LoginUserHelper.USERID;
                    dr["DEP"] = LoginUserHelper.DEP;
                    // AMTN is AMT times EXC_RTO when both are present; for example AMT 100 and
                    // EXC_RTO 6.5 give 650. Otherwise AMTN is left as it is.
                    if (!string.IsNullOrEmpty(dr["AMT"].ToString()) && !string.IsNullOrEmpty(dr["EXC_RTO"].ToString()))
                    {
                        dr["AMTN"] = Convert.ToDecimal(dr["AMT"]) * Convert.ToDecimal(dr["EXC_RTO"]);
                    }
                }
                this.lbInfo.Text = ResourceHelper.ResourceManager["INV.EXCEL.P8"];
                pnlWait.Visible = true;
                pnlWait.BringToFront();
                Dictionary<string, object> customParams = new Dictionary<string, object>();
                // FAX_DEAL=T is passed to the server update along with the dataset.
                customParams["FAX_DEAL"] = "T";
                PriratecDataSet tmpDs = CDataSetDataManager.UpdateDataSet("MONFRM.rem", this.dsSource, customParams);
                pnlWait.Visible = false;
                // A nonempty ERROR_MSG extended property on the returned dataset means failure;
                // the form closes only when there is none.
                if (tmpDs.ExtendedProperties.Contains("ERROR_MSG")
                    && !string.IsNullOrEmpty(tmpDs.ExtendedProperties["ERROR_MSG"].ToString()))
                {
                    // When the message contains RCID=, the text after its first five characters is
                    // looked up as a resource key; otherwise the message is shown as is.
                    if (tmpDs.ExtendedProperties["ERROR_MSG"].ToString().IndexOf("RCID=")>=0)
                    {
                        CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.FRSM.F"], ResourceHelper.ResourceManager[tmpDs.ExtendedProperties["ERROR_MSG"].ToString().Substring(5)]));
                    }
                    else
                    {
                        CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["MON.FRSM.F"], tmpDs.ExtendedProperties["ERROR_MSG"]));
                    }
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["MON.FRSM.S"]);
                    this.Close();
                }
            }
        }
        private DataTable GetFilterView()
        {
            // Copies the table behind cDataGrid2's current view and filters the copy to
            // IS_CHECKED='T', so the result is detached from dsSource and survives the
            // table.Clear() in btnSubmit_Click.
            System.Data.DataView dtv = (DataView)((CurrencyManager)this.BindingContext[((DataGrid)cDataGrid2).DataSource, this.cDataGrid2.DataMember]).List;
            DataView dv = dtv.Table.Copy().DefaultView;
            dv.RowFilter = "IS_CHECKED='T'";
            return dv.ToTable();
        }

        /// <summary>
        /// 读取Excel中的内容
        /// </summary>
        private void ExcelRead(object obj)
        {
            // Arguments arrive packed in one object array because QueueUserWorkItem passes a
            // single state object: the path, then whether row 1 holds headers.
            object[] args = (object[])obj;
            string excelPath = (string)args[0];
            bool firstIsHead = (bool)args[1];
            Excel.Application excelApp = new Excel.ApplicationClass();
            Excel.Workbook excelBook = null;
            // Collects one row per sheet name for cbExcelTableName.
            DataTable dt = CreateBindTable("WorkSheet", "EXCEL");
            List<DataTable> lstTable = new List<DataTable>();
            string readError = null;
            try
            {
                // Workbooks.Add with a file path creates a new workbook based on that file, so the
                // file itself is not opened for editing.
                excelBook = excelApp.Workbooks.Add(excelPath);
                Excel.Sheets workSheet = excelBook.Worksheets;
                // row stays 0 when row 1 is not a header, so no range is read and HEAD_FIELD gets
                // cellText, which is then still empty.
                int row = 0;
                string cellText = "";
                for (int i = 1; i <= workSheet.Count; i++)//遍历出EXCEL中所有的表
                {
                    Excel.Worksheet worksheet = workSheet.get_Item(i) as Excel.Worksheet;
                    DataTable table = CreateWorkSheetTable(worksheet.Name);
                    dt.LoadDataRow(new object[] { worksheet.Name, worksheet.Name }, false);
                    if (firstIsHead)
                    {
                        row = 1;
                    }
                    // One mapping row per used column: SOURCE_FIELD is
                    // ExcelHelper.GetIndexChar(col), which ExcelBind turns back into an index with
                    // GetColumnIndex, HEAD_FIELD the row-1 text, and TARGET_FIELD blank for the
                    // user.
                    for (int col = 1; col <= worksheet.UsedRange.Columns.Count; col++)//遍历出表中所有的列标题
                    {
                        Excel.Range range = null;
                        if (row != 0)
                        {
                            range = (Excel.Range)worksheet.get_Range(worksheet.Cells[row, col], worksheet.Cells[row, col]);
                        }
                        if (range != null)
                        {
                            cellText = range.Text.ToString();
                        }
                        table.LoadDataRow(new object[] { ExcelHelper.GetIndexChar(col), cellText, "" }, false);
                    }
                    lstTable.Add(table);//保存所有的EXCELSHEET表
                }
            }
            catch (Exception e)
            {
                // The failure message is kept and shown later on the UI thread, because this
                // method runs on a pool thread.
                readError = ResourceHelper.ResourceManager["INV.EXCEL.P6"] + "\r\n" + e.Message;
            }
            finally
            {
                // Closing the workbooks and quitting Excel in finally releases the Excel instance
                // even when reading fails.
                excelApp.Workbooks.Close();
                excelBook = null;
                CloseExcel(excelApp);
                // Controls are touched only inside BeginInvoke; sheets read before a failure still
                // go into lstExcelTable, but the sheet combo is rebound only after a successful
                // read.
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (readError != null)
                    {
                        CMessageBox.Show(readError);
                    }
                    lstExcelTable.AddRange(lstTable);
                    if (readError == null)
                    {
                        this.cbExcelTableName.DataSource = dt;
                        this.cbExcelTableName.DisplayMember = "EXCEL_NAME";
                        this.cbExcelTableName.ValueMember = "EXCEL_NAME_VALUE";
                    }
                    // Shows the selected sheet's mapping, reattaches the combo handler and hides
                    // the wait panel.
                    BindDataGrid1();
                }));
            }
        }

        /// <summary>
        /// 按照设定好的映射关系将Excel中的数据插入到相应的数据库中
        /// </summary>
        private void ExcelBind(object obj)
        {
            // Earlier results are cleared; new rows are built in empty clones and merged back in
            // finally, so whatever was built before an exception still appears.
            this.dsSource.Clear();
            this.dsError.Clear();
            this.txtErrorMsg.Text = string.Empty;
            bool hasError = false;
            errorMsg = string.Empty;
            PriratecDataSet tempDs = this.dsSource.Clone();
            PriratecDataSet tempErrorDs = this.dsError.Clone();
            Excel.Application excelApp = new Excel.ApplicationClass();
            Excel.Workbook excelBook = null;
            try
            {
                excelBook = excelApp.Workbooks.Add(this.txtExcelPath.Text);
                Excel.Sheets worksheets = excelBook.Worksheets;//根据名称取出单个表
                // Sheets are indexed by name so each entry of lstExcelTable can find its
                // worksheet.
                Dictionary<string, Excel.Worksheet> dict = new Dictionary<string, Excel.Worksheet>();
                for (int i = 1; i <= worksheets.Count; i++)
                {
                    Excel.Worksheet sheet = worksheets.get_Item(i) as Excel.Worksheet;
                    dict[sheet.Name] = sheet;
                }
                foreach (DataTable table in this.lstExcelTable)
                {
                    // Mapping tables for sheets the workbook does not contain, such as ones
                    // restored from the saved template, are skipped.
                    if (dict.ContainsKey(table.TableName))
                    {
                        Excel.Worksheet sheet = dict[table.TableName];
                        string distTable = "";
                        if (excelDbDict.ContainsKey(table.TableName))
                        {
                            distTable = excelDbDict[table.TableName];
                        }
                        // A sheet with no target table, or one whose target is missing from
                        // dsSource, looks up "" and is skipped.
                        if (tempDs.Tables.Contains(distTable))
                        {
                            DataTable distTableMain = tempDs.Tables[distTable];
                            DataTable distTableError = null;
                            if (tempErrorDs.Tables.Contains(distTable))
                            {
                                distTableError = tempErrorDs.Tables[distTable];
                            }
                            //忽略标题信息
                            int col = 1;
                            // col walks worksheet rows here and starts at 2 when row 1 holds
                            // headers.
                            if (this.chkFirst.Checked)
                            {
                                col = 2;
                            }
                            // Row keeps the value false here, so only IsEmpty decides whether a
                            // row without errors is added.
                            bool Row = false;
                            List<string> listWrongField = new List<string>();
                            bool IsEmpty;
                            int i;
                            for (; col <= sheet.UsedRange.Rows.Count; col++)//遍历表中所有的行，这一步是不可少的
                            {
                                // Error state, emptiness and the list of failed fields are reset
                                // for each worksheet row.
                                hasError = false;
                                IsEmpty = true;
                                listWrongField.Clear();
                                DataRow mainRow = distTableMain.NewRow();
                                DataRow errorRow = null;
                                if (distTableError != null)//如果检验出错误，则将原数据输出到Error表中
                                {
                                    errorRow = distTableError.NewRow();
                                }

                                // FAX_ID is FZ plus the number of rows already accepted, e.g. FZ0
                                // for the first kept row; rejected or empty rows do not raise the
                                // count, so the next row reuses that number.
                                mainRow["FAX_ID"] = "FZ" + distTableMain.Rows.Count;
                                mainRow["FAX_DD"] = this.txtFaxDd.Text;
                                mainRow["BACC_NO"] = this.txtBaccNo.Text;
                                // Missing currency stays blank and a missing rate becomes 1.
                                mainRow["CUR_ID"] = string.IsNullOrEmpty(this.lbCUR_ID.Text) ? "" : this.lbCUR_ID.Text;
                                mainRow["EXC_RTO"] = string.IsNullOrEmpty(this.lbEXC_RTO.Text) ? "1" : this.lbEXC_RTO.Text;
                                // Select() with no filter returns every mapping row, including
                                // those whose TARGET_FIELD is blank.
                                foreach (DataRow dr in table.Select())
                                {

                                    i = ExcelHelper.GetColumnIndex(dr["SOURCE_FIELD"].ToString());//得到要操作的列

                                    // Reads a single cell at the current worksheet row and the
                                    // mapped column.
                                    Excel.Range range = (Excel.Range)sheet.get_Range(sheet.Cells[col, i], sheet.Cells[col, i]);

                                    //给dr逐列赋值
                                    object objValue = DBNull.Value;

                                    // range.Text is the cell's displayed text. Any nonempty cell,
                                    // even in a column without a target field, marks the row as
                                    // not empty; empty cells leave the field unset.
                                    if (!string.IsNullOrEmpty(range.Text.ToString()))
                                    {
                                        IsEmpty = false;
                                        objValue = range.Text;
                                        try
                                        {
                                            if (!string.IsNullOrEmpty(dr["TARGET_FIELD"].ToString()))
                                            {
                                                if (distTableMain.Columns[dr["TARGET_FIELD"].ToString()].DataType.Equals(typeof(string)))
                                                {
                                                    if (objValue.ToString().Length > distTableMain.Columns[dr["TARGET_FIELD"].ToString()].MaxLength)
                                                    {
                                                        hasError = true;
                                                        listWrongField.Add(dr["TARGET_FIELD"].ToString());
                                                        errorRow[dr["TARGET_FIELD"].ToString()] = objValue;
                                                        // The message carries the table, field, type name,
                                                        // maximum length, worksheet row and column.
                                                        this.errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P12"], distTable, dr["TARGET_FIELD"], distTableMain.Columns[dr["TARGET_FIELD"].ToString()].DataType.Name, distTableMain.Columns[dr["TARGET_FIELD"].ToString()].MaxLength, col, i);
                                                    }
                                                }
                                                else if (distTableMain.Columns[dr["TARGET_FIELD"].ToString()].DataType.Equals(typeof(DateTime)))
                                                {
                                                    if (this.cbConvertDate.Checked)
                                                    {
                                                        objValue = ConvertToDatetime(objValue.ToString());
                                                    }
                                                }
                                                // Assigning text to a typed column converts it; when
                                                // conversion fails the DataRow throws and the catch
                                                // below records the field as rejected.
                                                mainRow[dr["TARGET_FIELD"].ToString()] = objValue;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Reached for failed conversions and for
                                            // ConvertToDatetime on text shorter than six
                                            // characters; the raw text goes into the error row.
                                            hasError = true;
                                            listWrongField.Add(dr["TARGET_FIELD"].ToString());
                                            errorRow[dr["TARGET_FIELD"].ToString()] = objValue;
                                            this.errorMsg += string.Format(ResourceHelper.ResourceManager["INV.EXCEL.P11"], distTable, dr["TARGET_FIELD"], distTableMain.Columns[dr["TARGET_FIELD"].ToString()].DataType.Name, col, i);
                                        }
                                    }
                                }
                                // A row with any error goes to the error table: failed fields keep
                                // their raw text, and every other field still empty is filled from
                                // mainRow so the whole row can be reviewed.
                                if (hasError)
                                {
                                    foreach (DataColumn dc in distTableMain.Columns)
                                    {
                                        if (!listWrongField.Contains(dc.ColumnName)
                                            && string.IsNullOrEmpty(errorRow[dc.ColumnName].ToString()))
                                        {
                                            errorRow[dc.ColumnName] = mainRow[dc.ColumnName];
                                        }
                                    }
                                    tempErrorDs.Tables[distTable].Rows.Add(errorRow);
                                    // Separates the messages of one row from the next in
                                    // txtErrorMsg.
                                    errorMsg += "\r\n";
                                }
                                else if (!Row && !IsEmpty)//如果这一行全为空，则不加入
                                {
                                    distTableMain.Rows.Add(mainRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure stops the import; rows built so far are still merged below.
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.EXCEL.P7"] + "\r\n" + e.Message);
            }
            finally
            {
                excelApp.Workbooks.Close();
                excelBook = null;
                CloseExcel(excelApp);
                // Merging keeps the grids bound to the same dsSource and dsError objects;
                // BindDataGrid2 is queued through BeginInvoke to refresh them afterwards.
                this.dsError.Merge(tempErrorDs);
                this.dsSource.Merge(tempDs);
                BeginInvoke(new MethodInvoker(BindDataGrid2));
            }
        }

        /// <summary>
        /// Turns off UserControl, quits Excel, then collects the generation holding the COM wrapper
        /// so the Excel process can exit.
        /// </summary>
        private void CloseExcel(Excel.Application excelApp)
        {
            if (excelApp != null)
            {
                int generation = 0;

                excelApp.UserControl = false;
                excelApp.Quit();

                generation = System.GC.GetGeneration(excelApp);

                excelApp = null;

                System.GC.Collect(generation);
            }
        }

        private void BindDataGrid1()
        {
            // Emptying preTable first stops the overload from saving the grid, which then holds
            // another workbook's or an empty mapping, over the sheet being shown.
            this.preTable = string.Empty;
            if (this.cbExcelTableName.SelectedValue != null)
            {
                BindDataGrid1(((DataRowView)this.cbExcelTableName.SelectedItem)["EXCEL_NAME_VALUE"].ToString());
            }
            // Detach then attach leaves exactly one handler, also when btnReadExcel_Click already
            // detached it.
            this.cbExcelTableName.SelectedIndexChanged -= cbExcelTableName_SelectedIndexChanged;
            this.cbExcelTableName.SelectedIndexChanged += cbExcelTableName_SelectedIndexChanged;
        }

        private void BindDataGrid1(string excelTableName)
        {
            //绑定Excel列与数据的对应关系
            if (lstExcelTable.Count > 0)
            {
                // Returns without changes when no sheet has the given name, apart from hiding the
                // wait panel.
                DataTable table = lstExcelTable.Find(table1 => table1.TableName == excelTableName);
                if (table != null)
                {
                    // Saves the grid's edits to the previously shown sheet before the grid is
                    // replaced.
                    SetExcel2DbRelation(preTable);
                    PriratecDataSet ds = new PriratecDataSet();
                    // A copy renamed to the grid's member is shown, so edits reach lstExcelTable
                    // only through SetExcel2DbRelation.
                    table = table.Copy();
                    table.TableName = cDataGrid1.DataMember;
                    DataView dataView = table.DefaultView;
                    dataView.Sort = "SOURCE_FIELD ASC";
                    ds.Merge(dataView.ToTable());
                    cDataGrid1.RefreshDBGrid(ds);
                    // Target table choice: a saved mapping selects its table; in multi-table mode
                    // with none the blank entry is selected; otherwise the dataMember table.
                    if (excelDbDict.ContainsKey(excelTableName))
                    {
                        SetDbTableSelectValue(excelDbDict[excelTableName]);
                        // Called directly so the TARGET_FIELD choices are rebuilt even when the
                        // selection did not change.
                        cbDbTable_SelectedIndexChanged(null, null);
                    }
                    else if (multiTable)
                    {
                        this.cbDbTable.SelectedIndex = 0;
                    }
                    else
                    {
                        SetDbTableSelectValue(grid2TableName);
                        cbDbTable_SelectedIndexChanged(null, null);
                    }
                    preTable = excelTableName;
                }
            }
            // Runs on every path, including when no sheets are loaded, so the wait panel always
            // closes.
            HidePnlWait();
        }

        private void BindDataGrid2()
        {
            if (this.dsSource != null)
            {
                this.cDataGrid2.DataMember = this.dataMember;
                this.cDataGrid2.RefreshDBGrid(this.dsSource);

                // Submit is possible only when the grid has at least one row.
                this.btnSubmit.Enabled = this.BindingContext[((DataGrid)cDataGrid2).DataSource, this.cDataGrid2.DataMember].Count > 0;

                // dsError gets its tables in Load, so once the form has loaded this shows the
                // accumulated messages and rejected rows.
                if (this.dsError != null &&
                    this.dsError.Tables.Count > 0)
                {
                    this.txtErrorMsg.Text = errorMsg;
                    this.cDataGrid3.DataMember = this.grid2TableName;
                    this.cDataGrid3.RefreshDBGrid(this.dsError);
                }
            }
            HidePnlWait();
        }

        private void HidePnlWait()
        {
            if (this.pnlWait.Visible)
            {
                this.pnlWait.Visible = false;
            }
        }

        private void SetDbTableSelectValue(string tableName)
        {
            // Matches on TABLE_NAME, which holds the same text as TABLE_NAME_VALUE; with no match
            // the selection stays as it was.
            foreach (DataRowView item in this.cbDbTable.Items)
            {
                if (item != null)
                {
                    if (item["TABLE_NAME"].ToString() == tableName)
                    {
                        this.cbDbTable.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        private void SetExcel2DbRelation(string tableName)
        {
            // Replaces the stored mapping rows of the named sheet with the rows now in cDataGrid1;
            // an empty name or a sheet not in lstExcelTable does nothing.
            PriratecDataSet ds = null;
            if (!string.IsNullOrEmpty(tableName))
            {
                ds = ((DataGrid)cDataGrid1).DataSource as PriratecDataSet;
                DataTable dt = lstExcelTable.Find(table => table.TableName == tableName);
                if (dt != null)
                {
                    dt.Clear();
                    foreach (DataRow dr in ds.Tables[cDataGrid1.DataMember].Rows)
                    {
                        dt.ImportRow(dr);
                    }
                }
            }
        }


        private bool HasSetExcel2DbRelation()
        {
            // True when at least one sheet has a nonempty target table and at least one mapping
            // row with a TARGET_FIELD; ISNULL treats null and blank the same.
            bool result = false;
            foreach (DataTable table in lstExcelTable)
            {
                if (excelDbDict.ContainsKey(table.TableName) &&
                    !string.IsNullOrEmpty(excelDbDict[table.TableName])
                    && table.Select("ISNULL(TARGET_FIELD,'')<>''").Length > 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private string SaveResult()
        {
            // Saves the current grid's edits first so they are included in the result.
            if (this.cbExcelTableName.SelectedValue != null)
            {
                SetExcel2DbRelation(this.cbExcelTableName.SelectedValue.ToString());
            }
            StringBuilder tempResult = new StringBuilder();
            foreach (DataTable dt in this.lstExcelTable)
            {
                // Only sheets that pass the same test as HasSetExcel2DbRelation are written, and
                // only their mapped rows.
                if ((excelDbDict.ContainsKey(dt.TableName) && !string.IsNullOrEmpty(excelDbDict[dt.TableName]))
                    && dt.Select("ISNULL(TARGET_FIELD,'')<>''").Length > 0)
                {
                    // Format per sheet is sheet=table|source=target\n...; so sheet S with table T
                    // and one row A→F gives S=T|A=F\n; LoadUserProperty parses the same layout.
                    tempResult.Append(dt.TableName).Append("=").Append(excelDbDict[dt.TableName]).Append("|");
                    foreach (DataRow dr in dt.Select("ISNULL(TARGET_FIELD,'')<>''"))
                    {
                        tempResult.Append(Convert.ToString(dr["SOURCE_FIELD"])).Append("=").Append(dr["TARGET_FIELD"]).Append("\n");

                    }
                    tempResult.Append(";");
                }
            }
            return tempResult.ToString();
        }

        private void LoadUserProperty()
        {
            // Loads the saved properties for this PGM; nothing is restored when no template row
            // exists for the current user.
            this.dsUserProperty = CPropertyDataManager.Load("UserProperty.rem", this.PGM);
            if (this.dsUserProperty != null)
            {
                if (this.dsUserProperty.Tables["PSWD_PROP"].Rows.Count > 0)
                {
                    DataRow fr = this.FindUserProperty("BIL_EXCEL_TEMPLATE", LoginUserHelper.USERID);
                    if ((fr != null) && !string.IsNullOrEmpty(fr["FLD_VALUE"].ToString()))
                    {
                        string[] Tables = fr["FLD_VALUE"].ToString().Split(new char[] { ';' });
                        DataTable dt = CreateBindTable("WorkSheet", "EXCEL");
                        foreach (string table in Tables)
                        {
                            if (!string.IsNullOrEmpty(table))
                            {
                                // Text before the first '|' is sheet=table; what follows holds the
                                // source=target entries separated by newlines.
                                string excelTableName = table.Substring(0, table.IndexOf('|'));
                                string fields = table.Replace(excelTableName + "|", "");
                                string[] tableNames = excelTableName.Split(new char[] { '=' });
                                DataRow dr = dt.NewRow();
                                dr["EXCEL_NAME"] = tableNames[0];
                                dr["EXCEL_NAME_VALUE"] = tableNames[0];
                                dt.Rows.Add(dr);
                                DataTable innerTable = CreateWorkSheetTable(tableNames[0]);
                                string[] srcDess = fields.Split(new char[] { '\n' });
                                foreach (string arr in srcDess)
                                {
                                    if (!string.IsNullOrEmpty(arr))
                                    {
                                        // HEAD_FIELD is blank because header text is not saved;
                                        // each entry is split on '=' into source and target.
                                        innerTable.LoadDataRow(new object[] { arr.Split(new char[] { '=' })[0], "", arr.Split(new char[] { '=' })[1] }, true);
                                    }
                                }
                                lstExcelTable.Add(innerTable);
                                // Restores the link from sheet to table so BindDataGrid1 selects
                                // that table in cbDbTable.
                                if (excelDbDict.ContainsKey(tableNames[0]))
                                {
                                    excelDbDict[tableNames[0]] = tableNames[1];
                                }
                                else
                                {
                                    excelDbDict.Add(tableNames[0], tableNames[1]);
                                }
                            }
                        }
                        this.cbExcelTableName.DataSource = dt;
                        this.cbExcelTableName.DisplayMember = "EXCEL_NAME";
                        this.cbExcelTableName.ValueMember = "EXCEL_NAME_VALUE";
                        // Shows the restored mapping of the selected sheet before any workbook has
                        // been read; btnReadExcel_Click later clears these entries.
                        BindDataGrid1();
                    }
                }
            }
        }

        private void SaveToUserProperty(string _fldName, object _fldValue, string _usrId)
        {
            // Rows.Find uses the PSWD_PROP primary key of company, user, PGM and field name; a
            // missing row is created with that key before the value is set.
            DataRow fr = this.dsUserProperty.Tables["PSWD_PROP"].Rows.Find(new object[] { LoginUserHelper.COMPNO, _usrId, this.PGM, _fldName });
            if (fr == null)
            {
                fr = this.dsUserProperty.Tables["PSWD_PROP"].NewRow();
                fr["COMPNO"] = LoginUserHelper.COMPNO;
                fr["USR"] = _usrId;
                fr["PGM"] = this.PGM;
                fr["FLD_NAME"] = _fldName;
                this.dsUserProperty.Tables["PSWD_PROP"].Rows.Add(fr);
            }
            fr["FLD_VALUE"] = _fldValue;
        }

        private void SaveToUserProperty(string _fldName, object _fldValue)
        {
            this.SaveToUserProperty(_fldName, _fldValue, LoginUserHelper.USERID);
        }

        private DataRow FindUserProperty(string _fldName, string _usrId)
        {
            // Returns null when this user has no row for the field.
            return this.dsUserProperty.Tables["PSWD_PROP"].Rows.Find(new object[] { LoginUserHelper.COMPNO, _usrId, this.PGM, _fldName });
        }

        private DataRow FindUserProperty(string _fldName)
        {
            return this.FindUserProperty(_fldName, LoginUserHelper.USERID);
        }

        private void UpdateUserProperty()
        {
            // Stores the serialized mapping under BIL_EXCEL_TEMPLATE, then saves all user
            // properties.
            this.SaveToUserProperty("BIL_EXCEL_TEMPLATE", SaveResult());

            CPropertyDataManager.Save("UserProperty.rem", this.dsUserProperty);
        }

        private string ConvertToDatetime(string value)
        {
            // Text already starting with four digits, a separator, two digits, a separator and two
            // digits passes unchanged; the class [-|/] accepts '-', '|' or '/'.
            Regex reg = new Regex(@"^[0-9]{4}[-|/][0-9]{2}[-|/][0-9]{2}");
            if (!reg.IsMatch(value))
            {
                // Other text is split after four and six characters, e.g. abcdefgh becomes
                // abcd/ef/gh; text shorter than six characters throws here.
                value = value.Substring(0, 4) + "/" + value.Substring(4, 2) + "/" + value.Substring(6);
            }
            return value;
        }

        private DataTable CreateBindTable(string tableName, string prefix)
        {
            // Builds two string columns from the prefix, e.g. TABLE gives TABLE_NAME and
            // TABLE_NAME_VALUE, used as display and value members.
            return new DataTable(tableName)
            {
                Columns =
                    {
                        { prefix+"_NAME", typeof (string) },
                        { prefix+"_NAME_VALUE", typeof (string) }
                    }
            };
        }

        private DataTable CreateWorkSheetTable(string tableName)
        {
            // Column order matters: ExcelRead and LoadUserProperty load rows as positional arrays
            // of source, header and target.
            return new DataTable(tableName)
            {
                Columns =
                    {
                        { "SOURCE_FIELD", typeof (string) },
                        { "HEAD_FIELD", typeof (string) },
                        { "TARGET_FIELD", typeof (string) },
                    }
            };
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MonFrMsImport));
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cLabel1 = new CLabel();
            this.chkFirst = new CCheckBox();
            this.btnReadExcel = new CButtonXP();
            this.cLabel3 = new CLabel();
            this.cLabel6 = new CLabel();
            this.txtFaxDd = new CDateTimePicker();
            this.txtExcelPath = new CTextBox4Button();
            this.cLabel5 = new CLabel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnCUR_ID = new CButtonXP();
            this.lbCUR_ID = new CLabel();
            this.cLabel13 = new CLabel();
            this.lbEXC_RTO = new CLabel();
            this.txtBaccNo = new CTextBox4Button();
            this.cLabel2 = new CLabel();
            this.cbExcelTableName = new CComboBox();
            this.btnImportData = new CButtonXP();
            this.cbDbTable = new CComboBox();
            this.cPanel2 = new CPanel();
            this.cGroupBox1 = new CGroupBox();
            this.cDataGrid1 = new CDataGrid();
            this.pnlExcel2Db = new CPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.cLabel4 = new CLabel();
            this.btnCancel = new CButtonXP();
            this.btnSubmit = new CButtonXP();
            this.cCheckBox2 = new CCheckBox();
            this.cDataGrid2 = new CDataGrid();
            this.openFileDialog1 = new OpenFileDialog();
            this.pnlWait = new CPanel();
            this.lbInfo = new CLabel();
            this.cTabControl1 = new CTabControl();
            this.tabPage1 = new TabPage();
            this.cPanel3 = new CPanel();
            this.tabPage2 = new TabPage();
            this.cPanel4 = new CPanel();
            this.cDataGrid3 = new CDataGrid();
            this.cGroupBox2 = new CGroupBox();
            this.txtErrorMsg = new CTextBox();
            this.cbConvertDate = new CCheckBox();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.pnlExcel2Db.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.cDataGrid2)).BeginInit();
            this.pnlWait.SuspendLayout();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            ((ISupportInitialize)(this.cDataGrid3)).BeginInit();
            this.cGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.cbConvertDate);
            this.panButton.Controls.Add(this.cCheckBox2);
            this.panButton.Controls.Add(this.btnImportData);
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Controls.Add(this.btnSubmit);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cTabControl1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkFirst, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnReadExcel, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtFaxDd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtExcelPath, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtBaccNo, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // chkFirst
            // 
            resources.ApplyResources(this.chkFirst, "chkFirst");
            this.chkFirst.Checked = true;
            this.chkFirst.CheckState = CheckState.Checked;
            this.chkFirst.Name = "chkFirst";
            this.chkFirst.UseCompatibleTextRendering = true;
            this.chkFirst.UseVisualStyleBackColor = true;
            // 
            // btnReadExcel
            // 
            this.btnReadExcel.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnReadExcel, "btnReadExcel");
            this.btnReadExcel.Name = "btnReadExcel";
            this.btnReadExcel.UseVisualStyleBackColor = true;
            this.btnReadExcel.Click += new EventHandler(this.btnReadExcel_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtFaxDd
            // 
            resources.ApplyResources(this.txtFaxDd, "txtFaxDd");
            this.txtFaxDd.DataMember = "";
            this.txtFaxDd.DateRangeStartID = "";
            this.txtFaxDd.Format = DateTimePickerFormat.Custom;
            this.txtFaxDd.Name = "txtFaxDd";
            this.txtFaxDd.Value = new DateTime(2012, 1, 13, 0, 0, 0, 0);
            // 
            // txtExcelPath
            // 
            resources.ApplyResources(this.txtExcelPath, "txtExcelPath");
            this.txtExcelPath.BackColor = SystemColors.Window;
            this.txtExcelPath.BilNo = null;
            this.txtExcelPath.BlankSearchType = EBlankSearchType.Empty;
            this.txtExcelPath.BorderStyle = BorderStyle.None;
            this.txtExcelPath.ButtonBackColor = Color.IndianRed;
            this.txtExcelPath.ButtonForeColor = SystemColors.ControlText;
            this.tableLayoutPanel1.SetColumnSpan(this.txtExcelPath, 3);
            this.txtExcelPath.ConditionType = EConditionType.None;
            this.txtExcelPath.CustomLocalDataJoin = null;
            this.txtExcelPath.CustomQueryWinItem = null;
            this.txtExcelPath.Name = "txtExcelPath";
            this.txtExcelPath.SearchCaseSensitive = false;
            this.txtExcelPath.TabStop = false;
            this.txtExcelPath.ButtonClick += new EventHandler(this.txtExcelPath_ButtonClick);
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.btnCUR_ID);
            this.flowLayoutPanel1.Controls.Add(this.lbCUR_ID);
            this.flowLayoutPanel1.Controls.Add(this.cLabel13);
            this.flowLayoutPanel1.Controls.Add(this.lbEXC_RTO);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnCUR_ID
            // 
            this.btnCUR_ID.AdjustImageLocation = new Point(0, 0);
            this.btnCUR_ID.BtnStyle = XPStyle.Both;
            resources.ApplyResources(this.btnCUR_ID, "btnCUR_ID");
            this.btnCUR_ID.Name = "btnCUR_ID";
            this.btnCUR_ID.UseVisualStyleBackColor = true;
            this.btnCUR_ID.Click += new EventHandler(this.btnCUR_ID_Click);
            // 
            // lbCUR_ID
            // 
            resources.ApplyResources(this.lbCUR_ID, "lbCUR_ID");
            this.lbCUR_ID.BorderColor = Color.Empty;
            this.lbCUR_ID.DataMember = "FAX_DATA.CUR_ID";
            this.lbCUR_ID.Name = "lbCUR_ID";
            this.lbCUR_ID.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // lbEXC_RTO
            // 
            resources.ApplyResources(this.lbEXC_RTO, "lbEXC_RTO");
            this.lbEXC_RTO.BorderColor = Color.Empty;
            this.lbEXC_RTO.DataMember = "FAX_DATA.EXC_RTO";
            this.lbEXC_RTO.Name = "lbEXC_RTO";
            this.lbEXC_RTO.UseCompatibleTextRendering = true;
            // 
            // txtBaccNo
            // 
            this.txtBaccNo.BackColor = SystemColors.Window;
            this.txtBaccNo.BilNo = null;
            this.txtBaccNo.BlankSearchType = EBlankSearchType.Empty;
            this.txtBaccNo.BorderStyle = BorderStyle.None;
            this.txtBaccNo.ButtonBackColor = Color.IndianRed;
            this.txtBaccNo.ButtonForeColor = SystemColors.ControlText;
            this.txtBaccNo.ConditionType = EConditionType.None;
            this.txtBaccNo.CustomLocalDataJoin = null;
            this.txtBaccNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBaccNo, "txtBaccNo");
            this.txtBaccNo.Name = "txtBaccNo";
            this.txtBaccNo.QueryWinID = "BACC1";
            this.txtBaccNo.SearchCaseSensitive = false;
            this.txtBaccNo.TabStop = false;
            this.txtBaccNo.Enter += new EventHandler(this.txtBaccNo_Enter);
            this.txtBaccNo.Leave += new EventHandler(this.txtBaccNo_Leave);
            this.txtBaccNo.FormatString += new ConvertEventHandler(this.txtBaccNo_FormatString);
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cbExcelTableName
            // 
            this.cbExcelTableName.FormattingEnabled = true;
            resources.ApplyResources(this.cbExcelTableName, "cbExcelTableName");
            this.cbExcelTableName.Name = "cbExcelTableName";
            // 
            // btnImportData
            // 
            this.btnImportData.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnImportData, "btnImportData");
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.UseVisualStyleBackColor = true;
            this.btnImportData.Click += new EventHandler(this.btnImportData_Click);
            // 
            // cbDbTable
            // 
            this.cbDbTable.FormattingEnabled = true;
            resources.ApplyResources(this.cbDbTable, "cbDbTable");
            this.cbDbTable.Name = "cbDbTable";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cGroupBox1);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cDataGrid1);
            this.cGroupBox1.Controls.Add(this.pnlExcel2Db);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DataMember = "ExcelSheetTable";
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "INV.BILEXCEL";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.StyleFields = "TARGET_FIELD=C";
            this.cDataGrid1.EnableRow += new GridEnableEventHandler(this.cDataGrid1_EnableRow);
            this.cDataGrid1.AfterRefresh += new EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // pnlExcel2Db
            // 
            this.pnlExcel2Db.BackColor = Color.FromArgb(241, 241, 241);
            this.pnlExcel2Db.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.pnlExcel2Db, "pnlExcel2Db");
            this.pnlExcel2Db.Name = "pnlExcel2Db";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cbDbTable, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel4, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbExcelTableName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new Point(0, 0);
            this.btnSubmit.BtnStyle = XPStyle.Both_Sunny;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // cCheckBox2
            // 
            resources.ApplyResources(this.cCheckBox2, "cCheckBox2");
            this.cCheckBox2.Checked = true;
            this.cCheckBox2.CheckState = CheckState.Checked;
            this.cCheckBox2.ForeColor = Color.Blue;
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.UseCompatibleTextRendering = true;
            this.cCheckBox2.UseVisualStyleBackColor = true;
            this.cCheckBox2.CheckedChanged += new EventHandler(this.cCheckBox2_CheckedChanged);
            // 
            // cDataGrid2
            // 
            this.cDataGrid2.AllowNavigation = false;
            this.cDataGrid2.AllowSorting = false;
            this.cDataGrid2.AutoFillWidth = false;
            this.cDataGrid2.BackgroundColor = Color.White;
            this.cDataGrid2.CaptionVisible = false;
            this.cDataGrid2.DBGridTableStyle = null;
            this.cDataGrid2.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid2, "cDataGrid2");
            this.cDataGrid2.HeaderForeColor = SystemColors.ControlText;
            this.cDataGrid2.InCellAutoComplete = false;
            this.cDataGrid2.InitWidth = true;
            this.cDataGrid2.Name = "cDataGrid2";
            this.cDataGrid2.RowHeaderWidth = 44;
            this.cDataGrid2.StyleFields = "IS_CHECKED=B";
            this.cDataGrid2.DBGridRowHeaderDoubleClick += new GridDoubleClickEventHandler(this.cDataGrid2_DBGridRowHeaderDoubleClick);
            this.cDataGrid2.EnableRow += new GridEnableEventHandler(this.cDataGrid2_EnableRow);
            this.cDataGrid2.AfterRefresh += new EventHandler(this.cDataGrid2_AfterRefresh);
            this.cDataGrid2.LoadCustomFields += new EventHandler(this.cDataGrid2_LoadCustomFields);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pnlWait
            // 
            this.pnlWait.BackColor = Color.LightGray;
            this.pnlWait.BorderStyle = BorderStyle.FixedSingle;
            this.pnlWait.Controls.Add(this.lbInfo);
            resources.ApplyResources(this.pnlWait, "pnlWait");
            this.pnlWait.Name = "pnlWait";
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BorderColor = Color.Empty;
            this.lbInfo.ForeColor = Color.Red;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.UseCompatibleTextRendering = true;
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
            this.tabPage1.Controls.Add(this.cPanel3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cDataGrid2);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cPanel4);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = Color.FromArgb(241, 241, 241);
            this.cPanel4.Controls.Add(this.cDataGrid3);
            this.cPanel4.Controls.Add(this.cGroupBox2);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            // 
            // cDataGrid3
            // 
            this.cDataGrid3.AllowNavigation = false;
            this.cDataGrid3.AllowSorting = false;
            this.cDataGrid3.AutoFillWidth = false;
            this.cDataGrid3.BackgroundColor = Color.White;
            this.cDataGrid3.CaptionVisible = false;
            this.cDataGrid3.DBGridTableStyle = null;
            this.cDataGrid3.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid3, "cDataGrid3");
            this.cDataGrid3.HeaderForeColor = SystemColors.ControlText;
            this.cDataGrid3.InCellAutoComplete = false;
            this.cDataGrid3.InitWidth = true;
            this.cDataGrid3.Name = "cDataGrid3";
            this.cDataGrid3.RowHeaderWidth = 44;
            this.cDataGrid3.AfterRefresh += new EventHandler(this.cDataGrid3_AfterRefresh);
            this.cDataGrid3.LoadCustomFields += new EventHandler(this.cDataGrid3_LoadCustomFields);
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.txtErrorMsg);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // txtErrorMsg
            // 
            this.txtErrorMsg.BorderColor = Color.Empty;
            this.txtErrorMsg.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.txtErrorMsg, "txtErrorMsg");
            this.txtErrorMsg.Enter2Tab = true;
            this.txtErrorMsg.FormatNullText = true;
            this.txtErrorMsg.Name = "txtErrorMsg";
            // 
            // cbConvertDate
            // 
            resources.ApplyResources(this.cbConvertDate, "cbConvertDate");
            this.cbConvertDate.ForeColor = Color.Blue;
            this.cbConvertDate.Name = "cbConvertDate";
            this.cbConvertDate.UseCompatibleTextRendering = true;
            this.cbConvertDate.UseVisualStyleBackColor = true;
            this.cbConvertDate.CheckedChanged += new EventHandler(this.cCheckBox2_CheckedChanged);
            // 
            // MonFrMsImport
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlWait);
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.Name = "MonFrMsImport";
            this.Load += new EventHandler(this.MonFrMsImport_Load);
            this.Controls.SetChildIndex(this.cPanel1, 0);
            this.Controls.SetChildIndex(this.cPanel2, 0);
            this.Controls.SetChildIndex(this.panButton, 0);
            this.Controls.SetChildIndex(this.panMain, 0);
            this.Controls.SetChildIndex(this.pnlWait, 0);
            this.panButton.ResumeLayout(false);
            this.panButton.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.pnlExcel2Db.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.cDataGrid2)).EndInit();
            this.pnlWait.ResumeLayout(false);
            this.pnlWait.PerformLayout();
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            ((ISupportInitialize)(this.cDataGrid3)).EndInit();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            // After every refresh the TARGET_FIELD choices are reset to the blank entry;
            // cbDbTable_SelectedIndexChanged fills in the fields of the chosen table.
            CGridComboColumn cobo = (CGridComboColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["TARGET_FIELD"];
            cobo.DropDownStyle = ComboBoxStyle.DropDownList;

            DataTable dt = CreateBindTable("DB_FIELD", "TARGET");
            DataRow dr = dt.NewRow();
            dr["TARGET_NAME"] = "";
            dr["TARGET_NAME_VALUE"] = "";
            dt.Rows.Add(dr);

            ((ComboBox)cobo.Editor).DataSource = dt.DefaultView;
            ((ComboBox)cobo.Editor).DisplayMember = "TARGET_NAME";
            ((ComboBox)cobo.Editor).ValueMember = "TARGET_NAME_VALUE";

            // Fixed widths for the target, source and header columns.
            cobo.Width = 200;
            CGridTextBoxColumn cTarget = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["SOURCE_FIELD"];
            cTarget.Width = 80;
            CGridTextBoxColumn cHeadField = (CGridTextBoxColumn)cDataGrid1.DBGridTableStyle.GridColumnStyles["HEAD_FIELD"];
            cHeadField.Width = 150;
        }

        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Only TARGET_FIELD can be edited; the source column and header text stay read-only.
            if (e.ColumnName != "TARGET_FIELD")
            {
                e.EnableCellValue = false;
            }
        }

        private void cDataGrid2_EnableRow(object sender, GridEnableEventArgs e)
        {
            // Only the selection flag can be changed; imported values are read-only in this grid.
            if (e.ColumnName != "IS_CHECKED")
            {
                e.EnableCellValue = false;
            }
        }

        private void cDataGrid2_AfterRefresh(object sender, EventArgs e)
        {
            // Maps the check box to the strings T and F, the same values GetFilterView and
            // cCheckBox2_CheckedChanged use.
            CGridBoolColumn bc = (CGridBoolColumn)cDataGrid2.DBGridTableStyle.GridColumnStyles["IS_CHECKED"];
            bc.TrueValue = "T";
            bc.FalseValue = "F";
            bc.HeaderText = ResourceHelper.ResourceManager["ACC.ACCRPT.SEL"];
        }

        private void cDataGrid2_DBGridRowHeaderDoubleClick(object sender, GridDoubleClickEventArgs e)
        {
            // Double-clicking a row header only selects the row; it never clears the flag.
            if (this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Count > 0)
            {
                DataRowView row = (DataRowView)this.BindingContext[((DataGrid)cDataGrid2).DataSource, cDataGrid2.DataMember].Current;
                if (row != null)
                {
                    if (row["IS_CHECKED"].ToString() != "T")
                    {
                        row["IS_CHECKED"] = "T";
                    }
                    row.EndEdit();
                }
            }
        }

        private void cDataGrid2_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        private void cDataGrid3_LoadCustomFields(object sender, EventArgs e)
        {
            PMarkHelper.CreateFieldsForGrid((CDataGrid)sender);
        }

        private void cDataGrid3_AfterRefresh(object sender, EventArgs e)
        {
            PMarkHelper.SetPMarkColumnStyleForGrid((CDataGrid)sender);
        }

        /// <summary>
        /// 对账方式格式化
        /// </summary>
        private void txtBaccNo_FormatString(object sender, ConvertEventArgs e)
        {
            if (e.Value.ToString().Length > 0)
            {
                // Shows the BACC record keyed by the value as code and name; an unknown key is
                // shown as typed.
                DataRow drBacc = this.DataAssistant.LocalDataAssistant("BACC").Find(new object[] { e.Value });
                if (drBacc != null)
                {
                    e.Value = drBacc["ID_CODE"].ToString() + "," + drBacc["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// 处理对账方式
        /// </summary>
        private void txtBaccNo_Leave(object sender, EventArgs e)
        {
            //和WinBase求法保持一致：客户银行帐号=对账方式
            if (this.txtBaccNo.Text != this.txtBaccNo.OldText && !string.IsNullOrEmpty(this.txtBaccNo.Text))
            {
                // Only a BACC record whose BACC_TYPE is 1 is accepted; otherwise a warning appears
                // and the text is cleared, which btnImportData_Click then rejects as empty.
                DataRow drBacc = this.DataAssistant.LocalDataAssistant("BACC").Find(new object[] { this.txtBaccNo.Text });
                if (drBacc == null || (drBacc["BACC_TYPE"].ToString() != "1"))
                {
                    CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.BACCERROR"], this.txtBaccNo.Text));
                    this.txtBaccNo.Text = string.Empty;
                }
            }
        }

        private void btnCUR_ID_Click(object sender, EventArgs e)
        {
            using (CMCurrencyEdit edit = new CMCurrencyEdit())
            {
                edit.CUR_ID = this.lbCUR_ID.Text;
                edit.CUR_DATE = DateTime.Now;
                // The dialog opens with the current currency and rate, defaulting the rate to 1;
                // both labels change only on OK.
                edit.EXC_RTO_O = string.IsNullOrEmpty(this.lbEXC_RTO.Text) ? decimal.Parse("1") : decimal.Parse(this.lbEXC_RTO.Text);
                edit.EXC_TYPE = CMCurrencyEdit.ExcType.OUT;
                if (edit.ShowDialog() == DialogResult.OK)
                {
                    this.lbCUR_ID.Text = edit.CUR_ID;
                    this.lbEXC_RTO.Text = edit.EXC_RTO_O.ToString();
                }
            }
        }

        private void txtBaccNo_Enter(object sender, EventArgs e)
        {
            // Limits the account lookup to the chosen currency, or to CurID '' when none is set,
            // and to accounts not closed by the fax date, which is placed into the filter as
            // DateTime text.
            if (!string.IsNullOrEmpty(this.lbCUR_ID.Text))
            {
                this.txtBaccNo.RowFilter = " CurID = '" + this.lbCUR_ID.Text + "' AND (CLS_DD IS NULL OR CLS_DD > '" + (string.IsNullOrEmpty(Convert.ToString(this.txtFaxDd.Value)) ? DateTime.Today : this.txtFaxDd.Value) + "')";
            }
            else
            {
                this.txtBaccNo.RowFilter = " CurID = '' " + " AND (CLS_DD IS NULL OR CLS_DD > '" + (string.IsNullOrEmpty(Convert.ToString(this.txtFaxDd.Value)) ? DateTime.Today : this.txtFaxDd.Value) + "')";
            }
        }
    }
}
