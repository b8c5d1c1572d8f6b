/*
 * Switches the active company, builds the navigation menus and responds to clicks in the outlook
 * bar. Choosing another company in tscbSelectComp asks for confirmation and logs into that company
 * through User.rem. It then closes open tabs, clears all cached menu state and works out the
 * department scope strings from local department tables. After that it re-initialises the login
 * user, rebuilds the main window, and opens SYSPP and STEP_SHOW according to flags from the
 * server. CreateOutlookBar picks a menu XML (an offline language file, a menu synchronised by the
 * server, or a file chosen by role and language). It prunes that XML by licence, industry mode,
 * the IsUseHyPlatForm flag and the old-audit setting, and then binds the outlook bar and the menu.
 * The click handlers update curCategroy and curModule and redraw the bar, then either show the new
 * till panel for POSA_ programs or point m_CMFlowMenu at the clicked program.
 */
namespace Priratec.Windows.Forms
{
    #region Base

    using System;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.Extension;
    using System.IO;
    using System.Xml;

    using Priratec.Windows.Forms.Collections;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using System.Reflection;
    using System.Text;
    using Priratec.Windows.Forms.Assistant;
    using Priratec.RemotingManagement.Data;
    using Priratec.Utility;
    using userControls;
    using Priratec.Windows.Controls;

    #endregion Base

    public partial class CMMain : Form
    {
        #region 初始化

        private void tscbSelectComp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Everything below runs only when the user confirms with OK.
            if (CMessageBox.Show(ResourceHelper.ResourceManager["SYS.MAIN.SURE_CHANGE_COMP"], ResourceHelper.ResourceManager["SYS.MAIN.CHANGE_COMP"], MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                //登录到新机构
                Dictionary<string, object> pParameters = new Dictionary<string, object>();
                // The request carries the switch flag plus COMPNO and DEP from the selected row.
                // The reply is later read for ERROR_MSG, DEP, DEP_UP, AUTO_HIDE_PP and STEPSHOW.
                pParameters["CHANGE_COMP"] = "T";

                // SelectedItem is cast to DataRowView, so the combo must be bound to rows that
                // have COMPNO and DEP columns.
                DataRowView drv = tscbSelectComp.SelectedItem as DataRowView;
                pParameters["COMPNO"] = drv["COMPNO"];
                pParameters["DEP"] = drv["DEP"];
                Dictionary<string, object> _ret = CDictionaryDataManager.GetDictionary("User.rem", pParameters);
                // The handler is detached so that resetting SelectedIndex in the failure branch
                // does not re-enter this method. It is reattached after both branches.
                tscbSelectComp.SelectedIndexChanged -= tscbSelectComp_SelectedIndexChanged;
                // An empty ERROR_MSG means the login to the new company succeeded. Any other value
                // is used as a resource key for the error message.
                if (string.IsNullOrEmpty(_ret["ERROR_MSG"].ToString()))
                {
                    //更新菜单 绘制新菜单
                    //关闭所有页签

                    if (_userControlHt != null)
                    {
                        // Every open tab whose control is a live CUserControl is closed through
                        // CloseOnBrower before its containers are cleared. Other entries and
                        // disposed controls are skipped.
                        foreach (var item in _userControlHt)
                        {
                            CUserControl o = item.Value.Control as CUserControl;
                            if (o != null && !o.IsDisposed)
                            {
                                o.CloseOnBrower();
                            }
                        }
                    }
                    //清除
                    if (m_PrdType == "POS")
                        pnlPos.Controls.Clear();
                    else
                        panMain.Controls.Clear();

                    // Menus, tab pages, the hosted-control table and _dtMenu are all emptied, so
                    // that the later InitializeMain call starts from empty collections rather than
                    // adding to the old company's items.
                    mnuMain.Items.Clear();
                    tlSelectForm.Items.Clear();
                    _userControlHt.Clear();

                    tabPage.TabPages.Clear();
                    _dtMenu.Clear();

                    // The container is stopped before disposal and then set to null, so it is not
                    // stopped or disposed twice on a later switch.
                    if (_ecContainer != null)
                    {
                        _ecContainer.Stop();
                        _ecContainer.Dispose();
                        _ecContainer = null;
                    }
                    // CreateOutlookBar reads CommonHelper.SpcUseOldSh to decide whether the
                    // old-audit menus stay, so the cached value is cleared here first.
                    CommonHelper.ClearSpcUseOldSh();
                    // For non-POS products the flow menu is reloaded only while connected, and the
                    // control panel is put back into the panMain that was just cleared.
                    if (m_PrdType != "POS")
                    {
                        if (m_CMFlowMenu != null)
                            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Connected)
                                m_CMFlowMenu.InitData();
                        pnlAll.Visible = false;

                        panMain.Controls.Add(panControlPanel);
                    }
                    _menuItemsHt.Clear();
                    OutlookList.Clear();

                    // DEP_UP starts as the selected department. DEPRO_NO and DEPRO_UPDEPS stay
                    // empty unless the non-marker branch fills them.
                    String DEP_UP = pParameters["DEP"].ToString();
                    String DEPRO_NO = "";
                    String DEPRO_UPDEPS = "";
                    //获取部门权限
                    if (DEP_UP.Equals("########"))
                    {
                        // For the marker value, DEP_UP becomes the first department with no UP. If
                        // no such row exists, the marker stays and both scope strings remain
                        // empty.
                        DataRow[] DEP1 = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("isnull(UP,'')=''");
                        if (DEP1.Length > 0)
                        {
                            DEP_UP = DEP1[0]["DEP"].ToString();
                        }
                    }
                    else
                    {
                        // DEPRO_UPDEPS becomes the selected department followed by all its
                        // descendants. For example, A with children B and C, where C has child D,
                        // gives "A;B;C;D".
                        DataSet ds = GetSubDept(DEP_UP);
                        if (ds.Tables.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder(DEP_UP);
                            foreach (DataRow item in ds.Tables[0].Rows)
                            {
                                sb.Append(";" + item["DEP"].ToString());
                            }
                            DEPRO_UPDEPS = sb.ToString();
                        }

                        //部门权限控制
                        Hashtable htDepRlt = new Hashtable();
                        // htDeproValRlt caches "T" or "F" per DEP so each department's string
                        // search runs only once. htDepRlt keeps a DEPRO_NO once any of its rows
                        // has an in-scope DEP.
                        Hashtable htDeproValRlt = new Hashtable();
                        foreach (DataRow dr in new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPRO_SET").Select(""))
                        {
                            if (!htDepRlt.ContainsKey(dr["DEPRO_NO"].ToString()))
                            {
                                if (!htDeproValRlt.ContainsKey(dr["DEP"].ToString()))
                                {
                                    // Wrapping both sides in semicolons matches whole codes only.
                                    // With DEPRO_UPDEPS "A;B", DEP "A" finds ";A;" inside ";A;B;"
                                    // and gets "T", while DEP "AB" gets "F".
                                    htDeproValRlt.Add(dr["DEP"].ToString(), (";" + DEPRO_UPDEPS + ";").IndexOf(";" + dr["DEP"].ToString() + ";") < 0 ? "F" : "T");
                                }
                                if (htDeproValRlt[dr["DEP"].ToString()].ToString().Equals("T"))
                                {
                                    htDepRlt.Add(dr["DEPRO_NO"].ToString(), "");
                                }
                            }
                        }
                        // The kept DEPRO_NO keys are joined with semicolons. Hashtable enumeration
                        // order is not defined, so the order can differ from the table's row
                        // order.
                        StringBuilder sb1 = new StringBuilder();
                        foreach (DictionaryEntry item in htDepRlt)
                        {
                            if (sb1.Length > 0)
                            {
                                sb1.Append(";");
                            }
                            sb1.Append(item.Key.ToString());
                        }
                        DEPRO_NO = sb1.ToString();
                    }

                    //部门权限控制
                    ApplicationHelper.InitializeLoginUser(pParameters["COMPNO"].ToString(), pParameters["DEP"].ToString(), DEP_UP, DEPRO_NO, DEPRO_UPDEPS, LoginUserHelper.LOGINID, LoginUserHelper.USERID, LoginUserHelper.USERNAME,
                        ((Dictionary<string, object>)LoginUserHelper.ExtendedProperties)["PASSWORD"].ToString(), LoginUserHelper.ROLEID, LoginUserHelper.LOGINMODE, _ret["DEP"].ToString(), _ret["DEP_UP"].ToString(), CompHelper.EnableUnicode, CompInfo.CaseID);

                    //从UI库中,取出角色，登录模式
                    _caseId = CompInfo.CaseID;

                    #region 创建菜单栏的控件

                    // This runs after InitializeLoginUser and after _caseId has been refreshed, so
                    // the rebuilt window sees the new company. CreateOutlookBar compares _caseId
                    // against "999".
                    InitializeMain();

                    #endregion 创建菜单栏的控件

                    #region 初始化菜单

                    //将“停灵”功能和“步骤显示”打开，步骤显示根据参数控制
                    CMenuStripItem item1;
                    // SYSPP opens unless AUTO_HIDE_PP is "T". The first menu collection in
                    // _menuItemsHt that contains it is used, and nothing opens if no collection
                    // has it.
                    if (_ret["AUTO_HIDE_PP"].ToString() != "T")
                    {
                        item1 = null;
                        foreach (KeyValuePair<string, CMenuStripItemCollection> c in _menuItemsHt)
                        {
                            if (c.Value.Contains("SYSPP"))
                            {
                                item1 = c.Value["SYSPP"];
                                break;
                            }
                        }
                        if (item1 != null)
                            CreateFormInfo(item1, "");
                    }

                    // STEP_SHOW opens only when STEPSHOW is exactly "T", searched for in the same
                    // first-match way.
                    if (_ret["STEPSHOW"].ToString() == "T")
                    {
                        item1 = null;
                        foreach (KeyValuePair<string, CMenuStripItemCollection> c in _menuItemsHt)
                        {
                            if (c.Value.Contains("STEP_SHOW"))
                            {
                                item1 = c.Value["STEP_SHOW"];
                                break;
                            }
                        }
                        if (item1 != null)
                            CreateFormInfo(item1, "");
                    }
                    // This remembers the index of the last successful switch, so a failed switch
                    // can restore it.
                    _selectCompIndex = tscbSelectComp.SelectedIndex;
                    #endregion 初始化菜单
                }
                else
                {
                    // The combo goes back to the last good company while the handler is still
                    // detached, so no second switch is triggered.
                    CMessageBox.Show(ResourceHelper.ResourceManager[_ret["ERROR_MSG"].ToString()]);
                    tscbSelectComp.SelectedIndex = _selectCompIndex;
                }
                tscbSelectComp.SelectedIndexChanged += tscbSelectComp_SelectedIndexChanged;
            }
            else if (_selectCompIndex >= 0)
            {
                tscbSelectComp.SelectedIndexChanged -= tscbSelectComp_SelectedIndexChanged;
                tscbSelectComp.SelectedIndex = _selectCompIndex;
                tscbSelectComp.SelectedIndexChanged += tscbSelectComp_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Returns a DataSet shaped like DEPT that holds every descendant of dep, but not dep
        /// itself. The rows come depth-first: each direct child (a row whose UP equals dep) is
        /// imported, followed by that child's own descendants from a recursive call. A null dep is
        /// treated as empty, and single quotes are doubled so the value stays inside the quoted
        /// Select filter.
        /// </summary>
        private DataSet GetSubDept(string dep)
        {
            DataSet ds = new DataAssistant().LocalDataAssistant("DEPT").FillSchema(true);
            DataRow[] drs = new DataAssistant().LocalDataAssistant("__SKIPGROUP__DEPT").Select("UP='" + (dep ?? string.Empty).Replace("'", "''") + "'");
            foreach (DataRow dr in drs)
            {
                ds.Tables[0].ImportRow(dr);
                foreach (DataRow drSub in GetSubDept(dr["DEP"].ToString()).Tables[0].Rows)
                {
                    ds.Tables[0].ImportRow(drSub);
                }
            }
            return ds;
        }

        #endregion 初始化

        #region 绘制菜单
        private void CreateOutlookBar()
        {
            // CreateGroupMenuItem runs first whether the client is offline or connected.
            CreateGroupMenuItem();
            // When offline, the menu comes from OfflineMenu_N.xml beside the executing assembly. N
            // is 1 for N1, 2 for N2 and 0 otherwise; for example, N2 loads OfflineMenu_2.xml and
            // sets _langId to "2".
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline)
            {
                string language = "OfflineMenu_";
                switch (CollationHelper.UICollation)
                {
                    case ECollation.N1:
                        _langId = "1";
                        language += "1";
                        break;
                    case ECollation.N2:
                        _langId = "2";
                        language += "2";
                        break;
                    default:
                        _langId = "0";
                        language += "0";
                        break;
                }
                language += ".xml";
                _xmlDoc = XmlDocumentHelper.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + language);
            }
            else
            {
                // The industry mode picks a subfolder. An empty mode or NORMAL keeps "MENU", while
                // any other mode X gives "MENU/X".
                string menuType = "MENU";
                Dictionary<string, object> ps = new Dictionary<string, object>();
                ps["GET_CUR_MODE"] = "T";
                ps["ITEM"] = "INDUSTRY_MODE";
                string industryMode = CStringDataManager.GetString("SComp.rem", ps);
                menuType += (string.IsNullOrEmpty(industryMode) || industryMode == "NORMAL") ? "" : "/" + industryMode;
                // The file prefix starts as Group_ and is replaced by role. Roles 0 to 5 map to
                // fixed prefixes, role 6 is resolved below, and any other role keeps Group_.
                string language = "Group_";
                #region 菜单权限由       [FC_SYSFLOWMENU]来定义
                switch (_roleId)
                {
                    //营业人员
                    case "0":
                        language = "group_";
                        break;
                    //销货人员
                    case "1":
                        language = "sale_";
                        break;
                    //顾客
                    case "2":
                        language = "cust_";
                        break;
                    case "3":
                        language = "yg_";
                        break;
                    //供应商
                    case "4":
                        language = "Supplier_";
                        break;
                    //客户1
                    case "5":
                        language = "cust1_";
                        break;
                    case "6":
                        // m_FlowUser becomes the part of USERID before its last hyphen, so
                        // "C001-2" gives "C001". With no hyphen, or one only at position 0,
                        // m_FlowUser keeps its earlier value.
                        if (LoginUserHelper.USERID.LastIndexOf('-') > 0)
                        {
                            m_FlowUser = LoginUserHelper.USERID.Substring(0, LoginUserHelper.USERID.LastIndexOf('-'));
                        }
                        Dictionary<string, object> ps9 = new Dictionary<string, object>();
                        ps9["CUST_CHK_ISSUP"] = "T";
                        ps9["CUS_NO"] = m_FlowUser;
                        // Cust.rem is asked whether m_FlowUser is a supplier. m_isCustHd is true
                        // for any reply other than "T".
                        string sup = CStringDataManager.GetString("Cust.rem", ps9);
                        m_isCustHd = (sup == "T" ? false : true);
                        //供应商
                        if (m_isCustHd)
                        {
                            // drp_id is cut the same way, but it falls back to the whole USERID
                            // when there is no usable hyphen.
                            string drp_id = "";
                            if (LoginUserHelper.USERID.LastIndexOf('-') > 0)
                            {
                                drp_id = LoginUserHelper.USERID.Substring(0, LoginUserHelper.USERID.LastIndexOf('-'));
                            }
                            else
                            {
                                drp_id = LoginUserHelper.USERID;
                            }
                            Dictionary<string, object> ps2 = new Dictionary<string, object>();
                            ps2["CHECK_DRP_ID"] = drp_id;
                            // When User.rem confirms drp_id, the cust_ prefix and flow role 2 are
                            // used; otherwise cust1_ and role 5. The supplier branch below uses
                            // Supplier_ and role 4.
                            bool drp_default = CBooleanDataManager.GetBoolean("User.rem", ps2);
                            if (drp_default)
                            {
                                //供应商
                                language = "cust_";
                                m_FlowRoleId = "2";
                            }
                            else
                            {
                                //普通用户
                                language = "cust1_";
                                m_FlowRoleId = "5";
                            }
                        }
                        else
                        {
                            language = "Supplier_";
                            m_FlowRoleId = "4";
                        }
                        break;
                    default:
                        break;
                }
                #endregion
                // POS products always use the Pos_ prefix, whatever the role chose; the comparison
                // ignores case.
                if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") == 0)
                {
                    language = "Pos_";
                }
                string includeLang = "Include_";
                string pdaLang = "PDA_MENU_";
                // Each file name gets the current language ID and ".xml". For example, prefix
                // sale_ with language 1 gives sale_1.xml, Include_1.xml and PDA_MENU_1.xml.
                _langId = LanguageHelper.CurrentLangID;
                language += LanguageHelper.CurrentLangID;
                pdaLang += LanguageHelper.CurrentLangID;
                includeLang += LanguageHelper.CurrentLangID;
                language += ".xml";
                includeLang += ".xml";
                pdaLang += ".xml";

                #region 菜单同步

                // The server is first asked for a synchronised menu for this user, language, role
                // and login mode. POS sends an empty role and login mode 1; other products send
                // the flow role and mode 0.
                Dictionary<string, object> ps1 = new Dictionary<string, object>();
                ps1["SYSFLOWMENU_RESET"] = "T";
                ps1["USR"] = m_FlowUser;
                ps1["LANG_ID"] = _langId;
                ps1["ROLE_ID"] = PrdType == "POS" ? "" : m_FlowRoleId;
                ps1["LOGIN_MODE"] = PrdType == "POS" ? "1" : "0";
                ps1["ISFOR_EDIT"] = "F";
                ps1["TYPE"] = "1";
                string menu_xml = CStringDataManager.GetString("UPDATEMENU.rem", ps1);
                // A non-empty reply replaces the file-based menu entirely, so the PDA merge below
                // applies only to menus read from disk.
                if (!string.IsNullOrEmpty(menu_xml))
                {
                    _xmlDoc = new XmlDocument();
                    _xmlDoc.LoadXml(menu_xml);
                }
                else
                {
                    _xmlDoc = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + menuType + "\\" + language);
                    //可以根据客户自己电脑的版本完，确定显示的菜单
                    //例如：掌上行云在普通主机可以正常打开，移植为PDA后进程加载掌上行云功能时报错导致程序无法打开
                    XmlNode node2 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE']");
                    // When a BARCODE group exists, the inner XML of the second child of the PDA
                    // file's first node is appended after the group's existing items.
                    if (node2 != null)
                    {
                        StringBuilder sb = new StringBuilder(node2.InnerXml);
                        XmlDocument itemXmlDoc = new XmlDocument();
                        itemXmlDoc.Load(ConfigHelper.AppSettings["SystemAddress"] + menuType + "\\" + pdaLang);
                        sb.Append(itemXmlDoc.FirstChild.ChildNodes[1].InnerXml);
                        node2.InnerXml = sb.ToString();
                    }
                }
                #endregion 菜单同步

                // _xmlDoc1 is always loaded from the Include file, whether or not the server
                // supplied the main menu.
                _xmlDoc1 = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + menuType + "\\" + includeLang);
                //读取BizDta中的LICENSE_BUY_TVP表中的USEABLE授权信息
                string licenseString = CStringDataManager.GetString("BizData.rem", new Dictionary<string, object>() { { "GET_LICENSEBUY", "" } });
                #region 专门针对于“ERP.NET”系列产品
                if (!string.IsNullOrEmpty(licenseString))
                {
                    // The licence reply is a semicolon-separated list. An empty reply skips all
                    // licence filtering and leaves _lstLicenseBuy as it was.
                    _lstLicenseBuy = new List<string>(licenseString.Split(';'));
                    #region  如果是试用机构就需要根据授权控制
                    // Only for case "999" is each node with a LICENSE attribute removed, unless
                    // its value is an exact, case-sensitive entry in the list.
                    if (_caseId == "999")
                    {
                        XmlNodeList nodeList = _xmlDoc.DocumentElement.SelectNodes("//*[@LICENSE]");
                        if (nodeList != null && nodeList.Count > 0)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                string license_str = node.Attributes["LICENSE"].InnerText;
                                if (!_lstLicenseBuy.Contains(license_str))
                                {
                                    //在菜单中移除不合授权的菜单集合
                                    node.ParentNode.RemoveChild(node);
                                }
                            }
                        }
                    }
                    #endregion

                    #region 掌上行云版本控制
                    // Without PdaFullVersion, Chk53 removes the BARCODE and BARCODE1 groups.
                    // Otherwise BARCODERN is removed, along with CODE_RN_1 for language 1 or
                    // CODE_RN_0 for any other language. With PdaFullVersion all of these groups
                    // stay.
                    if (!_lstLicenseBuy.Contains("PdaFullVersion"))
                    {
                        if (_lstLicenseBuy.Contains("Chk53"))
                        {
                            XmlNode node2 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE']");
                            if (node2 != null)
                            {
                                node2.ParentNode.RemoveChild(node2);
                            }
                            XmlNode node3 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE1']");
                            if (node3 != null)
                            {
                                node3.ParentNode.RemoveChild(node3);
                            }
                        }
                        else
                        {
                            XmlNode node3 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODERN']");
                            if (node3 != null)
                            {
                                node3.ParentNode.RemoveChild(node3);
                            }
                            string langId = LanguageHelper.CurrentLangID == "1" ? "1" : "0";
                            XmlNode node4 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='CODE_RN_" + langId + "']");
                            if (node4 != null)
                            {
                                node4.ParentNode.RemoveChild(node4);
                            }
                        }
                    }
                    #endregion
                }
                #endregion

                {
                    //对“零售”的过滤
                    XmlNodeList nodeList = _xmlDoc.DocumentElement.SelectNodes("//*[@INDUSTRY_MODE!='']");
                    // Nodes whose non-empty INDUSTRY_MODE differs from _posIndustryMode are
                    // removed. Nodes without the attribute are kept.
                    foreach (XmlNode node in nodeList)
                    {
                        if (node.Attributes["INDUSTRY_MODE"].InnerText != this._posIndustryMode)
                        {
                            node.ParentNode.RemoveChild(node);
                        }
                    }
                }
                // 是否显示海业平台CRM相关菜单
                if (IsUseHyPlatForm())
                {
                    //记录过滤PGM
                    List<string> filterPGM = new List<string>() { "SETJFRULE", "DRPJF", "DRPJFEN", "JFClear", "JFRefix", "JFRefix", "JFBatRenrafen", "CardExt", "SETLEVEL", "CARDMEMBEREND", "REP_CARDMEMBERLIST"
                            , "REP_CONSIGNEELIST", "B2CUSER_MNG", "REP_B2CUSER_LIST", "AUDITB2CUSER", "CardChange", "REP_CARDCHANGELIST", "FXAPPLYSH", "TXSH", "BATSMS", "CARDAUTOUP_MNG", "CARDMEMBER_UPLEVEL", "CARDMEMBER_UP", "INVRTPROFIT", "CARDSOLIST"};
                    // Only the subtree under PGM INV6_ plus the current language ID goes through
                    // the recursive filter.
                    XmlNodeList nodeList = _xmlDoc.DocumentElement.SelectNodes("//*[@PGM='INV6_" + LanguageHelper.CurrentLangID + "']");
                    DeepFilterHyPlatFormPgm(nodeList, filterPGM);
                }
                //判断是否允许更改旧审核，如果不允许更改则需要移除“SYSAUDITDESIGNMNG”“SYSSHMOD”“CHKOBLIGEECHANGE”“CHKAGENT”四个菜单PGM
                if (CommonHelper.SpcUseOldSh != "T")
                {
                    //表示在_xmlDoc中移除这些菜单，这样这部分的菜单就不会显示出来了
                    XmlNodeList nodeList = _xmlDoc.DocumentElement.SelectNodes("//*[@PGM='SYSAUDITDESIGNMNG'] | //*[@PGM='SYSSHMOD'] | //*[@PGM='CHKOBLIGEECHANGE'] | //*[@PGM='CHKAGENT']");
                    // Parents are collected so that CATEGORY nodes left empty can be removed in a
                    // second pass. A "-" separator MENUITEM left as the only child is removed at
                    // once.
                    XmlNode node = null;
                    List<XmlNode> lstParentNode = new List<XmlNode>();
                    foreach (XmlNode item in nodeList)
                    {
                        node = item.ParentNode;
                        lstParentNode.Add(node);
                        node.RemoveChild(item);//移除子项

                        //菜单子项被删除完后原菜单的横隔线也要移除
                        if (node.ChildNodes.Count == 1 && node.ChildNodes[0].Name == "MENUITEM" && node.ChildNodes[0].Attributes["TITLE"] != null && node.ChildNodes[0].Attributes["TITLE"].Value == "-")
                            node.RemoveChild(node.ChildNodes[0]);
                    }
                    // A parent listed more than once is removed only the first time, because after
                    // RemoveChild its ParentNode is null.
                    foreach (XmlNode item in lstParentNode)
                    {
                        //“组织权限控制”模块没有菜单后是要移除的
                        if (item != null && item.ParentNode != null && item.Name == "CATEGORY" && item.ChildNodes.Count <= 0)
                            item.ParentNode.RemoveChild(item);
                    }
                }
            }
            // BindOutlook and then BindMenu run once _xmlDoc is final, on both the offline path
            // and the connected path.
            BindOutlook();
            BindMenu();
            if (CaseInsensitiveComparer.Default.Compare(m_PrdType, "POS") == 0)
            {
                // For POS, the flow menu's caption and role are cleared, and it targets m_PosPgm
                // with login mode 1 for the current flow user.
                m_CMFlowMenu.TargetCaption = "";
                m_CMFlowMenu.RoleId = "";
                m_CMFlowMenu.LoginMode = "1";
                m_CMFlowMenu.UserId = m_FlowUser;
                m_CMFlowMenu.TargetPGM = m_PosPgm;
            }

        }
        private bool IsUseHyPlatForm()
        {
            // Returns true only when User.rem returns a dictionary whose MOBILE_SCANHY value is
            // exactly "T". A null reply gives false.
            Dictionary<string, object> ps = new Dictionary<string, object>();
            ps["GET_SPCDROPINFO"] = "T";
            ps["SPC_COMP"] = "T";
            ps["FIELDS"] = "MOBILE_SCANHY";//行云里面做的海逸功能
            Dictionary<string, object> _ret = CDictionaryDataManager.GetDictionary("User.rem", ps);
            if (_ret != null && _ret["MOBILE_SCANHY"].ToString() == "T")
            {
                return true;
            }
            return false;
        }
        private bool IsChwCtrl()
        {
            // Works the same way as IsUseHyPlatForm, but reads the ChkWHCW field.
            Dictionary<string, object> ps = new Dictionary<string, object>();
            ps["GET_SPCDROPINFO"] = "T";
            ps["SPC_COMP"] = "T";
            ps["FIELDS"] = "ChkWHCW";
            Dictionary<string, object> _ret = CDictionaryDataManager.GetDictionary("User.rem", ps);
            if (_ret != null && _ret["ChkWHCW"].ToString() == "T")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 过滤海逸Crm相关功能
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="pFilterPGM"></param>
        private void DeepFilterHyPlatFormPgm(XmlNodeList nodeList, List<string> pFilterPGM)
        {
            XmlNode curNode = null;
            // The list is walked backwards so that removing a node does not shift the indexes
            // still to be visited. A node with children is filtered recursively and removed if
            // that leaves it empty. A leaf is removed when its PGM is in pFilterPGM, a POSDEPDZ
            // leaf gets VIEW set to "T", and leaves without PGM are left alone.
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                curNode = nodeList[i];
                //有子菜单情况
                if (curNode.ChildNodes.Count > 0)
                {
                    DeepFilterHyPlatFormPgm(curNode.ChildNodes, pFilterPGM);
                    if (curNode.ChildNodes.Count <= 0)
                    {
                        curNode.ParentNode.RemoveChild(curNode);
                    }
                }
                else
                {
                    if (curNode.Attributes["PGM"] != null)
                    {
                        //过滤海逸相关pgm
                        if (pFilterPGM.Contains(curNode.Attributes["PGM"].InnerText))
                        {
                            curNode.ParentNode.RemoveChild(curNode);
                        }
                        else if (curNode.Attributes["PGM"].InnerText == "POSDEPDZ")
                        {
                            curNode.Attributes["VIEW"].Value = "T";//海逸模式显示对帐单
                        }
                    }
                }
            }
        }

        #endregion 绘制菜单

        #region 菜单按钮事件

        /// <summary>
        /// 按钮的单击事件
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="e"></param>
        private void band_Click(object sender, EventArgs e)
        {
            OutlookBand t = (OutlookBand)sender;
            // Clicking a band makes its PGM the current category before the bar is redrawn.
            curCategroy = t.PGM;
            OutlookRefresh();
        }

        private void bandTitle_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Label lb = (System.Windows.Forms.Label)sender;
            OutlookBand t = (OutlookBand)lb.Parent;
            // Clicking the title of the already-current band sets curCategroy to "zzz", which is
            // not that band's PGM, so the band no longer matches.
            if (t.PGM == curCategroy)
                curCategroy = "zzz";
            else
                curCategroy = t.PGM;
            OutlookRefresh();
        }

        private void OutlookItem_Click(object sender, EventArgs e)
        {
            OutlookItem t = (OutlookItem)sender;
            // curModule is keyed by the item's display text, not its PGM. BindMenu runs after the
            // redraw.
            curModule = t.Text;
            OutlookRefresh();
            BindMenu();
        }

        private void OutlookItemTitle_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Label lb = (System.Windows.Forms.Label)sender;
            OutlookItem t = (OutlookItem)lb.Parent;
            //主控序列号管理菜单，需判断是否启用序列号功能才能打开（存货设置->启用序列号）
            if (t.PGM == "INV4_0")
            {
                // INV4_0 opens only when SComp.rem reports GET_CHKPRD_BARCODE as "T". Otherwise a
                // message is shown and nothing changes, not even curModule.
                Dictionary<string, object> ps1 = new Dictionary<string, object>();
                ps1["GET_CHKPRD_BARCODE"] = "";
                string spcUseChkprdbarcode = CStringDataManager.GetString("SComp.rem", ps1);
                if (spcUseChkprdbarcode != "T")
                {
                    CMessageBox.Show("当前系统未启用序列号，请前往【营业人资料】中开启");
                    return;
                }

            }
            curModule = t.Text;
            // When not connected, only curModule changes before the bar and menu are refreshed.
            // The till panel and the flow menu are left untouched.
            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Connected)
            {
                //如果是POSA_开头则打开新页面
                if (t.PGM != null && t.PGM.StartsWith("POSA_") && !ApplicationHelper.SupportOldPosVersion)
                {
                    // POSA_ programs, when old POS versions are not supported, show pnlPosNew and
                    // hide the flow menu. The panel is added to pnlOnline and docked to fill only
                    // the first time.
                    if (pnlPosNew.Parent != this.pnlOnline)
                    {
                        pnlPosNew.Dock = DockStyle.Fill;
                        this.pnlOnline.Controls.Add(pnlPosNew);
                    }

                    //切换新pos界面标题
                    if (LanguageHelper.CurrentLangID == "0")
                    {
                        // Exactly one title is shown: titlePOS0 for language 0, titlePOS1 for
                        // language 1 and titlePOS2 for any other language.
                        titlePOS0.Visible = true;
                        titlePOS1.Visible = false;
                        titlePOS2.Visible = false;
                    }
                    else if (LanguageHelper.CurrentLangID == "1")
                    {
                        titlePOS1.Visible = true;
                        titlePOS0.Visible = false;
                        titlePOS2.Visible = false;
                    }
                    else
                    {
                        titlePOS2.Visible = true;
                        titlePOS0.Visible = false;
                        titlePOS1.Visible = false;
                    }

                    if (!pnlPosNew.Visible)
                    {
                        pnlPosNew.Visible = true;
                    }
                    m_CMFlowMenu.Visible = false;
                }
                else
                {
                    // Other programs hide the till panel and retarget m_CMFlowMenu with the item's
                    // caption and PGM. Role and login mode follow the same POS rules as menu
                    // synchronisation.
                    if (!m_CMFlowMenu.Visible)
                    {
                        m_CMFlowMenu.Visible = true;
                    }
                    pnlPosNew.Visible = false;
                    m_CMFlowMenu.TargetCaption = t.Text;
                    m_CMFlowMenu.RoleId = PrdType == "POS" ? "" : m_FlowRoleId;
                    m_CMFlowMenu.LoginMode = PrdType == "POS" ? "1" : "0";
                    m_CMFlowMenu.UserId = m_FlowUser;
                    m_CMFlowMenu.TargetPGM = t.PGM;
                }
            }
            OutlookRefresh();
            BindMenu();
        }

        #endregion 菜单按钮事件
    }
}
