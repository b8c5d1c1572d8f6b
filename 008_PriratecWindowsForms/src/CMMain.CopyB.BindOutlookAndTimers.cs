/*
 * Builds and runs the main window's navigation and request handling. BindOutlook reads the menu
 * XML held in _xmlDoc, filters its nodes by case id and lays out the side-bar bands and items. On
 * its first pass it also fills the _menuItemsHt cache of menu-strip collections, which BindMenu
 * and the quick timer look up later; GetMenuItems fills the same cache from server or file menu
 * data for the group drop-down. The quick timer polls the current screen's
 * OutputPGM/OutputParameters pair to print, list product files, reload local data, open other
 * screens or open help, and the slow timer reloads local files. PrepareQuit runs from the closing
 * prompt: it disposes the screens, saves the settings and logs out. The shared fields curCategroy
 * and curModule hold the selected band and item across all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System.Xml;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Definitions;
using System.Diagnostics;
using System.Reflection;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 系統主要的Form
    /// </summary>
    public partial class CMMain : Form
    {
        #region BindOutlook - 建立Outlook的選單
        private void BindOutlook()
        {
            // Resource manager for this form's own resources. Band icons are looked up as
            // "Menu<n>.Image", category items use "Arrow.Image" and the bottom band uses
            // "Menusw.Image".
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(CMMain));
            pnl_menu.Visible = false;
            menu_list.Visible = false;

            // After a language change both caches are emptied, so the menus are rebuilt from the
            // new XML instead of keeping collections keyed by titles in the old language.
            if (m_hasChangeLang)
            {
                _menuItemsHt.Clear();
                _dtMenu.Clear();
            }

            // Menu-strip collections are built only when the cache is empty. Later calls only lay
            // out the side bar again, and cached entries are never replaced here.
            bool _LoadMenu = (_menuItemsHt.Count > 0) ? false : true;

            string curPgm = string.Empty;
            XmlElement root = _xmlDoc.DocumentElement;
            if (root.ChildNodes.Count > 0)
            {
                // Old bands and items are removed first, and layout is suspended until all new
                // controls have been added.
                pnlAll.Controls.Clear();
                SuspendLayout();
                if (root.ChildNodes[0].Attributes["PGM"] != null)
                {
                    curPgm = root.ChildNodes[0].Attributes["PGM"].Value;
                }

                // With no saved category, the first module's PGM becomes the current category, or
                // an empty string if that module has no PGM.
                if (string.IsNullOrEmpty(curCategroy))
                {
                    curCategroy = curPgm;
                }

                OutlookList = new List<OutlookBand>();
                // lastTop is the running vertical position in pnlAll. Each band adds 36 pixels,
                // and each item adds 23 when its band is current or 0 when it is not.
                var lastTop = 0;
                var hasSetCurrent = false;

                // Level 1
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode nodeModule = root.ChildNodes[i];

                    string caseid = string.Empty;
                    if (nodeModule.Attributes["CASEID"] != null)
                    {
                        // A module with no CASEID is shown for every case, and one with a CASEID
                        // is shown only when it equals _caseId. Categories below use the same
                        // rule.
                        caseid = nodeModule.Attributes["CASEID"].Value.Trim();
                    }

                    // 只有CASEID相同才顯示
                    if (string.IsNullOrEmpty(caseid) || caseid == _caseId)
                    {
                        string _PGM = "";

                        // 功能
                        if (nodeModule.Attributes["PGM"] != null)
                        {
                            _PGM = nodeModule.Attributes["PGM"].Value;
                        }

                        // Only non-POS products get the side bar. In POS mode no bands are
                        // created, and the else branch just records the POS program.
                        if (string.Compare(m_PrdType, "POS", true) != 0)
                        {
                            // The default icon number is the module's position counting from 1, so
                            // the third module uses "Menu3.Image".
                            string _Icon = (i + 1).ToString();
                            if (nodeModule.Attributes["ICON"] != null && nodeModule.Attributes["ICON"].Value.Trim() != "")
                            {
                                _Icon = nodeModule.Attributes["ICON"].Value.Trim();
                                // Takes the two characters after the first underscore, so ICON
                                // "Menu_05" gives "05", which parses to 5 and is looked up as
                                // "Menu5.Image". With no underscore, IndexOf returns -1 and the
                                // first two characters are taken. Fewer than two characters there
                                // makes Substring throw. If parsing fails, the two characters are
                                // used as they are.
                                _Icon = _Icon.Substring(_Icon.IndexOf("_") + 1, 2);
                                int int_Icon = 1;
                                if (int.TryParse(_Icon, out int_Icon))
                                {
                                    _Icon = int_Icon.ToString();
                                }
                            }

                            // Every module node must have a TITLE attribute; a missing one throws
                            // here.
                            OutlookBand band = new OutlookBand(
                                nodeModule.Attributes["TITLE"].Value,
                               _PGM,
                               (Image)rm.GetObject("Menu" + _Icon + ".Image"));

                            band.Top = lastTop;
                            lastTop = band.Top + 36;
                            band.Width = ScareDpiHelp.ChangToScaleByRato(band.Width, 0.3f);

                            // Both the band and its title label are wired, because in Windows
                            // Forms a click on a child label does not raise the parent's Click.
                            band.Click += new EventHandler(band_Click);
                            band.lbltitle.Click += new EventHandler(bandTitle_Click);
                            pnlAll.Controls.Add(band);
                            // Only the band whose PGM equals curCategroy is marked current, and
                            // only its items get a height below.
                            if (band.PGM == curCategroy)
                            {
                                band.IsCurrent = true;
                            }
                            else
                            {
                                band.IsCurrent = false;
                            }

                            XmlNodeList nlCategroyItems = nodeModule.ChildNodes;
                            foreach (XmlNode nodeCategroy in nlCategroyItems)
                            {
                                string categroyCaseid = string.Empty;
                                if (nodeCategroy.Attributes["CASEID"] != null)
                                {
                                    categroyCaseid = nodeCategroy.Attributes["CASEID"].Value.Trim();
                                }

                                if (string.IsNullOrEmpty(categroyCaseid) || categroyCaseid == _caseId)
                                {
                                    // A category without a TITLE gets no side-bar item, but its
                                    // module can still be cached in the menu pass below.
                                    if (nodeCategroy.Attributes["TITLE"] != null)
                                    {
                                        OutlookItem item = new OutlookItem(
                                            nodeCategroy.Attributes["TITLE"].Value,
                                            (Image)rm.GetObject("Arrow.Image"));

                                        item.Top = lastTop;
                                        // Items of a collapsed band get zero height but still take
                                        // a place in pnlAll. Example: a current band A with two
                                        // items sits at 0, its items at 36 and 59, and the next
                                        // band at 82. If A were collapsed, its items would sit at
                                        // 36 with zero height and the next band also at 36.
                                        item.Height = band.IsCurrent ? 23 : 0; //20080414 解決功能選單子項目，全都出現的問題
                                        lastTop = item.Top + (band.IsCurrent ? 23 : 0);

                                        // With no saved module, the first item seen becomes
                                        // curModule, even when its band is not the current one.
                                        if (string.IsNullOrEmpty(curModule))
                                        {
                                            curModule = item.Text.Trim();
                                        }

                                        // An item is current only when its title matches curModule
                                        // and its band is current. hasSetCurrent records this so
                                        // that the fallback selection after the loop is skipped.
                                        if (item.Text.Trim() == curModule && band.IsCurrent)
                                        {
                                            item.IsCurrent = true;
                                            hasSetCurrent = true;
                                        }

                                        if (nodeCategroy.Attributes["PGM"] != null)
                                        {
                                            item.PGM = nodeCategroy.Attributes["PGM"].Value;
                                        }

                                        item.Refresh();
                                        item.Click += new EventHandler(OutlookItem_Click);
                                        item.lbltitle.Click += new EventHandler(OutlookItemTitle_Click);
                                        pnlAll.Controls.Add(item);
                                        band.Items.Add(item);
                                        if (item.IsCurrent)
                                        {
                                            // The current item is opened during the build by
                                            // calling the title click handler directly, just as a
                                            // user click would.
                                            OutlookItemTitle_Click(item.lbltitle, null);
                                        }
                                    }
                                }
                            }
                            OutlookList.Add(band);
                        }
                        else
                        {
                            // POS mode records the first child's PGM as m_PosPgm and its TITLE as
                            // curModule; that TITLE must exist. Each module that passes the filter
                            // overwrites these values, so the last module that has children wins.
                            if (nodeModule.ChildNodes.Count > 0 &&
                               nodeModule.ChildNodes[0].Attributes["PGM"] != null)
                            {
                                m_PosPgm = nodeModule.ChildNodes[0].Attributes["PGM"].Value;
                                curModule = nodeModule.ChildNodes[0].Attributes["TITLE"].Value;
                                curCategroy = _PGM;
                            }
                        }

                        // Runs for every module that passes the case filter, but only on the first
                        // build after the cache was empty. AddSpecialMenu is therefore called once
                        // per such module.
                        if (_LoadMenu)
                        {
                            AddSpecialMenu();
                            XmlNodeList nlModule = nodeModule.ChildNodes;
                            foreach (XmlNode nodeModuleItem in nlModule)
                            {
                                if (string.IsNullOrEmpty(curModule))
                                {
                                    // Fallback for curModule when the side bar set none, as in POS
                                    // mode before a module with children is seen. The module item
                                    // must have a TITLE here.
                                    curModule = nodeModuleItem.Attributes["TITLE"].Value;
                                }

                                CMenuStripItemCollection _itemCollection = new CMenuStripItemCollection();
                                // LoopGetMenuItems fills the new collection from this module
                                // item's subtree before any include items and the logout entry are
                                // added.
                                LoopGetMenuItems(_itemCollection, nodeModuleItem);

                                // 加入另外的Include_XX.xml中的項目
                                if (_xmlDoc1 != null)
                                {
                                    foreach (XmlNode _node in nodeModuleItem.ChildNodes)
                                    {
                                        // Only childless INCLUDE_CATEGORY placeholders are
                                        // expanded. Each one is matched by ID against the
                                        // top-level nodes of _xmlDoc1. On a match,
                                        // LoopGetAttMenuItems receives the whole _xmlDoc1 root
                                        // element (the matched node's parent) together with the
                                        // ID. Every placeholder and top-level node must carry an
                                        // ID attribute.
                                        if (_node.Name == "INCLUDE_CATEGORY" && !_node.HasChildNodes)
                                        {
                                            foreach (XmlNode _groupNode in _xmlDoc1.DocumentElement.ChildNodes)
                                            {
                                                if (_node.Attributes["ID"].Value == _groupNode.Attributes["ID"].Value)
                                                {
                                                    LoopGetAttMenuItems(_itemCollection, _groupNode.ParentNode, _node.Attributes["ID"].Value);
                                                }
                                            }
                                        }
                                    }
                                }

                                // 登出
                                CMenuStripItem itemLogout = new CMenuStripItem("##LOGOUT##");
                                // Every module collection ends with a logout entry whose PGM is
                                // the marker "##LOGOUT##" and whose text comes from resources.
                                itemLogout.PGM = "##LOGOUT##";
                                itemLogout.Text = ResourceHelper.ResourceManager["COMMON.HINT.ZHUXIAO"];
                                _itemCollection.Add(itemLogout);

                                // 插入選單快取，當模組存在時，將不對其內容作重覆更新
                                if (nodeModuleItem.Attributes["TITLE"] != null)
                                {
                                    // The cache is keyed by the module item's TITLE. When two
                                    // items share a title, only the first collection is kept and
                                    // later ones are dropped.
                                    if (!_menuItemsHt.ContainsKey(nodeModuleItem.Attributes["TITLE"].Value))
                                    {
                                        //非銷售時新增條碼序號登記需移除
                                        if (nodeModuleItem.Attributes["PGM"] != null && nodeModuleItem.Attributes["PGM"].Value.Contains("CODE_RN_"))//新增系統表參數，是否使用可行動設備發送貨管理
                                        {
                                            // For module items whose PGM contains "CODE_RN_", the
                                            // server is queried with a single flag. A null result
                                            // or one with no rows means the entry holding the
                                            // barcode addition screen is removed before the
                                            // collection is cached.
                                            DataSet _dsyz = CDataSetDataManager.GetDataSet("Query_Service.rem", new System.Collections.Generic.Dictionary<string, object> { { "PSWD_PROP_PRT_MODID_PDA_SER_BILMOD", "T" } });
                                            if (_dsyz == null || _dsyz.Tables.Count <= 0 || _dsyz.Tables[0].Rows.Count <= 0)
                                            {
                                                CMenuStripItem removeItem = null;
                                                // Walks the visible top-level entries down three
                                                // child levels. The first top-level entry that has a
                                                // descendant three levels down with PGM
                                                // "PRDT_BAR_ADDITION_NB" is chosen, and the chained
                                                // breaks end every loop at that first match, so at
                                                // most one entry is removed.
                                                foreach (CMenuStripItem cm in _itemCollection.Cast<CMenuStripItem>().Where(a => a.Visible))
                                                {
                                                    foreach (CMenuStripItem menu1 in cm.ChildItems.Cast<CMenuStripItem>())
                                                    {
                                                        foreach (CMenuStripItem menu2 in menu1.ChildItems.Cast<CMenuStripItem>())
                                                        {
                                                            foreach (CMenuStripItem menu3 in menu2.ChildItems.Cast<CMenuStripItem>())
                                                            {
                                                                if (menu3.PGM == "PRDT_BAR_ADDITION_NB")
                                                                {
                                                                    removeItem = cm;
                                                                    break;
                                                                }
                                                            }
                                                            if (removeItem != null)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        if (removeItem != null)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    if (removeItem != null)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (removeItem != null)
                                                {
                                                    _itemCollection.Remove(removeItem);
                                                }
                                            }
                                        }

                                        // The collection is cached only when the TITLE is new;
                                        // otherwise the newly built collection is discarded.
                                        _menuItemsHt.Add(nodeModuleItem.Attributes["TITLE"].Value, _itemCollection);
                                    }
                                }
                            }
                        }
                    }
                }

                if (svLogin)
                {
                    // When svLogin is set, one extra band is docked at the bottom of pnlAll
                    // instead of being placed by lastTop. Its band and label clicks both open the
                    // web container through openSvMenu.
                    OutlookBand bandSvContainer = new OutlookBand(
                                ResourceHelper.ResourceManager["SYS.MOBILE.SCAN_INMOBILE"],
                               "ONLINEVS_CLIENTMNG_WEB",
                               (Image)rm.GetObject("Menusw.Image"));
                    bandSvContainer.Dock = DockStyle.Bottom;
                    bandSvContainer.Width = ScareDpiHelp.ChangToScaleByRato(bandSvContainer.Width, 0.3f);
                    bandSvContainer.Click += new EventHandler(bandSv_Click);
                    bandSvContainer.lbltitle.Click += new EventHandler(bandTitleSv_Click);
                    pnlAll.Controls.Add(bandSvContainer);
                }

                // Ends the suspension without forcing an immediate layout pass.
                ResumeLayout(false);

                // The selection fixes below apply only outside POS mode.
                if (string.Compare(m_PrdType, "POS", true) != 0)
                {
                    // With exactly one band holding exactly one item, the side bar is hidden and
                    // that item is opened directly, and the method returns.
                    if (OutlookList.Count == 1 && OutlookList[0].Items.Count == 1)
                    {
                        pnlAll.Visible = false;
                        curModule = OutlookList[0].Items[0].Text;
                        curCategroy = OutlookList[0].PGM;
                        OutlookList[0].Items[0].IsCurrent = true;
                        OutlookList[0].Items[0].Refresh();
                        OutlookItemTitle_Click(OutlookList[0].Items[0].lbltitle, null);
                        return;
                    }
                    else
                    {
                        pnlAll.Visible = true;
                    }
                    // When no item matched the saved module inside the saved category, the first
                    // item of the band whose PGM equals curCategroy is opened. The loop does not
                    // stop at a match, so with duplicate PGMs every matching band's first item is
                    // opened.
                    if (!hasSetCurrent && !string.IsNullOrEmpty(curCategroy))
                    {
                        bool success = false;
                        foreach (var _band in OutlookList)
                        {
                            if (_band.PGM == curCategroy && _band.Items.Count > 0)
                            {
                                success = true;
                                curModule = _band.Items[0].Text;
                                _band.Items[0].IsCurrent = true;
                                _band.Items[0].Refresh();
                                OutlookItemTitle_Click(_band.Items[0].lbltitle, null);
                            }
                        }

                        // If no band matches, the first band's first item is used, provided that
                        // band exists and has at least one item.
                        if (!success && OutlookList.Count > 0 && OutlookList[0].Items.Count > 0)
                        {
                            curCategroy = OutlookList[0].PGM;
                            curModule = OutlookList[0].Items[0].Text;
                            OutlookList[0].Items[0].IsCurrent = true;
                            OutlookList[0].Items[0].Refresh();
                            OutlookItemTitle_Click(OutlookList[0].Items[0].lbltitle, null);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 開啟容器
        /// 容器內連結當前登入的公司別工商服務的Web
        /// </summary>
        private void bandSv_Click(object sender, EventArgs e)
        {
            // Band and title clicks both go to openSvMenu, so either part of the band opens the
            // same screen.
            openSvMenu();
        }

        private void bandTitleSv_Click(object sender, EventArgs e)
        {
            openSvMenu();
        }

        /// <summary>
        /// 開啟容器
        /// 容器內連結當前登入的公司別工商服務的Web
        /// </summary>
        private void openSvMenu()
        {
            // The menu item is built on demand instead of being taken from the cache. It names the
            // "UserControls" assembly and the WebContainer class, uses one key for name, PGM and
            // Tag, and is opened with empty parameters.
            CMenuStripItem menuItem = new CMenuStripItem("ONLINEVS_CLIENTMNG_WEB");
            menuItem.AssemblyName = "UserControls";
            menuItem.ClassName = "Priratec.Windows.Forms.WebContainer";
            menuItem.PGM = "ONLINEVS_CLIENTMNG_WEB";
            menuItem.Tag = "ONLINEVS_CLIENTMNG_WEB";
            menuItem.Text = ResourceHelper.ResourceManager["SYS.MOBILE.SCAN_INMOBILE"];
            CreateFormInfo(menuItem, "");
        }

        #region OutlookRefresh - 刷新Outlook
        /// <summary>
        /// Lays out the side bar again after curCategroy or curModule changes, using the same 36
        /// and 23 pixel steps as BindOutlook. Only the current band's items are repositioned and
        /// given height; items of other bands keep their Top and get zero height.
        /// </summary>
        private void OutlookRefresh()
        {
            int top = 0;

            // Uses OutlookList as BindOutlook left it. In POS mode that list is empty, so nothing
            // changes.
            foreach (OutlookBand band in OutlookList)
            {
                band.Top = top;
                top += 36;

                if (band.PGM == curCategroy)
                {
                    band.IsCurrent = true; //20080414 解決功能選單子項目，全都出現的問題

                    foreach (OutlookItem item in band.Items)
                    {
                        item.Top = top;
                        top += 23;

                        if (item.Text.Trim() == curModule)
                        {
                            item.IsCurrent = true;
                        }
                        else
                        {
                            item.IsCurrent = false;
                        }
                        item.Height = 23;
                    }
                }
                else
                {
                    band.IsCurrent = false;
                    foreach (OutlookItem item in band.Items)
                    {
                        item.IsCurrent = false;
                        item.Height = 0; //20080414 解決功能選單子項目，全都出現的問題
                    }
                }
                band.Refresh();
            }
        }
        #endregion

        #region BindMenu - 建立選單
        /// <summary>
        /// Replaces the menu strip with the cached collection for curModule, which is a module
        /// title key. If there is no entry, the strip stays as it is.
        /// </summary>
        private void BindMenu()
        {
            if (!string.IsNullOrEmpty(curModule) && _menuItemsHt.ContainsKey(curModule))
            {
                menuStripManager1.MenuStripItems = _menuItemsHt[curModule];
                menuStripManager1.BuildMenuStrip(mnuMain);
            }
        }
        #endregion

        # region 離開選單系統前的程序
        /// <summary>
        /// Order matters. Screens are closed and disposed first, then the timers are stopped so no
        /// tick touches disposed controls, then settings are saved, and the logout call comes last.
        /// </summary>
        private void PrepareQuit()
        {
            if (_userControlHt != null)
            {
                foreach (KeyValuePair<string, FormInfo> kv in _userControlHt)
                {
                    CUserControl userControl = kv.Value.Control as CUserControl;
                    if (userControl != null && !userControl.IsDisposed)
                    {
                        // CloseOnBrower runs before Dispose for every screen that is still alive,
                        // so the screen can finish its own closing work.
                        userControl.CloseOnBrower();
                        userControl.Dispose();
                    }
                }
            }

            if (_ecContainer != null)
            {
                _ecContainer.Stop();
                _ecContainer.Dispose();
                _ecContainer = null;
            }

            // The POS panel or the main panel is cleared, matching the panel the screens were
            // hosted in.
            if (m_PrdType == "POS")
            {
                pnlPos.Controls.Clear();
            }
            else
            {
                panMain.Controls.Clear();
            }

            // 災前沒有作dispose的部份，由GC來作處理
            tmQuickLoopProcess.Enabled = false;
            tmSlowLoopProcess.Enabled = false;

            // The current category, module, company and department are saved, so the next start
            // can restore the same selection and company.
            ConfigHelper.AppSettings["DefaultGroup"] = curCategroy;
            ConfigHelper.AppSettings["DefaultModule"] = curModule;
            ConfigHelper.AppSettings["DefaultComp"] = LoginUserHelper.COMPNO;
            ConfigHelper.AppSettings["DefaultDep"] = CompHelper.Information.CompanyInfo.DEP;

            m_DefaultCompNo = LoginUserHelper.COMPNO;
            m_DefaultDep = CompHelper.Information.CompanyInfo.DEP;

            // TW maps to ZH-TW and USA to EN-US. GB, HK and any other collation are saved as
            // ZH-CN.
            switch (CollationHelper.UICollation)
            {
                case ECollation.TW:
                    ConfigHelper.AppSettings["Language"] = "ZH-TW"; break;
                case ECollation.USA:
                    ConfigHelper.AppSettings["Language"] = "EN-US"; break;
                case ECollation.GB:
                case ECollation.HK:
                default:
                    ConfigHelper.AppSettings["Language"] = "ZH-CN"; break;
            }

            ConfigHelper.SaveSettings();

            // The real company number is kept here because the logout call below temporarily
            // replaces it.
            string compNo = CompHelper.Information.CompanyInfo.COMPNO;
            try
            {
                Dictionary<string, object> _para = new Dictionary<string, object>();
                _para.Add("LOGOUT", null);

                DataTable dtCompNo = new DataTable();
                dtCompNo.Columns.Add("COMPNO");
                DataRow drCompNo = dtCompNo.NewRow();
                // During the logout call the company number is replaced with the marker
                // "SkipLoginCheck". The finally block restores the saved number whether or not the
                // call succeeds, and any exception from the logout is swallowed so that closing
                // goes on.
                drCompNo["COMPNO"] = "SkipLoginCheck";
                dtCompNo.Rows.Add(drCompNo);
                CompHelper.Information.Import(drCompNo, null);
                CBooleanDataManager.GetBoolean("User.rem", _para);
            }
            catch
            {
            }
            finally
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("COMPNO");
                DataRow dr = dt.NewRow();
                dr["COMPNO"] = compNo;
                dt.Rows.Add(dr);
                CompHelper.Information.Import(dr, null);
            }
        }

        private void CMMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a logged-in user is asked. When LOGINID is empty, the form closes without
            // PrepareQuit, so nothing is saved and no logout is sent.
            if (!string.IsNullOrEmpty(LoginUserHelper.LOGINID))
            {
                // Yes runs PrepareQuit and lets the form close; No cancels the close and leaves
                // everything running.
                if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.EXITALERT"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"],
                    MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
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
        #endregion

        #region 快速執行緒
        /// <summary>
        /// Polls the current screen on every tick. _createProcess stays true while a request is
        /// handled, so a tick that arrives during a modal ShowDialog (which keeps pumping messages,
        /// timer ticks included) skips the screen instead of handling the same request again. The
        /// finally block resets it.
        /// </summary>
        private void tmQuickLoopProcess_Tick(object sender, EventArgs e)
        {
            if (_currentFormInfo != null)
            {
                CUserControl userControl = _currentFormInfo.Control as CUserControl;

                if (userControl != null && !_createProcess)
                {
                    try
                    {
                        _createProcess = true;
                        // A request needs both OutputPGM and OutputParameters to be non-empty.
                        // Otherwise only a pending help request is checked.
                        if (!string.IsNullOrEmpty(userControl.OutputPGM) && !string.IsNullOrEmpty(userControl.OutputParameters))
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                            string pgm = userControl.OutputPGM;
                            string parameters = userControl.OutputParameters;

                            // "blank" stands for empty parameters, because an empty value would
                            // fail the check above.
                            if (parameters == "blank")
                            {
                                parameters = "";
                            }

                            // The marker is removed and the rest is decoded from Base64 as UTF-8
                            // text. For example, the marker followed by the Base64 form of "A:B"
                            // yields "A:B".
                            if (parameters.Contains("ISCHGBASE64"))
                            {
                                parameters = Encoding.UTF8.GetString(Convert.FromBase64String(parameters.Replace("ISCHGBASE64", "")));
                            }

                            // A print request's parameters have the form "<list>:<t>". A value
                            // without a colon makes the [1] index throw.
                            if (pgm == "##PRINT##") //列印本頁
                            {
                                // The request is cleared first so that it is handled only once.
                                userControl.OutputPGM = userControl.OutputParameters = string.Empty;

                                string pList = parameters.Split(':')[0];
                                string t = parameters.Split(':')[1];
                                // When the list has the form "<x>^BAR" or "<x>^BARBOX", the
                                // request is rewritten into a new output pair that a later tick
                                // handles like any other program request, and nothing is printed
                                // now. Example: "A^BAR:123" becomes OutputPGM "BILLBAR_PRINT" with
                                // parameters "TI:123". With any other second part OutputPGM stays
                                // empty, so later ticks ignore the pair.
                                if (pList.Split('^').Length == 2)
                                {
                                    //採購標籤
                                    if (pList.Split('^')[1] == "BAR")
                                    {
                                        userControl.OutputPGM = "BILLBAR_PRINT";
                                        userControl.OutputParameters = "TI:" + t;
                                    }
                                    //採購箱標籤
                                    else if (pList.Split('^')[1] == "BARBOX")
                                    {
                                        userControl.OutputPGM = "BILLBAR_PRINT_BOX";
                                    }

                                    userControl.OutputParameters = "TI:" + t;
                                    return;
                                }

                                // The screen's PGM is set to the print list for CMPrintMng and
                                // restored in finally, even when the dialog throws.
                                string oriPgm = userControl.PGM;
                                try
                                {
                                    userControl.PGM = pList;

                                    CMPrintMng print = new CMPrintMng(userControl, t);
                                    print.ShowDialog(this);
                                }
                                finally
                                {
                                    userControl.PGM = oriPgm;
                                }
                            }
                            else if (pgm.Contains("##PLM##"))
                            {
                                // The full decoded parameters go to the product file list dialog,
                                // and the request is cleared before the dialog opens.
                                userControl.OutputPGM = userControl.OutputParameters = string.Empty;

                                CMPLMPrdtFileList FLMng = new CMPLMPrdtFileList(parameters);
                                FLMng.ShowDialog(this);
                                return;
                            }
                            else if (pgm.Contains("##RELOAD_LOCALDATA##"))   //reload 請求 localdata 要求
                            {
                                // Reads the raw OutputParameters instead of the decoded
                                // parameters. The comma-separated names are trimmed, empty ones
                                // are skipped, and each name is reloaded. Any exception is
                                // swallowed, and names after a failing one are not reloaded.
                                string parms = userControl.OutputParameters;
                                userControl.OutputPGM = userControl.OutputParameters = string.Empty;
                                try
                                {
                                    string[] itemLst = parms.Split(',');
                                    foreach (string dataItem in itemLst)
                                    {
                                        if (!string.IsNullOrEmpty(dataItem.Trim()))
                                        {
                                            CLocalDataManager.ReloadLocalDataItem(dataItem.Trim(), true);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Any other value is a program name. It is searched in every
                                // cached collection, and the first collection that contains it
                                // supplies the item; if none does, no screen opens.
                                CMenuStripItem newMenuItem = null;

                                // 由於可能存在其它的本原件內容；所以需作內容查尋
                                foreach (KeyValuePair<string, CMenuStripItemCollection> kv in _menuItemsHt)
                                {
                                    if (kv.Value.Contains(pgm))
                                    {
                                        newMenuItem = kv.Value[pgm];
                                        break;
                                    }
                                }

                                if (newMenuItem != null)
                                {
                                    CreateFormInfo(newMenuItem, parameters);
                                }

                                // 20120117 修正列印留單問題
                                string[] par = parameters.Split(':');
                                // The output pair is cleared only when the first colon-separated
                                // part has no '^', as in "BILLPROCESS_MD_BARE". For a value like
                                // "X^Y:1" the pair stays set and a later tick handles it again.
                                if (par[0].Split('^').Length == 1) // 功能, ie. BILLPROCESS_MD_BARE
                                {
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                    userControl.OutputPGM = userControl.OutputParameters = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            // A help request is handled only when no output request is pending. It
                            // is cleared before the help window opens, so it opens once.
                            string help_pgm = userControl.Help_PGM;
                            if (!string.IsNullOrEmpty(help_pgm))
                            {
                                userControl.Help_PGM = "";
                                openHelpDoc(help_pgm);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The output pair is cleared so that a failing request is not retried on
                        // every tick, and the exception is then thrown again.
                        userControl.OutputPGM = userControl.OutputParameters = string.Empty;
                        throw ex;
                    }
                    finally
                    {
                        // Runs after every handled tick, including the early returns. FORM_CLOSE
                        // closes the current screen through the close button's handler.
                        if (userControl.OutputPGM == "FORM_CLOSE") //2009/03/24 修改當關閉時候，由fax相關指示執行關閉功能
                        {
                            tlClose_Click(sender, e);
                        }
                        else if (userControl.OutputPGM == "FORM_RESET")
                        {
                            // FORM_RESET reads the screen's PGM before closing it, then reopens
                            // that program from the cache, passing the PGM as parameters. If the
                            // PGM is not cached, the screen stays open.
                            string _pgm = userControl.PGM;
                            CMenuStripItem newMenuItem = null;
                            foreach (KeyValuePair<string, CMenuStripItemCollection> kv in _menuItemsHt)
                            {
                                if (kv.Value.Contains(_pgm))
                                {
                                    newMenuItem = kv.Value[_pgm];
                                    break;
                                }
                            }
                            if (newMenuItem != null)
                            {
                                tlClose_Click(sender, e);
                                CreateFormInfo(newMenuItem, _pgm);
                            }
                        }
                        _createProcess = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 開啟線上說明文件視窗
        /// </summary>
        /// <param name="_helpPgm"></param>
        private void openHelpDoc(string _helpPgm)
        {
            // The help URL is built from the SystemAddress setting plus the login page and a
            // language id. HK and other collations fall through to the default "zh-cn".
            string wwwAddress = CommonVar.XmlConfig.AppSettings["SystemAddress"] + "login.aspx?type=AUTO&lanid=";
            switch (CollationHelper.UICollation)
            {
                case ECollation.TW:  wwwAddress += "zh-tw"; break;
                case ECollation.USA: wwwAddress += "en-us"; break;
                case ECollation.GB:
                default:             wwwAddress += "zh-cn"; break;
            }

            // winKey is pipe-separated: login id, the tag "ASK_FOR_HELP", "0", "Group", the local
            // time as yyyy-MM-dd HH:mm:ss, the help program and the department. It is passed
            // through Security.EncodingCompData with "ONLINE" before being appended.
            string winKey = LoginUserHelper.LOGINID + "|ASK_FOR_HELP|0|Group|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + _helpPgm + "|" + CompHelper.Information.CompanyInfo.DEP;

            wwwAddress += "&winKey=" + Security.EncodingCompData(winKey, "ONLINE");
            // Starts the IEXPLORE.EXE executable with the URL and the two switches. Process.Start
            // throws if the executable cannot be started.
            using (var process = new Process()
            {
                StartInfo = 
                {
                    FileName = "IEXPLORE.EXE",
                    Arguments = wwwAddress + " -noframemerging  -sessionmerging"
                }
            })
            {
                process.Start();
            }
        }

        #region 慢速執行緒
        private void tmSlowLoopProcess_Tick(object sender, EventArgs e)
        {
            // Each slow tick reloads the local data files without showing anything to the user.
            CLocalDataManager.LoadLocalFileQuiet();
        }
        #endregion

        #region SetSelectForm - 設定預選的Form
        private void SetSelectForm()
        {
            // The control panel becomes the first entry of the form selector and the current form,
            // so the quick timer starts from it.
            _currentFormInfo = new FormInfo();
            _currentFormInfo.Key = "ControlPanel";
            _currentFormInfo.Control = panControlPanel;
            _currentFormInfo.Title = ResourceHelper.ResourceManager["SYS.MAIN.MAIN"];
            tlSelectForm.Items.Add(_currentFormInfo);

            // The selector's combo box shows each FormInfo's Title property.
            tlSelectForm.ComboBox.DisplayMember = "Title";

            TabPage controlPanel = new TabPage();
            controlPanel.UseVisualStyleBackColor = true;
            controlPanel.Text = ResourceHelper.ResourceManager["SYS.MAIN.MAIN"];
            controlPanel.Name = "ControlPanel";
            // A matching tab page named "ControlPanel" keeps the tab strip in step with the
            // selector's first entry.
            tabPage.TabPages.Add(controlPanel);

            // The selection is made last, after both the selector entry and the tab page exist.
            tlSelectForm.SelectedIndex = 0;
        }
        #endregion

        #region SetShowInfo - 設定顯示資訊
        /// <summary>
        /// Builds the status lines from the company name, user, user type, the optional PGM and the
        /// process bitness. For example, with PGM "ABC" on a 64-bit process the text ends with
        /// "PGM=ABC    *64位程序*". m_compName is filled by GetUserType, so that has to have run for
        /// the company name to appear.
        /// </summary>
        private void SetShowInfo(string pgm)
        {
            // 登入資訊
            string _showInfo = m_compName + "    " +
                ResourceHelper.ResourceManager["COMMON.HINT.CURRENT"] + ":" + LoginUserHelper.USERID + "/" + LoginUserHelper.USERNAME +
                "    " + ResourceHelper.ResourceManager["SYS.MAIN.USER_TYPE"] + ":" + m_LoginTypeName;
            // 連線資訊
            lblUrlInfo.Text = ResourceHelper.ResourceManager["SYS.SETAD.URL"] + ":" + ConfigHelper.AppSettings["SystemAddress"];

            // 功能名稱
            if (!string.IsNullOrEmpty(pgm))
            {
                _showInfo = _showInfo + "    PGM=" + pgm;
            }

            // 判定 64 位程序
            _showInfo += string.Format("    *{0}位程序*", ApplicationHelper.Is64Bit ? "64" : "32");

            lblLogInfo.Text = _showInfo;
        }
        #endregion

        #region GetUserType - 取得使用者類型
        /// <summary>
        /// Maps _roleId to a resource label. As a side effect it loads m_compName from the server
        /// for the logged-in company.
        /// </summary>
        private string GetUserType()
        {
            string userTypeName = string.Empty;
            switch (_roleId)
            {
                case "0":
                    userTypeName = ResourceHelper.ResourceManager["SYS.ROLEID.GROUP"];
                    break;

                case "1":
                    userTypeName = ResourceHelper.ResourceManager["COMMON.HINT.SALM"];
                    break;

                case "3":
                    userTypeName = ResourceHelper.ResourceManager["SYS.RIGHTMNG.YG"];
                    break;

                case "4":
                    userTypeName = ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME1"];
                    break;

                // Roles "2" and "5" share one label, and unknown roles get the same label as role
                // "0".
                case "2":
                case "5":
                    userTypeName = ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME"];
                    break;

                // For role "6" the label depends on m_isCustHd.
                case "6":
                    if (m_isCustHd)
                    {
                        userTypeName = ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME"];
                    }
                    else
                    {
                        userTypeName = ResourceHelper.ResourceManager["COMMON.HINT.CUS_NAME1"];
                    }
                    break;

                default:
                    userTypeName = ResourceHelper.ResourceManager["SYS.ROLEID.GROUP"];
                    break;
            }
            Dictionary<string, object> _parametersComp = new Dictionary<string, object>();
            _parametersComp.Add("GET_COMP_NAME", LoginUserHelper.COMPNO);
            m_compName = CStringDataManager.GetString("SComp.rem", _parametersComp);
            return userTypeName;
        }
        #endregion

        #region SetupMenuStrip - 設定選單
        private void SetupMenuStrip()
        {

        }
        #endregion

        #region GetMenuItems - 取得選單內容

        /// <summary>
        /// Builds the group drop-down and caches one collection per top-level group, keyed by the
        /// group's PGM, whereas BindOutlook keys by module title.
        /// </summary>
        private void GetMenuItems()
        {
            CreateGroupMenuItem();

            // _language is "0" for GB, HK and other collations, "1" for TW and "2" for USA. The
            // same digit ends the file name.
            string _language = "0";
            string _basePath = "MENU";

            //預設新增工商標準模式
            Dictionary<string, object> _pars = new Dictionary<string, object>();
            _pars.Add("GET_CUR_MODE", "T");
            _pars.Add("ITEM", "INDUSTRY_MODE");
            string _util = CStringDataManager.GetString("SComp.rem", _pars);
            // Example: with no mode, or "NORMAL", and TW the path is "MENU/Group_1.xml"; with mode
            // "X" and USA it is "MENU/X/Group_2.xml".
            _basePath += string.IsNullOrEmpty(_util) || _util == "NORMAL" ? 
                "/Group_" : ("/" + _util + "/Group_");
            switch (CollationHelper.UICollation)
            {
                case ECollation.TW:  _language = "1"; _basePath += "1"; break;
                case ECollation.USA: _language = "2"; _basePath += "2"; break;
                case ECollation.GB:
                case ECollation.HK:
                default:
                    _basePath += "0"; break;
            }
            _basePath += ".xml";
            XmlDocument doc = null;
            Dictionary<string, object> _parameters = new Dictionary<string, object>();
            _parameters.Add("LANG", _language);
            // Menu text from the server is preferred. Only when it is empty is the XML file loaded
            // from SystemAddress plus the built path.
            string _menu = CStringDataManager.GetString("Menu.rem", _parameters);
            if (!string.IsNullOrEmpty(_menu))
            {
                doc = new XmlDocument();
                doc.LoadXml(_menu);
            }
            else
            {
                doc = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + _basePath);
            }
            string curPgm = string.Empty;
            XmlElement root = doc.DocumentElement;
            if (root.ChildNodes.Count > 0)
            {
                if (root.ChildNodes[0].Attributes["PGM"] != null)
                {
                    curPgm = root.ChildNodes[0].Attributes["PGM"].Value;
                }

                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode node = root.ChildNodes[i];

                    string _PGM = "";

                    if (node.Attributes["PGM"] != null)
                    {
                        _PGM = node.Attributes["PGM"].Value;
                    }

                    ToolStripMenuItem item = new ToolStripMenuItem();
                    // Every group node must carry a TITLE attribute; a missing one throws here.
                    item.Text = node.Attributes["TITLE"].Value;
                    item.Tag = _PGM;
                    item.BackColor = Color.FromArgb(250, 252, 226);
                    item.Image = Properties.Resources.Groupico;
                    item.ImageScaling = ToolStripItemImageScaling.None;
                    item.Click += new EventHandler(GroupMenuItem_Click);
                    _groupMenuItem.DropDownItems.Add(item);

                    CMenuStripItemCollection _itemCollection = new CMenuStripItemCollection();
                    LoopGetMenuItems(_itemCollection, node);

                    if (string.IsNullOrEmpty(_menu))
                    {
                        // When the menu came from the file, the include file for the language is
                        // loaded once for each group, and its whole root is added into that
                        // group's collection.
                        XmlDocument doc1 = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + "Include_" + _language + ".xml");
                        LoopGetMenuItems(_itemCollection, doc1.DocumentElement);
                    }

                    // The indexer overwrites any earlier collection with the same PGM, whereas
                    // BindOutlook keeps the first one.
                    _menuItemsHt[_PGM] = _itemCollection;
                }
            }
        }

        private void GroupMenuItem_Click(object sender, EventArgs e)
        {
            // The Tag holds the group's PGM, as set in GetMenuItems.
            string newCategroy = (string)((ToolStripMenuItem)sender).Tag;
            // Clicking the group that is already current does nothing.
            if (newCategroy != curCategroy)
            {
                curCategroy = newCategroy;
                SetupMenuStrip();
            }
        }

        private void CreateGroupMenuItem()
        {
            _groupMenuItem = new ToolStripMenuItem();
            _groupMenuItem.AutoSize = false;
            _groupMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _groupMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            _groupMenuItem.Size = new System.Drawing.Size(78, 24);  // 重覆值:MENUHEIGHT;78 = 24(menuStripManager1.MenuHeight) + 54(17*3+3)

            // The group image follows the UI collation; HK and other collations use the cn image.
            switch (CollationHelper.UICollation)
            {
                case ECollation.TW:
                    _groupMenuItem.Image = Properties.Resources.Group_tw;
                    break;

                case ECollation.USA:
                    _groupMenuItem.Image = Properties.Resources.Group_en;
                    break;

                case ECollation.GB:
                case ECollation.HK:
                default:
                    _groupMenuItem.Image = Properties.Resources.Group_cn;
                    break;
            }
        }
        #endregion
    }
}
