/*
 * Turns an XML menu definition into a tree of CMenuStripItem objects and fills the _dtMenu search
 * table along the way. AddSpecialMenu fills placeholder nodes in _xmlDoc with CATEGORY and
 * MENUITEM elements built from database rows. Those generated entries reach the menu only when
 * LoopGetMenuItems later walks the document, where they are treated like hand-written ones.
 * LoopGetMenuItems walks the XML recursively and decides, for each node, whether an item exists
 * and whether it is visible. It also resolves the assembly and class that open the item, and
 * indexes each visible entry once by PGM. LoopGetAttMenuItems builds a single named branch with
 * fewer checks and hands that branch's children to LoopGetMenuItems.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.Utility;
using Microsoft.Win32;
using Priratec.Windows.Forms.Collections;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Web;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using UserControlsLoader;

namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        /// <summary>
        /// Recursively turns every child of prevMenuItem into a CMenuStripItem and appends it to
        /// menuItems. There are two gates. A node that fails the BROWSER or SVR_HIDE test produces
        /// no item at all. A node that fails the VIEW, CLIENT, CASEID or HREF test is still built,
        /// together with its subtree, but is marked invisible. Titled items are added to the
        /// collection, and visible ones that have a PGM are also written to _dtMenu.
        /// </summary>
        private void LoopGetMenuItems(CMenuStripItemCollection menuItems, XmlNode prevMenuItem)
        {
            foreach (XmlNode node in prevMenuItem.ChildNodes)
            {
                // A missing BROWSER attribute counts as viewable; any value other than "SC"
                // removes the node and its whole subtree from the menu.
                bool isViewable = node.Attributes["BROWSER"] == null || node.Attributes["BROWSER"].Value == "SC";
                // SVR_HIDE="T" has an effect only when the OnlineSvcAddress setting is non-empty;
                // without that setting, such nodes are kept.
                if (isViewable && !string.IsNullOrEmpty(ConfigHelper.AppSettings["OnlineSvcAddress"]) &&
                    node.Attributes["SVR_HIDE"] != null && node.Attributes["SVR_HIDE"].Value == "T")
                {
                    isViewable = false;
                }
                if (isViewable)//瀏覽器檢查
                {
                    // The item key prefers ID, then PGM, and falls back to a new GUID, so a node
                    // with neither still gets a unique key, but a different one on every load.
                    string id = string.Empty;
                    if (node.Attributes["ID"] != null)
                    {
                        id = node.Attributes["ID"].Value;
                    }
                    else if (node.Attributes["PGM"] != null)
                    {
                        id = node.Attributes["PGM"].Value;
                    }
                    else
                    {
                        id = Guid.NewGuid().ToString();
                    }
                    // VIEW is compared case-insensitively, so "t" and "T" both show the item; any
                    // other value hides it, and a missing VIEW shows it.
                    bool visible = (node.Attributes["VIEW"] == null || System.Collections.CaseInsensitiveComparer.Default.Compare(node.Attributes["VIEW"].Value, "T") == 0);
                    // Any CLIENT value other than "WIN" hides the item; a missing CLIENT leaves
                    // the VIEW result unchanged.
                    if (node.Attributes["CLIENT"] != null)
                    {
                        if (node.Attributes["CLIENT"].Value != "WIN")
                            visible = false; //不同介面不開啟
                    }
                    string caseId = string.Empty;
                    if (node.Attributes["CASEID"] != null)
                    {
                        caseId = node.Attributes["CASEID"].Value.Trim();
                    }
                    // An OLSVC case overrides every earlier result: the item is visible exactly
                    // when svLogin is true, even if VIEW or CLIENT hid it. Any other non-empty
                    // CASEID must equal _caseId or the item is hidden; an empty CASEID applies to
                    // every case.
                    if (caseId == "OLSVC")
                    {
                        visible = svLogin;
                    }
                    else if (!string.IsNullOrEmpty(caseId) && caseId != (string)_caseId)
                    {
                        visible = false;//不同案例開啟
                    }
                    // This test runs last, so an HREF containing "display=" hides the item even
                    // when the OLSVC case made it visible.
                    if (node.Attributes["HREF"] != null && node.Attributes["HREF"].Value.IndexOf("display=") >= 0)
                    {
                        visible = false; //此類菜單直接隱藏
                    }

                    // The item is created with the visibility settled above; the connection-state
                    // check and the category pruning below can still turn it off.
                    CMenuStripItem menuItem = new CMenuStripItem(id);
                    if (node.Attributes["TITLE"] != null)
                    {
                        menuItem.Text = node.Attributes["TITLE"].Value;
                    }
                    menuItem.Visible = visible;
                    // Nodes carrying OBJECTURI take this branch and never the HREF one below, so
                    // if a node has both attributes, HREF is ignored.
                    if (node.Attributes["OBJECTURI"] != null)
                    {
                        string PGM = "";
                        if (node.Attributes["PGM"] != null)
                        {
                            PGM = node.Attributes["PGM"].Value;
                        }
                        // Packs nine attributes into one caret-separated string in a fixed order.
                        // Each absent attribute becomes an empty field, so positions never shift.
                        // For example, TITLE "A", OBJECTURI "U" and PGM "B" alone give
                        // "A^^^^U^^B^^".
                        string TAGV = string.Format("{0}^{1}^{2}^{3}^{4}^{5}^{6}^{7}^{8}",
                            node.Attributes["TITLE"] != null ? node.Attributes["TITLE"].Value : "",
                            node.Attributes["TYPE"] != null ? node.Attributes["TYPE"].Value : "",
                            node.Attributes["FROM"] != null ? node.Attributes["FROM"].Value : "",
                            node.Attributes["TO"] != null ? node.Attributes["TO"].Value : "",
                            node.Attributes["OBJECTURI"] != null ? node.Attributes["OBJECTURI"].Value : "",
                            node.Attributes["RANGE"] != null ? node.Attributes["RANGE"].Value : "",
                            node.Attributes["PGM"] != null ? node.Attributes["PGM"].Value : "",
                            node.Attributes["IO"] != null ? node.Attributes["IO"].Value : "",
                            node.Attributes["SERBIL_PGM"] != null ? node.Attributes["SERBIL_PGM"].Value : "");

                        // ".dll" is stripped so that only the bare assembly name is stored;
                        // without the attribute the assembly defaults to DRPBAR, which later also
                        // adds the "(PDA)" suffix to the search text.
                        menuItem.AssemblyName = node.Attributes["ASSEMBLY_NAME"] != null ? node.Attributes["ASSEMBLY_NAME"].Value.Replace(".dll", "") : "DRPBAR";

                        menuItem.Tag = TAGV;
                        menuItem.PGM = PGM;
                        // Classes are resolved in this order: an explicit CLASS_NAME wins, then
                        // the exact PGM codes in this chain, then the "_A" and "_WD" suffix tests,
                        // and finally the bill-scan fallback. Because each test is an else-if, an
                        // exact code placed after the suffix tests is reached only when it ends in
                        // neither suffix.
                        if (node.Attributes["CLASS_NAME"] != null)
                        {
                            menuItem.ClassName = node.Attributes["CLASS_NAME"].Value;
                        }
                        else if (PGM == "N_BOX" || PGM == "MO_BOX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBox";
                        }
                        else if (PGM == "STA_JOBMO")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobMo";
                        }
                        else if (PGM == "STA_JOBTZ")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobTz";
                        }
                        else if (PGM == "STA_JOBTW")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpSJobTw";
                        }
                        else if (PGM == "MO_WR")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpEgMo";
                        }
                        else if (PGM == "TZ_WR")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillMrpEgTz";
	                    }     
                        else if (PGM.EndsWith("_A"))
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanAutoMatch";
                        }
                        else if (PGM.EndsWith("_WD"))
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanAutoMatch_WD";
                        }
                        else if (PGM == "N_UNBOX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillUnBox";
                        } 
                        else if (PGM == "N_SMTFEED")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.SMTConfirm";
                        }
						//备料条码录入单
                        else if (PGM == "N_FEED_TL")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillFeedTL";
                        }
                        else if (PGM == "N_QCXC")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillTL_XC";
                        }
                        else if (PGM == "N_QCWX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillTL_WX";
						}
                        else if (PGM == "N_QCTY")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillQcty";
                        }
                        else if (PGM == "PDA_JT_BATCH")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJTBatch";
                        }
                        else if (PGM == "CK_SA_JT" || PGM == "PO_PC_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupBox";
                        }
                        else if (PGM == "SAPB_PCSB_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupCFM";
                        }
                        else if (PGM == "CAN_SA_JT" || PGM == "CAN_PC_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupCAN";
                        }
                        else if (PGM == "CAN_CFM_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanCfm";
                        }
                        else if (PGM == "RN_TR_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanRnTr";
                        }
                        else if (PGM == "CAN_RNTR_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanRnTr";
                        }
                        else if (PGM == "PDA_DX_TRANS")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxTrans";
                        }
                        else if (PGM == "PDA_DX_OPEN")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxOpen";
                        }
                        else if (PGM == "SUPP_PRINT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillSuppBarPrint";
                        }
                        else if (PGM == "BARCODE_PRINT_C")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBarCodePrint";
                        }
                        else if (PGM == "BARCODE_PRINT_BOX_C")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBarCodePrintBox";
                        }
                        else if (PGM == "BILLBAR_PRINT_BOX_C")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.SuppBillBarPrintBox";
                        }
                        else if (PGM == "PDA_JT_CYHDL")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtCyAdjust";
                        }
                        else if (PGM == "PDA_SUP_DXJT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJtDxSup";
                        }
                        else if (PGM == "FIXUD_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupFix";
                        }
                        else if (PGM == "FIX_CFM_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGroupFixCfm";
                        }
                        else if (PGM == "CAN_FIX_JT" || PGM == "CAN_FIXUM_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanGrpCanFix";
                        }
                        else if (PGM == "CAN_CFMFIX_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanCanFixCfm";
                        }
                        else if (PGM == "PDA_FIXJT_BATCH")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillJTBatch";
                        }
                        else if (PGM == "P9_UM_JT")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanP9Um";
                        }
                        else if (PGM == "PDA_PAKCHECK")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillPakCheck";
                        }
                        else if (PGM == "PDA_PAKBAR")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackBar";
                        }
                        else if (PGM == "PDA_PAKREC")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackBar_QM";
                        }
                        else if (PGM == "TZ_WR_BATCH")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillEgTzBatch";
                        }
                        else if (PGM == "N_BOX_CHK")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.ScanBarCheck";
                        } //领料条码集中
                        else if (PGM == "PDA_PAKWL")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPackWL";
                        }
                        else if (PGM == "PDA_PAKMM")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPakMM";
                        }
                        else if (PGM == "PDA_PAKSA")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BilPakSA";
                        }
                        else if (PGM == "PDA_PAKRB")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.PakRollBack";
                        }
                        else if (PGM == "N_CP")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBatNo";
                        }
                        else if (PGM == "EMP_GROUP")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.PdaEmpGroup"; //生产员工分组维护功能
                        }
                        else if (PGM == "PDA_HZERR_HDL")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.HzErrBillHandle";
                        }
                        else if (PGM == "N_BC_BOX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanMix";//混箱包复核
                        }
                        else if (PGM == "N_BX_BOX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanBX";//白箱备货包复核
                        }
                        else if (PGM == "N_CX_BOX")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScanCX";
                        }
						//质量会签和客户会签
                        else if (PGM == "QUA_CONF")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillQualityConfir";
                        }
                        else if (PGM == "CONSIGN_CONF")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillConsignConfir";
                        }
                        else if (PGM == "CK_SA_T")
                        {
                            menuItem.ClassName = "Priratec.Windows.Forms.BillScan_T";
                        } 
                        else
                        {
                            bool isBatScan = false;
                            // Nodes reaching this fallback must carry FROM, TO and IO attributes,
                            // because their values are read without null checks.
                            if (!string.IsNullOrEmpty(node.Attributes["FROM"].Value))
                            {
                                // With a FROM value, the decision passes to CheckIsBatNoScan with
                                // FROM as the source, TO as the bill and IO as the direction; e.g.
                                // FROM "MO" with TO "ML" gives false and the plain BillScan class.
                                isBatScan = CheckIsBatNoScan(node.Attributes["FROM"].Value, node.Attributes["TO"].Value, node.Attributes["IO"].Value);
                            }
                            else
                            {
                                // Without FROM, the result is true only when IO is exactly "I".
                                isBatScan = (node.Attributes["IO"].Value == "I" && node.Attributes["IO"].Value != "IJ");
                            }

                            //PDA的菜单、单据、扫描类别全部统一
                            string sClzName2 = isBatScan ? "BatNo" : "";
                            // The class name is the BillScan base plus an optional "BatNo" suffix,
                            // so the choice is between exactly two classes.
                            menuItem.ClassName = @"Priratec.Windows.Forms.BillScan" + sClzName2;
                        }
                    }
                    else if (node.Attributes["HREF"] != null)
                    {
                        // HREF nodes fall into three kinds: WinForm class links, NEWFRAME forms
                        // opened by the caller, and everything else, which opens in a web
                        // container.
                        string href = node.Attributes["HREF"].Value;
                        //當POS 切換到WX時，不啟用BillPcPos,BillPcSl菜單
                        if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.OnlineServ)
                        {
                            if (href.IndexOf(@"Priratec.Windows.Forms.POSSale&pgm=POSSale") >= 0 ||
                                href.IndexOf(@"Priratec.Windows.Forms.POSSaleTouch&pgm=POSSale") >= 0 
                                || href.IndexOf(@"Priratec.Windows.Forms.POSUpLoad&pgm=POSUpLoad") >= 0
                                || href.IndexOf(@"Priratec.Windows.Forms.POSJB&pgm=POSJB") >= 0
                                )
                            {
                                if (!ApplicationHelper.SupportOldPosVersion)
                                {
                                    menuItem.Visible = false;
                                }
                            }
                        }

                        // The test finds the marker anywhere in the HREF, but the slice below
                        // removes exactly 23 characters, the length of the prefix
                        // "CMWinForm.aspx?classid="; the HREF is expected to start with that
                        // prefix.
                        if (href.IndexOf("WinForm.aspx?classid=") >= 0)
                        {
                            string PGM = "";
                            if (node.Attributes["PGM"] != null)
                            {
                                PGM = node.Attributes["PGM"].Value;
                            }
                            string TAG = "";
                            // Example: "CMWinForm.aspx?classid=Asm.dll%23Ns.FormX&pgm=P1" becomes
                            // "Asm.dll%23Ns.FormX&pgm=P1". The first "&" is at index 18, so
                            // "&pgm=P1" goes into TAG and "Asm.dll%23Ns.FormX" remains. The
                            // replace and split then turn that into assembly "Asm" and class
                            // "Ns.FormX".
                            href = href.Substring(23);
                            int i = href.IndexOf("&");
                            // When there is no "&", or one at index 0, TAG stays empty and the
                            // whole remainder is treated as the class reference.
                            if (i > 0)
                            {
                                TAG = href.Substring(i, href.Length - i);
                                href = href.Substring(0, i);
                            }
                            href = href.Replace(".dll%23", ",");
                            // The split relies on the ".dll%23" separator; without it, ss has a
                            // single element and reading ss[1] throws an IndexOutOfRangeException.
                            string[] ss = href.Split(',');
                            menuItem.AssemblyName = ss[0];
                            menuItem.ClassName = ss[1];
                            menuItem.Tag = TAG;
                            menuItem.PGM = PGM;
                        }
                        else if (href.ToUpper().StartsWith("NEWFRAME"))
                        { //為自行開啟的Form
                            menuItem.Tag = href;
                            if (node.Attributes["PGM"] != null)
                                menuItem.PGM = node.Attributes["PGM"].Value;
                        }
                        //連結網頁
                        else
                        {
                            // Any other HREF opens in WebContainer from UserControls, with the
                            // node key as Tag. PGM is read without a null check, so such nodes
                            // need a PGM attribute. The form-definition and chart items generated
                            // by AddSpecialMenu land here and always set one.
                            menuItem.AssemblyName = "UserControls";
                            menuItem.ClassName = "Priratec.Windows.Forms.WebContainer";
                            menuItem.Tag = id;
                            menuItem.PGM = node.Attributes["PGM"].Value;
                        }
                    }

                    // Children are built before the category check below, so their final
                    // visibility is known. Because inner categories are settled first, a chain of
                    // nested empty categories collapses from the bottom up.
                    if (node.ChildNodes.Count > 0)
                        LoopGetMenuItems(menuItem.ChildItems, node);

                    // Only CATEGORY elements are pruned; a MENUITEM whose children are all hidden
                    // stays visible.
                    if (menuItem.Visible == true && node.Name == "CATEGORY")
                    {
                        //若該項為CATEGORY且無可用功能子項，則不顯示該CATEGORY
                        bool refHideCategory = true;
                        foreach (CMenuStripItem item in menuItem.ChildItems)
                        {
                            if (item.Visible)
                            {
                                refHideCategory = false;
                                break;
                            }
                        }
                        if (refHideCategory)
                        {
                            menuItem.Visible = false;
                        }
                    }

                    // Untitled items are dropped here after their subtree was built, so their
                    // children never appear in the menu either.
                    if (!(string.IsNullOrEmpty(menuItem.Text)))
                    {
                        menuItems.Add(menuItem);

                        // For the search index, the item's PrevMenuStripItem must also be visible
                        // when one is set; it is read only after the item has been added.
                        bool chkMenuVisible = menuItem.Visible;
                        if (chkMenuVisible && menuItem.PrevMenuStripItem != null)
                        {
                            chkMenuVisible = menuItem.PrevMenuStripItem.Visible;
                        }
                        // Separators ("-") and items without a PGM are never indexed.
                        if (chkMenuVisible && menuItem.Text != "-" && menuItem.PGM != "")
                        {
                            // Rows.Find searches _dtMenu by its primary key with the PGM, so only
                            // the first visible item with a given PGM is indexed. Later
                            // duplicates, such as every CUS_QRY entry after the first, are
                            // skipped.
                            DataRow rowFind = _dtMenu.Rows.Find(menuItem.PGM);
                            if (rowFind == null)
                            {
                                string textE = menuItem.Text;
                                if (menuItem.AssemblyName == "DRPBAR")
                                    textE += "(PDA)";
                                // The row stores the PGM, the display text, the ChineseCap result
                                // of the original title and that result's length, in that column
                                // order.
                                string Sort = ChineseCap(menuItem.Text);
                                _dtMenu.Rows.Add(menuItem.PGM, textE, Sort, Sort.Length);
                            }
                        }
                    }

                    // The "EC->" prefix is applied after indexing, so _dtMenu holds the bare PGM
                    // while the menu item carries the prefixed one.
                    if (node.Attributes["EC"] != null)
                    {
                        //為了解決沒有訂製功能模組時，選單權限錯亂的問題
                        //當此菜單被勾選時，同時會勾選EC_USERDEFINED模組
                        menuItem.PGM = "EC->" + menuItem.PGM;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between the batch-number scan form and the plain scan form based on the source
        /// bill (FROM), the target bill (TO) and the IO direction. A target of "SB" or "XE" always
        /// yields true. Otherwise the source selects a rule, and unlisted sources yield false.
        /// Example: source "TW" with target "TB" gives true, and with target "TA" gives false.
        /// </summary>
        private bool CheckIsBatNoScan(string sourceBill, string billId, string IO)
        {
            //板卡為別的單據，但有部分條碼展開，需新增
            if (billId == "SB" || billId == "XE")
            {
                return true;
            }
            switch (sourceBill)
            {
                // For source "IJ", a direction other than "I" breaks out of the switch and reaches
                // the final false.
                case "IJ":
                    if (IO == "I")//進貨倉退和調撥單
                        return true;
                    break;
                case "MO":
                    if (billId != "ML" && billId != "MC" && billId != "M3")
                        return true;
                    else
                        return false;
                case "TW":
                    if (billId == "M5" || billId == "TB" || billId == "T7")
                        return true;
                    else
                        return false;
                // These eight sources share one rule: every target except "PB" scans batch
                // numbers.
                case "MM":
                case "PI":
                case "PJ":
                case "PQ":
                case "BN":
                case "ZG":
                case "PO":
                case "PC":
                    if (billId == "PB")
                        return false;
                    else
                        return true;
                case "TY":
                case "TI":
                    if (billId == "TY")
                        return false;
                    else
                        return true;

                // For these three sources, the direction must be "I" and the target anything but
                // "TP"; e.g. source "T6", target "T7", IO "O" gives false.
                case "TP":
                case "T6":
                case "TQ":
                    if ((IO == "I") && (billId != "TP"))//進貨倉退和調撥單
                        return true;
                    else
                        return false;
                case "TB":
                    if (billId == "TB")
                        return true;
                    else
                        return false;
                case "TZ":
                    if (billId == "T5")
                        return true;
                    else
                        return false;
                // Same shape as the rule above, but here the excluded target is "TQ".
                case "T5":
                    if ((IO == "I") && (billId != "TQ"))//進貨倉退和調撥單
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
            // Reached only from the "IJ" case when the direction is not "I"; every other case
            // returns inside the switch.
            return false;
        }

        /// <summary>
        /// 拼入特殊菜單
        /// </summary>
        private void AddSpecialMenu()
        {
            #region 自定義單據維護菜單
            // Each of the three sections runs only when its placeholder node exists somewhere in
            // _xmlDoc and still has no children, so calling this again after a successful fill
            // adds nothing twice.
            XmlNode _xnFormDef = this._xmlDoc.DocumentElement.SelectSingleNode("//*[@PGM='FORM_DEF_MNG']");
            if (_xnFormDef != null && _xnFormDef.ChildNodes.Count <= 0)
            {
                // 取得資料庫資料
                string SqlStrFD = "select BIL_ID,REM_";
                // The language id picks the REM_ column suffix: "1" gives TW, "2" gives EN and any
                // other value gives CN. The chosen column is aliased to REM, so later code reads a
                // single name.
                if (this._langId.ToLower() == "1")
                {
                    SqlStrFD += "TW";
                }
                else if (this._langId.ToLower() == "2")
                {
                    SqlStrFD += "EN";
                }
                else
                {
                    SqlStrFD += "CN";
                }
                // The two statements in one batch return two tables: Tables[0] holds the forms
                // with their index, and Tables[1] holds the index tree with each node's parent in
                // UP.
                SqlStrFD = SqlStrFD + " as REM,IDX_NO from FORM_DEF \n";
                SqlStrFD += "select IDX_NO,NAME,UP from FORM_DEF_I";
                Dictionary<string, object> dicParts = new Dictionary<string, object>();
                dicParts["SQLSTRING"] = SqlStrFD;
                PriratecDataSet DsFD = CDataSetDataManager.GetDataSet("Query_Service.rem", dicParts);
                // Nothing is added unless both forms and index rows exist.
                if (DsFD.Tables[0].Rows.Count > 0 && DsFD.Tables[1].Rows.Count > 0)
                {
                    // Marks every index node that has at least one form somewhere beneath it. For
                    // a form in index "C", where C's UP is "B", B's UP is "A" and A's UP is empty,
                    // the walk marks C, B and A and stops at A. A form whose index is missing from
                    // Tables[1] marks nothing.
                    Hashtable htFD = new Hashtable();
                    foreach (DataRow _dr in DsFD.Tables[0].Rows)
                    {
                        string _idx = _dr["IDX_NO"].ToString();
                        if (!htFD.ContainsKey(_idx))
                        {
                            while (true)
                            {
                                // Rows.Find looks rows up by primary key, so this walk relies on
                                // Tables[1] being keyed by IDX_NO.
                                DataRow rowFind = DsFD.Tables[1].Rows.Find(_idx);
                                if (rowFind == null)
                                {
                                    break;
                                }
                                htFD[_idx] = "";
                                if (string.IsNullOrEmpty(rowFind["UP"].ToString()))
                                {
                                    break;
                                }
                                else
                                {
                                    _idx = rowFind["UP"].ToString();
                                }
                            }
                        }
                    }
                    // Starting from the empty parent key builds the tree from its root categories
                    // downward; index nodes that were not marked never become categories.
                    this.AddFormDefXml(_xnFormDef as XmlElement, "", htFD, DsFD);
                }
            }
            #endregion

            #region 二次开发功能菜单
            // Entries are read over a separate named connection. Only ONLINE/CUSTOM rows are
            // taken, and only those whose NS_NO is listed in DEF_NS_COMP for
            // LoginUserHelper.COMPNO. Quotes in that number are doubled for the SQL literal.
            XmlNode _xnDevFun = this._xmlDoc.DocumentElement.SelectSingleNode("//*[@PGM='DEV_MENU_LIST']");
            if (_xnDevFun != null && _xnDevFun.ChildNodes.Count <= 0)
            {
                // Any failure while querying or building shows a message box and leaves the
                // placeholder empty, so the rest of the menu still loads.
                try
                {
                    string SqlStrDevFun = "TITLE_";
                    if (this._langId == "1")
                    {
                        SqlStrDevFun += "TW";
                    }
                    else if (this._langId == "2")
                    {
                        SqlStrDevFun += "EN";
                    }
                    else
                    {
                        SqlStrDevFun += "CN";
                    }
                    SqlStrDevFun = "select PGM,UP_PGM," + SqlStrDevFun + " as TITLE,MENU_TYPE,HREF "
                        + "from DEV_MENU where isnull(PRD_TYPE,'')='ONLINE' and isnull(PRD_TYPE1,'')='CUSTOM' and NS_NO in "
                        + "(select NS_NO from DEF_NS_COMP where COMPNO='" + LoginUserHelper.COMPNO.Replace("'", "''") + "')";

                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    dictionary["SQLSTRING"] = SqlStrDevFun;
                    dictionary["CONNECTION"] = "SunSystem";
                    PriratecDataSet DsDevFun = CDataSetDataManager.GetDataSet("Query_Service.rem", dictionary);
                    // AddDevMenuXml runs only when at least one row was returned.
                    if (DsDevFun.Tables[0].Rows.Count > 0)
                    {
                        this.AddDevMenuXml(_xnDevFun as XmlElement, "", DsDevFun);
                    }
                }
                catch
                {
                    CMessageBox.Show("二次开发平台菜单加载失败！");
                }
            }
            #endregion

            //二次开发图表查询
            XmlNode _xnDevWChart = this._xmlDoc.DocumentElement.SelectSingleNode("//MODULE[@PGM='SHOW_DEF_WEBCHART']");
            // The chart placeholder must be a MODULE element, unlike the other two placeholders,
            // which match any element by PGM.
            if (_xnDevWChart != null && _xnDevWChart.ChildNodes.Count <= 0)
            {
                // 取得資料庫資料
                string SqlStrWC = @"
                    SELECT TABNAME,IDX_NO,INFO_ID FROM CUST_INFO WHERE  ISNULL(STOPUSE,'') <> 'T' AND ISNULL(IDX_NO,'') <> '' 
                    SELECT IDX_NO,NAME,UP FROM MF_FCHART_INDX";
                Dictionary<string, object> dicParts = new Dictionary<string, object>();
                dicParts["SQLSTRING"] = SqlStrWC;
                PriratecDataSet DsWC = CDataSetDataManager.GetDataSet("Query_Service.rem", dicParts);
                if (DsWC.Tables[0].Rows.Count > 0 && DsWC.Tables[1].Rows.Count > 0)
                {
                    // Uses the same ancestor-marking walk as the form-definition section, applied
                    // here to the chart index tree in MF_FCHART_INDX.
                    Hashtable htFD = new Hashtable();
                    foreach (DataRow _dr in DsWC.Tables[0].Rows)
                    {
                        string _idx = _dr["IDX_NO"].ToString();
                        if (!htFD.ContainsKey(_idx))
                        {
                            while (true)
                            {
                                DataRow rowFind = DsWC.Tables[1].Rows.Find(_idx);
                                if (rowFind == null)
                                {
                                    break;
                                }
                                htFD[_idx] = "";
                                if (string.IsNullOrEmpty(rowFind["UP"].ToString()))
                                {
                                    break;
                                }
                                else
                                {
                                    _idx = rowFind["UP"].ToString();
                                }
                            }
                        }
                    }
                    this.AddFormShowWebChartXml(_xnDevWChart as XmlElement, "", htFD, DsWC);
                }
            }
        }
        /// <summary>
        /// Recursively mirrors the index tree under xeDef. For the parent key upDef, it first adds
        /// a CATEGORY, with its subtree, for each marked child index. It then adds a MENUITEM for
        /// each form filed directly under upDef, so subcategories always come before forms. The
        /// root call with an empty upDef adds categories only.
        /// </summary>
        private void AddFormDefXml(XmlElement xeDef, string upDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            // Rows with a null or empty UP match the empty key, so they form the root level;
            // single quotes are doubled for the filter expression.
            DataRow[] rowsFind = dsDef.Tables[1].Select("isnull(UP,'')='" + upDef.Replace("'", "''") + "'");
            foreach (DataRow _dr in rowsFind)
            {
                string _idx = _dr["IDX_NO"].ToString();
                if (htDef.ContainsKey(_idx))
                {
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeNew.SetAttribute("TITLE", _dr["NAME"].ToString());
                    xeDef.AppendChild(xeNew);
                    this.AddFormDefXml(xeNew, _idx, htDef, dsDef);
                }
            }

            if (!string.IsNullOrEmpty(upDef))
            {
                // Forms are attached only at non-root levels, matched on their own IDX_NO.
                DataRow[] rowsBil = dsDef.Tables[0].Select("IDX_NO='" + upDef.Replace("'", "''") + "'");
                foreach (DataRow _dr in rowsBil)
                {
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    string _title = _dr["REM"].ToString();
                    // An empty description falls back to the bill id for the title.
                    if (string.IsNullOrEmpty(_title))
                    {
                        _title = _dr["BIL_ID"].ToString();
                    }
                    xeNew.SetAttribute("TITLE", _title);
                    // In LoopGetMenuItems, this HREF and the "FORM_DEF_" PGM make the element a
                    // web-container item. Since it has no ID, its key becomes that PGM.
                    xeNew.SetAttribute("HREF", "SYSUserDefinedMng1.aspx?bil_id=" + _dr["BIL_ID"].ToString());
                    xeNew.SetAttribute("PGM", "FORM_DEF_" + _dr["BIL_ID"].ToString());
                    xeDef.AppendChild(xeNew);
                }
            }
        }

        /// <summary>
        /// Recursively builds the development menu under xeDev from rows whose UP_PGM equals upDev.
        /// Rows of type "P" become MENUITEM entries. Any other row becomes a CATEGORY only when
        /// some row names it as parent, and recursion then fills it. A category whose children are
        /// all empty categories is still created here, and LoopGetMenuItems later hides it.
        /// </summary>
        private void AddDevMenuXml(XmlElement xeDev, string upDev, PriratecDataSet dsDev)
        {
            DataRow[] rowsFind = dsDev.Tables[0].Select("isnull(UP_PGM,'')='" + upDev.Replace("'", "''") + "'");
            foreach (DataRow _dr in rowsFind)
            {
                string _pgm = _dr["PGM"].ToString();
                string _title = _dr["TITLE"].ToString();
                // An empty title falls back to the PGM code.
                if (string.IsNullOrEmpty(_title))
                {
                    _title = _dr["PGM"].ToString();
                }
                if (_dr["MENU_TYPE"].ToString() == "P")
                {
                    XmlElement xeNew = xeDev.OwnerDocument.CreateElement("MENUITEM");
                    xeNew.SetAttribute("TITLE", _title);
                    // An empty HREF is replaced by "X", so the entry still has an HREF and becomes
                    // a web-container item in LoopGetMenuItems rather than an item with no target.
                    if (string.IsNullOrEmpty(_dr["HREF"].ToString()))
                    {
                        xeNew.SetAttribute("HREF", "X");
                    }
                    else
                    {
                        xeNew.SetAttribute("HREF", _dr["HREF"].ToString());
                    }
                    // The prefixed value is the generated PGM; since no ID is set, it also becomes
                    // the item key.
                    xeNew.SetAttribute("PGM", "DEV_MENU_" + _dr["PGM"].ToString());
                    xeDev.AppendChild(xeNew);
                }
                else
                {
                    // Children are looked up before the category is created, so a non-P row
                    // without children adds nothing.
                    DataRow[] rowsChild = dsDev.Tables[0].Select("isnull(UP_PGM,'')='" + _pgm.Replace("'", "''") + "'");
                    if (rowsChild.Length > 0)
                    {
                        XmlElement xeNew = xeDev.OwnerDocument.CreateElement("CATEGORY");
                        xeNew.SetAttribute("TITLE", _title);
                        xeDev.AppendChild(xeNew);
                        this.AddDevMenuXml(xeNew, _pgm, dsDev);
                    }
                }
            }
        }

        /// <summary>
        /// Groups custom query entries under categories named after MENU_NAME. Tables[1] supplies
        /// one CATEGORY per row and Tables[0] one MENUITEM per query. An empty MENU_NAME on either
        /// side maps to the same fixed default title, so unnamed categories and unnamed queries end
        /// up together. Nothing happens when xeDef is null.
        /// </summary>
        private void AddCustomeQueryMenu(XmlElement xeDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            string strTmp = "报表缺省模块";
            if (xeDef != null)
            {
                foreach (DataRow _dr in dsDef.Tables[1].Rows)
                {
                    string _menuName = string.IsNullOrEmpty(_dr["MENU_NAME"].ToString()) ? strTmp : _dr["MENU_NAME"].ToString();
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeNew.SetAttribute("TITLE", _menuName);
                    xeDef.AppendChild(xeNew);

                }

                foreach (DataRow _dr in dsDef.Tables[0].Rows)
                {
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    string _title = _dr["NAME"].ToString();
                    xeNew.SetAttribute("TITLE", _title); 
                    // Every query item shares the PGM CUS_QRY and is told apart by its ID
                    // attribute, which appends the query's ID; the same ID is also passed in the
                    // HREF after CUSTOM_ID.
                    xeNew.SetAttribute("HREF", "CMWinForm.aspx?classid=DRPRPT.dll%23Priratec.Windows.Forms.RPTCusQry&pgm=CUS_QRY&Para=CUSTOM_ID" + _dr["ID"].ToString());
                    xeNew.SetAttribute("ID", "CUS_QRY" + _dr["ID"].ToString());
                    xeNew.SetAttribute("PGM", "CUS_QRY");
                    string _menuName = string.IsNullOrEmpty(_dr["MENU_NAME"].ToString()) ? strTmp : _dr["MENU_NAME"].ToString();
                    // The XPath starts with "//", so it searches the whole document for the first
                    // CATEGORY with that title, not only the part under xeDef. A query whose
                    // category is not found is dropped, and when titles repeat, all matching
                    // queries go to the first one.
                    XmlNode xnCtg = xeDef.SelectSingleNode("//CATEGORY[@TITLE=" + XPathLiteral(_menuName) + "]");
                    if (xnCtg != null)
                    {
                        xnCtg.AppendChild(xeNew);
                    }
                }
            }
        }

        private static string XPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Uses the same recursive layout as AddFormDefXml, applied to chart index rows: marked
        /// child indexes become nested categories first, and then charts filed under a non-empty
        /// upDef become items.
        /// </summary>
        private void AddFormShowWebChartXml(XmlElement xeDef, string upDef, Hashtable htDef, PriratecDataSet dsDef)
        {
            DataRow[] rowsFind = dsDef.Tables[1].Select("isnull(UP,'')='" + upDef.Replace("'", "''") + "'");
            foreach (DataRow _dr in rowsFind)
            {
                string _idx = _dr["IDX_NO"].ToString();
                if (htDef.ContainsKey(_idx))
                {
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("CATEGORY");
                    xeNew.SetAttribute("TITLE", _dr["NAME"].ToString());
                    xeDef.AppendChild(xeNew);
                    this.AddFormShowWebChartXml(xeNew, _idx, htDef, dsDef);
                }
            }

            if (!string.IsNullOrEmpty(upDef))
            {
                DataRow[] rowsBil = dsDef.Tables[0].Select("IDX_NO='" + upDef.Replace("'", "''") + "'");
                foreach (DataRow _dr in rowsBil)
                {
                    XmlElement xeNew = xeDef.OwnerDocument.CreateElement("MENUITEM");
                    // Chart items take their title from TABNAME with no fallback. They open
                    // WebChartCenter30.aspx with the INFO_ID and use "SHOW_DEF_WC_" plus INFO_ID
                    // as their PGM; with no ID set, that PGM is also their key.
                    string _title = _dr["TABNAME"].ToString();
                    xeNew.SetAttribute("TITLE", _title);
                    xeNew.SetAttribute("HREF", "WebChartCenter30.aspx?info_id=" + _dr["INFO_ID"].ToString());
                    xeNew.SetAttribute("PGM", "SHOW_DEF_WC_" + _dr["INFO_ID"].ToString());
                    xeDef.AppendChild(xeNew);
                }
            }
        }

        /// <summary>
        /// Builds only those direct children of ParentMenuItem whose ID equals MenuID, applying
        /// just the BROWSER and VIEW checks. The CLIENT, CASEID and SVR_HIDE checks, category
        /// pruning and search indexing are not applied to the matched node itself. Its children go
        /// through LoopGetMenuItems and get the full set of rules.
        /// </summary>
        private void LoopGetAttMenuItems(CMenuStripItemCollection menuItems, XmlNode ParentMenuItem, string MenuID)
        {
            foreach (XmlNode node in ParentMenuItem.ChildNodes)
            {
                // ID is read without a null check, so every child of ParentMenuItem must carry an
                // ID attribute.
                if (node.Attributes["ID"].Value == MenuID)
                {
                    bool isViewable = node.Attributes["BROWSER"] == null || node.Attributes["BROWSER"].Value == "SC";
                    if (isViewable)//瀏覽器檢查
                    {
                        // Since the ID has already matched MenuID, the key here is always MenuID.
                        string id = string.Empty;
                        if (node.Attributes["ID"] != null)
                        {
                            id = node.Attributes["ID"].Value;
                        }
                        else if (node.Attributes["PGM"] != null)
                        {
                            id = node.Attributes["PGM"].Value;
                        }
                        else
                        {
                            id = Guid.NewGuid().ToString();
                        }
                        bool visible = (node.Attributes["VIEW"] == null ||
                            System.Collections.CaseInsensitiveComparer.Default.Compare(node.Attributes["VIEW"].Value, "T") == 0);
                        CMenuStripItem menuItem = new CMenuStripItem(id);
                        if (node.Attributes["TITLE"] != null)
                        {
                            menuItem.Text = node.Attributes["TITLE"].Value;
                        }
                        menuItem.Visible = visible;
                        // Only WinForm class links are resolved here, with the same 23-character
                        // slice as in LoopGetMenuItems; other HREF kinds and OBJECTURI nodes get
                        // no assembly or class.
                        if (node.Attributes["HREF"] != null)
                        {
                            string href = node.Attributes["HREF"].Value;
                            if (href.IndexOf("WinForm.aspx?classid=") >= 0)
                            {
                                string PGM = "";
                                if (node.Attributes["PGM"] != null)
                                {
                                    PGM = node.Attributes["PGM"].Value;
                                }
                                string TAG = "";
                                href = href.Substring(23);
                                int i = href.IndexOf("&");
                                if (i > 0)
                                {
                                    TAG = href.Substring(i, href.Length - i);
                                    href = href.Substring(0, i);
                                }
                                href = href.Replace(".dll%23", ",");
                                string[] ss = href.Split(',');
                                menuItem.AssemblyName = ss[0];
                                menuItem.ClassName = ss[1];
                                menuItem.Tag = TAG;
                                menuItem.PGM = PGM;
                            }
                        }

                        if (node.ChildNodes.Count > 0)
                            LoopGetMenuItems(menuItem.ChildItems, node);

                        // As in LoopGetMenuItems, an untitled match is discarded together with its
                        // subtree.
                        if (!(string.IsNullOrEmpty(menuItem.Text)))
                            menuItems.Add(menuItem);
                    }
                }
            }
        }
    }
}
