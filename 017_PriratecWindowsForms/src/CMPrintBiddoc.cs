/*
 * Builds a Word document for the rows of the caller's edit data set from a template picked in a
 * combo box, and lets the user preview it or save a copy. On load the form fills the combo with
 * the templates that the SYSBIDDOC.rem query returns for the current program code, then restores
 * saved control values. Preview and export both require the data set to have no unsaved changes.
 * They then run CreateWord, or CreateWord1 for the FAX_REMONEY program; each downloads the
 * selected template over HTTP into a temp file while showing progress in a PlanForm, then passes
 * the file to InsertHtml or InsertHtml1. The temp path lives in fileTemplate: export copies it to
 * a file the user picks, and DeleteTemplate removes it before each new download. GetTFHtml and
 * ConvertDecimal turn table rows into an HTML table with formatted numbers and an optional totals
 * row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using System.Net;
using CommonVar = Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public partial class CMPrintBiddoc : CMForm
    {
        /// <summary>
        /// Program code taken from the CHBKEY. It goes into the download URI and the remote
        /// queries, picks CreateWord1 when it equals FAX_REMONEY, and prefixes the jump key in
        /// btnEdit_Click.
        /// </summary>
        private string PGM = string.Empty;

        /// <summary>
        /// Parameterless constructor. It does not call InitializeComponent, so no controls or
        /// handlers exist on an instance built this way.
        /// </summary>
        public CMPrintBiddoc()
        {
        }

        /// <summary>
        /// Passes the key's program code, the user control's rights and the key's data helper to
        /// the CMForm base. It also keeps the grid, whose ResourceID GetTFHtml reads for column
        /// captions.
        /// </summary>
        public CMPrintBiddoc(CHBKEY _chbkey, CDataGrid _grid, CUserControl _userControl)
            : base(_chbkey.Pgm, _userControl.FormRights, _chbkey.PropertyDataHelper)
        {
            this.InitializeComponent();
            this.chbkey = _chbkey;
            this.cdatagrid = _grid;
            this.PGM = _chbkey.Pgm;
            this.UserControl = _userControl;

        }

        /// <summary>
        /// Same as the grid overload, but cdatagrid stays null, so GetTFHtml cannot be used on a
        /// form built this way.
        /// </summary>
        public CMPrintBiddoc(CHBKEY _chbkey, CUserControl _userControl)
            : base(_chbkey.Pgm, _userControl.FormRights, _chbkey.PropertyDataHelper)
        {
            this.InitializeComponent();
            chbkey = _chbkey;
            this.PGM = _chbkey.Pgm;
            this.UserControl = _userControl;
        }

        /// <summary>
        /// Downloads the selected template into a new temp file and hands it to InsertHtml together
        /// with the Tabelname table. IsShow is passed through unchanged. PlanForm's first bar has
        /// three steps: download finished, insertion finished, and a final step. Every failure is
        /// reported through CMessageBox instead of being thrown.
        /// </summary>
        private void CreateWord(bool IsShow)
        {
            // Without a selected template, no URI can be built, so the user is asked to choose
            // one.
            if (cbmod.SelectedValue != null && !string.IsNullOrEmpty(cbmod.SelectedValue.ToString()))
            {
                using (PlanForm frm_plan = new PlanForm())
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    frm_plan.ProgressBar1.Maximum = 3;
                    frm_plan.ProgressBar1.Minimum = 0;
                    frm_plan.ProgressBar1.Value = 0;
                    // Only the first row's PRD_NO is checked. An empty table, or a first row with
                    // no product, shows the "no data" message instead.
                    if (chbkey.EditDataSet.Tables[Tabelname].Rows.Count > 0 && !string.IsNullOrEmpty(chbkey.EditDataSet.Tables[Tabelname].Rows[0]["PRD_NO"].ToString()))
                    {
                        try
                        {
                            // Removes any file left by an earlier run before fileTemplate is
                            // pointed at a new temp path.
                            DeleteTemplate();
                            // GetTempFileName creates an empty file. FileMode.Create below
                            // truncates it and reopens it for writing.
                            fileTemplate = Path.GetTempFileName();
                            using (FileStream fs = new FileStream(fileTemplate, FileMode.Create, FileAccess.ReadWrite))
                            {
                                string addr = CommonVar.XmlConfig.AppSettings["SystemAddress"];
                                // The server address comes from the SystemAddress app setting, and
                                // the local temp path is sent as the FileName query value.
                                string strRequestUri = addr + "Public/BiddocDownLoad.aspx?PGM=" + PGM + "&MOD_ID=" + cbmod.SelectedValue.ToString() + "&compno=" + LoginUserHelper.COMPNO + "&loginid=" + LoginUserHelper.LOGINID + "&FileName=" + fileTemplate;
                                WebRequest Req = null;
                                WebResponse res = null;
                                DateTime BeginTime = DateTime.Now;
                                // Retries the request until a response arrives. Each failure
                                // aborts the request and rethrows once five seconds have passed
                                // since BeginTime, which lands in the outer catch below.
                                while (res == null)
                                {
                                    try
                                    {
                                        Req = System.Net.WebRequest.Create(strRequestUri);
                                        res = Req.GetResponse();
                                    }
                                    catch
                                    {
                                        res = null;
                                        if (Req != null) Req.Abort();
                                        Req = null;
                                        GC.Collect();
                                        if (BeginTime.AddSeconds(5) < DateTime.Now)
                                            throw;
                                    }
                                }
                                Stream stream = res.GetResponseStream();
                                BinaryWriter write = new BinaryWriter(fs);//把接受到的内容输出到文件
                                BinaryReader reader = new BinaryReader(stream);

                                try
                                {
                                    Dictionary<string, object> sqlParameter = new Dictionary<string, object>();
                                    sqlParameter.Add("GETFILELENGTH", "T");
                                    sqlParameter.Add("PGM", PGM);
                                    sqlParameter.Add("MOD_ID", cbmod.SelectedValue);
                                    // The total size comes from a separate remote query rather
                                    // than from the HTTP response. It is used only to size the
                                    // download progress bar.
                                    int fileTotalLength = CIntegerDataManager.GetInteger("SYSBIDDOC.rem", sqlParameter);
                                    //循环读取把数据存储到当前文件
                                    frm_plan.Group1.Text = "正在创建文档模板....";
                                    frm_plan.Group2.Text = "正在下载文件...";
                                    frm_plan.ProgressBar2.Minimum = 0;
                                    // One progress step per 1024-byte chunk, rounded up. For
                                    // example, 2500 bytes gives floor(2.44) = 2 steps, and the
                                    // remainder of 452 adds one more, for 3.
                                    frm_plan.ProgressBar2.Maximum = Convert.ToInt32(Math.Floor(fileTotalLength / 1024m));
                                    if (fileTotalLength % 1024 != 0)
                                        frm_plan.ProgressBar2.Maximum += 1;
                                    frm_plan.ProgressBar2.Value = 0;
                                    frm_plan.Show();
                                    Application.DoEvents();

                                    // ReadBytes returns fewer than 1024 bytes at the end of the
                                    // stream and an empty array after it, so the empty array ends
                                    // the loop.
                                    while (true)
                                    {
                                        byte[] buf = reader.ReadBytes(1024);
                                        if (buf.Length <= 0)
                                            break;
                                        write.Write(buf);
                                        write.Flush();
                                        frm_plan.ProgressBar2.Value += 1;
                                        Application.DoEvents();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A failed download shows the error, closes the progress form
                                    // and removes the partial temp file. DeleteTemplate also
                                    // clears fileTemplate, which btnPrint_Click checks to detect
                                    // failure. The finally block still runs before the return.
                                    CMessageBox.Show(ex.Message);
                                    frm_plan.Close();
                                    frm_plan.Dispose();
                                    fs.Close();
                                    DeleteTemplate();
                                    return;
                                }
                                finally
                                {
                                    // Runs on success and on failure. It closes the writer, reader
                                    // and response, and counts the first progress step.
                                    write.Close();
                                    reader.Close();
                                    stream.Close();
                                    res.Close();
                                    res = null;
                                    Req.Abort();
                                    Req = null;
                                    frm_plan.ProgressBar1.Value += 1;
                                }
                                // The file must be closed before InsertHtml receives its path.
                                fs.Close();
                                fs.Dispose();
                                frm_plan.Group1.Text = "正在向文档模板注入货品详细描述信息....";
                                Application.DoEvents();
                                InsertHtml(fileTemplate, chbkey.EditDataSet.Tables[Tabelname], IsShow);
                                frm_plan.ProgressBar1.Value += 1;
                                frm_plan.Group1.Text = "正在生成并预览文档....";
                                Application.DoEvents();

                                // The last of the three steps on ProgressBar1.
                                frm_plan.ProgressBar1.Value += 1;
                                Application.DoEvents();

                            }
                        }
                        catch (Exception ex)
                        {
                            // Also catches the rethrown request failure from the retry loop. In
                            // that case fileTemplate keeps its temp path.
                            CMessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.DRNULL"]);
                    }
                    // Reached after success or any handled failure, but not after the early return
                    // in the download catch.
                    frm_plan.Close();
                    frm_plan.Dispose();
                    System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {
                CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.SYSBIDDOC.SELMOD"]);
            }
        }

        /// <summary>
        /// Builds an HTML table from the Tabelname table: one header row of captions, one row per
        /// record with a non-empty PRD_NO, and a totals row when any SumField is summable. An empty
        /// FieldList yields an empty string. Captions are looked up under cdatagrid.ResourceID plus
        /// "." plus the field name.
        /// </summary>
        private string GetTFHtml(List<string> FieldList)
        {
            string HtmlCode = "";
            string strHead = "";
            string strBody = "";
            string strFH = "";
            string strResoureID = this.cdatagrid.ResourceID;
            Hashtable SumHash = new Hashtable();
            if (FieldList.Count > 0)
            {
                // Only SumField entries that exist in the table as Decimal columns are summed, and
                // duplicates are added once. Each sum starts at "0".
                foreach (string Fl in SumField)
                {
                    if (!SumHash.ContainsKey(Fl) && chbkey.EditDataSet.Tables[Tabelname].Columns.Contains(Fl) && (chbkey.EditDataSet.Tables[Tabelname].Columns[Fl].DataType == typeof(Decimal)))
                    {
                        SumHash.Add(Fl, "0");
                    }
                }
                strHead += "<tr>";
                foreach (string s in FieldList)
                {

                    strHead += "<td align='center' style='font-weight:bold'>" + CommonVar.ResourceCenter.ResourceManager[strResoureID + "." + s] + "</td>";
                }
                strHead += "</tr>";
                // Rows with an empty PRD_NO produce no cells and add nothing to the totals.
                foreach (DataRow dr in chbkey.EditDataSet.Tables[Tabelname].Rows)
                {
                    if (!string.IsNullOrEmpty(dr["PRD_NO"].ToString()))
                    {
                        strBody += "<tr>";
                        foreach (string s in FieldList)
                        {
                            // Unit fields hold a unit index. The product is looked up in the local
                            // PRDT data: "2" shows PK2_UT, "3" shows PK3_UT, and any other value
                            // shows UT. An unknown product shows the raw value.
                            if (s.StartsWith("UNIT"))
                            {
                                System.Data.DataRow prrow = this.DataAssistant.LocalDataAssistant("PRDT").Find(dr["PRD_NO"]);
                                if (prrow != null)
                                {
                                    switch (dr[s].ToString())
                                    {
                                        case "2":
                                            strBody += "<td align='center'>" + prrow["PK2_UT"].ToString() + "</td>";
                                            break;
                                        case "3":
                                            strBody += "<td align='center'>" + prrow["PK3_UT"].ToString() + "</td>";
                                            break;
                                        default:
                                            strBody += "<td align='center'>" + prrow["UT"].ToString() + "</td>";
                                            break;
                                    }
                                }
                                else
                                {
                                    strBody += "<td align='center'>" + dr[s].ToString() + "</td>";
                                }
                            }
                            else if (s.StartsWith("PRD_NO"))
                            {
                                // A product code is right-aligned when the row has a non-empty
                                // XPPRD_ITM1, and left-aligned otherwise.
                                if (dr.Table.Columns.Contains("XPPRD_ITM1") && !string.IsNullOrEmpty(dr["XPPRD_ITM1"].ToString()))
                                    strBody += "<td align='right'>" + ConvertDecimal(s, dr[s].ToString()) + "</td>";
                                else
                                    strBody += "<td align='left'>" + ConvertDecimal(s, dr[s].ToString()) + "</td>";
                            }
                            else if (s.StartsWith("QTY") || s.StartsWith("AMTN") || s.StartsWith("AMTN_NET") || s.StartsWith("AMT") || s.StartsWith("UP") || s.StartsWith("TAX"))
                            {
                                // Alignment uses prefix matching, but ConvertDecimal formats only
                                // exact field names. A field such as QTY1 is therefore
                                // right-aligned yet shown unformatted.
                                strBody += "<td align='right'>" + ConvertDecimal(s, dr[s].ToString()) + "</td>";
                            }
                            else
                            {
                                strBody += "<td align='center'>" + ConvertDecimal(s, dr[s].ToString()) + "</td>";
                            }
                            // Empty cells are skipped. For example, QTY values 1.5, empty and 2
                            // sum to 3.5.
                            if (SumHash.ContainsKey(s) && !string.IsNullOrEmpty(dr[s].ToString()))
                            {
                                SumHash[s] = Convert.ToDecimal(SumHash[s]) + Convert.ToDecimal(dr[s].ToString());
                            }
                        }
                        strBody += "</tr>";
                    }
                }
                // The totals row appears only when at least one field is summable.
                if (SumHash.Count > 0)
                {
                    strFH += "<tr>";
                    for (int k = 0; k < FieldList.Count; k++)
                    {
                        // The first column always holds the total caption, so a sum kept for the
                        // first field is never shown.
                        if (k == 0)
                            strFH += "<td align='center'>" + CommonVar.ResourceCenter.ResourceManager["INV.REP_AREANALY.FH_TOTAL"] + "</td>";
                        else
                        {
                            if (SumHash.ContainsKey(FieldList[k]))
                            {
                                strFH += "<td align='right'>" + ConvertDecimal(FieldList[k], SumHash[FieldList[k]].ToString()) + "</td>";
                            }
                            else
                            {
                                strFH += "<td align='center'>" + "" + "</td>";
                            }
                        }
                    }
                    strFH += "</tr>";
                }
                // Head, body and totals rows are joined in that order inside one bordered,
                // full-width table.
                HtmlCode = "<p align='center'><table width='100%' border='1'>" + strHead + strBody + strFH + "</table></p>";
            }
            return HtmlCode;
        }

        /// <summary>
        /// Formats a numeric value with the company's decimal places for the exact field names QTY,
        /// AMTN, AMTN_NET, AMT, UP and TAX. For example, AMTN "12.5" with two places gives "12.50".
        /// Other names, or text that does not parse as a decimal, are returned unchanged.
        /// </summary>
        private string ConvertDecimal(string FieldName, string FieldValue)
        {
            string strRetval = "";
            decimal deFieldValue = 0m;
            if (decimal.TryParse(FieldValue, out deFieldValue))
            {
                switch (FieldName)
                {
                    case "QTY":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_QTY);
                        break;
                    case "AMTN":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                        break;
                    case "AMTN_NET":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                        break;
                    case "AMT":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_WBA);
                        break;
                    case "UP":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_UPR);
                        break;
                    case "TAX":
                        strRetval = deFieldValue.ToString("F" + CompHelper.Information.DecimalDigitsInfo.System.POI_TAX);
                        break;
                    default:
                        strRetval = FieldValue;
                        break;
                }
            }
            else
                strRetval = FieldValue;
            return strRetval;
        }

        /// <summary>
        /// Shows a one-item context menu at the mouse position. Choosing the item saves the current
        /// control values through SaveConditonValue.
        /// </summary>
        private void btnSaveDftCdn_Click(object sender, EventArgs e)
        {
            CContextMenuStrip strip = new CContextMenuStrip()
            {
                Items = {
                            { ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], (Image) null, new EventHandler(this.SaveConditonValue) }
                        }
            };
            strip.Show(Control.MousePosition);
        }

        /// <summary>
        /// Stores the values that CMPrintBiddoc_Load restores with LoadControlData.
        /// </summary>
        private void SaveConditonValue(object sender, EventArgs e)
        {
            this.DataAssistant.ControlDataAssistant.SaveControlData(true, null);
        }

        /// <summary>
        /// Opens the file in a new Word instance through interop. path is an object because
        /// Documents.Open takes its arguments by ref, and Missing fills every optional argument.
        /// </summary>
        private void OpenWord(object path)
        {
            Microsoft.Office.Interop.Word.ApplicationClass WordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
            object objMissing = System.Reflection.Missing.Value;
            try
            {
                WordApp.Documents.Open(ref path,
                   ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                   ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                   ref objMissing, ref objMissing, ref objMissing, ref objMissing,
                   ref objMissing, ref objMissing, ref objMissing);
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
            finally
            {
                // Word is made visible even when Open failed, so the started instance is shown to
                // the user.
                WordApp.Visible = true;
            }
        }

        /// <summary>
        /// Deletes the current temp file if it exists and then clears fileTemplate. IOException is
        /// ignored, so a locked file is left on disk but the path is still cleared.
        /// </summary>
        private void DeleteTemplate()
        {
            try
            {
                if (!string.IsNullOrEmpty(fileTemplate) && File.Exists(fileTemplate))
                    File.Delete(fileTemplate);
            }
            catch (IOException)
            {
            }
            fileTemplate = null;
        }

        /// <summary>
        /// Same flow as CreateWord, except that the first row's FAX_ID must be non-empty and the
        /// downloaded file goes to InsertHtml1.
        /// </summary>
        private void CreateWord1(bool IsShow)
        {
            if (cbmod.SelectedValue != null && !string.IsNullOrEmpty(cbmod.SelectedValue.ToString()))
            {
                using (PlanForm frm_plan = new PlanForm())
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    frm_plan.ProgressBar1.Maximum = 3;
                    frm_plan.ProgressBar1.Minimum = 0;
                    frm_plan.ProgressBar1.Value = 0;
                    // This variant checks FAX_ID instead of PRD_NO before downloading.
                    if (chbkey.EditDataSet.Tables[Tabelname].Rows.Count > 0 && !string.IsNullOrEmpty(chbkey.EditDataSet.Tables[Tabelname].Rows[0]["FAX_ID"].ToString()))
                    {
                        try
                        {
                            DeleteTemplate();
                            fileTemplate = Path.GetTempFileName();
                            using (FileStream fs = new FileStream(fileTemplate, FileMode.Create, FileAccess.ReadWrite))
                            {
                                string addr = CommonVar.XmlConfig.AppSettings["SystemAddress"];
                                string strRequestUri = addr + "Public/BiddocDownLoad.aspx?PGM=" + PGM + "&MOD_ID=" + cbmod.SelectedValue.ToString() + "&compno=" + LoginUserHelper.COMPNO + "&loginid=" + LoginUserHelper.LOGINID + "&FileName=" + fileTemplate;
                                WebRequest Req = null;
                                WebResponse res = null;
                                DateTime BeginTime = DateTime.Now;
                                while (res == null)
                                {
                                    try
                                    {
                                        Req = System.Net.WebRequest.Create(strRequestUri);
                                        res = Req.GetResponse();
                                    }
                                    catch
                                    {
                                        res = null;
                                        if (Req != null) Req.Abort();
                                        Req = null;
                                        GC.Collect();
                                        if (BeginTime.AddSeconds(5) < DateTime.Now)
                                            throw;
                                    }
                                }
                                Stream stream = res.GetResponseStream();
                                BinaryWriter write = new BinaryWriter(fs);//把接受到的内容输出到文件
                                BinaryReader reader = new BinaryReader(stream);

                                try
                                {
                                    Dictionary<string, object> sqlParameter = new Dictionary<string, object>();
                                    sqlParameter.Add("GETFILELENGTH", "T");
                                    sqlParameter.Add("PGM", PGM);
                                    sqlParameter.Add("MOD_ID", cbmod.SelectedValue);
                                    int fileTotalLength = CIntegerDataManager.GetInteger("SYSBIDDOC.rem", sqlParameter);
                                    //循环读取把数据存储到当前文件
                                    frm_plan.Group1.Text = "正在创建文档模板....";
                                    frm_plan.Group2.Text = "正在下载文件...";
                                    frm_plan.ProgressBar2.Minimum = 0;
                                    frm_plan.ProgressBar2.Maximum = Convert.ToInt32(Math.Floor(fileTotalLength / 1024m));
                                    if (fileTotalLength % 1024 != 0)
                                        frm_plan.ProgressBar2.Maximum += 1;
                                    frm_plan.ProgressBar2.Value = 0;
                                    frm_plan.Show();
                                    Application.DoEvents();

                                    while (true)
                                    {
                                        byte[] buf = reader.ReadBytes(1024);
                                        if (buf.Length <= 0)
                                            break;
                                        write.Write(buf);
                                        write.Flush();
                                        frm_plan.ProgressBar2.Value += 1;
                                        Application.DoEvents();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    CMessageBox.Show(ex.Message);
                                    frm_plan.Close();
                                    frm_plan.Dispose();
                                    fs.Close();
                                    DeleteTemplate();
                                    return;
                                }
                                finally
                                {
                                    write.Close();
                                    reader.Close();
                                    stream.Close();
                                    res.Close();
                                    res = null;
                                    Req.Abort();
                                    Req = null;
                                    frm_plan.ProgressBar1.Value += 1;
                                }
                                fs.Close();
                                fs.Dispose();
                                frm_plan.Group1.Text = "正在向文档模板注入货品详细描述信息....";
                                Application.DoEvents();
                                // The only step that differs after the download: InsertHtml1
                                // receives the same path, table and flag.
                                InsertHtml1(fileTemplate, chbkey.EditDataSet.Tables[Tabelname], IsShow);
                                frm_plan.ProgressBar1.Value += 1;
                                frm_plan.Group1.Text = "正在生成并预览文档....";
                                Application.DoEvents();

                                frm_plan.ProgressBar1.Value += 1;
                                Application.DoEvents();

                            }
                        }
                        catch (Exception ex)
                        {
                            CMessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.CXPMBINFO.DRNULL"]);
                    }
                    frm_plan.Close();
                    frm_plan.Dispose();
                    System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                }
            }
            else
            {
                CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["INV.SYSBIDDOC.SELMOD"]);
            }
        }

        /// <summary>
        /// Sets the captions from resources and binds the combo to the first table of the GETBIDDOC
        /// query, showing NAME and storing MOD_ID.
        /// </summary>
        private void CMPrintBiddoc_Load(object sender, EventArgs e)
        {
            this.cLabel1.Text = CommonVar.ResourceCenter.ResourceManager["SYS.MAIL.TEMPLATE"];
            this.btnshow.Text = CommonVar.ResourceCenter.ResourceManager["SYS.BUTTON.PREVIEW"];
            this.btnPrint.Text = CommonVar.ResourceCenter.ResourceManager["INV.HINT.EXPORT"];
            Dictionary<string, object> sqlParameter = new Dictionary<string, object>();
            sqlParameter.Add("GETBIDDOC", "");
            sqlParameter.Add("PGM", PGM);
            // With no returned table, the combo keeps no data source, so generation asks the user
            // to select a template.
            PriratecDataSet ds = CDataSetDataManager.GetDataSet("SYSBIDDOC.rem", sqlParameter);
            if (ds.Tables.Count > 0)
            {
                cbmod.DataSource = ds.Tables[0];
                cbmod.DisplayMember = "NAME";
                cbmod.ValueMember = "MOD_ID";
            }
            // Any failure while restoring saved control values is ignored, so the form still
            // opens.
            try
            {
                this.DataAssistant.ControlDataAssistant.LoadControlData(true, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Previews by generating the document with IsShow set to true.
        /// </summary>
        private void btnshow_Click(object sender, EventArgs e)
        {
            // GetChanges returns null only when the data set has no pending changes, so unsaved
            // edits block generation.
            if (chbkey.EditDataSet.GetChanges() == null)
            {
                if (this.PGM == "FAX_REMONEY")
                {
                    CreateWord1(true);
                }
                else
                    CreateWord(true);
            }
            else
            {
                CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.SAVE_FIRST"]);
            }
        }

        /// <summary>
        /// Exports a copy of the generated document to a .doc file chosen by the user. The document
        /// is generated first when no template path is held.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (chbkey.EditDataSet.GetChanges() == null)
            {
                // Regenerates when either template path is empty.
                if (string.IsNullOrEmpty(fileTemplate) || string.IsNullOrEmpty(fileZRTemplate))
                {
                    if (this.PGM == "FAX_REMONEY")
                    {
                        CreateWord1(true);
                    }
                    else
                        CreateWord(true);
                    // Generation reports its own errors, so the checks below only stop the export
                    // silently when no template is selected or when fileTemplate was cleared by a
                    // failed download.
                    if (cbmod.SelectedValue == null || string.IsNullOrEmpty(cbmod.SelectedValue.ToString()))
                        return;
                    if (string.IsNullOrEmpty(fileTemplate))
                        return;
                }
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.DefaultExt = "doc";
                saveDialog.Filter = "WORD文件(*.doc)" + "|*.doc";
                saveDialog.InitialDirectory = "c:\\";
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // File.Copy without overwrite fails when the target exists, so an existing
                    // file is deleted first.
                    if (File.Exists(saveDialog.FileName))
                    {
                        File.Delete(saveDialog.FileName);
                    }
                    File.Copy(fileTemplate, saveDialog.FileName);
                    // Shows the saved path in the success message. Answering Yes opens the copy in
                    // Word.
                    if (CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["SYS.HINT.EPTSUCCFILENAME"], saveDialog.FileName), "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        OpenWord(saveDialog.FileName);
                    }
                }
            }
            else
            {
                CMessageBox.Show(CommonVar.ResourceCenter.ResourceManager["COMMON.HINT.SAVE_FIRST"]);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Jumps to the BIDDOC editor with "PGM;MOD_ID" for the selected template, or "PGM;01" when
        /// nothing is selected, and closes this form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            if (cbmod.SelectedValue != null)
            {

                CommonHelper.JumpBill("BIDDOC", PGM + ";" + cbmod.SelectedValue.ToString(), this.UserControl);
                this.Close();
            }
            else
            {
                CommonHelper.JumpBill("BIDDOC", PGM + ";01", this.UserControl);
                this.Close();
            }

        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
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
        /// Places the label, combo and buttons in a table layout, applies their localized
        /// resources, and wires the Click handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMPrintBiddoc));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cbmod = new Priratec.Windows.Forms.CComboBox();
            this.btnEdit = new Priratec.Windows.Forms.CButtonXP();
            this.btnSaveDftCdn = new Priratec.Windows.Forms.CButtonXP();
            this.btnHelp = new Priratec.Windows.Forms.CButtonXP();
            this.btnshow = new Priratec.Windows.Forms.CButtonXP();
            this.btnPrint = new Priratec.Windows.Forms.CButtonXP();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbmod, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSaveDftCdn, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnHelp, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnshow, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnPrint, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 4, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cbmod
            // 
            resources.ApplyResources(this.cbmod, "cbmod");
            this.tableLayoutPanel1.SetColumnSpan(this.cbmod, 2);
            this.cbmod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmod.FormattingEnabled = true;
            this.cbmod.Name = "cbmod";
            // 
            // btnEdit
            // 
            this.btnEdit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSaveDftCdn
            // 
            this.btnSaveDftCdn.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnSaveDftCdn, "btnSaveDftCdn");
            this.btnSaveDftCdn.Name = "btnSaveDftCdn";
            this.btnSaveDftCdn.Click += new System.EventHandler(this.btnSaveDftCdn_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // btnshow
            // 
            this.btnshow.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnshow, "btnshow");
            this.btnshow.Name = "btnshow";
            this.btnshow.UseVisualStyleBackColor = true;
            this.btnshow.Click += new System.EventHandler(this.btnshow_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.SetColumnSpan(this.btnPrint, 2);
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMPrintBiddoc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CMPrintBiddoc";
            this.Load += new System.EventHandler(this.CMPrintBiddoc_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Name of the table in chbkey.EditDataSet that every generation and HTML step reads. It
        /// must be set before preview or export.
        /// </summary>
        private string tabelname;
        public string Tabelname
        {
            get { return tabelname; }
            set { tabelname = value; }
        }
        /// <summary>
        /// Public field set by the caller.
        /// </summary>
        public List<string> ListField;
        /// <summary>
        /// Fields to total in GetTFHtml. Only Decimal columns of the Tabelname table are summed,
        /// and GetTFHtml enumerates this list, so it must not be null there.
        /// </summary>
        public List<string> SumField;
        /// <summary>
        /// Path of the downloaded temp file. It is set by CreateWord and CreateWord1, cleared by
        /// DeleteTemplate, and copied by btnPrint_Click.
        /// </summary>
        private string fileTemplate;
        private string fileZRTemplate;
        /// <summary>
        /// Supplies the program code, the edit data set checked for changes, and the data helper
        /// passed to the base form.
        /// </summary>
        private CHBKEY chbkey;
        /// <summary>
        /// Null when the form is built without a grid.
        /// </summary>
        private CDataGrid cdatagrid;
        private CUserControl UserControl;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CComboBox cbmod;
        private CButtonXP btnHelp;
        private CButtonXP btnshow;
        private CButtonXP btnPrint;
        private CButtonXP btnClose;
        private CButtonXP btnEdit;
        private CButtonXP btnSaveDftCdn;
    }
}
