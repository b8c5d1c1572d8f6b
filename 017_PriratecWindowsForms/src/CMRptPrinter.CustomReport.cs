/*
 * Builds an ActiveReports report in code from the settings on this print dialog and the column
 * layout held by the form. Page size, orientation and margins come from the dialog controls. A
 * page header is then laid out from top to bottom: company name, caption, print date, page
 * counter, header parameters and a row of column titles, while a running sum records how tall the
 * header must be. Titles and data cells are built in parallel lists, so each detail text box takes
 * the x position and width of its title, and merged or grouped columns get extra stacked rows. A
 * footer with the tail parameters and optional page-breaking group sections complete the report,
 * and one measurement Graphics in inches sizes all text and is disposed when the method ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Priratec.ActiveReport;
using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class CMRptPrinter : CMForm
    {
        /// <summary>
        /// 创建自定义报表
        /// </summary>
        private ReportBase CreateCustomReport()
        {
            // The report is licensed with the key stored in DRP_Prop under "DataDynamicsARLic"
            // before any page or layout setting is applied.
            ReportBase report = new ReportBase();
            report.SetLicense(Global.CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());

            ((DataDynamics.ActiveReports.ActiveReport3)(report)).MasterReport = false;
            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.DefaultPaperSize = false;
            // ExtendParameter starts empty and only receives DETAIL_HEIGHT and DETAIL_MERGE
            // further down, when merge groups exist.
            report.ExtendParameter = new Hashtable();

            // The combo text picks the paper kind; any entry other than A4, A3 or B4 leaves the
            // report's paper kind as it was.
            switch (((ComboBox)this.lstPaperKind).SelectedItem.ToString())
            {
                case "A4":
                    ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.PaperKind = PaperKind.A4;
                    break;
                case "A3":
                    ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.PaperKind = PaperKind.A3;
                    break;
                case "B4":
                    ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.PaperKind = PaperKind.B4;
                    break;
            }

            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Orientation = ((RadioButton)this.rbDirection1).Checked ? PageOrientation.Portrait : PageOrientation.Landscape;
            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Bottom = (float)((decimal)this.numMartinBottom.Value) / 10.0f / 2.54f;
            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Top = (float)((decimal)this.numMartinTop.Value) / 10.0f / 2.54f;
            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Left = (float)((decimal)this.numMartinLeft.Value) / 10.0f / 2.54f;
            ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Right = (float)((decimal)this.numMartinRight.Value) / 10.0f / 2.54f;

            // The margin arithmetic treats the boxes as millimetres: dividing by 10 gives
            // centimetres and by 2.54 gives inches, so 20 becomes about 0.787 in. Printable width
            // is the paper's horizontal extent minus both side margins and a 0.05 in allowance; in
            // landscape that extent is the paper height. For example, 8.27 in paper with 0.787 in
            // side margins gives 8.27 - 1.574 - 0.05 = 6.646 in.
            if (((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Orientation == PageOrientation.Portrait)
            {
                ((DataDynamics.ActiveReports.ActiveReport3)(report)).PrintWidth = ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.PaperWidth - ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Left - ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Right - 0.05f;
            }
            else
            {
                ((DataDynamics.ActiveReports.ActiveReport3)(report)).PrintWidth = ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.PaperHeight - ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Left - ((DataDynamics.ActiveReports.ActiveReport3)(report)).PageSettings.Margins.Right - 0.05f;
            }
            
            // Text is measured with a Graphics taken from the report printer's settings, so string
            // sizes follow that printer; the finally block disposes it whatever happens below.
            Graphics g = ((DataDynamics.ActiveReports.ActiveReport3)(report)).Document.Printer.PrinterSettings.CreateMeasurementGraphics();
            try
            {
            // With inches as the page unit, MeasureString returns inches, the same unit as the
            // margins and PrintWidth, so measured sizes serve directly as control sizes and
            // positions.
            g.PageUnit = GraphicsUnit.Inch;
            float printWidth = ((DataDynamics.ActiveReports.ActiveReport3)(report)).PrintWidth;

            DataDynamics.ActiveReports.PageHeader header = new DataDynamics.ActiveReports.PageHeader();

            // h is the y position of the next header row. detail_height sums the vertical space
            // reserved for the header and finally becomes header.Height; the two advance together
            // except where side-by-side blocks share rows.
            float h = 0;
            float detail_height = 0;
            DataDynamics.ActiveReports.Label lbCompanyName = new DataDynamics.ActiveReports.Label();
            lbCompanyName.Font = ((Control)this.btnCompanyFont).Font;
            // Only an empty Company string triggers the fallback to the name in the global company
            // information.
            if (_printDocInfo.Company != "")
            {
                lbCompanyName.Text = _printDocInfo.Company;
            }
            else
            {
                lbCompanyName.Text = Global.CompHelper.Information.CompanyInfo.NAME;
            }
            lbCompanyName.Alignment = TextAlignment.Center;
            lbCompanyName.Size = g.MeasureString(lbCompanyName.Text, lbCompanyName.Font);
            // Centred by offsetting the label by half the unused width: with PrintWidth 6.6 and a
            // 2.0 in wide name, x is 2.3.
            lbCompanyName.Location = new PointF((printWidth - lbCompanyName.Size.Width) / 2, h);
            header.Controls.Add(lbCompanyName);
            // A 0.02 in gap follows the company name; the caption below is followed by 0.05 in.
            h += lbCompanyName.Size.Height + 0.02f;
            detail_height += (lbCompanyName.Size.Height + 0.02f);

            // The caption uses the title font and is centred the same way as the company name.
            DataDynamics.ActiveReports.Label lbCaption = new DataDynamics.ActiveReports.Label();
            lbCaption.Font = ((Control)this.btnTitleFont).Font;
            lbCaption.Text = _printDocInfo.Caption;
            lbCaption.Alignment = TextAlignment.Center;
            lbCaption.Size = g.MeasureString(lbCaption.Text, lbCaption.Font);
            lbCaption.Location = new PointF((printWidth - lbCaption.Size.Width) / 2, h);
            header.Controls.Add(lbCaption);
            h += lbCaption.Size.Height + 0.05f;
            detail_height += (lbCaption.Size.Height + 0.05f);

            // h2 keeps the y where the date row starts, because the header parameters are later
            // drawn in a left column from this same y, beside the date and page rows on the right.
            float h2 = h;
            DataDynamics.ActiveReports.Label lbDate = new DataDynamics.ActiveReports.Label();
            lbDate.Font = ((Control)this.btnContentFont).Font;
            // The date is today when the system-date box is checked, otherwise the value of
            // txtPrintDate; either way it is formatted yyyy-MM-dd after the ACC.TF_FT.PRT_DATE
            // resource text.
            if (((CheckBox)cCheckISSysDate).Checked)
            {
                lbDate.Text = Global.ResourceHelper.ResourceManager["ACC.TF_FT.PRT_DATE"] + ":  " + System.Convert.ToDateTime(DateTime.Today).ToString("yyyy-MM-dd");
            }
            else
            {
                lbDate.Text = Global.ResourceHelper.ResourceManager["ACC.TF_FT.PRT_DATE"] + ":  " + System.Convert.ToDateTime(txtPrintDate.Value).ToString("yyyy-MM-dd");
            }
            lbDate.Size = g.MeasureString(lbDate.Text, lbDate.Font);
            // The date label is right-aligned so that it ends 0.01 in before the printable right
            // edge.
            lbDate.Location = new PointF(printWidth - lbDate.Size.Width - 0.01f, h);
            header.Controls.Add(lbDate);
            detail_height += (lbDate.Size.Height + 0.05f);
            h += (lbDate.Size.Height + 0.05f);

            // The page row sits one row below the date, in the same right-hand block.
            DataDynamics.ActiveReports.Label lbPage = new DataDynamics.ActiveReports.Label();
            lbPage.Font = ((Control)this.btnContentFont).Font;
            lbPage.Text = Global.ResourceHelper.ResourceManager["ACC.HINT.PAGE"] + ":";
            lbPage.Size = g.MeasureString(lbPage.Text, lbPage.Font);
            // The page row starts at the date label's x, computed from the date's width, so both
            // rows share a left edge even when the page text is shorter.
            lbPage.Location = new PointF(printWidth - lbDate.Size.Width - 0.01f, h);

            DataDynamics.ActiveReports.TextBox txtPage = new DataDynamics.ActiveReports.TextBox();
            txtPage.Font = ((Control)this.btnContentFont).Font;
            // "000" only sizes the box for three digits; the shown value comes from the summary
            // settings when the report runs.
            txtPage.Text = "000";
            txtPage.Size = g.MeasureString(txtPage.Text, txtPage.Font);
            txtPage.Location = new PointF(printWidth - lbDate.Size.Width - 0.01f + lbPage.Width, h);
            // A PageCount summary that runs over all pages counts pages as they are produced,
            // which gives the current page number.
            txtPage.SummaryRunning = SummaryRunning.All;
            txtPage.SummaryType = SummaryType.PageCount;

            DataDynamics.ActiveReports.Label lbSeperator = new DataDynamics.ActiveReports.Label();
            lbSeperator.Font = ((Control)this.btnContentFont).Font;
            lbSeperator.Text = "/";
            lbSeperator.Size = g.MeasureString(lbSeperator.Text, lbSeperator.Font);
            // Each piece of the "Page: n / m" row is placed right after the previous one by adding
            // up their widths.
            lbSeperator.Location = new PointF(printWidth - lbDate.Size.Width - 0.01f + lbPage.Width + txtPage.Width, h);

            DataDynamics.ActiveReports.TextBox txtPageSum = new DataDynamics.ActiveReports.TextBox();
            txtPageSum.Font = ((Control)this.btnContentFont).Font;
            txtPageSum.Text = "000";
            txtPageSum.Size = g.MeasureString(txtPageSum.Text, txtPageSum.Font);
            txtPageSum.Location = new PointF(printWidth - lbDate.Size.Width - 0.01f + lbPage.Width + txtPage.Width + lbSeperator.Width, h);
            // The same PageCount summary without a running total yields the total number of pages,
            // shown after the slash.
            txtPageSum.SummaryRunning = SummaryRunning.None;
            txtPageSum.SummaryType = SummaryType.PageCount;

            // The page row adds one more row of height, using the date label's height.
            detail_height += (lbDate.Size.Height + 0.05f);
            h += (lbDate.Size.Height + 0.05f);

            header.Controls.Add(lbPage);
            header.Controls.Add(txtPage);
            header.Controls.Add(lbSeperator);
            header.Controls.Add(txtPageSum);

            // h1 keeps the bottom of the right-hand date and page block, and h returns to h2 so
            // the parameters fill the left column from the same starting y.
            float h1 = h;
            h = h2;
            // Each non-null header parameter becomes a "title:  content" label at x 0, stacked
            // downward; null entries are skipped and leave no gap.
            if (_printDocInfo.PrintHeaders != null)
            {
                for (int i=0; i<_printDocInfo.PrintHeaders.Length; i++)
                {
                    if (_printDocInfo.PrintHeaders[i] != null)
                    {
                        CPrintDocument.PrintParamater kv = _printDocInfo.PrintHeaders[i];
                        DataDynamics.ActiveReports.Label lbHead = new DataDynamics.ActiveReports.Label();
                        lbHead.Font = ((Control)this.btnContentFont).Font;
                        lbHead.Text = kv.Title + ":  " + kv.Content;
                        lbHead.Size = g.MeasureString(lbHead.Text, lbHead.Font);
                        lbHead.Location = new PointF(0, h);

                        header.Controls.Add(lbHead);

                        // Only parameters from index 2 on add to the header height, because the
                        // first two sit beside the date and page rows, whose height is already
                        // counted. With four parameters, indexes 2 and 3 add height.
                        if (i > 1)
                        {
                            detail_height += lbHead.Height + 0.05f;
                        }
                        // h still advances for every parameter, so the left column's real bottom
                        // can be compared with h1.
                        h += lbHead.Height + 0.05f;
                    }
                }
            }

            // The column titles start below whichever block is taller, the right-hand date and
            // page rows or the left-hand parameter list.
            if (h1 > h)
                h = h1;
            detail_height += 0.05f;
            h += 0.05f;

            // A solid one-point rule across the full printable width separates the header
            // information from the column titles.
            DataDynamics.ActiveReports.Line lineHeader1 = new DataDynamics.ActiveReports.Line();
            lineHeader1.LineStyle = DataDynamics.ActiveReports.LineStyle.Solid;
            lineHeader1.LineWeight = 1;
            lineHeader1.X1 = 0;
            lineHeader1.Y1 = h;
            lineHeader1.X2 = printWidth;
            lineHeader1.Y2 = h;
            header.Controls.Add(lineHeader1);

            detail_height += 0.02f;
            h += 0.02f;

            float w = 0;
            // One line of the content font, measured with "A", sets the row unit; each title and
            // data row is dataHeight + 0.1 in high.
            SizeF size = g.MeasureString("A", ((Control)this.btnContentFont).Font);
            float dataHeight = size.Height;

            // mergeCount becomes the size of the largest merge group, or 0 when there is none.
            // allCtrls and allStyles are parallel: entry i of each describes the same title
            // column. datafields collects names belonging to a merge group, so later members of
            // that group get no title of their own.
            int mergeCount = 0;
            ArrayList allCtrls = new ArrayList();
            ArrayList allStyles = new ArrayList();
            ArrayList mergeColumns = new ArrayList();
            ArrayList datafields = new ArrayList();
            List<string> combineTitles = new List<string>();
            // _mergeColumns holds one group per line, with column names joined by '+'. Empty
            // pieces are dropped and single-name groups are ignored. For "A+B+C\nD+E" two groups
            // are kept and mergeCount is 3.
            foreach (string column in _mergeColumns.Split('\n'))
            {
                if (!string.IsNullOrEmpty(column))
                {
                    List<string> styles = new List<string>();
                    foreach (string columnName in column.Split('+'))
                    {
                        if (!string.IsNullOrEmpty(columnName))
                        {
                            styles.Add(columnName);
                        }
                    }
                    if (styles.Count > 1)
                    {
                        mergeColumns.Add(styles);
                        if (styles.Count > mergeCount)
                        {
                            mergeCount = styles.Count;
                        }
                    }
                }
            }
            {
                DataDynamics.ActiveReports.Label prevMergeLabel = null;
                // Only column rows with COLUMN_SHOW 'T' become columns, in table order, and rows
                // without a style in the collection are skipped.
                DataRow[] dr = _dtColumn.Select("COLUMN_SHOW='T'");
                for (int j = 0; j < dr.Length; j++)
                {
                    CColumnStyleInfo style = _columnStypeCollection[dr[j]["COLUMN_NAME"].ToString()];
                    if (style == null)
                        continue;
                    // A column already in datafields belongs to an earlier merge group and gets no
                    // title. If it is the last shown row, the previous title is stretched to the
                    // right edge so the title row still spans the full width.
                    if (datafields.Contains(style.ColumnName))
                    {
                        if (j == dr.Length - 1)
                        {
                            if (prevMergeLabel != null)
                            {
                                prevMergeLabel.Size = new System.Drawing.SizeF(printWidth - prevMergeLabel.Location.X, dataHeight + 0.1f);
                                if (_isBorder)
                                {
                                    prevMergeLabel.Border.RightColor = System.Drawing.Color.Black;
                                    prevMergeLabel.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                }
                            }
                        }
                        continue;
                    }
                    
                    DataDynamics.ActiveReports.Label lb = new DataDynamics.ActiveReports.Label();
                    // Every title has top and bottom borders; left and right borders are added
                    // only when _isBorder is set.
                    lb.Border.TopStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                    lb.Border.TopColor = System.Drawing.Color.Black;
                    lb.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                    lb.Border.BottomColor = System.Drawing.Color.Black;
                    if (_isBorder)
                    {
                        lb.Border.LeftStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                        lb.Border.LeftColor = System.Drawing.Color.Black;
                        lb.Border.RightColor = System.Drawing.Color.Black;
                        lb.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                    }
                    lb.MultiLine = false;
                    // Titles are single-line, centred both ways, in the content font.
                    lb.Text = style.HeaderText;
                    lb.Font = ((Control)this.btnContentFont).Font;
                    lb.Alignment = DataDynamics.ActiveReports.TextAlignment.Center;
                    lb.VerticalAlignment = DataDynamics.ActiveReports.VerticalTextAlignment.Middle;
                    // Without a COLUMN_WIDTH value a column is 0.75 in wide; otherwise the stored
                    // pixel width is converted by Pixel2Inche with the content font.
                    float lbwidth = 0.75f;
                    if (!string.IsNullOrEmpty(dr[j]["COLUMN_WIDTH"].ToString()))
                    {
                        lbwidth = Pixel2Inche(System.Convert.ToInt32(dr[j]["COLUMN_WIDTH"]),((Control)this.btnContentFont).Font);
                    }
                    lb.Size = new System.Drawing.SizeF(lbwidth ,dataHeight+0.1f);
                    lb.Location = new PointF(w,h);
                    w += lb.Width;
                    bool bBreak = false;
                    // When the running width passes PrintWidth, the auto-break box decides:
                    // checked, this column is dropped and the previous title widened to the edge;
                    // unchecked, this column is cut to the remaining space and kept. Either way no
                    // later columns are laid out. With w at 6.2, a 0.75 in column and PrintWidth
                    // 6.6, the unchecked case leaves a 0.4 in column.
                    if (w > printWidth)
                    {
                        if (((CheckBox)cbAutoBL).Checked)
                        {
                            if (prevMergeLabel != null)
                            {
                                prevMergeLabel.Size = new System.Drawing.SizeF(printWidth - prevMergeLabel.Location.X, dataHeight + 0.1f);
                                if (_isBorder)
                                {
                                    prevMergeLabel.Border.RightColor = System.Drawing.Color.Black;
                                    prevMergeLabel.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                }
                            }

                            break;
                        }
                        else
                        {
                            lb.Size = new System.Drawing.SizeF(printWidth - lb.Location.X, dataHeight + 0.1f);
                            if (_isBorder)
                            {
                                lb.Border.RightColor = System.Drawing.Color.Black;
                                lb.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                            }
                            bBreak = true;
                        }
                    }
                    else if (j == dr.Length - 1)
                    {
                        // The last shown column is widened to end exactly at PrintWidth, so the
                        // title row reaches the right edge whenever the columns fit.
                        lb.Size = new System.Drawing.SizeF(printWidth - lb.Location.X, dataHeight + 0.1f);
                        if (_isBorder)
                        {
                            lb.Border.RightColor = System.Drawing.Color.Black;
                            lb.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                        }
                    }
                    // When GetMergeColumn returns a non-empty list for this column, the list is
                    // kept in the label's Tag and its names go into datafields, so the following
                    // group members are skipped by the check above.
                    if (mergeCount > 0)
                    {
                        List<string> styles = GetMergeColumn(mergeColumns, style.ColumnName);
                        if (styles.Count > 0)
                        {
                            lb.Tag = styles;
                            foreach (string cn in styles)
                            {
                                if (!datafields.Contains(cn))
                                {
                                    datafields.Add(cn);
                                }
                            }
                        }
                    }
                    // Group title names are collected once each, in the order their first column
                    // appears.
                    if (!string.IsNullOrEmpty(style.UniteName) && !combineTitles.Contains(style.UniteName))
                    {
                        combineTitles.Add(style.UniteName);
                    }
                    header.Controls.Add(lb);
                    // prevMergeLabel always holds the last title added, so an overflow or a
                    // skipped final column can stretch it to the right edge.
                    prevMergeLabel = lb;
                    allStyles.Add(style);
                    allCtrls.Add(lb);
                    if (bBreak)
                        break;
                }
                // This pass shapes titles that have no group title. A title without a merge list
                // grows to mergeCount rows when merging is used, or to two rows when only group
                // titles exist, matching the height of stacked or grouped neighbours.
                for (int i = 0; i < allStyles.Count; i++)
                {
                    CColumnStyleInfo style = (CColumnStyleInfo)allStyles[i];
                    DataDynamics.ActiveReports.Label ctrl1 = (DataDynamics.ActiveReports.Label)allCtrls[i];
                    if (string.IsNullOrEmpty(style.UniteName))
                    {
                        if (ctrl1.Tag == null)
                        {
                            if (mergeCount > 0)
                            {
                                ctrl1.Size = new  System.Drawing.SizeF(ctrl1.Width, ctrl1.Height * (mergeCount));
                            }
                            else if (combineTitles.Count > 0) // #50084
                            {
                                ctrl1.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height * 2);
                            }
                        }
                        else
                        {
                            // A title with a merge list keeps one row and gets mergeCount - 1
                            // extra labels below it; the top label loses its bottom border and
                            // only the last extra label gets one, so the stack reads as one cell.
                            // With mergeCount 3, two labels are added and the second carries the
                            // bottom border.
                            float y = ctrl1.Location.Y + ctrl1.Height;
                            List<string> columnNames = (List<string>)ctrl1.Tag;
                            ctrl1.Border.BottomStyle = BorderLineStyle.None;
                            for (int j = 0; j < mergeCount - 1; j++)
                            {
                                DataDynamics.ActiveReports.Label label = new DataDynamics.ActiveReports.Label();
                                label.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height );
                                label.Location = new PointF(ctrl1.Location.X, y);
                                // The j-th name in the Tag list titles the j-th extra row; rows
                                // beyond the list's length stay blank.
                                if (columnNames.Count - j > 0)
                                {
                                    label.Text = _columnStypeCollection[columnNames[j]].HeaderText;
                                }
                                else
                                {
                                    label.Text = "";
                                }
                                label.Font = ((Control)this.btnContentFont).Font;
                                label.Alignment = ctrl1.Alignment;
                                label.VerticalAlignment = ctrl1.VerticalAlignment;
                                label.Border.LeftStyle = ctrl1.Border.LeftStyle;
                                label.Border.LeftColor = ctrl1.Border.LeftColor;
                                label.Border.RightStyle = ctrl1.Border.RightStyle;
                                label.Border.RightColor = ctrl1.Border.RightColor;
                                label.MultiLine = false;
                                header.Controls.Add(label);
                                if (j == mergeCount - 2)
                                {
                                    label.Border.BottomStyle = BorderLineStyle.Solid;
                                    label.Border.BottomColor = System.Drawing.Color.Black;
                                }
                                y += label.Height;
                            }
                        }
                    }
                }
                // RowMerged stays true only until the first group title is drawn, so with borders
                // on, only that first group title gets a left border.
                bool RowMerged = true;
                for (int i = 0; i < combineTitles.Count; i++)
                {
                    float x = -1;
                    float y = -1; 
                    float width = 0;
                    float height = 0;
                    String text = "";
                    // For each group title, every column carrying that name adds its width, the
                    // first one supplies x and y, and the text is the UniteText of the last
                    // matching column.
                    for (int j = 0; j < allStyles.Count; j++)
                    {
                        CColumnStyleInfo style = (CColumnStyleInfo)allStyles[j];
                        DataDynamics.ActiveReports.Label ctrl1 = (DataDynamics.ActiveReports.Label)allCtrls[j];
                        if (style.UniteName == combineTitles[i].ToString())
                        {
                            height = ctrl1.Height;
                            width = width + ctrl1.Width;
                            text = style.UniteText;
                            if (x < 0)
                            {
                                x = ctrl1.Location.X;
                            }
                            if (y < 0)
                            {
                                y = ctrl1.Location.Y;
                            }
                            // Each member column moves down one row to make room for the group
                            // title. A member without a merge list then spans mergeCount - 1 rows,
                            // so with the title it fills mergeCount rows; when mergeCount is 0 it
                            // keeps its single row and the title block is two rows.
                            ctrl1.Location = new System.Drawing.PointF(ctrl1.Location.X, ctrl1.Location.Y + ctrl1.Height);
                            if (ctrl1.Tag == null)
                            {
                                if (mergeCount > 0)
                                {
                                    ctrl1.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height *(mergeCount - 1));
                                }
                            }
                            else
                            {
                                // Members with a merge list get the same stack of extra labels as
                                // above, starting below the moved label and copying all four
                                // borders.
                                float y1 = ctrl1.Location.Y + ctrl1.Height;
                                List<string> columnNames = (List<string>)ctrl1.Tag;
                                ctrl1.Border.BottomStyle = BorderLineStyle.None;
                                for (int jj = 0; jj < mergeCount - 1; jj++)
                                {
                                    DataDynamics.ActiveReports.Label label = new DataDynamics.ActiveReports.Label();
                                    label.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height);
                                    label.Location = new PointF(ctrl1.Location.X, y1);
                                    if (columnNames.Count - jj > 0)
                                    {
                                        label.Text = _columnStypeCollection[columnNames[jj]].HeaderText;
                                    }
                                    else
                                    {
                                        label.Text = "";
                                    }
                                    label.Font = ((Control)this.btnContentFont).Font;
                                    label.Alignment = ctrl1.Alignment;
                                    label.VerticalAlignment = ctrl1.VerticalAlignment;
                                    label.Border.BottomStyle = ctrl1.Border.BottomStyle;
                                    label.Border.BottomColor = ctrl1.Border.BottomColor;
                                    label.Border.TopStyle = ctrl1.Border.TopStyle;
                                    label.Border.TopColor = ctrl1.Border.TopColor;
                                    label.Border.LeftStyle = ctrl1.Border.LeftStyle;
                                    label.Border.LeftColor = ctrl1.Border.LeftColor;
                                    label.Border.RightStyle = ctrl1.Border.RightStyle;
                                    label.Border.RightColor = ctrl1.Border.RightColor;
                                    label.MultiLine = false;
                                    header.Controls.Add(label);
                                    if (jj == mergeCount - 2)
                                    {
                                        label.Border.BottomStyle = BorderLineStyle.Solid;
                                        label.Border.BottomColor = System.Drawing.Color.Black;
                                    }
                                    y1 += label.Height;
                                }
                            }
                        }                        
                    }
                    // The group title spans the summed width of its columns at the first column's
                    // position, one row high, with a top border.
                    DataDynamics.ActiveReports.Label label1 = new DataDynamics.ActiveReports.Label();
                    label1.Size = new System.Drawing.SizeF(width, height);
                    label1.Location = new PointF(x, y);
                    label1.Text = text;
                    label1.Font = ((Control)this.btnContentFont).Font;
                    label1.Alignment = DataDynamics.ActiveReports.TextAlignment.Center;
                    label1.VerticalAlignment = DataDynamics.ActiveReports.VerticalTextAlignment.Middle;
                    label1.Border.TopStyle = BorderLineStyle.Solid;
                    label1.Border.TopColor = System.Drawing.Color.Black;
                    label1.MultiLine = false;
                    if (_isBorder)
                    {
                        label1.Border.RightColor = System.Drawing.Color.Black;
                        label1.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;                        
                        if (RowMerged)
                        {
                            label1.Border.LeftColor = System.Drawing.Color.Black;
                            label1.Border.LeftStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                            RowMerged = false;
                        }
                    }
                    header.Controls.Add(label1);
                }

                // The title block's height is added: mergeCount rows plus one when group titles
                // exist, otherwise one row plus one for group titles. With dataHeight 0.2,
                // mergeCount 3 and group titles, 0.3 × 4 = 1.2 in is added.
                if (mergeCount > 0)
                {
                    if (combineTitles.Count > 0)
                    {
                        detail_height += (dataHeight + 0.1f) * (mergeCount + 1); //标题合并行的高度
                    }
                    else
                    {
                        detail_height += (dataHeight + 0.1f) * mergeCount;
                    }
                }
                else
                {
                    if (combineTitles.Count > 0)
                    {
                        detail_height += (dataHeight + 0.1f) * 2;
                    }
                    else
                    {
                        detail_height += dataHeight + 0.1f;
                    }
                }
                // The header height now covers everything from the company name down to the last
                // title row.
                header.Height = detail_height;

                // The detail holds one data row, or mergeCount stacked rows when merging is used;
                // in that case the row height and merge count are also kept in the report's
                // ExtendParameter.
                h = dataHeight + 0.1f;
                h1 = 0;
                if (mergeCount > 0)
                {
                    report.ExtendParameter["DETAIL_HEIGHT"] = h;
                    report.ExtendParameter["DETAIL_MERGE"] = mergeCount;
                    h *=  mergeCount;
                }
                DataDynamics.ActiveReports.Detail detail = new DataDynamics.ActiveReports.Detail();
                detail.Height = h;
                // The detail does not grow by default and is kept together on one page; a wrapping
                // column below turns CanGrow back on. Format events go to _detail_Format, and the
                // report is stored in the section's Tag.
                detail.CanGrow = false;
                detail.KeepTogether = true;
                (detail.Format) += new System.EventHandler(this._detail_Format);
                detail.Tag = report;

                w = 0;
                // Data boxes are created only when the data set exists and contains the table
                // named by _dataMember; otherwise the detail section stays empty.
                if (_reportDataSet != null && _reportDataSet.Tables.Contains(_dataMember))
                {
                    ArrayList labels = new ArrayList();
                    for (int i = 0; i < allStyles.Count; i++)
                    {
                        CColumnStyleInfo style = allStyles[i] as CColumnStyleInfo;
                        DataDynamics.ActiveReports.Label ctrl1 = (DataDynamics.ActiveReports.Label)allCtrls[i];
                        if (!allStyles.Contains(style.ColumnName))
                        {
                            DataDynamics.ActiveReports.TextBox txtBox = new DataDynamics.ActiveReports.TextBox();
                            // Data boxes get a bottom border with _isHline and a left border with
                            // _isBorder; only the last column also gets a right border.
                            if (_isHline)
                            {
                                txtBox.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                txtBox.Border.BottomColor = System.Drawing.Color.Black;                              
                            }
                            if (_isBorder)
                            {
                                txtBox.Border.LeftStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                txtBox.Border.LeftColor = System.Drawing.Color.Black;
                            }
                            txtBox.Font = ((Control)this.btnContentFont).Font;
                            // String columns are left-aligned and every other data type
                            // right-aligned.
                            if (style.DataType == EDataType.ftString)
                            {
                                txtBox.Alignment = TextAlignment.Left;
                            }
                            else
                            {
                                txtBox.Alignment = TextAlignment.Right;
                            }
                            txtBox.VerticalAlignment = VerticalTextAlignment.Middle;
                            // Single quotes in the column name are doubled, so the
                            // DataTable.Select filter stays valid for names containing an
                            // apostrophe.
                            DataRow[] columnRows = _dtColumn.Select("COLUMN_NAME='" + (style.ColumnName ?? "").Replace("'", "''") + "'");
                            // A column whose COLUMN_WRAP is 'T' wraps and may grow; the whole
                            // detail may then grow and is named SAMEHEIGHT, which the
                            // "ReportDetail" default further down does not overwrite.
                            if (columnRows.Length > 0 && columnRows[0]["COLUMN_WRAP"].ToString() == "T")
                            {
                                txtBox.MultiLine = true;
                                txtBox.CanGrow = true;
                                detail.CanGrow = true;
                                detail.Name = "SAMEHEIGHT";
                            }
                            else
                            {
                                txtBox.MultiLine = false;
                            }
                            if (i == allStyles.Count - 1)
                            {
                                if (_isBorder)
                                {
                                    txtBox.Border.RightColor = System.Drawing.Color.Black;
                                    txtBox.Border.RightStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                }
                            }
                            // Each data box takes the width of its title and x advances by that
                            // width, so cells line up under their titles.
                            txtBox.Size = new System.Drawing.SizeF(ctrl1.Width, dataHeight + 0.1f);
                            txtBox.Location = new PointF(w, h1);
                            txtBox.DataField = style.ColumnName;
                            if (!string.IsNullOrEmpty(style.ColumnStyle.Format))
                            {
                                txtBox.OutputFormat = style.ColumnStyle.Format;
                            }
                            w += txtBox.Width;
                            // "TOP" marks the first row of data boxes; the last extra row added
                            // below is named "BOTTOM".
                            txtBox.Name = "TOP";

                            // Merge-group leaders carry their group list in Tag, as their titles
                            // do, so the next pass can bind the extra rows.
                            if (mergeCount > 0)
                            {
                                List<string> styles = GetMergeColumn(mergeColumns, style.ColumnName);
                                if (styles.Count > 0)
                                {
                                    txtBox.Tag = styles;
                                }
                            }
                            detail.Controls.Add(txtBox);
                            labels.Add(txtBox);
                        }
                    }
                    // This pass adds mergeCount - 1 boxes under each data box, using labels in
                    // step with allStyles.
                    for (int i = 0; i < allStyles.Count; i++)
                    {
                        _ = allStyles[i];
                        DataDynamics.ActiveReports.TextBox ctrl1 = (DataDynamics.ActiveReports.TextBox)labels[i];
                        float y = ctrl1.Location.Y + ctrl1.Height;
                        // Under a column without a merge list the extra boxes are unbound and
                        // empty; they only continue the column's borders so the grid matches
                        // merged neighbours. With _isHline the bottom border moves from the first
                        // box to the last.
                        if (ctrl1.Tag == null)
                        {
                            if (mergeCount > 0)
                            {
                                if (_isHline)
                                {
                                    ctrl1.Border.BottomStyle = BorderLineStyle.None;
                                }
                                for (int j = 0; j < mergeCount - 1; j++)
                                {
                                    DataDynamics.ActiveReports.TextBox label = new DataDynamics.ActiveReports.TextBox();
                                    label.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height);
                                    label.Location = new PointF(ctrl1.Location.X, y);
                                    label.MultiLine = false;
                                    label.Border.BottomStyle = ctrl1.Border.BottomStyle;
                                    label.Border.BottomColor = ctrl1.Border.BottomColor;
                                    label.Border.TopStyle = ctrl1.Border.TopStyle;
                                    label.Border.TopColor = ctrl1.Border.TopColor;
                                    label.Border.LeftStyle = ctrl1.Border.LeftStyle;
                                    label.Border.LeftColor = ctrl1.Border.LeftColor;
                                    label.Border.RightStyle = ctrl1.Border.RightStyle;
                                    label.Border.RightColor = ctrl1.Border.RightColor;
                                    label.VerticalAlignment = ctrl1.VerticalAlignment;
                                    label.Alignment = ctrl1.Alignment;
                                    label.Font = ctrl1.Font;
                                    if (j == mergeCount - 2)
                                    {
                                        if (_isHline)
                                        {
                                            label.Border.BottomStyle = BorderLineStyle.Solid;
                                            label.Border.BottomColor = System.Drawing.Color.Black;
                                        }
                                        label.Name = "BOTTOM";
                                    }
                                    detail.Controls.Add(label);
                                    y += label.Height;
                                }
                            }
                        }
                        else
                        {
                            // Under a merge-group leader the extra boxes are bound in order to the
                            // columns named in the Tag list; positions beyond the list stay empty.
                            List<string> columnNames = (List<string>)ctrl1.Tag;
                            if (_isHline)
                            {
                                ctrl1.Border.BottomStyle = BorderLineStyle.None;
                            }
                            for (int j = 0; j < mergeCount - 1; j++)
                            {
                                DataDynamics.ActiveReports.TextBox label = new DataDynamics.ActiveReports.TextBox();
                                label.Size = new System.Drawing.SizeF(ctrl1.Width, ctrl1.Height);
                                label.Location = new PointF(ctrl1.Location.X, y);
                                if (columnNames.Count - j > 0 )
                                {
                                    label.DataField = _columnStypeCollection[columnNames[j]].ColumnName;
                                }
                                else
                                {
                                    label.Text = "";
                                }
                                label.Border.BottomStyle = ctrl1.Border.BottomStyle;
                                label.Border.BottomColor = ctrl1.Border.BottomColor;
                                label.Border.TopStyle = ctrl1.Border.TopStyle;
                                label.Border.TopColor = ctrl1.Border.TopColor;
                                label.Border.LeftStyle = ctrl1.Border.LeftStyle;
                                label.Border.LeftColor = ctrl1.Border.LeftColor;
                                label.Border.RightStyle = ctrl1.Border.RightStyle;
                                label.Border.RightColor = ctrl1.Border.RightColor;
                                label.VerticalAlignment = ctrl1.VerticalAlignment;
                                label.Alignment = ctrl1.Alignment;
                                label.Font = ctrl1.Font;
                                label.MultiLine = false;
                                if (j == mergeCount - 2)
                                {
                                    if (_isHline)
                                    {
                                        label.Border.BottomStyle = BorderLineStyle.Solid;
                                        label.Border.BottomColor = System.Drawing.Color.Black;
                                    }
                                    label.Name = "BOTTOM";
                                }
                                detail.Controls.Add(label);
                                y += label.Height;
                            }
                        }
                    }
                }

                DataDynamics.ActiveReports.PageFooter footer = new DataDynamics.ActiveReports.PageFooter();

                // Footer content starts 0.1 in from the top, and h1, which becomes footer.Height,
                // starts at the same 0.1 in.
                h = 0.1f;
                h1 = 0.1f;
                if (_printDocInfo.PrintTails != null)
                {
                    // All tail labels are measured first so the widest, w1, is known before any is
                    // placed.
                    ArrayList footers = new ArrayList();
                    float w1 = 0;
                    for (int i = 0; i < _printDocInfo.PrintTails.Length; i++)
                    {
                        CPrintDocument.PrintParamater kv = _printDocInfo.PrintTails[i];
                        DataDynamics.ActiveReports.Label lb = new DataDynamics.ActiveReports.Label();
                        // Names FOOTER_0, FOOTER_1 and so on follow the tail's index.
                        lb.Name = "FOOTER_" + i.ToString();

                        lb.Font = ((Control)this.btnTailsFont).Font;
                        lb.Text = kv.Title + ":  " + kv.Content;
                        lb.Size = g.MeasureString(lb.Text, lb.Font);
                        footers.Add(lb);
                        if (lb.Size.Width > w1)
                        {
                            w1 = lb.Size.Width;
                        }
                    }
                    // Each tail is placed at PrintWidth - w1 - 0.2 and stacked downward, giving a
                    // left-aligned block that ends 0.2 in before the right edge. With PrintWidth
                    // 6.6 and a widest tail of 2.5 in, every tail starts at x 3.9.
                    for (int i = 0; i < footers.Count; i++)
                    {
                        DataDynamics.ActiveReports.Label lb = (DataDynamics.ActiveReports.Label)footers[i];
                        lb.Location = new PointF(printWidth - w1 - 0.2f, h);
                        footer.Controls.Add(lb);
                        h += lb.Height;
                        h1 += lb.Height;
                    }
                }
                footer.Height = h1;

                // Sections are added in order: page header, group headers, detail, group footers,
                // page footer.
                header.Name = "ReportHeader";
                report.Sections.Add(header);
                // Each non-empty field in txtNewPage, separated by ';', becomes a zero-height
                // group header on that field with NewPage.Before, so a new page starts whenever
                // the field's value changes. "a;;b" gives GroupHeader0 on a and GroupHeader1 on b.
                if (!string.IsNullOrEmpty(txtNewPage.Text))
                {
                    int groupIndex = 0;
                    foreach (string field in txtNewPage.Text.Split(';'))
                    {
                        if (!string.IsNullOrEmpty(field))
                        {
                            DataDynamics.ActiveReports.GroupHeader groupHeader = new DataDynamics.ActiveReports.GroupHeader();
                            groupHeader.Name = "GroupHeader" + groupIndex++;
                            groupHeader.Height = 0;
                            groupHeader.NewPage = DataDynamics.ActiveReports.NewPage.Before;
                            groupHeader.DataField = field;
                            report.Sections.Add(groupHeader);
                        }
                    }
                }
                // The detail keeps SAMEHEIGHT when a wrapping column set it; otherwise it is named
                // ReportDetail.
                if (string.IsNullOrEmpty(((DataDynamics.ActiveReports.Section)detail).Name))
                {
                    ((DataDynamics.ActiveReports.Section)detail).Name = "ReportDetail";
                }
                report.Sections.Add(detail);
                // The same split yields one zero-height group footer per group header, numbered
                // alike, so headers and footers come in pairs.
                if (!string.IsNullOrEmpty(txtNewPage.Text))
                {
                    int groupIndex = 0;
                    foreach (string field in txtNewPage.Text.Split(';'))
                    {
                        if (!string.IsNullOrEmpty(field))
                        {
                            DataDynamics.ActiveReports.GroupFooter groupFooter = new DataDynamics.ActiveReports.GroupFooter();
                            groupFooter.Name = "GroupFooter" + groupIndex++;
                            groupFooter.Height = 0;
                            report.Sections.Add(groupFooter);
                        }
                    }
                }
                footer.Name = "ReportFooter";
                report.Sections.Add(footer);
                return report;
            }
            }
            finally
            {
                // The measurement Graphics is released on every exit from the layout code,
                // including when it throws.
                g.Dispose();
            }
        }

    }
}
