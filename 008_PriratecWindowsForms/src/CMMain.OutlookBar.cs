/*
 * Builds the main window's sidebar and menu bar from an XML menu document. CreateOutlookBar picks
 * the source for that document. Offline it loads a language-specific local file. Online it asks
 * the server first and falls back to role- and language-specific files, then prunes nodes by
 * purchased licences, industry mode, print settings, platform settings and audit settings.
 * BindOutlook turns each top-level group into an OutlookBand with OutlookItem children and, on
 * first bind, caches one menu collection per item title in _menuItemsHt; BindMenu hands the
 * collection for curModule to the menu strip. The click handlers share curCategroy and curModule:
 * they update them, call OutlookRefresh to lay the sidebar out again, and rebuild the menu strip.
 */
namespace Priratec.Windows.Forms {
	#region "using"

	using Common.CommonVar;
	using Priratec;
	using Priratec.Global;
	using Priratec.RemotingManagement.Data;
	using Priratec.Windows.Forms;
	using Priratec.Windows.Forms.Collections;
	using Priratec.Windows.Forms.Properties;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Resources;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;

	#endregion

	#region class CMMain

	public partial class CMMain :  System.Windows.Forms.Form {

		/// <summary>
		/// Fills _xmlDoc (and _xmlDoc1 when online), then binds the sidebar and the menu strip.
		/// Every pruning step has to finish before BindOutlook, because BindOutlook reads the
		/// document and caches menu collections by title on its first bind.
		/// </summary>
		private void CreateOutlookBar() {

			CreateGroupMenuItem();

			//жڻϻϷ
			if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Offline) {
				// Offline, the name is OfflineMenu_ plus a digit chosen from the UI collation, and
				// _langId gets the same digit; for example BIG5 gives "OfflineMenu_2.xml", read
				// from the folder of the executing assembly.
				string FileName = "OfflineMenu_";
				//Ϊȱʡֵ
				switch (CollationHelper.UICollation)
				{
					case ECollation.UTF8:
						this._langId = ("1");
						FileName += "1";
						break;
					case ECollation.BIG5:
						this._langId = ("2");
						FileName += "2";
						break;
					default:
						this._langId = ("0");
						FileName += "0";
						break;
				}
				FileName += ".xml";

				// Offline mode uses only this file: none of the licence, industry, audit or
				// platform pruning below runs, and _xmlDoc1 is not loaded.
				_xmlDoc =XmlDocumentHelper.Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + FileName);
			}
			else {
				// Online, FileName is the folder "MENU", extended with "/" plus the company's
				// industry mode when that mode is set and is not NORMAL; for example mode X gives
				// "MENU/X". The role, include and PDA files are all read from this folder under
				// SystemAddress.
				string FileName = "MENU";
				//޸
				Dictionary<string, object> param_ms = new Dictionary<string, object>();
				param_ms.Add("GET_CUR_MODE", "T");
				param_ms.Add("ITEM", "INDUSTRY_MODE");
				string IndustryMode = CStringDataManager.GetString("SComp.rem", param_ms);
				FileName += (string.IsNullOrEmpty(IndustryMode) || IndustryMode == "NORMAL" ? "" : ("/" + IndustryMode));
				string FileName1 = "Group_";
				// _roleId chooses the prefix of the role menu file; any value not listed keeps
				// "Group_".
				switch (_roleId) {
					case "0":
						FileName1 = "group_";
						break;
					case "1":
						FileName1 = "sale_";
						break;
					case "2":
						FileName1 = "cust_";
						break;
					case "3":
						FileName1 = "yg_";
						break;
					case "4":
						FileName1 = "Supplier_";
						break;
					case "5":
						FileName1 = "cust1_";
						break;
					case "6":
						// m_FlowUser becomes the part of USERID before the last '-', and only when
						// that dash is not the first character; for example "C001-02" gives
						// "C001". Otherwise m_FlowUser keeps the value it already had.
						if (LoginUserHelper.USERID.LastIndexOf('-') > 0) {
							m_FlowUser = LoginUserHelper.USERID.Substring(0, LoginUserHelper.USERID.LastIndexOf('-'));
						}
						Dictionary<string, object> ht_cust_issup = new Dictionary<string, object>();
						ht_cust_issup.Add("CUST_CHK_ISSUP", "T");
						ht_cust_issup.Add("CUS_NO", m_FlowUser);
						// The customer flag is true unless the server answers "T" to
						// CUST_CHK_ISSUP for this customer number.
						m_isCustHd = (CStringDataManager.GetString("Cust.rem", ht_cust_issup) == "T") ? false : true;
						//щ
						Dictionary<string, object> ht_cust_objid = new Dictionary<string, object>();
						ht_cust_objid.Add("CUST_CHK_OBJ_ID", "T");
						ht_cust_objid.Add("CUS_NO", m_FlowUser);
						string ResultOBJ = CStringDataManager.GetString("Cust.rem", ht_cust_objid);
						// An object id of "3" overrides the previous answer, and the login type
						// alone decides: "Cust" gives true, anything else false.
						if (ResultOBJ == "3") {
							if (_loginType == "Cust") {
								m_isCustHd = true;
							}
							else {
								m_isCustHd = false;
							}
						}
						// On the customer side, CHECK_DRP_ID on the customer number chooses
						// between cust_ with flow role "2" and cust1_ with flow role "5".
						// Otherwise Supplier_ with flow role "4" is used. m_FlowRoleId is set only
						// on this role-6 path.
						if (m_isCustHd) {
							string _CustNo = "";
							if (LoginUserHelper.USERID.LastIndexOf('-') > 0) {
								_CustNo = LoginUserHelper.USERID.Substring(0, LoginUserHelper.USERID.LastIndexOf('-'));
							}
							else {
								_CustNo = LoginUserHelper.USERID;
							}
							Dictionary<string, object> ht_check = new Dictionary<string, object>();
							ht_check.Add("CHECK_DRP_ID", _CustNo);
							if (CBooleanDataManager.GetBoolean("User.rem", ht_check)) {
								FileName1 = "cust_";
								m_FlowRoleId = "2";
							}
							else {
								FileName1 = "cust1_";
								m_FlowRoleId = "5";
							}
						}
						else {
							FileName1 = "Supplier_";
							m_FlowRoleId = "4";
						}
						break;
				}
				// The POS product type, compared without regard to case, replaces whatever prefix
				// the role chose.
				if (string.Compare(m_PrdType, "POS", true) == 0) {
					FileName1 = "Pos_";
				}

				string FileName2 = "Include_";
				string FileName3 = "PDA_MENU_";

				// All three file names end with the current language id; for example role "1" with
				// language "0" gives "sale_0.xml", "Include_0.xml" and "PDA_MENU_0.xml".
				_langId = LanguageHelper.CurrentLangID;

				FileName1 += LanguageHelper.CurrentLangID;
				FileName3 += LanguageHelper.CurrentLangID;
				FileName2 += LanguageHelper.CurrentLangID;

				FileName1 += ".xml";
				FileName2 += ".xml";
				FileName3 += ".xml";
                
                // The server is asked first for the menu of this user, language and flow role. For
                // POS the role is sent empty and the login mode is "1".
                Dictionary<string, object> ht_Param = new Dictionary<string, object>();
                ht_Param.Add("SYSFLOWMENU_RESET", "T"); //ˢ˵ʱ߶
                ht_Param.Add("USR", m_FlowUser);
                ht_Param.Add("LANG_ID", _langId);
                ht_Param.Add("ROLE_ID", PrdType == "POS" ? "" : m_FlowRoleId);
                ht_Param.Add("LOGIN_MODE", (PrdType == "POS") ? "1" : "0");
                ht_Param.Add("ISFOR_EDIT", "F");
                ht_Param.Add("TYPE", "1");
                string Result = CStringDataManager.GetString("UPDATEMENU.rem", ht_Param);
                // A non-empty reply is parsed as the whole menu document. The local fallback, with
                // its report nodes and BARCODE merge, is then skipped.
                if (!string.IsNullOrEmpty(Result))
                {
                    _xmlDoc = new System.Xml.XmlDocument();
                    _xmlDoc.LoadXml(Result);
                }

                else
                {
                    _xmlDoc = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + FileName + "\\" + FileName1);
                    // Report menu nodes from _reportTypeMenus are added only to the locally loaded
                    // document.
                    ReportManager.CreateMenuNodes(_xmlDoc, _reportTypeMenus, true);

                    //޸: ĳЩڰݹԵIDGROUP
                    XmlNode nodeBarCode = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE']");
                    // The BARCODE group gets the inner XML of the second child of the PDA file's
                    // first node, appended after its own children. Because InnerXml is rebuilt
                    // from a string, the appended nodes are parsed into this document.
                    if (nodeBarCode != null)
                    {
                        StringBuilder innerXML = new StringBuilder(nodeBarCode.InnerXml);
                        XmlDocument xmlDoc_PDA = new XmlDocument();
                        xmlDoc_PDA.Load(ConfigHelper.AppSettings["SystemAddress"] + FileName + "\\" + FileName3);
                        innerXML.Append(xmlDoc_PDA.FirstChild.ChildNodes[1].InnerXml);
                        nodeBarCode.InnerXml = innerXML.ToString();
                    }
                    // BARCODERN2 is always dropped from a locally loaded menu.
                    XmlNode nodeBarCodeRn2 = _xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODERN2']");
                    if (nodeBarCodeRn2 != null)
                    {
                        nodeBarCodeRn2.ParentNode.RemoveChild(nodeBarCodeRn2);
                    }

			}
                //һ˵ĸвӦģ顣
                _xmlDoc1 = XmlDocumentHelper.Load(ConfigHelper.AppSettings["SystemAddress"] + FileName + "\\" + FileName2);

                //ѾҪʾ¡Ϊ꣬沿ֿģ顣
                string result2 = CStringDataManager.GetString("BizData.rem", new Dictionary<string, object> { { "GET_LICENSEBUY", "" } });
				// GET_LICENSEBUY returns the purchased licences separated by ';', for example
				// "A;B" gives ["A","B"]. When the reply is empty, _lstLicenseBuy is left unchanged
				// and no licence or PDA pruning happens.
				if (!string.IsNullOrEmpty(result2)) {
					_lstLicenseBuy = new List<string>(result2.Split(new char[] { ';' }));

					// Only for case id "999" are nodes carrying a LICENSE attribute removed when
					// their licence is not in the list; any descendants go with the removed node.
					if (_caseId == "999")
					{
						XmlNodeList ndList = this._xmlDoc.DocumentElement.SelectNodes("//*[@LICENSE]");
						if (ndList != null && ndList.Count > 0) {
							foreach (XmlNode nd in ndList) {
								string license = nd.Attributes["LICENSE"].InnerText;
								if (!_lstLicenseBuy.Contains(license)) {
									nd.ParentNode.RemoveChild(nd);
								}
							}
						}
					}

					//PDA
					if (!_lstLicenseBuy.Contains("PdaFullVersion")) {
						// Without PdaFullVersion, Chk53 decides which barcode groups go. With
						// Chk53, BARCODE and BARCODE1 are removed. Without it, BARCODERN is
						// removed along with the CODE_RN_ group for the language: language "1"
						// selects CODE_RN_1 and every other language CODE_RN_0.
						if (_lstLicenseBuy.Contains("Chk53")) {
							XmlNode nodeBarCode = this._xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE']");
							if (nodeBarCode != null) {
								nodeBarCode.ParentNode.RemoveChild(nodeBarCode);
							}

							XmlNode nodeBarCode1 = this._xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODE1']");
							if (nodeBarCode1 != null) {
								nodeBarCode1.ParentNode.RemoveChild(nodeBarCode1);
							}
						}
						else {
							XmlNode nodeBarCode = this._xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='BARCODERN']");
							if (nodeBarCode != null) {
								nodeBarCode.ParentNode.RemoveChild(nodeBarCode);
							}

							string lang = (LanguageHelper.CurrentLangID == "1") ? "1" : "0";
							XmlNode nodeBarCode2 = this._xmlDoc.FirstChild.SelectSingleNode("//GROUP[@PGM='CODE_RN_" + lang + "']");
							if (nodeBarCode2 != null) {
								nodeBarCode2.ParentNode.RemoveChild(nodeBarCode2);
							}
						}
					}
				}

				// chk Regӯҵ湦
				XmlNodeList node = this._xmlDoc.DocumentElement.SelectNodes("//*[@INDUSTRY_MODE!='']");

				// The XPath selects only nodes that have a non-empty INDUSTRY_MODE attribute. Each
				// of them is removed unless it equals _posIndustryMode, while nodes without the
				// attribute always stay.
				foreach (XmlNode nd in node) {
					if (nd.Attributes["INDUSTRY_MODE"].InnerText != this._posIndustryMode) {
						nd.ParentNode.RemoveChild(nd);
					}

				}

				// BARCODE_RPT_R2 entries stay when PDA_USE_BTPRINT is "T" or the company UP_KND is
				// "2"; in every other case all of them are removed.
				if (Convert.ToString(Priratec.Global.CompHelper.Information.DRP_Prop["PDA_USE_BTPRINT"]) != "T")
				{
					if (Convert.ToString(Priratec.Global.CompHelper.Information.CompanyInfo.UP_KND) != "2")
					{
						node = this._xmlDoc.DocumentElement.SelectNodes("//*[@PGM='BARCODE_RPT_R2']");
						foreach (XmlNode nd in node)
						{
							nd.ParentNode.RemoveChild(nd);
						}
					}
					
				}

                // With the platform setting on, the listed PGMs are pruned only inside the INV6_
                // node for the current language, and the pruning recurses through all of its
                // levels.
                if (IsUseHyPlatForm()) { //Ƶƽ̨
                    List<string> pFilterPGM = new List<string> { "SETJFRULE", "DRPJF", "DRPJFEN", "JFClear", "JFRefix", "JFRefix", "JFBatRenrafen", "CardExt", "SETLEVEL", "CARDMEMBEREND", "REP_CARDMEMBERLIST", "REP_CONSIGNEELIST", "B2CUSER_MNG" , "REP_B2CUSER_LIST" , "AUDITB2CUSER","CardChange","REP_CARDCHANGELIST",//ڻ˻
                                                                "FXAPPLYSH","TXSH","BATSMS","CARDAUTOUP_MNG","CARDMEMBER_UPLEVEL","CARDMEMBER_UP","INVRTPROFIT","CARDSOLIST"//ûȨ
                    };//pdaչɾģ

                    node = this._xmlDoc.DocumentElement.SelectNodes("//*[@PGM='INV6_" + LanguageHelper.CurrentLangID + "']");
                    DeepFilterHyPlatFormPgm(node, pFilterPGM);
                }
                //˵Ӹ־λ:970ʾҪȥ
                List<XmlNode> pNodePaList = new List<XmlNode>();
				// Unless SpcUseOldSh is "T", four audit-related entries are removed. When a parent
				// is then left with a single MENUITEM titled "-", that separator goes too, so no
				// lone divider remains. Each parent is recorded for the cleanup below.
				if (CommonHelper.SpcUseOldSh != "T") {
					node = this._xmlDoc.DocumentElement.SelectNodes("//*[@PGM='SYSAUDITDESIGNMNG'] | //*[@PGM='SYSSHMOD'] | //*[@PGM='CHKOBLIGEECHANGE'] | //*[@PGM='CHKAGENT']");

                    //ɾ˿հ˵÷ָ
                    XmlNode xn = null;
                    foreach (XmlNode nd in node)
                    {
                        xn = nd.ParentNode;
                        pNodePaList.Add(xn);
                        xn.RemoveChild(nd);
                        if (xn.ChildNodes.Count == 1 && xn.ChildNodes[0].Name == "MENUITEM" && xn.ChildNodes[0].Attributes["TITLE"] != null && xn.ChildNodes[0].Attributes["TITLE"].Value == "-")
                        {
                            xn.RemoveChild(xn.ChildNodes[0]);
                        }
                    }
						
				}
				//menuû˵ɾ丸ڵ
                foreach (XmlNode itemPaNode in pNodePaList)
                {
                    // A recorded parent that is a CATEGORY and now has no children is detached
                    // from its own parent. A parent recorded twice is detached only once, because
                    // its ParentNode is null after the first removal.
                    if (itemPaNode != null && itemPaNode.ParentNode != null && itemPaNode.Name == "CATEGORY" && itemPaNode.ChildNodes.Count <= 0)
                    {
                        itemPaNode.ParentNode.RemoveChild(itemPaNode);
                    }
                }
            }
			// Binding runs for offline and online documents alike. For POS the flow menu is then
			// pointed at m_PosPgm, which BindOutlook took from the first child of a top-level
			// group.
			BindOutlook();
			BindMenu();
			if (string.Compare(m_PrdType, "POS", true) == 0) {
				this.m_CMFlowMenu.TargetCaption = "";
				this.m_CMFlowMenu.RoleId = ("");
				this.m_CMFlowMenu.LoginMode = ("1");
				this.m_CMFlowMenu.UserId = (m_FlowUser);
				this.m_CMFlowMenu.TargetPGM = (m_PosPgm);
			}
		}

		/// <summary>
		/// Ƶƽ̨
		/// </summary>
		/// <returns></returns>
		private bool IsUseHyPlatForm() {
			// Asks User.rem for the company's MOBILE_SCANHY field and returns true only when the
			// returned dictionary holds "T".
			Dictionary<string, object> ht_Param = new Dictionary<string, object>();
			ht_Param.Add("GET_SPCDROPINFO", "T");
			ht_Param.Add("SPC_COMP", "T");
			ht_Param.Add("FIELDS", "MOBILE_SCANHY");
			Dictionary<string, object> result = CDictionaryDataManager.GetDictionary("User.rem", ht_Param);
			if (result != null && result["MOBILE_SCANHY"].ToString() == "T") {
				return true;
			}
			return false;
		}

		/// <summary>
		/// ǷָֿĸŹܡ
		/// </summary>
		/// <returns></returns>
		private bool IsChwCtrl() {
			// Same lookup as IsUseHyPlatForm, but for the ChkWHCW field; returns true only when it
			// is "T".
			Dictionary<string, object> ht_Param = new Dictionary<string, object>();
			ht_Param.Add("GET_SPCDROPINFO", "T");
			ht_Param.Add("SPC_COMP", "T");
			ht_Param.Add("FIELDS", "ChkWHCW");
			Dictionary<string, object> result = CDictionaryDataManager.GetDictionary("User.rem", ht_Param);
			if (result != null && result["ChkWHCW"].ToString() == "T") {
				return true;
			}
			return false;
		}

		/// <summary>
		/// PDAƵƽδǹܹ
		/// </summary>
		/// <param name="nodeList"></param>
		/// <param name="pFilterPGM"></param>
		private void DeepFilterHyPlatFormPgm(XmlNodeList nodeList, List<string> pFilterPGM) {
			XmlNode node = null;
			// Walks backwards because ChildNodes is live, so a removal does not shift nodes still
			// to be visited. A node with children is filtered recursively and removed once all its
			// children are gone. A leaf is removed when its PGM is in the list. For example, a
			// category holding only DRPJF and CardExt leaves disappears entirely.
			for (int index = nodeList.Count - 1; index >= 0; index--) {
				node = nodeList[index];
				if (node.ChildNodes.Count > 0) {
					DeepFilterHyPlatFormPgm(node.ChildNodes, pFilterPGM);
					if (node.ChildNodes.Count <= 0) {
						node.ParentNode.RemoveChild(node);
					}
				}
				else if (node.Attributes["PGM"] != null) {
					if (pFilterPGM.Contains(node.Attributes["PGM"].InnerText)) {
						node.ParentNode.RemoveChild(node);
					}
					//ԼҲص㿪
					else if (node.Attributes["PGM"].InnerText == "POSDEPDZ") {
						// A POSDEPDZ leaf is kept and its VIEW attribute is set to "T".
						node.Attributes["VIEW"].Value = "T";
					}
				}
			}
		}

		/// <summary>
		/// Clicking the body of a band always makes its category the current one.
		/// </summary>
		private void band_Click(object sender, EventArgs e) {
			OutlookBand band1 = (OutlookBand)sender;
			this.curCategroy = band1.PGM;
			OutlookRefresh();
		}

		private void bandTitle_Click(object sender, EventArgs e) {
			Label lbltitle = (Label)sender;
			OutlookBand band1 = (OutlookBand)lbltitle.Parent;

			// Clicking the title of the band that is already open sets curCategroy to "zzz". After
			// the refresh, only a band with that PGM would be open. Clicking any other band's
			// title opens that band.
			if (band1.PGM == this.curCategroy) {
				this.curCategroy = "zzz";//Ĳm˵Ŀǰһ˵rݹر
			}
			else {
				this.curCategroy = band1.PGM;
			}
			OutlookRefresh();
		}

		/// <summary>
		/// Clicking an item body only changes the current module and the menu strip; unlike the
		/// title click, it leaves the flow menu alone.
		/// </summary>
		private void OutlookItem_Click(object sender, EventArgs e) {
			OutlookItem item = (OutlookItem)sender;
			this.curModule = item.Text;

			OutlookRefresh();
			BindMenu();
		}

		private void OutlookItemTitle_Click(object sender, EventArgs e) {
			//Ӧ˱ʼ̨ҳͿҳ
			if (m_SetParentMode) {
				m_CMFlowMenu.Visible = false;
				return;
			}

			Label lblitemtitle = (Label)sender;
			OutlookItem item = (OutlookItem)lblitemtitle.Parent;
            // INV4_0 opens only when SComp.rem returns "T" for GET_CHKPRD_BARCODE. Otherwise a
            // message is shown and the selection is abandoned before curModule changes.
            if (item.PGM == "INV4_0")
            {
                Dictionary<string, object> ht_param = new Dictionary<string, object>();
                ht_param.Add("GET_CHKPRD_BARCODE", "");
                string yesNo = CStringDataManager.GetString("SComp.rem", ht_param);
                if (yesNo != "T")
                {
                    CMessageBox.Show("当前系统未启用序列号，请前往【营业人资料】中开启");
                    return;
                }
            }
			this.curModule = item.Text;

			// Online, the flow menu is shown, pnlPosNew is hidden, and the flow menu receives the
			// item's caption, role, login mode, user and PGM. For POS the role is empty and the
			// login mode is "1".
			if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online) {
				string pgm = item.PGM;


				//start:֧PDAKeyǵĹܣKey
				if (item.PGM != null && item.PGM.StartsWith("POSA_")) {
					if (ApplicationHelper.SupportOldPosVersion) {
					}
				}
				//end֧PDAKeyǵĹܡ

				if (!this.m_CMFlowMenu.Visible) {
					this.m_CMFlowMenu.Visible = true;
				}
				this.pnlPosNew.Visible = false;
				this.m_CMFlowMenu.TargetCaption = item.Text;
				this.m_CMFlowMenu.RoleId = (PrdType == "POS" ? "" : m_FlowRoleId);
				this.m_CMFlowMenu.LoginMode = ((PrdType == "POS") ? "1" : "0");
				this.m_CMFlowMenu.UserId = (m_FlowUser);
				this.m_CMFlowMenu.TargetPGM = (pgm);
			}

            // Offline, only the sidebar highlight and the menu strip change.
            OutlookRefresh();

			BindMenu();
		}

		private void BindOutlook() {
			// Create a resource manager to retrieve resources.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMMain));

			// Both menu panels stay hidden while the sidebar is rebuilt.
			this.pnl_menu.Visible = false;
			this.menu_list.Visible = false;

			//ı˵ԣж˵ǷѰ󶨹˵
			if (m_hasChangeLang) {
				// After a language change the cache is cleared, so isFirstBind becomes true and
				// the collections are rebuilt in the new language. Otherwise the collections
				// cached on the first bind are reused, and only the sidebar controls are
				// recreated.
				this._menuItemsHt.Clear();
				this._dtMenu.Clear();
			}
			bool isFirstBind = _menuItemsHt.Count <= 0;

			string strCategory = string.Empty;

			//æşҪԭǲҪٰ˷汾ED͵xmlļεģҪӵĲֻ֧Ӧ˷汾
			XmlElement xe = this._xmlDoc.DocumentElement;
            // An empty document leaves the existing sidebar untouched.
            if (xe.ChildNodes.Count > 0) {
				this.pnlAll.Controls.Clear();
				this.SuspendLayout();
				// The first top-level PGM becomes the current category when none is chosen yet.
				if (xe.ChildNodes[0].Attributes["PGM"] != null) {
					strCategory = xe.ChildNodes[0].Attributes["PGM"].Value;
				}
				if (string.IsNullOrEmpty(curCategroy)) {
					curCategroy = strCategory;
				}
				this.OutlookList = new List<OutlookBand>();
				int controlTop = 0;
				bool blnIsCurrentModuleFound = false;
				// ɾָ

				AddSpecialMenu();
				for (int i = 0; i < xe.ChildNodes.Count; i++) {

					XmlNode xn = xe.ChildNodes[i];

					// A node with no CASEID, or an empty one, is shown for every case. Otherwise
					// it is shown only when the value matches _caseId. The same rule applies to
					// the nodes' children.
					string CaseId = string.Empty;
					if (xn.Attributes["CASEID"] != null) {
						CaseId = xn.Attributes["CASEID"].Value.Trim();
					}

					//CASEID ժҪ
					//Ϊ޸NULL
					if (string.IsNullOrEmpty(CaseId) || CaseId == this._caseId) {

						string Category = "";
						if (xn.Attributes["PGM"] != null) {
							Category = xn.Attributes["PGM"].Value;
						}

						//΢ԼںͰ治ʾˡĹܵ˵
						if (string.Compare(m_PrdType, "POS", true) != 0) {
							// The icon number defaults to the group's position plus one. An ICON
							// attribute overrides it with the two characters after the first '_',
							// so "ICO_07x" gives "07", then 7, and images "Menu7" and "Menu7_1".
							// Without '_', IndexOf returns -1 and the first two characters are
							// taken. Characters that are not digits are used as they stand.
							string iconNumber = (i + 1).ToString();
							if (xn.Attributes["ICON"] != null && xn.Attributes["ICON"].Value.Trim() != "") {
								//xmlұҳmenu˵޸IconֺźͰбһաṹ޸ѡС桢С浼ҵزţдΪ31161221212
								iconNumber = xn.Attributes["ICON"].Value.Trim();
								iconNumber = iconNumber.Substring(iconNumber.IndexOf("_")+1,2);
								int tmpIconNumber = 1;
								if(int.TryParse(iconNumber,out tmpIconNumber)){
									iconNumber=tmpIconNumber.ToString();
								}
							}
							OutlookBand band = new OutlookBand(xn.Attributes["TITLE"].Value, Category, (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("Menu" + iconNumber), (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("Menu" + iconNumber + "_1"));
							// Bands are stacked 40 pixels apart. Items of the current band are 28
							// pixels high, while items of other bands get height 0 and add nothing
							// to controlTop.
							band.Top = controlTop;
							controlTop = band.Top + 40;
							band.Width = ScareDpiHelp.ChangToScaleByRato(band.Width, 0.3f);
							band.Click += new System.EventHandler(band_Click);
							band.lbltitle.Click += new System.EventHandler(bandTitle_Click);
							this.pnlAll.Controls.Add(band);
							if (band.PGM == this.curCategroy) {
								band.IsCurrent = true;
							}
							else {
								band.IsCurrent = false;
							}



							//Ѭڵ
							XmlNodeList xnList1 = xn.ChildNodes;
							foreach (XmlNode xnSub1 in xnList1) {
								string CaseId1 = string.Empty;
								if (xnSub1.Attributes["CASEID"] != null) {
									CaseId1 = xnSub1.Attributes["CASEID"].Value.Trim();
								}
								// ժҪ
								if (string.IsNullOrEmpty(CaseId1) || CaseId1 == this._caseId) {
									if (xnSub1.Attributes["TITLE"] != null) {
										//04 Dept - ŹҰİˮ
										OutlookItem item = new OutlookItem(xnSub1.Attributes["TITLE"].Value, (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("MenuArrow"), (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("MenuArrow_1"));
										item.Top = controlTop;
										item.Height = band.IsCurrent ? 28 : 0;
										controlTop = item.Top + (band.IsCurrent ? 28 : 0);
										// The first titled item met becomes curModule when none is
										// set, even if its band is not current.
										if (string.IsNullOrEmpty(curModule)) {
											curModule = item.Text.Trim();
										}
										if (item.Text.Trim() == this.curModule && band.IsCurrent) {
											item.IsCurrent = true;
											blnIsCurrentModuleFound = true;
										}
										if (xnSub1.Attributes["PGM"] != null) {
											item.PGM = xnSub1.Attributes["PGM"].Value;
										}
										item.Refresh();
										item.Click += new System.EventHandler(OutlookItem_Click);
										item.lbltitle.Click += new System.EventHandler(OutlookItemTitle_Click);

										this.pnlAll.Controls.Add(item);
										band.Items.Add(item);

										//ΪעᵱһбѡжѡҲΪ.
										if (item.IsCurrent)
										{
											// Selecting the current item runs the full title
											// click, which also sets up the flow menu. This
											// happens before the band is added to OutlookList and,
											// on first bind, before this group's menu collections
											// are cached.
											this.OutlookItemTitle_Click(item.lbltitle, null);
										}
									}
								}
							} //Ѭڵ
							this.OutlookList.Add(band);
						}
						else {
							// In POS mode no sidebar controls are built. The first child of each
							// matching group overwrites m_PosPgm, curModule and curCategroy, so
							// the last group wins.
							if (xn.ChildNodes.Count > 0 && xn.ChildNodes[0].Attributes["PGM"] != null) {
								m_PosPgm = xn.ChildNodes[0].Attributes["PGM"].Value;
								curModule = xn.ChildNodes[0].Attributes["TITLE"].Value;
								curCategroy = Category;
							}
						}

						//ѹ˵ԣж˵ǷعĹ˵
						if (isFirstBind) {
							// For each child of the group, LoopGetMenuItems builds a collection.
							// Childless INCLUDE_CATEGORY entries are then filled from top-level
							// nodes of _xmlDoc1 that have the same ID.
							XmlNodeList xnList = xn.ChildNodes;
							foreach (XmlNode xnSub in xnList) {
                                if (string.IsNullOrEmpty(curModule)) {
									curModule = xnSub.Attributes["TITLE"].Value;
								}
								CMenuStripItemCollection styles = new CMenuStripItemCollection();
								LoopGetMenuItems(styles, xnSub);
								if (null != _xmlDoc1) {
									foreach (XmlNode x in xnSub.ChildNodes) {
										if (x.Name == "INCLUDE_CATEGORY" && !x.HasChildNodes) {
											//start ժҪ
											foreach (XmlNode xn12 in _xmlDoc1.DocumentElement.ChildNodes) {
												if (x.Attributes["ID"].Value == xn12.Attributes["ID"].Value)
													LoopGetAttMenuItems(styles, xn12.ParentNode, x.Attributes["ID"].Value);
											}
										}
									}
								}
								// A logout entry is always appended last to every collection.
								CMenuStripItem newItem = new CMenuStripItem("##LOGOUT##");
								newItem.PGM = "##LOGOUT##";
								newItem.Text = ResourceHelper.ResourceManager["COMMON.HINT.ZHUXIAO"];
								styles.Add(newItem);

                                //applyһ˵ʱijʱ
                                if (xnSub.Attributes["TITLE"] != null && !this._menuItemsHt.ContainsKey(xnSub.Attributes["TITLE"].Value)) {
                                    //зָֿܲPDAӪ칦
                                    if (xnSub.Attributes["PGM"] != null && xnSub.Attributes["PGM"].Value.Contains("CODE_RN_"))
                                    {
                                        // For CODE_RN_ groups, an empty result from this query
                                        // removes the first visible top-level entry that has
                                        // PRDT_BAR_ADDITION_NB three levels down. The nested
                                        // breaks stop the search at the first match.
                                        DataSet d = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object> { { "PSWD_PROP_PRT_MODID_PDA_SER_BILMOD", "T" } });
                                        if (d == null || d.Tables.Count <= 0 || d.Tables[0].Rows.Count <= 0)
                                        {
                                            CMenuStripItem removeNode = null;
                                            var ichk = styles.Cast<CMenuStripItem>().Where(menuItem => menuItem.Visible);
                                            foreach (CMenuStripItem menuStripItem in ichk)
                                            {
                                                foreach (CMenuStripItem item in menuStripItem.ChildItems.Cast<CMenuStripItem>())
                                                {
                                                    foreach (CMenuStripItem item2 in item.ChildItems.Cast<CMenuStripItem>())
                                                    {
                                                        foreach (CMenuStripItem item3 in item2.ChildItems.Cast<CMenuStripItem>())
                                                        {
                                                            if (item3.PGM == "PRDT_BAR_ADDITION_NB")
                                                            {
                                                                removeNode = menuStripItem;
                                                                break;
                                                            }
                                                        }
                                                        if (removeNode != null)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    if (removeNode != null)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (removeNode != null)
                                                {
                                                    break;
                                                }
                                            }
                                            if (removeNode != null)
                                            {
                                                styles.Remove(removeNode);
                                            }
                                        }
                                    }

									// The collection is cached under its title, which BindMenu
									// later looks up through curModule. A second child with the
									// same title keeps the first child's collection.
									this._menuItemsHt.Add(xnSub.Attributes["TITLE"].Value, styles);
								}
							}
						}
					}
				}
				//Ϊ˴µģʵϲȫ۽̨ģ顣
				if (svLogin)
				{
					// When svLogin is set, an extra band docked at the bottom opens a web
					// container through openSvMenu. It is not added to OutlookList, so
					// OutlookRefresh never moves it or changes its state.
					OutlookBand band = new OutlookBand(ResourceHelper.ResourceManager["SYS.MOBILE.SCAN_INMOBILE"], "ONLINEVS_CLIENTMNG_WEB", (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("Menusw"), (System.Drawing.Image)global::Priratec.Windows.Forms.Properties.Resources.ResourceManager.GetObject("Menusw_1"));
					band.Dock = DockStyle.Bottom;
					band.Width = ScareDpiHelp.ChangToScaleByRato(band.Width, 0.3f);
					band.Click += new System.EventHandler(bandSv_Click);
					band.lbltitle.Click += new System.EventHandler(bandTitleSv_Click);
					this.pnlAll.Controls.Add(band);
				}
				this.ResumeLayout(false);
				if (string.Compare(m_PrdType, "POS", true) != 0) {
					// Outside POS, when there is exactly one band with one item, the sidebar is
					// hidden and that item is opened directly.
					if (this.OutlookList.Count == 1 && this.OutlookList[0].Items.Count == 1) {
						this.pnlAll.Visible = false;
						curModule = this.OutlookList[0].Items[0].Text;
						this.curCategroy = this.OutlookList[0].PGM;
						this.OutlookList[0].Items[0].IsCurrent = true;
						this.OutlookList[0].Items[0].Refresh();
						OutlookItemTitle_Click(OutlookList[0].Items[0].lbltitle, null);
					}
					else {
						this.pnlAll.Visible = true;

						// When the remembered module was not found in the current band, the first
						// item of the current category is opened. If that category is gone or
						// empty, the first item of the first band is opened instead.
						if (!blnIsCurrentModuleFound && !string.IsNullOrEmpty(curCategroy))
						{
							bool isRetMenu = false;
							foreach (OutlookBand o in OutlookList)
							{
								if (o.PGM == this.curCategroy && o.Items.Count>0)
								{
									isRetMenu = true;
									curModule = o.Items[0].Text;
									o.Items[0].IsCurrent = true;
									o.Items[0].Refresh();
									this.OutlookItemTitle_Click(o.Items[0].lbltitle, null);
								}
							}
							if (!isRetMenu && this.OutlookList.Count > 0 && this.OutlookList[0].Items.Count > 0)
							{
								this.curCategroy = this.OutlookList[0].PGM;
								curModule = this.OutlookList[0].Items[0].Text;
								this.OutlookList[0].Items[0].IsCurrent = true;
								this.OutlookList[0].Items[0].Refresh();
								this.OutlookItemTitle_Click(this.OutlookList[0].Items[0].lbltitle, null);
							}
						}
					}
				}
			}
		}

		private void bandSv_Click(object sender, EventArgs e) {
			openSvMenu();
		}

		private void bandTitleSv_Click(object sender, EventArgs e) {
			openSvMenu();
		}

		private void openSvMenu()
		{
			// The entry names the assembly and class to create. CreateFormInfo then opens the
			// entry with an empty second argument.
			CMenuStripItem newItem = new CMenuStripItem("ONLINEVS_CLIENTMNG_WEB");
			newItem.AssemblyName = "UserControls";
			newItem.ClassName = "Priratec.Windows.Forms.WebContainer";
			newItem.PGM = "ONLINEVS_CLIENTMNG_WEB";
			newItem.Tag = "ONLINEVS_CLIENTMNG_WEB";
			newItem.Text = ResourceHelper.ResourceManager["SYS.MOBILE.SCAN_INMOBILE"];

			this.CreateFormInfo(newItem, "");

		}

		/// <summary>
		/// Lays the sidebar out again from the top: 40 pixels per band, and 28 per item of the
		/// current band only. For example, with three bands and the second open with two items, the
		/// tops are 0 and 40, the items sit at 80 and 108, and the third band is at 136.
		/// </summary>
		private void OutlookRefresh() {
			int controlTop = 0;
			foreach (OutlookBand o in this.OutlookList) {
				o.Top = controlTop;

				controlTop = o.Top + 40;
				if (o.PGM == this.curCategroy) {
					o.IsCurrent = true;
					foreach (OutlookItem item in o.Items) {
						item.Top = controlTop;
						controlTop = controlTop + 28;

						// Item texts are trimmed before being compared with curModule, matching
						// how BindOutlook stores it.
						if (item.Text.Trim() == this.curModule) {
							item.IsCurrent = true;
						}
						else {
							item.IsCurrent = false;
						}
						item.Height = 28;
					}
				}
				else {
					o.IsCurrent = false;
					foreach (OutlookItem item in o.Items) {
						item.IsCurrent = false;
						item.Height = 0;
					}
				}
				o.Refresh();
			}


		}

		private void BindMenu() {
			// The menu strip is rebuilt only when curModule names a cached collection; otherwise
			// the strip keeps what it showed before.
			if (!string.IsNullOrEmpty(curModule) && this._menuItemsHt.ContainsKey(this.curModule)) {
				this.menuStripManager1.MenuStripItems = (CMenuStripItemCollection)this._menuItemsHt[this.curModule];
				this.menuStripManager1.BuildMenuStrip(this.mnuMain, Color.White);
			}
		}
	}

	#endregion

}
