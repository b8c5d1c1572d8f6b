/*
 * Builds an ActiveReports layout in code from the print dialog's current settings and returns it
 * ready to run. CreateCustomReport reads the form's controls (paper list, orientation radio,
 * margin boxes, font buttons, date option, auto-break check box, page-break field text) and the
 * form's fields (_printDocInfo, _dtColumn, _columnStypeCollection, _mergeColumns, _isBorder,
 * _isHline, _reportDataSet, _dataMember). The page header holds the company, title, date, page
 * counter, header parameters, a rule and a row of column header cells. The detail section holds
 * bound text boxes placed under those cells by parallel lists. Merge groups stack several columns
 * in one cell over nMergeMultiply rows, and unite names add a spanning caption above their
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using DataDynamics.ActiveReports.Export.Rtf;

using Excel = Microsoft.Office.Interop.Excel;
using System.Management;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 报表打印----报表打印新界面
    /// </summary>
    public partial class CMRptPrinter1 : CMForm
    {
        #region 自定义Report的样式
        /// <summary>
        /// 创建自定义Report的样式
        /// </summary>
        /// <returns>返回自定义Report</returns>
        private Priratec.ActiveReport.ReportBase CreateCustomReport()
        {
            // The new report is licensed with the key stored under "DataDynamicsARLic" in DRP_Prop
            // before any layout is set on it.
            Priratec.ActiveReport.ReportBase report = new Priratec.ActiveReport.ReportBase();
            report.SetLicense(Priratec.Global.CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());

            //美化不级连打印
            report.MasterReport = false;
            // With the default paper size switched off, the PaperKind chosen below is the size the
            // page settings use.
            report.PageSettings.DefaultPaperSize = false;

            // Starts empty. It only receives DETAIL_HEIGHT and DETAIL_MERGE when merge groups
            // exist.
            report.ExtendParameter = new System.Collections.Hashtable();

            ////纸张
            switch (this.lstPaperKind.SelectedItem.ToString())
            {
                // Only A4, B4 and A3 are matched; any other list item leaves PaperKind at whatever
                // the new page settings already hold.
                case "A4":
                    report.PageSettings.PaperKind = PaperKind.A4;
                    break;
                case "B4":
                    report.PageSettings.PaperKind = PaperKind.B4;
                    break;
                case "A3":
                    report.PageSettings.PaperKind = PaperKind.A3;
                    break;
            }

            ////方向
            report.PageSettings.Orientation = this.rbDirection1.Checked ? PageOrientation.Portrait : PageOrientation.Landscape;

            ////边距(毫米转英寸)
            report.PageSettings.Margins.Bottom = (float)this.numMartinBottom.Value / 10f / 2.54f;
            // Each margin box holds millimetres: dividing by 10 gives centimetres, and dividing by
            // 2.54 gives inches. For example, 20 mm gives 20 / 10 / 2.54 ≈ 0.787 inch.
            report.PageSettings.Margins.Top = (float)this.numMartinTop.Value / 10f / 2.54f;
            report.PageSettings.Margins.Left = (float)this.numMartinLeft.Value / 10f / 2.54f;
            report.PageSettings.Margins.Right = (float)this.numMartinRight.Value / 10f / 2.54f;

            ////打印宽度
            if (report.PageSettings.Orientation == PageOrientation.Portrait)
            {
                // The usable width is the paper width minus both side margins, less 0.05 inch of
                // slack so the rightmost cell border is not clipped. For example, 8.5 − 0.75 −
                // 0.75 − 0.05 = 6.95 inches.
                report.PrintWidth = report.PageSettings.PaperWidth - report.PageSettings.Margins.Left - report.PageSettings.Margins.Right - 0.05f;
            }
            else
            {
                // In landscape the paper height becomes the horizontal extent, so it replaces the
                // width in the same formula.
                report.PrintWidth = report.PageSettings.PaperHeight - report.PageSettings.Margins.Left - report.PageSettings.Margins.Right - 0.05f;
            }

            ////获取标题高度
            Graphics g = report.Document.Printer.PrinterSettings.CreateMeasurementGraphics();
            try
            {
            // Measuring in inches gives MeasureString results in the same unit as every report
            // position and size used below.
            g.PageUnit = GraphicsUnit.Inch;

            ////报表宽度
            float reWidth = report.PrintWidth;

            #region 报头
            // ypos is the top of the next control, and height is the running header section
            // height. The two split apart when ypos is rewound to lay header parameters beside the
            // date block.
            PageHeader ph = new PageHeader();

            float ypos = 0;
            float height = 0;

            ////报表打印打印单位
            DataDynamics.ActiveReports.Label lblPrintUnit = new DataDynamics.ActiveReports.Label();
            lblPrintUnit.Font = btnCompanyFont.Font;
            // When _printDocInfo.Company is the empty string, the company name from the global
            // company info is printed instead.
            if (_printDocInfo.Company != "")
            {
                lblPrintUnit.Text = _printDocInfo.Company;
            }
            else
            {
                lblPrintUnit.Text = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
            }
            lblPrintUnit.Alignment = TextAlignment.Center;
            lblPrintUnit.Size = g.MeasureString(lblPrintUnit.Text, lblPrintUnit.Font);
            // Centred horizontally: x = (reWidth − textWidth) / 2. For example, with reWidth 7 and
            // a 2-inch-wide text, x is 2.5.
            lblPrintUnit.Location = new PointF((reWidth - lblPrintUnit.Size.Width) / 2, ypos); //计算位置
            ph.Controls.Add(lblPrintUnit);
            
            // The 0.02 inch gap under the company line counts in both the position and the section
            // height.
            ypos += lblPrintUnit.Size.Height + 0.02f;
            height += lblPrintUnit.Size.Height + 0.02f;

            ////报表打印标题
            DataDynamics.ActiveReports.Label lblPrintTitle = new DataDynamics.ActiveReports.Label();
            lblPrintTitle.Font = btnTitleFont.Font;
            lblPrintTitle.Text = _printDocInfo.Caption;
            lblPrintTitle.Alignment = TextAlignment.Center;
            lblPrintTitle.Size = g.MeasureString(lblPrintTitle.Text, lblPrintTitle.Font);
            lblPrintTitle.Location = new PointF((reWidth - lblPrintTitle.Size.Width) / 2, ypos); //计算位置
            ph.Controls.Add(lblPrintTitle);

            ypos += lblPrintTitle.Size.Height + 0.05f;
            height += lblPrintTitle.Size.Height + 0.05f;

            ////打印日期
            float nDateTop = ypos;
            // nDateTop keeps the top of the date row, so the header parameter list can later start
            // on that same line at the left margin.
            DataDynamics.ActiveReports.Label lblPrintDate = new DataDynamics.ActiveReports.Label();
            lblPrintDate.Font = btnContentFont.Font;
            if (this.cCheckISSysDate.Checked)
            {
                lblPrintDate.Text = Global.ResourceHelper.ResourceManager["ACC.TF_FT.PRT_DATE"] + ":  " + System.Convert.ToDateTime(System.DateTime.Today).ToString("yyyy-MM-dd");
            }
            else
            {
                lblPrintDate.Text = Global.ResourceHelper.ResourceManager["ACC.TF_FT.PRT_DATE"] + ":  " + System.Convert.ToDateTime(this.txtPrintDate.Value).ToString("yyyy-MM-dd");
            }
            lblPrintDate.Size = g.MeasureString(lblPrintDate.Text, lblPrintDate.Font);
            // Right-aligned: the text ends 0.01 inch inside the print width.
            lblPrintDate.Location = new PointF(reWidth - lblPrintDate.Size.Width - 0.01f, ypos); //计算位置
            ph.Controls.Add(lblPrintDate);
            height += lblPrintDate.Size.Height + 0.05f;
            ypos += lblPrintDate.Size.Height + 0.05f;
                        
            ////打印页数
            DataDynamics.ActiveReports.Label btnPagePrint = new DataDynamics.ActiveReports.Label();
            btnPagePrint.Font = btnContentFont.Font;
            btnPagePrint.Text = Global.ResourceHelper.ResourceManager["ACC.HINT.PAGE"] + ":";
            btnPagePrint.Size = g.MeasureString(btnPagePrint.Text, btnPagePrint.Font);
            // The page label starts at the date's left edge (it uses the date's width, not its
            // own), so the page line lines up under the date.
            btnPagePrint.Location = new PointF(reWidth - lblPrintDate.Size.Width - 0.01f, ypos); //计算位置

            //动态页数打印
            DataDynamics.ActiveReports.TextBox txtSumPageNumbers = new DataDynamics.ActiveReports.TextBox();
            txtSumPageNumbers.Font = btnContentFont.Font;
            // "000" is only a measuring placeholder that reserves room for three digits. The value
            // shown comes from the summary settings.
            txtSumPageNumbers.Text = "000";
            txtSumPageNumbers.Size = g.MeasureString(txtSumPageNumbers.Text, txtSumPageNumbers.Font);
            txtSumPageNumbers.Location = new PointF(reWidth - lblPrintDate.Size.Width - 0.01f + btnPagePrint.Width, ypos); //计算位置
            // With PageCount and SummaryRunning.All this box shows the running count, which is the
            // current page number. The box after the slash uses SummaryRunning.None and shows the
            // total, so the line reads page: current/total.
            txtSumPageNumbers.SummaryRunning = SummaryRunning.All;
            txtSumPageNumbers.SummaryType = SummaryType.PageCount;

            DataDynamics.ActiveReports.Label btnPagePrintOne = new DataDynamics.ActiveReports.Label();
            btnPagePrintOne.Font = btnContentFont.Font;
            btnPagePrintOne.Text = "/";
            btnPagePrintOne.Size = g.MeasureString(btnPagePrintOne.Text, btnPagePrintOne.Font);
            // Each piece starts where the previous one ends: date left edge, plus the label width,
            // plus the first counter's width, and so on.
            btnPagePrintOne.Location = new PointF(reWidth - lblPrintDate.Size.Width - 0.01f + btnPagePrint.Width + txtSumPageNumbers.Width, ypos); //计算位置

            DataDynamics.ActiveReports.TextBox txtCurrentPage = new DataDynamics.ActiveReports.TextBox();
            txtCurrentPage.Font = btnContentFont.Font;
            txtCurrentPage.Text = "000";
            txtCurrentPage.Size = g.MeasureString(txtCurrentPage.Text, txtCurrentPage.Font);
            txtCurrentPage.Location = new PointF(reWidth - lblPrintDate.Size.Width - 0.01f + btnPagePrint.Width + txtSumPageNumbers.Width + btnPagePrintOne.Width, ypos); //计算位置
            txtCurrentPage.SummaryRunning = SummaryRunning.None;
            txtCurrentPage.SummaryType = SummaryType.PageCount;

            // The page line sits one date-row height lower, so another row height plus gap is
            // added to the position and to the section height.
            height += lblPrintDate.Size.Height + 0.05f;
            ypos += lblPrintDate.Size.Height + 0.05f;

            // All four page-counter pieces are added only after every offset has been computed
            // from the others' widths.
            ph.Controls.Add(btnPagePrint);
            ph.Controls.Add(txtSumPageNumbers);
            ph.Controls.Add(btnPagePrintOne);
            ph.Controls.Add(txtCurrentPage);

            ////添加条件信息
            float yposCondition = ypos;
            // yposCondition keeps the bottom of the right-hand date/page block. ypos goes back to
            // the date row so the parameters run down the left side in parallel.
            ypos = nDateTop;

            //// 表头
            if (null != _printDocInfo.PrintHeaders)
            {
                for (int i = 0; i < _printDocInfo.PrintHeaders.Length; i++)
                {
                    if (null == _printDocInfo.PrintHeaders[i])
                    {
                        continue;
                    }
                    CPrintDocument.PrintParamater hinfo = _printDocInfo.PrintHeaders[i];

                    DataDynamics.ActiveReports.Label lblText = new DataDynamics.ActiveReports.Label();
                    lblText.Font = btnContentFont.Font;
                    lblText.Text = hinfo.Title + ":  " + hinfo.Content;
                    lblText.Size = g.MeasureString(lblText.Text, lblText.Font);
                    // Each header parameter is printed as "Title:  Content" at the left margin,
                    // one per row.
                    lblText.Location = new PointF(0, ypos); //计算位置
                    ph.Controls.Add(lblText);
                    // Rows with index 0 and 1 sit beside the date and page rows, whose heights are
                    // already counted, so only rows from index 2 onward grow the section. For
                    // example, four parameters add two row heights.
                    if (i>1)
                    {
                        height += lblText.Height + 0.05f;
                    }
                    ypos += lblText.Height + 0.05f;
                }
            }

            // The rule goes under whichever column, left parameters or right date/page block,
            // reaches lower.
            if (yposCondition > ypos)
            {
                ypos = yposCondition;
            }

            height += 0.05f;
            ypos += 0.05f;

            // A solid rule spans the full print width just above the column header cells.
            Line line = new Line();
            line.LineStyle = LineStyle.Solid;
            line.LineWeight = 1;
            line.X1 = 0;
            line.Y1 = ypos;
            line.X2 = reWidth;
            line.Y2 = ypos;

            ph.Controls.Add(line);

            height += 0.02f;
            ypos += 0.02f;            

            #endregion

            #region MyRegion
            float xpos = 0.0f;
            // housh is the height of one content-font line in inches. Every header and detail row
            // is housh + 0.1 tall.
            float housh = (float)g.MeasureString("A", btnContentFont.Font).Height;
            // This holds the size of the largest merge group. It stays 0 when there is no group,
            // and is otherwise at least 2, because single-name groups are dropped.
            int nMergeMultiply = 0; //合并处理倍数(默认不合并，用方法排序列时收集)            

            ////获取合并列
            ArrayList lsMergeColumns = new ArrayList();
            ArrayList form_ColumnList = new ArrayList();
            ArrayList al_form_mergeinfo = new ArrayList();
            List<string> list_wCols = new List<string>();
            List<string> list_unite = new List<string>();

            // Each line of _mergeColumns is one group of '+'-separated column names. Empty pieces
            // are dropped, and groups with fewer than two names are ignored. For example,
            // "A+B+C\nD+E\nF" yields groups [A,B,C] and [D,E], and nMergeMultiply becomes 3.
            string[] mergeArr = this._mergeColumns.Split('\n');
            foreach (string mg in mergeArr)
            {
                if (!string.IsNullOrEmpty(mg))
                {
                    List<string> list_mg = new List<string>();
                    string[] ms = mg.Split('+');
                    foreach (string m in ms)
                    {
                        if (!string.IsNullOrEmpty(m))
                        {
                            list_mg.Add(m);
                        }
                    }

                    if (list_mg.Count > 1)
                    {
                        al_form_mergeinfo.Add(list_mg);
                        if (list_mg.Count > nMergeMultiply)
                        {
                            nMergeMultiply = list_mg.Count;
                        }
                    }
                }
            }

            // lastLabel is the header cell placed most recently. It is widened to the right edge
            // when the loop stops or skips the final column.
            DataDynamics.ActiveReports.Label lastLabel = null; //记录最后一哥控件

            //表格列宽的分配
            DataRow[] drColHearders = this._dtColumn.Select("COLUMN_SHOW='T'");
            for (int index = 0; index < drColHearders.Length; index++)
            {
                // A column whose name has no entry in _columnStypeCollection gets no cell and adds
                // nothing to the parallel lists.
                CColumnStyleInfo cs = (CColumnStyleInfo)this._columnStypeCollection[drColHearders[index]["COLUMN_NAME"].ToString()];
                if (cs != null)
                {
                    // list_wCols holds names already claimed by an earlier cell's merge list.
                    // Those columns get no cell of their own. If such a column is the last shown
                    // one, the previous cell is stretched to the edge instead.
                    if (list_wCols.Contains(cs.ColumnName))
                    {
                        ////如果文本宽度未达到边界处理
                        if (index == drColHearders.Length - 1)
                        {
                            if (lastLabel != null)
                            {
                                #region "横向"
                                lastLabel.Size = new SizeF(reWidth - lastLabel.Location.X, housh + 0.1f);
                                if (this._isBorder)
                                {
                                    lastLabel.Border.RightColor = Color.Black;
                                    lastLabel.Border.RightStyle = BorderLineStyle.Solid;
                                }
                                #endregion
                            }
                        }
                        continue;
                    }

                    DataDynamics.ActiveReports.Label lblText = new DataDynamics.ActiveReports.Label();
                    lblText.Border.TopStyle = BorderLineStyle.Solid;
                    lblText.Border.TopColor = Color.Black;
                    lblText.Border.BottomStyle = BorderLineStyle.Solid;
                    lblText.Border.BottomColor = Color.Black;
                    if (this._isBorder)
                    {
                        lblText.Border.LeftStyle = BorderLineStyle.Solid;
                        lblText.Border.LeftColor = Color.Black;
                        lblText.Border.RightColor = Color.Black;
                        lblText.Border.RightStyle = BorderLineStyle.Solid;
                    }
                    #region "横向"
                    lblText.MultiLine = false;
                    lblText.Text = cs.HeaderText;
                    lblText.Font = btnContentFont.Font;
                    lblText.Alignment = TextAlignment.Center;
                    lblText.VerticalAlignment = VerticalTextAlignment.Middle;
                                        
                    // The default width is 0.75 inch. A COLUMN_WIDTH value is taken as pixels and
                    // converted to inches by Pixel2Inche using the content font.
                    float lblWidth = 0.75f;
                    if (!string.IsNullOrEmpty(drColHearders[index]["COLUMN_WIDTH"].ToString()))
                    {
                        lblWidth = Pixel2Inche(Convert.ToInt32(drColHearders[index]["COLUMN_WIDTH"]), btnContentFont.Font);
                    }
                    lblText.Size = new SizeF(lblWidth, housh + 0.1f);
                    lblText.Location = new PointF(xpos, ypos);
                    xpos += lblText.Width;

                    bool blIsBreak = false;
                    // This column would cross the right edge. With cbAutoBL checked, the column is
                    // dropped, the previous cell is widened to fill the row, and no further
                    // columns are laid out. Otherwise the column is clipped to the remaining
                    // width, kept, and the loop stops after it. For example, at xpos 6.5 with
                    // width 1 and reWidth 7: checked drops it, unchecked gives it width 0.5.
                    if (xpos > reWidth)
                    {
                        if (this.cbAutoBL.Checked)
                        {
                            if (lastLabel != null)
                            {
                                lastLabel.Size = new SizeF(reWidth - lastLabel.Location.X, housh + 0.1f);
                                if (this._isBorder)
                                {
                                    lastLabel.Border.RightColor = Color.Black;
                                    lastLabel.Border.RightStyle = BorderLineStyle.Solid;
                                }
                            }
                            break;
                        }
                        else
                        {
                            lblText.Size = new SizeF(reWidth - lblText.Location.X, housh + 0.1f);
                            if (this._isBorder)
                            {
                                lblText.Border.RightColor = Color.Black;
                                lblText.Border.RightStyle = BorderLineStyle.Solid;
                            }
                            blIsBreak = true;
                        }
                    }
                    else if (index == drColHearders.Length - 1) //处理到达最右边
                    {
                        lblText.Size = new SizeF(reWidth - lblText.Location.X, housh + 0.1f);
                        if (this._isBorder)
                        {
                            lblText.Border.RightColor = Color.Black;
                            lblText.Border.RightStyle = BorderLineStyle.Solid;
                        }
                    }
                    #endregion

                    #region "合并处理"
                    if (nMergeMultiply > 0)
                    {
                        // The names GetMergeColumn returns for this column go into the cell's Tag,
                        // which later marks it as a stacked cell. They are also added to
                        // list_wCols so those columns are skipped as separate cells.
                        List<string> list_m = GetMergeColumn(al_form_mergeinfo, cs.ColumnName);
                        if (list_m.Count > 0)
                        {
                            lblText.Tag = list_m;

                            //关键用来判断是否显示
                            foreach (string s in list_m)
                            {
                                if (!list_wCols.Contains(s))
                                {
                                    list_wCols.Add(s);
                                }
                            }
                        }
                    }

                    #endregion

                    #region "Unite处理"
                    // Each unite name is recorded once, in first-seen order; one caption is built
                    // per entry later.
                    if (!string.IsNullOrEmpty(cs.UniteName) && !list_unite.Contains(cs.UniteName))
                    {
                        list_unite.Add(cs.UniteName);
                    }
                    #endregion

                    ph.Controls.Add(lblText);
                    lastLabel = lblText;

                    // form_ColumnList and lsMergeColumns grow together, so index i in both refers
                    // to the same column. Every later loop depends on that pairing.
                    form_ColumnList.Add(cs);
                    lsMergeColumns.Add(lblText);

                    if (blIsBreak)
                    {
                        break;
                    }
                }
            }

            ////表格高度的设置
            for (int i = 0; i < form_ColumnList.Count; i++)
            {
                CColumnStyleInfo cs = (CColumnStyleInfo)form_ColumnList[i];
                DataDynamics.ActiveReports.Label lb = (DataDynamics.ActiveReports.Label)lsMergeColumns[i];

                // Columns with a unite name are skipped here, because the unite loop below sets
                // their height after moving them down.
                if (string.IsNullOrEmpty(cs.UniteName))
                {
                    ////表格还未与其它表格合并过
                    if (lb.Tag == null)
                    {
                        // An unmerged cell becomes one tall cell: nMergeMultiply rows high when
                        // groups exist, or two rows when only unite captions exist, so its bottom
                        // lines up with the captioned columns.
                        if (nMergeMultiply > 0)
                        {
                            lb.Size = new SizeF(lb.Width, lb.Height * nMergeMultiply);
                        }
                        else
                        {
                            //ypos往下移，与单联合并头部对应
                            if (list_unite.Count > 0)
                            {
                                lb.Size = new SizeF(lb.Width, lb.Height * 2);
                            }
                        }
                    }
                    else //如果已合并过
                    {
                        // A merged cell keeps its own header on the top row and gets
                        // nMergeMultiply − 1 cells stacked below it. Stacked cell m shows the
                        // header of list_m[m], or stays blank once the list runs out. For example,
                        // with 3 rows and a one-name list, m = 0 shows that name and m = 1 is
                        // blank.
                        float ypos_mg = lb.Location.Y + lb.Height;

                        List<string> list_m = (List<string>)lb.Tag;
                        // Removing the top cell's bottom border makes the stack read as one
                        // column. Only the last stacked cell (m == nMergeMultiply − 2) draws a
                        // bottom line.
                        lb.Border.BottomStyle = BorderLineStyle.None;
                        for (int m = 0; m < nMergeMultiply - 1; m++)
                        {
                            DataDynamics.ActiveReports.Label lblText = new DataDynamics.ActiveReports.Label();
                            lblText.Size = new SizeF(lb.Width, lb.Height);
                            lblText.Location = new PointF(lb.Location.X, ypos_mg);

                            if (list_m.Count - m > 0)
                            {
                                lblText.Text = ((CColumnStyleInfo)this._columnStypeCollection[list_m[m]]).HeaderText;
                            }
                            else
                            {
                                lblText.Text = "";
                            }
                            lblText.Font = btnContentFont.Font;
                            lblText.Alignment = lb.Alignment;
                            lblText.VerticalAlignment = lb.VerticalAlignment;
                            lblText.Border.LeftStyle = lb.Border.LeftStyle;
                            lblText.Border.LeftColor = lb.Border.LeftColor;
                            lblText.Border.RightStyle = lb.Border.RightStyle;
                            lblText.Border.RightColor = lb.Border.RightColor;
                            lblText.MultiLine = false;

                            ph.Controls.Add(lblText);

                            //最后一个
                            if (m == nMergeMultiply - 2)
                            {
                                lblText.Border.BottomStyle = BorderLineStyle.Solid;
                                lblText.Border.BottomColor = Color.Black;
                            }

                            ypos_mg += lblText.Height;
                        }
                    }
                }
            }            

            // When borders are on, only the first unite caption gets a left border. Later captions
            // rely on the right border of the caption before them.
            bool bLeft = true;
            ////合并列的头部
            if (list_unite.Count > 0)
            {
                for (int unite_index = 0; unite_index < list_unite.Count; unite_index++)
                {
                    // The value −1 marks that no column of this unite has been seen yet, so the
                    // first match sets the caption's top-left corner.
                    float x_unite = -1;
                    float y_unite = -1;
                    float width_unite = 0;
                    float height_unite = 0;
                    string text_unite = "";

                    ////获取宽度
                    for (int index = 0; index < form_ColumnList.Count; index++)
                    {
                        CColumnStyleInfo cs = (CColumnStyleInfo)form_ColumnList[index];
                        DataDynamics.ActiveReports.Label lb = (DataDynamics.ActiveReports.Label)lsMergeColumns[index];

                        // For each column in this unite, the caption width grows by the cell's
                        // width. The caption text comes from the last matching column's UniteText.
                        // The caption assumes its columns are adjacent, since it starts at the
                        // first one and spans their summed width.
                        if (cs.UniteName == list_unite[unite_index].ToString())
                        {
                            height_unite = lb.Height;
                            width_unite += lb.Width;
                            text_unite = cs.UniteText;

                            if (x_unite < 0)
                            {
                                x_unite = lb.Location.X;
                            }

                            if (y_unite < 0)
                            {
                                y_unite = lb.Location.Y;
                            }

                            // Each captioned cell moves down by its own single-row height, leaving
                            // that row free for the caption above it.
                            lb.Location = new PointF(lb.Location.X, lb.Location.Y + lb.Height);

                            ////表格高处理
                            if (lb.Tag == null)
                            {
                                if (nMergeMultiply > 0)
                                {
                                    // Here the cell is still single-row height, so it becomes
                                    // nMergeMultiply − 1 rows. Together with the caption row, that
                                    // fills the same height as an unmerged n-row cell.
                                    lb.Size = new SizeF(lb.Width, lb.Height * (nMergeMultiply - 1));
                                }
                            }
                            else
                            {
                                // Stacked cells start below the moved cell. They copy its borders
                                // after its bottom border was cleared, so only the last one gets a
                                // solid bottom line.
                                float hei_mg = lb.Location.Y + lb.Height;

                                List<string> list_m = (List<string>)lb.Tag;
                                lb.Border.BottomStyle = BorderLineStyle.None;
                                for (int m = 0; m < nMergeMultiply - 1; m++)
                                {
                                    DataDynamics.ActiveReports.Label lblText = new DataDynamics.ActiveReports.Label();
                                    lblText.Size = new SizeF(lb.Width, lb.Height);
                                    lblText.Location = new PointF(lb.Location.X, hei_mg);

                                    if (list_m.Count - m > 0)
                                    {
                                        lblText.Text = ((CColumnStyleInfo)this._columnStypeCollection[list_m[m]]).HeaderText;
                                    }
                                    else
                                    {
                                        lblText.Text = "";
                                    }
                                    lblText.Font = btnContentFont.Font;
                                    lblText.Alignment = lb.Alignment;
                                    lblText.VerticalAlignment = lb.VerticalAlignment;
                                    lblText.Border.BottomStyle = lb.Border.BottomStyle;
                                    lblText.Border.BottomColor = lb.Border.BottomColor;
                                    lblText.Border.TopStyle = lb.Border.TopStyle;
                                    lblText.Border.TopColor = lb.Border.TopColor;
                                    lblText.Border.LeftStyle = lb.Border.LeftStyle;
                                    lblText.Border.LeftColor = lb.Border.LeftColor;
                                    lblText.Border.RightStyle = lb.Border.RightStyle;
                                    lblText.Border.RightColor = lb.Border.RightColor;
                                    lblText.MultiLine = false;

                                    ph.Controls.Add(lblText);

                                    ////最后一个
                                    if (m == nMergeMultiply - 2)
                                    {
                                        lblText.Border.BottomStyle = BorderLineStyle.Solid;
                                        lblText.Border.BottomColor = Color.Black;
                                    }

                                    hei_mg += lblText.Height;
                                }
                            }
                        }
                    }

                    DataDynamics.ActiveReports.Label lblMergeColumns = new DataDynamics.ActiveReports.Label();
                    // The caption takes the single-row height recorded before any resizing. It
                    // sits in the row vacated by moving its columns down.
                    lblMergeColumns.Size = new SizeF(width_unite, height_unite);
                    lblMergeColumns.Location = new PointF(x_unite, y_unite);
                    lblMergeColumns.Text = text_unite;
                    lblMergeColumns.Font = btnContentFont.Font;
                    lblMergeColumns.Alignment = TextAlignment.Center;
                    lblMergeColumns.VerticalAlignment = VerticalTextAlignment.Middle;
                    lblMergeColumns.Border.TopStyle = BorderLineStyle.Solid;
                    lblMergeColumns.Border.TopColor = Color.Black;
                    lblMergeColumns.MultiLine = false;

                    ////设置边框
                    if (this._isBorder)
                    {
                        lblMergeColumns.Border.RightColor = Color.Black;
                        lblMergeColumns.Border.RightStyle = BorderLineStyle.Solid;
                        if (bLeft)
                        {
                            lblMergeColumns.Border.LeftColor = Color.Black;
                            lblMergeColumns.Border.LeftStyle = BorderLineStyle.Solid;
                            bLeft = false;
                        }
                    }
                    ph.Controls.Add(lblMergeColumns);
                }
            }
                
            ////计算高度
            if (nMergeMultiply > 0)
            {
                if (list_unite.Count > 0)
                {
                    height += (housh + 0.1f) * (nMergeMultiply + 1);
                }
                else
                {
                    height += (housh + 0.1f) * nMergeMultiply;
                }
            }
            else if (list_unite.Count > 0)
            {
                height += (housh + 0.1f) * 2;
            }
            else
            {
                height += housh + 0.1f;
            }
            ph.Height = height;
            #endregion

            #region detail body
            ////设置详细信息高
            height = housh + 0.1f;
            // The detail row is one line of housh + 0.1. With merge groups it is multiplied by the
            // row count. The single-row height and the count are stored in ExtendParameter, and
            // the report goes into dt.Tag where _detail_Format receives it.
            ypos = 0.0f;
            if (nMergeMultiply > 0)
            {
                report.ExtendParameter["DETAIL_HEIGHT"] = height;
                report.ExtendParameter["DETAIL_MERGE"] = nMergeMultiply;
                height *= nMergeMultiply;
            }

            Detail dt = new Detail();
            dt.Height = height;
            // The detail keeps a fixed height and is not split across pages unless a wrapping
            // column below turns growth back on.
            dt.CanGrow = false;
            dt.KeepTogether = true;
            dt.Format += new EventHandler(this._detail_Format);
            dt.Tag = report;

            xpos = 0.0f;

            // Data text boxes are created only when the dataset exists and contains the
            // _dataMember table. Otherwise the detail section is added empty.
            if (this._reportDataSet != null && this._reportDataSet.Tables.Contains(this._dataMember))
            {
                ArrayList alDataText = new ArrayList();
                for (int index = 0; index < form_ColumnList.Count; index++)
                {
                    CColumnStyleInfo cs = form_ColumnList[index] as CColumnStyleInfo;
                    DataDynamics.ActiveReports.Label title = (DataDynamics.ActiveReports.Label)lsMergeColumns[index];
                    if (form_ColumnList.Contains(cs.ColumnName))
                    {
                        continue;
                    }
                    #region 横向
                    DataDynamics.ActiveReports.TextBox txt_m = new DataDynamics.ActiveReports.TextBox();
                    if (this._isHline)
                    {
                        txt_m.Border.BottomStyle = BorderLineStyle.Solid;
                        txt_m.Border.BottomColor = Color.Black;
                    }

                    if (this._isBorder)
                    {
                        txt_m.Border.LeftStyle = BorderLineStyle.Solid;
                        txt_m.Border.LeftColor = Color.Black;
                    }

                    txt_m.Font = btnContentFont.Font;
                    // Integer columns are left-aligned. All other data types are right-aligned.
                    if (cs.DataType == EDataType.Integer)
                    {
                        txt_m.Alignment = TextAlignment.Left;
                    }
                    else
                    {
                        txt_m.Alignment = TextAlignment.Right;
                    }

                    txt_m.VerticalAlignment = VerticalTextAlignment.Middle;
                    // A column whose COLUMN_WRAP is 'T' wraps and grows. That also lets the whole
                    // detail grow, and the detail is named "SAMEHEIGHT", a name kept when sections
                    // are named below.
                    DataRow[] dr_Col = _dtColumn.Select("COLUMN_NAME='" + cs.ColumnName + "'");
                    if (dr_Col.Length > 0 && dr_Col[0]["COLUMN_WRAP"].ToString() == "T")
                    {
                        txt_m.MultiLine = true;
                        txt_m.CanGrow = true;
                        dt.CanGrow = true;
                        dt.Name = "SAMEHEIGHT";
                    }
                    else
                    {
                        txt_m.MultiLine = false;
                    }

                    if (index == form_ColumnList.Count - 1 && this._isBorder)
                    {
                        txt_m.Border.RightColor = Color.Black;
                        txt_m.Border.RightStyle = BorderLineStyle.Solid;
                    }

                    // Each box takes the width of the header cell at the same index, so data lines
                    // up under its header. xpos accumulates those widths from the left margin.
                    txt_m.Size = new SizeF(title.Width, housh + 0.1f);
                    txt_m.Location = new PointF(xpos, ypos);
                    txt_m.DataField = cs.ColumnName;
                    if (!string.IsNullOrEmpty(cs.ColumnStyle.Format))
                    {
                        txt_m.OutputFormat = cs.ColumnStyle.Format;
                    }
                    xpos += txt_m.Width;
                    // The top-row box is named "TOP", and the last stacked box of each column is
                    // named "BOTTOM".
                    txt_m.Name = "TOP";
                    #endregion

                    #region 合并处理
                    if (nMergeMultiply > 0)
                    {
                        List<string> list_m = GetMergeColumn(al_form_mergeinfo, cs.ColumnName);
                        if (list_m.Count > 0)
                        {
                            txt_m.Tag = list_m;
                        }
                    }
                    #endregion

                    dt.Controls.Add(txt_m);

                    // alDataText is read by index in the second loop, alongside form_ColumnList.
                    alDataText.Add(txt_m);
                }

                for (int index = 0; index < form_ColumnList.Count; index++)
                {
                    CColumnStyleInfo cs = (CColumnStyleInfo)form_ColumnList[index];
                    DataDynamics.ActiveReports.TextBox txt_m = (DataDynamics.ActiveReports.TextBox)alDataText[index];

                    #region 如果未合并
                    //列名称上移
                    float ypos_mg = txt_m.Location.Y + txt_m.Height;
                    // When groups exist, an unmerged column gets nMergeMultiply − 1 unbound boxes
                    // below its data box, so its borders span the full detail height. Only the
                    // last one draws the horizontal line.
                    if (txt_m.Tag == null)
                    {
                        if (nMergeMultiply > 0)
                        {
                            ////表格高处理
                            if (this._isHline)
                            {
                                txt_m.Border.BottomStyle = BorderLineStyle.None;
                            }
                            for (int m = 0; m < nMergeMultiply - 1; m++)
                            {
                                DataDynamics.ActiveReports.TextBox lblText = new DataDynamics.ActiveReports.TextBox();
                                lblText.Size = new SizeF(txt_m.Width, txt_m.Height);
                                lblText.Location = new PointF(txt_m.Location.X, ypos_mg);

                                lblText.MultiLine = false;
                                lblText.Border.BottomStyle = txt_m.Border.BottomStyle;
                                lblText.Border.BottomColor = txt_m.Border.BottomColor;
                                lblText.Border.TopStyle = txt_m.Border.TopStyle;
                                lblText.Border.TopColor = txt_m.Border.TopColor;
                                lblText.Border.LeftStyle = txt_m.Border.LeftStyle;
                                lblText.Border.LeftColor = txt_m.Border.LeftColor;
                                lblText.Border.RightStyle = txt_m.Border.RightStyle;
                                lblText.Border.RightColor = txt_m.Border.RightColor;
                                lblText.VerticalAlignment = txt_m.VerticalAlignment;
                                lblText.Alignment = txt_m.Alignment;
                                lblText.Font = txt_m.Font;

                                //最后一个
                                if (m == nMergeMultiply - 2)
                                {
                                    if (this._isHline)
                                    {
                                        lblText.Border.BottomStyle = BorderLineStyle.Solid;
                                        lblText.Border.BottomColor = Color.Black;
                                    }
                                    lblText.Name = "BOTTOM";
                                }
                                dt.Controls.Add(lblText);
                                ypos_mg += lblText.Height;
                            }
                        }
                    }
                    else
                    {
                        // A merged column's stacked boxes are bound in order to the columns in its
                        // merge list. Rows beyond the list's length stay blank.
                        List<string> list_m = (List<string>)txt_m.Tag;

                        //表格高处理
                        if (this._isHline)
                        {
                            txt_m.Border.BottomStyle = BorderLineStyle.None;
                        }

                        for (int m = 0; m < nMergeMultiply - 1; m++)
                        {
                            DataDynamics.ActiveReports.TextBox lblText = new DataDynamics.ActiveReports.TextBox();
                            lblText.Size = new SizeF(txt_m.Width, txt_m.Height);
                            lblText.Location = new PointF(txt_m.Location.X, ypos_mg);

                            if (list_m.Count - m > 0)
                            {
                                lblText.DataField = ((CColumnStyleInfo)this._columnStypeCollection[list_m[m]]).ColumnName;
                            }
                            else
                            {
                                lblText.Text = "";
                            }

                            lblText.Border.BottomStyle = txt_m.Border.BottomStyle;
                            lblText.Border.BottomColor = txt_m.Border.BottomColor;
                            lblText.Border.TopStyle = txt_m.Border.TopStyle;
                            lblText.Border.TopColor = txt_m.Border.TopColor;
                            lblText.Border.LeftStyle = txt_m.Border.LeftStyle;
                            lblText.Border.LeftColor = txt_m.Border.LeftColor;
                            lblText.Border.RightStyle = txt_m.Border.RightStyle;
                            lblText.Border.RightColor = txt_m.Border.RightColor;
                            lblText.VerticalAlignment = txt_m.VerticalAlignment;
                            lblText.Alignment = txt_m.Alignment;
                            lblText.Font = txt_m.Font;
                            lblText.MultiLine = false;

                            //最后一个
                            if (m == nMergeMultiply - 2)
                            {
                                if (this._isHline)
                                {
                                    lblText.Border.BottomStyle = BorderLineStyle.Solid;
                                    lblText.Border.BottomColor = Color.Black;
                                }
                                lblText.Name = "BOTTOM";
                            }
                            dt.Controls.Add(lblText);
                            ypos_mg += lblText.Height;
                        }
                    }
                    #endregion
                }
            }

            #endregion

            #region report footer
            // The footer starts 0.1 inch down, and each tail line adds its own height.
            PageFooter pf = new PageFooter();
            ypos = 0.1f;
            height = 0.1f;

            if (this._printDocInfo.PrintTails != null) //表尾
            {
                // Tail lines are first measured in the tail font to find the widest one.
                ArrayList alPrintTails = new ArrayList();
                float maxWidth = 0f;
                for (int index = 0; index < this._printDocInfo.PrintTails.Length; index++)
                {
                    CPrintDocument.PrintParamater tinfo = this._printDocInfo.PrintTails[index];

                    DataDynamics.ActiveReports.Label lblText = new DataDynamics.ActiveReports.Label();
                    lblText.Name = "FOOTER_" + index.ToString();
                    lblText.Font = btnTailsFont.Font;
                    lblText.Text = tinfo.Title + ":  " + tinfo.Content;
                    lblText.Size = g.MeasureString(lblText.Text, lblText.Font);
                    alPrintTails.Add(lblText);

                    ////找最宽的文本
                    if (lblText.Size.Width > maxWidth)
                    {
                        maxWidth = lblText.Size.Width;
                    }
                }

                for (int index = 0; index < alPrintTails.Count; index++)
                {
                    DataDynamics.ActiveReports.Label lblText = (DataDynamics.ActiveReports.Label)alPrintTails[index];
                    // All tail lines share one left edge, reWidth − maxWidth − 0.2, so they align
                    // left as a block and the widest ends 0.2 inch from the right. For example,
                    // reWidth 7 and maxWidth 2 give x = 4.8.
                    lblText.Location = new PointF(reWidth - maxWidth - 0.2f, ypos); //计算位置
                    pf.Controls.Add(lblText);
                    ypos += lblText.Height;
                    height += lblText.Height;
                }
            }
            pf.Height = height;

            ////添加到控件中
            ph.Name = "ReportHeader";
            // Sections are added in this order: header, group headers, detail, group footers,
            // footer. Each group header is paired with a footer added after the detail.
            report.Sections.Add(ph);

            ////添加加行组
            if (!string.IsNullOrEmpty(this.txtNewPage.Text))
            {
                // txtNewPage holds ';'-separated field names. Each name becomes an invisible
                // zero-height group that starts a new page whenever that field's value changes.
                // For example, "DEPT;TEAM" gives GroupHeader0 on DEPT and GroupHeader1 on TEAM.
                string[] str_rows = this.txtNewPage.Text.Split(';');
                int j = 0;
                foreach (string str in str_rows)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        DataDynamics.ActiveReports.GroupHeader gh = new GroupHeader();
                        gh.Name = "GroupHeader" + j++;
                        gh.Height = 0;
                        gh.NewPage = NewPage.Before;
                        gh.DataField = str;
                        report.Sections.Add(gh);
                    }
                }
            }

            // The detail is called "ReportDetail" unless a wrapping column already named it
            // "SAMEHEIGHT".
            if (string.IsNullOrEmpty(dt.Name))
            {
                dt.Name = "ReportDetail";
            }
            report.Sections.Add(dt);

            if (!string.IsNullOrEmpty(this.txtNewPage.Text))
            {
                // The text is split again with the same empty-piece rule, so one footer is made
                // for each header created above and the pairs stay matched.
                string[] str_rows = this.txtNewPage.Text.Split(';');
                int j = 0;
                foreach (string str in str_rows)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        DataDynamics.ActiveReports.GroupFooter gf = new GroupFooter();
                        gf.Name = "GroupFooter" + j++;
                        gf.Height = 0;
                        report.Sections.Add(gf);
                    }
                }
            }

            pf.Name = "ReportFooter";
            report.Sections.Add(pf);

            return report;
            #endregion
            }
            finally
            {
                // The measurement graphics are released here both after the normal return and
                // after an exception during layout.
                g.Dispose();
            }
        }
        #endregion
    }
}
