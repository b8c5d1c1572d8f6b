/*
 * Builds and applies the report printing settings of this dialog. The flags `_isSubTotal`,
 * `_isBorder`, `_isHline`, `_isLadder` and `_isSubColor` are set only by `PrepareStyle`, from the
 * quick-style list or the check boxes. `_detail_Format` then reads them for every detail record to
 * set page breaks, border lines, row height and subtotal shading, so `PrepareStyle` should run
 * before a report is formatted. `GetXMl` saves the column, style, print and parameter choices as
 * an XML string, and `LoadXML` restores the first three from such a string using the same keys.
 * The `_dtColumn` table holds one row per report column, with its `COLUMN_SHOW` flag, and the grid
 * events and the new-page picker read or change it. Other handlers export the selected report
 * definition row to XML, hand the report data set to an editor program, and run the built-in
 * report import.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Priratec;
using System.Xml;
using Priratec.ActiveReport;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.Common;
using DataDynamics.ActiveReports.Export.Xls;
using DataDynamics.ActiveReports.Export.Pdf;
using System.Data;
namespace Priratec.Windows.Forms
{
    public partial class CMRptPrinter : CMForm
    {
        #region ActiveReport 3.0

        /// <summary>
        /// Raised for each detail record. The sender must be the `Detail` section, and its `Tag`
        /// must hold the report, which is cast both to `ActiveReport3` and to `ReportBase`. The
        /// report's internal fields `__PageBreak`, `__SubTotal` and `__DiffFlag` must exist, and
        /// only the exact text "T" counts as set.
        /// </summary>
        private void _detail_Format(object sender, EventArgs e)
        {
            DataDynamics.ActiveReports.Detail detail = (DataDynamics.ActiveReports.Detail)sender;
            // 分組換頁
            if (((DataDynamics.ActiveReports.ActiveReport3)detail.Tag).Fields["__PageBreak"].Value.ToString() == "T")
            {
                // "T" in `__PageBreak` starts a new page after this record. Both branches assign
                // `NewPage`, so a break set for one record does not carry into the next record
                // formatted by the same section.
                detail.NewPage = DataDynamics.ActiveReports.NewPage.After;
            }
            else
            {
                detail.NewPage = DataDynamics.ActiveReports.NewPage.None;
            }

            //從Report找出內部欄位__SubTotal，設定TOP欄位的Border
            ReportBase RptBase = detail.Tag as ReportBase;

            // 小計列
            if (_isSubTotal)
            {
                // With subtotals on, only the text box named TOP is touched. On a subtotal row it
                // gets a solid black bottom line. On other rows the line is removed, unless
                // horizontal lines are on, in which case the existing border is left as it is.
                foreach (DataDynamics.ActiveReports.ARControl ctl in detail.Controls)
                {
                    //找出TOP欄位
                    DataDynamics.ActiveReports.TextBox varTop = ctl as DataDynamics.ActiveReports.TextBox;
                    if (varTop != null && varTop.Name == "TOP")
                    {
                        if (((DataDynamics.ActiveReports.ActiveReport3)RptBase).Fields["__SubTotal"].Value.ToString() == "T")
                        {
                            varTop.Border.BottomColor = Color.Black;
                            varTop.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                        }
                        else if (!_isHline)
                        {
                            varTop.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.None;
                        }
                    }
                }
            }

            // 設置分隔線
            else if (!_isHline)
            {
                // Runs only with subtotals off and horizontal lines off. It draws a separator
                // under each record whose `__DiffFlag` is "T" and clears it on the others.
                foreach (DataDynamics.ActiveReports.ARControl ctl in detail.Controls)
                {
                    DataDynamics.ActiveReports.TextBox varBottom = ctl as DataDynamics.ActiveReports.TextBox;
                    //判斷是否有合併列的話，有的話則判斷BOTTOM欄位，沒有的話則是判斷TOP欄位
                    if (varBottom != null)
                    {
                        // When the report has a `DETAIL_MERGE` parameter, the line goes on the
                        // BOTTOM text box, otherwise on TOP. For example, with `DETAIL_MERGE` set,
                        // a box named TOP is skipped here.
                        if ((RptBase.ExtendParameter.ContainsKey("DETAIL_MERGE") && varBottom.Name == "BOTTOM") || (!RptBase.ExtendParameter.ContainsKey("DETAIL_MERGE") && varBottom.Name == "TOP"))
                        {
                            if (((DataDynamics.ActiveReports.ActiveReport3)RptBase).Fields["__DiffFlag"].Value.ToString() == "T")
                            {
                                varBottom.Border.BottomColor = Color.Black;
                                varBottom.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                            }
                            else
                            {
                                varBottom.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.None;
                            }
                        }

                    }
                }
            }

            //設定Detail高度
            if (_isSubTotal)
            {
                // Height is adjusted only when subtotals are on and the report has `DETAIL_MERGE`.
                // A subtotal row uses a single `DETAIL_HEIGHT`, while other rows span the merge
                // count.
                if (((DataDynamics.ActiveReports.ActiveReport3)RptBase).Fields["__SubTotal"].Value.ToString() == "T")
                {
                    if (RptBase.ExtendParameter.ContainsKey("DETAIL_MERGE"))
                    {
                        decimal detail_H = (decimal)Convert.ToDecimal(RptBase.ExtendParameter["DETAIL_HEIGHT"]);
                        detail.Height = (float)detail_H;
                    }

                    // The gray subtotal background is set here, and other rows are reset to
                    // Transparent below, so the shading does not stay on the rows that follow.
                    if (_isSubColor)
                    {
                        detail.BackColor = Color.LightGray;
                    }
                }
                else
                {
                    if (RptBase.ExtendParameter.ContainsKey("DETAIL_MERGE"))
                    {
                        // Example: `DETAIL_MERGE` "3" and `DETAIL_HEIGHT` "0.25" give 0.25 × 3 =
                        // 0.75. The merge count is parsed as Int16, so it must fit that range or
                        // the conversion throws.
                        int merge_mun = (int)Convert.ToInt16(RptBase.ExtendParameter["DETAIL_MERGE"]);
                        decimal detail_H = (decimal)Convert.ToDecimal(RptBase.ExtendParameter["DETAIL_HEIGHT"]);
                        detail.Height = (float)(detail_H * merge_mun);
                    }
                    if (_isSubColor)
                    {
                        detail.BackColor = Color.Transparent;
                    }
                }


            }

        }
        #endregion

        /// <summary>
        /// 像素点数转换英寸
        /// </summary>
        /// <param name="width"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private float Pixel2Inche(int width, Font font)
        {
            // Measures the width of "A" twice with the same font, first in the control's default
            // units and then in inches. The ratio turns a width into inches. Example: if "A"
            // measures 8 units and 0.0833 in, then a width of 96 gives 96 × 0.0833 / 8 ≈ 1.0 in.
            Graphics g = this.CreateGraphics();
            float pw;
            SizeF size = g.MeasureString("A", font);

            pw = size.Width;

            g.PageUnit = GraphicsUnit.Inch;
            float iw = g.MeasureString("A", font).Width;
            g.Dispose();

            return width * iw / pw;
        }

        #region 格式方法
        /// <summary>
        /// 准备样式
        /// </summary>
        private void PrepareStyle()
        {
            // Index 0 takes each flag from its check box. Indices 1 to 5 are fixed presets that
            // ignore the check boxes. Any other index, such as -1 with nothing selected, leaves
            // the flags unchanged from the last call.
            if (lstStyle.SelectedIndex == 0)//快速选项
            {
                _isSubTotal = cbSubTotal.Checked;//小计
                _isBorder = cbBorder.Checked;//边框
                _isHline = cbHline.Checked;//分隔线
                _isLadder = cbLadder.Checked;//梯形
                _isSubColor = cbSubColor.Checked;//小栏位着色
            }
            else if (lstStyle.SelectedIndex == 1)
            {
                _isSubTotal = false;
                _isBorder = false;
                _isHline = true;
                _isLadder = false;
                _isSubColor = false;
            }
            else if (lstStyle.SelectedIndex == 2)
            {
                _isSubTotal = false;
                _isBorder = false;
                _isHline = false;
                _isLadder = true;
                _isSubColor = false;
            }
            else if (lstStyle.SelectedIndex == 3)
            {
                _isSubTotal = false;
                _isBorder = true;
                _isHline = false;
                _isLadder = true;
                _isSubColor = false;
            }
            else if (lstStyle.SelectedIndex == 4)
            {
                // Presets 4 and 5 are the only ones that turn on subtotals, and both also turn on
                // borders. They differ only in the ladder flag.
                _isSubTotal = true;
                _isBorder = true;
                _isHline = false;
                _isLadder = false;
                _isSubColor = false;
            }
            else if (lstStyle.SelectedIndex == 5)
            {
                _isSubTotal = true;
                _isBorder = true;
                _isHline = false;
                _isLadder = true;
                _isSubColor = false;
            }
        }

        /// <summary>
        /// 取得设置的Xml字符串
        /// </summary>
        /// <returns>设置的Xml字符串</returns>
        private string GetXMl()
        {
            // Writes the XML as plain text lines, in this element order: `ColumnSettings`,
            // `StyleSettings`, `PrintSettings` and, when there is document info,
            // `ParameterSettings`. `LoadXML` reads elements back by key name, so a key renamed
            // here must also be renamed there.
            StringBuilder stringBuilder = new StringBuilder();

            using (StringWriter str = new StringWriter(stringBuilder))
            {
                str.WriteLine("<Configuration>");
                str.WriteLine("<ColumnSettings>");
                str.WriteLine("<Add Key=\"MergeColumns\" Value=\"" + _mergeColumns + "\"/>");
                str.WriteLine("<Add Key=\"SortColumns\" Value=\"" + _sortColumns + "\"/>");
                str.WriteLine("<Add Key=\"NewPageColumns\" Value=\"" + txtNewPage.Text + "\"/>");
                str.WriteLine("<Add Key=\"ExportType\" Value=\"" + (rbExportType1.Checked ? "1" : "2") + "\"/>");
                str.WriteLine("<Columns>");
                //储存选择的栏位
                foreach (DataRow dr in _dtColumn.Select("COLUMN_SHOW='T'"))
                {
                    str.WriteLine(String.Format("<Column ColumnName=\"{0}\" ColumnText=\"{1}\" Width=\"{2}\" UniteName=\"{3}\" UniteText=\"{4}\" DataType=\"{5}\" Format=\"{6}\" Wrap=\"{7}\" />", XmlEscape(dr["COLUMN_NAME"]), XmlEscape(dr["COLUMN_TEXT"]), XmlEscape(dr["COLUMN_WIDTH"]), XmlEscape(dr["UNITE_NAME"]), XmlEscape(dr["UNITE_TEXT"]), XmlEscape(dr["DATA_TYPE"]), XmlEscape(dr["FORMAT"]), XmlEscape(dr["COLUMN_WRAP"])));
                }
                str.WriteLine("</Columns>");
                str.WriteLine("</ColumnSettings>");

                str.WriteLine("<StyleSettings>");
                // The check box states are written with the bool text form "True"/"False", and
                // `LoadXML` compares against "True".
                str.WriteLine("<Add Key=\"QuickSelection\" Value=\"" + lstStyle.SelectedIndex + "\"/>");
                str.WriteLine("<Add Key=\"ShowBorder\" Value=\"" + cbBorder.Checked + "\"/>");
                str.WriteLine("<Add Key=\"ShowHLine\" Value=\"" + cbHline.Checked + "\"/>");
                str.WriteLine("<Add Key=\"Ladder\" Value=\"" + cbLadder.Checked + "\"/>");
                str.WriteLine("<Add Key=\"ShowSubTotal\" Value=\"" + cbSubTotal.Checked + "\"/>");
                str.WriteLine("<Add Key=\"SubTotalColor\" Value=\"" + cbSubColor.Checked + "\"/>");
                str.WriteLine("<Add Key=\"Color\" Value=\"" + cbColor.Checked + "\"/>");
                str.WriteLine("<Add Key=\"AutoBL\" Value=\"" + cbAutoBL.Checked + "\"/>");
                str.WriteLine("<Add Key=\"Total\" Value=\"" + cbTotal.Checked + "\"/>");
                // Each font is packed as four newline-separated parts: family, size, bold,
                // underline. For example, "Arial\n12\nTrue\nFalse". `LoadXML` splits on '\n' and
                // applies a font only when there are exactly four parts.
                str.WriteLine("<Add Key=\"TitleFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", this.btnTitleFont.Font.FontFamily.Name, this.btnTitleFont.Font.Size, this.btnTitleFont.Font.Bold, this.btnTitleFont.Font.Underline) + "\"/>");
                str.WriteLine("<Add Key=\"CompanyFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", this.btnCompanyFont.Font.FontFamily.Name, this.btnCompanyFont.Font.Size, this.btnCompanyFont.Font.Bold, this.btnCompanyFont.Font.Underline) + "\"/>");
                str.WriteLine("<Add Key=\"ContentFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", this.btnContentFont.Font.FontFamily.Name, this.btnContentFont.Font.Size, this.btnContentFont.Font.Bold, this.btnContentFont.Font.Underline) + "\"/>");
                str.WriteLine("<Add Key=\"TailsFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", this.btnTailsFont.Font.FontFamily.Name, this.btnTailsFont.Font.Size, this.btnTailsFont.Font.Bold, this.btnTailsFont.Font.Underline) + "\"/>");
                str.WriteLine("</StyleSettings>");

                str.WriteLine("<PrintSettings>");
                str.WriteLine("<Add Key=\"PaperKind\" Value=\"" + lstPaperKind.SelectedItem.ToString() + "\"/>");
                // "V" records `rbDirection1` and "H" the other direction. `LoadXML` treats any
                // value other than "V" as `rbDirection2`.
                str.WriteLine("<Add Key=\"PaperDirection\" Value=\"" + (rbDirection1.Checked ? "V" : "H") + "\"/>");
                str.WriteLine("<Add Key=\"PrintDate\" Value=\"" + txtPrintDate.Value + "\"/>");
                str.WriteLine("<Add Key=\"MartinLeft\" Value=\"" + numMartinLeft.Text + "\"/>");
                str.WriteLine("<Add Key=\"MartinRight\" Value=\"" + numMartinRight.Text + "\"/>");
                str.WriteLine("<Add Key=\"MartinTop\" Value=\"" + numMartinTop.Text + "\"/>");
                str.WriteLine("<Add Key=\"MartinBottom\" Value=\"" + numMartinBottom.Text + "\"/>");
                str.WriteLine("</PrintSettings>");
                // Company, caption and the header and tail parameters are written only when
                // document info is present. `LoadXML` does not read this section back.
                if (_printDocInfo != null)
                {
                    str.WriteLine("<ParameterSettings>");
                    str.WriteLine("<Add Key=\"Company\" Value=\"" + XmlEscape(_printDocInfo.Company) + "\"/>");
                    str.WriteLine("<Add Key=\"Caption\" Value=\"" + XmlEscape(_printDocInfo.Caption) + "\"/>");
                    str.WriteLine("<HeaderParameter>");
                    if (_printDocInfo.PrintHeaders != null)
                    {
                        for (int i = 0; i < _printDocInfo.PrintHeaders.Length; i++)
                        {
                            // Null slots in the header array are skipped, so only filled headers
                            // produce an `Add` element.
                            if (_printDocInfo.PrintHeaders[i] != null)
                            {
                                CPrintDocument.PrintParamater hPa = _printDocInfo.PrintHeaders[i];

                                str.WriteLine("<Add Key=\"" + XmlEscape(hPa.Title) + "\" Value=\"" + XmlEscape(hPa.Content) + "\"/>");
                            }
                        }
                    }
                    str.WriteLine("</HeaderParameter>");

                    str.WriteLine("<TailsParameter>");
                    if (_printDocInfo.PrintTails != null)
                    {
                        for (int i = 0; i < _printDocInfo.PrintTails.Length; i++)
                        {
                            CPrintDocument.PrintParamater tPa = _printDocInfo.PrintTails[i];

                            str.WriteLine("<Add Key=\"" + XmlEscape(tPa.Title) + "\" Value=\"" + XmlEscape(tPa.Content) + "\"/>");
                        }
                    }
                    str.WriteLine("</TailsParameter>");
                    str.WriteLine("</ParameterSettings>");
                }
                str.WriteLine("</Configuration>");



            }
            // The `StringWriter` has been disposed by here, but the `StringBuilder` it wrote into
            // still holds the full text.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Null becomes an empty string. Any other value is converted with `ToString`, and
        /// `SecurityElement.Escape` replaces &lt;, &gt;, &amp;, " and ' with XML entities, so it is
        /// safe inside a quoted attribute.
        /// </summary>
        internal static string XmlEscape(object value)
        {
            return value == null ? "" : System.Security.SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        /// 从xml字符串载入设置
        /// </summary>
        /// <param name="xml">报表设置xml</param>
        private void LoadXML(string xml)
        {
            // Restores the sections in this order: print settings, style settings, column keys,
            // then the column list. Each section is found with a "//" search from the document
            // root, so all four must be present. Keys the switches do not list are ignored.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            //打印设置
            XmlNode node = doc.FirstChild.SelectSingleNode("//PrintSettings");
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.Name == "Add")
                {
                    string key = xnode.Attributes["Key"].Value;
                    string value = xnode.Attributes["Value"].Value;
                    switch (key)
                    {
                        case "PaperKind":
                            // "A4" selects index 0, "B4" index 1, and any other paper name index
                            // 2.
                            if (value == "A4")
                                lstPaperKind.SelectedIndex = 0;
                            else if (value == "B4")
                                lstPaperKind.SelectedIndex = 1;
                            else
                                lstPaperKind.SelectedIndex = 2;
                            break;
                        case "PaperDirection":
                            if (value == "V")
                                rbDirection1.Checked = true;
                            else
                                rbDirection2.Checked = true;
                            break;
                        case "PrintDate":
                            txtPrintDate.Text = value;
                            break;
                        case "MartinLeft":
                            numMartinLeft.Text = value;
                            break;
                        case "MartinRight":
                            numMartinRight.Text = value;
                            break;
                        case "MartinTop":
                            numMartinTop.Text = value;
                            break;
                        case "MartinBottom":
                            numMartinBottom.Text = value;
                            break;
                    }
                }


            }
            //格式设置
            node = doc.FirstChild.SelectSingleNode("//StyleSettings");
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.Name == "Add")
                {
                    string key = xnode.Attributes["Key"].Value;
                    string value = xnode.Attributes["Value"].Value;
                    switch (key)
                    {
                        case "QuickSelection":
                            // The saved index is applied directly to the style list, so it must be
                            // a valid index for that list.
                            lstStyle.SelectedIndex = Convert.ToInt16(value);
                            break;
                        case "ShowBorder":
                            // Only the exact text "True" checks a box, and anything else,
                            // including "true", unchecks it.
                            cbBorder.Checked = value == "True";
                            break;
                        case "ShowHLine":
                            cbHline.Checked = value == "True";
                            break;
                        case "Ladder":
                            cbLadder.Checked = value == "True";
                            break;
                        case "ShowSubTotal":
                            cbSubTotal.Checked = value == "True";
                            break;
                        case "SubTotalColor":
                            cbSubColor.Checked = value == "True";
                            break;
                        case "Color":
                            cbColor.Checked = value == "True";
                            break;
                        case "AutoBL":
                            cbAutoBL.Checked = value == "True";
                            break;
                        case "Total":
                            cbTotal.Checked = value == "True";
                            break;
                        case "TitleFont":
                        case "CompanyFont":
                        case "ContentFont":
                        case "TailsFont":
                            // For example, "Arial\n12\nTrue\nTrue" gives Arial, size 12, Bold |
                            // Underline. A value with fewer or more than four parts leaves that
                            // button's font unchanged.
                            string[] p = value.Split('\n');
                            if (p.Length == 4)
                            {
                                float f = 0f;
                                // If the size does not parse, it stays 0, and a `Font` of size 0
                                // makes the constructor throw.
                                float.TryParse(p[1], out f);
                                FontStyle fs = FontStyle.Regular;
                                // Bold is set first and underline is OR-ed onto it, so both styles
                                // can be combined.
                                if (p[2] == "True")
                                {
                                    fs = FontStyle.Bold;
                                }
                                if (p[3] == "True")
                                {
                                    fs |= FontStyle.Underline;
                                }

                                if (key == "TitleFont")
                                {
                                    this.btnTitleFont.Font = new Font(p[0], f, fs);
                                }
                                else if (key == "CompanyFont")
                                {
                                    this.btnCompanyFont.Font = new Font(p[0], f, fs);
                                }
                                else if (key == "ContentFont")
                                {
                                    this.btnContentFont.Font = new Font(p[0], f, fs);
                                }
                                else if (key == "TailsFont")
                                {
                                    this.btnTailsFont.Font = new Font(p[0], f, fs);
                                }
                            }
                            break;
                    }
                }


            }
            //栏位回复
            node = doc.FirstChild.SelectSingleNode("//ColumnSettings");
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.Name == "Add")
                {
                    string key = xnode.Attributes["Key"].Value;
                    string value = xnode.Attributes["Value"].Value;
                    switch (key)
                    {
                        case "MergeColumns":
                            _mergeColumns = value;
                            break;
                        case "SortColumns":
                            _sortColumns = value;
                            break;
                        case "NewPageColumns":
                            txtNewPage.Text = value;
                            break;
                        case "ExportType":
                            if (value == "1")
                                rbExportType1.Checked = true;
                            else
                                rbExportType2.Checked = true;
                            break;
                    }
                }


            }
            //栏位回复
            node = doc.FirstChild.SelectSingleNode("//ColumnSettings/Columns");
            // Every column is hidden first and only the listed ones are shown again. A column
            // missing from the XML therefore ends up hidden, and a name in the XML with no
            // matching row is ignored.
            foreach (DataRow dr in _dtColumn.Rows)
            {
                dr["COLUMN_SHOW"] = "F";
            }
            foreach (XmlNode xnode in node.ChildNodes)
            {
                if (xnode.Name == "Column")
                {
                    // Only the first row whose `COLUMN_NAME` matches is updated.
                    DataRow[] _rows = _dtColumn.Select("COLUMN_NAME='" + xnode.Attributes["ColumnName"].Value + "'");
                    if (_rows.Length > 0)
                    {
                        _rows[0]["COLUMN_SHOW"] = "T";
                        _rows[0]["COLUMN_WIDTH"] = xnode.Attributes["Width"].Value;
                        // `Wrap` is optional. When it is absent, the row keeps its current wrap
                        // value.
                        if (xnode.Attributes["Wrap"] != null)
                            _rows[0]["COLUMN_WRAP"] = xnode.Attributes["Wrap"].Value;

                    }
                }


            }
            // Marks the restored values as unchanged, so they do not show up as pending edits.
            _dtColumn.AcceptChanges();

        }

        #endregion

        #region DataGrid事件

        /// <summary>
        /// Runs after each grid refresh to set the localized headers and fixed widths. The columns
        /// are looked up by name, so each one must exist in the table style.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_SHOW"].HeaderText = ResourceHelper.ResourceManager["SYS.CMRptPrinter.COLUMN_SHOW"];
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_NAME"].HeaderText = ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"];
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_NAME"].Width = 110;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_TEXT"].HeaderText = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.FLD_NAME"];
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_TEXT"].Width = 150;
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_WIDTH"].HeaderText = ResourceHelper.ResourceManager["SYS.FLOWMENU_RESET.WIDTH"];
            this.cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_WRAP"].HeaderText = ResourceHelper.ResourceManager["SYS.CMRptPrinter.COLUMN_WRAP"];



        }

        /// <summary>
        /// The column name and caption cells are always read-only.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "COLUMN_TEXT" || e.ColumnName == "COLUMN_NAME")
            {
                e.EnableCellValue = false;
            }


            //EXCEL格式则控制小计栏位
            if (rbExportType2.Checked)
            {
                // In the export type that the existing comment calls Excel, the show check box can
                // be edited only for columns found in the first table of `_subTotalDataSet`. Every
                // other column's check box is locked.
                if (e.ColumnName == "COLUMN_SHOW")
                {
                    if (_subTotalDataSet.Tables[0].Columns.Contains(e.CurrentRowView["COLUMN_NAME"].ToString()))
                    {
                        e.EnableCellValue = true;
                    }
                    else
                    {
                        e.EnableCellValue = false;
                    }
                }
            }

        }

        #endregion
        /// <summary>
        /// 导出XML文件
        /// </summary>
        private void btnExport1_Click(object sender, System.EventArgs e)
        {
            // Exports the selected report's definition row. `Clone` copies only the schema of the
            // list's data set, the matching row is imported into it, and the file is written with
            // the schema included.
            this.saveFileDialog1.InitialDirectory = "c:\\";
            this.saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.RestoreDirectory = false;

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(this.saveFileDialog1.FileName))
            {
                PriratecDataSet templateDs = ((DataTable)this.lstRpt.DataSource).DataSet as PriratecDataSet;
                PriratecDataSet exDs = (PriratecDataSet)templateDs.Clone();
                // The list's selected value is used as the `RPT_NO` filter, and only the first
                // matching row is exported.
                string key = this.lstRpt.SelectedValue.ToString();
                DataRow[] rows = templateDs.Tables[0].Select("RPT_NO='" + key + "'");
                if (rows.Length > 0)
                {
                    exDs.Tables[0].ImportRow(rows[0]);
                    // The exported row has an empty `USR_NO`, `DEF_ID` set to "T", and no
                    // `DEF_NEW` column. Removing the column on the clone leaves the list's own
                    // table unchanged.
                    exDs.Tables[0].Rows[0]["USR_NO"] = "";
                    exDs.Tables[0].Rows[0]["DEF_ID"] = "T";
                    exDs.Tables[0].Columns.Remove("DEF_NEW");
                    exDs.WriteXml(this.saveFileDialog1.FileName, System.Data.XmlWriteMode.WriteSchema);
                }
            }
        }

        #region 新增自定义报表
        private void btnModNew_Click(object sender, EventArgs e)
        {
            // Tells the owning control to open the SYSAREDITOR program with parameters
            // "<PGM>;;FROM_REPORT". It replaces the stored file `DRPRPT_DS` with the current
            // report data set, then sets the dialog result to `Ignore`.
            _ownerUserControl.OutputPGM = "SYSAREDITOR";
            _ownerUserControl.OutputParameters = _ownerUserControl.PGM + ";;FROM_REPORT";
            StorageFile.DeleteFile("DRPRPT_DS");
            StorageFile.SaveDataSetToFile(_reportDataSet, "DRPRPT_DS");
            base.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        }
        #endregion
        /// <summary>
        /// 引入本地文件或导出成本地文件
        /// </summary>
        private void btnModule_Click(object sender, EventArgs e)
        {
            // Shows a menu at the mouse position with three items: load the built-in reports,
            // import a local file, and export a local file.
            CContextMenuStrip cm = new CContextMenuStrip();
            cm.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.LOADDEFAULTVALUE"], null, ImportDefaultUserRpt);
            cm.Items.Add(new ToolStripSeparator());
            cm.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.IMPORTLOCALVALUE"], null, ImportUserRpt);
            cm.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.EXPORTLOCALVALUE"], null, ExportUserRpt);
            cm.Show(MousePosition);
        }
        /// <summary>
        /// 引入内置报表
        /// </summary>
        private void ImportDefaultUserRpt(object sender, EventArgs e)
        {
            // The progress form is shown before the work starts. The `DoEvents` calls let it
            // repaint, because the import runs on the UI thread.
            CGuageForm gf = new CGuageForm(ResourceHelper.ResourceManager["SYS.CUST_INFO.GETCREATEDATA"]);
            gf.Show(this);
            gf.Value = 0;
            Application.DoEvents();
            try
            {
                gf.Maximum = 2;
                if (gf.Maximum != 0)
                {
                    gf.Title = ResourceHelper.ResourceManager["SYS.CUST_INFO.UPDATEDATA"];
                    Application.DoEvents();
                    gf.Value = 50;
                    Application.DoEvents();
                    // The import's boolean result chooses the success or failure message. Any
                    // exception closes the progress form and shows the exception message instead.
                    bool isValue = CommonHelper.ImportDefaultUserRpt();
                    gf.Value = 100;
                    Application.DoEvents();

                    if (isValue)
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PROP_COPY.COPYSUCCESS"]);
                    else
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PROP_COPY.COPYFAIL"]);
                    gf.Close();

                }
                else
                {
                    gf.Close();

                }
            }
            catch (Exception ex)
            {
                gf.Close();
                CMessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 引入用户自定义报表
        /// </summary>
        private void ImportUserRpt(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 导出用户自定义报表
        /// </summary>
        private void ExportUserRpt(object sender, EventArgs e)
        {
            // Same steps as the XML export button: the selected report row is copied into an empty
            // clone, `USR_NO` is cleared, `DEF_ID` is set to "T", `DEF_NEW` is dropped, and the
            // file is written with its schema.
            this.saveFileDialog1.InitialDirectory = "c:\\";
            this.saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.RestoreDirectory = false;

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(this.saveFileDialog1.FileName))
            {
                PriratecDataSet templateDs = ((DataTable)this.lstRpt.DataSource).DataSet as PriratecDataSet;
                PriratecDataSet exDs = (PriratecDataSet)templateDs.Clone();
                string key = this.lstRpt.SelectedValue.ToString();
                DataRow[] rows = templateDs.Tables[0].Select("RPT_NO='" + key + "'");
                if (rows.Length > 0)
                {
                    exDs.Tables[0].ImportRow(rows[0]);
                    exDs.Tables[0].Rows[0]["USR_NO"] = "";
                    exDs.Tables[0].Rows[0]["DEF_ID"] = "T";
                    exDs.Tables[0].Columns.Remove("DEF_NEW");
                    exDs.WriteXml(this.saveFileDialog1.FileName, System.Data.XmlWriteMode.WriteSchema);
                }
            }
        }


        #region 彩印切换背景色
        private void cPanel4_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // The mail form receives the application URL and a string of the form "<PGM>|<module
            // text>|". It is shown modally and disposed once it closes.
            string editPGM = _ownerUserControl.PGM + "|" + lstMod.Text + "|";
            CMWebMail wm = new CMWebMail(_ownerUserControl.AppUrl, editPGM.TrimEnd(';'));
            wm.ShowDialog();
            wm.Dispose();
        }

        #region 分页切换

        private void btnNewPage_Click(object sender, EventArgs e)
        {

        }

        private void txtNewPage_ButtonClick(object sender, EventArgs e)
        {
            //已選擇的栏位
            List<string> selectedColumns = new List<string>();
            // The current text is a ';'-separated list of column names. An empty text gives one
            // empty name, which matches no column unless a column name is empty.
            string[] columns = txtNewPage.Text.Split(';');
            foreach (string col in columns)
            {
                selectedColumns.Add(col);
            }

            //计算未选择数量
            int selectedCount = 0;
            int unselectedCount = 0;
            // Two passes are used: the first counts rows so both arrays can be sized exactly, and
            // the second fills them. Example: text "A;C" with columns A, B, C gives selected [A,
            // C] in table order and unselected [B].
            foreach (DataRow dr in _dtColumn.Rows)
            {
                if (selectedColumns.Contains(dr["COLUMN_NAME"].ToString()))
                    selectedCount++;
                else
                    unselectedCount++;
            }

            CMRptSettingInfo[] selectedRows = new CMRptSettingInfo[selectedCount];
            CMRptSettingInfo[] unselectedRows = new CMRptSettingInfo[unselectedCount];
            selectedCount = 0;
            unselectedCount = 0;
            foreach (DataRow dr in _dtColumn.Rows)
            {
                if (selectedColumns.Contains(dr["COLUMN_NAME"].ToString()))
                    selectedRows[selectedCount++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
                else
                    unselectedRows[unselectedCount++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
            }

            // The picker is opened with ordering hidden. Only a result of `Yes` changes the text.
            CMRptSortColumnsForm frm = new CMRptSortColumnsForm(selectedRows, unselectedRows);
            frm.ShowOrder = false;
            if (frm.ShowDialog() == DialogResult.Yes)
            {
                // Rebuilds the text as the picked column names joined by ';', in the order the
                // picker returns them.
                txtNewPage.Text = "";

                for (int i = 0; i < frm.SelectInfo.Length; i++)
                {
                    if (txtNewPage.Text.Length > 0)
                        txtNewPage.Text += ";";
                    txtNewPage.Text += frm.SelectInfo[i].Value;
                }
            }

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
