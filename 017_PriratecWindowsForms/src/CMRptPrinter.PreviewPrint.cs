/*
 * Builds, previews and prints report documents for a form's data in one of two modes. Custom mode
 * copies the detail or subtotal data, sorts it and adds subtotal, total and blanked-repeat
 * changes, then hands it to a report from CreateCustomReport. Template mode loads a stored layout,
 * fills its placeholder labels and splits numbers into single-digit boxes as each detail row is
 * formatted. Preview and Print share the same gate and waiting form and differ only in whether the
 * document goes to a viewer window or a printer. The Load handler sets option defaults, reads the
 * language before SetAcInfo lists the templates, and then loads the user's saved report settings.
 */
namespace Priratec.Windows.Forms
{
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Document;
    using DataDynamics.ActiveReports.Viewer;
    using Priratec.ActiveReport;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using Priratec.Windows.Forms.Collections;
    using Priratec.Windows.Forms.Helpers;
    using Priratec.Windows.Forms.Interface;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class CMRptPrinter : CMForm
    {
        /// <summary>
        /// Adds an integer ROW_NUM column to the first table if it is absent, then numbers that
        /// table's rows from 1 in the order Select() returns them, overwriting any earlier numbers.
        /// Nothing happens when the report key has no ReportViewer or the data set is null or has
        /// no tables. It numbers Tables[0], which is the bound table only when the data member is
        /// the first table.
        /// </summary>
        private void CreateRowNum(DataSet printDataSet)
        {
            IKey key = CKeyHelper.IsExistKey(_ownerUserControl);
            // The key is used as a CReportKEY without a null check, so the owner control's key
            // must be of that type.
            CReportKEY reportKey = key as CReportKEY;
            if ((reportKey.ReportViewer != null) && ((printDataSet != null) && (printDataSet.Tables.Count > 0)))
            {
                if (!printDataSet.Tables[0].Columns.Contains("ROW_NUM"))
                {
                    printDataSet.Tables[0].Columns.Add("ROW_NUM", typeof(int));
                }
                int num = 1;
                foreach (DataRow row in printDataSet.Tables[0].Select())
                {
                    row["ROW_NUM"] = num++;
                }
            }
        }

        /// <summary>
        /// Format handler that GetTemplateReport attaches to template detail sections; the
        /// section's Tag holds its report so the current row's field values can be read. Text boxes
        /// whose Tag is "H:n" or "D:n" get one digit of the bound field's absolute value. H counts
        /// places left of the decimal point (1 = ones) and D counts places right of it (1 =
        /// tenths), so a number can print one digit per box.
        /// </summary>
        private void _detailTemplate_Format(object sender, EventArgs e)
        {
            Detail detail = (Detail)sender;
            ReportBase reporteBase = detail.Tag as ReportBase;
            double value;

            // Sections without a report in Tag are left untouched.
            if (reporteBase != null)
            {
                for (int i = 0; i < detail.Controls.Count; i++)
                {
                    DataDynamics.ActiveReports.TextBox obj = detail.Controls[i] as DataDynamics.ActiveReports.TextBox;
                    if ((obj != null) && (obj.Tag != null))
                    {
                        // Only tags with these prefixes are handled; other tagged or untagged
                        // controls keep their text.
                        if (obj.Tag.ToString().StartsWith("H:")
                            || obj.Tag.ToString().StartsWith("D:"))
                        {
                            // A box with no data field or an empty field value is cleared in the
                            // else branch, so no digit from an earlier row remains.
                            if (!string.IsNullOrEmpty(obj.DataField) && !string.IsNullOrEmpty(reporteBase.Fields[obj.DataField].Value.ToString()))
                            {
                                // The sign is dropped here; a minus is written separately into the
                                // box just left of the leading digit.
                                value = Math.Abs(Convert.ToDouble(reporteBase.Fields[obj.DataField].Value));
                                if (obj.Tag.ToString().StartsWith("H:"))
                                {
                                    // The text after "H:" must be an integer, otherwise
                                    // Convert.ToInt32 throws.
                                    int intCount = Convert.ToInt32(obj.Tag.ToString().Substring(2));
                                    //小数前数字位数
                                    int i2 = Convert.ToInt32(Math.Floor(value / Math.Pow(10, intCount - 1)) % 10);
                                    if (i2 != 0)
                                    {
                                        obj.Text = i2.ToString();
                                    }
                                    else
                                    {
                                        // A zero is printed only when the number has more than n
                                        // integer places, making it an inner zero: 105 with H:2
                                        // gives digit 0 and 105 >= 100, so "0". Leading positions
                                        // stay blank.
                                        if (value >= Math.Pow(10, intCount))
                                        {
                                            obj.Text = "0";
                                        }
                                        else
                                        {
                                            // For a negative value the minus goes in the first box
                                            // past the integer digits. For -45.2 with H:3,
                                            // Floor(45.2 / 100) = 0 and 45.2 < 1000. The integer
                                            // part "45" has 2 places and 2 + 1 = 3, so the box
                                            // shows "-".
                                            if ((Convert.ToDouble(reporteBase.Fields[obj.DataField].Value) < 0) && value.ToString().Split('.')[0].Length + 1 == intCount)
                                            {
                                                obj.Text = "-";
                                            }
                                            else
                                            {
                                                obj.Text = "";
                                            }
                                        }
                                    }
                                }
                                else if (obj.Tag.ToString().StartsWith("D:"))
                                {
                                    int intCount = Convert.ToInt32(obj.Tag.ToString().Substring(2));
                                    //小数后数字位数
                                    int i2 = Convert.ToInt32(Math.Floor((Convert.ToDecimal(value) % 1) * Convert.ToDecimal(Math.Pow(10, intCount))) % 10);
                                    obj.Text = i2.ToString();
                                }
                            }
                            else
                            {
                                obj.Text = "";
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Order matters: GetLanguage sets language and _langId, which SetAcInfo reads when
		/// querying templates. SetUserRpt loads saved settings after SetFieldList has run.
		/// </summary>
		private void CMRptPrinter_Load(object sender, EventArgs e)
		{
			// Save, Save As and Delete share one value and are all disabled in offline mode, when
			// SetUserRpt also loads no saved reports.
			this.btnSave.Enabled = (this.btnSaveAs.Enabled = this.btnDelete.Enabled = !this._ownerUserControl.OfflineMode);
			this.txtNewPage.TextBox.ReadOnly = true;
			this.lstStyle.SelectedIndex = 0;
			this.lstPaperKind.SelectedIndex = 0;
			this.rbDirection1.Checked = true;
			this.txtPrintDate.Value = DateTime.Today;
			// Subtotal export is enabled only when a subtotal data set with at least one table
			// exists. It is preselected when the report data carries CALC_STATE = "1".
			this.rbExportType2.Enabled = (this._subTotalDataSet != null && this._subTotalDataSet.Tables.Count > 0);
			this.rbExportType2.Checked = (this._reportDataSet.ExtendedProperties.ContainsKey("CALC_STATE") && this._reportDataSet.ExtendedProperties["CALC_STATE"].ToString() == "1");
			this.cbHline.Checked = true;
			// Default margin of 10 on every side.
			this.numMartinBottom.Value = 10m;
			this.numMartinTop.Value = 10m;
			this.numMartinLeft.Value = 10m;
			this.numMartinRight.Value = 10m;
			// Each font button shows its default font through its own Font property: title 15pt
			// bold underlined, company 12pt bold, content and tails 9pt, all in the default
			// control font family.
			this.btnTitleFont.Font = new Font(Control.DefaultFont.Name, 15f, FontStyle.Underline | FontStyle.Bold);
			this.btnCompanyFont.Font = new Font(Control.DefaultFont.Name, 12f, FontStyle.Bold);
			this.btnContentFont.Font = new Font(Control.DefaultFont.Name, 9f);
			this.btnTailsFont.Font = new Font(Control.DefaultFont.Name, 9f);
			this.GetLanguage();
			this.SetAcInfo();
			this.SetFieldList();
			this.SetUserRpt();
			// With no template value selected in lstMod, the tab control opens on index 1.
			if (lstMod.SelectedValue == null)
			{
				this.cTabControl1.SelectedIndex = 1;
			}
		}

        /// <summary>
        /// Builds the custom-mode document. It works on a copy of the detail data (rbExportType1)
        /// or the subtotal data, so the form's data sets stay as they are. It adds helper columns,
        /// inserts subtotal and total rows and blanks repeated values, then runs the report built
        /// by CreateCustomReport.
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetCustomReport()
        {
            // PrepareStyle runs first, ahead of the data preparation and CreateCustomReport.
            this.PrepareStyle();
            DataSet set = null;
            string tableName = "";
            if (this.rbExportType1.Checked)
            {
                set = this._reportDataSet.Copy();
                tableName = this._dataMember;
            }
            else
            {
                // In subtotal mode the first subtotal table is printed, whatever its name.
                set = this._subTotalDataSet.Copy();
                tableName = this._subTotalDataSet.Tables[0].TableName;
            }
            // Constraints, relations, the primary key and non-null rules are removed. This lets
            // inserted subtotal and total rows, which leave many columns empty and may repeat key
            // values, be added without exceptions.
            foreach (DataTable table in set.Tables)
            {
                table.Constraints.Clear();
            }
            set.Relations.Clear();
            set.Tables[tableName].PrimaryKey = null;
            foreach (DataColumn column in set.Tables[tableName].Columns)
            {
                if (!column.AllowDBNull)
                {
                    column.AllowDBNull = true;
                }
            }
            // The helper columns are string-typed and start empty. __SubTotal marks inserted
            // subtotal rows, __DiffFlag marks the last row of a group when subtotals are off, and
            // __PageBreak is left empty by this method.
            set.Tables[tableName].Columns.Add("__PageBreak");
            set.Tables[tableName].Columns.Add("__SubTotal");
            set.Tables[tableName].Columns.Add("__DiffFlag");
            if (this.rbExportType1.Checked && !string.IsNullOrEmpty(this._sortColumns))
            {
                DataTable table = set.Tables[tableName];
                // _sortColumns holds one "COLUMN|flag" entry per line, and the flags become sort
                // directions. For example "QTY|D\nNAME|A" becomes "QTY DESC,NAME ASC", and "|N"
                // gives no direction, which sorts ascending.
                table.DefaultView.Sort = this._sortColumns.Replace("|N", " ").Replace("|D", " DESC").Replace("|A", " ASC").Replace("\n", ",");
                // The sorted view is turned into a new table and swapped in, because setting
                // DefaultView.Sort does not reorder the table's Rows and the loops below walk Rows
                // by index.
                set.Tables.Remove(tableName);
                set.Tables.Add(table.DefaultView.ToTable(tableName));
            }
            // Subtotal and grand total rows are added whenever a subtotal data set exists, in
            // either export mode. The group scan itself runs only for detail export with sort
            // columns.
            if ((this._subTotalDataSet != null) && (this._subTotalDataSet.Tables.Count > 0))
            {
                DataTable printTable = set.Tables[tableName];
                Dictionary<string, string> sortValues = new Dictionary<string, string>();
                // Each sort column maps to the value seen on the row below the current one. The
                // "null" string is the start value, so the last row always starts a group unless
                // its value is literally "null". Dictionary.Add throws if a column appears twice
                // in _sortColumns.
                foreach (string sortColumn in this._sortColumns.Split(new char[] { '\n' }))
                {
                    sortValues.Add(sortColumn.Split(new char[] { '|' })[0], "null");
                }
                if (!string.IsNullOrEmpty(this._sortColumns) && this.rbExportType1.Checked)
                {
                    // Rows are walked from the bottom, so a row that differs from the row below is
                    // the last row of its group. Inserting at i + 1 leaves the indices still to
                    // visit unchanged.
                    for (int i = set.Tables[tableName].Rows.Count - 1; i >= 0; i--)
                    {
                        bool groupChanged = false;
                        foreach (KeyValuePair<string, string> pair in sortValues)
                        {
                            // A change in any single sort column counts as a new group; sort
                            // columns missing from the print table are ignored.
                            if (printTable.Columns.Contains(pair.Key) && (printTable.Rows[i][pair.Key].ToString() != pair.Value))
                            {
                                groupChanged = true;
                                if (this._isSubTotal)
                                {
                                    break;
                                }
                                // Without subtotals, the group end is only flagged with "T" in
                                // __DiffFlag.
                                printTable.Rows[i]["__DiffFlag"] = "T";
                                break;
                            }
                        }
                        // Example with one sort column holding A, A, B: i=2 compares B with "null"
                        // and inserts a subtotal after B. i=1 compares A with B and inserts one
                        // after the second A. i=0 matches A and adds none, giving A, A, subtotal,
                        // B, subtotal.
                        if (groupChanged && this._isSubTotal)
                        {
                            DataRow subTotalRow = printTable.NewRow();
                            subTotalRow["__SubTotal"] = "T";
                            // The label goes into the first shown column, in _dtColumn order,
                            // whose style type is REPOSITORY_EDIT_COMBINE; with no such column, no
                            // label is written.
                            foreach (DataRow columnRow in this._dtColumn.Select("COLUMN_SHOW='T'"))
                            {
                                CColumnStyleInfo info = this._columnStypeCollection[columnRow["COLUMN_NAME"].ToString()];
                                if ((info != null) && info.DataType == EDataType.REPOSITORY_EDIT_COMBINE)
                                {
                                    subTotalRow[info.ColumnName] = "小计";
                                    break;
                                }
                            }
                            // The filter starts with "1=1" so each key can be appended with " AND
                            // ...". ISNULL maps nulls to '' to match ToString of DBNull, and
                            // single quotes are doubled for expression syntax. A key CUS with
                            // value O'K gives "1=1 AND ISNULL(CUS,'') = 'O''K'".
                            string filterExpression = "1=1";
                            foreach (KeyValuePair<string, string> pair in sortValues)
                            {
                                if (this._subTotalDataSet.Tables[0].Columns.Contains(pair.Key))
                                {
                                    filterExpression = filterExpression + string.Format(" AND ISNULL({0},'') = '{1}'", pair.Key, printTable.Rows[i][pair.Key].ToString().Replace("'", "''"));
                                }
                            }
                            DataRow[] subTotalRows = this._subTotalDataSet.Tables[0].Select(filterExpression);
                            // Only the first matching subtotal row is used, and only its non-key
                            // columns that also exist in the print table are copied. With no
                            // match, the row keeps just its label and marker.
                            if (subTotalRows.Length > 0)
                            {
                                foreach (DataColumn column in this._subTotalDataSet.Tables[0].Columns)
                                {
                                    if (!sortValues.ContainsKey(column.ColumnName) && printTable.Columns.Contains(column.ColumnName))
                                    {
                                        subTotalRow[column.ColumnName] = subTotalRows[0][column.ColumnName];
                                    }
                                }
                            }
                            printTable.Rows.InsertAt(subTotalRow, i + 1);
                        }
                        // This row's key values are stored for comparison with the row above it on
                        // the next pass.
                        foreach (DataColumn column in printTable.Columns)
                        {
                            if (sortValues.ContainsKey(column.ColumnName))
                            {
                                sortValues[column.ColumnName] = printTable.Rows[i][column.ColumnName].ToString();
                            }
                        }
                    }
                }
                // The grand total covers all non-subtotal rows. It sums each subtotal-table column
                // whose style is integer or float and that exists in the print table, and it is
                // appended as the last row.
                if (this.cbTotal.Checked)
                {
                    DataRow totalRow = printTable.NewRow();
                    foreach (DataRow columnRow in this._dtColumn.Select("COLUMN_SHOW='T'"))
                    {
                        CColumnStyleInfo info = this._columnStypeCollection[columnRow["COLUMN_NAME"].ToString()];
                        if ((info != null) && info.DataType == EDataType.REPOSITORY_EDIT_COMBINE)
                        {
                            totalRow[info.ColumnName] = "合计";
                            break;
                        }
                    }
                    decimal totalValue = 0M;
                    decimal rowValue = 0M;
                    foreach (DataRow dataRow in printTable.Rows)
                    {
                        if (dataRow["__SubTotal"].ToString() == "T")
                        {
                            continue;
                        }
                        foreach (DataColumn column in this._subTotalDataSet.Tables[0].Columns)
                        {
                            CColumnStyleInfo info = this._columnStypeCollection[column.ColumnName];
                            if (info == null)
                            {
                                continue;
                            }
                            if (info.DataType == EDataType.REPOSITORY_EDIT_INTEGER || info.DataType == EDataType.REPOSITORY_EDIT_FLOAT)
                            {
                                if (totalRow.Table.Columns.Contains(column.ColumnName))
                                {
                                    totalValue = 0M;
                                    rowValue = 0M;
                                    // The first read of the empty total cell fails to parse and
                                    // yields 0, as does any non-numeric row value. Rows holding 3
                                    // and 4.5 give 0 + 3 = 3, then 3 + 4.5 = 7.5.
                                    decimal.TryParse(totalRow[column.ColumnName].ToString(), out totalValue);
                                    decimal.TryParse(dataRow[column.ColumnName].ToString(), out rowValue);
                                    totalRow[column.ColumnName] = totalValue + rowValue;
                                }
                            }
                        }
                    }
                    printTable.Rows.Add(totalRow);
                }
            }
            // Ladder mode blanks a sort-column value that repeats the value last kept above it, so
            // each group value prints once: A, A, B becomes A, empty, B. Each sort column is
            // compared on its own with its own previous value, and inserted subtotal and total
            // rows take part in the comparison.
            if ((this.rbExportType1.Checked && this._isLadder) && !string.IsNullOrEmpty(this._sortColumns))
            {
                // In detail export, _dataMember names the same table as tableName.
                DataTable printTable = set.Tables[this._dataMember];
                Dictionary<string, string> ladderColumns = new Dictionary<string, string>();
                foreach (string sortColumn in this._sortColumns.Split(new char[] { '\n' }))
                {
                    ladderColumns.Add(sortColumn.Split(new char[] { '|' })[0], "");
                }
                foreach (KeyValuePair<string, string> pair in ladderColumns)
                {
                    if (printTable.Columns.Contains(pair.Key))
                    {
                        string columnValue = "";
                        for (int j = 0; j < printTable.Rows.Count; j++)
                        {
                            if (printTable.Rows[j][pair.Key].ToString() != columnValue)
                            {
                                columnValue = printTable.Rows[j][pair.Key].ToString();
                            }
                            else
                            {
                                printTable.Rows[j][pair.Key] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            // The layout comes from CreateCustomReport; the prepared copy is bound through
            // tableName, FillBlank is turned off, and the report is run so its Document can be
            // returned.
            ReportBase reporteBase = this.CreateCustomReport();
            reporteBase.DataMember = tableName;
            reporteBase.DataSource = set;
            reporteBase.FillBlank = false;
            reporteBase.Run();
            return reporteBase.Document;
        }

        /// <summary>
        /// Builds the template-mode document. With custom design disabled, the whole document comes
        /// back from the DrpPrt.rem service, which receives the live data set and member. Otherwise
        /// the selected template's layout text is fetched and loaded into a local ReportBase. Its
        /// placeholders are filled and its detail sections wired for digit splitting, and it runs
        /// over a numbered copy of the data.
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetTemplateReport()
        {
            if (!this.btnCustomDesign.Enabled)
            {
                Dictionary<string, object> dicPara = new Dictionary<string, object>();
                dicPara.Add("IS_REPORT", "T");
                dicPara.Add("DATA_SOURCE", this._reportDataSet);
                dicPara.Add("DATA_MEMBER", this._dataMember);
                // The selected template's MOD_ID (lstMod.Text) picks the report, and the document
                // is read from the "REPORT" entry of the returned table.
                Hashtable acReport = CPrintDataManager.GetAcReport("DrpPrt.rem", this.Pgm, this._langId, this.lstMod.Text, dicPara); //具体报表
                return (DataDynamics.ActiveReports.Document.Document)acReport["REPORT"];
            }
            else
            {
                Dictionary<string, object> dizPara = new Dictionary<string, object>();
                dizPara.Add("IS_REPORT", "T");
                dizPara.Add("PGM", this._pgm);
                dizPara.Add("MOD_ID", this.lstMod.Text);
                dizPara.Add("LANG", this._langId);
                // Offline mode queries the local server type instead of the remote DrpPrt.rem
                // service.
                string disString = CStringDataManager.GetString(this._ownerUserControl.OfflineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", dizPara);
                ReportBase report = new ReportBase();
                // The license string comes from the DataDynamicsARLic entry of the company
                // properties.
                report.SetLicense(CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());
                using (MemoryStream stream = new MemoryStream())
                {
                    // Flush pushes the buffered text into the stream, and the position is reset to
                    // 0 so LoadLayoutExtend reads the layout from the start. The writer stays open
                    // while loading because disposing it closes the stream.
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
                    {
                        writer.Write(disString);
                        writer.Flush();
                        stream.Position = 0L;
                        report.LoadLayoutExtend(stream);
                    }
                }
                report.ExtendParameter = new Hashtable();
                for (int j = 0; j < report.Sections.Count; j++)
                {
                    // Comparing the exact type name means only plain Detail sections get the
                    // handler, not subclasses.
                    string sectionType = report.Sections[j].GetType().ToString();
                    if (sectionType == "DataDynamics.ActiveReports.Detail")
                    {
                        Detail detail = (Detail)report.Sections[j];
                        // Tag holds the report so _detailTemplate_Format can reach the current
                        // row's Fields.
                        detail.Tag = report;
                        detail.Format += new EventHandler(this._detailTemplate_Format);
                    }
                    for (int k = 0; k < report.Sections[j].Controls.Count; k++)
                    {
                        // Charts bind to the original report data set, not to the numbered copy
                        // the report runs on.
                        if (report.Sections[j].Controls[k] is ChartControl)
                        {
                            ((ChartControl)report.Sections[j].Controls[k]).DataSource = this._reportDataSet;
                        }
                        else if ((report.Sections[j].Controls[k] is DataDynamics.ActiveReports.TextBox) || (report.Sections[j].Controls[k] is DataDynamics.ActiveReports.Label))
                        {
                            // A control's Tag names the value to put in it: USR, CAPTION, COMP_NO,
                            // COMP_NAME, PRINT_DATE, PRINT_NOW, or the numbered HEADER_/FOOTER_
                            // TITLE and CONTENT forms. Any other tag leaves the value empty.
                            if (report.Sections[j].Controls[k].Tag != null)
                            {
                                string parameterName = report.Sections[j].Controls[k].Tag.ToString();
                                string parameterValue = "";
                                if (parameterName == "USR")
                                {
                                    parameterValue = LoginUserHelper.USERNAME;
                                }
                                // USR is matched by its own if, and its value survives because no
                                // branch under this else matches USR.
                                if (parameterName == "CAPTION")
                                {
                                    parameterValue = this._printDocInfo.Caption;
                                }
                                else
                                {
                                    int index;
                                    CPrintDocument.PrintParamater parameter;
                                    CompanyInfo companyInfo;
                                    if (parameterName == "COMP_NO")
                                    {
                                        companyInfo = CompHelper.Information.CompanyInfo;
                                        parameterValue = companyInfo.COMPNO;
                                    }
                                    else if (parameterName == "COMP_NAME")
                                    {
                                        // A company set on the print settings takes precedence
                                        // over the company name from the company information.
                                        if (this._printDocInfo.Company != "")
                                        {
                                            parameterValue = _printDocInfo.Company;
                                        }
                                        else
                                        {
                                            companyInfo = CompHelper.Information.CompanyInfo;
                                            parameterValue = companyInfo.NAME;
                                        }
                                    }
                                    else if (parameterName == "PRINT_DATE")
                                    {
                                        DateTime printDate = this._printDocInfo.PrintDate;
                                        // PRINT_DATE uses the date from the print settings, while
                                        // PRINT_NOW uses the current time.
                                        parameterValue = printDate.ToString("yyyy-MM-dd");
                                    }
                                    else if (parameterName == "PRINT_NOW")
                                    {
                                        parameterValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    else if (parameterName.StartsWith("HEADER_TITLE"))
                                    {
                                        // The suffix is a 1-based index: HEADER_TITLE2 gives
                                        // Substring(12) = "2", which selects PrintHeaders[1]. An
                                        // index past the array or a null entry leaves the value
                                        // empty. A non-numeric suffix makes Convert.ToInt16 throw,
                                        // and Preview and Print show that as a message box.
                                        index = Convert.ToInt16(parameterName.Substring(12));
                                        if (this._printDocInfo.PrintHeaders != null)
                                        {
                                            for (int m = 0; m < this._printDocInfo.PrintHeaders.Length; m++)
                                            {
                                                if ((index - 1) == m)
                                                {
                                                    parameter = this._printDocInfo.PrintHeaders[m];
                                                    if (parameter == null)
                                                    {
                                                        break;
                                                    }
                                                    // Semicolons are removed from titles only; contents
                                                    // are used as stored.
                                                    parameterValue = parameter.Title.Replace(";", "");
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (parameterName.StartsWith("HEADER_CONTENT"))
                                    {
                                        // Same 1-based scheme with the 14-character prefix, e.g.
                                        // HEADER_CONTENT3 selects PrintHeaders[2].
                                        index = Convert.ToInt16(parameterName.Substring(14));
                                        if (this._printDocInfo.PrintHeaders != null)
                                        {
                                            for (int n = 0; n < this._printDocInfo.PrintHeaders.Length; n++)
                                            {
                                                if ((index - 1) == n)
                                                {
                                                    parameter = this._printDocInfo.PrintHeaders[n];
                                                    if (parameter == null)
                                                    {
                                                        break;
                                                    }
                                                    parameterValue = parameter.Content;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (parameterName.StartsWith("FOOTER_TITLE"))
                                    {
                                        // Footers use PrintTails with the same 1-based index, e.g.
                                        // FOOTER_TITLE1 selects PrintTails[0].
                                        index = Convert.ToInt16(parameterName.Substring(12));
                                        if (this._printDocInfo.PrintTails != null)
                                        {
                                            for (int tailIndex = 0; tailIndex < this._printDocInfo.PrintTails.Length; tailIndex++)
                                            {
                                                if ((index - 1) == tailIndex)
                                                {
                                                    parameter = this._printDocInfo.PrintTails[tailIndex];
                                                    if (parameter == null)
                                                    {
                                                        break;
                                                    }
                                                    parameterValue = parameter.Title.Replace(";", "");
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (parameterName.StartsWith("FOOTER_CONTENT"))
                                    {
                                        index = Convert.ToInt16(parameterName.Substring(14));
                                        if (this._printDocInfo.PrintTails != null)
                                        {
                                            for (int tailIndex = 0; tailIndex < this._printDocInfo.PrintTails.Length; tailIndex++)
                                            {
                                                if ((index - 1) == tailIndex)
                                                {
                                                    parameter = this._printDocInfo.PrintTails[tailIndex];
                                                    if (parameter == null)
                                                    {
                                                        break;
                                                    }
                                                    parameterValue = parameter.Content;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // An empty value leaves the text designed in the layout in place.
                                if (!string.IsNullOrEmpty(parameterValue))
                                {
                                    if (report.Sections[j].Controls[k] is DataDynamics.ActiveReports.TextBox)
                                    {
                                        ((DataDynamics.ActiveReports.TextBox)report.Sections[j].Controls[k]).Text = parameterValue;
                                    }
                                    else if (report.Sections[j].Controls[k] is DataDynamics.ActiveReports.Label)
                                    {
                                        ((DataDynamics.ActiveReports.Label)report.Sections[j].Controls[k]).Text = parameterValue;
                                    }
                                }
                            }
                        }
                    }
                }
                // The primary key is cleared on the live table before copying, so the copy handed
                // to the report carries none.
                this._reportDataSet.Tables[this._dataMember].PrimaryKey = null;
                DataSet copy = this._reportDataSet.Copy();
                // ROW_NUM is added to the copy only, so the form's data set does not gain the
                // column.
                CreateRowNum(copy);
                report.DataSource = copy;
                report.DataMember = this._dataMember;
                report.Run();
                return report.Document;
            }
        }

        /// <summary>
        /// Must run before SetAcInfo, which reads both values; language is upper-cased for the
        /// ZH-TW and EN-US comparisons there.
        /// </summary>
        private void GetLanguage()
        {
            this.language = LanguageHelper.CurrentLanguage.ToUpper();
            this._langId = LanguageHelper.CurrentLangID;
        }

        /// <summary>
        /// Shows the custom or template document in a maximized modal viewer. Template mode needs a
        /// selected template and refuses more than 1000 rows in the report data's first table,
        /// unless CompInfo.CaseID is "144". Custom mode has neither check.
        /// </summary>
        private void Preview(bool isCustom)
        {
            if (isCustom || (this.lstMod.SelectedIndex >= 0))
            {
                if ((!isCustom && !(Priratec.Common.CommonVar.CompInfo.CaseID == "144")) && ((this._reportDataSet != null) && (this._reportDataSet.Tables[0].Rows.Count > 1000)))
                {
                    CMessageBox.Show("预览数量查出范围，最多一次可预览1000笔，请按报表右下方的过滤按钮重新过滤数据。");
                }
                else
                {
                    // The waiting form is shown, and DoEvents lets it paint before the report
                    // build blocks the UI thread.
                    CWaitingForm waitForm = new CWaitingForm();
                    waitForm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
                    waitForm.Show(this);
                    Application.DoEvents();
                    try
                    {
                        DataDynamics.ActiveReports.Document.Document document = null;
                        if (isCustom)
                        {
                            document = this.GetCustomReport();
                        }
                        else
                        {
                            document = this.GetTemplateReport();
                        }
                        Form form = new Form();
                        DataDynamics.ActiveReports.Viewer.Viewer viewer = new DataDynamics.ActiveReports.Viewer.Viewer();
                        viewer.Document = document;
                        viewer.Dock = DockStyle.Fill;
                        form.Controls.Add(viewer);
                        form.WindowState = FormWindowState.Maximized;
                        // The waiting form closes before the modal viewer opens, and the viewer
                        // form is disposed once the user closes it.
                        waitForm.Close();
                        form.ShowDialog();
                        form.Dispose();
                    }
                    catch (Exception exception)
                    {
                        // Any failure while building or showing closes the waiting form and shows
                        // only the exception message.
                        waitForm.Close();
                        CMessageBox.Show(exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same gate and waiting form as Preview, but sends the document to a printer
        /// instead of a viewer.
        /// </summary>
        private void Print(bool isCustom)
        {
            if (isCustom || (this.lstMod.SelectedIndex >= 0))
            {
                if ((!isCustom && !(Priratec.Common.CommonVar.CompInfo.CaseID == "144")) && ((this._reportDataSet != null) && (this._reportDataSet.Tables[0].Rows.Count > 1000)))
                {
                    CMessageBox.Show("打印数量查出范围，最多一次可打印1000笔，请按报表右下方的过滤按钮重新过滤数据。");
                }
                else
                {
                    CWaitingForm waitForm = new CWaitingForm();
                    waitForm.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
                    waitForm.Show(this);
                    Application.DoEvents();
                    try
                    {
                        DataDynamics.ActiveReports.Document.Document document = null;
                        if (isCustom)
                        {
                            document = this.GetCustomReport();
                        }
                        else
                        {
                            document = this.GetTemplateReport();
                        }
                        waitForm.Close();
                        // A non-empty printer name replaces the document's printer; an empty name
                        // leaves it as is.
                        if (this._printerName.Length > 0)
                        {
                            document.Printer.PrinterName = this._printerName;
                        }
                        // The first flag is the inverse of chkPrinterSetting; the other two are
                        // passed as true and false.
                        document.Print(!this.chkPrinterSetting.Checked, true, false);
                    }
                    catch (Exception exception)
                    {
                        waitForm.Close();
                        CMessageBox.Show(exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the template list for _pgm in the current language and binds it to lstMod, showing
        /// MOD_ID with that language's description column as the value. ZH-TW maps to language 1
        /// with REM_TW and EN-US to 2 with REM_ENG. Any other language passes _langId and uses
        /// REM_CN.
        /// </summary>
        private void SetAcInfo()
        {
            Dictionary<string, object> conditions = new Dictionary<string, object>();
            conditions.Add("DataSetType", "ModList");//数据集
            conditions.Add("PGM", this._pgm);
            string remFieldName = "REM_CN";
            if (CaseInsensitiveComparer.Default.Compare(this.language, "ZH-TW") == 0)
            {
                conditions["LANGUAGE"] = 1;
                remFieldName = "REM_TW";
            }
            else if (CaseInsensitiveComparer.Default.Compare(this.language, "EN-US") == 0)
            {
                conditions["LANGUAGE"] = 2;
                remFieldName = "REM_ENG";
            }
            else
            {
                conditions["LANGUAGE"] = this._langId;
            }
            PriratecDataSet set = CDataSetDataManager.GetDataSet(this._ownerUserControl.OfflineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", conditions);
            DataTable table = set.Tables[0];
            this.lstMod.DataSource = table;
            this.lstMod.DisplayMember = "MOD_ID";
            this.lstMod.ValueMember = remFieldName;
            this.lstMod.Refresh();
            // The selection handler is run once by hand for the initial bound item, then txtAcRem
            // shows that item's description. If SelectedValue is null, the text is left unchanged.
            this.lstMod_SelectedIndexChanged(this, EventArgs.Empty);
            if (this.lstMod.SelectedValue != null)
            {
                this.txtAcRem.Text = this.lstMod.SelectedValue.ToString(); 
            }
        }

		/// <summary>
		/// Fills lstRpt with the user's saved report settings for this program and type, plus a
		/// placeholder row "------------" marked DEF_NEW = "T". The placeholder holds the XML from
		/// GetXMl. Offline mode returns before any of this.
		/// </summary>
		private void SetUserRpt()
		{
			if (this._ownerUserControl.OfflineMode)
			{
				return;
			}
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["PGM"] = this._pgm;
			dictionary["TYPE_ID"] = this._typeId;
			dictionary["USER_NO"] = LoginUserHelper.USERID;
			PriratecDataSet priratecDataSet = CDataSetDataManager.GetDataSet("UserRpt.rem", dictionary);
			priratecDataSet.Tables["USERRPT"].Columns.Add("DEF_NEW");
			DataRow dataRow = priratecDataSet.Tables["USERRPT"].NewRow();
			dataRow["USR_NO"] = LoginUserHelper.USERID;
			dataRow["PGM"] = this._pgm;
			dataRow["TYPE_ID"] = this._typeId;
			dataRow["RPT_NO"] = "------------";
			dataRow["NAME"] = "";
			dataRow["CONTENT"] = this.GetXMl();
			dataRow["DEF_NEW"] = "T";
			dataRow["ISSYSDATE"] = "";
			priratecDataSet.Tables["USERRPT"].Rows.Add(dataRow);
			// AcceptChanges marks the fetched rows and the placeholder as unchanged, so the added
			// row does not count as a pending insert.
			priratecDataSet.AcceptChanges();
			this.lstRpt.DataSource = priratecDataSet.Tables["USERRPT"];
			this.lstRpt.ValueMember = "RPT_NO";
			this.lstRpt.DisplayMember = "RPT_NO";
			string selectedRptNo = "------------";
			// A stored DEFAULT_RPT_NO is selected only if it exists in the list, with quotes
			// doubled for the filter; otherwise the placeholder is selected.
			if (this.PropertyDataHelper != null && this.PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO") != null)
			{
				string defaultRptNo = this.PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO").ToString();
				if (priratecDataSet.Tables["USERRPT"].Select("RPT_NO='" + defaultRptNo.Replace("'", "''") + "'").Length > 0)
				{
					selectedRptNo = defaultRptNo;
				}
			}
			this.lstRpt.SelectedValue = selectedRptNo;
			// The handler is attached after the data source and initial selection are set, so
			// those assignments do not raise it. It is then called once directly for the chosen
			// row.
			this.lstRpt.SelectedIndexChanged += new EventHandler(this.lstRpt_SelectedIndexChanged);
			this.lstRpt_SelectedIndexChanged(this.lstRpt, EventArgs.Empty);
		}
	}
}
