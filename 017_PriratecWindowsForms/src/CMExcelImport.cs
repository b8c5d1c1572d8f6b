/*
 * Builds a mapping from Excel worksheet columns to fields of base tables and hands it back through
 * Result. On load, MakeResds turns BilDs into one Value/Display choice table per base table, and
 * LoadResult restores any earlier mapping string. Read opens the workbook on a thread-pool thread
 * and makes one table per sheet, with one row for each used column's header. Next reopens the
 * workbook and copies up to five data rows of the mapped columns into preview tables. Save
 * serializes the mapping and closes with OK. BilDs, DiRes and DiResHidCol must all be set before
 * the form loads, because MakeResds dereferences each of them without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Priratec.Global;
using Priratec.Common.Utility;
using System.Text;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Excel导入帮助类
    /// </summary>
    public partial class CMExcelImport : CDialogForm
    {
        public CMExcelImport()
        {
            InitializeComponent();
            // The lists and DataSet are created here so that the Clear calls in the Read and Next
            // handlers, and the Merge into _resds, never meet a null.
            MyDts = new List<DataTable>();
            _tempdts = new List<DataTable>();
            _resds = new DataSet();
        }

        /// <summary>
        /// Each table is named after a sheet. SourceField holds the column label from
        /// ExcelHelper.GetIndexChar, HeadField holds the row-1 text, and TargetField holds the
        /// chosen field. Tables rebuilt by LoadResult carry no HeadField column.
        /// </summary>
        private List<DataTable> _mydts = null;
        /// <summary>
        /// 用于存储excel信息列表
        /// </summary>
        internal List<DataTable> MyDts
        {
            get { return _mydts; }
            set { _mydts = value; }
        }

        /// <summary>
        /// Filled by ExcelBind on the worker thread and read by BindingData on the UI thread once
        /// it has finished.
        /// </summary>
        private List<DataTable> _tempdts = null;

        /// <summary>
        /// Holds one table per base table with Value/Display columns, and is given to each
        /// CMExcelGrid as its choice source.
        /// </summary>
        private DataSet _resds = null;

        private DataSet _bilds = null;
        /// <summary>
        /// 数据集（获取基础表数据源）
        /// </summary>
        public DataSet BilDs
        {
            set { _bilds = value; }
        }

        private Dictionary<string, string> _diRes = null;
        /// <summary>
        /// 字段资源字典前缀和基础表名对应关系
        /// </summary>
        public Dictionary<string, string> DiRes
        {
            set { _diRes = value; }
        }

        private Dictionary<string, IList<string>> _diResHidCol = null;
        /// <summary>
        /// 隐藏列的资源KEY
        /// </summary>
        public Dictionary<string, IList<string>> DiResHidCol
        {
            set { _diResHidCol = value; }
        }

        /// <summary>
        /// The format is "Sheet=TargetTable|Col=Field\n...;" for each mapped sheet. For example,
        /// sheet S1 with column A mapped to CUS_NO gives "S1=S1|A=CUS_NO\n;".
        /// </summary>
        private string _result = null;
        /// <summary>
        /// 对应关系
        /// </summary>
        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }

        #region -- 程序执行步骤事件

        /// <summary>
        /// All three step panels fill the same area, so BringToFront decides which step is visible.
        /// MakeResds must run before LoadResult, because LoadResult builds grids that read _resds.
        /// </summary>
        private void CMExcelHelper_Load(object sender, EventArgs e)
        {
            pnlBind.Dock = DockStyle.Fill;
            pnlWait.Dock = DockStyle.Fill;
            pnlView.Dock = DockStyle.Fill;
            pnlBind.BringToFront();
            tabBind.Visible = false;
            btnPreview.Enabled = btnNext.Enabled = btnSave.Enabled = false;
            MakeResds(_bilds, _diRes);
            LoadResult();
            btnFile.Focus();
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFile_ButtonClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                btnFile.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// 读取Excel文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // With no path nothing happens. Otherwise the old sheets and tabs are cleared first,
            // so ExcelRead appends to an empty list.
            if (!string.IsNullOrEmpty(btnFile.Text))
            {
                _mydts.Clear();
                tabBind.TabPages.Clear();
                pnlWait.BringToFront();
                // The workbook is read off the UI thread while the marquee wait panel is shown.
                // ExcelRead hands control back through BeginInvoke.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ExcelRead));
            }
        }

        /// <summary>
        /// 进入下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Save is re-enabled by BindingData. Next stays off until Preview returns to the
            // binding step.
            btnNext.Enabled = btnSave.Enabled = false;
            tabView.TabPages.Clear();
            _tempdts.Clear();
            pnlWait.BringToFront();
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ExcelBind), MyDts);
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Goes back to the binding step without rereading the file, so edits made in the grids
            // are kept.
            pnlBind.BringToFront();
            btnPreview.Enabled = false;
            btnNext.Enabled = true;
        }

        /// <summary>
        /// 保存对照关系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The result is built from the current MyDts, so it includes any edits made in the
            // grids.
            SaveResult();
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region -- 生成DataTable数据源

        /// <summary>
        /// Excel导入
        /// </summary>
        /// <param name="obj"></param>
        private void ExcelRead(object obj)
        {
            Excel.Application _xlApp = new Excel.Application();
            Excel.Workbook wb = null;
            try
            {
                // Workbooks.Add with a file name creates a new workbook using that file as a
                // template, so the source file is read but not opened for editing.
                wb = _xlApp.Workbooks.Add(btnFile.Text);
                Excel.Sheets sheets = wb.Worksheets;
                // Excel sheet, row and column indexes start at 1.
                for (int n = 1; n <= sheets.Count; n++)
                {
                    Excel.Worksheet ws = sheets.get_Item(n) as Excel.Worksheet;
                    DataTable dt = new DataTable(ws.Name);
                    dt.Columns.Add("SourceField", typeof(string));
                    dt.Columns.Add("HeadField", typeof(string));
                    dt.Columns.Add("TargetField", typeof(string));
                    dt.ExtendedProperties["TargetTable"] = ws.Name;
                    for (int ic = 1; ic <= ws.UsedRange.Columns.Count; ic++)
                    {
                        // Only row 1 is read here, as the header of each used column.
                        Excel.Range range = ws.get_Range(ws.Cells[1, ic], ws.Cells[1, ic]);
                        // SourceField stores the column label, which ExcelBind turns back into a
                        // column index with ExcelHelper.GetColumnIndex.
                        dt.LoadDataRow(new object[] { ExcelHelper.GetIndexChar(ic), range.Text.ToString(),"" }, false);
                    }
                    MyDts.Add(dt);
                }
            }
            catch (Exception ex)
            {
                // The error is shown on the UI thread. The finally block still builds tabs for
                // whatever sheets were read before the failure.
                this.BeginInvoke(new MethodInvoker(delegate { pnlBind.BringToFront(); MessageBox.Show(this, ex.Message); }));
            }
            finally
            {
                // These steps run on both success and failure, so the Excel instance started above
                // is always quit. InitializeTabPage then runs on the UI thread.
                _xlApp.Workbooks.Close();
                wb = null;
                CloseExcel(_xlApp);
                this.BeginInvoke(new MethodInvoker(InitializeTabPage));
            }
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="obj"></param>
        private void ExcelBind(object obj)
        {
            List<DataTable> _dt = obj as List<DataTable>;
            Excel.Application _xlApp = new Excel.Application();
            Excel.Workbook wb = null;
            try
            {
                wb = _xlApp.Workbooks.Add(btnFile.Text);
                Excel.Sheets sheets = wb.Worksheets;
                // Maps each sheet name to its worksheet so a mapping table can find its sheet by
                // TableName. A table whose sheet is gone makes the lookup throw, and the catch
                // below reports it.
                Dictionary<string, Excel.Worksheet> diExcel = new Dictionary<string, Excel.Worksheet>();
                for (int n = 1; n <= sheets.Count; n++)
                {
                    Excel.Worksheet ws = sheets.get_Item(n) as Excel.Worksheet;
                    diExcel[ws.Name] = ws;
                }
                foreach (DataTable dt in _dt)
                {
                    // Only mapped columns are read, and sheets with no mapped column produce no
                    // preview table.
                    DataRow[] drs = dt.Select("TargetField IS NOT NULL And TargetField<>''");
                    if (drs != null && drs.Length > 0)
                    {
                        Excel.Worksheet ws = diExcel[dt.TableName];
                        DataTable tmp = new DataTable(dt.TableName);
                        foreach (DataRow dr in drs)
                        {
                            // Each target field becomes a preview column. A target chosen twice on
                            // one sheet makes Columns.Add throw, which ends up in the catch.
                            tmp.Columns.Add(dr["TargetField"].ToString(), typeof(string));
                        }

                        // The preview covers rows 2 to 6 at most. For example, a used range of 3
                        // rows gives rows 2 and 3, and one of 40 rows gives rows 2 through 6.
                        int end = ws.UsedRange.Rows.Count > 6 ? 6 : ws.UsedRange.Rows.Count;
                        for (int n = 2; n <= end; n++)
                        {
                            DataRow dr = tmp.NewRow();
                            foreach (DataRow drr in drs)
                            {
                                int indAct = ExcelHelper.GetColumnIndex(drr["SourceField"].ToString());
                                Excel.Range range = ws.get_Range(ws.Cells[n, indAct], ws.Cells[n, indAct]);
                                dr[drr["TargetField"].ToString()] = range.Text.ToString();
                                range = null;
                            }
                            tmp.Rows.Add(dr);
                        }
                        _tempdts.Add(tmp);
                    }
                }
            }
            catch (Exception ex)
            {
                // BindingData still runs from the finally block and shows whichever preview tables
                // were finished.
                this.BeginInvoke(new MethodInvoker(delegate { MessageBox.Show(this, ex.Message); }));
            }
            finally
            {
                _xlApp.Workbooks.Close();
                wb = null;
                CloseExcel(_xlApp);
                this.BeginInvoke(new MethodInvoker(BindingData));
            }
        }
        #endregion

        #region -- 界面加载数据
        /// <summary>
        /// 生成tabcontrol包含页
        /// </summary>
        private void InitializeTabPage()
        {
            // Next, Save and the switch to the binding panel are set inside the loop. With an
            // empty MyDts none of them happens, and the wait panel stays in front.
            tabBind.Visible = true;
            foreach (DataTable dt in MyDts)
            {
                TabPage myTabPage = new TabPage();
                myTabPage.Text = string.Format("工作表[{0}]", dt.TableName);
                // Each grid gets the shared _resds choice tables and edits the sheet's DataTable
                // in place, so SaveResult sees those edits.
                CMExcelGrid excelGrid = new CMExcelGrid(_resds);
                excelGrid.PGM = "CMExcelGrid";
                excelGrid.Dock = DockStyle.Fill;
                myTabPage.Controls.Add(excelGrid);
                excelGrid.InitializeData(dt);
                tabBind.TabPages.Add(myTabPage);
                pnlBind.BringToFront();
                btnNext.Enabled = btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// 绑定对照后数据
        /// </summary>
        private void BindingData()
        {
            // Shows each preview table in a read-only grid on its own tab, then switches to the
            // view step.
            foreach (DataTable dt in _tempdts)
            {
                TabPage myTabPage = new TabPage();
                myTabPage.Text = string.Format("工作表[{0}]", dt.TableName);
                DataGridView dgv = new DataGridView();
                dgv.ReadOnly = true;
                dgv.DataSource = dt;
                dgv.Dock = DockStyle.Fill;
                myTabPage.Controls.Add(dgv);
                tabView.TabPages.Add(myTabPage);
            }
            pnlView.BringToFront();
            btnPreview.Enabled = btnSave.Enabled = true;
        }
        #endregion

        #region -- 对照文件
        /// <summary>
        /// 保存对照结果
        /// </summary>
        private void SaveResult()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataTable dt in _mydts)
            {
                // A sheet with no mapped column is left out entirely, so it will not come back
                // through LoadResult.
                if (dt.Select("TargetField IS NOT NULL And TargetField<>''").Length > 0)
                {
                    // The head part "Sheet=TargetTable" comes before the "|"; each mapped column
                    // follows as "Col=Field" ending in a newline.
                    sb.Append(dt.TableName).Append("=").Append(dt.ExtendedProperties["TargetTable"].ToString()).Append("|");
                    foreach (DataRow dr in dt.Select("TargetField IS NOT NULL And TargetField<>''"))
                    {
                        sb.Append(Convert.ToString(dr["SourceField"])).Append("=").Append(dr["TargetField"]).Append("\n");
                    }
                    sb.Append(";");
                }
            }
            Result=sb.ToString();
        }

        /// <summary>
        /// 读取对照结果
        /// </summary>
        private void LoadResult()
        {
            // Example: "S1=S1|A=CUS_NO\n;" splits on ';' into "S1=S1|A=CUS_NO\n" and an empty
            // item, which is skipped. The head is then "S1=S1", the tail "A=CUS_NO\n", and the
            // tail's lines give one row, A to CUS_NO.
            if (!string.IsNullOrEmpty(Result))
            {
                string[] outd = Result.Split(';');
                foreach (string item in outd)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        string head = item.Substring(0, item.IndexOf('|'));
                        // Replace removes every occurrence of head plus "|", not only the one at
                        // the start.
                        string tail = item.Replace(head+"|", "");
                        DataTable dt = new DataTable(head.Split('=')[0]);
                        dt.Columns.Add("SourceField", typeof(string));
                        dt.Columns.Add("TargetField", typeof(string));
                        dt.ExtendedProperties["TargetTable"] = head.Split('=')[1];
                        string[] ind = tail.Split('\n');
                        foreach (string x in ind)
                        {
                            if (!string.IsNullOrEmpty(x))
                            {
                                // Passing true accepts the row at once, so restored rows carry no
                                // pending change.
                                dt.LoadDataRow(new object[] { x.Split('=')[0], x.Split('=')[1] }, true);
                            }
                        }
                        MyDts.Add(dt);
                    }
                }
                // The restored mapping is shown straight away. Next stays off until a workbook is
                // read again, since ExcelBind needs the file's cells.
                InitializeTabPage();
                btnNext.Enabled = false;
            }
        }
        #endregion

        #region -- 功能函数
        /// <summary>
        /// 关闭excel
        /// </summary>
        /// <param name="_xlApp"></param>
        private void CloseExcel(Excel.Application _xlApp)
        {
            if (_xlApp != null)
            {
                int generation = 0;
                // UserControl is cleared before Quit, so the instance is treated as
                // program-started and can end once it is released.
                _xlApp.UserControl = false;
                _xlApp.Quit();
                // The generation is read while the reference is still held. GC.Collect(generation)
                // then collects that generation and all younger ones, so the COM wrapper can be
                // released.
                generation = System.GC.GetGeneration(_xlApp);
                _xlApp = null;
                System.GC.Collect(generation);
            }
        }

        /// <summary>
        /// 生成字段资源数据集
        /// </summary>
        /// <param name="_bilds"></param>
        /// <param name="diRes"></param>
        private void MakeResds(DataSet _bilds, Dictionary<string, string> diRes)
        {
            // The PMARK behavior, meaning the PRD_MARK breakdown and the DSC display text, applies
            // only when both helper checks pass.
            bool runByPMark = PMarkHelper.RunByPMark() && PMarkHelper.RunBySubsection();
            foreach (DataTable dt in _bilds.Tables)
            {
                if (runByPMark && dt.Columns.Contains("PRD_MARK"))
                {
                    PMarkHelper.BreakDownPrd_Mark(dt);
                }

                DataTable dit = new DataTable(dt.TableName);
                dit.Columns.Add("Value", typeof(string));
                dit.Columns.Add("Display", typeof(string));
                IList<string> hidColList = null;
                // Columns listed as hidden for a table get no choice row, so they cannot be picked
                // as targets.
                if (_diResHidCol.ContainsKey(dt.TableName)) hidColList = _diResHidCol[dt.TableName];
                // For example, if DiRes maps CUST to "Cust", column CUS_NO is shown using resource
                // key "Cust.CUS_NO". Without an entry, the column name itself is shown.
                string dicKey = diRes.ContainsKey(dt.TableName) ? diRes[dt.TableName] + "." : "";
                foreach (DataColumn dc in dt.Columns)
                {
                    string strDis = dc.ColumnName;
                    if (hidColList == null || !hidColList.Contains(strDis))
                    {
                        if (!string.IsNullOrEmpty(dicKey)) strDis = ResourceHelper.ResourceManager[dicKey + dc.ColumnName];
                        // Single quotes are doubled to keep the filter expression valid. A
                        // matching DSC replaces the display text only when runByPMark holds.
                        DataRow[] drRes = new DataAssistant().LocalDataAssistant("PMARK").Select("FLDNAME='" + dc.ColumnName.Replace("'", "''") + "'");
                        if (runByPMark && drRes != null && drRes.Length > 0)
                        {
                            strDis = drRes[0]["DSC"].ToString();
                        }
                        dit.LoadDataRow(new object[] { dc.ColumnName, strDis }, true);
                    }
                }
                // The empty Value/Display pair gives a choice that maps to no field. An empty
                // TargetField is skipped by both ExcelBind and SaveResult.
                dit.LoadDataRow(new object[] { "", "" }, true);
                // Merge adds the table to _resds, or combines it with an existing table of the
                // same name.
                _resds.Merge(dit);
            }
        }
        #endregion
    }
}
