/*
 * Builds and previews reports for this form in two ways. On load, CMRptPrinter_Load sets the
 * defaults, fills the module list from the report service and fills the saved user report lists;
 * offline mode switches the service to a local server class. Preview asks GetTemplateReport for a
 * module template or GetCustomReport for a list report. The template is either built whole by the
 * server or loaded from a layout string, with tag-driven text and per-digit formatting hooked into
 * its detail sections. The list report is built from copied data that is sorted, given subtotal
 * and total rows and stripped of repeated values. Both paths return an ActiveReports document,
 * which Preview shows in a maximized viewer dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Collections;
using Priratec.Common.CommonVar;
using DataDynamics.ActiveReports.Viewer;
using DataDynamics.ActiveReports.Document;
using Priratec.Global;
using Priratec.ActiveReport;
using DataDynamics.ActiveReports;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public partial class CMRptPrinter1 : CMForm
    {
        #region load
        /// <summary>
        /// 加载语言，报表样类式，纸张，方向，日期,会计模组报表列表等
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CMRptPrinter_Load(object sender, EventArgs e)
        {
            // Saving, saving under a new name and deleting user reports all need the server, so
            // these three buttons are disabled in offline mode.
            btnSave.Enabled = btnSaveAs.Enabled = btnDelete.Enabled = !_ownerUserControl.OfflineMode;
            
            // The page text stays read-only, so it can only be changed by code, not typed in.
            this.txtNewPage.TextBox.ReadOnly = true;
            // The style and paper lists start on their first entries, and the first direction
            // button is checked.
            this.lstStyle.SelectedIndex = 0;
            this.lstPaperKind.SelectedIndex = 0;
            this.rbDirection1.Checked = true;

            // The print date defaults to today's date, with no time part.
            this.txtPrintDate.Value = DateTime.Today;

            // Exporting by subtotal is only possible when a subtotal dataset with at least one
            // table was supplied; GetCustomReport reads its first table in that mode.
            rbExportType2.Enabled = (this._subTotalDataSet != null && this._subTotalDataSet.Tables.Count > 0);
            
            // Subtotal export starts checked only when the report data carries the extended
            // property CALC_STATE with the text "1"; a missing property leaves it unchecked.
            rbExportType2.Checked = this._reportDataSet.ExtendedProperties.ContainsKey("CALC_STATE") && this._reportDataSet.ExtendedProperties["CALC_STATE"].ToString() == "1";

            // Horizontal lines are on, and every margin starts at 10.
            cbHline.Checked = true;
            numMartinBottom.Value = 10;
            numMartinTop.Value = 10;
            numMartinLeft.Value = 10;
            numMartinRight.Value = 10;

            //设置预设字体
            btnTitleFont.Font = new Font(Control.DefaultFont.Name, 15, FontStyle.Bold | FontStyle.Underline);
            // The company font is 12 point bold, and the content and tail fonts are 9 point
            // regular, all in the default control font family.
            btnCompanyFont.Font = new Font(Control.DefaultFont.Name, 12, FontStyle.Bold);
            btnContentFont.Font = new Font(Control.DefaultFont.Name, 9);
            btnTailsFont.Font = new Font(Control.DefaultFont.Name, 9);

            // The order matters: GetLanguage sets _langId, which SetAcInfo sends when the language
            // is not one of its two explicit cases. SetUserRpt runs last because it calls the
            // report selection handler, which may depend on the module and field lists.
            GetLanguage();
            SetAcInfo();
            SetFieldList();
            SetUserRpt();

            // With no module selected there is no template to preview, so the second print type is
            // chosen instead.
            if (this.lstMod.SelectedValue == null)
            {
                this.rbPrintType2.Checked = true;
            }
            // A non-null EditReportNo opens the form in edit mode: the second panel fills the form
            // and the form grows 250 pixels taller. An empty string keeps the default selection
            // that SetUserRpt made, and any other value selects that report.
            if (EditReportNo != null)
            {
                this.pnlType1.Visible = false;
                this.pnlType2.Visible = true;
                this.pnlType2.Dock = DockStyle.Fill;
                this.Height += 250;
                if (EditReportNo != "")
                    this.lstRpt.SelectedValue = EditReportNo;
            }
        }

        /// <summary>
        /// 取得语言
        /// </summary>
        private void GetLanguage()
        {
            // _langId is the value that is later sent to the server for templates and module
            // lists.
            string language = LanguageHelper.CurrentLanguage.ToUpper();

            _langId = LanguageHelper.CurrentLangID;
        }

        #region SetAcInfo
        /// <summary>
        /// 设置Acinfo
        /// </summary>
        private void SetAcInfo()
        {
            //取得会计模组报表
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The request asks the report service for the module list of this program.
            dic.Add("DataSetType", "ModList");
            dic.Add("PGM", _pgm);

            // The language picks both the numeric code sent to the server and the remark column
            // shown for each module. ZH-TW gives 1 and REM_TW, EN-US gives 2 and REM_ENG, and the
            // comparison ignores case. Any other language sends _langId and uses REM_CN.
            string remarkcolname = "REM_CN";
            if (System.Collections.CaseInsensitiveComparer.Default.Compare(this.language, "ZH-TW") == 0)
            {
                dic["LANGUAGE"] = (int)1;
                remarkcolname = "REM_TW";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(this.language, "EN-US") == 0)
            {
                dic["LANGUAGE"] = (int)2;
                remarkcolname = "REM_ENG";
            }
            else
            {
                dic["LANGUAGE"] = _langId;
            }

            // Offline mode loads the list from a local server class; otherwise it goes to the
            // DrpPrt.rem service.
            PriratecDataSet set = CDataSetDataManager.GetDataSet(_ownerUserControl.OfflineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", dic);

            DataTable dt = set.Tables[0];

            // Modules are shown by MOD_ID but valued by the remark column. SelectedValue is
            // therefore the remark text, and txtAcRem shows it below, while GetTemplateReport
            // sends lstMod.Text (the MOD_ID) to the server.
            this.lstMod.DataSource = dt;
            this.lstMod.DisplayMember = "MOD_ID";
            this.lstMod.ValueMember = remarkcolname;
            this.lstMod.Refresh();
            // The module handler is called directly so that the first selection is handled the
            // same way as a change made by the user.
            lstMod_SelectedIndexChanged(this, EventArgs.Empty);

            if (this.lstMod.SelectedValue != null)
            {
                this.txtAcRem.Text = this.lstMod.SelectedValue.ToString();
            }
        }
        #endregion

        /// <summary>
        /// 读取自定义报表，系统报表自定义ID为空
        /// </summary>
        private void SetUserRpt()
        {
            // Both handlers are detached first, so that rebinding and preselecting below do not
            // fire them halfway through. In offline mode the method returns right after this, and
            // both handlers stay detached.
            lstRpt.SelectedIndexChanged -= lstRpt_SelectedIndexChanged;
            lstRpt1.SelectedIndexChanged -= lstRpt1_SelectedIndexChanged;
            //离线模式无自定义报表
            if (_ownerUserControl.OfflineMode) return;

            // The request asks for this user's saved reports for the current program and report
            // type.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["PGM"] = _pgm;
            dic["TYPE_ID"] = this._typeId;
            dic["USER_NO"] = Priratec.Global.LoginUserHelper.USERID;
 

            PriratecDataSet set = CDataSetDataManager.GetDataSet("UserRpt.rem", dic);

            // DEF_NEW marks the extra placeholder row added below. Its RPT_NO is a row of dashes
            // and its CONTENT is the current layout from GetXMl(), so choosing it starts a new
            // report from the current settings.
            set.Tables["USERRPT"].Columns.Add("DEF_NEW");
            DataRow newRow = set.Tables["USERRPT"].NewRow();
            newRow["USR_NO"] = Priratec.Global.LoginUserHelper.USERID;
            newRow["PGM"] = _pgm;
            newRow["TYPE_ID"] = this._typeId;
            newRow["RPT_NO"] = "------------";
            newRow["NAME"] = "";
            newRow["CONTENT"] = GetXMl();
            newRow["DEF_NEW"] = "T";
            newRow["ISSYSDATE"] = "";
            set.Tables["USERRPT"].Rows.Add(newRow);

            // AcceptChanges makes the placeholder row count as unchanged rather than added, so it
            // is not treated as a pending insert.
            set.AcceptChanges();

            this.lstRpt.DataSource = set.Tables["USERRPT"];
            this.lstRpt.ValueMember = "RPT_NO";
            this.lstRpt.DisplayMember = "RPT_NO";

            // The placeholder is the fallback selection. A DEFAULT_RPT_NO property replaces it
            // only when a row with that number exists in the list.
            string defautObjectRPTNo = "------------";
            if (this.PropertyDataHelper != null && this.PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO") != null)
            {
                string defaultRptNo = this.PropertyDataHelper.GetPropertyData("DEFAULT_RPT_NO").ToString();
                // Single quotes are doubled for the Select filter, so a number such as A'1 becomes
                // RPT_NO='A''1'.
                if (set.Tables["USERRPT"].Select("RPT_NO='" + defaultRptNo.Replace("'", "''") + "'").Length > 0)
                {
                    defautObjectRPTNo = defaultRptNo;
                }
            }
            // The value is set while the handler is still detached. The handler is then attached
            // and called once directly, so the selected report is loaded exactly once.
            this.lstRpt.SelectedValue = defautObjectRPTNo;
            lstRpt.SelectedIndexChanged += lstRpt_SelectedIndexChanged;
            this.lstRpt_SelectedIndexChanged(this.lstRpt, EventArgs.Empty);

            // lstRpt1 binds to the same table and starts on the same report; its name box copies
            // what the lstRpt handler put into txtRptName.
            this.lstRpt1.DataSource = set.Tables["USERRPT"];
            this.lstRpt1.ValueMember = "RPT_NO";
            this.lstRpt1.DisplayMember = "RPT_NO";
            this.lstRpt1.SelectedValue = defautObjectRPTNo;
            this.txtRptName1.Text = txtRptName.Text;
            lstRpt1.SelectedIndexChanged += lstRpt1_SelectedIndexChanged;
        }

        /// <summary>
        /// 同步选择的自定义报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstRpt1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // lstRpt1 is a second view of the same list: its choice is pushed into lstRpt, and the
            // name text is read afterwards so it shows whatever the lstRpt handling has put there.
            this.lstRpt.SelectedValue = this.lstRpt1.SelectedValue;
            this.txtRptName1.Text = txtRptName.Text;
        }
        #endregion
        #region rb1静态可合并报表
        /// <summary>
        /// 使用模板作业
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetTemplateReport()
        {
            // When custom design is disabled, the server builds the whole report from the data and
            // returns it in a Hashtable under the key REPORT. Otherwise only a layout string is
            // fetched and the report is built here.
            if (this.btnCustomDesign.Enabled == false)
            {
                Dictionary<string, object> tableDic;
                tableDic = new Dictionary<string, object>();
                tableDic.Add("IS_REPORT", "T");
                tableDic["DATA_SOURCE"] = _reportDataSet;
                tableDic["DATA_MEMBER"] = _dataMember;
                Hashtable ht = (System.Collections.Hashtable)CPrintDataManager.GetAcReport("DrpPrt.rem", Pgm, _langId, this.lstMod.Text, tableDic);
                return (DataDynamics.ActiveReports.Document.Document)ht["REPORT"];
            }
            else
            {
                Dictionary<string, object> tableDic = new Dictionary<string, object>();
                tableDic.Add("IS_REPORT", "T");
                tableDic.Add("PGM", this._pgm);
                tableDic.Add("MOD_ID", this.lstMod.Text);
                tableDic.Add("LANG", _langId);

                // The layout comes back as a string, from the local server class in offline mode
                // or from DrpPrt.rem otherwise.
                string strLayout = CStringDataManager.GetString(_ownerUserControl.OfflineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", tableDic);

                ReportBase report = new ReportBase();
                // The ActiveReports license key comes from the company properties entry
                // DataDynamicsARLic; if that entry is missing, ToString throws.
                report.SetLicense(Priratec.Global.CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());
                using (MemoryStream layoutStream = new MemoryStream())
                {
                    // The string is written into a memory stream as UTF-8, and the position is
                    // reset to 0 so LoadLayoutExtend reads from the start. The load has to happen
                    // inside both using blocks, because disposing the writer also closes the
                    // stream.
                    using (StreamWriter sw = new StreamWriter(layoutStream, Encoding.UTF8))
                    {
                        sw.Write(strLayout);
                        sw.Flush();
                        layoutStream.Position = 0;
                        report.LoadLayoutExtend(layoutStream);
                    }
                }

                report.ExtendParameter = new Hashtable();

                // Each section is scanned. Detail sections get their per-record formatting hooked
                // up, and tagged text boxes and labels get fixed text filled in once, before the
                // report runs.
                for (int i = 0; i < report.Sections.Count; i++)
                {

                    string strClass = report.Sections[i].GetType().ToString();
                    if (strClass == "DataDynamics.ActiveReports.Detail")
                    {
                        Detail detail = (Detail)report.Sections[i];
                        // The detail section carries the report in its Tag, so
                        // _detailTemplate_Format can reach the report's Fields from the sender
                        // alone.
                        detail.Tag = report;
                        detail.Format += new EventHandler(_detailTemplate_Format);
                    }

                    for (int j = 0; j < report.Sections[i].Controls.Count; j++)
                    {
                        // Charts are bound to the original report data, not to the numbered copy
                        // used for the report itself.
                        if (report.Sections[i].Controls[j] is DataDynamics.ActiveReports.ChartControl)
                        {
                            ((ChartControl)report.Sections[i].Controls[j]).DataSource = _reportDataSet;
                        }
                        else if (report.Sections[i].Controls[j] is DataDynamics.ActiveReports.TextBox || report.Sections[i].Controls[j] is DataDynamics.ActiveReports.Label)
                        {
                            // A control's Tag names a rule for its text. USR, CAPTION, COMP_NO,
                            // COMP_NAME, PRINT_DATE and PRINT_NOW are fixed values. HEADER_TITLEn,
                            // HEADER_CONTENTn, FOOTER_TITLEn and FOOTER_CONTENTn take the nth
                            // print header or tail entry, counting from 1.
                            if (report.Sections[i].Controls[j].Tag != null)
                            {
                                string ruleNo = report.Sections[i].Controls[j].Tag.ToString();
                                string ruleValue = "";

                                if (ruleNo == "USR")
                                {
                                    ruleValue = Priratec.Global.LoginUserHelper.USERNAME;
                                }
                                if (ruleNo == "CAPTION")
                                {
                                    ruleValue = _printDocInfo.Caption;
                                }
                                else if (ruleNo == "COMP_NO")
                                {
                                    ruleValue = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                                }
                                else if (ruleNo == "COMP_NAME")
                                {
                                    // A company name set on the print document wins; an empty one
                                    // falls back to the logged-in company's name.
                                    if (_printDocInfo.Company != "")
                                    {
                                        ruleValue = _printDocInfo.Company;
                                    }
                                    else
                                    {
                                        ruleValue = Priratec.Global.CompHelper.Information.CompanyInfo.NAME;
                                    }
                                }
                                else if (ruleNo == "PRINT_DATE")
                                {
                                    // PRINT_DATE is the chosen print date formatted as yyyy-MM-dd,
                                    // while PRINT_NOW is the current time down to the second.
                                    ruleValue = _printDocInfo.PrintDate.ToString("yyyy-MM-dd");

                                }
                                else if (ruleNo == "PRINT_NOW")
                                {
                                    ruleValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else if (ruleNo.StartsWith("HEADER_TITLE"))
                                {
                                    // The suffix follows the 12 characters of HEADER_TITLE, so
                                    // HEADER_TITLE3 gives 3 and reads PrintHeaders[2]. A suffix
                                    // that is not a number makes Convert.ToInt16 throw, and
                                    // Preview reports that exception.
                                    int headerIndex = Convert.ToInt16(ruleNo.Substring(12));
                                    if (this._printDocInfo.PrintHeaders != null)
                                    {
                                        for (int iCnt = 0; iCnt < this._printDocInfo.PrintHeaders.Length; iCnt++)
                                        {
                                            // Only the entry at headerIndex - 1 is used. An index
                                            // past the array, or a null entry, leaves ruleValue
                                            // empty. Semicolons are stripped from titles.
                                            if (headerIndex - 1 == iCnt)
                                            {
                                                CPrintDocument.PrintParamater para = this._printDocInfo.PrintHeaders[iCnt];
                                                if (para == null) break;
                                                ruleValue = para.Title.Replace(";", "");
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (ruleNo.StartsWith("HEADER_CONTENT"))
                                {
                                    // HEADER_CONTENT is 14 characters long, so HEADER_CONTENT2
                                    // reads PrintHeaders[1], and its content is used unchanged.
                                    int headerIndex = Convert.ToInt16(ruleNo.Substring(14));
                                    if (this._printDocInfo.PrintHeaders != null)
                                    {
                                        for (int iCnt = 0; iCnt < this._printDocInfo.PrintHeaders.Length; iCnt++)
                                        {
                                            if (headerIndex - 1 == iCnt)
                                            {
                                                CPrintDocument.PrintParamater para = this._printDocInfo.PrintHeaders[iCnt];
                                                if (para == null) break;
                                                ruleValue = para.Content;
                                                break;
                                            }
                                        }
                                    }

                                }
                                else if (ruleNo.StartsWith("FOOTER_TITLE"))
                                {
                                    // Footer titles use the same 12-character split against
                                    // PrintTails, so FOOTER_TITLE1 reads PrintTails[0].
                                    int tailIndex = Convert.ToInt16(ruleNo.Substring(12));
                                    if (this._printDocInfo.PrintTails != null)
                                    {
                                        for (int iCnt = 0; iCnt < this._printDocInfo.PrintTails.Length; iCnt++)
                                        {
                                            if (tailIndex - 1 == iCnt)
                                            {
                                                CPrintDocument.PrintParamater para = this._printDocInfo.PrintTails[iCnt];
                                                if (para == null) break;
                                                ruleValue = para.Title.Replace(";", "");
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (ruleNo.StartsWith("FOOTER_CONTENT"))
                                {
                                    // FOOTER_CONTENT is 14 characters long, so FOOTER_CONTENT2
                                    // reads the content of PrintTails[1].
                                    int tailIndex = Convert.ToInt16(ruleNo.Substring(14));
                                    if (this._printDocInfo.PrintTails != null)
                                    {
                                        for (int iCnt = 0; iCnt < this._printDocInfo.PrintTails.Length; iCnt++)
                                        {
                                            if (tailIndex - 1 == iCnt)
                                            {
                                                CPrintDocument.PrintParamater para = this._printDocInfo.PrintTails[iCnt];
                                                if (para == null) break;
                                                ruleValue = para.Content;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // An empty result leaves the text from the layout in place, so
                                // unknown tags and missing entries keep their design-time text.
                                if (!string.IsNullOrEmpty(ruleValue))
                                {
                                    if (report.Sections[i].Controls[j] is DataDynamics.ActiveReports.TextBox)
                                    {
                                        ((DataDynamics.ActiveReports.TextBox)report.Sections[i].Controls[j]).Text = ruleValue;
                                    }
                                    else if (report.Sections[i].Controls[j] is DataDynamics.ActiveReports.Label)
                                    {
                                        ((DataDynamics.ActiveReports.Label)report.Sections[i].Controls[j]).Text = ruleValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // The primary key is cleared on the source table before copying. The copy is then
                // numbered by CreateRowNum, so the ROW_NUM column is added to the printed data and
                // not to _reportDataSet.
                _reportDataSet.Tables[_dataMember].PrimaryKey = null;
                DataSet printDataSet = _reportDataSet.Copy();
                CreateRowNum(printDataSet);
                report.DataSource = printDataSet;
                report.DataMember = _dataMember;
                // Run renders the report while the detail Format handler fills the digit boxes;
                // the finished Document is returned.
                report.Run();
                return report.Document;
            }
        }

        /// <summary>
        /// 为列印资料的第一个表加入行号栏位ROW_NUM
        /// </summary>
        /// <param name="printDataSet"></param>
        private void CreateRowNum(DataSet printDataSet)
        {
            // Rows are numbered only when the key found for the owner control, read as a
            // CReportKEY, has a ReportViewer. Only the first table of the set is numbered.
            IKey key = CKeyHelper.IsExistKey(_ownerUserControl);
            CReportKEY reportKey = key as CReportKEY;
            if (reportKey.ReportViewer != null)
            {
                if (printDataSet != null && printDataSet.Tables.Count > 0)
                {
                    if (!printDataSet.Tables[0].Columns.Contains("ROW_NUM"))
                    {
                        // The column is added only if it is missing, so an existing ROW_NUM column
                        // is reused and overwritten.
                        printDataSet.Tables[0].Columns.Add("ROW_NUM", typeof(int));
                    }
                    int iCol = 1;
                    // Rows are numbered 1, 2, 3… in table order; Select with no filter returns
                    // every row.
                    foreach (DataRow dr in printDataSet.Tables[0].Select())
                    {
                        dr["ROW_NUM"] = iCol++;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each detail record. Text boxes tagged "H:n" show the nth digit of the integer
        /// part, counted from the units place. Boxes tagged "D:n" show the nth decimal digit. Both
        /// use the absolute value of the bound field.
        /// </summary>
        private void _detailTemplate_Format(object sender, EventArgs e)
        {
            DataDynamics.ActiveReports.Detail sect1 = (Detail)sender;
            ReportBase rpt = sect1.Tag as ReportBase;
            if (rpt != null)
            {
                for (int j = 0; j < sect1.Controls.Count; j++)
                {
                    DataDynamics.ActiveReports.TextBox textbox = sect1.Controls[j] as DataDynamics.ActiveReports.TextBox;
                    if (textbox != null)
                    {
                        if (textbox.Tag != null)
                        {
                            if (textbox.Tag.ToString().StartsWith("H:") || textbox.Tag.ToString().StartsWith("D:"))
                            {
                                // An empty data field, or an empty field value, blanks the digit
                                // box.
                                if (!string.IsNullOrEmpty(textbox.DataField) && !string.IsNullOrEmpty(rpt.Fields[textbox.DataField].Value.ToString()))
                                {
                                    double dblData = Math.Abs(Convert.ToDouble(rpt.Fields[textbox.DataField].Value));
                                    if (textbox.Tag.ToString().StartsWith("H:"))
                                    {
                                        int iLength = Convert.ToInt32(textbox.Tag.ToString().Substring(2));
                                        // Integer digit: floor(value / 10^(n-1)) % 10. For 1234.56
                                        // and H:3 this is floor(12.3456) = 12, giving 2.
                                        int iVeryVal = Convert.ToInt32(Math.Floor((dblData / Math.Pow(10, iLength - 1))) % 10);
                                        if (iVeryVal == 0)
                                        {
                                            // A zero digit inside the number is printed. For 1034
                                            // and H:3 the digit is 0 and 1034 >= 1000, so "0" is
                                            // shown. A zero above the highest digit is a leading
                                            // position and is left blank.
                                            if (dblData >= Math.Pow(10, iLength))
                                            {
                                                textbox.Text = "0";
                                            }
                                            else
                                            {
                                                if (Convert.ToDouble(rpt.Fields[textbox.DataField].Value) < 0)
                                                {
                                                    // For a negative value, the minus sign goes one
                                                    // place left of the highest digit. For -45.2 the
                                                    // integer part "45" has length 2, so the H:3 box
                                                    // shows "-". The continue keeps the following line
                                                    // from blanking it again.
                                                    if (dblData.ToString().Split('.')[0].Length + 1 == iLength)
                                                    {
                                                        textbox.Text = "-";
                                                        continue;
                                                    }
                                                }
                                                textbox.Text = "";
                                            }
                                        }
                                        else
                                        {
                                            textbox.Text = iVeryVal.ToString();
                                        }
                                    }
                                    else if (textbox.Tag.ToString().StartsWith("D:"))
                                    {
                                        int iLength = Convert.ToInt32(textbox.Tag.ToString().Substring(2));
                                        // Decimal digit: the fraction times 10^n, floored, then %
                                        // 10. Decimal arithmetic avoids floating-point rounding.
                                        // For 1234.56, D:1 gives 5 (from 5.6) and D:2 gives 6
                                        // (from 56).
                                        int iVeryVal = Convert.ToInt32(Math.Floor((Convert.ToDecimal(dblData) % 1 * Convert.ToDecimal(Math.Pow(10, iLength)))) % 10);

                                        textbox.Text = iVeryVal.ToString();
                                    }
                                }
                                else
                                {
                                    textbox.Text = "";
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region rb2印表机清单报表

        /// <summary>
        /// 使用"不连续报表"作业
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetCustomReport()
        {
            // Detail export works on a copy of the report data table. Subtotal export works on a
            // copy of the subtotal set's first table. Either way, the caller's data is never
            // changed.
            PrepareStyle();
            DataSet subDataSet = null;
            string dataMemeber = "";
            if (rbExportType1.Checked)
            {
                subDataSet = _reportDataSet.Copy();
                dataMemeber = _dataMember;
            }
            else
            {
                subDataSet = this._subTotalDataSet.Copy();
                dataMemeber = this._subTotalDataSet.Tables[0].TableName;
            }

            // Constraints, relations and the primary key are removed, and every column of the
            // chosen table is made nullable, so that subtotal and total rows with empty cells can
            // be inserted.
            foreach (DataTable dt in subDataSet.Tables)
            {
                dt.Constraints.Clear();
            }
            subDataSet.Relations.Clear();
            subDataSet.Tables[dataMemeber].PrimaryKey = null;
            foreach (DataColumn column in subDataSet.Tables[dataMemeber].Columns)
            {
                if (!column.AllowDBNull)
                {
                    column.AllowDBNull = true;
                }
            }
            // Three helper columns mark rows for the generated report: page breaks, subtotal rows
            // (value "T") and rows that end a group when subtotals are off (value "T").
            subDataSet.Tables[dataMemeber].Columns.Add("__PageBreak");
            subDataSet.Tables[dataMemeber].Columns.Add("__SubTotal");
            subDataSet.Tables[dataMemeber].Columns.Add("__DiffFlag");

            if (rbExportType1.Checked && !string.IsNullOrEmpty(_sortColumns))
            {
                DataTable dt = subDataSet.Tables[dataMemeber];
                // _sortColumns holds lines of the form COLUMN|flag. For example, "A|D\nB|A\nC|N"
                // becomes "A DESC,B ASC,C " for the view sort. The table is then replaced by a
                // sorted copy with the same name.
                dt.DefaultView.Sort = _sortColumns.Replace("|N", " ").Replace("|D", " DESC").Replace("|A", " ASC").Replace("\n", ",");
                subDataSet.Tables.Remove(dataMemeber);
                subDataSet.Tables.Add(dt.DefaultView.ToTable(dataMemeber));
            }

            if (_subTotalDataSet != null && _subTotalDataSet.Tables.Count > 0)
            {
                DataTable dt = subDataSet.Tables[dataMemeber];
                Dictionary<string, string> dic = new Dictionary<string, string>();

                // Each sort column becomes a key, starting at the text "null". That start value
                // differs from real values, so the last row always ends a group.
                foreach (string col in _sortColumns.Split(new char[] { '\n' }))
                {
                    dic.Add(col.Split(new char[] { '|' })[0], "null");
                }
                if (!string.IsNullOrEmpty(_sortColumns) && rbExportType1.Checked)
                {
                    // Rows are walked backwards, and each row's key values are compared with those
                    // of the row after it. Inserting a subtotal at index + 1 therefore never
                    // shifts rows that are still to be visited. For keys A, A, B, subtotals go
                    // after B and after the second A.
                    for (int index = subDataSet.Tables[dataMemeber].Rows.Count - 1; index >= 0; index--)
                    {
                        bool isSubTotal = false;
                        foreach (KeyValuePair<string, string> item in dic)
                        {
                            if (dt.Columns.Contains(item.Key) && dt.Rows[index][item.Key].ToString() != item.Value)
                            {
                                isSubTotal = true;
                                // With subtotals on, a group end gets an inserted row. With them
                                // off, the row is only flagged through __DiffFlag.
                                if (_isSubTotal) break;
                                dt.Rows[index]["__DiffFlag"] = "T";
                                break;
                            }
                        }
                        if (isSubTotal && _isSubTotal)
                        {
                            DataRow row = dt.NewRow();
                            row["__SubTotal"] = "T";
                            // The first visible String column in _dtColumn gets the label 小计. The
                            // outer loop only repeats the same search, and it stops once a label
                            // has been placed.
                            foreach (string colname in dic.Keys)
                            {
                                bool isFlag = false;
                                foreach (DataRow row_irem in _dtColumn.Select("COLUMN_SHOW='T'"))
                                {
                                    CColumnStyleInfo colinfo = _columnStypeCollection[row_irem["COLUMN_NAME"].ToString()];
                                    if (colinfo != null && colinfo.DataType == EDataType.String)
                                    {
                                        row[colinfo.ColumnName] = "小计";
                                        isFlag = true;
                                        break;
                                    }
                                }
                                if (isFlag)
                                {
                                    break;
                                }
                            }

                            // The filter matches the subtotal row whose keys equal this group's
                            // keys, treating nulls as empty strings and doubling quotes. For
                            // example: 1=1 AND ISNULL(A,'') = 'x'.
                            string filter = "1=1";
                            foreach (KeyValuePair<string, string> item in dic)
                            {
                                if (this._subTotalDataSet.Tables[0].Columns.Contains(item.Key))
                                {
                                    filter += string.Format(" AND ISNULL({0},'') = '{1}'", item.Key, dt.Rows[index][item.Key].ToString().Replace("'", "''"));
                                }
                                
                            }
                            DataRow[] subRows = this._subTotalDataSet.Tables[0].Select(filter);
                            if (subRows.Length > 0)
                            {
                                // The first matching subtotal row fills every non-key column that
                                // the detail table also has. Key columns stay empty in the
                                // inserted row.
                                foreach (DataColumn column in this._subTotalDataSet.Tables[0].Columns)
                                {
                                    if (!dic.ContainsKey(column.ColumnName) && dt.Columns.Contains(column.ColumnName))
                                    {
                                        row[column.ColumnName] = subRows[0][column.ColumnName];
                                    }
                                }
                            }
                            dt.Rows.InsertAt(row, index + 1);
                        }

                        // The current row's key values become the comparison values for the row
                        // before it.
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (dic.ContainsKey(column.ColumnName))
                            {
                                dic[column.ColumnName] = dt.Rows[index][column.ColumnName].ToString();
                            }
                        }
                    }
                }

                // The grand total row takes the label 合计, found the same way as the subtotal
                // label.
                if (cbTotal.Checked)
                {
                    DataRow row = dt.NewRow();
                    foreach (string colname in dic.Keys)
                    {
                        bool isFlag = false;
                        foreach (DataRow row_irem in _dtColumn.Select("COLUMN_SHOW='T'"))
                        {
                            CColumnStyleInfo colinfo = _columnStypeCollection[row_irem["COLUMN_NAME"].ToString()];
                            if (colinfo != null && colinfo.DataType == EDataType.String)
                            {
                                row[colinfo.ColumnName] = "合计";
                                isFlag = true;
                                break;
                            }
                        }
                        if (isFlag)
                        {
                            break;
                        }
                    }

                    decimal vlaue = 0;
                    decimal value1 = 0;
                    foreach (DataRow item in dt.Rows)
                    {
                        // Subtotal rows are skipped so nothing is counted twice. Only columns of
                        // the subtotal table that are typed Money or Numeric, and that exist in
                        // the detail table, are summed.
                        if (item["__SubTotal"].ToString() == "T") continue;
                        foreach (DataColumn colum_item in _subTotalDataSet.Tables[0].Columns)
                        {
                            CColumnStyleInfo colinfo = _columnStypeCollection[colum_item.ColumnName];
                            if (colinfo != null)
                            {
                                if (colinfo.DataType == EDataType.Money || colinfo.DataType == EDataType.Numeric)
                                {
                                    if (row.Table.Columns.Contains(colum_item.ColumnName))
                                    {
                                        vlaue = 0;
                                        value1 = 0;
                                        // A value that fails to parse, such as an empty cell,
                                        // counts as 0, because TryParse sets its out value to 0
                                        // when it fails.
                                        decimal.TryParse(row[colum_item.ColumnName].ToString(), out vlaue);

                                        decimal.TryParse(item[colum_item.ColumnName].ToString(), out value1);

                                        row[colum_item.ColumnName] = vlaue + value1;
                                    }
                                }
                            }
                        }
                    }
                    // The total row is appended after the loop, so it is never added into its own
                    // sum.
                    dt.Rows.Add(row);
                }
            }

            // Ladder mode blanks a sort column's value when it repeats the row above: A, A, B
            // prints as A, (empty), B. Each column is handled on its own. Subtotal rows have empty
            // keys, so they reset the comparison and the next group's first value still shows.
            if (rbExportType1.Checked && this._isLadder && !string.IsNullOrEmpty(_sortColumns))
            {
                DataTable dt = subDataSet.Tables[_dataMember];
                Dictionary<string, string> dic = new Dictionary<string, string>();
                foreach (string col in _sortColumns.Split(new char[] { '\n' }))
                {
                    dic.Add(col.Split(new char[] { '|' })[0], "");
                }

                foreach (KeyValuePair<string, string> item in dic)
                {
                    if (dt.Columns.Contains(item.Key))
                    {
                        string temp = "";
                        for (int index = 0; index < dt.Rows.Count; index++)
                        {
                            if (dt.Rows[index][item.Key].ToString() != temp)
                            {
                                temp = dt.Rows[index][item.Key].ToString();
                            }
                            else
                            {
                                dt.Rows[index][item.Key] = DBNull.Value;
                            }
                        }
                    }
                }
            }

            // The generated report is bound to the prepared copy. FillBlank is turned off before
            // Run.
            Priratec.ActiveReport.ReportBase rpt = CreateCustomReport();
            rpt.DataMember = dataMemeber;
            rpt.DataSource = subDataSet;
            rpt.FillBlank = false;
            rpt.Run();
            return rpt.Document;
        }
        #endregion

        #region 预览，导出，列印
        /// <summary>
        /// isCustom chooses the generated list report over the module template. A template preview
        /// needs a selected module.
        /// </summary>
        private void Preview(bool isCustom)
        {
            if (!isCustom && lstMod.SelectedIndex < 0)
            {
                return;

            }
            // Template previews are limited to 1000 rows in the first table, except for the case
            // ID checked here.
            if (!isCustom && CompInfo.CaseID != "144" && this._reportDataSet != null && _reportDataSet.Tables[0].Rows.Count > 1000)
            {
                CMessageBox.Show("预览数量查出范围，最多一次可预览1000笔，请按报表右下方的过滤按钮重新过滤数据。");
                return;
            }


            // The waiting form is shown before the work starts, and DoEvents lets it paint before
            // the report is built on the UI thread.
            CWaitingForm form = new CWaitingForm();
            form.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            form.Show(this);
            Application.DoEvents();
            try
            {
                DataDynamics.ActiveReports.Document.Document rpt = null;
                if (isCustom)
                {
                    rpt = GetCustomReport();
                }
                else
                {
                    rpt = GetTemplateReport();
                }
                               
                // The document is shown in a maximized modal window. The waiting form is closed
                // first so it does not stay on top, and the preview window is disposed once it
                // closes.
                Form previewForm = new Form();
                DataDynamics.ActiveReports.Viewer.Viewer viewer = new  DataDynamics.ActiveReports.Viewer.Viewer() ;
                viewer.Document = rpt;
                viewer.Dock = DockStyle.Fill;
                previewForm.Controls.Add(viewer);
                previewForm.WindowState = FormWindowState.Maximized;
                form.Close();
                previewForm.ShowDialog();
                previewForm.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure in building the report closes the waiting form and shows the
                // exception message instead of the preview.
                form.Close();
                CMessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
