/*
 * Exports rows of a data set to a file path the user enters, either as an Excel workbook or as
 * tab-separated text. In multi-table mode every table listed in a resource map becomes its own
 * sheet through Excel automation. Otherwise one named table is written in the order set by its
 * column styles, using Aspose, Excel automation or plain text. The submit handler picks the writer
 * from the mode flag, the radio buttons and the Aspose flag; all writers read the shared
 * mEditDataSet. The single-table writers turn codes into names through DataAssistant lookups and
 * apply decimal formats from company precision settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 无数据源转出grid内容样式
    /// </summary>
    public class CMExportGrid : CDSForm
    {
        /// <summary>
        /// Builds only the controls and sets no table name or column styles. Load then proposes
        /// Data.txt, and any single-table export fails inside the submit handler's catch.
        /// </summary>
        public CMExportGrid()
        {
            InitializeComponent();
        }
        /// <param name="reportData">数据内容</param>
        /// <param name="columnStylesInfo_Report">列样式</param>
        /// <param name="dataMember">加载数据对应的dataset内表的名称</param>
        public CMExportGrid(DataSet reportData, CColumnStyleInfoCollection columnStylesInfo_Report, string dataMember)
        {
            InitializeComponent();
            // The table named by dataMember is the one every single-table writer copies.
            // columnStylesInfo_Report decides which of its columns are written, in what order and
            // under which header. The multi-table flag stays false here.
            this.mEditDataSet = reportData;
            _dataMember = dataMember;
            _columnStylesInfo_Report = columnStylesInfo_Report;
        }
        /// <summary>
        /// Multi-table form. resList maps a table name to a pair: element 0 becomes the sheet name
        /// and title cell, and element 1 is the prefix for header resource keys. Tables without an
        /// entry are skipped. No column styles or data member are set, so this form works only
        /// through DoExport, and Load disables the text option.
        /// </summary>
        public CMExportGrid(bool mulTable, DataSet reportData, Dictionary<string, string[]> resList)
        {
            InitializeComponent();
            this.m_mulTable = mulTable;
            this.mEditDataSet = reportData;
            this._resList = resList;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器支持所需的方法

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMExportGrid));
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.gbFileName = new Priratec.Windows.Forms.CGroupBox();
            this.btnFile = new Priratec.Windows.Forms.CButtonXP();
            this.txtFileName = new Priratec.Windows.Forms.CTextBox();
            this.gbExportType = new Priratec.Windows.Forms.CGroupBox();
            this.rdoExcel = new Priratec.Windows.Forms.CRadioButton();
            this.rdoTxt = new CRadioButton();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.btnSubmit = new Priratec.Windows.Forms.CButtonXP();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.gbFileName.SuspendLayout();
            this.gbExportType.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.gbFileName);
            this.cPanel1.Controls.Add(this.gbExportType);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // gbFileName
            // 
            this.gbFileName.Controls.Add(this.btnFile);
            this.gbFileName.Controls.Add(this.txtFileName);
            resources.ApplyResources(this.gbFileName, "gbFileName");
            this.gbFileName.Name = "gbFileName";
            this.gbFileName.TabStop = false;
            // 
            // btnFile
            // 
            this.btnFile.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnFile.BtnStyle = Priratec.Windows.Forms.XPStyle.New;
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.UseVisualStyleBackColor = false;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.BorderColor = System.Drawing.Color.Empty;
            this.txtFileName.Enter2Tab = true;
            this.txtFileName.FormatNullText = true;
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            // 
            // gbExportType
            // 
            this.gbExportType.Controls.Add(this.rdoExcel);
            this.gbExportType.Controls.Add(this.rdoTxt);
            resources.ApplyResources(this.gbExportType, "gbExportType");
            this.gbExportType.Name = "gbExportType";
            this.gbExportType.TabStop = false;
            // 
            // rdoExcel
            // 
            this.rdoExcel.Checked = true;
            resources.ApplyResources(this.rdoExcel, "rdoExcel");
            this.rdoExcel.Name = "rdoExcel";
            this.rdoExcel.TabStop = true;
            this.rdoExcel.UseCompatibleTextRendering = true;
            this.rdoExcel.CheckedChanged += new System.EventHandler(this.rdoExcel_CheckedChanged);
            // 
            // rdoTxt
            // 
            resources.ApplyResources(this.rdoTxt, "rdoTxt");
            this.rdoTxt.Name = "rdoTxt";
            this.rdoTxt.UseCompatibleTextRendering = true;
            this.rdoTxt.CheckedChanged += new System.EventHandler(this.rdoTxt_CheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(189)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.btnSubmit.BtnStyle = Priratec.Windows.Forms.XPStyle.Accept;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // fileDialog
            // 
            this.fileDialog.CheckFileExists = false;
            resources.ApplyResources(this.fileDialog, "fileDialog");
            this.fileDialog.RestoreDirectory = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.btnClose);
            this.cPanel2.Controls.Add(this.btnSubmit);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            // 
            // CMExportGrid
            // 
            this.AcceptButton = this.btnSubmit;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.cPanel2);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMExportGrid";
            this.Load += new System.EventHandler(this.MonOutput_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mEditDataSet)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.gbFileName.ResumeLayout(false);
            this.gbFileName.PerformLayout();
            this.gbExportType.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Picks the writer. Multi-table mode always goes to DoExport. Otherwise GetContent first
        /// runs over the same table, then the text radio selects GetContentTotxt and the Excel
        /// radio selects Aspose or Interop by _aspose. _aspose is private and set only by its
        /// initializer to true, so the Excel radio reaches GetContentByAspose.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = txtFileName.Text;//保存文件位置
                if (m_mulTable)
                {
                    // DoExport throws on a save failure, so the catch below reports it and
                    // DialogResult is not set to OK.
                    DoExport(this.mEditDataSet, fileName);
                }
                else
                {
                    // GetContent throws when _dataMember names no table in mEditDataSet or the
                    // column styles are null. That stops the export before any file is written and
                    // lands in the catch below.
                    GetContent();
                    if (rdoTxt.Checked)
                    {
                        GetContentTotxt(this.mEditDataSet, fileName);
                    }
                    else if (rdoExcel.Checked)
                    {
                        if (_aspose)
                        {
                            GetContentByAspose(this.mEditDataSet, fileName);
                        }
                        else
                        {
                            GetContent1(this.mEditDataSet, fileName);
                        }
                    }
                }

                // Setting DialogResult on a modal form closes it, so this runs only after the
                // writer returned. Any exception skips it and leaves the dialog open for another
                // try.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // When NotOpenAfterSaved is set, the Aspose and Interop single-table writers do
                // not open the file, so this message is the only sign of success. DoExport and the
                // text writer open the file whatever the flag says.
                if (this.NotOpenAfterSaved)
                {
                    CMessageBox.Show("转出成功");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookups, date conversion, file access or Excel automation all
                // end here, and only ex.Message is shown.
                CMessageBox.Show("转出失败:\r\n" + ex.Message);
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose also carries DialogResult Cancel and is the form's CancelButton, so a modal
            // caller sees Cancel after this Close.
            this.Close();
        }

        private void MonOutput_Load(object sender, EventArgs e)
        {
              // The default folder is the desktop, replaced by SavePath only when SavePath is
              // neither null nor empty. The folder is joined to the file name with a backslash as
              // is, so SavePath D:\out\ gives D:\out\\Data.xls.
              string path= Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
              if (this.m_SavePath != null && this.m_SavePath != "")
              {
                  path = m_SavePath;
              }
            // File name rules: a known table gives its TableName plus .xls, multi-table mode gives
            // Data.xls, and anything else keeps Data.txt even though the Excel radio starts
            // checked. For table UP_DEF on the desktop, the box shows the desktop path followed by
            // \UP_DEF.xls.
            string fileName = "Data.txt";
            if (mEditDataSet != null && !String.IsNullOrEmpty(_dataMember) && mEditDataSet.Tables.Contains(_dataMember))
            {
                fileName = mEditDataSet.Tables[_dataMember].TableName + ".xls";
            }
            else if (m_mulTable)
            {
                fileName = "Data.xls";
            }
            txtFileName.Text = path + "\\" + fileName;
            // Text output needs column styles, which the multi-table constructor never sets, so
            // the text option is switched off in that mode.
            if (m_mulTable)
            {
                rdoTxt.Enabled = false;
            }
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            // The dialog has CheckFileExists off, so a new file name can be chosen.
            // RestoreDirectory puts the working directory back after the dialog closes.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = fileDialog.FileName;
            }
        }
        /// <summary>
        /// 获取数据内容
        /// </summary>
        private string GetContent()
        {
            // Produces the table as text. The first line holds GetColumnHeaderText values joined
            // by tabs. Each row then starts with CRLF and carries one field per column style, in
            // style order. Two styles over one row give H1, tab, H2, CRLF, v1, tab, v2, with no
            // trailing newline.
            CColumnStyleInfoCollection columnStylesInfo_Report = null;
            DataTable ReportData = null;
            // The indexer yields null for an unknown table name, so Copy throws there. Working on
            // a copy leaves the grid's table as it is, and the copy is disposed at the end.
            ReportData = mEditDataSet.Tables[_dataMember].Copy();
            columnStylesInfo_Report = _columnStylesInfo_Report;
            StringBuilder builder = new StringBuilder();

            if (ReportData != null)
            {
                // bFirst puts a tab before every field except the first of each line, so no line
                // ends with a separator.
                bool bFirst = true;
                for (int j = 0; j < columnStylesInfo_Report.Count; j++)
                {
                    CColumnStyleInfo item = columnStylesInfo_Report[j];
                    if (!bFirst)
                        builder.Append("\t");
                    else
                        bFirst = false;
                    builder.Append(CDataGrid.GetColumnHeaderText(item));
                }
                // Select with no filter returns the current rows in table order and leaves out
                // deleted rows, so deleted rows are never read.
                DataRow[] rows = ReportData.Select();

                foreach (DataRow row in rows)
                {
                    bFirst = true;
                    builder.Append("\r\n");
                    for (int j = 0; j < columnStylesInfo_Report.Count; j++)
                    {
                        CColumnStyleInfo item = columnStylesInfo_Report[j];
                        if (!bFirst)
                            builder.Append("\t");
                        else
                            bFirst = false;
                        // Only text columns (style type DTText, which the grid gives every column
                        // that is not a number) enter the table-specific conversions below. Number
                        // columns fall to the last else and are written with ToString.
                        if (item.DataType == EDataType.DTText)
                        {
                            // RG_ROLE rows already hold names next to their codes, so each code
                            // column is replaced by the matching *_NAME column of the same row.
                            // Those companion columns must exist, or the row indexer throws
                            // ArgumentException.
                            if (this._dataMember == "RG_ROLE")
                            {
                                switch (item.ColumnName)
                                {
                                    case "RG_IDX":
                                        builder.Append(row["RG_IDX_NAME"].ToString());
                                        break;
                                    case "CUS_NO":
                                        builder.Append(row["CUS_NAME"].ToString());
                                        break;
                                    case "AREA_NO":
                                        builder.Append(row["AREA_NAME"].ToString());
                                        break;
                                    case "PRD_NO":
                                        builder.Append(row["PRD_NAME"].ToString());
                                        break;
                                    case "IDX_NO":
                                        builder.Append(row["IDX_NAME"].ToString());
                                        break;
                                    case "RG_RANGE":
                                        // Trimmed codes 1 to 4 become the day, month, quarter and
                                        // year labels. Any other value, including empty, appends
                                        // nothing, so the field stays blank between its tabs.
                                        switch (row["RG_RANGE"].ToString().Trim())
                                        {
                                            case "1":
                                                builder.Append("日返");
                                                break;
                                            case "2":
                                                builder.Append("月返");
                                                break;
                                            case "3":
                                                builder.Append("季返");
                                                break;
                                            case "4":
                                                builder.Append("年返");
                                                break;
                                        }
                                        break;
                                    default:
                                        builder.Append(row[item.ColumnName].ToString());
                                        break;
                                }
                            }
                            else if (this._dataMember == "UP_DEF" || this._dataMember == "UP_DEF1" || this._dataMember == "CST_STD" || this._dataMember == "UP_DEF_O" || this._dataMember == "UP_DEF_I")
                            {
                                // isChain records whether a lookup or conversion already appended
                                // text. If no case appended, the raw value is appended at the end,
                                // so a failed lookup falls back to the code itself. It must stay
                                // false until a case succeeds, or the field would be missing or
                                // written twice.
                                bool isChain = false;
                                DataRow dr = null;
                                switch (item.ColumnName)
                                {
                                    case "BIL_TYPE":
                                        DataAssistant dataAssistant = new DataAssistant();
                                        // UPType 1 searches BIL_SPC with the first key pair and
                                        // any other value uses the second. A match's NAME replaces
                                        // the code, and no match leaves the raw code.
                                        if (m_UPType == 1)
                                        {
                                            dr = dataAssistant.LocalDataAssistant("BIL_SPC").Find("SA", "OB", row[item.ColumnName].ToString());
                                        }
                                        else
                                        {
                                            dr = dataAssistant.LocalDataAssistant("BIL_SPC").Find("PC", "IB", row[item.ColumnName].ToString());
                                        }
                                        if (dr != null)
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_NO":
                                        dr = new DataAssistant().LocalDataAssistant("CUST").Find(row[item.ColumnName].ToString());
                                        // Customer, area, product and INDX lookups check that the
                                        // found row has a NAME column before reading it. CURID,
                                        // BIL_SPC and PSWD matches are read without that check.
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUR_ID":
                                        dr = new DataAssistant().LocalDataAssistant("CURID").Find(row[item.ColumnName].ToString());
                                        if (dr != null)
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_ARE":
                                        dr = new DataAssistant().LocalDataAssistant("AREA").Find(row[item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "PRD_NO":
                                        // For CST_STD the product code is not replaced, so isChain
                                        // stays false and the raw code is written.
                                        if (this._dataMember != "CST_STD")
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("PRDT").Find(row[item.ColumnName]);
                                            if (dr != null && dr.Table.Columns.Contains("NAME"))
                                            {
                                                builder.Append(dr["NAME"].ToString());
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "UNIT":
                                        // The unit column stores 1, 2 or 3 and is resolved against
                                        // the row's own product: 1 gives UT, 2 gives PK2_UT and 3
                                        // gives PK3_UT. For UNIT 2 and a product whose PK2_UT is
                                        // BOX, BOX is written. Any other code, or a product row
                                        // lacking one of the three unit columns, keeps the raw
                                        // value.
                                        dr = new DataAssistant().LocalDataAssistant("PRDT").Find(row["PRD_NO"]);
                                        if (dr != null && dr.Table.Columns.Contains("UT") && dr.Table.Columns.Contains("PK2_UT") && dr.Table.Columns.Contains("PK3_UT"))
                                        {
                                            if (row[item.ColumnName].ToString() == "1")
                                            {
                                                builder.Append(dr["UT"].ToString());
                                                isChain = true;
                                            }
                                            else if (row[item.ColumnName].ToString() == "2")
                                            {
                                                builder.Append(dr["PK2_UT"].ToString());
                                                isChain = true;
                                            }
                                            else if (row[item.ColumnName].ToString() == "3")
                                            {
                                                builder.Append(dr["PK3_UT"].ToString());
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "KND":
                                        dr = new DataAssistant().LocalDataAssistant("INDX").Find(row[item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_MAN":
                                    case "USR":
                                        // User columns are looked up by user code together with
                                        // the current company number, so the same code under
                                        // another company does not match.
                                        dr = new DataAssistant().LocalDataAssistant("PSWD").Find(row[item.ColumnName], Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO);
                                        if (dr != null)
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "S_DD":
                                    case "F_DD":
                                    case "E_DD":
                                    case "IJ_DD":
                                        // Non-empty date values are written as yyyy-MM-dd.
                                        // Convert.ToDateTime throws FormatException on text that
                                        // is not a date, which aborts the whole export. Empty or
                                        // DBNull values skip conversion and fall back to the empty
                                        // raw value.
                                        if (!string.IsNullOrEmpty(row[item.ColumnName].ToString()))
                                        {
                                            builder.Append(Convert.ToDateTime(row[item.ColumnName]).ToString("yyyy-MM-dd"));
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        // Every other column is offered to GetPmarkDsc as a
                                        // possible mark field. This reads row PRD_NO, so these
                                        // tables must have a PRD_NO column even when the current
                                        // column is unrelated to products.
                                        string markDsc = GetPmarkDsc(item.ColumnName, row[item.ColumnName].ToString(), row["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            builder.Append(markDsc);
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    builder.Append(row[item.ColumnName].ToString());
                                }
                            }
                            else if (this._dataMember == "UPPOS_DEF")
                            {
                                // UPPOS_DEF uses a shorter set: product names, three date columns
                                // and mark descriptions, with the same raw-value fallback through
                                // isChain.
                                bool isChain = false;
                                switch (item.ColumnName)
                                {
                                    case "PRD_NO":
                                        DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(row[item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            builder.Append(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "START_DD":
                                    case "END_DD":
                                        if (!string.IsNullOrEmpty(row[item.ColumnName].ToString()))
                                        {
                                            builder.Append(Convert.ToDateTime(row[item.ColumnName]).ToString("yyyy-MM-dd"));
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        string markDsc = GetPmarkDsc(item.ColumnName, row[item.ColumnName].ToString(), row["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            builder.Append(markDsc);
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    builder.Append(row[item.ColumnName].ToString());
                                }
                            }
                            else
                            {
                                builder.Append(row[item.ColumnName].ToString());
                            }
                        }
                        else
                        {
                            builder.Append(row[item.ColumnName].ToString());
                        }
                    }
                }
                ReportData.Dispose();
            }
            return builder.ToString();
        }

        /// <summary>
        /// 生成文本文件
        /// </summary>
        private void BuildTxtFile(string fileName, string content)
        {
            // FileMode.Create overwrites an existing file. UTF8Encoding.GetBytes emits no
            // byte-order mark, so the file starts directly with the text. The using block closes
            // the stream even if Write throws.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                byte[] data = (new System.Text.UTF8Encoding()).GetBytes(content);
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
        }
        /// <summary>
        /// 生成excel文件
        /// </summary>
        private void BuildExeclFile(string fileName, string content)
        {
            // Hands the text to Excel through the clipboard: pasting tab-separated, CRLF-split
            // text at A1 spreads it into columns and rows. This replaces whatever the user had on
            // the clipboard.
            Clipboard.SetDataObject(content);
            object missing = System.Reflection.Missing.Value;
            Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Workbooks workbooks = excel.Workbooks;
            _Workbook work = workbooks.Add(missing);
            Sheets sheets = work.Worksheets;
            _Worksheet sheet = (_Worksheet)sheets.get_Item(1);//取得sheet1
            Range range = sheet.get_Range("A1", missing);
            sheet.Paste(range, false);//粘帖到A1

            // SaveAs writes the workbook to fileName, Close(false) discards any later changes, and
            // Quit ends the automation instance that ApplicationClass started.
            work.SaveAs(fileName, missing, missing, missing, missing, missing, XlSaveAsAccessMode.xlNoChange, missing, missing, missing, missing, missing);
            work.Close(false, missing, missing);
            excel.Quit();
        }

        /// <summary>
        /// 根据标记定义，获取标记说明
        /// </summary>
        /// <param name="_markField">标记字段，如CSTM_MARK1</param>
        /// <param name="_markValue">标记字段的值，如M1</param>
        /// <param name="prdNo">货品代号</param>
        private string GetPmarkDsc(string _markField, string _markValue, string prdNo)
        {
            // Returns an empty string unless RunByPMark is true. Otherwise it walks all PMARK rows
            // ordered by ITM; for each row whose FLDNAME equals the field name ignoring case, it
            // maps TYPE 0, 1 or 2 to a description kind (anything else stays None) and asks
            // PMarkHelper for the text. If several rows match, the last in ITM order wins. An
            // empty result tells callers to write the raw value.
            string markDsc = "";
            if (PMarkHelper.RunByPMark())//如果公司要求运作标记
            {
                DataRow[] rows = new DataAssistant().LocalDataAssistant("PMARK").Select("", "ITM");
                for (int i = 0; i < rows.Length; i++)
                {
                    if (string.Compare(rows[i]["FLDNAME"].ToString(), _markField, true) == 0)
                    {
                        PMarkHelper.EMarkType type = PMarkHelper.EMarkType.None;
                        switch (rows[i]["TYPE"].ToString())
                        {
                            case "0":
                                type = PMarkHelper.EMarkType.PMark_Dsc;
                                break;
                            case "1":
                                type = PMarkHelper.EMarkType.PMark_Dsc1;
                                break;
                            case "2":
                                type = PMarkHelper.EMarkType.PMark_Dsc2;
                                break;
                        }
                        markDsc = PMarkHelper.GetPMarkDsc(prdNo, _markField, _markValue, type);
                    }
                }
            }
            return markDsc;
        }

        private void rdoExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoExcel.Checked)
            {
                // ChangeExtension swaps only the last extension, so D:\out\UP_DEF.txt becomes
                // D:\out\UP_DEF.xls, and a name with no extension gains one. The handler is
                // attached after Checked is set in InitializeComponent, so it does not run during
                // construction.
                txtFileName.Text = System.IO.Path.ChangeExtension(txtFileName.Text, ".xls");
            }
        }

        private void rdoTxt_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoTxt.Checked)
            {
                // Mirrors the Excel handler. The checked radio's extension is applied to the file
                // name, so switching back and forth only toggles the suffix.
                txtFileName.Text = System.IO.Path.ChangeExtension(txtFileName.Text, ".txt");
            }
        }

        /// <summary>
        /// 导出数据集内的表格至excel，每张表一个sheet。
        /// </summary>
        private void DoExport(DataSet ds, string saveFileName)
        {
            // openF turns true only after SaveCopyAs succeeds, and it decides whether the file is
            // opened after Excel quits.
            bool openF = false;

            // A null set returns before Excel is started, so nothing is created or written.
            if (ds == null)
            {
                return;
            }
            Worksheet lastSheet = null;
            // new Application() starts an Excel automation instance. If Excel cannot be created,
            // the constructor throws a COMException, which reaches the submit handler's catch.
            Application excel = new Application();
            if (excel == null)
            {
                CMessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel");
                return;
            }
            Workbooks workbooks = excel.Workbooks;
            // The xlWBATWorksheet template makes a workbook with one sheet. The first exported
            // sheet is inserted before it and each later one after the previous, so exported
            // sheets follow table order and the template's own sheet stays last.
            Workbook wk = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable _table = ds.Tables[i];

                // Only tables named in _resList are exported. A set with none of them yields a
                // workbook holding only the template sheet.
                if (_resList.ContainsKey(_table.TableName))
                {
                    if (lastSheet == null)
                    {
                        lastSheet = (Worksheet)wk.Worksheets.Add(System.Type.Missing, System.Type.Missing, 1);
                    }
                    else
                    {
                        lastSheet = (Worksheet)wk.Worksheets.Add(System.Type.Missing, lastSheet, 1, System.Type.Missing);

                    }
                    _Worksheet sheet = lastSheet;
                    int rows = _table.Rows.Count;
                    // Element 0 of the pair names the sheet and fills A1. Excel rejects a sheet
                    // name that repeats another or exceeds 31 characters, and that throws out of
                    // this method.
                    sheet.Name = _resList[_table.TableName][0];//取得sheet名字为单据标题
                    sheet.Cells[1, 1] = _resList[_table.TableName][0];//将Excel的第一行赋值为sheet名称
                    Range range;
                    for (int c = 0; c < _table.Columns.Count; c++)
                    {
                        // Row 2 holds headers fetched from ResourceHelper under element 1, a dot
                        // and the column name; for prefix F and column CUS_NO the key is F.CUS_NO.
                        // Interop cells are 1-based, so table column c is sheet column c + 1.
                        sheet.Cells[2, c + 1] = Priratec.Global.ResourceHelper.ResourceManager[_resList[_table.TableName][1] + "." + _table.Columns[c].ColumnName];//根据资源获取表头
                        //设置格式
                        range = (Range)sheet.Cells[2, c + 1];
                        range.Interior.ColorIndex = 15;//背景色
                        range.Font.Bold = true;//粗字体
                        // Code columns get text format on data rows 3 to Rows.Count + 2 before
                        // values are written, so Excel keeps a code such as 0012 as typed instead
                        // of turning it into a number. The test is a substring search in the comma
                        // list, so a column named CUS or NO also matches.
                        string strFormat = "CUS_NO,PRD_NO,CUR_ID,CUS_ARE";
                        if (strFormat.IndexOf(_table.Columns[c].ColumnName) > -1)
                        {
                            range = sheet.get_Range(sheet.Cells[3, c + 1], sheet.Cells[_table.Rows.Count + 2, c + 1]);
                            range.NumberFormat = "@";//文本格式
                            range.NumberFormatLocal = "@";
                        }
                    }
                    for (int r = 0; r < rows; r++)
                    {
                        for (int c = 0; c < _table.Columns.Count; c++)
                        {
                            // Values start at row 3, under the title and header rows. Each
                            // assignment is a separate automation call per cell.
                            sheet.Cells[r + 3, c + 1] = _table.Rows[r][c];//写入数据
                        }
                    }
                    //加框框
                    range = sheet.get_Range(sheet.Cells[2, 1], sheet.Cells[_table.Rows.Count + 2, _table.Columns.Count]);
                    // The outline covers the header row through the last data row across all
                    // columns. For 5 rows and 3 columns it runs from Cells[2,1] to Cells[7,3],
                    // that is A2:C7.
                    range.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, null);
                }
            }

            if (!string.IsNullOrEmpty(saveFileName))
            {
                try
                {
                    // Marking the workbook saved keeps Quit from raising a save prompt for the
                    // in-memory workbook. SaveCopyAs then writes the file without renaming the
                    // workbook itself.
                    wk.Saved = true;
                    wk.SaveCopyAs(saveFileName);
                    openF = true;
                }
                catch (Exception e)
                {
                    openF = false;
                    // Save errors, such as the target file being open elsewhere, close Excel and
                    // are thrown to the caller, so nothing is opened.
                    excel.Quit();
                    throw new Exception("导出文件时出错,文件可能正被打开！\n" + e.Message, e);
                }
            }
            else
            {
                openF = false;
            }
            //关闭Excel
            excel.Quit();
            // The forced collection after Quit lets the runtime release COM wrappers for the Excel
            // objects that are no longer referenced.
            GC.Collect();
            // The saved file is opened with its associated program whatever NotOpenAfterSaved
            // says, and only when it exists on disk.
            if (openF && System.IO.File.Exists(saveFileName))
            {
                System.Diagnostics.Process.Start(saveFileName);
            }

        }

        /// <summary>
        /// Builds an Excel number format with num decimal places. 0 gives 0 and 1 gives 0.0. For 3
        /// the string goes from empty to 0.0, then 0.00, then 0.000: the first pass adds the point
        /// and one zero, and each later pass adds one zero. A negative num skips the loop and
        /// returns an empty string.
        /// </summary>
        private string GetDecmailRange(int num)
        {
            string strReturn = num == 0 ? "0" : "";
            for (int i = 0; i < num; i++)
            {
                if (string.IsNullOrEmpty(strReturn))
                {
                    strReturn = "0.0";
                    continue;
                }
                strReturn += "0";
            }
            return strReturn;
        }



        /// <summary>
        /// 生成excel文件
        /// </summary>
        private void GetContentByAspose(DataSet ds, string saveFileName)
        {
            // Aspose counterpart of GetContent1. Cells are addressed 0-based, the header sits in
            // row 0 in bold on a solid silver fill, and data runs from row 1. Each format is
            // registered once as a workbook style and shared by every cell that uses it.
            bool openF = false;
            CColumnStyleInfoCollection columnStylesInfo_Report = null;
            // ds.Tables[0] must exist, or this line throws IndexOutOfRangeException. The rows
            // written come from the copy of the _dataMember table on the next line, which is
            // disposed after the loop.
            DataTable ReportData = ds.Tables[0];
            ReportData = mEditDataSet.Tables[_dataMember].Copy();
            columnStylesInfo_Report = _columnStylesInfo_Report;

            Aspose.Cells.Workbook wk = new Aspose.Cells.Workbook();

            Aspose.Cells.Worksheet sheet = wk.Worksheets[0];
            Aspose.Cells.Cells sheetCells = sheet.Cells;
            if (ReportData != null)
            {
                // Styles.Add returns the index of a new style, and the indexer hands that style
                // back for configuring.
                Aspose.Cells.Style headStyle = wk.Styles[wk.Styles.Add()];
                headStyle.Font.IsBold = true;//粗字体
                headStyle.Pattern = Aspose.Cells.BackgroundType.Solid;//背景色
                headStyle.ForegroundColor = System.Drawing.Color.Silver;
                Aspose.Cells.Style strStyle = wk.Styles[wk.Styles.Add()];
                strStyle.Number = 49;
                // The decimal styles take their places from company precision. decmailAmt uses
                // POI_QTY and serves QTY columns, decmailQty uses POI_UPR and serves UP columns,
                // and decmailUp and decmailAmtn both use POI_AMT and serve AMT and AMTN columns.
                // With POI_QTY 2 the QTY format is 0.00.
                Aspose.Cells.Style decmailAmt = wk.Styles[wk.Styles.Add()];
                decmailAmt.Custom = GetDecmailRange(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                Aspose.Cells.Style decmailQty = wk.Styles[wk.Styles.Add()];
                decmailQty.Custom = GetDecmailRange(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR);
                Aspose.Cells.Style decmailUp = wk.Styles[wk.Styles.Add()];
                decmailUp.Custom = GetDecmailRange(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                Aspose.Cells.Style decmailAmtn = wk.Styles[wk.Styles.Add()];
                decmailAmtn.Custom = GetDecmailRange(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);

                for (int c = 0; c < columnStylesInfo_Report.Count; c++)
                {
                    CColumnStyleInfo item = columnStylesInfo_Report[c];
                    // Headers come from CDataGrid.GetColumnHeaderText for each style, so the
                    // sheet's column order follows the styles, not the table.
                    sheet.Cells[0, c].PutValue(CDataGrid.GetColumnHeaderText(item));//写入表头
                    sheet.Cells[0, c].SetStyle(headStyle);
                }
                DataRow[] rows = ReportData.Select();
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < columnStylesInfo_Report.Count; c++)
                    {
                        CColumnStyleInfo item = columnStylesInfo_Report[c];
                        // As in GetContent, only text-typed styles enter the per-table branches.
                        // The final else handles number columns by their name prefix.
                        if (item.DataType == EDataType.DTText)
                        {
                            if (this._dataMember == "RG_ROLE")
                            {
                                switch (item.ColumnName)
                                {
                                    case "RG_IDX":
                                        sheet.Cells[r + 1, c].PutValue(rows[r]["RG_IDX_NAME"].ToString());
                                        break;
                                    case "CUS_NO":
                                        sheet.Cells[r + 1, c].PutValue(rows[r]["CUS_NAME"].ToString());
                                        break;
                                    case "AREA_NO":
                                        sheet.Cells[r + 1, c].PutValue(rows[r]["AREA_NAME"].ToString());
                                        break;
                                    case "PRD_NO":
                                        sheet.Cells[r + 1, c].PutValue(rows[r]["PRD_NAME"].ToString());
                                        break;
                                    case "IDX_NO":
                                        sheet.Cells[r + 1, c].PutValue(rows[r]["IDX_NAME"].ToString());
                                        break;
                                    case "RG_RANGE":
                                        switch (rows[r]["RG_RANGE"].ToString().Trim())
                                        {
                                            case "1":
                                                sheet.Cells[r + 1, c].PutValue("日返");
                                                break;
                                            case "2":
                                                sheet.Cells[r + 1, c].PutValue("月返");
                                                break;
                                            case "3":
                                                sheet.Cells[r + 1, c].PutValue("季返");
                                                break;
                                            case "4":
                                                sheet.Cells[r + 1, c].PutValue("年返");
                                                break;
                                        }
                                        break;
                                    default:
                                        sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                                        break;
                                }
                            }
                            else if (this._dataMember == "UP_DEF" || this._dataMember == "UP_DEF1" || this._dataMember == "CST_STD" || this._dataMember == "UP_DEF_O" || this._dataMember == "UP_DEF_I")
                            {
                                // Same lookups as GetContent. When nothing resolves, fields that
                                // IsStrField treats as text get strStyle before the raw value is
                                // put.
                                bool isChain = false;
                                DataRow dr = null;
                                switch (item.ColumnName)
                                {
                                    case "BIL_TYPE":
                                        if (m_UPType == 1)
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("BIL_SPC").Find("SA", "OB", rows[r][item.ColumnName].ToString());
                                        }
                                        else
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("BIL_SPC").Find("PC", "IB", rows[r][item.ColumnName].ToString());
                                        }
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_NO":
                                        dr = new DataAssistant().LocalDataAssistant("CUST").Find(rows[r][item.ColumnName].ToString());
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUR_ID":
                                        dr = new DataAssistant().LocalDataAssistant("CURID").Find(rows[r][item.ColumnName].ToString());
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_ARE":
                                        dr = new DataAssistant().LocalDataAssistant("AREA").Find(rows[r][item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "PRD_NO":
                                        if (this._dataMember != "CST_STD")
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r][item.ColumnName]);
                                            if (dr != null && dr.Table.Columns.Contains("NAME"))
                                            {
                                                sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "PRD_NO_NO":
                                        if (this._dataMember != "CST_STD")
                                        {
                                            sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                                        }
                                        break;
                                    case "UNIT":
                                        dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r]["PRD_NO"]);
                                        if (dr != null && dr.Table.Columns.Contains("UT") && dr.Table.Columns.Contains("PK2_UT") && dr.Table.Columns.Contains("PK3_UT"))
                                        {
                                            if (rows[r][item.ColumnName].ToString() == "1")
                                            {
                                                sheet.Cells[r + 1, c].PutValue(dr["UT"].ToString());
                                                isChain = true;
                                            }
                                            else if (rows[r][item.ColumnName].ToString() == "2")
                                            {
                                                sheet.Cells[r + 1, c].PutValue(dr["PK2_UT"].ToString());
                                                isChain = true;
                                            }
                                            else if (rows[r][item.ColumnName].ToString() == "3")
                                            {
                                                sheet.Cells[r + 1, c].PutValue(dr["PK3_UT"].ToString());
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "KND":
                                        dr = new DataAssistant().LocalDataAssistant("INDX").Find(rows[r][item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_MAN":
                                    case "USR":
                                        dr = new DataAssistant().LocalDataAssistant("PSWD").Find(rows[r][item.ColumnName], Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO);
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "S_DD":
                                    case "F_DD":
                                    case "E_DD":
                                    case "IJ_DD":
                                        if (!string.IsNullOrEmpty(rows[r][item.ColumnName].ToString()))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(Convert.ToDateTime(rows[r][item.ColumnName]).ToString("yyyy-MM-dd"));
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        string markDsc = GetPmarkDsc(item.ColumnName, rows[r][item.ColumnName].ToString(), rows[r]["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(markDsc);
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    if (IsStrField(item.ColumnName))
                                    {
                                        sheet.Cells[r + 1, c].SetStyle(strStyle);
                                    }
                                    sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                                }
                            }
                            else if (this._dataMember == "UPPOS_DEF")
                            {
                                bool isChain = false;
                                switch (item.ColumnName)
                                {
                                    case "PRD_NO":
                                        DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r][item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            // In UPPOS_DEF a resolved product name gets strStyle,
                                            // so a name made only of digits stays text.
                                            sheet.Cells[r + 1, c].SetStyle(strStyle);
                                            sheet.Cells[r + 1, c].PutValue(dr["NAME"].ToString());
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "START_DD":
                                    case "END_DD":
                                        if (!string.IsNullOrEmpty(rows[r][item.ColumnName].ToString()))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(Convert.ToDateTime(rows[r][item.ColumnName]).ToString("yyyy-MM-dd"));
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        string markDsc = GetPmarkDsc(item.ColumnName, rows[r][item.ColumnName].ToString(), rows[r]["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            sheet.Cells[r + 1, c].PutValue(markDsc);
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    if (IsStrField(item.ColumnName))
                                    {
                                        sheet.Cells[r + 1, c].SetStyle(strStyle);
                                    }
                                    sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                                }
                            }
                            else if (this._dataMember == "BAR_ERROR")
                            {
                                switch (item.ColumnName)
                                {
                                    case "PRD_NO":
                                        // For BAR_ERROR, reaching the PRD_NO column styles the
                                        // whole sheet row r + 1 with strStyle, because CreateRange
                                        // with isVertical false counts rows. Every column, PRD_NO
                                        // included, is then put as its raw string.
                                        Aspose.Cells.Range range = sheetCells.CreateRange(r + 1, 1, false);
                                        range.SetStyle(strStyle);
                                        break;
                                }
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                            }
                            else
                            {
                                // Remaining tables write the raw string first, then give fields
                                // that IsStrField treats as text the strStyle style.
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString());
                                if (IsStrField(item.ColumnName))
                                {
                                    sheet.Cells[r + 1, c].SetStyle(strStyle);
                                }
                            }
                        }
                        else
                        {
                            // Number columns are matched by name prefix. AMTN is tested before
                            // AMT because every AMTN name also starts with AMT and would otherwise
                            // take the AMT style. PutValue with true asks Aspose to convert the
                            // string to a number or date when it parses, so the decimal style
                            // applies to a value rather than to text. For example, QTY1 holding
                            // 3.5 with POI_QTY 2 shows 3.50.
                            if (item.ColumnName.StartsWith("QTY")) //设置格式
                            {
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString(), true);
                                sheet.Cells[r + 1, c].SetStyle(decmailAmt);
                            }
                            else if (item.ColumnName.StartsWith("UP")) //设置格式
                            {
                                sheet.Cells[r + 1, c].SetStyle(decmailQty);
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString(), true);
                            }
                            else if (item.ColumnName.StartsWith("AMTN")) //设置格式
                            {
                                sheet.Cells[r + 1, c].SetStyle(decmailAmtn);
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString(), true);
                            }
                            else if (item.ColumnName.StartsWith("AMT")) //设置格式
                            {
                                sheet.Cells[r + 1, c].SetStyle(decmailUp);
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString(), true);
                            }
                            else
                            {
                                // Other number columns are converted the same way but keep the
                                // default style.
                                sheet.Cells[r + 1, c].PutValue(rows[r][item.ColumnName].ToString(), true);
                            }
                        }
                    }
                }
                ReportData.Dispose();
                // The workbook is saved in Xlsx format to the chosen path. A failure here throws
                // to the submit handler, so the file is not opened.
                wk.Save(saveFileName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));

                openF = true;
                // The file is opened only when NotOpenAfterSaved is false and the saved file
                // exists.
                if (!NotOpenAfterSaved)
                {
                    if (openF && System.IO.File.Exists(saveFileName))
                    {
                        System.Diagnostics.Process.Start(saveFileName);
                    }
                }
            }
           
        }
        /// <summary>
        /// 生成excel文件
        /// </summary>
        private void GetContent1(DataSet ds, string saveFileName)
        {
            // Excel-automation version of the single-table export. Cells are 1-based, the header
            // is in row 1 and data starts at row 2, and formats are set through NumberFormat
            // before values go in. Its UP_DEF group covers only UP_DEF, UP_DEF1 and CST_STD;
            // UP_DEF_O and UP_DEF_I fall to the generic text branch here.
            bool openF = false;
            CColumnStyleInfoCollection columnStylesInfo_Report = null;
            DataTable ReportData = ds.Tables[0];
            ReportData = mEditDataSet.Tables[_dataMember].Copy();
            columnStylesInfo_Report = _columnStylesInfo_Report;

            Microsoft.Office.Interop.Excel.Worksheet lastSheet = null;
            Application excel = new Application();
            if (excel == null)
            {
                CMessageBox.Show("无法创建Excel对象，可能您的机子未安装Excel");
                return;
            }
            Workbooks workbooks = excel.Workbooks;
            Workbook wk = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
            // The data sheet is added before the template's single sheet, so it becomes the first
            // sheet and the template sheet stays after it.
            lastSheet = (Worksheet)wk.Worksheets.Add(System.Type.Missing, System.Type.Missing, 1);
            _Worksheet sheet = lastSheet;

            if (ReportData != null)
            {
                Range range;
                for (int c = 0; c < columnStylesInfo_Report.Count; c++)
                {
                    CColumnStyleInfo item = columnStylesInfo_Report[c];
                    // Header text, fill and bold font are set cell by cell in row 1, in style
                    // order.
                    sheet.Cells[1, c + 1] = CDataGrid.GetColumnHeaderText(item);//写入表头
                    //设置格式
                    range = (Range)sheet.Cells[1, c + 1];
                    range.Interior.ColorIndex = 15;//背景色
                    range.Font.Bold = true;//粗字体
                }
                DataRow[] rows = ReportData.Select();
                for (int r = 0; r < rows.Length; r++)
                {
                    for (int c = 0; c < columnStylesInfo_Report.Count; c++)
                    {
                        CColumnStyleInfo item = columnStylesInfo_Report[c];
                        if (item.DataType == EDataType.DTText)
                        {
                            if (this._dataMember == "RG_ROLE")
                            {
                                switch (item.ColumnName)
                                {
                                    case "RG_IDX":
                                        sheet.Cells[r + 2, c + 1] = rows[r]["RG_IDX_NAME"].ToString();
                                        break;
                                    case "CUS_NO":
                                        sheet.Cells[r + 2, c + 1] = rows[r]["CUS_NAME"].ToString();
                                        break;
                                    case "AREA_NO":
                                        sheet.Cells[r + 2, c + 1] = rows[r]["AREA_NAME"].ToString();
                                        break;
                                    case "PRD_NO":
                                        sheet.Cells[r + 2, c + 1] = rows[r]["PRD_NAME"].ToString();
                                        break;
                                    case "IDX_NO":
                                        sheet.Cells[r + 2, c + 1] = rows[r]["IDX_NAME"].ToString();
                                        break;
                                    case "RG_RANGE":
                                        switch (rows[r]["RG_RANGE"].ToString().Trim())
                                        {
                                            case "1":
                                                sheet.Cells[r + 2, c + 1] = "日返";
                                                break;
                                            case "2":
                                                sheet.Cells[r + 2, c + 1] = "月返";
                                                break;
                                            case "3":
                                                sheet.Cells[r + 2, c + 1] = "季返";
                                                break;
                                            case "4":
                                                sheet.Cells[r + 2, c + 1] = "年返";
                                                break;
                                        }
                                        break;
                                    default:
                                        sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                                        break;
                                }
                            }
                            else if (this._dataMember == "UP_DEF" || this._dataMember == "UP_DEF1" || this._dataMember == "CST_STD")
                            {
                                // Same lookup set as the Aspose UP_DEF group. Unresolved fields
                                // get text format @ before the raw value when IsStrField allows
                                // it.
                                bool isChain = false;
                                DataRow dr = null;
                                switch (item.ColumnName)
                                {
                                    case "BIL_TYPE":
                                        if (m_UPType == 1)
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("BIL_SPC").Find("SA", "OB", rows[r][item.ColumnName].ToString());
                                        }
                                        else
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("BIL_SPC").Find("PC", "IB", rows[r][item.ColumnName].ToString());
                                        }
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_NO":
                                        dr = new DataAssistant().LocalDataAssistant("CUST").Find(rows[r][item.ColumnName].ToString());
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CUR_ID":
                                        dr = new DataAssistant().LocalDataAssistant("CURID").Find(rows[r][item.ColumnName].ToString());
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CUS_ARE":
                                        dr = new DataAssistant().LocalDataAssistant("AREA").Find(rows[r][item.ColumnName].ToString());
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "PRD_NO":
                                        if (this._dataMember != "CST_STD")
                                        {
                                            dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r][item.ColumnName].ToString());
                                            if (dr != null && dr.Table.Columns.Contains("NAME"))
                                            {
                                                sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "PRD_NO_NO":
                                        if (this._dataMember != "CST_STD")
                                        {
                                            sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                                        }
                                        break;
                                    case "UNIT":
                                        dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r]["PRD_NO"]);
                                        if (dr != null && dr.Table.Columns.Contains("UT") && dr.Table.Columns.Contains("PK2_UT") && dr.Table.Columns.Contains("PK3_UT"))
                                        {
                                            if (rows[r][item.ColumnName].ToString() == "1")
                                            {
                                                sheet.Cells[r + 2, c + 1] = dr["UT"].ToString();
                                                isChain = true;
                                            }
                                            else if (rows[r][item.ColumnName].ToString() == "2")
                                            {
                                                sheet.Cells[r + 2, c + 1] = dr["PK2_UT"].ToString();
                                                isChain = true;
                                            }
                                            else if (rows[r][item.ColumnName].ToString() == "3")
                                            {
                                                sheet.Cells[r + 2, c + 1] = dr["PK3_UT"].ToString();
                                                isChain = true;
                                            }
                                        }
                                        break;
                                    case "KND":
                                        dr = new DataAssistant().LocalDataAssistant("INDX").Find(rows[r][item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_MAN":
                                    case "USR":
                                        dr = new DataAssistant().LocalDataAssistant("PSWD").Find(rows[r][item.ColumnName], Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO);
                                        if (dr != null)
                                        {
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "S_DD":
                                    case "F_DD":
                                    case "E_DD":
                                    case "IJ_DD":
                                        if (!string.IsNullOrEmpty(rows[r][item.ColumnName].ToString()))
                                        {
                                            sheet.Cells[r + 2, c + 1] = Convert.ToDateTime(rows[r][item.ColumnName]).ToString("yyyy-MM-dd");
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        string markDsc = GetPmarkDsc(item.ColumnName, rows[r][item.ColumnName].ToString(), rows[r]["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            sheet.Cells[r + 2, c + 1] = markDsc;
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    if (IsStrField(item.ColumnName))
                                    {
                                        // Setting NumberFormat to @ before assigning keeps Excel
                                        // from reading digit-only codes as numbers. Both the
                                        // format property and its local counterpart are set.
                                        range = (Range)sheet.Cells[r + 2, c + 1];
                                        range.NumberFormat = "@";
                                        range.NumberFormatLocal = "@";
                                    }
                                    sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                                }
                            }
                            else if (this._dataMember == "UPPOS_DEF")
                            {
                                bool isChain = false;
                                switch (item.ColumnName)
                                {
                                    case "PRD_NO":
                                        DataRow dr = new DataAssistant().LocalDataAssistant("PRDT").Find(rows[r][item.ColumnName]);
                                        if (dr != null && dr.Table.Columns.Contains("NAME"))
                                        {
                                            range = (Range)sheet.Cells[r + 2, c + 1];
                                            range.NumberFormat = "@";
                                            range.NumberFormatLocal = "@";
                                            sheet.Cells[r + 2, c + 1] = dr["NAME"].ToString();
                                            isChain = true;
                                        }
                                        break;
                                    case "CHK_DATE":
                                    case "START_DD":
                                    case "END_DD":
                                        if (!string.IsNullOrEmpty(rows[r][item.ColumnName].ToString()))
                                        {
                                            sheet.Cells[r + 2, c + 1] = Convert.ToDateTime(rows[r][item.ColumnName]).ToString("yyyy-MM-dd");
                                            isChain = true;
                                        }
                                        break;
                                    default:
                                        string markDsc = GetPmarkDsc(item.ColumnName, rows[r][item.ColumnName].ToString(), rows[r]["PRD_NO"].ToString());
                                        if (!string.IsNullOrEmpty(markDsc))
                                        {
                                            sheet.Cells[r + 2, c + 1] = markDsc;
                                            isChain = true;
                                        }
                                        break;
                                }
                                if (!isChain)
                                {
                                    if (IsStrField(item.ColumnName))
                                    {
                                        range = (Range)sheet.Cells[r + 2, c + 1];
                                        range.NumberFormat = "@";
                                        range.NumberFormatLocal = "@";
                                    }
                                    sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                                }
                            }
                            else if (this._dataMember == "BAR_ERROR")
                            {
                                switch (item.ColumnName)
                                {
                                    case "PRD_NO":
                                        // BAR_ERROR gives only the PRD_NO cell text format here,
                                        // then every column's raw string is written.
                                        range = (Range)sheet.Cells[r + 2, c + 1];
                                        range.NumberFormat = "@";
                                        range.NumberFormatLocal = "@";
                                        break;
                                }
                                sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                            }
                            else
                            {
                                if (IsStrField(item.ColumnName))
                                {
                                    range = (Range)sheet.Cells[r + 2, c + 1];
                                    range.NumberFormat = "@";
                                    range.NumberFormatLocal = "@";
                                }
                                sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                            }
                        }
                        else
                        {
                            // Number columns get a FloatFormat pattern from company precision
                            // chosen by prefix: QTY uses POI_QTY, UP uses POI_UPR, AMTN uses
                            // POI_AMT and AMT uses POI_WBA, with AMTN tested before AMT. With
                            // POI_UPR 3, an UP column gets 0.000. Other columns keep their default
                            // format.
                            if (item.ColumnName.StartsWith("QTY")) //设置格式
                            {
                                range = (Range)sheet.Cells[r + 2, c + 1];
                                range.NumberFormat = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                                range.NumberFormatLocal = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                            }
                            else if (item.ColumnName.StartsWith("UP")) //设置格式
                            {
                                range = (Range)sheet.Cells[r + 2, c + 1];
                                range.NumberFormat = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR);
                                range.NumberFormatLocal = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_UPR);
                            }
                            else if (item.ColumnName.StartsWith("AMTN")) //设置格式
                            {
                                range = (Range)sheet.Cells[r + 2, c + 1];
                                range.NumberFormat = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                                range.NumberFormatLocal = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                            }
                            else if (item.ColumnName.StartsWith("AMT")) //设置格式
                            {
                                range = (Range)sheet.Cells[r + 2, c + 1];
                                range.NumberFormat = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA);
                                range.NumberFormatLocal = FloatFormat(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA);
                            }
                            sheet.Cells[r + 2, c + 1] = rows[r][item.ColumnName].ToString();
                        }
                    }
                }
                //加框框
                range = sheet.get_Range(sheet.Cells[2, 1], sheet.Cells[rows.Length + 2, columnStylesInfo_Report.Count]);
                // The outline runs from row 2 to rows.Length + 2 across all style columns. For 4
                // rows and 3 columns that is Cells[2,1] to Cells[6,3], or A2:C6.
                range.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, null);
                ReportData.Dispose();
            }
            if (!string.IsNullOrEmpty(saveFileName))
            {
                try
                {
                    // As in DoExport, the workbook is marked saved so Quit raises no prompt, and
                    // SaveCopyAs writes the file. Save errors are shown and swallowed, leaving
                    // openF false.
                    wk.Saved = true;
                    wk.SaveCopyAs(saveFileName);
                    openF = true;
                }
                catch (Exception e)
                {
                    openF = false;
                    CMessageBox.Show("导出文件时出错,文件可能正被打开！\n" + e.Message);
                }
            }
            else
            {
                openF = false;
            }
            //关闭Excel
            excel.Quit();
            GC.Collect();
            // Opening the file here depends on NotOpenAfterSaved, and happens only after a
            // successful save.
            if (!NotOpenAfterSaved)
            {
                if (openF && System.IO.File.Exists(saveFileName))
                {
                    System.Diagnostics.Process.Start(saveFileName);
                }
            }
        }
        /// <summary>
        /// 转文本文件
        /// </summary>
        private void GetContentTotxt(DataSet ds, string saveFileName)
        {
            // Writes the _dataMember table of ds as text. The first line holds HeaderText values, then
            // there is one line per row, with fields separated by a tab and a space. Columns
            // follow the table's order, not the style order, and only columns named in the styles
            // are kept, minus ID and CDBKEY_ITM. No code-to-name conversion is applied.
            try
            {
                // An empty path returns at once, and the finally below still disposes ds.
                if (string.IsNullOrEmpty(saveFileName))
                {
                    return;
                }
                // An existing file is deleted first. A file held open by another program makes
                // Delete throw, and the exception is rethrown to the submit handler.
                if (System.IO.File.Exists(saveFileName))
                {
                    System.IO.File.Delete(saveFileName);
                }

                StringBuilder sbText = new StringBuilder();
                //标题
                string strColName = "";
                Dictionary<string, string> dicHeadKeyInfo = new Dictionary<string, string>();
                for (int kIndex = 0; kIndex < _columnStylesInfo_Report.Count; kIndex++)
                {
                    // Add throws ArgumentException when two styles share a ColumnName, which ends
                    // the export before anything is written.
                    dicHeadKeyInfo.Add(_columnStylesInfo_Report[kIndex].ColumnName, _columnStylesInfo_Report[kIndex].HeaderText);
                }

                DataTable exportTable = ds.Tables[_dataMember];
                for (int colIndex = 0; colIndex < exportTable.Columns.Count; colIndex++)
                {
                    if (exportTable.Columns[colIndex].ColumnName == "ID" || exportTable.Columns[colIndex].ColumnName == "CDBKEY_ITM")
                    {
                        continue;
                    }
                    if (!dicHeadKeyInfo.ContainsKey(exportTable.Columns[colIndex].ColumnName))
                    {
                        continue;
                    }
                    // The header separator goes only between names, so headers Code and Name give
                    // Code, tab, space, Name.
                    if (strColName != "")
                    {
                        strColName += "\t ";
                    }
                    strColName += dicHeadKeyInfo[exportTable.Columns[colIndex].ColumnName];
                }
                sbText.AppendLine(strColName);

                // Rows.Count includes rows marked deleted; those are skipped, since reading a
                // deleted row's value throws DeletedRowInaccessibleException.
                for (int rIndex = 0; rIndex < exportTable.Rows.Count; rIndex++)
                {
                    if (exportTable.Rows[rIndex].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    string strColValue = "";
                    for (int colIndex = 0; colIndex < exportTable.Columns.Count; colIndex++)
                    {
                        if (exportTable.Columns[colIndex].ColumnName == "ID" || exportTable.Columns[colIndex].ColumnName == "CDBKEY_ITM")
                        {
                            continue;
                        }
                        if (!dicHeadKeyInfo.ContainsKey(exportTable.Columns[colIndex].ColumnName))
                        {
                            continue;
                        }
                        // Each value is followed by a tab and a space, so every data line ends
                        // with one, and MOBILE_NO adds a second pair. For CUS_NO C1 and MOBILE_NO
                        // 555 a line reads C1, tab, space, 555, tab, space, tab, space.
                        strColValue += exportTable.Rows[rIndex][colIndex].ToString();
                        strColValue += "\t ";
                        if (exportTable.Columns[colIndex].ColumnName == "MOBILE_NO")
                        {
                            strColValue += "\t ";
                        }
                    }
                    sbText.AppendLine(strColValue);
                }

                // The text is encoded as UTF-8 without a byte-order mark and written to a newly
                // created file.
                byte[] buffer = Encoding.UTF8.GetBytes(sbText.ToString());
                System.IO.FileStream _FileStream = new System.IO.FileStream(saveFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                _FileStream.Write(buffer, 0, buffer.Length);
                _FileStream.Close();


                // The text file is opened after writing in every case, whatever NotOpenAfterSaved
                // says.
                System.Diagnostics.Process.Start(saveFileName);

            }
            catch (Exception)
            {
                // throw with no operand rethrows the same exception with its original stack trace.
                throw;
            }
            finally
            {
                // The finally block disposes ds, which from btnSubmit_Click is the form's
                // mEditDataSet, after success and failure alike, and then forces a collection.
                ds.Dispose();
                GC.Collect();
            }
        }

        #region 小数格式化
        /// <summary>
        /// Returns a number format with num decimal places: 2 gives 0.00 and 4 gives 0.0000. Zero
        /// takes the early return instead of building a pattern, and a negative num gives 0. with
        /// no digits.
        /// </summary>
        public string FloatFormat(int num)
        {
            string r = "0.";
            if (num == 0)
                return "format";
            for (int i = 0; i < num; i++)
                r += "0";
            return r;
        }


        /// <summary>
        /// Decides whether a raw field should be stored as text. The result is true unless the name
        /// starts or ends with QTY, UP, AMT, CST, ITM or RTO, ends with DD or DATE, or starts with
        /// DIS. CUS_NO and BIL_TYPE give true; QTY1, S_DD and CHK_DATE give false. The AMTN tests
        /// add names ending in AMTN, which the AMT tests miss.
        /// </summary>
        private bool IsStrField(string fieldname)
        {
            bool flag = true;
            if (fieldname.StartsWith("QTY") || fieldname.EndsWith("QTY")
                || fieldname.StartsWith("UP") || fieldname.EndsWith("UP")
                || fieldname.StartsWith("AMT") || fieldname.EndsWith("AMT")
                || fieldname.StartsWith("CST") || fieldname.EndsWith("CST")
                || fieldname.EndsWith("DD") || fieldname.EndsWith("DATE")
                || fieldname.StartsWith("ITM") || fieldname.EndsWith("ITM")
                || fieldname.StartsWith("RTO") || fieldname.EndsWith("RTO")
                || fieldname.StartsWith("DIS")
                || fieldname.StartsWith("AMTN") || fieldname.EndsWith("AMTN"))
            {
                flag = false;
            }
            return flag;
        }
        #endregion
        #region 字段
        /// <summary>
        /// UPType picks the BIL_SPC key pair used for BIL_TYPE lookups, and only the value 1 is
        /// treated specially.
        /// </summary>
        public int UPType { get { return m_UPType; } set { m_UPType = value; } }
        /// <summary>
        /// NotOpenAfterSaved stops the Aspose and Interop single-table writers from opening the
        /// file and makes the submit handler show a success message instead.
        /// </summary>
        public bool NotOpenAfterSaved { get { return m_NotOpenAfterSaved; } set { m_NotOpenAfterSaved = value; } }
        /// <summary>
        /// SavePath replaces the desktop as the default folder when Load runs, so it takes effect
        /// only if set before the form loads.
        /// </summary>
        public string SavePath { get { return m_SavePath; } set { m_SavePath = value; } }
        #endregion

        #region 字段
        private CPanel cPanel1;
        public CGroupBox gbExportType;
        public CRadioButton rdoExcel;
        public CRadioButton rdoTxt;
        private CGroupBox gbFileName;
        private CButtonXP btnFile;
        private CTextBox txtFileName;
        private CButtonXP btnClose;
        private CButtonXP btnSubmit;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        /// <summary>
        /// True sends Excel exports to GetContentByAspose; false would send them to GetContent1
        /// through Excel automation.
        /// </summary>
        private bool _aspose = true;//使用aspose导出
        /// <summary>
        /// Name of the table in mEditDataSet that the single-table writers export. It also selects
        /// the per-table conversions RG_ROLE, UP_DEF group, UPPOS_DEF and BAR_ERROR.
        /// </summary>
        private string _dataMember;
        private CPanel cPanel2;
        /// <summary>
        /// Gives the order, headers and data types of the exported columns; all single-table
        /// writers index it by position.
        /// </summary>
        private CColumnStyleInfoCollection _columnStylesInfo_Report = null;
        /// <summary>
        /// Maps a table name to a pair holding the sheet title and the header resource prefix, used
        /// only by DoExport.
        /// </summary>
        private Dictionary<string, string[]> _resList;
        private CColumnStyleInfoCollection[] _columnStylesInfo_ReportList = null;//多表导出列表
        /// <summary>
        /// Set only by the multi-table constructor. It routes submit to DoExport and disables the
        /// text option on load.
        /// </summary>
        private bool m_mulTable = false;
        private int m_UPType = 0;//單價查詢類型（1代表售價，0代表進價）
        private bool m_NotOpenAfterSaved = false;
        /// <summary>
        /// Null or empty means Load uses the desktop folder.
        /// </summary>
        private string m_SavePath = null;
        #endregion
    }
}
