/*
 * Turns the menu XML into a tree of CMenuStripItem objects and manages the tabs of screens that
 * have been opened. LoopGetMenuItems walks the XML recursively and decides whether each node is
 * kept and whether it is visible. It works out the assembly, class, tag and PGM that each entry
 * opens, and records each distinct visible program in _dtMenu. LoopGetAttMenuItems does a reduced
 * version of this for one chosen child. AddSpecialMenu queries the database and appends CATEGORY
 * and MENUITEM nodes for user-defined forms and web charts into _xmlDoc, so they become menu items
 * only when that XML is walked afterwards. tlSelectForm and tabPage are kept at the same index,
 * and the selection and close handlers share _currentFormInfo, _userControlHt and the external
 * _ecContainer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.Collections;
using System.Security.Cryptography;
using Priratec.Global;
using Priratec.RemotingManagement;
using UserControlsLoader;
using Priratec.Windows.Forms.Assistant;
using Priratec.Windows.Forms.Assistant.Global;
using Priratec.Windows.Forms.Assistant.Framework;


namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        /// <summary>
        /// 遍历菜单XML的所有层
        /// </summary>
        /// <param name="prevMenuItem"></param>
        private void LoopGetMenuItems(CMenuStripItemCollection menuItems, XmlNode prevMenuItem)
        {
            // Every child must be an element, because Attributes is read without a null check and
            // a comment or text node would throw. Each child becomes at most one menu item, and
            // its own children are handled recursively further down, so the item tree mirrors the
            // XML nesting.
            foreach (XmlNode xn in prevMenuItem.ChildNodes)
            {
                // 判断使用浏览器
                bool isHtml = ( xn.Attributes["BROWSER"] == null || xn.Attributes["BROWSER"].Value == "SC" );

                // 判断是否允许本地登录光速ERP
                if (isHtml && !string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]) && xn.Attributes["SVR_HIDE"] != null && xn.Attributes["SVR_HIDE"].Value == "T")
                {
                    // When an OnlineSvcAddress setting is present, nodes marked SVR_HIDE="T" are
                    // dropped the same way. With the setting empty, SVR_HIDE is ignored.
                    isHtml = false;
                }

                if (isHtml)
                {
                    // 取菜单序号
                    string id;
                    // The item key prefers ID, then PGM, and falls back to a fresh GUID, so a node
                    // with neither gets a key that differs on every load.
                    if (xn.Attributes["ID"] != null) 
                        id = xn.Attributes["ID"].Value;
                    else if (xn.Attributes["PGM"] != null)
                        id = xn.Attributes["PGM"].Value;
                    else
                        id = Guid.NewGuid().ToString();

                    // 取菜单是否可见
                    bool visible = (xn.Attributes["VIEW"] == null || CaseInsensitiveComparer.Default.Compare(xn.Attributes["VIEW"].Value, "T") == 0) ? true : false;
                    // 判断是否能在网页上运行
                    if (xn.Attributes["CLIENT"] != null && xn.Attributes["CLIENT"].Value != "WIN") visible = false;


                    // 判断所需业务函式库
                    string _CaseId = string.Empty;
                    if (xn.Attributes["CASEID"] != null)
                        _CaseId = xn.Attributes["CASEID"].Value.Trim();

                    // A non-empty CASEID limits the item to the matching _caseId. For example,
                    // CASEID " A1 " is trimmed to "A1" and hides the item unless _caseId is
                    // exactly "A1".
                    if (!string.IsNullOrEmpty(_CaseId) && _CaseId != _caseId) visible = false;

                    // 取菜单连结的网址
                    if ( xn.Attributes["HREF"] != null)
                    {
                        // Any HREF containing "display=" hides the item, whatever the other
                        // attributes say.
                        if ((xn.Attributes["HREF"].Value).IndexOf("display=") >= 0)
                            visible = false;
                    }

                    // 取右边菜单标题
                    CMenuStripItem menuItem = new CMenuStripItem(id);
                    // An item left without a TITLE keeps empty Text and is never added to
                    // menuItems further down, so it disappears together with its children.
                    if (xn.Attributes["TITLE"] != null)
                        menuItem.Text = xn.Attributes["TITLE"].Value;

                    // 设置右边菜单是否活动
                    menuItem.Visible = visible;

                    #region 取菜单连结的动态网页

                    // 如果是ClickOnce则取新格式
                    if (xn.Attributes["OBJECTURI"] != null)
                    {
                        // 同一个BS，显示不同单别
                        string _pgm = "";
                        if (xn.Attributes["PGM"] != null) _pgm = xn.Attributes["PGM"].Value;
                        // Packs nine attributes into one '^'-separated string in the fixed order
                        // TITLE, TYPE, FROM, TO, OBJECTURI, RANGE, PGM, IO, SERBIL_PGM. A missing
                        // attribute keeps its slot as an empty field, so TITLE "A", OBJECTURI "U",
                        // PGM "P" and nothing else give "A^^^^U^^P^^".
                        string tag = string.Format("{0}^{1}^{2}^{3}^{4}^{5}^{6}^{7}^{8}",
                                                    (xn.Attributes["TITLE"] != null) ? xn.Attributes["TITLE"].Value : "",
                                                    (xn.Attributes["TYPE"] != null) ? xn.Attributes["TYPE"].Value : "",
                                                    (xn.Attributes["FROM"] != null) ? xn.Attributes["FROM"].Value : "",
                                                    (xn.Attributes["TO"] != null) ? xn.Attributes["TO"].Value : "",
                                                    (xn.Attributes["OBJECTURI"] != null) ? xn.Attributes["OBJECTURI"].Value : "",
                                                    (xn.Attributes["RANGE"] != null) ? xn.Attributes["RANGE"].Value : "",
                                                    (xn.Attributes["PGM"] != null) ? xn.Attributes["PGM"].Value : "",
                                                    (xn.Attributes["IO"] != null) ? xn.Attributes["IO"].Value : "",
                                                    (xn.Attributes["SERBIL_PGM"] != null) ? xn.Attributes["SERBIL_PGM"].Value : "");

                        // ASSEMBLY_NAME is stored without its ".dll" text. Without the attribute
                        // the entry uses DRPBAR, which also makes it count as a PDA entry when it
                        // is registered in _dtMenu below.
                        menuItem.AssemblyName = ( xn.Attributes["ASSEMBLY_NAME"] != null ) ? xn.Attributes["ASSEMBLY_NAME"].Value.Replace(".dll", "") : "DRPBAR";
                        menuItem.Tag = tag;
                        // The class is then resolved in a fixed order: an explicit CLASS_NAME
                        // wins, then the exact PGM codes, then the "_A" and "_WD" suffix rules,
                        // and last the BillScan fallback. Because the suffix tests sit in the
                        // middle, any later code ending in "_A" or "_WD" is caught by them first.
                        menuItem.PGM = _pgm;
                        // 取菜单连结的静态网页
                        if (xn.Attributes["CLASS_NAME"] != null)
                            menuItem.ClassName = xn.Attributes["CLASS_NAME"].Value;
                        else if (_pgm == "N_BOX" || _pgm == "MO_BOX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBox";

                        // 生管工单进度表采集(P/O/T-SFDC)
                        else if (_pgm == "STA_JOBMO")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobMo";
                        else if (_pgm == "STA_JOBTZ")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobTz";
                        else if (_pgm == "STA_JOBTW")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobTw";
                        else if (_pgm == "MO_WR")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpEgMo";
                        else if (_pgm == "TZ_WR")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpEgTz";

                        // PDA用途
                        else if (_pgm.EndsWith("_A"))
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanAutoMatch";
                        else if (_pgm.EndsWith("_WD"))
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanAutoMatch_WD";
                        else if (_pgm == "N_UNBOX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillUnBox";
                        else if (_pgm == "N_SMTFEED")
                            menuItem.ClassName = "Priratec.Windows.Forms.SMTConfirm";
                        else if (_pgm == "N_FEED_TL")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillFeedTL";
                        else if (_pgm == "N_QCXC")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillTL_XC";
                        else if (_pgm == "N_QCWX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillTL_WX";

                        else if (_pgm == "N_QCTY")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillQcty";
                        else if (_pgm == "PDA_JT_BATCH")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJTBatch";
                        else if (_pgm == "CK_SA_JT" || _pgm == "PO_PC_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupBox";
                        else if (_pgm == "SAPB_PCSB_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupCFM";
                        else if (_pgm == "CAN_SA_JT" || _pgm == "CAN_PC_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupCAN";
                        else if (_pgm == "CAN_CFM_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanCfm";
                        else if (_pgm == "RN_TR_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanRnTr";
                        else if (_pgm == "CAN_RNTR_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanRnTr";
                        else if (_pgm == "PDA_DX_TRANS")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxTrans";
                        else if (_pgm == "PDA_DX_OPEN")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxOpen";
                        else if (_pgm == "SUPP_PRINT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillSuppBarPrint";
                        else if (_pgm == "BARCODE_PRINT_C")//标签补印
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBarCodePrint";
                        else if (_pgm == "BARCODE_PRINT_BOX_C")//箱标签补印
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBarCodePrintBox";
                        else if (_pgm == "BILLBAR_PRINT_BOX_C")//补印单据箱标签
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBillBarPrintBox";
                        else if (_pgm == "PDA_JT_CYHDL")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtCyAdjust";
                        else if (_pgm == "PDA_SUP_DXJT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxSup";
                        else if (_pgm == "FIXUD_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupFix";
                        else if (_pgm == "FIX_CFM_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupFixCfm";
                        else if (_pgm == "CAN_FIX_JT" || _pgm == "CAN_FIXUM_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanFix";
                        else if (_pgm == "CAN_CFMFIX_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanCanFixCfm";
                        else if (_pgm == "PDA_FIXJT_BATCH")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJTBatch";
                        else if (_pgm == "P9_UM_JT")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanP9Um";
                        else if (_pgm == "PDA_PAKCHECK")  //包装检查
                            menuItem.ClassName = "Priratec.Windows.Forms.BillPakCheck";
                        else if (_pgm == "PDA_PAKBAR")   //包装
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackBar";
                        else if (_pgm == "PDA_PAKREC")   //包装
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackBar_QM";
                        else if (_pgm == "TZ_WR_BATCH")   //工时扫描
                            menuItem.ClassName = "Priratec.Windows.Forms.BillEgTzBatch";
                        else if (_pgm == "N_BOX_CHK")        //装箱稽查
                            menuItem.ClassName = "Priratec.Windows.Forms.ScanBarCheck";       
                        else if(_pgm == "PDA_PAKWL")
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackWL";     
                        else if (_pgm == "PDA_PAKMM")
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPakMM";
                        else if (_pgm == "PDA_PAKSA")
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPakSA";
                        else if (_pgm == "PDA_PAKRB")
                            menuItem.ClassName = "Priratec.Windows.Forms.PakRollBack";
                        else if (_pgm == "N_CP")                     //批条码操作界面
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBatNo";
                        else if (_pgm == "EMP_GROUP") 
                            menuItem.ClassName = "Priratec.Windows.Forms.PdaEmpGroup";
                        else if(_pgm == "PDA_HZERR_HDL")
                            menuItem.ClassName = "Priratec.Windows.Forms.HzErrBillHandle";
                        else if(_pgm == "N_BC_BOX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanMix";
                        else if(_pgm == "N_BX_BOX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBX";
                        else if(_pgm == "N_CX_BOX")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanCX";
                        else if (_pgm == "QUA_CONF")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillQualityConfir";
                        else if (_pgm == "CONSIGN_CONF")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillConsignConfir";
                        else if (_pgm == "CK_SA_T" || _pgm == "CK_SA_T")
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScan_T";

                        else
                        {
                            // Fallback for OBJECTURI entries without a mapped class. It reads
                            // FROM, TO and IO without null checks, so all three attributes must
                            // exist on the node. A non-empty FROM defers to CheckIsBatNoScan, and
                            // an empty FROM picks the batch-number variant exactly when IO is "I".
                            bool isScanBatNo = false;
                            // 判断是否可扫入库（从check_sa的Source判断是否可输入批号）
                            if (!string.IsNullOrEmpty(xn.Attributes["FROM"].Value))
                            {
                                isScanBatNo = CheckIsBatNoScan(xn.Attributes["FROM"].Value, xn.Attributes["TO"].Value, xn.Attributes["IO"].Value);
                            }
                            else
                                isScanBatNo = xn.Attributes["IO"].Value == "I" && xn.Attributes["IO"].Value != "IJ";

                            // Example: FROM "MO" with TO "ML" makes CheckIsBatNoScan return false,
                            // giving Priratec.Windows.Forms.BillScan. TO "XX" instead gives
                            // Priratec.Windows.Forms.BillScanBatNo.
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScan" + (isScanBatNo ? "BatNo" : "");
                        }
                    }
                    else if (xn.Attributes["HREF"] != null)
                    {
                        // HREF entries fall into three kinds: WinForm.aspx links that name an
                        // assembly and class, NEWFRAME links, and everything else, which opens in
                        // a WebContainer.
                        string href = xn.Attributes["HREF"].Value;
                        // In offline mode the listed POS entries are hidden unless
                        // ApplicationHelper.SupportOldPosVersion is set. This runs after the
                        // visibility rules above and can only hide.
                        if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline)
                        {
                            if (href.IndexOf("Priratec.Windows.Forms.POSSale&pgm=POSSale") >= 0
                                || href.IndexOf("Priratec.Windows.Forms.POSSaleTouch&pgm=POSSale") >= 0
                                || href.IndexOf("Priratec.Windows.Forms.POSUpLoad&pgm=POSUpLoad") >= 0
                                || href.IndexOf("Priratec.Windows.Forms.POSJB&pgm=POSJB") >= 0)
                            {
                                //隐藏一般收银作业菜单 
                                //隐藏上传作业菜单
                                //隐藏交班作业菜单
                                if (!ApplicationHelper.SupportOldPosVersion)
                                {
                                    menuItem.Visible = false;
                                }
                            }
                        }

                        if (href.IndexOf("WinForm.aspx?classid=") >= 0)
                        {
                            string _pgm = "";
                            if (xn.Attributes["PGM"] != null)
                                _pgm = xn.Attributes["PGM"].Value;

                            // 取菜单连结的静态网页
                            string tag = "";
                            // Drops the first 23 characters and parses the rest as assembly, '%23'
                            // (an encoded '#'), then class, keeping any query text as the tag.
                            // Example: "CMWinForm.aspx?classid=A.dll%23B.C&pgm=X" becomes
                            // "A.dll%23B.C&pgm=X". The tag is "&pgm=X", and "A.dll%23B.C" turns
                            // into "A,B.C", so AssemblyName is "A" and ClassName is "B.C".
                            href = href.Substring(23);
                            int i = href.IndexOf("&");
                            // With no '&', or a '&' as the very first character, the tag stays
                            // empty and the whole remainder is parsed.
                            if (i > 0)
                            {
                                tag = href.Substring(i, href.Length - i);
                                href = href.Substring(0, i);
                            }
                            href = href.Replace(".dll%23", ",");
                            // Without ".dll%23" the split yields one element and reading assben[1]
                            // throws IndexOutOfRangeException, so these hrefs must carry it.
                            string[] assben = href.Split(',');

                            menuItem.AssemblyName = assben[0];
                            menuItem.ClassName = assben[1];
                            menuItem.Tag = tag;
                            menuItem.PGM = _pgm;
                        }
                        else if (href.ToUpper().StartsWith("NEWFRAME"))
                        {
                            // NEWFRAME links, whose prefix is matched case-insensitively, keep the
                            // whole href as Tag and set no assembly or class.
                            menuItem.Tag = href;
                            if (xn.Attributes["PGM"] != null)
                                menuItem.PGM = xn.Attributes["PGM"].Value;
                        }
                        else
                        {
                            //4.0 以后,所有非C#的项目,全部以WEBCONTAIN(内含browser控件)的方式运行.
                            menuItem.AssemblyName = "UserControls";
                            // PGM is read without a null check, so these nodes must carry PGM. Tag
                            // holds the item key from above (ID, PGM or GUID). Form definitions
                            // added by AddFormDefXml have no ID, so a form with BIL_ID "X1" gets
                            // Tag "FORM_DEF_X1".
                            menuItem.ClassName = "Priratec.Windows.Forms.WebContainer";
                            menuItem.Tag = id;
                            menuItem.PGM = xn.Attributes["PGM"].Value;
                        }
                    }
                    #endregion

                    // 取菜单下属菜单项
                    if (xn.ChildNodes.Count > 0)
                    {
                        // Children are built before the category check below so that it sees their
                        // final visibility. They are added to this item's ChildItems even when
                        // this item is hidden.
                        LoopGetMenuItems(menuItem.ChildItems, xn);
                    }

                    // 表头菜单如果无可用菜单子项，则设置为不可看见（窗口运行）
                    if (menuItem.Visible && xn.Name == "CATEGORY")
                    {
                        // A visible CATEGORY whose children are all hidden, or which has no
                        // children, is hidden too; for example, a category holding two items with
                        // VIEW="F" disappears. Because recursion runs first, this spreads upward
                        // through nested categories. Non-CATEGORY nodes keep their own visibility.
                        bool nochild = true;
                        foreach (CMenuStripItem cmi in menuItem.ChildItems)
                        {
                            if (cmi.Visible)
                            {
                                nochild = false;
                                break;
                            }
                        }
                        if (nochild) menuItem.Visible = false;
                    }

                    // 加入访问过的菜单
                    if (!string.IsNullOrEmpty(menuItem.Text))
                    {
                        // Hidden items are still added to the collection; only untitled ones are
                        // skipped.
                        menuItems.Add(menuItem);
                        if (menuItem.Visible && menuItem.Text != "-" && menuItem.PGM != "")
                        {
                            // Registers each program once in _dtMenu, for visible, non-separator
                            // items with a PGM. Rows.Find searches by the table's primary key,
                            // which must therefore be set. The first item seen with a given PGM
                            // wins, and later duplicates are skipped.
                            DataRow dr = _dtMenu.Rows.Find(menuItem.PGM);
                            if (dr == null)
                            {
                                string title = menuItem.Text;
                                // Entries that open through the DRPBAR assembly get "(PDA)"
                                // appended to the stored title only; menuItem.Text is unchanged.
                                // The row stores PGM, title, the ChineseCap result of the text,
                                // and that result's length.
                                if (menuItem.AssemblyName == "DRPBAR") title += "(PDA)";

                                string spell = ChineseCap(menuItem.Text);
                                _dtMenu.Rows.Add(new object[] { menuItem.PGM, title, spell, spell.Length });
                            }
                        }
                    }

                    // 导入外部菜单
                    if (xn.Attributes["EC"] != null)
                    {
                        // The "EC->" prefix is added after the _dtMenu registration, so _dtMenu
                        // keeps the bare code while the menu item carries the prefix.
                        // tlSelectForm_SelectedIndexChanged removes this same prefix before
                        // passing a PGM to the external application.
                        menuItem.PGM = "EC->" + menuItem.PGM;
                    }

                }
            }
        }
        /// <summary>
        /// Decides whether an OBJECTURI scan entry uses the batch-number screen, from its source
        /// bill (FROM), target bill (TO, passed as billId) and IO. A billId of "SB" or "XE" always
        /// gives true. Otherwise the source picks the rule, and unknown sources give false.
        /// </summary>
        private bool CheckIsBatNoScan(string sourceBill, string billId, string IO)
        {
            if (billId == "SB" || billId == "XE") return true;

            switch (sourceBill)
            {
                // IJ gives true only for IO "I". Otherwise it breaks out and reaches the final
                // false.
                case "IJ":
                    if (IO == "I") return true;
                    break;
                // MO gives false for ML, MC and M3, and true for any other target.
                case "MO":
                    if (billId == "ML" || billId == "MC" || billId == "M3") return false; else return true;
                // TW gives true only for the targets M5, TB and T7.
                case "TW":
                    if (billId == "M5" || billId == "TB" || billId == "T7") return true; else return false;
                // Sources MM, PI, PJ, PQ, BN, ZG, PO and PC share one rule: true for every target
                // except PB. For example, PO with TO "PC" gives true.
                case "MM":
                case "PI":
                case "PJ":
                case "PQ":
                case "BN":
                case "ZG":
                case "PO":
                case "PC":
                    if (billId == "PB") return false; else return true;
                // TY and TI give true unless the target is TY.
                case "TY":
                case "TI":
                    if (billId == "TY") return false; else return true;
                // TP, T6 and TQ give true only for an incoming entry (IO "I") whose target is not
                // TP. For example, T6 with TO "T6" and IO "O" gives false.
                case "TP":
                    if (IO == "I" && billId != "TP") return true; else return false;
                case "T6":
                    if (IO == "I" && billId != "TP") return true; else return false;
                case "TQ":
                    if (IO == "I" && billId != "TP") return true; else return false;
                // TB gives true only when the target is also TB, and TZ gives true only for target
                // T5.
                case "TB":
                    if (billId == "TB") return true; else return false;
                case "TZ":
                    if (billId == "T5") return true; else return false;
                // T5 gives true for IO "I" unless the target is TQ.
                case "T5":
                    if (IO == "I" && billId != "TQ") return true; else return false;
                default:
                    return false;
            }

            // Reached only from the IJ case when IO is not "I".
            return false;

        }
        /// <summary>
        /// 加入特殊访问菜单
        /// </summary>
        private void AddSpecialMenu()
        {
            //表单定义处理
            XmlNode xnFormDef = _xmlDoc.DocumentElement.SelectSingleNode("//*[@PGM='FORM_DEF_MNG']");
            // Fills the FORM_DEF_MNG node only while it is empty, so repeated calls do not add the
            // categories twice. The node is searched anywhere in _xmlDoc, and the first match is
            // used.
            if ((xnFormDef != null) && (xnFormDef.ChildNodes.Count <= 0))
            {
                // One query with two statements, read back as Tables[0] and Tables[1]. The first
                // reads FORM_DEF, with its description column chosen by _langId: "1" gives REM_TW,
                // "2" gives REM_EN, anything else gives REM_CN, aliased to REM. The second reads
                // the FORM_DEF_I category tree.
                string sql = "select BIL_ID,REM_";
                if (_langId.ToLower() == "1")
                {
                    sql += "TW";
                }
                else if (_langId.ToLower() == "2")
                {
                    sql += "EN";
                }
                else
                {
                    sql += "CN";
                }
                sql += " as REM,IDX_NO from FORM_DEF \nselect IDX_NO,NAME,UP from FORM_DEF_I";
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["SQLSTRING"] = sql;
                PriratecDataSet ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", param);
                // Nothing is added unless both forms and categories exist.
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {
                    // htDef collects every category that holds a form, directly or through a
                    // subcategory, by climbing from each form's IDX_NO through UP to the top. For
                    // example, a form in "03", with "03" having UP "01" and "01" having an empty
                    // UP, marks "03" and "01". Rows.Find needs a primary key on Tables[1], and a
                    // category missing from Tables[1] ends the climb without being marked.
                    Hashtable htDef = new Hashtable();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string idxNo = dr["IDX_NO"].ToString();
                        // A form whose category is already marked is skipped, because the whole
                        // chain above it was marked when that category was first reached.
                        if (!htDef.ContainsKey(idxNo))
                        {
                            while (true)
                            {
                                DataRow drMenu = ds.Tables[1].Rows.Find(idxNo);
                                if (drMenu != null)
                                {
                                    htDef[idxNo] = "";
                                    if (!string.IsNullOrEmpty(drMenu["UP"].ToString()))
                                    {
                                        idxNo = drMenu["UP"].ToString();
                                        continue;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    //遍历数据集添加菜单
                    AddFormDefXml(xnFormDef as XmlElement, "", htDef, ds);
                }
            }

            //表单展示WEB端实现处理
            XmlNode xnFormDefWebChart = _xmlDoc.DocumentElement.SelectSingleNode("//MODULE[@PGM='SHOW_DEF_WEBCHART']");
            // Same pattern for web charts, but only a MODULE element with PGM SHOW_DEF_WEBCHART
            // matches. It is likewise filled only while it is empty.
            if ((xnFormDefWebChart != null) && (xnFormDefWebChart.ChildNodes.Count <= 0))
            {
                // Charts come from CUST_INFO rows not marked STOPUSE 'T' that have an IDX_NO, and
                // categories come from MF_FCHART_INDX. The climb below marks categories exactly as
                // for form definitions.
                string sql = " SELECT TABNAME,IDX_NO,INFO_ID FROM CUST_INFO WHERE  ISNULL(STOPUSE,'') <> 'T' AND ISNULL(IDX_NO,'') <> ''  \n SELECT IDX_NO,NAME,UP FROM MF_FCHART_INDX";
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["SQLSTRING"] = sql;
                PriratecDataSet ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", param);

                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {
                    Hashtable htDef = new Hashtable();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string idxNo = dr["IDX_NO"].ToString();
                        if (!htDef.ContainsKey(idxNo))
                        {
                            while (true)
                            {
                                DataRow drMenu = ds.Tables[1].Rows.Find(idxNo);
                                if (drMenu != null)
                                {
                                    htDef[idxNo] = "";
                                    if (!string.IsNullOrEmpty(drMenu["UP"].ToString()))
                                    {
                                        idxNo = drMenu["UP"].ToString();
                                        continue;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    //遍历数据集添加菜单
                    AddFormShowWebChartXml(xnFormDefWebChart as XmlElement, "", htDef, ds);
                }
            }
        }

        /// <summary>
        /// Builds the category tree under xeDef recursively, starting with an empty upDef for the
        /// top level. Each pass appends the marked categories whose UP equals upDef and descends
        /// into each one before moving on. It then appends the forms filed directly under upDef, so
        /// subcategories come before forms within a category, and forms are never placed at the top
        /// level.
        /// </summary>
        private void AddFormDefXml(XmlElement xeDef, string upDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            //递归增加表单分类
            foreach (DataRow dr in dsDef.Tables[1].Select("isnull(UP,'')='" + upDef + "'"))
            {
                // isnull(UP,'') in the Select filter treats a null UP like an empty one, so
                // top-level categories of either kind are found when upDef is empty. Unmarked
                // categories, which have no forms beneath them, are skipped together with their
                // subtree.
                string idxNo = dr["IDX_NO"].ToString();
                if (htDef.ContainsKey(idxNo))
                {
                    XmlElement xeChild = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeChild.SetAttribute("TITLE", dr["NAME"].ToString());
                    xeDef.AppendChild(xeChild);

                    AddFormDefXml(xeChild, idxNo, htDef, dsDef);
                }
            }

            //增加表单菜单
            if (!string.IsNullOrEmpty(upDef))
            {
                // Each form becomes a MENUITEM titled by its localized REM, or by its BIL_ID when
                // REM is empty. With no ID attribute, its key becomes the PGM "FORM_DEF_" +
                // BIL_ID, and its SYSUserDefinedMng1.aspx HREF makes LoopGetMenuItems open it in a
                // WebContainer.
                foreach (DataRow dr in dsDef.Tables[0].Select("IDX_NO='" + upDef + "'"))
                {
                    XmlElement xeChild = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    string rem = dr["REM"].ToString();
                    if (string.IsNullOrEmpty(rem)) rem = dr["BIL_ID"].ToString();
                    xeChild.SetAttribute("TITLE", rem);
                    xeChild.SetAttribute("HREF", "SYSUserDefinedMng1.aspx?bil_id=" + dr["BIL_ID"].ToString());
                    xeChild.SetAttribute("PGM", "FORM_DEF_" + dr["BIL_ID"].ToString());
                    xeDef.AppendChild(xeChild);
                }
            }
        }

        /// <summary>
        /// Builds report menus: one CATEGORY per row of Tables[1], titled by MENU_NAME or by the
        /// default name when it is empty. Then one MENUITEM per report in Tables[0] is placed under
        /// the category with the matching title. Nothing happens when xeDef is null.
        /// </summary>
        private void AddCustomeQueryMenu(XmlElement xeDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            string defaultMenuName = "报表缺省模块";
            if (xeDef != null)
            {
                //自定义报表菜单名字区域
                foreach (DataRow dr in dsDef.Tables[1].Rows)
                {
                    string menutem = string.IsNullOrEmpty(dr["MENU_NAME"].ToString()) ? defaultMenuName : dr["MENU_NAME"].ToString();
                    XmlElement xeMenuChild = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeMenuChild.SetAttribute("TITLE", menutem);
                    xeDef.AppendChild(xeMenuChild);
                }

                //自定义报表具体菜单名字
                foreach (DataRow dr in dsDef.Tables[0].Rows)
                {
                    XmlElement xeChild = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    string strMenuItemName = dr["NAME"].ToString();
                    xeChild.SetAttribute("TITLE", strMenuItemName);
                    // The HREF uses the WinForm.aspx classid form, so LoopGetMenuItems resolves it
                    // to assembly DRPRPT and class Priratec.Windows.Forms.RPTCusQry. Every report
                    // shares PGM CUS_QRY and differs only by its ID attribute.
                    xeChild.SetAttribute("HREF", "CMWinForm.aspx?classid=DRPRPT.dll%23Priratec.Windows.Forms.RPTCusQry&pgm=CUS_QRY&Para=CUSTOM_ID" + dr["ID"].ToString());
                    xeChild.SetAttribute("ID", "CUS_QRY" + dr["ID"].ToString());
                    xeChild.SetAttribute("PGM", "CUS_QRY");

                    //将菜单名字指向相应的菜单区域
                    string strMenu = string.IsNullOrEmpty(dr["MENU_NAME"].ToString()) ? defaultMenuName : dr["MENU_NAME"].ToString();
                    // The '//' path searches the whole owner document, not just xeDef, and takes
                    // the first CATEGORY with that title. A report whose category is not found is
                    // left out.
                    XmlNode xnDef = xeDef.SelectSingleNode("//CATEGORY[@TITLE=" + XPathLiteral(strMenu) + "]");
                    if (xnDef != null) { xnDef.AppendChild(xeChild); };
                }
            }
        }

        /// <summary>
        /// Mirrors AddFormDefXml for web charts: marked categories from MF_FCHART_INDX are nested
        /// by UP, and each chart filed under a category becomes a MENUITEM.
        /// </summary>
        private void AddFormShowWebChartXml(XmlElement xeDef, string upDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            foreach (DataRow dr in dsDef.Tables[1].Select("isnull(UP,'')='" + upDef + "'"))
            {
                string idxNo = dr["IDX_NO"].ToString();
                if (htDef.ContainsKey(idxNo))
                {
                    XmlElement xeChild = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeChild.SetAttribute("TITLE", dr["NAME"].ToString());
                    xeDef.AppendChild(xeChild);

                    AddFormShowWebChartXml(xeChild, idxNo, htDef, dsDef);
                }
            }

            //增加表单菜单
            if (!string.IsNullOrEmpty(upDef))
            {
                foreach (DataRow dr in dsDef.Tables[0].Select("IDX_NO='" + upDef + "'"))
                {
                    XmlElement xeChild = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    string strTitle = dr["TABNAME"].ToString();
                    xeChild.SetAttribute("TITLE", strTitle);
                    // INFO_ID is used both in the WebChartCenter30.aspx HREF and in PGM
                    // "SHOW_DEF_WC_" + INFO_ID. That HREF is neither a WinForm nor a NEWFRAME
                    // link, so LoopGetMenuItems opens it in a WebContainer.
                    xeChild.SetAttribute("HREF", "WebChartCenter30.aspx?info_id=" + dr["INFO_ID"].ToString());
                    xeChild.SetAttribute("PGM", "SHOW_DEF_WC_" + dr["INFO_ID"].ToString());
                    xeDef.AppendChild(xeChild);
                }
            }
        }

        /// <summary>
        /// Builds menu items only for the direct children of ParentMenuItem whose ID equals MenuID.
        /// It applies fewer rules than LoopGetMenuItems: no SVR_HIDE, CLIENT, CASEID or display=
        /// checks, no category hiding and no _dtMenu registration.
        /// </summary>
        private void LoopGetAttMenuItems(CMenuStripItemCollection menuItems, XmlNode ParentMenuItem, string MenuID)
        {
            foreach (XmlNode xn in ParentMenuItem.ChildNodes)
            {
                // ID is read without a null check, so every child must be an element with an ID
                // attribute. Several children matching MenuID each produce an item.
                if (xn.Attributes["ID"].Value == MenuID)
                {
                    // 判断使用浏览器
                    bool isHtml = (xn.Attributes["BROWSER"] == null || xn.Attributes["BROWSER"].Value == "SC");
                    if (isHtml)
                    {
                        // 取菜单序号
                        string id;
                        // Since ID matched above, the key here is always MenuID, and the PGM and
                        // GUID branches are not reached.
                        if (xn.Attributes["ID"] != null)
                            id = xn.Attributes["ID"].Value;
                        else if (xn.Attributes["PGM"] != null)
                            id = xn.Attributes["PGM"].Value;
                        else
                            id = Guid.NewGuid().ToString();

                        // 取菜单是否可见
                        bool visible = (xn.Attributes["VIEW"] == null || CaseInsensitiveComparer.Default.Compare(xn.Attributes["VIEW"].Value, "T") == 0) ? true : false;


                        // 取右边菜单标题
                        CMenuStripItem menuItem = new CMenuStripItem(id);
                        if (xn.Attributes["TITLE"] != null)
                            menuItem.Text = xn.Attributes["TITLE"].Value;

                        // 设置右边菜单是否活动
                        menuItem.Visible = visible;

                        #region 取菜单连结的动态网页

                        // 取菜单连结的网址
                        if (xn.Attributes["HREF"] != null)
                        {
                            // Only WinForm.aspx classid links set an assembly and class; any other
                            // HREF leaves the item without a target.
                            string href = xn.Attributes["HREF"].Value;

                            // 取菜单连结的静态网页
                            if (href.IndexOf("WinForm.aspx?classid=") >= 0)
                            {
                                string _pgm = "";
                                if (xn.Attributes["PGM"] != null)
                                    _pgm = xn.Attributes["PGM"].Value;

                                // 取菜单连结的静态网页
                                string tag = "";
                                // Same parsing as in LoopGetMenuItems: drop 23 characters, split
                                // off the tag at the first '&', then split assembly and class at
                                // ".dll%23".
                                href = href.Substring(23);
                                int i = href.IndexOf("&");
                                if (i > 0)
                                {
                                    tag = href.Substring(i, href.Length - i);
                                    href = href.Substring(0, i);
                                }
                                href = href.Replace(".dll%23", ",");
                                string[] assben = href.Split(',');

                                menuItem.AssemblyName = assben[0];
                                menuItem.ClassName = assben[1];
                                menuItem.Tag = tag;
                                menuItem.PGM = _pgm;
                            }
                        }
                        #endregion

                        // 取菜单下属菜单项
                        if (xn.ChildNodes.Count > 0)
                        {
                            // Descendants go through the full LoopGetMenuItems rules, so the
                            // reduced checks apply to the matched node only.
                            LoopGetMenuItems(menuItem.ChildItems, xn);
                        }

                        // 加入访问过的菜单
                        if (!string.IsNullOrEmpty(menuItem.Text)) menuItems.Add(menuItem);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the tab selected in tlSelectForm; this handler never closes index 0. A modified
        /// CUserControl asks for confirmation first, and answering No keeps the tab open.
        /// </summary>
        private void tlClose_Click(object sender, EventArgs e)
        {
            if (tlSelectForm.SelectedIndex > 0)
            {
                FormInfo formInfo = (FormInfo)tlSelectForm.SelectedItem;
                bool cancel = false;
                CUserControl userControl = formInfo.Control as CUserControl;
                if ((userControl != null) && userControl.Modified)
                {
                    DialogResult dr = CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHECKEDITDATASETALERT"], ResourceHelper.ResourceManager["COMMON.HINT.ALERT"], MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                    {
                        cancel = true;
                    }
                }
                if (!cancel)
                {
                    // The FormInfo is removed from _userControlHt and disposed, except when its
                    // control is the shared _ecContainer. That container is not disposed; instead
                    // the external application is started with "-FROMERP -D" and the container's
                    // window handle as a decimal number.
                    if (userControl != null) userControl.CloseOnBrower();
                    if (_userControlHt.ContainsKey(formInfo.Key))
                    {
                        _userControlHt.Remove(formInfo.Key);
                        if (formInfo.Control != _ecContainer)
                        {
                            formInfo.Dispose();
                        }
                        else
                        {
                            ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP -D " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                            Process.Start(info);
                        }
                    }
                    // The list entry and the tab page are removed at the same position. This
                    // relies on the selection handler keeping tabPage.SelectedIndex equal to
                    // tlSelectForm's index. The last remaining entry is then selected.
                    tlSelectForm.Items.Remove(formInfo);
                    tabPage.TabPages.RemoveAt(tabPage.SelectedIndex);
                    tlSelectForm.SelectedIndex = tlSelectForm.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Switches the visible screen to the entry chosen in tlSelectForm. _currentFormInfo must
        /// already hold a FormInfo before the first change, because it is read without a null
        /// check.
        /// </summary>
        private void tlSelectForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tlSelectForm.SelectedItem != null)
            {
                // When both the old and the new entry live in _ecContainer, the container is not
                // hidden and shown again; only _currentFormInfo moves.
                if (_currentFormInfo.Control == _ecContainer && _currentFormInfo.Control == (tlSelectForm.SelectedItem as FormInfo).Control)
                {
                    _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                }
                else
                {
                    _currentFormInfo.Control.Hide();
                    _currentFormInfo = tlSelectForm.SelectedItem as FormInfo;
                    _currentFormInfo.Control.Show();
                    _currentFormInfo.Control.BringToFront();
                }
                // Keeps tabPage on the same index as the list, which tlClose_Click depends on when
                // it removes pages.
                tabPage.SelectedIndex = tlSelectForm.SelectedIndex;
                // For AppContainer entries, the external application is started again only when
                // the container's PGM differs. It is passed "-FROMERP", the PGM without its "EC->"
                // prefix, and the window handle, so switching back to the program already shown
                // starts nothing.
                if (_currentFormInfo.Control is AppContainer && _ecContainer.PGM != _currentFormInfo.PGM)
                {
                    _ecContainer.PGM = _currentFormInfo.PGM;
                    ProcessStartInfo info = new ProcessStartInfo(_ecContainer.AppFilename, "-FROMERP " + _currentFormInfo.PGM.Replace("EC->", "") + " " + _ecContainer.AppProcess.MainWindowHandle.ToInt64());
                    Process.Start(info);
                }
                SetShowInfo(_currentFormInfo.PGM);
            }
        }
    }
}
