/*
 * A Windows Forms user control that prints, previews and exports one report per fixed asset in a
 * chosen asset-number range. Each report lists the asset's movements between two dates with
 * running cost, accumulated depreciation and net value. On load it fills the printer and template
 * lists, applies the form rights and creates the single report table in _reportDataSet, and every
 * action button depends on that table existing. For each asset returned by GetFXNo, MakeDataset
 * clears and refills that shared table from two remote queries. GetReport then fetches the chosen
 * template layout, fills its placeholder labels, hooks detail-format handlers for per-digit boxes
 * and page breaks, and renders a copy of the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Collections;
using System.Linq;
using Priratec.Common.CommonVar;
using Priratec.Global;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;

using Priratec.ActiveReport;
using System.Drawing.Printing;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// FIXCHList class
    /// </summary>
    public class FIXCHList : CUserControl
    {
        /// <summary>
        /// Upper-cased current UI language, set by GetLanguage; Load compares it with ZH-TW and
        /// EN-US to pick the template-list language code and display column.
        /// </summary>
        string language = "";
        /// <summary>
        /// Current language id, sent as LANG when fetching a layout and as LANGUAGE for the
        /// template list when the language is neither ZH-TW nor EN-US.
        /// </summary>
        string _langId = "";
        /// <summary>
        /// Snapshot of OfflineMode taken on Load; it chooses between the local server type and
        /// DrpPrt.rem for the template list, while GetReport reads OfflineMode directly.
        /// </summary>
        private bool _offlineMode = false;

        /// <summary>
        /// Optional caption, print date and header/footer entries for template placeholders; every
        /// read checks it for null and falls back to an empty caption, the print-date box, or the
        /// template's own text.
        /// </summary>
        private CPrintDocInfo _printDocInfo;
        /// <summary>
        /// Holds the one report table, named after Pgm and created on Load. MakeDataset clears and
        /// refills it for each asset and returns this same instance, so it only ever holds the
        /// asset built last.
        /// </summary>
        DataSet _reportDataSet = new DataSet();
        /// <summary>
        /// Sent as DATA_MEMBER with every layout request; it stays empty here.
        /// </summary>
        string _dataMember = "";
        string oldFx_no = "";
        /// <summary>
        /// Program code used as the report table name, the report DataMember and the PGM value in
        /// layout requests.
        /// </summary>
        string Pgm = "FIXCHLIST";

        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CButtonXP btnExport;
        private CButtonXP btnPrint;
        private CButtonXP btnView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CLabel cLabel6;
        private CLabel cLabel7;
        /// <summary>
        /// Transaction date range. The end date becomes an inclusive SQL bound in MakeDataset; the
        /// start date is compared in memory, and earlier movements are folded into an
        /// opening-balance row.
        /// </summary>
        private CDateTimePicker txtDzB;
        private CDateTimePicker txtDzE;
        private CLabel cLabel8;
        /// <summary>
        /// Asset-number range. Both bounds are optional and inclusive in GetFXNo; only Print
        /// requires the begin box to be filled.
        /// </summary>
        private CTextBox4Button txtFX_NOB;
        private CTextBox4Button txtFX_NOE;
        private CLabel cLabel9;
        private CGroupBox cGroupBox2;
        /// <summary>
        /// Printer list built from the installed printers; Print assigns its text to each
        /// document's printer name.
        /// </summary>
        private CComboBox cbPrinter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CDateTimePicker txtPrintDate;
        /// <summary>
        /// Copy count for Print; text that is not an integer, or is below 1, counts as 1.
        /// </summary>
        private CTextBox txtPrintCount;
        private CLabel cLabel2;
        private CLabel cLabel1;
        private CGroupBox cGroupBox1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Report template list with MOD_ID as its value; every action requires a selection and
        /// passes the value to GetReport.
        /// </summary>
        private CComboBox lstMod;
        private CButtonXP btnCustomDesign;

        /// <summary>
        /// Sets the licence module before InitializeComponent builds the controls.
        /// </summary>
        public FIXCHList()
        {
            PGM_Module = LicenseModule.MON;
            InitializeComponent();
        }
        #region CreateTable
        /// <summary>
        /// Schema of the report table. BP is the page-break flag read by _detail_Format, and the
        /// header columns are filled by name from the asset query. TRS_DD is a string so it can
        /// hold either a formatted date or the opening-balance label.
        /// </summary>
        private DataTable CreateTableStructure()
        {
            DataTable table = new DataTable
            {
                Columns = {
                           {"BP", typeof(string)},
                           {"GET_DD", typeof(DateTime)},
                           {"FX_NO", typeof(string)},
                           {"FX_NAME", typeof(string)},
                           {"FX_KND", typeof(string)},
                           {"KX_NAME", typeof(string)},
                           {"DEP", typeof(string)},
                           {"DEP_NAME", typeof(string)},
                           {"HOLD_MAN", typeof(string)},
                           {"HOLD_NAME", typeof(string)},
                           {"UNIT", typeof(string)},
                           {"ADR", typeof(string)},
                           {"USE_YEARS", typeof(decimal)},
                           {"FX_SPC", typeof(string)},
                           {"MARK", typeof(string)},
                           {"ACC_NO_FX", typeof(string)},
                           {"AMTN_REST", typeof(decimal)},
                           {"REM", typeof(string)},
                           {"RTO", typeof(decimal)},
                           {"ITM", typeof(int)},
                           {"TRS_DD", typeof(string)},
                           {"TRS_STS", typeof(string)},
                           {"VOH_NO", typeof(string)},
                           {"AMTN", typeof(decimal)},
                           {"AMTN_SHARE_CUR", typeof(decimal)},
                           {"AMTN_SHARE", typeof(decimal)},
                           {"AMTN_NET", typeof(decimal)}
                       }
            };
            return table;
        }
        #endregion
        #region GetLanguage
        /// <summary>
        /// Reads the current language and its id from LanguageHelper; Load calls it before building
        /// the template-list request.
        /// </summary>
        private void GetLanguage()
        {
            language = LanguageHelper.CurrentLanguage.ToUpper();
            _langId = LanguageHelper.CurrentLangID;
        }
        #endregion
        #region chkIs_CheckedChanged
        /// <summary>
        /// Returns the range to a two-box layout: clears both asset-number boxes, gives the begin
        /// box the end box's width and a one-column span, and shows the end box and its separator
        /// label. The cast assumes the begin box sits in a TableLayoutPanel whenever it has a
        /// parent.
        /// </summary>
        private void chkIs_CheckedChanged(object sender, EventArgs e)
        {
            this.txtFX_NOB.Text = this.txtFX_NOE.Text = "";
            this.txtFX_NOB.Width = this.txtFX_NOE.Width;
            if (this.txtFX_NOB.Parent != null)
            {
                ((System.Windows.Forms.TableLayoutPanel)this.txtFX_NOB.Parent).SetColumnSpan(this.txtFX_NOB, 1);
            }
            this.txtFX_NOE.Visible = this.cLabel9.Visible = true;
        }
        #endregion
        #region GetReport

        /// <summary>
        /// Produces a rendered document for one asset's data. The layout for template mobId is
        /// fetched as XML and loaded into a new ReportBase. Each section is then prepared: Detail
        /// sections get the report as Tag plus two Format handlers, charts get ds, and tagged text
        /// boxes and labels get placeholder text. Finally the report is bound to a copy of ds with
        /// DataMember Pgm and run.
        /// </summary>
        private DataDynamics.ActiveReports.Document.Document GetReport(DataSet ds, string mobId)
        {
            try
            {

                // Layout request: report flag, data set and member, print date, program, template
                // id and language.
                var param = new Dictionary<string, object>();
                param.Add("IS_REPORT", "T");
                param["DATA_SOURCE"] = ds;
                param["DATA_MEMBER"] = _dataMember;
                param["PRINT_DATE"] = txtPrintDate.Text;
                param["PGM"] = Pgm;
                param["MOD_ID"] = mobId.ToString();
                param["LANG"] = _langId;
                // Offline mode asks the local server type named here, otherwise the DrpPrt.rem
                // remote service; the result is the template layout as XML text.
                string xml = CStringDataManager.GetString(OfflineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", param);

                var rpt = new ReportBase();

                // The report licence key is read from the company property DataDynamicsARLic.
                rpt.SetLicense(CompHelper.Information.DRP_Prop["DataDynamicsARLic"].ToString());

                // The layout loader reads a stream, so the XML is written as UTF-8 into memory and
                // the position is rewound to 0 before loading; without the rewind the reader would
                // start at the end. Loading happens inside both using blocks because disposing the
                // writer also closes the memory stream.
                using (MemoryStream ms = new MemoryStream())
                {
                    using (StreamWriter sw = new StreamWriter(ms, System.Text.Encoding.UTF8))
                    {
                        sw.Write(xml);
                        sw.Flush();
                        ms.Position = 0;
                        rpt.LoadLayoutExtend(ms);
                    }
                }

                rpt.ExtendParameter = new Hashtable();

                //遍历所有的Section
                for (int i = 0; i < rpt.Sections.Count; i++)
                {
                    // Sections are compared by full type name, so only sections whose exact type
                    // is Detail get the handlers.
                    string SectionType = rpt.Sections[i].GetType().ToString();
                    if (SectionType == "DataDynamics.ActiveReports.Detail")
                    {
                        Detail detail = rpt.Sections[i] as Detail;
                        // Tag carries the report so the Format handlers can read its Fields.
                        // _detailTemplate_Format is added first, so digit boxes are filled before
                        // the page-break flag is read on each record. The report is new on every
                        // call, so handlers are never attached twice.
                        detail.Tag = rpt;

                        detail.Format += new EventHandler(this._detailTemplate_Format);
                        detail.Format += new EventHandler(this._detail_Format);
                    }
                    //报表模板一般情况下是唯一的Detail
                    for (int j = 0; j < rpt.Sections[i].Controls.Count; j++)
                    {
                        object obj = rpt.Sections[i].Controls[j];

                        // Charts bind straight to ds, not to the copy that is bound to the report
                        // further down.
                        if (obj as DataDynamics.ActiveReports.ChartControl != null)
                        {
                            (obj as DataDynamics.ActiveReports.ChartControl).DataSource = ds;
                        }
                        else if (obj as TextBox != null || obj as DataDynamics.ActiveReports.Label != null)
                        {
                            // Only tagged text boxes and labels are placeholders; the tag names
                            // the value to put in them.
                            if (rpt.Sections[i].Controls[j].Tag != null)
                            {

                                //处理模板的页头信息用户参数
                                string tagName = rpt.Sections[i].Controls[j].Tag.ToString();
                                string newText = "";
                                // Recognised tags are USR, CAPTION, COMP_NO, COMP_NAME,
                                // PRINT_DATE, PRINT_NOW and the numbered HEADER_TITLE,
                                // HEADER_CONTENT, FOOTER_TITLE and FOOTER_CONTENT forms; any other
                                // tag leaves newText empty.
                                if (tagName == "USR")
                                {
                                    newText = LoginUserHelper.USERNAME;
                                }
                                if (tagName == "CAPTION")
                                {
                                    newText = _printDocInfo != null ? _printDocInfo.Caption : "";
                                }

                                else if (tagName == "COMP_NO")
                                {
                                    CompanyInfo comp = CompHelper.Information.CompanyInfo;
                                    newText = comp.COMPNO;
                                }
                                else if (tagName == "COMP_NAME")
                                {
                                    newText = CompHelper.Information.CompanyInfo.NAME;
                                }
                                else if (tagName == "PRINT_DATE")
                                {
                                    // The print date falls back to the print-date box, parsed with
                                    // Convert.ToDateTime, and is shown as yyyy-MM-dd.
                                    DateTime printDate = _printDocInfo != null ? _printDocInfo.PrintDate : Convert.ToDateTime(txtPrintDate.Text);
                                    newText = printDate.ToString("yyyy-MM-dd");
                                }
                                else if (tagName == "PRINT_NOW")
                                {
                                    newText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else if (tagName.StartsWith("HEADER_TITLE"))
                                {
                                    // The suffix is a 1-based index: HEADER_TITLE2 reads
                                    // PrintHeaders[1]. A suffix that is not a number, including no
                                    // suffix at all, makes Convert.ToInt16 throw. An index past
                                    // the array, or a null entry, leaves the text empty;
                                    // semicolons are removed from titles.
                                    int headerIndex = Convert.ToInt16(tagName.Substring("HEADER_TITLE".Length));
                                    if (_printDocInfo != null && _printDocInfo.PrintHeaders != null)
                                    {
                                        for (int k = 0; k < _printDocInfo.PrintHeaders.Length; k++)
                                        {
                                            if (headerIndex - 1 == k)
                                            {
                                                CPrintDocument.PrintParamater param2 = _printDocInfo.PrintHeaders[k];
                                                if (param2 == null)
                                                {
                                                    continue;
                                                }
                                                newText = param2.Title.Replace(";", "");
                                                break;
                                            }
                                        }
                                    }

                                }
                                else if (tagName.StartsWith("HEADER_CONTENT"))
                                {
                                    // Same 1-based lookup as HEADER_TITLE, but the entry's Content
                                    // is used as it stands.
                                    int headerIndex = Convert.ToInt16(tagName.Substring("HEADER_CONTENT".Length));
                                    if (_printDocInfo != null && _printDocInfo.PrintHeaders != null)
                                    {
                                        for (int k = 0; k < _printDocInfo.PrintHeaders.Length; k++)
                                        {
                                            if (headerIndex - 1 == k)
                                            {
                                                CPrintDocument.PrintParamater param2 = _printDocInfo.PrintHeaders[k];
                                                if (param2 == null)
                                                {
                                                    continue;
                                                }
                                                newText = param2.Content;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (tagName.StartsWith("FOOTER_TITLE"))
                                {
                                    // Same 1-based lookup on PrintTails, written as a while loop
                                    // that stops at the matching index; semicolons are removed
                                    // from the title.
                                    int footerIndex = Convert.ToInt16(tagName.Substring("FOOTER_TITLE".Length));
                                    if (_printDocInfo != null && _printDocInfo.PrintTails != null)
                                    {
                                        int j2 = 0;
                                        while (j2 < _printDocInfo.PrintTails.Length)
                                        {
                                            if (footerIndex - 1 == j2)
                                            {
                                                CPrintDocument.PrintParamater param2 = _printDocInfo.PrintTails[j2];
                                                if (param2 == null)
                                                {
                                                    break;
                                                }
                                                newText = param2.Title.Replace(";", "");
                                                break;
                                            }
                                            else
                                            {
                                                j2++;
                                            }
                                        }
                                    }

                                }
                                else if (tagName.StartsWith("FOOTER_CONTENT"))
                                {
                                    // Same 1-based lookup on PrintTails, using the entry's
                                    // Content.
                                    int footerIndex = Convert.ToInt16(tagName.Substring("FOOTER_CONTENT".Length));
                                    if (_printDocInfo != null && _printDocInfo.PrintTails != null)
                                    {
                                        for (int k = 0; k < _printDocInfo.PrintTails.Length; k++)
                                        {
                                            if (footerIndex - 1 == k)
                                            {
                                                CPrintDocument.PrintParamater param2 = _printDocInfo.PrintTails[k];
                                                if (param2 == null)
                                                {
                                                    continue;
                                                }
                                                newText = param2.Content;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // An empty result keeps the template's own text, so unresolved
                                // placeholders show whatever the designer typed.
                                if (!string.IsNullOrEmpty(newText))
                                {
                                    if (rpt.Sections[i].Controls[j] as TextBox != null)
                                    {
                                        (rpt.Sections[i].Controls[j] as TextBox).Text = newText;
                                    }
                                    else if (rpt.Sections[i].Controls[j] as DataDynamics.ActiveReports.Label != null)
                                    {
                                        (rpt.Sections[i].Controls[j] as DataDynamics.ActiveReports.Label).Text = newText;
                                    }
                                }
                            }
                        }
                    }
                }

                // Clears the primary key on the shared table before the data is copied.
                _reportDataSet.Tables[Pgm].PrimaryKey = null;
                // The report is bound to a copy, so the next MakeDataset call cannot change the
                // data behind this report when it clears and refills the shared table for another
                // asset.
                DataSet reportSource = ds.Copy();
                rpt.DataSource = reportSource;
                rpt.DataMember = Pgm;
                   // Run renders the pages now; the returned Document holds them.
                   rpt.Run();

                return rpt.Document;

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Page-break handler: after a detail record whose BP field is T a new page starts, and any
        /// other value gives no break. MakeDataset sets BP on the last row before each change of
        /// asset number.
        /// </summary>
        private void _detail_Format(object sender, EventArgs e)
        {
            Detail detail = sender as Detail;

            object v = ((Priratec.ActiveReport.ReportBase)detail.Tag).Fields["BP"].Value;
            if ( v.ToString() == "T")
            {
                detail.NewPage = NewPage.After;
            }
            else
            {
                detail.NewPage = NewPage.None;
            }
        }
        /// <summary>
        /// Fills per-digit boxes for each detail record, working from the absolute value of each
        /// box's DataField. A box tagged H:n shows the nth digit left of the decimal point (n=1 is
        /// units), and D:n the nth digit right of it. Tagged boxes with an empty DataField or an
        /// empty value are blanked; other boxes are left alone.
        /// </summary>
        private void _detailTemplate_Format(object sender, EventArgs e)
        {
            Detail detail = sender as Detail;

            ReportBase rpt = detail.Tag as ReportBase;

            if (rpt != null)
            {

                for (int j = 0; j < detail.Controls.Count; j++)
                {
                    TextBox c = detail.Controls[j] as TextBox;

                    if (c != null && c.Tag != null)
                    {
                        if (c.Tag.ToString().StartsWith("H:")|| c.Tag.ToString().StartsWith("D:"))
                        {
                            if (!string.IsNullOrEmpty( c.DataField) && !string.IsNullOrEmpty(rpt.Fields[c.DataField].Value.ToString()))
                            {
                                //覆盖表达式原有运算，不然正负数需要转变为绝对值，进行位数运算
                                double fldValue = Math.Abs(Convert.ToDouble(rpt.Fields[c.DataField].Value));
                                if (c.Tag.ToString().StartsWith("H:"))
                                {
                                    int position = Convert.ToInt32(c.Tag.ToString().Substring(2));
                                    // Example: 1234.56 with H:3 gives floor(1234.56/100)=12, and
                                    // 12%10=2.
                                    int index = Convert.ToInt32(Math.Floor(fldValue / (Math.Pow(10, (position - 1)))) % 10);
                                    // A zero digit is either inside the number or left of it. With
                                    // 1034 and H:3 the digit is 0 and 1034 >= 1000, so 0 is shown;
                                    // with H:5 the value is below 100000, so the box stays blank.
                                    // A value of 0 leaves every H box blank.
                                    if (index == 0)
                                    {
                                        if (fldValue >= Math.Pow(10, position))
                                        {
                                            c.Text = "0";
                                        }
                                        else
                                        {

                                            //如果是负数，且为符号值的位置则显示即可
                                            if (Convert.ToDouble(rpt.Fields[c.DataField].Value) < 0)
                                            {
                                                // For -56.7 the integer part 56 has 2 digits, so the
                                                // H:3 box, one place left of the highest digit,
                                                // shows the minus sign; continue skips the blanking
                                                // below.
                                                if (fldValue.ToString().Split('.')[0].Length+1 == position)
                                                {
                                                    c.Text = "-";
                                                    continue;
                                                }
                                            }
                                            c.Text = "";
                                        }

                                    }
                                    else
                                    {
                                        c.Text = index.ToString();
                                    }
                                }
                                else if (c.Tag.ToString().StartsWith("D:"))
                                {
                                    int position = Convert.ToInt32(c.Tag.ToString().Substring(2));
                                    // Example: 1234.56 with D:1 gives floor(0.56*10)=5, and D:2
                                    // gives floor(0.56*100)=56, 56%10=6. The fraction is taken in
                                    // decimal after converting from double.
                                    int index = Convert.ToInt32(Math.Floor((Convert.ToDecimal(fldValue) % 1) * Convert.ToDecimal(Math.Pow(10, position))) % 10);
                                    c.Text = index.ToString();
                                }
                            }
                            else
                            {
                                c.Text = "";
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region btnPrint_Click
        /// <summary>
        /// Prints one document per asset in the range. A waiting form is shown, and DoEvents lets
        /// it paint before the blocking work starts. The finally block closes it on every exit,
        /// including the early return and any exception from the data or report calls.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            CWaitingForm cwf = new CWaitingForm();
            cwf.SetTips(ResourceHelper.ResourceManager["SYS.DRPPTN.LOAD"]);
            cwf.Show(this);
            System.Windows.Forms.Application.DoEvents();
            DataDynamics.ActiveReports.Document.Document doc = new DataDynamics.ActiveReports.Document.Document();
            try
            {
                #region 开始
                if (!string.IsNullOrEmpty(lstMod.Text))
                {
                    if (string.IsNullOrEmpty(this.txtFX_NOB.Text))
                    {
                        // Without a begin number nothing is printed and no message is shown.
                        return;
                    }
                    PriratecDataSet sds = new PriratecDataSet();
                    sds = GetFXNo();

                    Hashtable ht = new Hashtable();
                    foreach (DataRow dr in sds.Tables[0].Rows)
                    {
                        DataSet ds = new DataSet();
                        // The date boxes are parsed from their text; MakeDataset returns the
                        // shared table, refilled for this asset.
                        ds = this.MakeDataset(dr["FX_NO"].ToString(), Convert.ToDateTime(txtDzB.Text), Convert.ToDateTime(txtDzE.Text));

                        doc = GetReport(ds, lstMod.SelectedValue.ToString());
                       

                        // The printer and copy count apply to every asset's document; each copy is
                        // a separate Print call with no dialogs.
                        doc.Printer.PrinterName = cbPrinter.Text;
                        int printCount;
                        if (!int.TryParse(txtPrintCount.Text, out printCount) || printCount < 1)
                        {
                            printCount = 1;
                        }
                        for (int n = 0; n < printCount; n++)
                        {
                            doc.Print(false, false, false);
                        }
                      
                    }
                }
                else
                {
                    CMessageBox.Show("请选择套版！");
                }
                #endregion
            }
            finally
            {
                cwf.Close();
            }
        }
        #endregion
        #region btnView_Click
        /// <summary>
        /// Previews the reports by building one document per asset and mapping asset number to
        /// document for the preview dialog. Unlike Print it also runs with an empty range, in which
        /// case GetFXNo returns every asset.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            #region 函数
            if (!string.IsNullOrEmpty(lstMod.Text))
            {
                // The table is cleared here, and MakeDataset clears it again for each asset.
                _reportDataSet.Tables[0].Clear();
                DataDynamics.ActiveReports.Document.Document doc = new DataDynamics.ActiveReports.Document.Document();
                PriratecDataSet sds = new PriratecDataSet();
                sds = GetFXNo();

                Hashtable ht = new Hashtable();
                //公式报表（特殊处理循环）
                foreach (DataRow dr in sds.Tables[0].Rows)
                {
                    DataSet ds = new DataSet();
                    ds = this.MakeDataset(dr["FX_NO"].ToString(), Convert.ToDateTime(txtDzB.Text), Convert.ToDateTime(txtDzE.Text));
                        doc = GetReport(ds, lstMod.SelectedValue.ToString());
                        // Keyed by asset number; a repeated number would replace the earlier
                        // document.
                        ht[dr["FX_NO"].ToString()] = doc;

                }
                CMPrintShow pv = new CMPrintShow(ht);
                pv.ShowDialog();
 
            }
            else
            {
                CMessageBox.Show("请选择套版！");
            }
            #endregion
        }
        #endregion

        //组织报表取数
        private DataSet MakeDataset(string fx_no, DateTime trs_dd_b, DateTime trs_dd_e)
        {
            // Builds one asset's rows into the shared table. The header fields come from MF_FX,
            // with kind, department and holder names joined in. There is one row per TF_FX
            // movement up to the end date. Movements before the txtDzB start date become a single
            // opening-balance row; later ones carry running cost, depreciation and net value.
            string sqlWhere = "";

            // A DateTime always formats to non-empty text, so the end bound is always added. It is
            // appended after the second statement, so it filters only the TF_FX movements,
            // inclusive up to 23:59:59 of the end date.
            if (!string.IsNullOrEmpty(trs_dd_e.ToString()))
            {
                sqlWhere += " And (A.TRS_DD <='" + trs_dd_e.ToString("yyyy-MM-dd") + " 23:59:59')";
            }

            // Two statements in one batch, the header query and the movement query, each filtered
            // on the asset number with single quotes doubled; RTO is returned as 0.
            string str_sql = " SELECT A.FX_GET_MTH,GET_DD,A.FX_NO,A.NAME AS FX_NAME,FX_KND,B.NAME AS FK_NAME,"
                           + "A.DEP,D.NAME AS DEP_NAME, HOLD_MAN,S.NAME AS HOLD_NAME,UNIT,ADR,A.USE_YEARS,"
                           + "FX_SPC,MARK,A.ACC_NO_FX,A.AMTN_REST, A.REM,0 AS RTO "
                           + "FROM MF_FX A "
                           + " LEFT JOIN FX_KND B ON A.FX_KND=B.KND_NO "
                           + "LEFT JOIN DEPT D ON A.DEP=D.DEP "
                           + "LEFT JOIN SALM S ON A.HOLD_MAN=S.SAL_NO "

                           + "WHERE A.FX_NO='" + fx_no.ToString().Replace("'", "''") + "'; "
                           + "SELECT A.FX_NO,A.AMTN_NEW,A.ITM,A.TRS_DD,A.TRS_STS,A.VOH_NO,A.AMTN_SHARE "
                           + "FROM TF_FX A   "
                           + "WHERE A.FX_NO='" + fx_no.ToString().Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(sqlWhere.ToString()))
            {
                str_sql += sqlWhere;
            }

            var param = new Dictionary<string, object>();
            PriratecDataSet _ds = new PriratecDataSet();
            param["SQLStr"] = str_sql;
            param["PGM"] = "FIXBA";
            // The FIXBA service runs the batch; Tables[0] holds the header and Tables[1] the
            // movements.
            _ds = CDataSetDataManager.GetDataSet("FIXBA.rem", param);

            // Running cost and accumulated depreciation shared by both loops: the first loop sets
            // the opening values and the second continues from them.
            decimal _amtnB = 0;  //上期金额
            decimal _amtn_shareB = 0; //上期折旧
            // Clearing here removes whatever a previous asset left, so each call yields only this
            // asset's rows.
            DataTable dt = _reportDataSet.Tables[0];
            dt.Clear();
            //调整起始检索日期前记录
            if (_ds != null && _ds.Tables.Count > 0 && _ds.Tables[1].Rows.Count > 0)
            {
                // The header query must have returned this asset, since rows[0] is read without a
                // check; its acquisition method is kept for GetTrs_sts.
                DataRow[] rows = _ds.Tables[0].Select("FX_NO='" + fx_no.ToString() + "'");
                DataRow row = rows[0];
                string fx_get_mth = row["FX_GET_MTH"].ToString();

                //查找当前记录是否存在起始日期前数据
                DataRow[] drs = _ds.Tables[1].Select();
                // Opening balances come from movements dated before the start box, taken in the
                // order the query returned them. Status 1 resets cost and depreciation, 2 and 12
                // set cost, and 3 adds to depreciation. Cost is then overwritten with every
                // earlier row's AMTN_NEW, so it ends as the last such value. Example: rows 1 (cost
                // 10000, share 0), 3 (share 200), 3 (share 200) give cost 10000 and depreciation
                // 400.
                foreach (DataRow dr in drs)
                {
                    string trs_sts = dr["TRS_STS"].ToString();
                    DateTime trs_dd = Convert.ToDateTime(dr["TRS_DD"].ToString());
                    if (DateTime.Compare(trs_dd, Convert.ToDateTime(txtDzB.Text)) < 0)
                    {
                        switch (trs_sts.ToString())
                        {
                            case "1":
                                _amtnB = CommonHelper.Convert2Decimal(dr["amtn_new"].ToString());
                                _amtn_shareB = CommonHelper.Convert2Decimal(dr["amtn_share"].ToString());
                                break;
                            case "2":
                                _amtnB = CommonHelper.Convert2Decimal(dr["amtn_new"].ToString());
                                break;
                            case "3":
                                _amtn_shareB += CommonHelper.Convert2Decimal(dr["amtn_share"].ToString());
                                break;
                            case "12":
                                _amtnB = CommonHelper.Convert2Decimal(dr["amtn_new"].ToString());
                                break;
                            default:
                                break;

                        }
                        _amtnB = CommonHelper.Convert2Decimal(dr["amtn_new"].ToString());
                    }
                }
                // i is the ITM counter. When the first row predates the start, the opening row
                // takes ITM 1 and each earlier row undoes its own increment, so later rows number
                // on from 2. Example: two earlier rows and one later row give ITM 1 (opening) and
                // 2. If the first row is not earlier, no opening row is added.
                int i = 0;
                foreach (DataRow dr in drs)
                {


                    string trs_sts = dr["TRS_STS"].ToString();
                    DateTime trs_dd = Convert.ToDateTime(dr["TRS_DD"].ToString());
                    i += 1;
                    if (i == 1)
                    {
                        //需增加初始检索日期前记录
                        if (DateTime.Compare(trs_dd, Convert.ToDateTime(txtDzB.Text)) < 0)
                        {
                            DataRow nrow = dt.NewRow();

                            for (int k = 0; k < row.Table.Columns.Count; k++)
                            {
                                string columnName = row.Table.Columns[k].ColumnName;
                                //检查他们表里有没有这个栏位
                                if (nrow.Table.Columns.Contains(columnName))
                                {
                                    nrow[columnName] = row[columnName];
                                }
                            }

                            nrow["FX_NO"] = fx_no.ToString();
                            nrow["ITM"] = i.ToString();
                            // TRS_DD holds the opening-balance label here instead of a date, which
                            // is why the column is a string.
                            nrow["TRS_DD"] = "上期餘額";
                            nrow["AMTN"] = _amtnB.ToString();
                            nrow["AMTN_SHARE_CUR"] = 0;
                            nrow["AMTN_SHARE"] = _amtn_shareB;
                            // Net is cost minus accumulated depreciation: 10000 - 400 = 9600 in
                            // the example above.
                            nrow["AMTN_NET"] = CommonHelper.Convert2Decimal(_amtnB.ToString()) - CommonHelper.Convert2Decimal(_amtn_shareB.ToString());

                            dt.Rows.Add(nrow);
                            i += 1;
                        }
                    }

                    //起始日期前记录已计入上期餘額
                    if (DateTime.Compare(trs_dd, Convert.ToDateTime(txtDzB.Text)) < 0)
                    {
                        // Undoing the increment keeps ITM numbering continuous for the later rows.
                        i -= 1;
                        continue;
                    }

                    decimal _amtn_share_cur = 0;  //本期折旧

                    DataRow drNew = dt.NewRow();

                    //把row的数据copy新增的row里
                    for (int k = 0; k < row.Table.Columns.Count; k++)
                    {
                        string columnName = row.Table.Columns[k].ColumnName;
                        //检查他们表里有没有这个栏位
                        if (drNew.Table.Columns.Contains(columnName))
                        {
                            drNew[columnName] = row[columnName];
                        }
                    }

                    drNew["ITM"] = i;
                    drNew["TRS_DD"] = trs_dd.ToString("yyyy-MM-dd");
                    drNew["VOH_NO"] = dr["VOH_NO"].ToString();
                    // The status code is turned into a display label; acquisition rows use the
                    // asset's acquisition method.
                    drNew["TRS_STS"] = GetTrs_sts(trs_sts, fx_get_mth);

                    // Status 1 restarts cost and depreciation from this row, 2 and 12 change cost
                    // only, and 3 adds this row's AMTN_SHARE as period depreciation and to the
                    // running total. Continuing the example, a later status-3 row with share 200
                    // and cost 10000 shows 200 for the period, 600 accumulated and 9400 net.
                    if (trs_sts.ToString() == "1")
                    {
                        _amtnB = CommonHelper.Convert2Decimal(dr["AMTN_NEW"].ToString());
                        _amtn_share_cur = 0;
                        _amtn_shareB = CommonHelper.Convert2Decimal(dr["AMTN_SHARE"].ToString());
                    }
                    else if (trs_sts.ToString() == "2" || trs_sts.ToString() == "12")
                    {
                        _amtnB = CommonHelper.Convert2Decimal(dr["AMTN_NEW"].ToString());
                        _amtn_share_cur = 0;
                    }
                    else if (trs_sts.ToString() == "3")
                    {
                        _amtn_share_cur = CommonHelper.Convert2Decimal(dr["AMTN_SHARE"].ToString());
                        _amtn_shareB += CommonHelper.Convert2Decimal(dr["AMTN_SHARE"].ToString());
                    }
                    //处置以后的不存在本期折旧
                    else if (trs_sts.ToString().Substring(0, 1).IndexOfAny(new char[] { '4', '5', '6', '7' }) == 0)
                    {
                        // Statuses starting with 4 to 7 get no period depreciation, and the same 0
                        // is written again below. The first-character test needs a non-empty
                        // status.
                        drNew["AMTN_SHARE_CUR"] = 0;
                    }
                    // Cost always follows this row's AMTN_NEW, whatever the status, and the net
                    // value is computed from it.
                    _amtnB = CommonHelper.Convert2Decimal(dr["AMTN_NEW"].ToString());
                    drNew["AMTN"] = CommonHelper.Convert2Decimal(dr["AMTN_NEW"].ToString());
                    drNew["AMTN_SHARE_CUR"] = _amtn_share_cur;
                    drNew["AMTN_SHARE"] = _amtn_shareB;
                    drNew["AMTN_NET"] = CommonHelper.Convert2Decimal(_amtnB.ToString()) - CommonHelper.Convert2Decimal(_amtn_shareB.ToString());
                    dt.Rows.Add(drNew);

                }
            }
            //处理换页标识
            string _fx_no = "";
            // Sets BP to T on the last row before each change of asset number. The table's final
            // row is never marked, so no break follows the last record.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                //遇到新的资产编号需换页，首页除外
                if (_fx_no != dr["FX_NO"].ToString() && i != 0)
                {
                    DataRow dr2 = dt.Rows[i - 1];
                    dr2.BeginEdit();
                    dr2["BP"] = "T";
                    dr2.EndEdit();
                }
                _fx_no = dr["FX_NO"].ToString();
            }
            // Returns the shared instance itself, not a copy; GetReport copies it before binding.
            return _reportDataSet;
        }

        /// <summary>
        /// Maps a movement status to its display label. Codes 12 and 13 are split labels, code 1
        /// depends on the acquisition method code 01 to 06, and codes 2 to 7 each have a fixed
        /// label. Any other code, or an unknown method, gives an empty string.
        /// </summary>
        private string GetTrs_sts(string _sts, string _get_mth)
        {
            string _result = "";

            if (_sts.ToString() == "12")
            {
                _result = "拆分";
            }
            else if (_sts == "13")
            {
                _result = "IFRS拆分";
            }
            else if (_sts.ToString() == "1")
            {
                string _mth = _get_mth.ToString();
                switch (_mth)
                {
                    case "01":
                        _result = "購入";
                        break;
                    case "02":
                        _result = "接受投資";
                        break;
                    case "03":
                        _result = "接受捐贈";
                        break;
                    case "04":
                        _result = "融資租入";
                        break;
                    case "05":
                        _result = "自建";
                        break;
                    case "06":
                        _result = "交換取得";
                        break;
                    default:
                        break;

                }
            }
            else
            {
                switch (_sts.ToString())
                {
                    case "2":
                        _result = "改良";
                        break;
                    case "3":
                        _result = "折舊";
                        break;
                    case "4":
                        _result = "出售";
                        break;
                    case "5":
                        _result = "報廢";
                        break;
                    case "6":
                        _result = "交換";
                        break;
                    case "7":
                        _result = "征收";

                        break;
                    default:
                        break;
                }
            }
            return _result;

        }
        #region btnExport_Click
        /// <summary>
        /// Uses the same per-asset document loop as View and hands the result to the export dialog.
        /// It does not clear the table first, but MakeDataset clears it on each call. The message
        /// for a missing template comes from resources.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            #region 函数
            if (!string.IsNullOrEmpty(lstMod.Text))
            {
                DataDynamics.ActiveReports.Document.Document doc = new DataDynamics.ActiveReports.Document.Document();
                PriratecDataSet sds = new PriratecDataSet();
                sds = GetFXNo();

                Hashtable ht = new Hashtable();
                //公式报表（特殊处理循环）
                foreach (DataRow dr in sds.Tables[0].Rows)
                {
                    DataSet ds = new DataSet();
                    ds = this.MakeDataset(dr["FX_NO"].ToString(), Convert.ToDateTime(txtDzB.Text), Convert.ToDateTime(txtDzE.Text));
                    doc = GetReport(ds, lstMod.SelectedValue.ToString());
                    ht[dr["FX_NO"].ToString()] = doc;

                }
                CMCustDZExport cpv = new CMCustDZExport(ht);
                cpv.ShowDialog();
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["INV.HINT.SELECTMOD"]);
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Lists asset numbers in the range through Query_Service.rem. Each bound is added only
        /// when its box has text, with quotes doubled, and compared as a string inclusively; with
        /// both boxes empty every asset is returned.
        /// </summary>
        private PriratecDataSet GetFXNo()
        {

            string sql = "SELECT FX_NO FROM dbo.MF_FX WHERE 1=1 ";
            if (!string.IsNullOrEmpty(txtFX_NOB.Text))
            {
                sql = sql + "AND FX_NO >= '" + txtFX_NOB.Text.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(txtFX_NOE.Text))
            {
                sql = sql + "AND FX_NO <='" + txtFX_NOE.Text.Replace("'", "''") + "'";
            }


            var param = new Dictionary<string, object>();
            param.Add("SQLSTRING", sql);
            PriratecDataSet ds = new PriratecDataSet();
            ds = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
            return ds;
        }

        #region btnCustomDesign_Click
        /// <summary>
        /// Points OutputPGM at the report designer and sets OutputParameters to
        /// PGM;MOD_ID;FROM_REPORT, with an empty id when no template is chosen. It then replaces
        /// the DRPRPT_DS storage file with the current report dataset.
        /// </summary>
        private void btnCustomDesign_Click(object sender, EventArgs e)
        {
            OutputPGM = "SYSAREDITOR";

            if (string.IsNullOrEmpty(lstMod.Text.ToString()))
            {
                OutputParameters = PGM + ";;FROM_REPORT";
            }
            else
            {
                OutputParameters = PGM + ";" + lstMod.SelectedValue.ToString() + ";FROM_REPORT";
            }
            StorageFile.DeleteFile("DRPRPT_DS");
            StorageFile.SaveDataSetToFile(_reportDataSet, "DRPRPT_DS");
        } 
        #endregion
        #region FIXCHList_Load
        /// <summary>
        /// Prepares the form in this order: printer list, dates, rights, template list, then report
        /// table. The table is created last, so if the template request throws, the table never
        /// exists and the action buttons fail on Tables[0].
        /// </summary>
        private void FIXCHList_Load(object sender, EventArgs e)
        {
            CommonHelper.SetText2NextControl(new object[] { txtFX_NOB }, new object[] { txtFX_NOE });

            DataTable dt = new DataTable("PRN");
            dt.Columns.Add("PRN_NAME");
            // The printer list is built from the installed printers, and the default printer is
            // preselected by name.
            foreach (string prnName in PrinterSettings.InstalledPrinters)
            {
                dt.Rows.Add(prnName);
            }
            PrinterSettings settings = new PrinterSettings();
            string pName = settings.PrinterName;
            this.cbPrinter.DataSource = dt;
            this.cbPrinter.DisplayMember = "PRN_NAME";
            this.cbPrinter.Text = pName;

            // The print date and both range dates start at today.
            txtPrintDate.Text = txtDzB.Text = txtDzE.Text = DateTime.Today.ToString("yyyy-MM-dd");
            #region 权限
            // Without the query right, Print, View and Export are disabled; otherwise Print needs
            // the print right and Export needs the export flag. The design button is not affected.
            if (FormRights.Query == Priratec.Common.CommonVar.Rights.RangeRightsType.None)
            {
                btnExport.Enabled = false;
                btnPrint.Enabled = false;
                btnView.Enabled = false;
            }
            else
            {
                if (FormRights.Print == Priratec.Common.CommonVar.Rights.RangeRightsType.None)
                {
                    btnPrint.Enabled = false;
                }
                if (FormRights.Export == false)
                {
                    btnExport.Enabled = false;
                }
            }
            #endregion

            _offlineMode = OfflineMode;
            GetLanguage();

            var param = new Dictionary<string, object>();
            param.Add("DataSetType", "ModList");
            param.Add("PGM", PGM);
            param.Add("SqlString", "");
            string langColumn = "REM_CN";
            // ZH-TW and EN-US map to language codes 1 and 2 with their own display columns; any
            // other language sends its id and shows REM_CN.
            if (System.Collections.CaseInsensitiveComparer.Default.Compare(language, "ZH-TW") == 0)
            {
                param["LANGUAGE"] = 1;
                langColumn = "REM_TW";
            }
            else if (System.Collections.CaseInsensitiveComparer.Default.Compare(language, "EN-US") == 0)
            {
                param["LANGUAGE"] = 2;
                langColumn = "REM_ENG";
            }
            else
            {
                param["LANGUAGE"] = _langId;
            }
            // The template list comes from the same service as the layouts; MOD_ID is the value
            // later passed to GetReport.
            PriratecDataSet sds = CDataSetDataManager.GetDataSet(_offlineMode ? "Priratec.LocalServer.ArptSvc,LocalServer" : "DrpPrt.rem", param);
            DataTable dtMod = sds.Tables[0];
            lstMod.DataSource = dtMod;
            lstMod.DisplayMember = langColumn;
            lstMod.ValueMember = "MOD_ID";
            lstMod.Refresh();

            // The table is renamed to Pgm so that GetReport's Tables[Pgm] and DataMember find it.
            DataTable tsb = CreateTableStructure();
            _reportDataSet.Tables.Add(tsb);
            _reportDataSet.Tables[0].TableName = Pgm;
        } 
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer container when called from Dispose, then disposes the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two groups. The range group holds the two date pickers, the two asset-number
        /// boxes and the button panel. The print group holds the template list, design button,
        /// printer, copy count and print date. Only the four buttons and Load get event handlers
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FIXCHList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint = new CButtonXP();
            this.btnExport = new CButtonXP();
            this.btnView = new CButtonXP();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel6 = new CLabel();
            this.cLabel7 = new CLabel();
            this.txtDzB = new CDateTimePicker();
            this.txtDzE = new CDateTimePicker();
            this.cLabel8 = new CLabel();
            this.txtFX_NOB = new CTextBox4Button();
            this.txtFX_NOE = new CTextBox4Button();
            this.cLabel9 = new CLabel();
            this.cGroupBox2 = new CGroupBox();
            this.cbPrinter = new CComboBox();
            this.cGroupBox1 = new CGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCustomDesign = new CButtonXP();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.txtPrintDate = new CDateTimePicker();
            this.txtPrintCount = new CTextBox();
            this.cLabel2 = new CLabel();
            this.cLabel1 = new CLabel();
            this.lstMod = new CComboBox();
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.panel1, 4);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.btnView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnPrint.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExport
            // 
            this.btnExport.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnView
            // 
            this.btnView.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            // The counts stood in the form resources (LayoutSettings), which Mono cannot apply; panel1 spans columns 1-4.
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.Controls.Add(this.cLabel6, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel7, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDzB, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDzE, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.cLabel8, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtFX_NOB, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtFX_NOE, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.cLabel9, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 1, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // txtDzB
            // 
            resources.ApplyResources(this.txtDzB, "txtDzB");
            this.txtDzB.DataMember = "";
            this.txtDzB.DateRangeStartID = "";
            this.txtDzB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDzB.Name = "txtDzB";
            this.txtDzB.Value = new System.DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // txtDzE
            // 
            resources.ApplyResources(this.txtDzE, "txtDzE");
            this.txtDzE.DataMember = "";
            this.txtDzE.DateRangeStartID = "";
            this.txtDzE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDzE.Name = "txtDzE";
            this.txtDzE.Value = new System.DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // cLabel8
            // 
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // txtFX_NOB
            // 
            this.txtFX_NOB.BackColor = System.Drawing.SystemColors.Window;
            this.txtFX_NOB.BilNo = null;
            this.txtFX_NOB.BlankSearchType = EBlankSearchType.None;
            this.txtFX_NOB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFX_NOB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtFX_NOB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFX_NOB.ConditionType = EConditionType.None;
            this.txtFX_NOB.CustomLocalDataJoin = null;
            this.txtFX_NOB.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtFX_NOB, "txtFX_NOB");
            this.txtFX_NOB.Name = "txtFX_NOB";
            this.txtFX_NOB.QueryWinID = "FX_NO";
            this.txtFX_NOB.SearchCaseSensitive = false;
            this.txtFX_NOB.TabStop = false;
            // 
            // txtFX_NOE
            // 
            this.txtFX_NOE.BackColor = System.Drawing.SystemColors.Window;
            this.txtFX_NOE.BilNo = null;
            this.txtFX_NOE.BlankSearchType = EBlankSearchType.None;
            this.txtFX_NOE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFX_NOE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtFX_NOE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFX_NOE.ConditionType = EConditionType.None;
            this.txtFX_NOE.CustomLocalDataJoin = null;
            this.txtFX_NOE.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtFX_NOE, "txtFX_NOE");
            this.txtFX_NOE.Name = "txtFX_NOE";
            this.txtFX_NOE.QueryWinID = "FX_NO";
            this.txtFX_NOE.SearchCaseSensitive = false;
            this.txtFX_NOE.TabStop = false;
            // 
            // cLabel9
            // 
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.cGroupBox2, "cGroupBox2");
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.TabStop = false;
            // 
            // cbPrinter
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbPrinter, 3);
            this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinter.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrinter, "cbPrinter");
            this.cbPrinter.Name = "cbPrinter";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // As tableLayoutPanel2: the counts stood in LayoutSettings; btnCustomDesign takes column 4.
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.RowCount = 4;
            // Mono sizes an auto column by its own (unspanned) controls only: columns 1-3, which the lists span, get a width.
            for (int i = 0; i < 5; i++)
                this.tableLayoutPanel1.ColumnStyles.Add(i == 0 || i == 4 ? new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize) : new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.btnCustomDesign, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPrintDate, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPrintCount, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbPrinter, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstMod, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnCustomDesign
            // 
            this.btnCustomDesign.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCustomDesign, "btnCustomDesign");
            this.btnCustomDesign.Name = "btnCustomDesign";
            this.btnCustomDesign.Click += new System.EventHandler(this.btnCustomDesign_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // txtPrintDate
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtPrintDate, 3);
            resources.ApplyResources(this.txtPrintDate, "txtPrintDate");
            this.txtPrintDate.DataMember = "";
            this.txtPrintDate.DateRangeStartID = "";
            this.txtPrintDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtPrintDate.Name = "txtPrintDate";
            this.txtPrintDate.Value = new System.DateTime(2015, 6, 11, 0, 0, 0, 0);
            // 
            // txtPrintCount
            // 
            this.txtPrintCount.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtPrintCount, 3);
            this.txtPrintCount.Enter2Tab = true;
            this.txtPrintCount.FormatNullText = true;
            resources.ApplyResources(this.txtPrintCount, "txtPrintCount");
            this.txtPrintCount.Name = "txtPrintCount";
            this.txtPrintCount.TextDataType = EDataType.Integer;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // lstMod
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lstMod, 3);
            this.lstMod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstMod.FormattingEnabled = true;
            resources.ApplyResources(this.lstMod, "lstMod");
            this.lstMod.Name = "lstMod";
            // 
            // FIXCHList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.Controls.Add(this.cGroupBox2);
            this.Controls.Add(this.cGroupBox1);
            this.Name = "FIXCHList";
            this.PGM = "FIXCHLIST";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FIXCHList_Load);
            ((System.ComponentModel.ISupportInitialize)(this._dsShUsr)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
