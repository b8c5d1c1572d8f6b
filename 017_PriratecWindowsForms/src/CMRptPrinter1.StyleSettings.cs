/*
 * Styles an ActiveReports detail row as it is formatted, turns a pixel width into inches, and
 * saves and loads the printer dialog's settings as XML text, along with grid, menu and button
 * handlers for the same form. The style flags (_isSubTotal, _isBorder, _isHline, _isLadder,
 * _isSubColor) that _detail_Format reads are the ones PrepareStyle assigns from the quick-style
 * list or the check boxes. GetXMl writes the same Add keys that LoadXML reads back, except the
 * ParameterSettings block, which LoadXML ignores. Column choices live in _dtColumn: LoadXML writes
 * its COLUMN_SHOW, COLUMN_WIDTH and COLUMN_WRAP cells, and GetXMl and the new-page picker read
 * them. The export handlers copy one report definition row into a new dataset and write it to a
 * file the user picks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.ActiveReport;
using System.Xml;
using System.IO;
using System.Text;

namespace Priratec.Windows.Forms
{
	public partial class CMRptPrinter1 : CMForm
	{
		#region 公共方法

        /// <summary>
        /// Format handler for the detail section, run once per record. The section's Tag holds the
        /// report, and that report's hidden fields "__PageBreak", "__SubTotal" and "__DiffFlag"
        /// hold the per-row flags compared against "T".
        /// </summary>
        private void _detail_Format(object sender, EventArgs e)
        {
            DataDynamics.ActiveReports.Detail detail1 = (DataDynamics.ActiveReports.Detail)sender;
            // Both branches assign NewPage because the same section object formats every record,
            // so a page break set for one row would otherwise stay on for the rows after it.
            if (((DataDynamics.ActiveReports.ActiveReport3)detail1.Tag).Fields["__PageBreak"].Value.ToString() == "T")
            {
                detail1.NewPage = DataDynamics.ActiveReports.NewPage.After;
            }
            else
            {
                detail1.NewPage = DataDynamics.ActiveReports.NewPage.None;
            }
         
            Priratec.ActiveReport.ReportBase arReport = detail1.Tag as Priratec.ActiveReport.ReportBase;

            // With subtotals on, only a text box named "TOP" is changed: subtotal rows get a solid
            // black bottom border. On other rows the border is removed only when horizontal lines
            // are off, so with lines on it keeps whatever it already has.
            if (_isSubTotal)
            {
                foreach (DataDynamics.ActiveReports.ARControl ctrl in detail1.Controls)
                {
                    DataDynamics.ActiveReports.TextBox textBox1 = ctrl as DataDynamics.ActiveReports.TextBox;
                    if (textBox1 != null && textBox1.Name == "TOP")
                    {
                        if (arReport.Fields["__SubTotal"].Value.ToString() == "T")
                        {
                            textBox1.Border.BottomColor = Color.Black;
                            textBox1.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                        }
                        else
                        {
                            if (!_isHline)
                            {
                                textBox1.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.None;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without subtotals and with horizontal lines off, a black underline marks rows
                // whose "__DiffFlag" is "T". With DETAIL_MERGE present the "BOTTOM" box gets the
                // line, otherwise the "TOP" box; with horizontal lines on, nothing here runs.
                if (!_isHline)
                {
                    foreach (DataDynamics.ActiveReports.ARControl ctrl in detail1.Controls)
                    {
                        DataDynamics.ActiveReports.TextBox textBox1 = ctrl as DataDynamics.ActiveReports.TextBox;
                        if (textBox1 != null)
                        {
                            if ((arReport.ExtendParameter.ContainsKey("DETAIL_MERGE") && textBox1.Name == "BOTTOM")
                                || (!arReport.ExtendParameter.ContainsKey("DETAIL_MERGE") && textBox1.Name == "TOP"))
                            {
                                if (arReport.Fields["__DiffFlag"].Value.ToString() == "T")
                                {
                                    textBox1.Border.BottomColor = Color.Black;
                                    textBox1.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.Solid;
                                }
                                else
                                {
                                    textBox1.Border.BottomStyle = DataDynamics.ActiveReports.BorderLineStyle.None;
                                }
                            }

                        }

                    }
                }
            }
            // The height and colour changes apply only with subtotals on. Merged layouts use
            // DETAIL_HEIGHT as the height of one line; with DETAIL_HEIGHT 0.25 and DETAIL_MERGE 3,
            // a subtotal row is 0.25 high and any other row 0.25 × 3 = 0.75.
            if (_isSubTotal)
            {
                if (arReport.Fields["__SubTotal"].Value.ToString() == "T")
                {
                    if (arReport.ExtendParameter.ContainsKey("DETAIL_MERGE"))
                    {
                        decimal clientHeight = Convert.ToDecimal(arReport.ExtendParameter["DETAIL_HEIGHT"]);
                        detail1.Height = (float)clientHeight;
                    }

                    // Subtotal rows are shaded LightGray and other rows reset to Transparent,
                    // since the shared section would otherwise keep the grey.
                    if (_isSubColor)
                    {
                        detail1.BackColor = Color.LightGray;
                    }

                }
                else
                {
                    if (arReport.ExtendParameter.ContainsKey("DETAIL_MERGE"))
                    {
                        // Convert.ToInt16 throws when the value is not a number or falls outside
                        // the short range.
                        int detailMerge = Convert.ToInt16(arReport.ExtendParameter["DETAIL_MERGE"]);
                        decimal clientHeight = Convert.ToDecimal(arReport.ExtendParameter["DETAIL_HEIGHT"]);
                        detail1.Height = (float)(clientHeight * detailMerge);
                    }

                    if (_isSubColor)
                    {
                        detail1.BackColor = Color.Transparent;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a pixel count to inches by measuring "A" once in the device's default unit and
        /// once in inches; the ratio is inches per pixel. At 96 DPI, if "A" is 9.6 pixels and 0.1
        /// inch wide, 192 pixels gives 192 × 0.1 / 9.6 = 2 inches.
        /// </summary>
        float Pixel2Inche(Int32 width, Font font)
		{
			System.Drawing.Graphics g = this.CreateGraphics();
			System.Drawing.SizeF stringSize;
			stringSize= g.MeasureString("A",font);
			float pixelWidth = stringSize.Width;
			// The unit has to change after the first measurement; measuring both in the same unit
			// would make the ratio 1 and return the width unchanged.
			g.PageUnit=GraphicsUnit.Inch;
			float inchWidth=g.MeasureString("A",font).Width;
			// The Graphics comes from CreateGraphics and holds a device context, so it is disposed
			// here once both measurements are taken.
			g.Dispose();
			return width*inchWidth/pixelWidth;
		}

        /// <summary>
        /// Maps the quick-style list to the style flags. Index 0 copies the five check boxes; 1
        /// turns on horizontal lines only, 2 ladder only, 3 border and ladder, 4 subtotal and
        /// border, 5 subtotal, border and ladder. Any other index, including -1 when nothing is
        /// selected, leaves the flags as they were.
        /// </summary>
        private void PrepareStyle()
        {
            if (lstStyle.SelectedIndex == 0)
            {
                _isSubTotal = cbSubTotal.Checked;
                _isBorder = cbBorder.Checked;
                _isHline = cbHline.Checked;
                _isLadder = cbLadder.Checked;
                _isSubColor = cbSubColor.Checked;
            }
            else if (lstStyle.SelectedIndex == 1)
            {
                _isSubTotal = _isBorder = _isLadder = _isSubColor = false;
                _isHline = true;
            }
            else if (lstStyle.SelectedIndex == 2)
            {
                _isSubTotal = _isBorder = _isHline = _isSubColor = false;
                _isLadder = true;
            }
            else if (lstStyle.SelectedIndex == 3)
            {
                _isSubTotal = _isHline = _isSubColor = false;
                _isBorder = _isLadder = true;
            }
            else if (lstStyle.SelectedIndex == 4)
            {
                // Presets 4 and 5 turn subtotal colouring off even though they turn subtotals on,
                // so grey subtotal rows come only from the custom choice.
                _isSubTotal = _isBorder = true;
                _isHline = _isLadder = _isSubColor = false;
            }
            else if (lstStyle.SelectedIndex == 5)
            {
                _isSubTotal = _isBorder = _isLadder = true;
                _isHline = _isSubColor = _isSubColor = false;
            }
        }

        /// <summary>
        /// Builds the settings document line by line as text, not with an XML writer. Free text
        /// (column data, new-page columns, company, caption, header and tail entries) goes through
        /// CMRptPrinter.XmlEscape; booleans, numbers and the paper item are written as they are.
        /// Booleans print as "True"/"False", the exact forms LoadXML compares against.
        /// </summary>
        private string GetXMl()
        {
            StringBuilder xml = new StringBuilder();
            using (StringWriter w = new StringWriter(xml))
            {
                w.WriteLine("<Configuration>");
                w.WriteLine("<ColumnSettings>");
                w.WriteLine("<Add Key=\"MergeColumns\" Value=\"" + CMRptPrinter.XmlEscape(_mergeColumns) + "\"/>");
                w.WriteLine("<Add Key=\"SortColumns\" Value=\"" + CMRptPrinter.XmlEscape(_sortColumns) + "\"/>");
                w.WriteLine("<Add Key=\"NewPageColumns\" Value=\"" + CMRptPrinter.XmlEscape(txtNewPage.Text) + "\"/>");
                w.WriteLine("<Add Key=\"ExportType\" Value=\"" + (rbExportType1.Checked ? "1" : "2") + "\"/>");

                w.WriteLine("<Columns>");
                // Only visible columns are written, in the table's row order; LoadXML hides every
                // column that is not listed.
                foreach (DataRow dr in _dtColumn.Select("COLUMN_SHOW='T'"))
                {
                    w.WriteLine(string.Format("<Column ColumnName=\"{0}\" ColumnText=\"{1}\" Width=\"{2}\" " +
                        "UniteName=\"{3}\" UniteText=\"{4}\" DataType=\"{5}\" Format=\"{6}\" Wrap=\"{7}\" />",
                        CMRptPrinter.XmlEscape(dr["COLUMN_NAME"]),
                        CMRptPrinter.XmlEscape(dr["COLUMN_TEXT"]),
                        CMRptPrinter.XmlEscape(dr["COLUMN_WIDTH"]),
                        CMRptPrinter.XmlEscape(dr["UNITE_NAME"]),
                        CMRptPrinter.XmlEscape(dr["UNITE_TEXT"]),
                        CMRptPrinter.XmlEscape(dr["DATA_TYPE"]),
                        CMRptPrinter.XmlEscape(dr["FORMAT"]),
                        CMRptPrinter.XmlEscape(dr["COLUMN_WRAP"])
                        ));
                }
                w.WriteLine("</Columns>");
                w.WriteLine("</ColumnSettings>");

                w.WriteLine("<StyleSettings>");
                // The list index is stored, not a style name, so the saved value depends on the
                // list keeping the same item order.
                w.WriteLine("<Add Key=\"QuickSelection\" Value=\"" + lstStyle.SelectedIndex + "\"/>");
                w.WriteLine("<Add Key=\"ShowBorder\" Value=\"" + cbBorder.Checked + "\"/>");
                w.WriteLine("<Add Key=\"ShowHLine\" Value=\"" + cbHline.Checked + "\"/>");
                w.WriteLine("<Add Key=\"Ladder\" Value=\"" + cbLadder.Checked + "\"/>");
                w.WriteLine("<Add Key=\"ShowSubTotal\" Value=\"" + cbSubTotal.Checked + "\"/>");
                w.WriteLine("<Add Key=\"SubTotalColor\" Value=\"" + cbSubColor.Checked + "\"/>");
                w.WriteLine("<Add Key=\"Color\" Value=\"" + cbColor.Checked + "\"/>");
                w.WriteLine("<Add Key=\"AutoBL\" Value=\"" + cbAutoBL.Checked + "\"/>");
                w.WriteLine("<Add Key=\"Total\" Value=\"" + cbTotal.Checked + "\"/>");
                // Each font is stored as family, size, bold and underline joined by '\n', for
                // example "Arial\n12\nTrue\nFalse"; LoadXML splits on '\n' and reads the font only
                // when there are exactly four parts.
                w.WriteLine("<Add Key=\"TitleFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", btnTitleFont.Font.FontFamily.Name, btnTitleFont.Font.Size, btnTitleFont.Font.Bold, btnTitleFont.Font.Underline) + "\"/>");
                w.WriteLine("<Add Key=\"CompanyFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", btnCompanyFont.Font.FontFamily.Name, btnCompanyFont.Font.Size, btnCompanyFont.Font.Bold, btnCompanyFont.Font.Underline) + "\"/>");
                w.WriteLine("<Add Key=\"ContentFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", btnContentFont.Font.FontFamily.Name, btnContentFont.Font.Size, btnContentFont.Font.Bold, btnContentFont.Font.Underline) + "\"/>");
                w.WriteLine("<Add Key=\"TailsFont\" Value=\"" + string.Format("{0}\n{1}\n{2}\n{3}", btnTailsFont.Font.FontFamily.Name, btnTailsFont.Font.Size, btnTailsFont.Font.Bold, btnTailsFont.Font.Underline) + "\"/>");
                w.WriteLine("</StyleSettings>");

                w.WriteLine("<PrintSettings>");
                // LoadXML maps "A4" to index 0, "B4" to index 1 and any other text to index 2.
                w.WriteLine("<Add Key=\"PaperKind\" Value=\"" + lstPaperKind.SelectedItem.ToString() + "\"/>");
                // "V" stands for the first direction button; anything else is read back as the
                // second.
                w.WriteLine("<Add Key=\"PaperDirection\" Value=\"" + (rbDirection1.Checked ? "V" : "H") + "\"/>");
                w.WriteLine("<Add Key=\"PrintDate\" Value=\"" + txtPrintDate.Value + "\"/>");
                w.WriteLine("<Add Key=\"MartinLeft\" Value=\"" + numMartinLeft.Text + "\"/>");
                w.WriteLine("<Add Key=\"MartinRight\" Value=\"" + numMartinRight.Text + "\"/>");
                w.WriteLine("<Add Key=\"MartinTop\" Value=\"" + numMartinTop.Text + "\"/>");
                w.WriteLine("<Add Key=\"MartinBottom\" Value=\"" + numMartinBottom.Text + "\"/>");
                w.WriteLine("</PrintSettings>");

                // The ParameterSettings block is written only when print document info exists, and
                // within it null header entries are skipped.
                if (_printDocInfo != null)
                {
                    w.WriteLine("<ParameterSettings>");
                    w.WriteLine("<Add Key=\"Company\" Value=\"" + CMRptPrinter.XmlEscape(_printDocInfo.Company) + "\"/>");
                    w.WriteLine("<Add Key=\"Caption\" Value=\"" + CMRptPrinter.XmlEscape(_printDocInfo.Caption) + "\"/>");
                    w.WriteLine("<HeaderParameter>");

                    if (_printDocInfo.PrintHeaders != null)
                    {
                        for (int i = 0; i < _printDocInfo.PrintHeaders.Length; i++)
                        {
                            if (_printDocInfo.PrintHeaders[i] != null)
                            {
                                CPrintDocument.PrintParamater p = _printDocInfo.PrintHeaders[i];
                                w.WriteLine("<Add Key=\"" + CMRptPrinter.XmlEscape(p.Title) + "\" Value=\"" + CMRptPrinter.XmlEscape(p.Content) + "\"/>");
                            }
                        }
                    }

                    w.WriteLine("</HeaderParameter>");
                    w.WriteLine("<TailsParameter>");

                    if (_printDocInfo.PrintTails != null)
                    {
                        for (int i = 0; i < _printDocInfo.PrintTails.Length; i++)
                        {
                            CPrintDocument.PrintParamater p = _printDocInfo.PrintTails[i];
                            w.WriteLine("<Add Key=\"" + CMRptPrinter.XmlEscape(p.Title) + "\" Value=\"" + CMRptPrinter.XmlEscape(p.Content) + "\"/>");
                        }
                    }
                    w.WriteLine("</TailsParameter>");
                    w.WriteLine("</ParameterSettings>");
                }

                w.WriteLine("</Configuration>");
            }

            return xml.ToString();
        }

        /// <summary>
        /// Restores the form from text written by GetXMl. The XmlResolver is set to null so DTDs or
        /// external entities named in the text are not fetched. Each section is found with a "//"
        /// path, which searches the whole document, so the result does not depend on FirstChild
        /// being the root element. A missing section leaves nodes null and the loop over it throws.
        /// </summary>
        private void LoadXML(String xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            XmlNode nodes = doc.FirstChild.SelectSingleNode("//PrintSettings");
            foreach (XmlNode item in nodes.ChildNodes)
            {
                // Only Add elements are read, and keys not listed in the switch are ignored, so
                // extra settings in the file do no harm.
                if (item.Name == "Add")
                {
                    String key = item.Attributes["Key"].Value;
                    String value = item.Attributes["Value"].Value;
                    switch (key)
                    {
                        case "PaperKind":
                            // Mirrors GetXMl: "A4" selects index 0, "B4" index 1, any other value
                            // index 2.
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

            nodes = doc.FirstChild.SelectSingleNode("//StyleSettings");
            foreach (XmlNode item in nodes.ChildNodes)
            {
                if (item.Name == "Add")
                {
                    String key = item.Attributes["Key"].Value;
                    String value = item.Attributes["Value"].Value;
                    switch (key)
                    {
                    case "QuickSelection":
                        // The stored index is applied directly; a value that is not a number makes
                        // Convert.ToInt16 throw.
                        lstStyle.SelectedIndex = Convert.ToInt16(value);
                        break;
                    case "ShowBorder":
                        // Only the exact text "True" checks a box; any other value, including
                        // "true", unchecks it.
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
                        // One branch handles all four font keys; values that do not split into
                        // exactly four parts leave that button's font as it is.
                        String[] s = value.Split('\n');
                        if (s.Length == 4)
                        {
                            float size = 0;
                            // A size that does not parse leaves 0, which the Font constructor
                            // rejects with an ArgumentException.
                            float.TryParse(s[1], out size);
                            FontStyle style = FontStyle.Regular;
                            // Bold replaces Regular, and underline is OR'ed on, so both can be
                            // combined: "True"/"True" gives Bold | Underline.
                            if (s[2] == "True")
                                style = FontStyle.Bold;
                            if (s[3] == "True")
                                style |= FontStyle.Underline;

                            if (key == "TitleFont")
                                btnTitleFont.Font = new Font(s[0], size, style);
                            else if (key == "CompanyFont")
                                btnCompanyFont.Font = new Font(s[0], size, style);
                            else if (key == "ContentFont")
                                btnContentFont.Font = new Font(s[0], size, style);
                            else if (key == "TailsFont")
                                btnTailsFont.Font = new Font(s[0], size, style);
                        }
                        break;
                    }
                }
            }

            nodes = doc.FirstChild.SelectSingleNode("//ColumnSettings");
            foreach (XmlNode item in nodes.ChildNodes)
            {
                if (item.Name == "Add")
                {
                    String key = item.Attributes["Key"].Value;
                    String value = item.Attributes["Value"].Value;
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

            // Every column is hidden first, so only columns named in the file end up visible,
            // whatever was shown before.
            nodes = doc.FirstChild.SelectSingleNode("//ColumnSettings/Columns");
            foreach (DataRow dr in _dtColumn.Rows)
            {
                dr["COLUMN_SHOW"] = "F";
            }
            foreach (XmlNode item in nodes.ChildNodes)
            {
                if (item.Name == "Column")
                {
                    // Column names in the file that match no row are ignored; when a name matches,
                    // only the first row found is updated.
                    DataRow[] drs = _dtColumn.Select("COLUMN_NAME='" + item.Attributes["ColumnName"].Value + "'");
                    if (drs.Length > 0)
                    {
                        drs[0]["COLUMN_SHOW"] = "T";
                        drs[0]["COLUMN_WIDTH"] = item.Attributes["Width"].Value;
                        // Wrap is read only when the attribute is present; a Column element
                        // without it keeps the row's current wrap value.
                        if (item.Attributes["Wrap"] != null)
                            drs[0]["COLUMN_WRAP"] = item.Attributes["Wrap"].Value;
                    }
                }
            }

            // Accepting changes leaves the loaded values as the rows' unchanged state, so they do
            // not count as user edits.
            _dtColumn.AcceptChanges();
        }

		#endregion 公共方法

		#region 私有方法

        #region 窗体事件

        /// <summary>
        /// Sets localized header texts and fixes the name and text columns at 110 and 150 wide each
        /// time the grid refreshes.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_SHOW"].HeaderText = ResourceHelper.ResourceManager["SYS.CMRptPrinter.COLUMN_SHOW"];
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_NAME"].HeaderText = ResourceHelper.ResourceManager["SYS.DICT_FLD.FLD_NAME"];
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_NAME"].Width = 110;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_TEXT"].HeaderText = ResourceHelper.ResourceManager["SYS.DEFINE_FLD.FLD_NAME"];
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_TEXT"].Width = 150;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_WIDTH"].HeaderText = ResourceHelper.ResourceManager["SYS.FLOWMENU_RESET.WIDTH"];
            cDataGrid1.DBGridTableStyle.GridColumnStyles["COLUMN_WRAP"].HeaderText = ResourceHelper.ResourceManager["SYS.CMRptPrinter.COLUMN_WRAP"];
        }

        /// <summary>
        /// Column name and text cells are always read-only. With the second export type selected,
        /// the show cell can be edited only for columns that also exist in the first table of
        /// _subTotalDataSet; with the first type, its editable state is left as passed in.
        /// </summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (e.ColumnName == "COLUMN_TEXT" || e.ColumnName == "COLUMN_NAME")
            {
                e.EnableCellValue = false;
            }

            if (rbExportType2.Checked && e.ColumnName == "COLUMN_SHOW")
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

        /// <summary>
        /// Exports the selected report definition: the Clone gives an empty dataset with the same
        /// schema, the selected RPT_NO row is imported, USR_NO is blanked, DEF_ID set to "T" and
        /// DEF_NEW dropped before the file is written with its schema. If no row matches, no file
        /// is written.
        /// </summary>
        private void btnExport1_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = @"c:\";
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = false;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog1.FileName))
            {
                PriratecDataSet dataSet = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;                
                PriratecDataSet t = (PriratecDataSet)dataSet.Clone();
                string u = lstRpt.SelectedValue.ToString();
                DataRow[] drs = dataSet.Tables[0].Select("RPT_NO='" + u + "'");
                if (drs.Length > 0)
                {
                    t.Tables[0].ImportRow(drs[0]);
                    t.Tables[0].Rows[0]["USR_NO"] = "";
                    t.Tables[0].Rows[0]["DEF_ID"] = "T";
                    t.Tables[0].Columns.Remove("DEF_NEW");
                    t.WriteXml(saveFileDialog1.FileName, XmlWriteMode.WriteSchema);
                }
            }
        }

        /// <summary>
        /// Sets the owner's output program and parameters, replaces the stored "DRPRPT_DS" file
        /// with _reportDataSet, and then sets DialogResult to Ignore, which closes the form when it
        /// is shown modally.
        /// </summary>
        private void btnModNew_Click(object sender, EventArgs e)
        {
            _ownerUserControl.OutputPGM = "SYSAREDITOR";
            _ownerUserControl.OutputParameters = _ownerUserControl.PGM + ";;FROM_REPORT";

            // The old stored file is deleted before the new one is saved under the same name.
            StorageFile.DeleteFile("DRPRPT_DS");
            StorageFile.SaveDataSetToFile(_reportDataSet, "DRPRPT_DS");

            this.DialogResult = DialogResult.Ignore;
        }

        /// <summary>
        /// Shows a context menu at the mouse pointer with the load-default, import and export
        /// entries; the separator sets the default load apart from the two file actions.
        /// </summary>
        private void btnModule_Click(object sender, EventArgs e)
        {
            CContextMenuStrip menuStrip = new CContextMenuStrip();
            menuStrip.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.LOADDEFAULTVALUE"], null, ImportDefaultUserRpt);
            menuStrip.Items.Add(new ToolStripSeparator());
            menuStrip.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.IMPORTLOCALVALUE"], null, ImportUserRpt);
            menuStrip.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.EXPORTLOCALVALUE"], null, ExportUserRpt);
            menuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// Runs the default import on the UI thread behind a progress form. The DoEvents calls let
        /// that form repaint at 0, 50 and 100 because nothing else yields while the import runs.
        /// </summary>
        private void ImportDefaultUserRpt(object sender, EventArgs e)
        {
            CGuageForm m_Pg = new CGuageForm(ResourceHelper.ResourceManager["SYS.CUST_INFO.GETCREATEDATA"]);
            m_Pg.Show(this);
            m_Pg.Value = 0;
            Application.DoEvents();
            try
            {
                m_Pg.Maximum = 2;             

                if (m_Pg.Maximum != 0)
                {
                    m_Pg.Title = ResourceHelper.ResourceManager["SYS.CUST_INFO.UPDATEDATA"];
                    Application.DoEvents();
                    m_Pg.Value = 50;
                    Application.DoEvents();
                    bool _status = CommonHelper.ImportDefaultUserRpt();
                    m_Pg.Value = 100;
                    Application.DoEvents();

                    // The import's boolean result chooses the success or failure message; an
                    // exception instead closes the progress form and shows the exception message.
                    if (_status)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PROP_COPY.COPYSUCCESS"]);
                    }
                    else
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.PROP_COPY.COPYFAIL"]);
                    }

                    m_Pg.Close();
                }
                else
                    m_Pg.Close();
            }
            catch (Exception ex)
            {
                m_Pg.Close();
                CMessageBox.Show(ex.Message);
            }
        }

        private void ImportUserRpt(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Writes the same single-row export as btnExport1_Click: selected definition, USR_NO
        /// blanked, DEF_ID "T", DEF_NEW removed.
        /// </summary>
        private void ExportUserRpt(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = @"c:\";
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = false;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog1.FileName))
            {
                PriratecDataSet dataSet = ((DataTable)lstRpt.DataSource).DataSet as PriratecDataSet;
                PriratecDataSet t = (PriratecDataSet)dataSet.Clone();
                string u = lstRpt.SelectedValue.ToString();
                DataRow[] drs = dataSet.Tables[0].Select("RPT_NO='" + u + "'");
                if (drs.Length > 0)
                {
                    t.Tables[0].ImportRow(drs[0]);
                    t.Tables[0].Rows[0]["USR_NO"] = "";
                    t.Tables[0].Rows[0]["DEF_ID"] = "T";
                    t.Tables[0].Columns.Remove("DEF_NEW");
                    t.WriteXml(saveFileDialog1.FileName, XmlWriteMode.WriteSchema);
                }
            }
        }

        private void cPanel4_Paint(object sender, PaintEventArgs e)
        {
           
        }

        /// <summary>
        /// The mail subject is the program code and the module text, each followed by '|'; the mail
        /// dialog is shown modally and disposed once it closes.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            String subject = _ownerUserControl.PGM + "|" + lstMod.Text + "|";
            CMWebMail webMail = new CMWebMail(_ownerUserControl.AppUrl, subject.TrimEnd(';'));
            webMail.ShowDialog();
            webMail.Dispose();
        }

        #endregion

        private void btnNewPage_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Lets the user choose the new-page columns. The current ';'-separated text splits the
        /// columns into chosen and not chosen: with text "A;B" and columns A, B, C, source1 holds A
        /// and B and source2 holds C. An empty text splits into one empty name, which matches no
        /// normal column.
        /// </summary>
        private void txtNewPage_ButtonClick(object sender, EventArgs e)
        {
            List<String> c1 = new List<String>();
            foreach (String col in txtNewPage.Text.Split(';'))
            {
                c1.Add(col);
            }

            // The first pass only counts, so both arrays can be created at their exact sizes
            // before the second pass fills them in the same row order.
            int count1 = 0, count2 = 0;
            foreach (DataRow dr in _dtColumn.Rows)
            {
                if (c1.Contains(dr["COLUMN_NAME"].ToString())) 
                    count1++;
                else
                    count2++;
            }

            CMRptSettingInfo[] source1 = new CMRptSettingInfo[count1];
            CMRptSettingInfo[] source2 = new CMRptSettingInfo[count2];
            count1 = 0;
            count2 = 0;

            foreach (DataRow dr in _dtColumn.Rows)
            {
                if (c1.Contains(dr["COLUMN_NAME"].ToString()))
                    source1[count1++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
                else
                    source2[count2++] = new CMRptSettingInfo(dr["COLUMN_TEXT"].ToString(), dr["COLUMN_NAME"].ToString());
            }

            CMRptSortColumnsForm csc = new CMRptSortColumnsForm(source1, source2);
            // The picker is opened with ordering turned off; it is used only to choose columns,
            // not to set an order.
            csc.ShowOrder = false;
            if (csc.ShowDialog() == DialogResult.Yes)
            {
                txtNewPage.Text = "";
                // Only a Yes result replaces the text; the chosen values are joined with ';'
                // between entries, so X and Y become "X;Y" with no trailing separator.
                for (int i = 0; i < csc.SelectInfo.Length; i++)
                {
                    if (txtNewPage.Text.Length > 0)
                        txtNewPage.Text += ";";
                    txtNewPage.Text += csc.SelectInfo[i].Value;
                }
            }
        }

		#endregion 私有方法
	}
}
