/*
 * Imports an Excel workbook into DataTables, one for each worksheet whose header row names fields
 * found in TargetDtFields. The user picks a file, and Save reads it through Aspose.Cells while
 * _aspose is true, otherwise through Excel Interop. Each reader first builds per-sheet templates
 * that map a column reference and its header text to a target field. CreateTables turns those
 * templates into empty tables of string columns. Every data row below the header is then copied
 * into a clone of that schema, and each filled table is added to MyDts. Both paths drive the
 * shared progress bar, pump messages with DoEvents and set DialogResult to OK when they finish.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Priratec.Windows.Forms
{
    public class CMDef0ExcelImport : CForm
    {
        /// <summary>
        /// Holds the result of the last import: one filled table per sheet that had both a template
        /// and a created schema. It is recreated empty at the start of each read, so a read that
        /// throws leaves only the tables added before the failure.
        /// </summary>
        private List<DataTable> _mydts = null;
        public List<DataTable> MyDts
        {
            get { return _mydts; }
            set { _mydts = value; }
        }
        /// <summary>
        /// Maps a header cell's text to the target column name it feeds. It must be set before
        /// Save, because both template readers return null when it is null. Keys are matched
        /// exactly as the header text reads.
        /// </summary>
        private Dictionary<string, string> targetDtFields;
        public Dictionary<string, string> TargetDtFields
        {
            get { return targetDtFields; }
            set { targetDtFields = value; }
        }

        private DataTable targetDt;
        public DataTable TargetDt
        {
            get { return targetDt; }
            set { targetDt = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private CGroupBox GroupBox1;
        private CTextBox4Button btnFile;
        private CProcessBar cProcessBar1;
        private CButtonXP btnSave;
        private CPanel cPanel1;
        private CPanel cPanel2;

        /// <summary>
        /// Chooses the reader: true uses Aspose.Cells with 0-based cells, false uses Excel Interop
        /// with 1-based cells. It starts true, and nothing in this class assigns it.
        /// </summary>
        private bool _aspose = true;

        public CMDef0ExcelImport()
        {
            InitializeComponent();
        }

        private void btnFile_ButtonClick(object sender, EventArgs e)
        {
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // and clearing FileName keeps the previous pick from being pre-filled. The filter
            // offers .xls first and any file second.
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Filter = "Excel文件 (*.xls)|*.xls|All files (*.*)|*.*";
            openFileDialog1.FileName = null;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen path is kept only in the text box; every reader reopens the file from
                // btnFile.Text.
                this.btnFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty path does nothing, and the form stays open with no result.
            if (!string.IsNullOrEmpty(this.btnFile.Text))
            {
                if (_aspose)
                {
                    this.ExcelReadByAspose();
                }
                else
                {
                    this.ExcelRead();
                }
            }
        }

        /// <summary>
        /// The workbook is opened here and again by each call to GetTempletByAspose, once inside
        /// CreateTables and once for the loop, so one import reads the file three times.
        /// </summary>
        private void ExcelReadByAspose()
        {
            this._mydts = new List<DataTable>();
            Aspose.Cells.Workbook _workbook = new Aspose.Cells.Workbook();
            _workbook.Open(this.btnFile.Text);
            var NewDts = this.CreateTables();
            var exlWs = _workbook.Worksheets;
            // Sheets are indexed by name so that each template, which carries its sheet's name as
            // TableName, can find its worksheet.
            Dictionary<string, Aspose.Cells.Worksheet> existsWs = new Dictionary<string, Aspose.Cells.Worksheet>();
            for (int i = 0; i < exlWs.Count; i++)
            {
                Aspose.Cells.Worksheet ws = exlWs[i];
                existsWs[ws.Name] = ws;
            }
            cProcessBar1.Minimum = 0;
            this.cProcessBar1.Maximum = NewDts.Count;
            this.cProcessBar1.Value = 0;
            foreach (System.Data.DataTable dt in GetTempletByAspose())
            {
                this.cProcessBar1.Value += 1;
                System.Windows.Forms.Application.DoEvents();
                // A template is used only when its sheet exists and CreateTables built a schema
                // for it, which means the sheet had at least one mapped header; other sheets are
                // skipped without notice.
                if (existsWs.ContainsKey(dt.TableName))
                {
                    Aspose.Cells.Worksheet ws = existsWs[dt.TableName];
                    string targetTable = Convert.ToString(dt.ExtendedProperties["TargetTable"]);
                    if (NewDts.ContainsKey(targetTable))
                    {
                        // Clone copies the columns but no rows, so each sheet gets its own table
                        // and the schema in NewDts stays empty.
                        var newDt = NewDts[targetTable].Clone();
                        // Setting AutoIncrement on a column that is not an integer type, as the
                        // string columns from CreateTables are, coerces it to Int32 while the
                        // table is empty. A value the sheet supplies for ITM is still written over
                        // the generated one in the row loop.
                        if (newDt.Columns.Contains("ITM"))
                        {
                            newDt.Columns["ITM"].AutoIncrement = true; //自动增加
                            newDt.Columns["ITM"].AutoIncrementSeed = 1;//起始为1
                            newDt.Columns["ITM"].AutoIncrementStep = 1;//步长为1
                            newDt.Columns["ITM"].Unique = true;
                        }
                        // Row 0 is the header, and MaxDataRow is the 0-based index of the last row
                        // holding data, so the bound is inclusive. For example, a header plus
                        // three data rows gives MaxDataRow 3, and rows 1, 2 and 3 are read. Blank
                        // rows in between are imported as rows of DBNull.
                        for (int i = 1; i <= ws.Cells.MaxDataRow; i++)
                        {
                            DataRow newRow = newDt.NewRow();

                            //获取供数据字段和目标字段匹配信息
                            foreach (DataRow row in dt.Rows)
                            {
                                // The result of GetColumnIndex is treated as 1-based, hence the
                                // minus one for Aspose's 0-based cells. Empty cells become DBNull,
                                // and each value is stored under its TargetField name.
                                int colIndex = ExcelHelper.GetColumnIndex(row["SourceField"].ToString());
                                object value = DBNull.Value;
                                if (ws.Cells[i, colIndex - 1].Value != null)
                                {
                                    value = ws.Cells[i, colIndex - 1].Value;
                                }
                                newRow[row["TargetField"].ToString()] = value;
                            }
                            newDt.Rows.Add(newRow);
                        }
                        this._mydts.Add(newDt);
                    }
                }
                // When the bar reaches its maximum, it wraps to the minimum and forces a garbage
                // collection, then counts up again.
                if (cProcessBar1.Value == cProcessBar1.Maximum)
                {
                    this.cProcessBar1.Value = this.cProcessBar1.Minimum;
                    GC.Collect();
                }
            }
            // Setting DialogResult closes a modally shown form, after which the caller can read
            // MyDts.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 读取Excel文件
        /// </summary>
        private void ExcelRead()
        {
            // Starts an Excel process, and the finally block closes its workbooks and quits it
            // even if reading throws. Workbooks.Add with a path creates a new workbook based on
            // that file, so the file itself is not edited. GetTemplet starts its own separate
            // Excel instance for the templates.
            this._mydts = new List<DataTable>();
            Excel.Application _xlApp = new Excel.ApplicationClass();
            Excel.Workbook _workbook = _xlApp.Workbooks.Add(this.btnFile.Text);
            try
            {
                var NewDts = this.CreateTables();
                Excel.Sheets _sheets = _workbook.Worksheets;
                Dictionary<string, Excel.Worksheet> existsWs = new Dictionary<string, Excel.Worksheet>();
                // Interop collections are 1-based, so the loop runs from 1 to Count inclusive.
                for (int i = 1; i <= _sheets.Count; i++)
                {
                    Excel.Worksheet ws = _sheets.get_Item(i) as Excel.Worksheet;
                    existsWs[ws.Name] = ws;
                }
                cProcessBar1.Minimum = 0;
                this.cProcessBar1.Maximum = NewDts.Count;
                this.cProcessBar1.Value = 0;
                foreach (System.Data.DataTable dt in GetTemplet())
                {
                    this.cProcessBar1.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                    if (existsWs.ContainsKey(dt.TableName))
                    {
                        Excel.Worksheet ws = existsWs[dt.TableName];
                        string targetTable = Convert.ToString(dt.ExtendedProperties["TargetTable"]);
                        if (NewDts.ContainsKey(targetTable))
                        {
                            var newDt = NewDts[targetTable].Clone();
                            if (newDt.Columns.Contains("ITM"))
                            {
                                newDt.Columns["ITM"].AutoIncrement = true; //自动增加
                                newDt.Columns["ITM"].AutoIncrementSeed = 1;//起始为1
                                newDt.Columns["ITM"].AutoIncrementStep = 1;//步长为1
                                newDt.Columns["ITM"].Unique = true;
                            }
                            // Row 1 is the header, and data runs from row 2 through
                            // UsedRange.Rows.Count, which counts rows from the top of the used
                            // range.
                            for (int i = 2; i <= ws.UsedRange.Rows.Count; i++)
                            {
                                DataRow newRow = newDt.NewRow();

                                //获取供数据字段和目标字段匹配信息
                                foreach (DataRow row in dt.Rows)
                                {
                                    int colIndex = ExcelHelper.GetColumnIndex(row["SourceField"].ToString());
                                    // Builds a one-cell range at the mapped column; Interop Cells
                                    // take the index directly because both are 1-based.
                                    Excel.Range _excelRange = ws.get_Range(ws.Cells[i, colIndex], ws.Cells[i, colIndex]);
                                    object value = DBNull.Value;
                                    // A target name containing _DD or _DATE is read through Value,
                                    // which returns a DateTime for a date-formatted cell. Value2
                                    // would return the raw serial number as a double instead. All
                                    // other fields use Value2, which skips the Currency and Date
                                    // conversions.
                                    if (row["TargetField"].ToString().IndexOf("_DD") >= 0 || row["TargetField"].ToString().IndexOf("_DATE") >= 0)
                                    {//日期型
                                        if (_excelRange.get_Value(System.Reflection.Missing.Value) != null)
                                        {
                                            value = _excelRange.get_Value(System.Reflection.Missing.Value);
                                        }
                                    }
                                    else
                                    {//数值或者文本型
                                        if (_excelRange.Value2 != null)
                                        {
                                            value = _excelRange.Value2;
                                        }
                                    }
                                    newRow[row["TargetField"].ToString()] = value;
                                }
                                newDt.Rows.Add(newRow);
                            }
                            this._mydts.Add(newDt);
                        }
                    }
                    if (cProcessBar1.Value == cProcessBar1.Maximum)
                    {
                        this.cProcessBar1.Value = this.cProcessBar1.Minimum;
                        GC.Collect();
                    }
                }

                this.DialogResult = DialogResult.OK;
            }
            finally
            {
                // Closing the workbooks and quitting Excel here keeps the process from lingering
                // whether or not the import succeeded.
                _xlApp.Workbooks.Close();
                _workbook = null;
                CloseExcel(_xlApp);
            }
        }
        /// <summary>
        /// 取得導入模板信息
        /// </summary>
        /// <returns></returns>
        private List<DataTable> GetTempletByAspose()
        {
            // Builds one template table for each sheet that holds data. Each row stands for a
            // header cell found in targetDtFields and stores its column reference (SourceField),
            // header text (HeadField) and target name (TargetField). Without the dictionary, the
            // method returns null and reads nothing.
            if (this.TargetDtFields != null)
            {
                Aspose.Cells.Workbook _workbook = new Aspose.Cells.Workbook();
                _workbook.Open(this.btnFile.Text);
                List<DataTable> dts = new List<DataTable>();

                // This call resets the shared progress bar to count sheets.
                Aspose.Cells.WorksheetCollection _sheets = _workbook.Worksheets;          
                cProcessBar1.Minimum = 0;
                this.cProcessBar1.Maximum = _sheets.Count;
                this.cProcessBar1.Value = 0;

                for (int i = 0; i < _sheets.Count; i++)
                {
                    this.cProcessBar1.Value += 1;
                    System.Windows.Forms.Application.DoEvents();
                    
                    Aspose.Cells.Worksheet ws = _sheets[i];
                    // MaxDataColumn is -1 for a sheet with no data, so only empty sheets are
                    // skipped. A sheet with data but no mapped header still yields a template with
                    // zero rows.
                    if (ws.Cells.MaxDataColumn >= 0)
                    {
                        //根据数据源创建一个DataTable来存放结果
                        System.Data.DataTable dt = new System.Data.DataTable(ws.Name);
                        dt.Columns.Add("SourceField", typeof(string));
                        dt.Columns.Add("HeadField", typeof(string));
                        dt.Columns.Add("TargetField", typeof(string));
                        // TargetTable is the sheet name, which is the key under which CreateTables
                        // stores the schema and the read loop looks it up.
                        dt.ExtendedProperties["TargetTable"] = ws.Name;
                        for (int j = 0; j < ws.Cells.MaxDataColumn + 1; j++)
                        {
                            // Only non-empty header texts that are exact keys in targetDtFields
                            // produce a template row, so unmatched columns are ignored.
                            string headField = ws.Cells[0, j].StringValue;
                            if (!string.IsNullOrEmpty(headField)
                                && this.targetDtFields.ContainsKey(headField))
                            {
                                // GetIndexChar receives a 1-based number, so j 0 passes 1. Passing
                                // false to LoadDataRow leaves the row in the Added state.
                                dt.LoadDataRow(new object[] { 
                                                ExcelHelper.GetIndexChar(j+1),//从0开始，需要+1
                                                headField, 
                                                this.targetDtFields[headField]
                                            }, false);
                            }
                        }
                        dts.Add(dt);
                        if (cProcessBar1.Value == cProcessBar1.Maximum)
                        {
                            this.cProcessBar1.Value = this.cProcessBar1.Minimum;
                            GC.Collect();
                        }
                    }
                }
                return dts;
            }
            return null;
        }

        private List<DataTable> GetTemplet()
        {
            // Interop counterpart of GetTempletByAspose, with its own Excel instance closed in
            // finally; its sheet, row and column indexes are 1-based.
            if (this.TargetDtFields != null)
            {
                Excel.Application _xlApp = new Excel.ApplicationClass();
                Excel.Workbook _workbook = _xlApp.Workbooks.Add(this.btnFile.Text);
                try
                {
                    List<DataTable> dts = new List<DataTable>();

                    Excel.Sheets _sheets = _workbook.Worksheets;
                    cProcessBar1.Minimum = 0;
                    this.cProcessBar1.Maximum = _sheets.Count;
                    this.cProcessBar1.Value = 0;
                    for (int i = 1; i <= _sheets.Count; i++)
                    {
                        this.cProcessBar1.Value += 1;
                        System.Windows.Forms.Application.DoEvents();

                        Excel.Worksheet ws = _sheets.get_Item(i) as Excel.Worksheet;
                        // A sheet needs a used range wider than one column, so a single-column
                        // sheet produces no template here, unlike in the Aspose reader.
                        if (ws.UsedRange.Columns.Count > 1)
                        {
                            //根据数据源创建一个DataTable来存放结果
                            System.Data.DataTable dt = new System.Data.DataTable(ws.Name);
                            dt.Columns.Add("SourceField", typeof(string));
                            dt.Columns.Add("HeadField", typeof(string));
                            dt.Columns.Add("TargetField", typeof(string));
                            dt.ExtendedProperties["TargetTable"] = ws.Name;
                            for (int j = 1; j <= ws.UsedRange.Columns.Count; j++)
                            {
                                Excel.Range _excelRange = ws.get_Range(ws.Cells[1, j], ws.Cells[1, j]);
                                // Range.Text is the cell's displayed text, so the match is made
                                // against the formatted header.
                                if (!string.IsNullOrEmpty(_excelRange.Text.ToString()) && this.targetDtFields.ContainsKey(_excelRange.Text.ToString()))
                                {
                                    // j is already 1-based and is passed to GetIndexChar
                                    // unchanged.
                                    dt.LoadDataRow(new object[] { 
                                                ExcelHelper.GetIndexChar(j),//从1开始
                                                _excelRange.Text.ToString(), 
                                                this.targetDtFields[_excelRange.Text.ToString()]
                                            }, false);
                                }
                            }
                            dts.Add(dt);
                            if (cProcessBar1.Value == cProcessBar1.Maximum)
                            {
                                this.cProcessBar1.Value = this.cProcessBar1.Minimum;
                                GC.Collect();
                            }
                        }
                    }
                    return dts;
                }
                finally
                {
                    _xlApp.Workbooks.Close();
                    _workbook = null;
                    CloseExcel(_xlApp);
                }
            }
            return null;
        }

        /// <summary>
        /// 根据Excel模板创建对应的新表，包含表头
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, DataTable> CreateTables()
        {
            // Each template becomes an empty table of string columns named by TargetField, keyed
            // by its sheet name.
            Dictionary<string, DataTable> newDts = new Dictionary<string, DataTable>();
            var oldTbs = _aspose ? GetTempletByAspose() : GetTemplet();
            foreach (System.Data.DataTable dt in oldTbs)
            {
                // Column 1 is HeadField. Template rows exist only for non-empty headers, so this
                // check drops templates with no mapped header.
                if (dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0][1].ToString()))
                {
                    DataTable newDt = new DataTable(dt.TableName);
                    foreach (DataRow row in dt.Rows)
                    {
                        // Columns are added in template order up to the first empty target name,
                        // and template rows after it get no column. Two headers mapping to the
                        // same target name would make Columns.Add throw a DuplicateNameException.
                        if (string.IsNullOrEmpty(row["TargetField"].ToString()))
                        {
                            break;
                        }
                        newDt.Columns.Add(row["TargetField"].ToString(), typeof(string));
                    }
                    // Add throws on a repeated key, but sheet names within one workbook are
                    // distinct.
                    newDts.Add(dt.TableName, newDt);
                }
            }
            return newDts;
        }

        /// <summary>
        /// 关闭Excel后台应用
        /// </summary>
        /// <param name="_xlApp"></param>
        private void CloseExcel(Excel.Application _xlApp)
        {
            // Clears UserControl so Excel is not left under user control, then calls Quit. It then
            // drops this local reference and collects the app object's generation.
            if (_xlApp != null)
            {
                int generation = 0;
                _xlApp.UserControl = false;
                _xlApp.Quit();
                generation = GC.GetGeneration(_xlApp);
                _xlApp = null;
                GC.Collect(generation);
            }
        }

        /// <summary>
        /// Disposes the form as soon as it closes and forces a collection, so results must be read
        /// from MyDts rather than from the controls.
        /// </summary>
        private void CMDef0ExcelImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then disposes the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and hooks up the file button, the Save button and FormClosed; layout
        /// and texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMDef0ExcelImport));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.GroupBox1 = new CGroupBox();
            this.btnFile = new CTextBox4Button();
            this.cProcessBar1 = new CProcessBar();
            this.btnSave = new CButtonXP();
            this.cPanel1 = new CPanel();
            this.cPanel2 = new CPanel();
            this.GroupBox1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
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
            this.btnFile.BackColor = System.Drawing.SystemColors.Window;
            this.btnFile.BilNo = null;
            this.btnFile.BlankSearchType = EBlankSearchType.None;
            this.btnFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnFile.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.btnFile.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFile.ConditionType = EConditionType.None;
            this.btnFile.CustomLocalDataJoin = null;
            this.btnFile.CustomQueryWinItem = null;
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.SearchCaseSensitive = false;
            this.btnFile.TabStop = false;
            this.btnFile.ButtonClick += new System.EventHandler(this.btnFile_ButtonClick);
            // 
            // cProcessBar1
            // 
            this.cProcessBar1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cProcessBar1.BorderColor = System.Drawing.Color.Empty;
            this.cProcessBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.cProcessBar1, "cProcessBar1");
            this.cProcessBar1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cProcessBar1.Maximum = 100;
            this.cProcessBar1.Minimum = 0;
            this.cProcessBar1.Name = "cProcessBar1";
            this.cProcessBar1.ProcessBarColor = System.Drawing.SystemColors.Highlight;
            this.cProcessBar1.Style = ProcessBarStyle.Continuous;
            this.cProcessBar1.UseCompatibleTextRendering = true;
            this.cProcessBar1.Value = 0;
            // 
            // btnSave
            // 
            this.btnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSave.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Controls.Add(this.GroupBox1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel2.Controls.Add(this.cProcessBar1);
            this.cPanel2.Controls.Add(this.btnSave);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // CMDef0ExcelImport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CMDef0ExcelImport";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CMDef0ExcelImport_FormClosed);
            this.GroupBox1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
