/*
 * Runs the main window around its hosted module controls. It builds grouped menus from server or
 * file XML, and it acts on requests that the current module posts through its OutputPGM,
 * OutputParameters and Help_PGM properties. On exit it tears everything down, saves settings and
 * calls logout. A fast timer polls the current module and turns each request into a print dialog,
 * a file-list dialog, a cache reload, a new module form or a help page. _createProcess makes sure
 * only one request runs at a time. Module lookups search _menuItemsHt, which GetMenuItems fills
 * with one collection per group, so menus must be loaded before requests can open modules.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms.Collections;
using System.Runtime.InteropServices;
using Priratec.RemotingManagement.Data;
using Priratec.Common.Utility;
using System.Management;

#endregion

namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        /// <summary>
        /// PrepareQuit
        /// </summary>
        private void PrepareQuit()
        {
            // Tears down in a fixed order. Hosted modules go first, then the container, the panels
            // and the timers. After that the other forms close, settings are saved and the logout
            // call is made. Stopping the timers before forms are disposed keeps the tick handler
            // from touching a disposed control.
            CUserControl ucControl;
            if (this._userControlHt != null)
            {
                foreach (KeyValuePair<string, FormInfo> info in this._userControlHt)
                {
                    ucControl = info.Value.Control as CUserControl;

                    // Each hosted CUserControl gets CloseOnBrower before Dispose. Entries whose
                    // control is not a CUserControl, or is already disposed, are skipped.
                    if (ucControl != null && !ucControl.IsDisposed)
                    {
                        ucControl.CloseOnBrower();
                        ucControl.Dispose();
                    }
                }
            }

            // The field is set to null after disposal, so a second call to this method skips this
            // block.
            if (_ecContainer != null)
            {
                _ecContainer.Stop();
                _ecContainer.Dispose();
                _ecContainer = null;
            }

            // The POS product type hosts its modules in pnlPos, and every other type uses panMain.
            // Only the panel in use is cleared.
            if (this.m_PrdType == "POS")
                pnlPos.Controls.Clear();
            else
                panMain.Controls.Clear();
            tmQuickLoopProcess.Enabled = false;
            tmSlowLoopProcess.Enabled = false;

            //close all window
            for (int i = System.Windows.Forms.Application.OpenForms.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards because disposing a form removes it from OpenForms and
                // shifts the later indexes. The main window itself is skipped because it is the
                // form being closed.
                if (!(System.Windows.Forms.Application.OpenForms[i] is CMMain))
                {
                    System.Windows.Forms.Application.OpenForms[i].Dispose();
                }
            }

            // These values feed the next start: the current group, module, company and department.
            // The two fields are also updated so that in-memory defaults match what was saved.
            ConfigHelper.AppSettings["DefaultGroup"] = curCategroy;
            ConfigHelper.AppSettings["DefaultModule"] = curModule;
            ConfigHelper.AppSettings["DefaultComp"] = LoginUserHelper.COMPNO;
            ConfigHelper.AppSettings["DefaultDep"] = CompHelper.Information.CompanyInfo.DEP;
            m_DefaultCompNo = LoginUserHelper.COMPNO;
            m_DefaultDep = CompHelper.Information.CompanyInfo.DEP;
            // The UI collation is stored as a language code. Traditional Chinese gives ZH-TW and
            // English gives EN-US. Any other collation falls back to ZH-CN.
            switch (CollationHelper.UICollation)
            {
                case Priratec.Global.ECollation.TraditionalChinese:
                    ConfigHelper.AppSettings["Language"] = "ZH-TW";
                    break;
                case Priratec.Global.ECollation.English:
                    ConfigHelper.AppSettings["Language"] = "EN-US";
                    break;
                default:
                    ConfigHelper.AppSettings["Language"] = "ZH-CN";
                    break;
            }
            ConfigHelper.SaveSettings();
            // The real company number is remembered here so the finally block can put it back
            // after the logout call.
            string strCompNo = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;

            try
            {
                // For the logout request, a one-row table with COMPNO set to "SkipLoginCheck" is
                // imported as the current company first. Then User.rem is called with a LOGOUT
                // key. Any exception is swallowed so that closing always goes on.
                Dictionary<string, object> ht = new Dictionary<string, object>();
                ht["LOGOUT"] = null;
                DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("COMPNO");
                DataRow dr = dt.NewRow();
                dr["COMPNO"] = "SkipLoginCheck";
                dt.Rows.Add(dr);
                Global.CompHelper.Information.Import(dr, null);
                CBooleanDataManager.GetBoolean("User.rem", ht);
            }
            catch
            {
            }
            finally
            {
                // This always runs, even when the logout call fails. It imports the saved company
                // number again, so the company information ends up as it was before logout.
                DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("COMPNO");
                DataRow dr = dt.NewRow();
                dr["COMPNO"] = strCompNo;
                dt.Rows.Add(dr);
                Global.CompHelper.Information.Import(dr, null);
            }

        }

        

        /// <summary>
        /// The exit prompt appears only while a login ID is set. With no login, the form closes
        /// without calling PrepareQuit. Answering No cancels the close and leaves everything
        /// running.
        /// </summary>
        private void CMMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!string.IsNullOrEmpty(LoginUserHelper.LOGINID))
            {
                //結束程式
                if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.EXITALERT"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo)
                == DialogResult.Yes)
                {
                    PrepareQuit();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Polls the current module on every tick. A module asks the main window to act by setting
        /// OutputPGM and OutputParameters, or Help_PGM. When the main panel is current, its control
        /// is not a CUserControl, so nothing happens.
        /// </summary>
        private void tmQuickLoopProcess_Tick(object sender, EventArgs e)
        {
            if (this._currentFormInfo != null)
            {
                Priratec.Windows.Forms.CUserControl ucControl = this._currentFormInfo.Control as Priratec.Windows.Forms.CUserControl;                

                // _createProcess stops re-entry. ShowDialog runs a modal message loop in which
                // this timer keeps firing, and without the flag a second tick could act on the
                // same request while the dialog is open.
                if (ucControl != null && !this._createProcess)
                {
                    try
                    {
                        this._createProcess = true;
                        // A request needs both OutputPGM and OutputParameters to be non-empty.
                        // Otherwise only Help_PGM is checked.
                        if (!string.IsNullOrEmpty(ucControl.OutputPGM) && !string.IsNullOrEmpty(ucControl.OutputParameters))
                        {
                            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            string aoutputpgm = ucControl.OutputPGM;
                            string aoutputparameter = ucControl.OutputParameters;
                            // The literal "blank" stands for an empty parameter. A value holding
                            // the ISCHGBASE64 marker has the marker removed and the rest read as
                            // Base64 UTF-8. For example, "ISCHGBASE64QTpC" becomes "A:B".
                            if (aoutputparameter == "blank") aoutputparameter = "";
                            if (aoutputparameter.Contains("ISCHGBASE64"))
                            {  //需要解密data
                                aoutputparameter = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(aoutputparameter.Replace("ISCHGBASE64", "")));
                            }
                            // For ##PRINT## the parameter is split on ':'. args[0] is the print
                            // program and args[1] is passed on as the extra parameter. Because
                            // args[1] is read directly, the parameter must contain at least one
                            // ':'.
                            if (aoutputpgm == "##PRINT##")
                            {
                                ucControl.OutputPGM = ucControl.OutputParameters = string.Empty;
                                string[] args = aoutputparameter.Split(':');
                                string otherparam = args[1];
                                string pgm = "";

                                // A three-part args[0] is rewritten instead of printed. For
                                // example, "X^BAR^Y:Z" sets OutputPGM to a label program chosen by
                                // license and role, sets OutputParameters to "Y:Z", and returns.
                                // The next tick then handles that as a regular module request.
                                if (args[0].Split('^').Length == 3)
                                {
                                  // BAR and BARBOX each have four program names. One set applies
                                  // when _lstLicenseBuy holds Chk53 and the other when it does
                                  // not, and within each set _roleId "4" picks its own name. Any
                                  // other middle part leaves pgm empty, so the next tick sees no
                                  // request.
                                  if (args[0].Split('^')[1] == "BAR")
                                  {
                                    if (_lstLicenseBuy.Contains("Chk53"))
                                    {
                                        if (this._roleId == "4")
                                         pgm = "BILLBAR_PRIN__R2";
                                        else
                                         pgm = "BILLBAR_PRINT_R2";
                                    }
                                    else
                                    {
                                        if (this._roleId == "4")
                                            pgm = "SUPP_PRINT_P";
                                        else
                                            pgm = "BILLBAR_PRINT";
                                    }
                                  }
                                  else if (args[0].Split('^')[1] == "BARBOX")
                                  {
                                    if (_lstLicenseBuy.Contains("Chk53"))
                                    {
                                        if (this._roleId == "4")
                                         pgm = "BILLBAR_PRINT_BO__R2";
                                        else
                                         pgm = "BILLBAR_PRINT_BOX_R2";
                                    }
                                    else
                                    {
                                        if (this._roleId == "4")
                                            pgm = "BILLBAR_PRINT_BOX_P";
                                        else
                                            pgm = "BILLBAR_PRINT_BOX";
                                    }
                                  }
                                  ucControl.OutputPGM = pgm;
                                  ucControl.OutputParameters = args[0].Split('^')[2] + ":" + otherparam;

                                  // Returning still runs the outer finally, so _createProcess is
                                  // reset and the FORM_CLOSE and FORM_RESET checks still apply.
                                  return;
                                }
                                // The print dialog reads the program from the control. PGM is set
                                // to args[0] only for the dialog and always restored in finally,
                                // even if the dialog throws.
                                string oldPGM = ucControl.PGM;
                                try
                                {
                                    
                                    ucControl.PGM = args[0];
                                    CMPrintMng f = new CMPrintMng(ucControl, otherparam);
                                    f.ShowDialog(this);
                                }
                                finally
                                {
                                    ucControl.PGM = oldPGM;
                                }

                            }
                            else if (aoutputpgm.Contains("##PLM##"))
                            {
                                // The request is cleared before the modal dialog opens, so ticks
                                // that fire during the dialog do not open it a second time.
                                ucControl.OutputPGM = ucControl.OutputParameters = string.Empty;

                                CMPLMPrdtFileList f = new CMPLMPrdtFileList(aoutputparameter);
                                f.ShowDialog(this);
                            }
                            else if (aoutputpgm.Contains("##RELOAD_LOCALDATA##"))
                            {
                                // This branch reads the raw OutputParameters, not the decoded
                                // value. The value is a comma list. For example, "A, B,," reloads
                                // items "A" and "B" and skips the empty entries. A failing reload
                                // stops the rest of the list, and the error is swallowed.
                                string strItem = ucControl.OutputParameters;
                                ucControl.OutputPGM = ucControl.OutputParameters = string.Empty;

                                try
                                {
                                    string[] items = strItem.Split(',');


                                    foreach (string item in items)
                                    {
                                        if (!string.IsNullOrEmpty(item.Trim()))
                                            CLocalDataManager.ReloadLocalDataItem(item.Trim(), true);

                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                #region regular
                                // Any other OutputPGM is treated as a menu program. Every group
                                // collection in _menuItemsHt is searched and the first match wins.
                                // If no menu holds the program, no form is opened.
                                string outputpgm = ucControl.OutputPGM;
                                string outputparam = aoutputparameter;
                                CMenuStripItem selectedItem = null;
                                foreach (KeyValuePair<string, CMenuStripItemCollection> info in this._menuItemsHt)
                                {
                                    if (info.Value.Contains(outputpgm))
                                    {
                                        selectedItem = info.Value[outputpgm];
                                        break;
                                    }
                                }
                                if (selectedItem != null)
                                {
                                    // In parent mode, the host window is told which program and
                                    // menu text are being opened before the form is created.
                                    if (m_SetParentMode)
                                    {
                                        SendMessageToPriratecApp(selectedItem.PGM, selectedItem.Text);
                                    }
                                    this.CreateFormInfo(selectedItem, outputparam);
                                }

                                // The request is cleared and the cursor restored only when the
                                // first ':' segment has no '^'. For "Y:Z" it is cleared. For
                                // "A^B:Z" OutputPGM and OutputParameters stay set.
                                string[] arg = outputparam.Split(':');
                                if (arg[0].Split('^').Length == 1)
                                {
                                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    ucControl.OutputPGM = ucControl.OutputParameters = string.Empty;
                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // With no output request pending, a non-empty Help_PGM is cleared
                            // before the help page opens, so each help request is handled once.
                            string helpPgm = ucControl.Help_PGM;
                            if (!string.IsNullOrEmpty(helpPgm))
                            {
                                ucControl.Help_PGM = "";
                                openHelpDoc(helpPgm);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the request is cleared so the next tick does not retry it,
                        // and the exception is thrown again.
                        ucControl.OutputPGM = ucControl.OutputParameters = string.Empty;
                        throw ex;
                    }
                    finally
                    {
                        // These checks run after every handled tick, including early returns and
                        // exceptions. FORM_CLOSE closes the current form. FORM_RESET closes it and
                        // opens it again from the menu entry that matches the control's PGM,
                        // passing PGM as the parameter.
                        if (ucControl.OutputPGM == "FORM_CLOSE")
                        {
                            this.tlClose_Click(sender, e);
                        }
                        else if (ucControl.OutputPGM == "FORM_RESET")
                        {
                            string pgm = ucControl.PGM;
                            CMenuStripItem selectedItem = null;
                            foreach (KeyValuePair<string, CMenuStripItemCollection> info in this._menuItemsHt)
                            {
                                if (info.Value.Contains(pgm))
                                {
                                    selectedItem = info.Value[pgm];
                                    break;
                                }
                            }
                            if (selectedItem != null)
                            {
                                this.tlClose_Click(sender, e);
                                this.CreateFormInfo(selectedItem, pgm);
                            }
                        }
                        // Clearing the guard last lets the next tick handle new requests,
                        // including one a module set while the dialog or form was being created.
                        this._createProcess = false;
                    }
                }
            }
        }

        /// <summary>
        /// Tells the host window which module is opening, through WM_COPYDATA. When the stored
        /// handle is zero, the message is only traced.
        /// </summary>
        private void SendMessageToPriratecApp(string pgm, string menuName)
        {
            if (m_PriratecHanle != 0)
            {
                // The payload is "ONLINEMSG;pgm;menuName" in the system default ANSI encoding,
                // with no terminating null. For pgm "ABC" and menu "Orders" it is 20 bytes.
                string strData = string.Format("ONLINEMSG;{0};{1}", pgm, menuName);
                Trace.WriteLine("Onlne.CMMain.SendMessageToPriratecApp.Message=" + strData);
                byte[] sarr = Encoding.Default.GetBytes(strData);
                int len = sarr.Length;
                COPYDATASTRUCT2 cds;
                // dwData carries the identifier 3100 so the receiver can tell this message from
                // other WM_COPYDATA traffic.
                cds.dwData = (IntPtr)3100;//自定义消息
                cds.cData = len;
                // The bytes are copied into unmanaged memory because WM_COPYDATA needs a raw
                // pointer. SendMessage returns only after the receiver has handled the message, so
                // freeing the buffer in finally afterwards is in order.
                cds.lpData = Marshal.AllocHGlobal(len);
                Marshal.Copy(sarr, 0, cds.lpData, len);
                try
                {
                    SendMessage((IntPtr)m_PriratecHanle, Priratec.Win32.User32.WM_COPYDATA, 0, ref cds);
                }
                finally
                {
                    Marshal.FreeHGlobal(cds.lpData);
                }
            }
            else
            {
                Trace.WriteLine("Onlne.CMMain.[SUN] Process not found.");
            }
        }

        /// <summary>
        /// 開啟操作说明文書
        /// </summary>        
        private void openHelpDoc(string _helpPgm)
        {
            // Builds the help URL from the SystemAddress setting. The lanid value follows the UI
            // collation: zh-tw, en-us, or zh-cn for anything else.
            string server = Priratec.Common.CommonVar.XmlConfig.AppSettings["SystemAddress"] + "login.aspx?type=AUTO&lanid=";
            Global.ECollation lang = CollationHelper.UICollation;
            switch (lang)
            {
                case Global.ECollation.TraditionalChinese:
                    server += "zh-tw";
                    break;
                case Global.ECollation.English:
                    server += "en-us";
                    break;
                default:
                    server += "zh-cn";
                    break;
            }           

            // The login payload is pipe-separated: login ID, ASK_FOR_HELP, 0, Group, the current
            // local time, the help program and the department. It is encoded with
            // Security.EncodingCompData and the key "ONLINE" before being added as winKey.
            string data = LoginUserHelper.LOGINID + "|ASK_FOR_HELP|0|Group|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + _helpPgm +"|" + CompHelper.Information.CompanyInfo.DEP;
            server = server + "&winKey=" + Priratec.Common.Utility.Security.EncodingCompData(data, "ONLINE");
            // The URL is opened in the browser executable named in the code, with window and
            // session options appended after it.
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "IEXPLORE.EXE";
                p.StartInfo.Arguments = server + " -noframemerging  -sessionmerging";
                p.Start();
            }

        }

        /// <summary>
        /// Runs on the slower timer and reloads local cache files quietly each time it fires.
        /// </summary>
        private void tmSlowLoopProcess_Tick(object sender, EventArgs e)
        {
            CLocalDataManager.LoadLocalFileQuiet();
        }

        /// <summary>
        /// 取得登入者屬性說明文字
        /// </summary>
        /// <returns>群組類别說明文字</returns>
        private string GetUserType()
        {
            string type = string.Empty;

            // Maps _roleId to a resource text. Roles "2" and "5" share a text. Role "6" uses
            // either that text or the role "4" text, depending on m_isCustHd. Unknown roles get
            // the same text as role "0".
            switch (_roleId)
            {
                case "0":
                    type = Priratec.Global.ResourceHelper.ResourceManager["SYS.ROLEID.GROUP"];
                    break;
                case "1":
                    type = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.SALM"];
                    break;
                case "3":
                    type = Priratec.Global.ResourceHelper.ResourceManager["SYS.RIGHTMNG.YG"];
                    break;
                case "4":
                    type = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME1"];
                    break;
                case "2":
                case "5":
                    type = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME"];
                    break;
                case "6":
                    if (m_isCustHd)
                        type = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME"];
                    else
                        type = Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME1"];
                    break;
                default:
                    type = Priratec.Global.ResourceHelper.ResourceManager["SYS.ROLEID.GROUP"];
                    break;
            }
            // As a side effect this loads the company name into m_compName. SetShowInfo reads that
            // field, so this method must run first for the name to appear.
            Dictionary<string, object> htComp = new Dictionary<string, object>();
            htComp["GET_COMP_NAME"] = LoginUserHelper.COMPNO;
            m_compName = CStringDataManager.GetString("SComp.rem", htComp);
            return type;
        }

        private void SetSelectForm()
        {

            // Registers the main control panel as the first selectable entry and as the current
            // form, under the key ControlPanel. A matching tab page is added with the same name.
            this._currentFormInfo = new FormInfo();
            this._currentFormInfo.Key = "ControlPanel";
            this._currentFormInfo.Control = this.panControlPanel;
            this._currentFormInfo.Title = Priratec.Global.ResourceHelper.ResourceManager["SYS.MAIN.MAIN"];
            this.tlSelectForm.Items.Add(this._currentFormInfo);
            // DisplayMember makes the combo box show each FormInfo's Title property.
            this.tlSelectForm.ComboBox.DisplayMember = "Title";

            TabPage page = new TabPage();
            page.UseVisualStyleBackColor = true;
            page.Text = Priratec.Global.ResourceHelper.ResourceManager["SYS.MAIN.MAIN"];
            page.Name = "ControlPanel";
            this.tabPage.TabPages.Add(page);

            this.tlSelectForm.SelectedIndex = 0;

        }

        /// <summary>
        /// 設定顯示資訊
        /// </summary>
        /// <param name="pgm">功能名稱</param>
        private void SetShowInfo(string pgm)
        {
            // The user's display name is looked up on the server only when the user ID has
            // changed, and the result is cached in _usrNm for later calls.
            if (_usrId != LoginUserHelper.USERID)
            {
                _usrId = LoginUserHelper.USERID;
                Dictionary<string, object> htPar = new Dictionary<string, object>();
                htPar["GETPSWD_NAME"] = "T";
                htPar["COMP_NO"] = LoginUserHelper.COMPNO;
                htPar["USR"] = this._usrId;
                _usrNm = CStringDataManager.GetString("CaseCommonTW.rem", htPar);
            }
            // If the lookup returns nothing, the login user name is used instead.
            if (string.IsNullOrEmpty(_usrNm))
            {
                _usrNm = LoginUserHelper.USERNAME; ;
            }
            // Produces text such as "Company | U01/Name | type": company name, user ID and display
            // name, then the login type name.
            string txt = this.m_compName + " | " + LoginUserHelper.USERID + "/" + _usrNm + " | " + m_LoginTypeName;
            if (string.IsNullOrEmpty(pgm))
            {
                lblLogInfo.Text = txt;
            }
            else
            {
                lblLogInfo.Text = txt;
            }
        }

        private void SetupMenuStrip()
        {
        }


        /// <summary>
        /// 取得功能列表
        /// </summary>
        private void GetMenuItems()
        {
            #region 建立 MenuItem
            // _groupMenuItem is created again first, so the group entries below are attached to a
            // fresh item.
            this.CreateGroupMenuItem();
            #endregion

            string lang = "0";

            string path = "MENU";
            Dictionary<string, object> ht = new Dictionary<string, object>();
            ht["GET_CUR_MODE"] = "T";
            ht["ITEM"] = "INDUSTRY_MODE";
            // The industry mode chooses the menu file folder. An empty mode or NORMAL gives
            // "MENU/Group_", and any other mode adds its own folder. For example, mode RETAIL with
            // English gives "MENU/RETAIL/Group_2.xml".
            string mode = CStringDataManager.GetString("SComp.rem", ht);
            if (string.IsNullOrEmpty(mode) || mode == "NORMAL")
                path += "/Group_";
            else
                path += "/" + mode + "/Group_";

            // lang and the file suffix share one digit: 1 for Traditional Chinese, 2 for English
            // and 0 for anything else. lang keeps its default of "0" for the last case.
            switch (CollationHelper.UICollation)
            {
                case Global.ECollation.TraditionalChinese:
                    lang = "1";
                    path += "1";
                    break;
                case Global.ECollation.English:
                    lang = "2";
                    path += "2";
                    break;
                default:
                    path += "0";
                    break;
            }

            path += ".xml";

            //載入Xml檔案
            XmlDocument xmlDoc = null;
            Dictionary<string, object> htPar = new Dictionary<string, object>();
            htPar["LANG"] = lang;
            // Menu XML from the server is used first. Only when it is empty is the file at
            // SystemAddress plus path loaded.
            string xmlstring = CStringDataManager.GetString("Menu.rem", htPar);
            if (!string.IsNullOrEmpty(xmlstring))
            {
                xmlDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities named in the
                // server text.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlstring);
            }
            else
            {
                xmlDoc = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + path);
            }
            XmlElement xeRoot = xmlDoc.DocumentElement;

            #region 建立 MenuItem
            // Each child of the root is one group. PGM is optional and defaults to an empty key,
            // but TITLE must be present. The group's PGM is stored in Tag, where
            // GroupMenuItem_Click reads it.
            if (xeRoot.ChildNodes.Count > 0)
            {
                //迴圈分類子節點
                for (int i = 0; i < xeRoot.ChildNodes.Count; i++)
                {
                    XmlNode xnGroup = xeRoot.ChildNodes[i];
                    string pPgm = "";
                    if (xnGroup.Attributes["PGM"] != null)
                        pPgm = xnGroup.Attributes["PGM"].Value;
                    //新增ToolStripMenuItem
                    ToolStripMenuItem item = new ToolStripMenuItem();
                    item.Text = xnGroup.Attributes["TITLE"].Value;
                    item.Tag = pPgm;
                    item.BackColor = Color.FromArgb(250, 252, 226);
                    item.Image = Priratec.Windows.Forms.Properties.Resources.Groupico;
                    item.ImageScaling = ToolStripItemImageScaling.None;

                    item.Click += GroupMenuItem_Click;
                    _groupMenuItem.DropDownItems.Add(item);


                    // Collects the group's menu items. When the menu came from files rather than
                    // the server, the items from the include file for the language are added too,
                    // and that file is loaded again for every group.
                    CMenuStripItemCollection collection = new CMenuStripItemCollection();
                    LoopGetMenuItems(collection, xnGroup);
                    if (string.IsNullOrEmpty(xmlstring))
                    {
                        XmlDocument includeXmlDoc = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + "Include_" + lang + ".xml");
                        LoopGetMenuItems(collection, includeXmlDoc.DocumentElement);
                    }

                    // Groups are keyed by PGM, so a later group with the same PGM, or a second one
                    // without PGM, replaces the earlier collection.
                    this._menuItemsHt[pPgm] = collection;
                }


            }
            #endregion
        }

        void GroupMenuItem_Click(object sender, EventArgs e)
        {
            // The Tag holds the group PGM set in GetMenuItems. curCategroy changes only when a
            // different group is picked, and it is saved as DefaultGroup on exit.
            string new_Categroy = (string)(sender as ToolStripMenuItem).Tag;
            if (new_Categroy != this.curCategroy)
            {
                this.curCategroy = new_Categroy;
                SetupMenuStrip();
            }
        }



        /// <summary>
        /// 建立群組選單項目
        /// </summary>
        private void CreateGroupMenuItem()
        {
            // Builds an image-only group item at a fixed 78 by 24 size with no scaling. The image
            // follows the UI collation, with the Group_cn image for any collation other than
            // Traditional Chinese or English.
            this._groupMenuItem = new ToolStripMenuItem();
            this._groupMenuItem.AutoSize = false;
            this._groupMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._groupMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this._groupMenuItem.Size = new System.Drawing.Size(78, 24);

            switch (CollationHelper.UICollation)
            {
                case Global.ECollation.TraditionalChinese:
                    this._groupMenuItem.Image = Priratec.Windows.Forms.Properties.Resources.Group_tw;

                    break;
                case Global.ECollation.English:
                    this._groupMenuItem.Image = Priratec.Windows.Forms.Properties.Resources.Group_en;

                    break;
                default:
                    this._groupMenuItem.Image = Priratec.Windows.Forms.Properties.Resources.Group_cn;
                    break;

            }

        }
    }
}
