/*
 * Turns an ActiveReports report into a print form that loads and sizes itself. The constructor
 * hooks the report's start, data-initialize, fetch and end events. At start, the report wires
 * handlers onto its sections and collects bound field names. It then runs its own SQL when no
 * DataSet is supplied, slices, blanks, ladders and pads the rows, and computes how many detail
 * rows fit a page. While printing, it masks amount, price, quantity and cost fields by a rights
 * string and rewrites tagged footer text boxes as Chinese uppercase or Vietnamese amounts. Layout
 * save and load carry extra properties and an ErpSettings block held in CommonDataSet, which also
 * feeds the lookup helpers.
 */
namespace Priratec.ActiveReport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing.Printing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using DataDynamics.ActiveReports;
    using Microsoft.VisualBasic;

    public partial class ReportBase : ActiveReport3
    {
        /// <summary>
        /// Language code for amount text. A value of 0 selects simplified Chinese and any other
        /// value selects traditional Chinese. This applies both in GetUpAmtn and to DX footer tags
        /// that name no language of their own.
        /// </summary>
        private int _rpt_LNG;
        private string _rpt_PGM = "";
        private string _rpt_MOD = "";
        private string _rpt_DSC_CN = "";
        private string _rpt_DSC_TW = "";
        private string _rpt_DSC_EN = "";
        private string _connStr = "";
        private string _sqlString = "";
        private CommandType _commandType = CommandType.Text;
        private SqlParameter[] _pts;
        private string _parameterValue = "";
        /// <summary>
        /// Padding to full pages is on by default. The start handler skips it whenever
        /// AutoAdjustPaperHeight is in effect.
        /// </summary>
        private bool bFillBlank = true;
        /// <summary>
        /// Caller-supplied settings read by key: Rights, isMerge, BAR_CODE, CompNo, UserNo, BilItm,
        /// EXT_PARA1 to EXT_PARA5 and PGM. When the data source is an SqlDBDataSource, the start
        /// handler indexes this table without a null test, so it must then be set and must hold
        /// CompNo and UserNo.
        /// </summary>
        private Hashtable _extendParameter = null;
        /// <summary>
        /// Data fields bound in the Detail section. Padding rows get DBNull in these columns.
        /// </summary>
        private List<string> m_DetailFields = new List<string>();
        private string[] sLadderViewColumns = null;
        private string[] sClearNullColumns = null;
        private bool bAutoAdjustPaperHeight = false;
        /// <summary>
        /// Names of public properties mirrored as attributes on the layout's root element by
        /// SaveProperty and LoadProperty. LoadProperty converts string[] and bool properties and
        /// hands any other property type the raw attribute string.
        /// </summary>
        private readonly string[] EXTENDPROPERTY = new string[] { "AutoAdjustPaperHeight", "FillBlank", "LadderViewColumns", "ClearNullColumns", "SameHeight" };
        /// <summary>
        /// Data fields bound in page header and page footer sections. Padding rows copy the first
        /// data row's value into these columns unless the column is also a detail field.
        /// </summary>
        private List<string> m_HeaderFields = new List<string>();
        /// <summary>
        /// Data field of the group header. When it is set, the group count enters the page-size
        /// math, and padding rows inherit the last row's group value.
        /// </summary>
        private string m_GroupField = "";
        /// <summary>
        /// Invoice slicing settings: InvQty is the number of rows per invoice and InvNum is the
        /// 1-based invoice to print. Slicing runs only when both are non-zero.
        /// </summary>
        private int m_InvQty = 0;
        private int m_InvNum = 0;
        /// <summary>
        /// Column that receives a fixed hint text in the first padding row. It is empty by default,
        /// and the hint is written only when it names an existing column.
        /// </summary>
        private string m_blankHintField = string.Empty;
        /// <summary>
        /// Number of detail rows that fit one page. The start handler computes it, and it is used
        /// for padding and for the page count in the init handler.
        /// </summary>
        private int PageRows;
        /// <summary>
        /// Footer counters. Group and page footers each add one to pageCurrent in
        /// Footer_BeforePrint, while pageTotal counts page-footer formats.
        /// </summary>
        private int pageCurrent = 0;
        private int pageTotal = 0;
        /// <summary>
        /// Set from each FetchData EOF flag. LASTPAGE tags read it to tell whether the page being
        /// finished is the final one.
        /// </summary>
        private bool m_DataEnd = false;
        /// <summary>
        /// Page count, set by the init handler through ceiling division of m_iRecCnt by PageRows.
        /// </summary>
        private int m_Pages;
        /// <summary>
        /// Row count after invoice slicing and before padding. The non-POS paper-height path raises
        /// it to at least 1.
        /// </summary>
        private int m_iRecCnt;
        private int m_iCnt;
        /// <summary>
        /// When true, every detail section gets equal control heights. Otherwise only detail
        /// sections whose name contains SAMEHEIGHT get them.
        /// </summary>
        private bool m_SameHeight = false;
        /// <summary>
        /// Shared lookup tables read by name: COMP, PSWD, PMARK, the PMARK_DSC tables and INDX. It
        /// also holds the FieldTable and SqlTable pair that the ErpSettings layout block saves and
        /// restores.
        /// </summary>
        private DataSet m_CommonDataSet = null;
        private bool m_IsMultiBilNo = false;

        public ReportBase()
        {
            // The start handler sets PageRows and m_iRecCnt, and the data-initialize handler then
            // reads them. This relies on ActiveReports raising ReportStart before DataInitialize.
            this.ReportStart += new EventHandler(this.BaseActiveReport_Start);
            this.DataInitialize += new EventHandler(this.BaseActiveReport_Init);
            this.FetchData += new FetchEventHandler(this.BaseActiveReport_Fetch);
            this.ReportEnd += new EventHandler(this.BaseActiveReport_End);
        }

        /// <summary>
        /// Empty hook that subclasses can override to act at report end.
        /// </summary>
        protected virtual void BaseActiveReport_End(object sender, EventArgs e)
        {
        }

        private void BaseActiveReport_Fetch(object sender, FetchEventArgs e)
        {
            // Once the data has ended, the page footer still to print is the last page's.
            this.m_DataEnd = e.EOF;
        }

        /// <summary>
        /// Ceiling division of rows by rows per page. For example, 25 rows at 10 per page give 25 /
        /// 10 + 1 = 3 pages, and 30 rows give exactly 3. A PageRows of zero or less gives 0 pages
        /// instead of dividing by zero.
        /// </summary>
        protected virtual void BaseActiveReport_Init(object sender, EventArgs e)
        {
            if (this.PageRows > 0)
            {
                if ((this.m_iRecCnt % this.PageRows) == 0)
                {
                    this.m_Pages = this.m_iRecCnt / this.PageRows;
                }
                else
                {
                    this.m_Pages = (this.m_iRecCnt / this.PageRows) + 1;
                }
            }
            else
            {
                this.m_Pages = 0;
            }
        }

        /// <summary>
        /// Blanks a bound text box when its field name looks like an amount, unit price, quantity
        /// or cost and the matching flag in the Rights string is N. Positions 0 to 3 stand for AMT,
        /// UP, QTY and CST and are tested in that order on the upper-cased field name, so the first
        /// fragment found decides. With Rights YNYY, a field PRICE_UP is blanked, while AMT_QTY is
        /// checked only against position 0 and stays. The Rights string must be long enough for the
        /// position being checked, or Substring throws.
        /// </summary>
        private void SetRights(DataDynamics.ActiveReports.TextBox textBox)
        {
            if ((this._extendParameter != null) && this._extendParameter.ContainsKey("Rights"))
            {
                string rights = this._extendParameter[ "Rights" ].ToString();
                if (!string.IsNullOrEmpty(textBox.DataField))
                {
                    if (textBox.DataField.ToUpper().IndexOf("AMT") >= 0)
                    {
                        if (rights.Substring(0, 1) == "N")
                        {
                            textBox.Text = "";
                        }
                    }
                    else if (textBox.DataField.ToUpper().IndexOf("UP") >= 0)
                    {
                        if (rights.Substring(1, 1) == "N")
                        {
                            textBox.Text = "";
                        }
                    }
                    else if (textBox.DataField.ToUpper().IndexOf("QTY") >= 0)
                    {
                        if (rights.Substring(2, 1) == "N")
                        {
                            textBox.Text = "";
                        }
                    }
                    else if ((textBox.DataField.ToUpper().IndexOf("CST") >= 0) && (rights.Substring(3, 1) == "N"))
                    {
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Walks the sections and records which data fields the page header and footer and the
        /// detail section bind, matching sections by exact type name. A field seen twice is stored
        /// once, and with several group headers the last one's field wins. The lists are not
        /// cleared between runs, so a later run adds only names not already present.
        /// </summary>
        private void GetHeaderValue()
        {
            for (int i = 0; i < base.Sections.Count; i++)
            {
                string sectionType = base.Sections[i].GetType().ToString();
                if ((sectionType == "DataDynamics.ActiveReports.PageHeader") || (sectionType == "DataDynamics.ActiveReports.PageFooter"))
                {
                    foreach (ARControl control in base.Sections[i].Controls)
                    {
                        if ((control.DataField != null) && !this.m_HeaderFields.Contains(control.DataField))
                        {
                            this.m_HeaderFields.Add(control.DataField);
                        }
                    }
                }
                else if (sectionType == "DataDynamics.ActiveReports.Detail")
                {
                    foreach (ARControl control in base.Sections[i].Controls)
                    {
                        if ((control.DataField != null) && !this.m_DetailFields.Contains(control.DataField))
                        {
                            this.m_DetailFields.Add(control.DataField);
                        }
                    }
                }
                else if (sectionType == "DataDynamics.ActiveReports.GroupHeader")
                {
                    this.m_GroupField = ((GroupHeader) base.Sections[i]).DataField;
                }
            }
        }

        /// <summary>
        /// Prepares the data and page geometry before the report binds rows. The steps run in a
        /// fixed order: wire section events, collect field names, load data unless a DataSet is
        /// already the source, slice to one invoice, clear zero decimals, and ladder repeated
        /// values. It then counts rows and groups, computes rows per page, and either sizes the
        /// paper to the data or pads the table to full pages. The resulting DataSet becomes the
        /// data source.
        /// </summary>
        protected virtual void BaseActiveReport_Start(object sender, EventArgs e)
        {
            int i;
            string sectionType;
            // Section handlers: the detail section gets rights masking on Format and equal heights
            // on BeforePrint, the page header gets rights masking, and the page footer gets a page
            // counter. Every footer kind gets the tag processing in Footer_BeforePrint.
            if (base.Sections != null)
            {
                for (i = 0; i < base.Sections.Count; i++)
                {
                    sectionType = base.Sections[i].GetType().ToString();
                    if (sectionType == "DataDynamics.ActiveReports.PageHeader")
                    {
                        ((PageHeader) base.Sections[i]).Format += new EventHandler(this.ReportPageHeader_Format);
                    }
                    else if (sectionType == "DataDynamics.ActiveReports.Detail")
                    {
                        ((Detail) base.Sections[i]).Format += new EventHandler(this.ReportPageDetail_Format);
                        ((Detail) base.Sections[i]).BeforePrint += new EventHandler(this.ReportBase_BeforePrint);
                    }
                    else if (sectionType == "DataDynamics.ActiveReports.PageFooter")
                    {
                        ((PageFooter) base.Sections[i]).Format += new EventHandler(this.ReportPageFooter_Format);
                        ((PageFooter) base.Sections[i]).BeforePrint += new EventHandler(this.Footer_BeforePrint);
                    }
                    else if (sectionType == "DataDynamics.ActiveReports.ReportFooter")
                    {
                        ((ReportFooter) base.Sections[i]).BeforePrint += new EventHandler(this.Footer_BeforePrint);
                    }
                    else if (sectionType == "DataDynamics.ActiveReports.GroupFooter")
                    {
                        ((GroupFooter) base.Sections[i]).BeforePrint += new EventHandler(this.Footer_BeforePrint);
                    }
                }
            }
            base.Document.Printer.PrinterName = "";
            this.GetHeaderValue();
            // A DataSet already set as DataSource is used as it stands, and no query runs.
            DataSet dataSource = base.DataSource as DataSet;
            if (dataSource == null)
            {
                // The adapter's Fill opens and closes this connection itself, so it is never
                // opened explicitly here.
                SqlConnection selectConnection = new SqlConnection(this._connStr);
                SqlCommand selectCommand = selectConnection.CreateCommand();
                selectCommand.CommandType = this._commandType;
                // For a designer-defined SQL source, placeholders written as <%NAME%> become @NAME
                // parameters. The query is wrapped so that it reads uncommitted data and then
                // restores READ COMMITTED on the same connection. For example, WHERE BIL_NO =
                // <%BIL_NO%> becomes WHERE BIL_NO = @BIL_NO.
                if (base.DataSource is DataDynamics.ActiveReports.DataSources.SqlDBDataSource)
                {
                    selectCommand.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + ((DataDynamics.ActiveReports.DataSources.SqlDBDataSource) base.DataSource).SQL.Replace("<%", "@").Replace("%>", "") + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
                    // For several bills, ParameterValue is split on semicolons and spliced into
                    // the text as a quoted list, with single quotes doubled. For example, A01;A02
                    // becomes 'A01','A02', which suits a query written as IN (@BIL_NO).
                    if (this.m_IsMultiBilNo)
                    {
                        selectCommand.CommandText = selectCommand.CommandText.Replace("@BIL_NO", "'" + this.ParameterValue.Replace("'", "''").Replace(";", "','") + "'");
                    }
                    else
                    {
                        // A merge request splices the list in the same way. Without it, the single
                        // bill number is bound as a parameter with a size of 1000.
                        if (((this.ExtendParameter[ "isMerge" ] != null) && Convert.ToBoolean(this.ExtendParameter[ "isMerge" ])))
                        {
                            selectCommand.CommandText = selectCommand.CommandText.Replace("@BIL_NO", "'" + this.ParameterValue.Replace("'", "''").Replace(";", "','") + "'");
                        }
                        else
                        {
                            SqlParameter value = new SqlParameter("@BIL_NO", this.ParameterValue);
                            value.Size = 0x3e8;
                            selectCommand.Parameters.Add(value);
                        }
                    }
                    // A BAR_CODE entry is spliced as a quoted list using the same semicolon rule.
                    if (this.ExtendParameter.ContainsKey("BAR_CODE"))
                    {
                        selectCommand.CommandText = selectCommand.CommandText.Replace("@BAR_CODE", "'" + this.ExtendParameter[ "BAR_CODE" ].ToString().Replace("'", "''").Replace(";", "','") + "'");
                    }
                    // CompNo and UserNo are required keys here. A missing key yields null, and
                    // ToString then throws.
                    selectCommand.Parameters.Add(new SqlParameter("@COMPNO", this.ExtendParameter[ "CompNo" ].ToString()));
                    selectCommand.Parameters.Add(new SqlParameter("@USER_NO", this.ExtendParameter[ "UserNo" ].ToString()));
                    // @BIL_ITM is bound only when a BilItm entry exists.
                    if (this.ExtendParameter.ContainsKey("BilItm"))
                    {
                        selectCommand.Parameters.Add(new SqlParameter("@BIL_ITM", this.ExtendParameter[ "BilItm" ].ToString()));
                    }
                    // EXT_PARA1 to EXT_PARA5 are spliced as quoted lists split on ^ rather than on
                    // a semicolon, so a^b becomes 'a','b'.
                    for (int j = 1; j <= 5; j++)
                    {
                        if (this.ExtendParameter.ContainsKey("EXT_PARA" + j))
                        {
                            selectCommand.CommandText = selectCommand.CommandText.Replace("@EXT_PARA" + j, "'" + this.ExtendParameter[ "EXT_PARA" + j ].ToString().Replace("'", "''").Replace("^", "','") + "'");
                        }
                    }
                }
                else
                {
                    // Any other source runs the protected SqlString, wrapped in the same
                    // isolation-level statements.
                    selectCommand.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
                }
                if (this._pts != null)
                {
                    foreach (SqlParameter parameter in this._pts)
                    {
                        selectCommand.Parameters.Add(parameter);
                    }
                }
                SqlDataAdapter adapter = new SqlDataAdapter {
                    SelectCommand = selectCommand
                };
                dataSource = new DataSet();
                adapter.Fill(dataSource);
                // Only the first result table is bound to the report. Any later result sets are
                // loaded but not used by the report.
                base.DataMember = dataSource.Tables[ 0 ].TableName;
            }
            // Invoice slicing keeps only the rows of invoice InvNum. INV_TOT text boxes and labels
            // stay visible only when InvNum equals the invoice count. With 25 rows and InvQty 10
            // there are ceil(2.5) = 3 invoices, so invoice 3 keeps its totals while invoices 1 and
            // 2 hide them.
            if ((this.m_InvNum != 0) && (this.m_InvQty != 0))
            {
                if (this.m_InvNum != Math.Ceiling(((decimal) dataSource.Tables[ 0 ].Rows.Count) / ((decimal) this.m_InvQty)))
                {
                    for (int j = 0; j < base.Sections.Count; j++)
                    {
                        for (int k = 0; k < base.Sections[j].Controls.Count; k++)
                        {
                            DataDynamics.ActiveReports.TextBox ctrl = base.Sections[j].Controls[k] as DataDynamics.ActiveReports.TextBox;
                            if (ctrl != null)
                            {
                                if ((ctrl.Tag != null) && (ctrl.Tag.ToString() == "INV_TOT"))
                                {
                                    ctrl.Visible = false;
                                }
                                continue;
                            }
                            DataDynamics.ActiveReports.Label label = base.Sections[j].Controls[k] as DataDynamics.ActiveReports.Label;
                            if (((label != null) && (label.Tag != null)) && (label.Tag.ToString() == "INV_TOT"))
                            {
                                label.Visible = false;
                            }
                        }
                    }
                }
                // Rows outside [(InvNum-1)*InvQty, InvNum*InvQty) are marked deleted. On unchanged
                // rows, such as those loaded by Fill, Delete only flags the row, so the indexes
                // stay valid during the loop, and AcceptChanges then removes the flagged rows. For
                // invoice 3 in the example above, rows 20 to 24 remain.
                for (int j = 0; j < dataSource.Tables[ 0 ].Rows.Count; j++)
                {
                    if ((j < ((this.m_InvNum - 1) * this.m_InvQty)) || (j >= (this.m_InvNum * this.m_InvQty)))
                    {
                        dataSource.Tables[ 0 ].Rows[ j ].Delete();
                    }
                }
                dataSource.AcceptChanges();
                // Sliced invoices print at the designed paper size. Auto height is switched off
                // here and stays off for later runs of this instance.
                this.bAutoAdjustPaperHeight = false;
            }
            // Decimal columns listed in ClearNullColumns have their zero values turned into DBNull
            // so they print empty. Non-decimal or missing columns are left alone.
            if ((this.sClearNullColumns != null) && (this.sClearNullColumns.Length > 0))
            {
                foreach (DataRow row in dataSource.Tables[base.DataMember].Rows)
                {
                    foreach (string columnName in this.sClearNullColumns)
                    {
                        if (((dataSource.Tables[base.DataMember].Columns.Contains(columnName) && (dataSource.Tables[ base.DataMember ].Columns[ columnName ].DataType.ToString() == "System.Decimal")) && (((row[ columnName ] == DBNull.Value) || (Convert.ToDecimal(row[ columnName ]) == 0)))))
                        {
                            row[ columnName ] = DBNull.Value;
                        }
                    }
                }
            }
            // Ladder view blanks any value that repeats the previous non-blank value in the same
            // column, so each run of equal values prints once. For example, A, A, B, B, A becomes
            // A, null, B, null, A. The comparison uses the text form of each value, so DBNull and
            // an empty string count as equal.
            if ((this.sLadderViewColumns != null) && (this.sLadderViewColumns.Length > 0))
            {
                foreach (string columnName in this.sLadderViewColumns)
                {
                    if (dataSource.Tables[base.DataMember].Columns.Contains(columnName))
                    {
                        string lastValue = "";
                        foreach (DataRow row in dataSource.Tables[base.DataMember].Rows)
                        {
                            if (row[columnName].ToString() != lastValue)
                            {
                                lastValue = row[columnName].ToString();
                            }
                            else
                            {
                                row[columnName] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            // Record count after slicing but before padding. It drives the page count and the auto
            // paper height.
            this.m_iRecCnt = Convert.ToInt32(dataSource.Tables[0].Rows.Count);
            float pageHeaderHeight = 0f;
            float reportHeaderHeight = 0f;
            float groupHeaderHeight = 0f;
            float detailHeight = 0f;
            float pageFooterHeight = 0f;
            float reportFooterHeight = 0f;
            float groupFooterHeight = 0f;
            // GetHeight fills the seven section heights used in the page-size and paper-height
            // math below.
            this.GetHeight(out pageHeaderHeight, out reportHeaderHeight, out groupHeaderHeight, out detailHeight, out pageFooterHeight, out reportFooterHeight, out groupFooterHeight);
            // groupCount is the number of distinct group-field values in text form, because each
            // group adds its header and footer height to the page.
            int groupCount = 0;
            if (!string.IsNullOrEmpty(this.m_GroupField))
            {
                List<string> groupValues = new List<string>();
                foreach (DataRow row in dataSource.Tables[0].Rows)
                {
                    if (!groupValues.Contains(row[this.m_GroupField].ToString()))
                    {
                        groupValues.Add(row[this.m_GroupField].ToString());
                    }
                }
                groupCount = groupValues.Count;
            }
            // Rows per page = (paper length - margins - page and report headers and footers -
            // group header and footer heights times groupCount) / detail height, truncated.
            // Landscape measures along PaperWidth. For example, length 11, margins of 0.5 each,
            // page header 1.5, page footer 0.5, detail 0.25 and nothing else give (11 - 1 - 1.5 -
            // 0.5) / 0.25 = 32 rows.
            if (base.PageSettings.Orientation == DataDynamics.ActiveReports.Document.PageOrientation.Landscape)
            {
                this.PageRows = (int) ((((((((base.PageSettings.PaperWidth - base.PageSettings.Margins.Top) - base.PageSettings.Margins.Bottom) - pageHeaderHeight) - reportHeaderHeight) - (groupHeaderHeight * groupCount)) - pageFooterHeight) - reportFooterHeight - (groupFooterHeight * groupCount)) / detailHeight);
            }
            else
            {
                this.PageRows = (int) ((((((((base.PageSettings.PaperHeight - base.PageSettings.Margins.Top) - base.PageSettings.Margins.Bottom) - pageHeaderHeight) - reportHeaderHeight) - (groupHeaderHeight * groupCount)) - pageFooterHeight) - reportFooterHeight - (groupFooterHeight * groupCount)) / detailHeight);
            }
            // Auto height sizes a custom paper to hold every row on one page, so no padding is
            // done in this case.
            if (this.bAutoAdjustPaperHeight)
            {
                base.PageSettings.PaperKind = PaperKind.Custom;
                // When there is no PGM entry or PGM starts with POS, the height is the plain sum
                // of all section heights, plus the detail height times the record count, plus the
                // margins and 0.05 of slack.
                if (!this.ExtendParameter.ContainsKey("PGM") || this.ExtendParameter[ "PGM" ].ToString().StartsWith("POS"))
                {
                    base.PageSettings.PaperHeight = (((((((pageHeaderHeight + reportHeaderHeight) + (groupHeaderHeight * groupCount)) + pageFooterHeight) + reportFooterHeight) + (groupFooterHeight * groupCount)) + (detailHeight * this.m_iRecCnt)) + base.PageSettings.Margins.Top) + base.PageSettings.Margins.Bottom;
                    base.PageSettings.PaperHeight += 0.05f;
                }
                else
                {
                    // Other programs first round each height up to the thousandth, so 0.2501
                    // becomes 0.251. The group heights are multiplied by groupCount before
                    // rounding, and at least one detail row is counted so an empty report still
                    // gets a page.
                    pageHeaderHeight = ((float) Math.Ceiling(pageHeaderHeight * 1000f)) / 1000f;
                    reportHeaderHeight = ((float) Math.Ceiling(reportHeaderHeight * 1000f)) / 1000f;
                    groupHeaderHeight = ((float) Math.Ceiling((groupHeaderHeight * 1000f) * groupCount)) / 1000f;
                    pageFooterHeight = ((float) Math.Ceiling(pageFooterHeight * 1000f)) / 1000f;
                    reportFooterHeight = ((float) Math.Ceiling(reportFooterHeight * 1000f)) / 1000f;
                    groupFooterHeight = ((float) Math.Ceiling((groupFooterHeight * 1000f) * groupCount)) / 1000f;
                    detailHeight = ((float) Math.Ceiling(detailHeight * 1000f)) / 1000f;
                    this.m_iRecCnt = (this.m_iRecCnt <= 0) ? 1 : this.m_iRecCnt;
                    base.PageSettings.PaperHeight = ((((((((pageHeaderHeight + reportHeaderHeight) + groupHeaderHeight) + pageFooterHeight) + reportFooterHeight) + groupFooterHeight) + (detailHeight * this.m_iRecCnt)) + base.PageSettings.Margins.Top) + base.PageSettings.Margins.Bottom);
                }
            }
            else if (this.FillBlank)
            {
                int blankRowCount = 0;
                if (dataSource.Tables[base.DataMember].Rows.Count < this.PageRows)
                {
                    blankRowCount = this.PageRows - dataSource.Tables[base.DataMember].Rows.Count;
                }
                else if ((this.PageRows > 1) && (dataSource.Tables[base.DataMember].Rows.Count > this.PageRows))
                {
                    blankRowCount = this.PageRows - (dataSource.Tables[base.DataMember].Rows.Count % this.PageRows);
                    if (blankRowCount == this.PageRows)
                    {
                        blankRowCount = 0;
                    }
                }
                // Padding rows take the last row's group value, so they stay in the final group
                // instead of starting a new one.
                object groupValue = null;
                if (!string.IsNullOrEmpty(this.m_GroupField) && (dataSource.Tables[base.DataMember].Rows.Count > 0))
                {
                    groupValue = dataSource.Tables[base.DataMember].Rows[dataSource.Tables[base.DataMember].Rows.Count - 1][this.m_GroupField];
                }
                DataRow row = null;
                for (int j = 0; j < blankRowCount; j++)
                {
                    row = dataSource.Tables[base.DataMember].NewRow();
                    foreach (DataColumn column in dataSource.Tables[base.DataMember].Columns)
                    {
                        if (column.ColumnName == this.m_GroupField)
                        {
                            row[column] = groupValue;
                        }
                        else if (this.m_DetailFields.Contains(column.ColumnName) || !this.m_HeaderFields.Contains(column.ColumnName))
                        {
                            if (!column.AllowDBNull)
                            {
                                column.AllowDBNull = true;
                            }
                            row[column] = DBNull.Value;
                        }
                        else if (dataSource.Tables[base.DataMember].Rows.Count > 0)
                        {
                            row[column] = dataSource.Tables[base.DataMember].Rows[0][column ];
                        }
                        else if (!column.AllowDBNull)
                        {
                            column.AllowDBNull = true;
                        }
                    }
                    // The first padding row carries the fixed hint text in the hint column,
                    // marking where the real lines stop.
                    if (((j == 0) && !string.IsNullOrEmpty(this.m_blankHintField)) && dataSource.Tables[base.DataMember].Columns.Contains(this.m_blankHintField))
                    {
                        row[ this.m_blankHintField ] = "以下空白";
                    }
                    dataSource.Tables[ base.DataMember ].Rows.Add(row);
                }
            }
            // The modified set replaces the data source, whether it came from the caller or from
            // the query.
            base.DataSource = dataSource;
        }

        /// <summary>
        /// End-exclusive substring helper: Substring("12345", 1, 3) returns "23". The Vietnamese
        /// converter uses it throughout.
        /// </summary>
        private static string Substring(string str, int beginIndex, int endIndex)
        {
            return str.Substring(beginIndex, endIndex - beginIndex);
        }

        /// <summary>
        /// Post-processes footer text boxes just before they print. Group and page footers each
        /// advance pageCurrent, but the report footer does not. Each text box Tag is upper-cased
        /// and split on semicolons, and every entry is handled on its own. DX entries rewrite the
        /// printed number as words or as a single uppercase digit, and LASTPAGE entries in a page
        /// footer control what shows on pages before the last.
        /// </summary>
        private void Footer_BeforePrint(object sender, EventArgs e)
        {
            ControlCollection controls = null;
            GroupFooter footer = sender as GroupFooter;
            if (footer != null)
            {
                this.pageCurrent++;
                controls = footer.Controls;
            }
            PageFooter pageFooter = sender as PageFooter;
            if (pageFooter != null)
            {
                if (footer == null)
                {
                    this.pageCurrent++;
                }
                controls = pageFooter.Controls;
            }
            ReportFooter reportFooter = sender as ReportFooter;
            if (reportFooter != null)
            {
                controls = reportFooter.Controls;
            }
            if (controls != null)
            {
                for (int i = 0; i < controls.Count; i++)
                {
                    DataDynamics.ActiveReports.TextBox box = controls[i] as DataDynamics.ActiveReports.TextBox;
                    if ((box != null) && (box.Tag != null))
                    {
                        foreach (string tagEntry in box.Tag.ToString().ToUpper().Split(new char[] { ';' }))
                        {
                            string tagPart = tagEntry.Trim();
                            if (tagPart.StartsWith("DX"))
                            {
                                string vndText;
                                string decimalPart;
                                // The language defaults from ReportLanguage. DX_CHT forces
                                // traditional Chinese, and DX_VN forces Vietnamese.
                                AcReportLangType langType = (this._rpt_LNG == 0) ? AcReportLangType.CHS : AcReportLangType.CHT;
                                if (tagPart.StartsWith("DX_CHT"))
                                {
                                    langType = AcReportLangType.CHT;
                                }
                                else if (tagPart.StartsWith("DX_VN"))
                                {
                                    langType = AcReportLangType.VN;
                                }
                                // Vietnamese drops any fraction and spells the integer part in
                                // words.
                                if (langType == AcReportLangType.VN)
                                {
                                    vndText = box.Text;
                                    if (vndText.IndexOf(".") >= 0)
                                    {
                                        vndText = vndText.Substring(0, vndText.IndexOf("."));
                                    }
                                    box.Text = VietnameseConvert.getVndmoney(vndText);
                                    continue;
                                }
                                // A bracketed number selects one digit. DX[n] with n > 0 takes the
                                // nth integer digit from the right, and n < 0 takes the |n|th
                                // digit after the point; for 1234.56, DX[2] prints the uppercase
                                // form of 3 and DX[-1] that of 5. Position 0, or a position beyond
                                // the available digits, empties the box. A bracket that does not
                                // parse as an integer falls back to full-amount conversion.
                                int startIndex = tagPart.IndexOf('[') + 1;
                                int closeIndex = tagPart.IndexOf(']');
                                string digitPositionText = string.Empty;
                                int digitPosition = 0;
                                bool hasDigitPosition = false;
                                if ((startIndex > -1) && (closeIndex > -1))
                                {
                                    try
                                    {
                                        digitPositionText = tagPart.Substring(startIndex, closeIndex - startIndex);
                                        digitPosition = Convert.ToInt32(digitPositionText);
                                        hasDigitPosition = true;
                                    }
                                    catch
                                    {
                                        hasDigitPosition = false;
                                    }
                                }
                                if (hasDigitPosition)
                                {
                                    string integerPart = box.Text;
                                    int index = integerPart.IndexOf(".");
                                    if (index > -1)
                                    {
                                        decimalPart = integerPart.Substring(index + 1);
                                        integerPart = integerPart.Substring(0, index);
                                    }
                                    else
                                    {
                                        decimalPart = string.Empty;
                                    }
                                    char digit = ' ';
                                    if (digitPosition > 0)
                                    {
                                        int charIndex = integerPart.Length - digitPosition;
                                        if ((integerPart.Length == 0) || ((charIndex < 0) || (charIndex > (integerPart.Length - 1))))
                                        {
                                            box.Text = string.Empty;
                                            continue;
                                        }
                                        digit = integerPart[charIndex];
                                    }
                                    else
                                    {
                                        int decimalIndex = Math.Abs(digitPosition) - 1;
                                        if ((decimalPart.Length == 0) || ((decimalIndex < 0) || (decimalIndex > (decimalPart.Length - 1))))
                                        {
                                            box.Text = string.Empty;
                                            continue;
                                        }
                                        if (digitPosition < 0)
                                        {
                                            digit = decimalPart[decimalIndex];
                                        }
                                    }
                                    if (digit != ' ')
                                    {
                                        // NumToChinese maps the single digit character to its
                                        // uppercase form.
                                        box.Text = ChineseConvert.NumToChinese(digit).ToString();
                                        continue;
                                    }
                                    continue;
                                }
                                // Without a digit position, the whole value is converted: fields
                                // whose name contains QTY become uppercase number text, and other
                                // fields become currency text. The box text is parsed as a
                                // decimal, which accepts thousands separators, and becomes 0 when
                                // it does not parse.
                                bool isQty = box.DataField.ToUpper().IndexOf("QTY") >= 0;
                                decimal boxValue = 0M;
                                decimal.TryParse(box.Text, out boxValue);
                                // An optional unit can follow a | in the original Tag, which is
                                // not upper-cased. The unit is appended to quantities and replaces
                                // 元 in currency text. Whole currency amounts end with 整, which is
                                // added only when it is not already there.
                                string[] tagAndUnit = box.Tag.ToString().Split(new char[] { '|' });
                                if (tagAndUnit.Length == 2)
                                {
                                    if (isQty)
                                    {
                                        box.Text = ChineseConvert.FormatToNumber(Convert.ToDouble(boxValue).ToString(), langType) + tagAndUnit[1];
                                    }
                                    else
                                    {
                                        box.Text = ChineseConvert.FormatToCurrency(boxValue, tagAndUnit[1], langType);
                                        if ((boxValue % 1M) == 0M)
                                        {
                                            if (!box.Text.EndsWith("整"))
                                            {
                                                box.Text = box.Text + "整";
                                            }
                                        }
                                    }
                                }
                                else if (isQty)
                                {
                                    box.Text = ChineseConvert.FormatToNumber(Convert.ToDouble(boxValue).ToString(), langType);
                                }
                                else
                                {
                                    box.Text = ChineseConvert.FormatToCurrency(boxValue, "元", langType);
                                    if ((boxValue % 1M) == 0M)
                                    {
                                        if (!box.Text.EndsWith("整"))
                                        {
                                            box.Text = box.Text + "整";
                                        }
                                    }
                                }
                            }
                            // LASTPAGE entries apply only in page footers. On the last page,
                            // detected by the FetchData EOF flag, the box is shown. Before that,
                            // LASTPAGE[text] replaces the box text with the bracket text
                            // (upper-cased along with the tag), and a bare LASTPAGE hides the box.
                            // Showing the box on the last page undoes any earlier hide.
                            if (tagPart.StartsWith("LASTPAGE") && (pageFooter != null))
                            {
                                int hintStart = tagPart.IndexOf('[') + 1;
                                int hintEnd = tagPart.IndexOf(']');
                                string notLastPageText = string.Empty;
                                if ((hintStart > -1) && (hintEnd > -1))
                                {
                                    notLastPageText = tagPart.Substring(hintStart, hintEnd - hintStart);
                                }
                                if (this.m_DataEnd)
                                {
                                    box.Visible = true;
                                }
                                else if (notLastPageText != string.Empty)
                                {
                                    box.Text = notLastPageText;
                                }
                                else
                                {
                                    box.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the signature image of the approver for one step of a bill. Both queries run as
        /// one batch, and the second result lists approval lines, which are scanned by ITM
        /// descending. The first line whose SH_ITM equals the trimmed itm decides the result: a YN
        /// of Y looks up that line's CHK_MAN in USRSIGN and returns PIC, and anything else returns
        /// null. No matching line, or no signature row, also gives null.
        /// </summary>
        public byte[] GetMySignStream(string bilId, string bilNo, string itm)
        {
            using (SqlConnection connection = new SqlConnection(this._connStr))
            {
                SqlParameter parameter;
                using (SqlCommand command = new SqlCommand("SELECT MOB_ID, DTSH_NO, VER_NO FROM SH_DJ WHERE BIL_ID = @BIL_ID AND BIL_NO = @BIL_NO;SELECT ITM, YN, SH_ITM, CHK_MAN FROM SH_LIST WHERE BIL_ID = @BIL_ID AND BIL_NO = @BIL_NO;"))
                {
                    command.Connection = connection;
                    command.CommandType = CommandType.Text;
                    parameter = command.Parameters.Add(new SqlParameter("@BIL_ID", SqlDbType.VarChar, 100));
                    parameter.Value = bilId;
                    parameter = command.Parameters.Add(new SqlParameter("@BIL_NO", SqlDbType.VarChar, 100));
                    parameter.Value = bilNo;
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        using (DataSet set = new DataSet())
                        {
                            adapter.Fill(set);
                            foreach (DataRow row in set.Tables[1].Select("", "ITM DESC"))
                            {
                                if (row[ "SH_ITM" ].ToString() == itm.Trim())
                                {
                                    if (row[ "YN" ].ToString() == "Y")
                                    {
                                        // The same command and adapter are reused for this second
                                        // lookup, so the bill parameters stay bound alongside the
                                        // new @USR.
                                        command.CommandText = "SELECT PIC FROM USRSIGN WHERE USR = @USR";
                                        command.Parameters.Add(new SqlParameter("@USR", row[ "CHK_MAN" ].ToString()));
                                        using (DataSet signSet = new DataSet())
                                        {
                                            adapter.Fill(signSet);
                                            if (signSet.Tables[0].Rows.Count > 0)
                                            {
                                                // PIC is cast directly to a byte array, so a DBNull
                                                // value makes this cast throw.
                                                return (byte[]) signSet.Tables[0].Rows[0][ "PIC" ];
                                            }
                                        }
                                    }
                                    return null;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same approval-line search as GetMySignStream but returns the approver's NAME
        /// from DB_PSWD for the company in the CompNo entry. It returns an empty string when no
        /// line matches, the line is not approved, or no name is found.
        /// </summary>
        public string GetMySignText(string bilId, string bilNo, string itm)
        {
            using (SqlConnection connection = new SqlConnection(this._connStr))
            {
                SqlParameter parameter;
                using (SqlCommand command = new SqlCommand("SELECT MOB_ID, DTSH_NO, VER_NO FROM SH_DJ WHERE BIL_ID = @BIL_ID AND BIL_NO = @BIL_NO;SELECT ITM, YN, SH_ITM, CHK_MAN FROM SH_LIST WHERE BIL_ID = @BIL_ID AND BIL_NO = @BIL_NO;"))
                {
                    command.Connection = connection;
                    command.CommandType = CommandType.Text;
                    parameter = command.Parameters.Add(new SqlParameter("@BIL_ID", SqlDbType.VarChar, 100));
                    parameter.Value = bilId;
                    parameter = command.Parameters.Add(new SqlParameter("@BIL_NO", SqlDbType.VarChar, 100));
                    parameter.Value = bilNo;
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        using (DataSet set = new DataSet())
                        {
                            adapter.Fill(set);
                            foreach (DataRow row in set.Tables[1].Select("", "ITM DESC"))
                            {
                                if (row[ "SH_ITM" ].ToString() == itm.Trim())
                                {
                                    if (row[ "YN" ].ToString() == "Y")
                                    {
                                        command.CommandText = "SELECT NAME FROM DB_PSWD WHERE COMPNO = @COMPNO AND USR = @USR";
                                        command.Parameters.Add(new SqlParameter("@COMPNO", this.ExtendParameter[ "CompNo" ].ToString()));
                                        command.Parameters.Add(new SqlParameter("@USR", row[ "CHK_MAN" ].ToString()));
                                        using (DataSet nameSet = new DataSet())
                                        {
                                            adapter.Fill(nameSet);
                                            if (nameSet.Tables[0].Rows.Count > 0)
                                            {
                                                return nameSet.Tables[0].Rows[0][ "NAME" ].ToString();
                                            }
                                        }
                                    }
                                    return "";
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }

        public string GetBIL_NO()
        {
            // ParameterValue may hold several semicolon-separated bill numbers, and it is returned
            // as it stands.
            return this.ParameterValue;
        }

        /// <summary>
        /// Reads one field from the first COMP row. It returns an empty string when the set, table,
        /// column or row is missing.
        /// </summary>
        public string GetComp(string fieldName)
        {
            if (((this.m_CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("COMP")) && (this.m_CommonDataSet.Tables["COMP"].Columns.Contains(fieldName) && (this.m_CommonDataSet.Tables[ "COMP" ].Rows.Count > 0)))
            {
                return this.m_CommonDataSet.Tables[ "COMP" ].Rows[ 0 ][ fieldName ].ToString();
            }
            return "";
        }

        /// <summary>
        /// Describes one segment of a fixed-width product mark. The PMARK rows, sorted by ITM, give
        /// each segment's SIZE, and the segment for itm starts at the sum of the sizes of the rows
        /// sorted before it. With sizes 2, 3 and 4 for ITM 1, 2 and 3, itm 3 starts at 5 and needs
        /// a mark at least 9 characters long. A mark that is too short, an unknown itm, or no
        /// matching description gives an empty string.
        /// </summary>
        public string GetPMarkDetailText(string prdNo, string prdMark, string idx, int itm)
        {
            if ((!string.IsNullOrEmpty(prdMark) && (this.m_CommonDataSet != null)) && this.m_CommonDataSet.Tables.Contains("PMARK"))
            {
                DataRow[] rows = this.m_CommonDataSet.Tables[ "PMARK" ].Select("", "ITM");
                DataRow row = null;
                int startIndex = 0;
                foreach (DataRow markRow in rows)
                {
                    if (Convert.ToInt32(markRow[ "ITM" ]) == itm)
                    {
                        row = markRow;
                        break;
                    }
                    startIndex += Convert.ToInt32(markRow[ "SIZE" ]);
                }
                if (row != null)
                {
                    int length = startIndex + Convert.ToInt32(row[ "SIZE" ]);
                    if (prdMark.Length >= length)
                    {
                        DataRow[] foundRows;
                        string tableName = "PMARK_DSC";
                        string extraFilter = "";
                        // TYPE chooses the description table and the extra filter. Type 0 uses
                        // PMARK_DSC alone, 1 uses PMARK_DSC1 filtered by product, 2 uses
                        // PMARK_DSC2 filtered by idx, and 3 uses PMARK_DSC2 filtered by idx and
                        // its ancestors. Any other type uses PMARK_DSC followed by the type, also
                        // with the ancestor filter.
                        if (row[ "TYPE" ].ToString() != "0")
                        {
                            if (row[ "TYPE" ].ToString() == "3")
                            {
                                tableName = tableName + "2";
                            }
                            else
                            {
                                tableName = tableName + row[ "TYPE" ].ToString();
                            }
                            if (row[ "TYPE" ].ToString() == "1")
                            {
                                extraFilter = string.Format("AND PRD_NO = '{0}'", prdNo);
                            }
                            else if (row[ "TYPE" ].ToString() == "2")
                            {
                                extraFilter = string.Format("AND IDX1 = '{0}'", idx);
                            }
                            else
                            {
                                List<string> indexNos = new List<string>();
                                indexNos.Add(idx);
                                // The ancestor filter starts from a false term so that each index
                                // can be OR-ed on. Walking IDX_UP in INDX, idx A11 with parent A1
                                // and grandparent A yields (1<>1 OR IDX1='A11' OR IDX1='A1' OR
                                // IDX1='A'). Without an INDX table, it stays (1<>1 ) and matches
                                // nothing.
                                extraFilter = " AND (1<>1 ";
                                if (this.m_CommonDataSet.Tables.Contains("INDX"))
                                {
                                    foundRows = this.m_CommonDataSet.Tables[ "INDX" ].Select("IDX_NO='" + idx + "'");
                                    while ((foundRows.Length > 0) && !string.IsNullOrEmpty(foundRows[ 0 ][ "IDX_UP" ].ToString()))
                                    {
                                        idx = foundRows[ 0 ][ "IDX_UP" ].ToString();
                                        foundRows = this.m_CommonDataSet.Tables[ "INDX" ].Select("IDX_NO='" + idx + "'");
                                        indexNos.Add(idx);
                                    }
                                    foreach (string indexNo in indexNos)
                                    {
                                        extraFilter = extraFilter + " OR IDX1='" + indexNo + "'";
                                    }
                                }
                                extraFilter = extraFilter + ")";
                            }
                        }
                        // The segment is trimmed and then matched against VALUE, together with the
                        // PMARK row's FLDNAME. The DSC of the first matching row is returned.
                        string markValue = prdMark.Substring(startIndex, Convert.ToInt32(row[ "SIZE" ])).Trim();
                        foundRows = this.m_CommonDataSet.Tables[tableName].Select(string.Format("FLDNAME = '{0}' AND VALUE = '{1}'", row[ "FLDNAME" ].ToString(), markValue) + extraFilter);
                        if (foundRows.Length > 0)
                        {
                            return foundRows[ 0 ][ "DSC" ].ToString();
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Overload for mark types that need no index; idx is passed as an empty string.
        /// </summary>
        public string GetPMarkDetailText(string prdNo, string prdMark, int itm)
        {
            return this.GetPMarkDetailText(prdNo, prdMark, "", itm);
        }

        /// <summary>
        /// Returns the DSC of the PMARK row whose ITM equals itm, or an empty string when there is
        /// none.
        /// </summary>
        public string GetPMarkHeaderText(int itm)
        {
            if ((this.CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("PMARK"))
            {
                DataRow[] rows = null;
                rows = this.m_CommonDataSet.Tables[ "PMARK" ].Select(string.Format("ITM = {0}", itm.ToString()));
                if (rows.Length > 0)
                {
                    return rows[ 0 ][ "DSC" ].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Reads one field from the first PSWD row. It returns an empty string when the set, table,
        /// column or row is missing.
        /// </summary>
        public string GetPswd(string fieldName)
        {
            if (((this.m_CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("PSWD")) && (this.m_CommonDataSet.Tables["PSWD"].Columns.Contains(fieldName) && (this.m_CommonDataSet.Tables[ "PSWD" ].Rows.Count > 0)))
            {
                return this.m_CommonDataSet.Tables[ "PSWD" ].Rows[ 0 ][ fieldName ].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads one field from the PSWD row for user usr, found through a DataTable filter
        /// expression. It returns an empty string when the user or the column is absent.
        /// </summary>
        public string GetPswd(string usr, string fieldName)
        {
            if ((this.m_CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("PSWD"))
            {
                DataRow[] rows = this.m_CommonDataSet.Tables[ "PSWD" ].Select(string.Format("USR = '{0}'", usr));
                if ((rows.Length > 0) && this.m_CommonDataSet.Tables[ "PSWD" ].Columns.Contains(fieldName))
                {
                    return rows[ 0 ][ fieldName ].ToString();
                }
            }
            return "";
        }

        public string GetUpAmtn(decimal pAmtn)
        {
            // Default unit 元 for currency text in the report's language.
            return this.GetUpAmtn(pAmtn, "元");
        }

        public string GetUpAmtn(decimal pAmtn, string unit)
        {
            // ReportLanguage 0 gives simplified Chinese and any other value gives traditional
            // Chinese; Vietnamese cannot be chosen through this path.
            AcReportLangType langType = (this._rpt_LNG == 0) ? AcReportLangType.CHS : AcReportLangType.CHT;
            return ChineseConvert.FormatToCurrency(pAmtn, unit, langType);
        }

        public string GetUpText(int digit)
        {
            // Returns the uppercase Chinese digit for 0 to 9, or an empty string for anything
            // else.
            return ChineseConvert.GetUpText(digit);
        }

        /// <summary>
        /// Returns the same object when it already is a ReportBase. Otherwise it copies the layout
        /// into a new ReportBase by saving the layout to memory and loading it back, so only what
        /// SaveLayout writes carries over. A null argument gives null.
        /// </summary>
        public static ReportBase ConvertTo(ActiveReport3 activeReport)
        {
            ReportBase report = null;
            if (activeReport != null)
            {
                report = activeReport as ReportBase;
                if (report == null)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        activeReport.SaveLayout(stream);
                        stream.Position = 0L;
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                        {
                            report = new ReportBase();
                            report.LoadLayout(stream);
                        }
                    }
                }
            }
            return report;
        }

        /// <summary>
        /// Stretches every control in a detail section to the height of the tallest one, so cell
        /// borders line up. This happens when the section's name contains SAMEHEIGHT or SameHeight
        /// is set. The first pass finds the tallest height, and the second applies it to every
        /// control.
        /// </summary>
        private void ReportBase_BeforePrint(object sender, EventArgs e)
        {
            Detail detail = sender as Detail;
            if ((detail.Name.IndexOf("SAMEHEIGHT") > -1) || this.m_SameHeight)
            {
                if (detail != null)
                {
                    float height = 0f;
                    foreach (DataDynamics.ActiveReports.ARControl control in detail.Controls)
                    {
                        if ((control != null) && (height < control.Height))
                        {
                            height = control.Height;
                        }
                    }
                    foreach (DataDynamics.ActiveReports.ARControl control in detail.Controls)
                    {
                        if (control != null)
                        {
                            control.Height = height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Masks the price-related fields in each detail row according to the Rights setting.
        /// </summary>
        private void ReportPageDetail_Format(object sender, EventArgs e)
        {
            Detail detail = sender as Detail;
            for (int i = 0; i < detail.Controls.Count; i++)
            {
                DataDynamics.ActiveReports.TextBox ctrl = detail.Controls[i] as DataDynamics.ActiveReports.TextBox;
                if (ctrl != null)
                {
                    this.SetRights(ctrl);
                }
            }
        }

        private void ReportPageFooter_Format(object sender, EventArgs e)
        {
            // Counts page-footer formats in pageTotal.
            this.pageTotal++;
        }

        /// <summary>
        /// Applies the same rights masking to the page header's text boxes.
        /// </summary>
        private void ReportPageHeader_Format(object sender, EventArgs e)
        {
            PageHeader header = sender as PageHeader;
            for (int i = 0; i < header.Controls.Count; i++)
            {
                DataDynamics.ActiveReports.TextBox ctrl = header.Controls[i] as DataDynamics.ActiveReports.TextBox;
                if (ctrl != null)
                {
                    this.SetRights(ctrl);
                }
            }
        }

        /// <summary>
        /// Writes the base layout to memory and parses it as XML read with Unicode encoding. It
        /// then adds the extended property attributes and the ErpSettings block and writes the
        /// result to the caller's stream.
        /// </summary>
        public void SaveLayoutExtend(System.IO.Stream stream)
        {
            using (MemoryStream layoutStream = new MemoryStream())
            {
                base.SaveLayout(layoutStream);
                layoutStream.Position = 0L;
                XmlDocument layoutDoc = new XmlDocument();
                using (XmlTextReader reader = new XmlTextReader(new StreamReader(layoutStream, Encoding.Unicode)))
                {
                    layoutDoc.Load(reader);
                    this.SaveProperty(layoutDoc);
                    this.SaveErpSettings(layoutDoc);
                    layoutDoc.Save(stream);
                    if (layoutDoc is IDisposable)
                    {
                        ((IDisposable) layoutDoc).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// File variant: saves the base layout to the file, reads it back, adds the same
        /// extensions, and overwrites the file.
        /// </summary>
        public void SaveLayoutExtend(string fileName)
        {
            base.SaveLayout(fileName);
            XmlDocument layoutDoc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                layoutDoc.Load(reader);
            }
            this.SaveProperty(layoutDoc);
            this.SaveErpSettings(layoutDoc);
            layoutDoc.Save(fileName);
            if (layoutDoc is IDisposable)
            {
                ((IDisposable) layoutDoc).Dispose();
            }
        }

        /// <summary>
        /// Serialises CommonDataSet's FieldTable and SqlTable as an ErpSettings element under the
        /// layout root. Nothing is written unless both tables exist. Pgm is written only when
        /// non-empty, and Text and SqlItm only for Type 3 fields. LoadErpSettings reads the same
        /// shape back.
        /// </summary>
        private void SaveErpSettings(XmlDocument layoutDoc)
        {
            if (((this.m_CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("FieldTable")) && this.m_CommonDataSet.Tables.Contains("SqlTable"))
            {
                XmlElement settingsElement = layoutDoc.CreateElement("ErpSettings");
                foreach (DataRow row in this.m_CommonDataSet.Tables[ "FieldTable" ].Select())
                {
                    XmlElement fieldElement = layoutDoc.CreateElement("Field");
                    fieldElement.SetAttribute("Type", row[ "Type" ].ToString());
                    fieldElement.SetAttribute("DataField", row[ "DataField" ].ToString());
                    if (row[ "Pgm" ].ToString() != "")
                    {
                        fieldElement.SetAttribute("Pgm", row[ "Pgm" ].ToString());
                    }
                    if (row[ "Type" ].ToString() == "3")
                    {
                        fieldElement.SetAttribute("Text", row[ "Text" ].ToString());
                        fieldElement.SetAttribute("SqlItm", row[ "SqlItm" ].ToString());
                    }
                    settingsElement.AppendChild(fieldElement);
                }
                foreach (DataRow row in this.m_CommonDataSet.Tables[ "SqlTable" ].Select())
                {
                    XmlElement sqlElement = layoutDoc.CreateElement("SqlSource");
                    sqlElement.SetAttribute("Itm", row[ "Itm" ].ToString());
                    sqlElement.SetAttribute("Sql", row[ "Sql" ].ToString());
                    settingsElement.AppendChild(sqlElement);
                }
                layoutDoc.DocumentElement.AppendChild(settingsElement);
            }
        }

        /// <summary>
        /// Rebuilds FieldTable and SqlTable from the first ErpSettings element. It creates
        /// CommonDataSet and the tables when they are missing, and clears existing tables so that a
        /// second load does not add duplicates. Without the element, CommonDataSet is left
        /// untouched.
        /// </summary>
        private void LoadErpSettings(XmlDocument layoutDoc)
        {
            XmlNode node = layoutDoc.SelectSingleNode("//ErpSettings");
            if (node != null)
            {
                if (this.m_CommonDataSet == null)
                {
                    this.m_CommonDataSet = new DataSet();
                }
                DataTable fieldTable;
                if (!this.m_CommonDataSet.Tables.Contains("FieldTable"))
                {
                    fieldTable = this.m_CommonDataSet.Tables.Add("FieldTable");
                    fieldTable.Columns.Add("Pgm");
                    fieldTable.Columns.Add("Type");
                    fieldTable.Columns.Add("DataField");
                    fieldTable.Columns.Add("Text");
                    fieldTable.Columns.Add("SqlItm", typeof(int));
                }
                else
                {
                    this.m_CommonDataSet.Tables[ "FieldTable" ].Clear();
                }
                DataTable sqlTable;
                if (!this.m_CommonDataSet.Tables.Contains("SqlTable"))
                {
                    sqlTable = this.m_CommonDataSet.Tables.Add("SqlTable");
                    sqlTable.Columns.Add("Itm", typeof(int));
                    sqlTable.Columns.Add("Sql");
                }
                else
                {
                    this.m_CommonDataSet.Tables[ "SqlTable" ].Clear();
                }
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name == "Field")
                    {
                        // Type and DataField are required attributes, and a missing one makes this
                        // line throw. Text, SqlItm and Pgm are optional and default to an empty
                        // string or 0.
                        string fieldType = childNode.Attributes[ "Type" ].Value;
                        string dataField = childNode.Attributes[ "DataField" ].Value;
                        string text = "";
                        if (childNode.Attributes[ "Text" ] != null)
                        {
                            text = childNode.Attributes[ "Text" ].Value;
                        }
                        int sqlItm = 0;
                        if (childNode.Attributes[ "SqlItm" ] != null)
                        {
                            // SqlItm and Itm are parsed as 16-bit integers, so values outside that
                            // range throw.
                            sqlItm = Convert.ToInt16(childNode.Attributes[ "SqlItm" ].Value);
                        }
                        string pgm = "";
                        if (childNode.Attributes[ "Pgm" ] != null)
                        {
                            pgm = childNode.Attributes[ "Pgm" ].Value;
                        }
                        DataRow fieldRow = this.m_CommonDataSet.Tables[ "FieldTable" ].NewRow();
                        fieldRow[ "Pgm" ] = pgm;
                        fieldRow[ "Type" ] = fieldType;
                        fieldRow[ "DataField" ] = dataField;
                        fieldRow[ "Text" ] = text;
                        fieldRow[ "SqlItm" ] = sqlItm;
                        this.m_CommonDataSet.Tables[ "FieldTable" ].Rows.Add(fieldRow);
                    }
                    else if (childNode.Name == "SqlSource")
                    {
                        // Sql and Itm are required on each SqlSource element.
                        string sql = childNode.Attributes[ "Sql" ].Value;
                        int itm = Convert.ToInt16(childNode.Attributes[ "Itm" ].Value);
                        DataRow sqlRow = this.m_CommonDataSet.Tables[ "SqlTable" ].NewRow();
                        sqlRow[ "Itm" ] = itm;
                        sqlRow[ "Sql" ] = sql;
                        this.m_CommonDataSet.Tables[ "SqlTable" ].Rows.Add(sqlRow);
                    }
                }
            }
        }

        /// <summary>
        /// The base load consumes the stream, so the stream is rewound and read a second time as
        /// XML to pick up the extended attributes and ErpSettings. The stream must therefore be
        /// seekable.
        /// </summary>
        public void LoadLayoutExtend(System.IO.Stream stream)
        {
            base.LoadLayout(stream);
            XmlDocument layoutDoc = new XmlDocument();
            stream.Position = 0L;
            using (XmlTextReader reader = new XmlTextReader(new StreamReader(stream, Encoding.Unicode)))
            {
                layoutDoc.Load(reader);
                this.LoadProperty(layoutDoc);
                this.LoadErpSettings(layoutDoc);
                if (layoutDoc is IDisposable)
                {
                    ((IDisposable) layoutDoc).Dispose();
                }
            }
        }

        /// <summary>
        /// File variant: the file is read once by the base loader and again as XML.
        /// </summary>
        public void LoadLayoutExtend(string fileName)
        {
            base.LoadLayout(fileName);
            XmlDocument layoutDoc = new XmlDocument();
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                layoutDoc.Load(reader);
                this.LoadProperty(layoutDoc);
                this.LoadErpSettings(layoutDoc);
                if (layoutDoc is IDisposable)
                {
                    ((IDisposable) layoutDoc).Dispose();
                }
            }
        }

        /// <summary>
        /// Looks up each EXTENDPROPERTY name by reflection on the runtime type and writes its value
        /// as a root attribute. String arrays are joined with commas and other values go through
        /// ToString, so booleans become True or False. A null value, such as an unset column list,
        /// writes no attribute.
        /// </summary>
        private void SaveProperty(XmlDocument layoutDoc)
        {
            XmlAttributeCollection attributes = layoutDoc.DocumentElement.Attributes;
            PropertyInfo info = null;
            Type type = base.GetType();
            foreach (string propertyName in this.EXTENDPROPERTY)
            {
                info = type.GetProperty(propertyName);
                if (info != null)
                {
                    object propertyValue = info.GetValue(this, null);
                    if (propertyValue != null)
                    {
                        if (propertyValue is string[])
                        {
                            layoutDoc.DocumentElement.SetAttribute(propertyName, string.Join(",", propertyValue as string[]));
                        }
                        else
                        {
                            layoutDoc.DocumentElement.SetAttribute(propertyName, info.GetValue(this, null).ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads back the attributes that SaveProperty wrote; an absent attribute leaves the
        /// property as it is. Arrays are split on commas, so LadderViewColumns="ITM,PRD_NO" gives
        /// two names, and a column name containing a comma would split in two. Booleans go through
        /// Convert.ToBoolean, which accepts True and False.
        /// </summary>
        private void LoadProperty(XmlDocument layoutDoc)
        {
            XmlAttributeCollection attributes = layoutDoc.DocumentElement.Attributes;
            XmlNode node = null;
            PropertyInfo info = null;
            Type type = base.GetType();
            foreach (string propertyName in this.EXTENDPROPERTY)
            {
                node = attributes.GetNamedItem(propertyName);
                if (node != null)
                {
                    info = type.GetProperty(propertyName);
                    if (info != null)
                    {
                        if (info.PropertyType.FullName == "System.String[]")
                        {
                            info.SetValue(this, node.Value.Split(new char[] { ',' }), null);
                        }
                        else if (info.PropertyType.FullName == "System.Boolean")
                        {
                            info.SetValue(this, Convert.ToBoolean(node.Value), null);
                        }
                        else
                        {
                            info.SetValue(this, node.Value, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Connection string used by the report's own query and by the signature lookups.
        /// </summary>
        [Browsable(false)]
        public string ConnString
        {
            get
            {
                return this._connStr;
            }
            set
            {
                this._connStr = value;
            }
        }

        /// <summary>
        /// Sizes the paper so that all rows fit one page, instead of padding. Invoice slicing
        /// switches it off during the start handler.
        /// </summary>
        [DefaultValue(false), Category("OnlineERP"), Browsable(true), Bindable(true), Description("自动调整纸长，如：POS小票")]
        public bool AutoAdjustPaperHeight
        {
            get
            {
                return this.bAutoAdjustPaperHeight;
            }
            set
            {
                if (!this.bAutoAdjustPaperHeight.Equals(value))
                {
                    this.bAutoAdjustPaperHeight = value;
                }
            }
        }

        /// <summary>
        /// Decimal columns whose zero values should print empty. They are saved in the layout as a
        /// comma-separated list.
        /// </summary>
        [Description("0值需要清空的字段"), Category("OnlineERP"), Bindable(true), Browsable(true), DefaultValue("")]
        public string[] ClearNullColumns
        {
            get
            {
                return this.sClearNullColumns;
            }
            set
            {
                this.sClearNullColumns = value;
            }
        }

        /// <summary>
        /// Lookup tables for the Get helpers and storage for the ErpSettings block. NoSql reports
        /// whether FieldTable is present.
        /// </summary>
        [Browsable(false)]
        public System.Data.DataSet CommonDataSet
        {
            get
            {
                return this.m_CommonDataSet;
            }
            set
            {
                this.m_CommonDataSet = value;
            }
        }

        /// <summary>
        /// Applies equal control heights to every detail section, not only to those named with
        /// SAMEHEIGHT.
        /// </summary>
        [Bindable(true), DefaultValue(false), Category("OnlineERP"), Description("是否自动计算列宽,并将内个单元格保持相同的高度"), Browsable(true)]
        public bool SameHeight
        {
            get
            {
                return this.m_SameHeight;
            }
            set
            {
                this.m_SameHeight = value;
            }
        }

        [Browsable(false)]
        public Hashtable ExtendParameter
        {
            get
            {
                return this._extendParameter;
            }
            set
            {
                this._extendParameter = value;
            }
        }

        /// <summary>
        /// Columns whose consecutive repeated values print only once. They are saved in the layout
        /// as a comma-separated list.
        /// </summary>
        [Browsable(true), Bindable(true), Category("OnlineERP"), Description("需要阶梯显示的字段"), DefaultValue("")]
        public string[] LadderViewColumns
        {
            get
            {
                return this.sLadderViewColumns;
            }
            set
            {
                this.sLadderViewColumns = value;
            }
        }

        [Browsable(false)]
        public bool IsMultiBilNo
        {
            get
            {
                return this.m_IsMultiBilNo;
            }
            set
            {
                this.m_IsMultiBilNo = value;
            }
        }

        /// <summary>
        /// The 1-based invoice to print. Slicing also needs InvQty to be non-zero.
        /// </summary>
        [Browsable(false)]
        public int InvNum
        {
            get
            {
                return this.m_InvNum;
            }
            set
            {
                this.m_InvNum = value;
            }
        }

        /// <summary>
        /// Rows per invoice. Together with InvNum, it decides which rows survive and whether
        /// INV_TOT controls show.
        /// </summary>
        [Browsable(false)]
        public int InvQty
        {
            get
            {
                return this.m_InvQty;
            }
            set
            {
                this.m_InvQty = value;
            }
        }

        /// <summary>
        /// Pads the data with empty rows to fill the last page. It is ignored while
        /// AutoAdjustPaperHeight is on.
        /// </summary>
        [Description("是否补空行"), DefaultValue(true), Category("OnlineERP"), Bindable(true), Browsable(true)]
        public bool FillBlank
        {
            get
            {
                return this.bFillBlank;
            }
            set
            {
                if (!this.bFillBlank.Equals(value))
                {
                    this.bFillBlank = value;
                }
            }
        }

        /// <summary>
        /// Use 0 for simplified Chinese and any other value for traditional Chinese in amount
        /// conversion.
        /// </summary>
        [Browsable(false)]
        public int ReportLanguage
        {
            get
            {
                return this._rpt_LNG;
            }
            set
            {
                this._rpt_LNG = value;
            }
        }

        [Browsable(false)]
        public string ReportDescriptionCN
        {
            get
            {
                return this._rpt_DSC_CN;
            }
            set
            {
                this._rpt_DSC_CN = value;
            }
        }

        [Browsable(false)]
        public string ReportDescriptionTW
        {
            get
            {
                return this._rpt_DSC_TW;
            }
            set
            {
                this._rpt_DSC_TW = value;
            }
        }

        [Browsable(false)]
        public string ReportDescriptionEN
        {
            get
            {
                return this._rpt_DSC_EN;
            }
            set
            {
                this._rpt_DSC_EN = value;
            }
        }

        [Browsable(false)]
        public string ReportProgarmName
        {
            get
            {
                return this._rpt_PGM;
            }
            set
            {
                this._rpt_PGM = value;
            }
        }

        [Browsable(false)]
        public string ReportModel
        {
            get
            {
                return this._rpt_MOD;
            }
            set
            {
                this._rpt_MOD = value;
            }
        }

        [Browsable(false)]
        public string ParameterValue
        {
            get
            {
                return this._parameterValue;
            }
            set
            {
                this._parameterValue = value;
            }
        }

        /// <summary>
        /// Extra parameters added to the report's own query after the built-in ones.
        /// </summary>
        [Browsable(false)]
        public System.Data.SqlClient.SqlParameter[] SqlParameter
        {
            get
            {
                return this._pts;
            }
            set
            {
                this._pts = value;
            }
        }

        /// <summary>
        /// Command type for the report's own query, settable by subclasses.
        /// </summary>
        [Browsable(false)]
        protected CommandType SqlCommandType
        {
            get
            {
                return this._commandType;
            }
            set
            {
                this._commandType = value;
            }
        }

        /// <summary>
        /// Query run when the data source is neither a DataSet nor an SqlDBDataSource.
        /// </summary>
        [Browsable(false)]
        protected string SqlString
        {
            get
            {
                return this._sqlString;
            }
            set
            {
                this._sqlString = value;
            }
        }

        /// <summary>
        /// True when CommonDataSet holds a FieldTable, as it does after loading a layout that
        /// carries ErpSettings.
        /// </summary>
        [Browsable(false)]
        public bool NoSql
        {
            get
            {
                return ((this.m_CommonDataSet != null) && this.m_CommonDataSet.Tables.Contains("FieldTable"));
            }
        }

        /// <summary>
        /// Target language of the amount text. CHS and CHT differ only in the final conversion to
        /// traditional characters, and VN is handled only by the footer DX_VN path.
        /// </summary>
        public enum AcReportLangType
        {
            CHS,
            CHT,
            VN
        }

        public class ChineseConvert
        {
            /// <summary>
            /// Spells a money amount in uppercase Chinese. The absolute value becomes whole cents,
            /// truncating any further places, and each place from 10^9 of the unit down to cents is
            /// read by division and modulo; higher places are lost to the modulo. started
            /// suppresses leading zero places, and 亿 and 万 are written once reached. A zero place
            /// after a non-zero one writes a single 零, and a 零 just before 万 or the unit is
            /// dropped. Zero gives 零 plus the unit, negatives get a 负 prefix, and any exception
            /// gives an empty string.
            /// </summary>
            public static string FormatToCurrency(decimal pAmtn, string unit, AcReportLangType langType)
            {
                try
                {
                    string text = "";
                    bool started = false;
                    decimal absCents = Math.Abs(pAmtn * 100M);
                    // Example 1005.30: the cent count is 100530. Thousands 1 gives 壹仟, and
                    // hundreds 0 after a non-zero thousands place gives 零. Tens 0 adds nothing,
                    // units 5 gives 伍元, and tenths 3 gives 叁角, for a result of 壹仟零伍元叁角.
                    long cents = (long) absCents;
                    int billions = (int) ((cents / 100000000000L) % 10L);
                    if ((billions != 0) && !started)
                    {
                        started = true;
                    }
                    if (started && (billions != 0))
                    {
                        text = text + GetUpText(billions) + "拾";
                    }
                    int hundredMillions = (int) ((cents / 10000000000L) % 10L);
                    if ((hundredMillions != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (hundredMillions != 0)
                        {
                            text = text + GetUpText(hundredMillions) + "亿";
                        }
                        else
                        {
                            text = text + "亿";
                        }
                    }
                    int tenMillions = (int) ((cents / 1000000000L) % 10L);
                    if ((tenMillions != 0) && !started)
                    {
                        started = true;
                    }
                    if (started && (tenMillions != 0))
                    {
                        text = text + GetUpText(tenMillions) + "仟";
                    }
                    int millions = (int) ((cents / 100000000L) % 10L);
                    if ((millions != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (millions != 0)
                        {
                            text = text + GetUpText(millions) + "佰";
                        }
                        else if (tenMillions != 0)
                        {
                            text = text + GetUpText(millions);
                        }
                    }
                    int hundredThousands = (int) ((cents / 10000000L) % 10L);
                    if ((hundredThousands != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (hundredThousands != 0)
                        {
                            text = text + GetUpText(hundredThousands) + "拾";
                        }
                        else if (millions != 0)
                        {
                            text = text + GetUpText(hundredThousands);
                        }
                    }
                    int tenThousands = (int) ((cents / 1000000L) % 10L);
                    if ((tenThousands != 0) && !started)
                    {
                        started = true;
                    }
                    // Example 20000: tenThousands 2 gives 贰万, and thousands 0 gives 零. Hundreds
                    // and tens add nothing, and units 0 strip the trailing 零 before the unit is
                    // added, giving 贰万元.
                    if (started)
                    {
                        if (tenThousands != 0)
                        {
                            text = text + GetUpText(tenThousands) + "万";
                        }
                        else if (hundredThousands != 0)
                        {
                            text = text + "万零";
                        }
                        else
                        {
                            if (text.EndsWith("零"))
                            {
                                text = text.Substring(0, text.Length - 1);
                            }
                            text = text + "万";
                        }
                    }
                    int thousands = (int) ((cents / 100000L) % 10L);
                    if ((thousands != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (thousands != 0)
                        {
                            text = text + GetUpText(thousands) + "仟";
                        }
                        else if (tenThousands != 0)
                        {
                            text = text + GetUpText(thousands);
                        }
                    }
                    int hundreds = (int) ((cents / 10000L) % 10L);
                    if ((hundreds != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (hundreds != 0)
                        {
                            text = text + GetUpText(hundreds) + "佰";
                        }
                        else if (thousands != 0)
                        {
                            text = text + GetUpText(hundreds);
                        }
                    }
                    int tens = (int) ((cents / 1000L) % 10L);
                    if ((tens != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (tens != 0)
                        {
                            text = text + GetUpText(tens) + "拾";
                        }
                        else if (hundreds != 0)
                        {
                            text = text + GetUpText(tens);
                        }
                    }
                    int units = (int) ((cents / 100L) % 10L);
                    if ((units != 0) && !started)
                    {
                        started = true;
                    }
                    if (started)
                    {
                        if (units != 0)
                        {
                            text = text + GetUpText(units) + unit;
                        }
                        else
                        {
                            if (text.EndsWith("零"))
                            {
                                text = text.Substring(0, text.Length - 1);
                            }
                            text = text + unit;
                        }
                    }
                    int tenths = (int) ((cents / 10L) % 10L);
                    if ((tenths != 0) && !started)
                    {
                        started = true;
                    }
                    if (started && (tenths != 0))
                    {
                        // 整 can arrive only through the unit argument. It is removed before 角 or 分
                        // so that it does not sit in the middle of the amount.
                        if (text.EndsWith("整"))
                        {
                            text = text.Substring(0, text.Length - 1);
                        }
                        text = text + GetUpText(tenths) + "角";
                    }
                    int hundredths = (int) (cents % 10L);
                    if ((hundredths != 0) && !started)
                    {
                        started = true;
                    }
                    if (started && (hundredths != 0))
                    {
                        if (text.EndsWith("整"))
                        {
                            text = text.Substring(0, text.Length - 1);
                        }
                        text = text + GetUpText(hundredths) + "分";
                    }
                    if (text.Trim() == "")
                    {
                        text = "零" + unit;
                    }
                    string sign = "";
                    if (pAmtn < 0M)
                    {
                        sign = "负";
                    }
                    return FormatString(sign + text, langType);
                }
                catch
                {
                }
                return "";
            }

            /// <summary>
            /// Spells a plain decimal number string in uppercase Chinese. An optional leading minus
            /// becomes 负, the integer part gets place units through StrToInt, and each fraction
            /// digit is read singly after 点. For example, -12.05 gives 负壹拾贰点零伍, .5 is read as 0.5,
            /// and 12. is read as 12. An empty string returns empty.
            /// </summary>
            public static string FormatToNumber(string p_num, AcReportLangType langType)
            {
                if (p_num.Length == 0)
                {
                    return "";
                }
                string result = "";
                if (p_num[0] == '-')
                {
                    result = "负";
                    p_num = p_num.Remove(0, 1);
                }
                char firstChar = p_num[0];
                if (firstChar.ToString() == ".")
                {
                    p_num = "0" + p_num;
                }
                if (p_num[p_num.Length - 1].ToString() == ".")
                {
                    p_num = p_num.Remove(p_num.Length - 1, 1);
                }
                if (p_num.IndexOf(".") > -1)
                {
                    result = result + StrToInt(p_num.Substring(0, p_num.IndexOf("."))) + "点" + StrToDouble(p_num.Substring(p_num.IndexOf(".") + 1));
                }
                else
                {
                    result = result + StrToInt(p_num);
                }
                return FormatString(result, langType);
            }

            /// <summary>
            /// Only CHT changes the text, through the Visual Basic StrConv conversion to
            /// traditional Chinese. CHS and VN text passes through unchanged.
            /// </summary>
            private static string FormatString(string text, AcReportLangType langType)
            {
                if (langType == AcReportLangType.CHT)
                {
                    return Strings.StrConv(text, VbStrConv.TraditionalChinese, 0x804);
                }
                return text;
            }

            /// <summary>
            /// Returns the uppercase financial digit for 0 to 9; any other value gives an empty
            /// string.
            /// </summary>
            public static string GetUpText(int digit)
            {
                string upText = "";
                switch (digit)
                {
                    case 0:
                        upText = "零";
                        break;
                    case 1:
                        upText = "壹";
                        break;
                    case 2:
                        upText = "贰";
                        break;
                    case 3:
                        upText = "叁";
                        break;
                    case 4:
                        upText = "肆";
                        break;
                    case 5:
                        upText = "伍";
                        break;
                    case 6:
                        upText = "陆";
                        break;
                    case 7:
                        upText = "柒";
                        break;
                    case 8:
                        upText = "捌";
                        break;
                    case 9:
                        upText = "玖";
                        break;
                }
                return upText;
            }

            /// <summary>
            /// Maps a digit character through its position in 0123456789. A non-digit gives index
            /// -1, and the lookup throws.
            /// </summary>
            public static char NumToChinese(char x)
            {
                string chineseDigits;
                string digits = "0123456789";
                chineseDigits = "零壹贰叁肆伍陆柒捌玖";
                return chineseDigits[digits.IndexOf(x)];
            }

            /// <summary>
            /// Reads each fraction digit on its own, without place units.
            /// </summary>
            private static string StrToDouble(string x)
            {
                string result = "";
                for (int i = 0; i < x.Length; i++)
                {
                    result = result + NumToChinese(x[i]);
                }
                return result;
            }

            /// <summary>
            /// Splits the integer string into groups of four digits from the right, spells each
            /// group with WanStrToInt, and joins them with 亿 and 万. A lower group whose thousands
            /// place is zero gets a 零 in front. Then a 零 before 万 drops the 万, runs of 零 collapse,
            /// and a trailing 零 is removed. For example, 10005 gives 壹 + 万 + 零 + 零伍 = 壹万零零伍, which
            /// collapses to 壹万零伍. More than twelve digits overruns the place-unit table in
            /// WanStrToInt.
            /// </summary>
            private static string StrToInt(string x)
            {
                string result;
                int length = x.Length;
                if (length <= 4)
                {
                    result = WanStrToInt(x);
                }
                else if (length <= 8)
                {
                    string unitGroup;
                    result = WanStrToInt(x.Substring(0, length - 4)) + "万";
                    if (WanStrToInt(x.Substring(length - 4, 4)).IndexOf("仟") != -1)
                    {
                        result = result + WanStrToInt(x.Substring(length - 4, 4));
                    }
                    else
                    {
                        unitGroup = WanStrToInt(x.Substring(length - 4, 4));
                        if (unitGroup != "")
                        {
                            result = result + "零" + unitGroup;
                        }
                        else
                        {
                            result = result + unitGroup;
                        }
                    }
                }
                else
                {
                    result = WanStrToInt(x.Substring(0, length - 8)) + "亿";
                    if (WanStrToInt(x.Substring(length - 8, 4)).IndexOf("仟") != -1)
                    {
                        result = result + WanStrToInt(x.Substring(length - 8, 4));
                    }
                    else
                    {
                        string wanGroup = WanStrToInt(x.Substring(length - 8, 4));
                        if (wanGroup != "")
                        {
                            result = result + "零" + wanGroup;
                        }
                        else
                        {
                            result = result + wanGroup;
                        }
                    }
                    result = result + "万";
                    if (WanStrToInt(x.Substring(length - 4, 4)).IndexOf("仟") != -1)
                    {
                        result = result + WanStrToInt(x.Substring(length - 4, 4));
                    }
                    else
                    {
                        string unitGroup = WanStrToInt(x.Substring(length - 4, 4));
                        if (unitGroup != "")
                        {
                            result = result + "零" + unitGroup;
                        }
                        else
                        {
                            result = result + unitGroup;
                        }
                    }
                }
                int index = result.IndexOf("零万");
                if (index != -1)
                {
                    result = result.Remove(index + 1, 1);
                }
                for (index = result.IndexOf("零零"); index != -1; index = result.IndexOf("零零"))
                {
                    result = result.Remove(index, 1);
                }
                if ((result[result.Length - 1] == '零') && (result.Length > 1))
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result;
            }

            /// <summary>
            /// Spells up to four digits, with each place unit taken by the digit's distance from
            /// the right. Zeros emit a bare 零, runs of 零 collapse, and a trailing 零 is dropped
            /// unless it is the only character. For example, 1020 builds 壹仟零贰拾零 and ends as 壹仟零贰拾,
            /// while 0000 becomes 零, which StrToInt later trims. An empty string throws on the
            /// last-character test.
            /// </summary>
            private static string WanStrToInt(string x)
            {
                string[] placeUnits = new string[] { "", "拾", "佰", "仟" };
                string result = "";
                for (int i = x.Length - 1; i >= 0; i--)
                {
                    if (x[i] == '0')
                    {
                        result = NumToChinese(x[i]) + result;
                    }
                    else
                    {
                        result = NumToChinese(x[i]) + placeUnits[(x.Length - 1) - i] + result;
                    }
                }
                int index = result.IndexOf("零零");
                while (index != -1)
                {
                    result = result.Remove(index, 1);
                    index = result.IndexOf("零零");
                }
                if ((result[result.Length - 1] == '零') && (result.Length > 1))
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                if ((result.Length >= 2) && (result.Substring(0, 2) == "零拾"))
                {
                    result = result.Remove(0, 1);
                }
                return result;
            }
        }

        public class VietnameseConvert
        {
            /// <summary>
            /// Spells an integer amount string in Vietnamese words. The string is cut into
            /// three-digit groups from the right, and group j is spelled with type j + 2. So the
            /// first group carries đồng and later groups carry ngàn, triệu and tỷ, with each
            /// group's words placed in front of the previous ones. The first letter is upper-cased.
            /// Zero gives lẻ, and more than four groups overrun the unit table.
            /// </summary>
            public static string getVndmoney(string money)
            {
                if (!string.IsNullOrEmpty(money) && (Convert.ToDecimal(money) == 0M))
                {
                    return "lẻ";
                }
                int length = money.Length;
                ArrayList moneyGroups = new ArrayList();
                // Example 1500: the groups are 500 and 1, giving năm trăm đồng and một ngàn, which
                // join as Một ngàn năm trăm đồng with a trailing space.
                for (int i = length; i >= 3; i -= 3)
                {
                    moneyGroups.Add(ReportBase.Substring(money, i - 3, i));
                }
                if ((length % 3) > 0)
                {
                    // The one or two leading digits left over form the last group, so 12345 gives
                    // the groups 345 and 12.
                    moneyGroups.Add(ReportBase.Substring(money, 0, length - (moneyGroups.Count * 3)));
                }
                StringBuilder builder = new StringBuilder(500);
                string words = "";
                if ((moneyGroups != null) && (moneyGroups.Count > 0))
                {
                    for (int j = 0; j < moneyGroups.Count; j++)
                    {
                        builder.Append(getVnd(Convert.ToString(moneyGroups[j]), Convert.ToString(j + 2)));
                        if (!"".Equals(words))
                        {
                            words = getVnd(Convert.ToString(moneyGroups[j]), Convert.ToString(j + 2)) + words;
                            continue;
                        }
                        words = getVnd(Convert.ToString(moneyGroups[j]), Convert.ToString(j + 2));
                    }
                }
                return ReportBase.Substring(words, 0, 1).ToUpper() + ReportBase.Substring(words, 1, words.Length);
            }

            /// <summary>
            /// Spells one group of up to three digits. Hundreds give the digit plus trăm, or không
            /// trăm when a three-digit group holds 1 to 99. Tens of 20 and more give the digit plus
            /// mươi, with a final 1 read as mốt and a final 5 read as lăm. Values 10 to 19 give
            /// mười, with 5 read as lăm, and 1 to 9 after a zero tens place give lẻ and the digit.
            /// For example, 021 gives không trăm hai mươi mốt.
            /// </summary>
            private static string getVnd(string money, string types)
            {
                string[] numberWords = new string[] { 
                    "lẻ", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín", "mười", "mươi", "lăm", "mốt", "không", 
                    "chẵn"
                 };
                string[] unitWords = new string[] { "đồng", "chục", "trăm", "ngàn", "triệu", "tỷ" };
                StringBuilder builder = new StringBuilder(300);
                bool isZero = false;
                if (money.Length == 3)
                {
                    if (Convert.ToInt32(money) >= 100)
                    {
                        builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 0, 1))]).Append(" ").Append(unitWords[2]).Append(" ");
                    }
                    else if (Convert.ToInt32(money) > 0)
                    {
                        builder.Append(numberWords[14]).Append(" ").Append(unitWords[2]).Append(" ");
                    }
                    if (Convert.ToInt32(ReportBase.Substring(money, 1, 3)) >= 10)
                    {
                        if (Convert.ToInt32(ReportBase.Substring(money, 1, 3)) >= 20)
                        {
                            if ("1".Equals(ReportBase.Substring(money, 2, 3)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[13]).Append(" ");
                            }
                            else if ("5".Equals(ReportBase.Substring(money, 2, 3)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[12]).Append(" ");
                            }
                            else if (!"0".Equals(ReportBase.Substring(money, 2, 3)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 2, 3))]).Append(" ");
                            }
                            else
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ").Append(numberWords[11]).Append(" ");
                            }
                        }
                        else if ("5".Equals(ReportBase.Substring(money, 2, 3)))
                        {
                            builder.Append(numberWords[10]).Append(" ").Append(numberWords[12]).Append(" ");
                        }
                        else if (!"0".Equals(ReportBase.Substring(money, 2, 3)))
                        {
                            builder.Append(numberWords[10]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 2, 3))]).Append(" ");
                        }
                        else
                        {
                            builder.Append(numberWords[10]).Append(" ");
                        }
                    }
                    else if (Convert.ToInt32(ReportBase.Substring(money, 1, 3)) > 0)
                    {
                        builder.Append(numberWords[0]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 2, 3))]).Append(" ");
                    }
                    if (Convert.ToInt32(money) == 0)
                    {
                        isZero = true;
                    }
                }
                else if (money.Length == 2)
                {
                    if (Convert.ToInt32(money) >= 10)
                    {
                        if (Convert.ToInt32(money) >= 20)
                        {
                            if ("1".Equals(ReportBase.Substring(money, 1, 2)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 0, 1))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[13]).Append(" ");
                            }
                            else if ("5".Equals(ReportBase.Substring(money, 1, 2)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 0, 1))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[12]).Append(" ");
                            }
                            else if (!"0".Equals(ReportBase.Substring(money, 1, 2)))
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 0, 1))]).Append(" ").Append(numberWords[11]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ");
                            }
                            else
                            {
                                builder.Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 0, 1))]).Append(" ").Append(numberWords[11]).Append(" ");
                            }
                        }
                        else if ("5".Equals(ReportBase.Substring(money, 1, 2)))
                        {
                            builder.Append(numberWords[10]).Append(" ").Append(numberWords[12]).Append(" ");
                        }
                        else if (!"0".Equals(ReportBase.Substring(money, 1, 2)))
                        {
                            builder.Append(numberWords[10]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ");
                        }
                        else
                        {
                            builder.Append(numberWords[10]).Append(" ");
                        }
                    }
                    else if (Convert.ToInt32(money) > 0)
                    {
                        builder.Append(numberWords[0]).Append(" ").Append(numberWords[Convert.ToInt32(ReportBase.Substring(money, 1, 2))]).Append(" ");
                    }
                    else
                    {
                        isZero = true;
                    }
                }
                else
                {
                    // A one-digit group is just its digit word.
                    builder.Append(numberWords[Convert.ToInt32(money)]).Append(" ");
                }
                // Groups other than the đồng group add their unit only when non-zero, so 1000000
                // skips ngàn. The đồng group always adds đồng, followed by chẵn when all its
                // digits are zero. For example, 1000 gives Một ngàn đồng chẵn.
                if (!"2".Equals(types))
                {
                    if (Convert.ToInt32(money) > 0)
                    {
                        builder.Append(unitWords[Convert.ToInt32(types)]).Append(" ");
                    }
                }
                else
                {
                    builder.Append(unitWords[0]).Append(" ");
                    if (isZero)
                    {
                        builder.Append(numberWords[15]).Append(" ");
                    }
                }
                return builder.ToString();
            }
        }
    }
}
