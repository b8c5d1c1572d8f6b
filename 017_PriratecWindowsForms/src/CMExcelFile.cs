/*
 * Imports rows from an Excel workbook the user picks into tables of an edit data set. A text
 * template maps worksheet columns to target table fields. Pressing save parses the template into
 * one mapping table per sheet, swaps the file picker for a marquee progress bar and queues the
 * import on the UI thread. The import opens the workbook through Excel automation, reads each used
 * row from the second on, copies in key values from Keys, and adds rows that have at least one
 * non-empty mapped cell. It ends by setting DialogResult to OK on success or to Cancel on an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Excel = Microsoft.Office.Interop.Excel;
namespace Priratec.Windows.Forms
{
    public class CMExcelFile : CDialogForm
    {
        private PriratecDataSet _ds;
        /// <summary>
        /// Mapping tables built by LoadResult. Each is named after a worksheet, holds
        /// SourceField/TargetField rows and keeps its destination table name in the "TargetTable"
        /// extended property.
        /// </summary>
        private List<DataTable> _mydts;
        /// <summary>
        /// Outer key is a data set table name; the inner dictionary maps column names to values
        /// written into each new row of that table, and into a parent row created for an empty
        /// parent table.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> _keys;
        /// <summary>
        /// Template text: sections separated by ';', each written as "Sheet=TargetTable|" and
        /// followed by newline-separated "SourceField=TargetField" pairs.
        /// </summary>
        private string _templet;
        private IContainer components;
        private CGroupBox GroupBox1;
        private CTextBox4Button btnFile;
        private CButtonXP btnSave;
        private OpenFileDialog openFileDialog1;
        private CGroupBox GroupBox3;
        private ProgressBar progressBar1;
        public string Templet
        {
            get { return _templet; }
            set { _templet = value; }
        }
        public PriratecDataSet EditDataSet
        {
            get { return _ds; }
            set { _ds = value; }
        }
        public Dictionary<string, Dictionary<string, object>> Keys
        {
            get { return _keys; }
            set { _keys = value; }
        }
        internal List<DataTable> MyDts
        {
            get { return _mydts; }
            set { _mydts = value; }
        }
        public CMExcelFile()
        {
            InitializeComponent();
            MyDts = new List<DataTable>();
        }


        private void btnFile_ButtonClick(object sender, EventArgs e)
        {
            if(openFileDialog1.ShowDialog(this)== DialogResult.OK)
            {
                this.btnFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no file chosen, pressing save does nothing and the dialog stays open.
            if(!string.IsNullOrEmpty(this.btnFile.Text))
            {
                BindChbkey();
            }          
        }

        private void BindChbkey()
        {
            
            // Without a template there is nothing to map, so the dialog is cancelled before Excel
            // is started.
            if (string.IsNullOrEmpty(Templet))
            {
                CMessageBox.Show("请先设定EXCEL模板");
                this.DialogResult = DialogResult.Cancel; return;
            }
            LoadResult(Templet);
            // The file chooser is hidden and the progress group takes its place; disabling save
            // keeps a second import from being queued.
            this.GroupBox1.Dock = DockStyle.None; ;
            this.GroupBox3.Dock = DockStyle.Bottom;
            this.GroupBox1.Hide();
            this.GroupBox3.BringToFront();
            this.btnSave.Enabled = false;
            //在界面线程上处理
            this.BeginInvoke(new System.Threading.WaitCallback(ExcelBind), MyDts);
            
        }

        private void ExcelBind(object obj)
        {
            List<DataTable> dts = obj as List<DataTable>;
            // Starts its own Excel instance, which CloseExcel quits in the finally block whatever
            // the outcome.
            Excel.Application excelApp = new Excel.ApplicationClass();

            Excel.Workbook excelBook = null;
            bool succeeded = false;
            try
            {
                // Workbooks.Add with a path creates a new workbook based on that file, so the
                // chosen file itself is not opened for editing.
                excelBook = excelApp.Workbooks.Add(this.btnFile.Text);

                Excel.Sheets sheets = excelBook.Worksheets;
                // Indexes worksheets by name so each mapping table can find its sheet by its
                // TableName.
                Dictionary<string, Excel.Worksheet> excelSheets = new Dictionary<string, Excel.Worksheet>();
                for (int i = 1; i <= sheets.Count; i++)
                {
                    Excel.Worksheet sheet = sheets.get_Item(i) as Excel.Worksheet;
                    excelSheets[sheet.Name] = sheet;

                }
                foreach (DataTable dt in dts)
                {
                    // Mapping tables with no matching sheet, or whose target table is not in
                    // EditDataSet, are skipped without any message.
                    if (excelSheets.ContainsKey(dt.TableName))
                    {
                        Excel.Worksheet sheet = excelSheets[dt.TableName];
                        string targetTableName = Convert.ToString(dt.ExtendedProperties["TargetTable"]);
                        if (EditDataSet.Tables.Contains(targetTableName))
                        {
                            DataTable editTable = EditDataSet.Tables[targetTableName];
                            // Making ITM an auto-increment unique column from 1 in steps of 1
                            // numbers the imported rows when no mapping fills ITM.
                            if (editTable.Columns.Contains("ITM"))
                            {
                                editTable.Columns["ITM"].AutoIncrement = true;
                                editTable.Columns["ITM"].AutoIncrementSeed= 1;
                                editTable.Columns["ITM"].AutoIncrementStep = 1;
                                editTable.Columns["ITM"].Unique = true;

                            }
                            // Row 1 is treated as a header. If the used range spans A1:D11,
                            // Rows.Count is 11 and rows 2 to 11 are read, ten rows in all.
                            for (int row = 2; row <= sheet.UsedRange.Rows.Count; row++)
                            {
                                DataRow newRow = editTable.NewRow();
                                bool IsnullRow = true;
                                if (Keys.ContainsKey(targetTableName))
                                {
                                    DataTable parentTable = null;
                                    if (editTable.ParentRelations.Count > 0)
                                    {
                                        parentTable = editTable.ParentRelations[0].ParentTable;
                                    }
                                    // A parent row is made only when the first parent relation
                                    // points to a different, still empty table. Keys must then
                                    // hold an entry for the parent, or the lookup throws and the
                                    // import is cancelled.
                                    if (parentTable != null && targetTableName != parentTable.TableName && parentTable.Rows.Count == 0)
                                    {
                                        DataRow parentrow = parentTable.NewRow();
                                        Dictionary<string, object> keys = Keys[parentTable.TableName];
                                        foreach (KeyValuePair<string, object> pair in keys)
                                        {
                                            parentrow[pair.Key] = pair.Value;

                                        }
                                        parentTable.Rows.Add(parentrow);
                                    }
                                    Dictionary<string, object> dickeys = Keys[targetTableName];
                                    foreach (KeyValuePair<string, object> pair in dickeys)
                                    {
                                        newRow[pair.Key] = pair.Value;
                                    }

                                }
                                foreach (DataRow mapRow in dt.Select())
                                {
                                    // SourceField holds the worksheet column reference, which
                                    // ExcelHelper.GetColumnIndex turns into a column number for
                                    // the cell lookup.
                                    int columnIndex = ExcelHelper.GetColumnIndex(mapRow["SourceField"].ToString());
                                    Excel.Range range = sheet.get_Range(sheet.Cells[row, columnIndex], sheet.Cells[row, columnIndex]);
                                    object tvalue = DBNull.Value;
                                    // Range.Text is the cell's displayed text, so values arrive as
                                    // formatted strings. Empty cells become DBNull.
                                    if (!string.IsNullOrEmpty(range.Text.ToString()))
                                    {
                                        tvalue = range.Text;
                                        IsnullRow = false;
                                    }
                                    newRow[mapRow["TargetField"].ToString()] = tvalue;


                                }
                                // Only mapped cells clear IsnullRow, so a row filled only from
                                // Keys is dropped.
                                if (!IsnullRow)
                                    editTable.Rows.Add(newRow);
                            }



                        }


                    }
                }
                // Reached only if every sheet was processed without an exception; the finally
                // block uses it to choose OK or Cancel.
                succeeded = true;
            }
            catch (Exception ex)
            {
                CMessageBox.Show("导入发生异常,请检查Excel文件与模板是否对应!\r\n" + ex.Message);
            }
            finally
            {
                // Cleanup runs on success and failure alike, and the dialog result is queued only
                // after Excel has been shut down.
                if (excelBook != null)
                    excelBook.Close();
                excelBook = null;
                this.CloseExcel(excelApp);
                if (succeeded)
                    this.BeginInvoke(new MethodInvoker(this.BindingData));
                else
                    this.BeginInvoke(new MethodInvoker(delegate { this.DialogResult = DialogResult.Cancel; }));
            }

        }

        /// <summary>
        /// 加载Excel与行列模板
        /// </summary>
        /// <param name="Result"></param>
        private void LoadResult(string Result)
        {
            // For "Sheet1=ORDER|A=NAME\nB=QTY" this builds table "Sheet1" with TargetTable "ORDER"
            // and rows (A, NAME) and (B, QTY). A section lacking '|' or a pair lacking '=' throws
            // here, outside the import's try block.
            if (!string.IsNullOrEmpty(Result))
            {
                string[] tables = Result.Split(';');
                foreach (string tablestr in tables)
                {
                    if (!string.IsNullOrEmpty(tablestr))
                    {
                        string table = tablestr.Substring(0, tablestr.IndexOf("|"));
                        // Removes the "Sheet=TargetTable|" prefix, leaving only the field pairs to
                        // split on newlines.
                        string otherstr = tablestr.Replace(table + "|", "");
                        DataTable resultTable = new DataTable(table.Split('=')[0]);
                        resultTable.Columns.Add("SourceField", typeof(string));
                        resultTable.Columns.Add("TargetField", typeof(string));
                        resultTable.ExtendedProperties["TargetTable"] = table.Split('=')[1];
                        string[] sourcefiled_distercode = otherstr.Split('\n');
                        foreach (string s in sourcefiled_distercode)
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                resultTable.LoadDataRow(new object[] { s.Split('=')[0], s.Split('=')[1] }, true);
                            }

                        }
                        // Tables are appended to MyDts, which is created once in the constructor
                        // and not cleared here.
                        MyDts.Add(resultTable);
                    }
                }
            }
        }

        /// <summary>
        /// Runs through BeginInvoke once the import has succeeded.
        /// </summary>
        private void BindingData()
        {         
            base.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Turning off UserControl lets Quit close Excel. The following collection of the
        /// application object's generation is meant to release the automation wrapper so the Excel
        /// process can end.
        /// </summary>
        private void CloseExcel(Excel.Application _xlApp)
        {
            int generation = 0;
            if (_xlApp != null)
            {
                _xlApp.UserControl = false;
                _xlApp.Quit();
                generation = GC.GetGeneration(_xlApp);
                _xlApp = null;
                GC.Collect(generation);
            }
        }  

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is loaded from the form's resources. btnSave is the AcceptButton, so Enter starts
        /// the import, and the progress bar uses marquee style because the import reports no row
        /// counts.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMExcelFile));
            this.GroupBox1 = new CGroupBox();
            this.btnFile = new CTextBox4Button();
            this.btnSave = new CButtonXP();
            this.openFileDialog1 = new OpenFileDialog();
            this.GroupBox3 = new CGroupBox();
            this.progressBar1 = new CProgressBar();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.GroupBox1);
            this.panMain.Controls.Add(this.GroupBox3);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.btnFile);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // btnFile
            // 
            this.btnFile.BackColor = SystemColors.Window;
            this.btnFile.BilNo = null;
            this.btnFile.BlankSearchType = default(EBlankSearchType);
            this.btnFile.BorderStyle = BorderStyle.None;
            this.btnFile.ButtonBackColor = Color.IndianRed;
            this.btnFile.ButtonForeColor = SystemColors.ControlText;
            this.btnFile.ConditionType = default(EConditionType);
            this.btnFile.CustomLocalDataJoin = null;
            this.btnFile.CustomQueryWinItem = null;
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.SearchCaseSensitive = false;
            this.btnFile.TabStop = false;
            this.btnFile.ButtonClick += new EventHandler(this.btnFile_ButtonClick);
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new Point(0, 0);
            this.btnSave.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.GroupBox3, "GroupBox3");
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.TabStop = false;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            // 
            // CMExcelFile
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "CMExcelFile";
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
