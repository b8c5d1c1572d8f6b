/*
 * Shows a clickable flow menu for one program at a time and keeps one drawn panel per program so
 * switching back does not rebuild it. Setting TargetPGM runs LoadFlowMenu, which either shows a
 * cached panel or creates one and fills it through DrawMenu. DrawMenu gets its layout XML from
 * GetMenuDoc, which asks the server first and falls back to a local file. DrawMenu then applies
 * the theme, the size and the header images, and hands each layout node to FlowMenuControl with
 * the click handlers that open screens. SetImage and panel1_Paint redraw the body background and
 * the header from whichever panel is current (m_CurPan).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// User control with a fixed header (panel1) above a body (panel2). The body hosts pnlMain,
    /// which holds the flow-menu panels. The context menu on the whole control offers the
    /// maintenance screen and a refresh.
    /// </summary>
    public class CMFlowMenu : UserControl
    {
        public string TargetPGM
        {
            get { return m_TargetPGM; }
            set
            {
                // A reload happens when the program id changes, or when no panel has been shown
                // yet, so the first assignment always draws even if the value equals the initial
                // "".
                if (m_TargetPGM != value || null == m_CurPan)
                {
                    m_TargetPGM = value;
                    // Null is stored as "" so it can be used as a dictionary key and compared
                    // safely later.
                    if (null == m_TargetPGM) m_TargetPGM = "";
                    // 載入新 Menu
                    LoadFlowMenu();

                }
            }
        }
        private string m_TargetPGM = "";

        private string m_TargetCaption;
        public string TargetCaption
        {
            get { return m_TargetCaption; }
            set
            {
                m_TargetCaption = value;
            }
        }

        private string m_RoleId;
        public string RoleId
        {
            get { return m_RoleId; }
            set
            {
                m_RoleId = value;
            }
        }

        private string m_LoginMode;
        public string LoginMode
        {
            get { return m_LoginMode; }
            set { m_LoginMode = value; }
        }

        private string m_UserId;
        public string UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// Copied into each panel only when that panel is created, so a later change does not reach
        /// panels that are already cached.
        /// </summary>
        public bool ChkSmallFont { get; set; }

        /// <summary>
        /// 清除 FlowMenu 物件的相關資訊
        /// </summary>
        public void InitData()
        {
            // Resets the user context, empties the current panel and the designer panel, and drops
            // the whole cache, so the next TargetPGM assignment takes the first-load path again.
            m_TargetPGM = "";
            m_TargetCaption = "";
            m_RoleId = "";
            m_LoginMode = "";
            if (null != m_CurPan)
            {
                m_CurPan.Controls.Clear();
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.BgImg = null;
                m_CurPan.Bg1Img = null;
                m_CurPan.TitleBG = null;
                m_CurPan.Title = "";
                SetImage(m_CurPan);
            }

            pnlContainer.Controls.Clear();
            pnlContainer.oListLineInfo.Clear();
            pnlContainer.BgImg = null;
            if (null != m_CurPan)
            {
                m_CurPan.Bg1Img = null;
                m_CurPan.TitleBG = null;
                m_CurPan.Title = "";
            }
            SetImage(pnlContainer);

            // Dispose
            foreach (FMPanel bPanel in m_panList.Values)
            {
                // The designer-created pnlContainer is kept because LoadFlowMenu reuses it as the
                // first panel after the cache is emptied; every other cached panel is disposed.
                if (pnlContainer.Name != bPanel.Name)
                { //Controls會自動remove和dispose
                    bPanel.Dispose();
                }
            }
            m_panList.Clear();
            
        }

        /// <summary>
        /// 依程式代號保存的 FlowMenu 畫面
        /// </summary>
        private Dictionary<string, FMPanel> m_panList = new Dictionary<string, FMPanel>();

        /// <summary>
        /// 初始
        /// </summary>
        public CMFlowMenu()
        {
            InitializeComponent();
            // label1 only holds the raw program id written by LoadFlowMenu; it is never shown.
            label1.Visible = false;
        }


        private void CMFlowMenu_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 檢查程式權限
        /// </summary>
        public void CheckRight()
        {
        }


        private void tsmMtnMode_Click(object sender, EventArgs e)
        {
            // The reset screen needs a current program, so without one the user gets a hint
            // instead.
            if (string.IsNullOrEmpty(m_TargetPGM))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.FM_NO_PGM"]);
                return;
            }
            // 調整介面
            Program.MainForm.CreateFormNoMenu("DRPSYS", "Priratec.Windows.Forms.SYSFlowMenuReset", "SYSFLOWMENU_RESET", contextMenuStrip1.Items[0].Text, "&pgm=SYSFLOWMENU_RESET", "");
        }

        /// <summary>
        /// 載入 FlowMenu 資料
        /// </summary>
        private void LoadFlowMenu()
        {
            // 名稱
            label1.Text = m_TargetPGM;

            // 創建介面
            if (m_panList.Count <= 0)
            {
                // 刷新介面            
                // 清除畫面
                if (m_CurPan != null && !m_CurPan.IsDisposed)
                {
                    m_CurPan.Visible = false;
                }
                pnlContainer.Controls.Clear();
                // First load: the designer panel becomes the panel for this program and is cached
                // under its id, so no new FMPanel is created here.
                pnlContainer.MyThemeType = ThemeType.Normal;
                m_CurPan = pnlContainer;
                m_CurPan.ChkSmallFont = ChkSmallFont;
                m_panList.Add(m_TargetPGM, m_CurPan);
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.BgImg = null;
                m_CurPan.Visible = true;

                // 繪出 FlowMenu
                DrawMenu();
                
                return;

            }
            // 製作另一份
            else
            {
                // Later loads hide the current panel first, then show either the cached panel for
                // the new id or a newly built one. Example: A uses pnlContainer, B gets a new
                // panel, and going back to A shows pnlContainer again without redrawing it.
                m_CurPan.Visible = false;
                if (m_panList.ContainsKey(m_TargetPGM))
                {
                    lblDataInfo.Text = TargetCaption;
                    m_CurPan = m_panList[m_TargetPGM];
                    m_CurPan.Visible = true;
                    // A cached panel is not redrawn, so the header and background must be
                    // reapplied from its stored images and theme, and the row height must be
                    // restored to its size.
                    SetImage(m_CurPan);
                    if (!string.IsNullOrEmpty(m_CurPan.Title) && m_CurPan.Title.Trim() != "")
                    {
                        lblDataInfo.Text = m_CurPan.Title.Trim();
                    }
                    
                    tplMain.RowStyles[1].Height = m_CurPan.Height;
                    pnlMain.Width = m_CurPan.Width;
                    pnlMain.Height = m_CurPan.Height;
                }
                else
                {
                    // The panel must be m_CurPan before DrawMenu runs, because DrawMenu fills
                    // m_CurPan; it is added to pnlMain and cached only after drawing.
                    m_CurPan = new FMPanel();
                    m_CurPan.ChkSmallFont = ChkSmallFont;
                    m_CurPan.Anchor = pnlContainer.Anchor;
                    m_CurPan.Location = new Point(0, 0);
                    m_CurPan.BackColor = pnlContainer.BackColor;

                    // 刷新介面
                    DrawMenu();

                    pnlMain.Controls.Add(m_CurPan);

                    m_panList.Add(m_TargetPGM, m_CurPan);
                }
            }
        }

        /// <summary>
        /// 將圖片，背景顏色設定相關資訊
        /// </summary>
        /// <param name="pFmPanel"></param>
        private void SetImage(FMPanel pFmPanel)
        {
            // The body background comes from the panel's BgImg when it has one; otherwise it is
            // the theme colour from ConverBGcolor, with a built-in picture for one program and
            // case id.
            if (pFmPanel.BgImg != null)
            {
                panel2.BackgroundImage = pFmPanel.BgImg;
                panel2.BackgroundImageLayout = ImageLayout.Stretch;
            }
            else
            {
                panel2.BackgroundImage = null;
                panel2.BackgroundImageLayout = ImageLayout.None;
                panel2.BackColor = ConverBGcolor(pFmPanel.MyThemeType);
                if (m_TargetPGM == "CODE_SA_0"
                    && CompInfo.CaseID == "999")
                {
                    panel2.BackgroundImage = Properties.Resources.BG;
                    panel2.BackgroundImageLayout = ImageLayout.Stretch;
                    pFmPanel.Bg1Img = null;
                }
            }
            // The header settings below depend on the current panel, not on the argument, so they
            // are skipped until a panel exists.
            if (m_CurPan == null)
                return;

            //塞背景
            if (m_CurPan.MyThemeType != ThemeType.POS)
            {
                panel1.BackgroundImage = null;
            }
            else if (m_CurPan.Bg1Img != null)
            {
                panel1.BackgroundImage = null;
            }

            // Only the POS theme with a BG1 image gets the tall header, which is 110 instead of 45
            // pixels; the caption label is hidden there because panel1_Paint draws the images
            // instead.
            if (m_CurPan.MyThemeType == ThemeType.POS)
            {
                //因為POS才會加大高度
                if (m_CurPan.Bg1Img != null)
                {
                    panel1.Height = 110;
                    lblDataInfo.Visible = false;
                }
                else
                {
                    panel1.Height = 45;
                    lblDataInfo.Visible = true;
                }
            }
            else
            {
                panel1.Height = 45;
                lblDataInfo.Visible = true;
            }
            // Forces panel1_Paint to run with the new height and images.
            panel1.Invalidate();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (m_CurPan != null && m_CurPan.Bg1Img != null)
            {
                Graphics g = e.Graphics;
                switch (m_CurPan.MyThemeType)
                {
                    case ThemeType.POS:
                        // The BG1 image fills a fixed 270-pixel strip on the left and TitleBG is
                        // stretched over the rest. Example: with a 1000-pixel header, TitleBG is
                        // drawn at x 270 with width 730.
                        g.DrawImage(m_CurPan.Bg1Img, 0, 0, 270, panel1.Height);
                        if (m_CurPan.TitleBG != null)
                            g.DrawImage(m_CurPan.TitleBG, 270, 0, panel1.Width - 270, panel1.Height);
                        break;
                    default:
                        break;
                }
            }
            using (Pen p = new Pen(Color.FromArgb(204, 204, 204), 1))
            {
                // Draws a 1-pixel grey separator two pixels above the bottom of the header,
                // starting 15 pixels from the left, for every theme.
                e.Graphics.DrawLine(p, new Point(15, panel1.Height - 2), new Point(panel1.Width, panel1.Height - 2));
            }
        }

        /// <summary>
        /// 繪出 FlowMenu
        /// </summary>
        private void DrawMenu()
        {
            // 讀取 Flow Menu 設定檔
            XmlDocument oMenuDoc = GetMenuDoc();
            // With no layout document, the panel stays empty and the header shows the caption
            // supplied by the caller.
            if (oMenuDoc == null)
            {
                m_CurPan.BgImg = null;
                SetImage(m_CurPan);
                lblDataInfo.Text = TargetCaption;
                return;
            }
            lblDataInfo.Text = TargetCaption;

            // The layout is read from the first child of the document's first node; its attributes
            // give the theme, title and size, and its children are the controls to draw.
            if (oMenuDoc.FirstChild.ChildNodes.Count > 0)
            {
                FlowMenuControl aFlowMenu = new FlowMenuControl(m_CurPan);
                List<Delegate> lstClickEvent = new List<Delegate>();

                string tImagePath = GetNodeValue(oMenuDoc.FirstChild.ChildNodes[0], "ThemeImage");
                string sThemeName = string.Empty;
                if (!string.IsNullOrEmpty(tImagePath))
                {
                    // ThemeImage is a path relative to the application folder, and only its
                    // directory is used. Example: "Theme\POS\x.jpg" gives the folder "Theme\POS",
                    // so the code looks for TitleBG.jpg and BG1.jpg under <exe dir>\Theme\POS.
                    sThemeName = System.IO.Path.GetDirectoryName(tImagePath);
                    tImagePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + tImagePath;
                }

                m_CurPan.BgImg = null;
                if (!string.IsNullOrEmpty(tImagePath))
                {
                    tImagePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + sThemeName + "\\TitleBG.jpg";
                }
                // When ThemeImage is empty, tImagePath stays "", File.Exists returns false, and
                // both header images become null.
                if (m_CurPan.TitleBG != null) { m_CurPan.TitleBG.Dispose(); m_CurPan.TitleBG = null; }
                if (System.IO.File.Exists(tImagePath) == true)
                {
                    m_CurPan.TitleBG = Image.FromFile(tImagePath);
                }
                else
                {
                    m_CurPan.TitleBG = null;
                }

                if (!string.IsNullOrEmpty(tImagePath))
                {
                    tImagePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + sThemeName + "\\BG1.jpg";
                }
                if (m_CurPan.Bg1Img != null) { m_CurPan.Bg1Img.Dispose(); m_CurPan.Bg1Img = null; }
                if (System.IO.File.Exists(tImagePath) == true)
                {
                    m_CurPan.Bg1Img = Image.FromFile(tImagePath);
                }
                else
                {
                    m_CurPan.Bg1Img = null;
                }

                string tTheme = "";
                tTheme = GetNodeValue(oMenuDoc.FirstChild.ChildNodes[0], "Theme");
                m_CurPan.Title = GetNodeValue(oMenuDoc.FirstChild.ChildNodes[0], "Text");
                if (!string.IsNullOrEmpty(m_CurPan.Title) && m_CurPan.Title.Trim() != "")
                {
                    lblDataInfo.Text = m_CurPan.Title;
                }
                // Theme decides the font position and font colour that are attached to every child
                // node, and SetImage needs it before the size is applied.
                ThemeType aTheme = ConverThemeType(tTheme);
                m_CurPan.MyThemeType = aTheme;
                FontLocation aFontLocation = ConverFontLocation(aTheme);
                SetImage(m_CurPan);
                XmlAttribute aPosAttrFont = oMenuDoc.CreateAttribute("FontLocation");
                aPosAttrFont.Value = aFontLocation.ToString();
                XmlAttribute aPosAttrFontColor = oMenuDoc.CreateAttribute("FontColor");
                aPosAttrFontColor.Value = ConverFontColorStr(aTheme);

                // Width and Height default to 1024 when the attribute is missing or empty; the
                // outer pnlMain is given the same size as the panel.
                if (oMenuDoc.FirstChild.ChildNodes[0].Attributes["Width"] != null && !string.IsNullOrEmpty(oMenuDoc.FirstChild.ChildNodes[0].Attributes["Width"].Value))
                {
                    pnlMain.Width = m_CurPan.Width = Convert.ToInt32(oMenuDoc.FirstChild.ChildNodes[0].Attributes["Width"].Value);
                }
                else
                {
                    pnlMain.Width = m_CurPan.Width = 1024;
                }
                if (oMenuDoc.FirstChild.ChildNodes[0].Attributes["Height"] != null && !string.IsNullOrEmpty(oMenuDoc.FirstChild.ChildNodes[0].Attributes["Height"].Value))
                {
                    pnlMain.Height = m_CurPan.Height = Convert.ToInt32(oMenuDoc.FirstChild.ChildNodes[0].Attributes["Height"].Value);
                }
                else
                {
                    pnlMain.Height = m_CurPan.Height = 1024;
                }
                // Row 1 of tplMain hosts the menu, so its height follows the panel height.
                tplMain.RowStyles[1].Height = m_CurPan.Height;

                // 繪出 Flow Link
                foreach (XmlNode cNode in oMenuDoc.FirstChild.ChildNodes[0].ChildNodes)
                {
                    // Every child node gets the theme's FontLocation and FontColor attributes so
                    // FlowMenuControl can style text without knowing the theme.
                    cNode.Attributes.Append(aPosAttrFont);
                    cNode.Attributes.Append(aPosAttrFontColor);
                    // The list is cleared for each node so that a node receives only the handlers
                    // of its own case: none for line shapes, the button handler for links, and
                    // both the button and the menu-item handlers for round buttons and flow menus.
                    lstClickEvent.Clear();
                    switch (cNode.Name)
                    {
                        // DesUserControl nodes and unknown node names are not drawn.
                        case "DesUserControl":
                            break;
                        case "DesFlowLink":
                            lstClickEvent.Add(new EventHandler(_btn_Click));
                            aFlowMenu.CreateFMControlWin(cNode, lstClickEvent);
                            break;
                        case "DesRoundButton":
                        case "DesFlowMenu":
                            lstClickEvent.Add(new EventHandler(_btn_Click));
                            lstClickEvent.Add(new EventHandler(_tsmItem_Click));
                            aFlowMenu.CreateFMControlWin(cNode, lstClickEvent);
                            break;
                        case "DesFlowLineShape":
                            aFlowMenu.CreateFMControlWin(cNode, lstClickEvent);
                            break;
                        default:
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// 取得 Menu XML 檔
        /// </summary>
        /// <returns></returns>
        private XmlDocument GetMenuDoc()
        {
            var xmlDoc = new XmlDocument();

            try
            {
                string strMenuXml = "";

                var odata = new Dictionary<string, object>();
                odata["SYSFLOWMENU_FLOW"] = "T";
                odata["USR"] = m_UserId;
                odata["LANG_ID"] = GetLanId();
                odata["PGM"] = m_TargetPGM;
                // In login mode "1" the role is sent empty, so the server answers without a role.
                odata["ROLE_ID"] = (m_LoginMode == "1") ? "" : RoleId;
                odata["LOGIN_MODE"] = m_LoginMode;
                odata["ISFOR_EDIT"] = "F";

                // The server reply is the layout XML itself; an empty reply means there is no
                // stored layout and the local file is used.
                strMenuXml = CStringDataManager.GetString("UPDATEMENU.rem", odata);

                //特殊對應rem
                if (String.IsNullOrEmpty(strMenuXml))
                {
                    string strPGM = m_TargetPGM;
                    // Local file name rule. Example: PGM "POSA_MAIN", role "3", industry mode
                    // "NORMAL", without old-POS support gives
                    // <SystemAddress>\FLOW\POSA_NEW_MAIN_3.xml, and mode "RETAIL" gives
                    // FLOW/RETAIL\POSA_NEW_MAIN_3.xml. Role "0" or an empty role adds no suffix.
                    if (strPGM.StartsWith("POSA_") && !ApplicationHelper.SupportOldPosVersion)
                        strPGM = strPGM.Replace("POSA_", "POSA_NEW_");
                    if (!String.IsNullOrEmpty(strPGM) && !string.IsNullOrEmpty(RoleId) && RoleId != "0")
                    {
                        strPGM = strPGM + "_" + RoleId;
                    }
                    string strFloderName = "FLOW";
                    var odata1 = new Dictionary<string, object>();
                    odata1["GET_CUR_MODE"] = "T";
                    odata1["ITEM"] = "INDUSTRY_MODE";
                    string strMode = CStringDataManager.GetString("SComp.rem", odata1);
                    strFloderName = strFloderName + ((String.IsNullOrEmpty(strMode) || strMode == "NORMAL") ? "" : "/" + strMode);
                    string strfilepath = String.Format(@"{0}\{1}.xml", XmlConfig.AppSettings["SystemAddress"], strFloderName + @"\" + strPGM);
                    xmlDoc = XmlDocumentHelper.Load(strfilepath);

                    
                }
                else
                {
                    xmlDoc = new XmlDocument();
                    // With no resolver, no external DTDs or entities are fetched while parsing the
                    // server string.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(strMenuXml);
                    
                }
            }
            catch
            {
                // Any failure in the request, the file load or the parsing becomes null, which
                // DrawMenu treats as "no layout".
                return null;
            }
            return xmlDoc;
        }

        private string GetLanId()
        {
            // Maps the UI collation to the language id the server expects; UTF8 and any other
            // collation send an empty id.
            switch (CollationHelper.UICollation)
            {
                case ECollation.BIG5:
                    return "1";
                case ECollation.GB2312:
                    return "2";
                case ECollation.KOREAN:
                    return "0";
                case ECollation.UTF8:
                default:
                    break;
            }
            return "";
        }

        private string GetNodeValue(XmlNode pNode, string pField)
        {
            // A missing attribute reads as "", so callers only test for an empty string.
            if (pNode.Attributes.GetNamedItem(pField) != null)
            {
                return pNode.Attributes.GetNamedItem(pField).Value;
            }
            return "";
        }

        private void _tsmItem_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            // Only leaf items with a Tag open a screen; items that have sub-items only expand.
            if (item != null && item.DropDownItems.Count == 0 && item.Tag != null)
            {
                // Tag formats: "NEWPAGE:CUS_QRY^X" opens the query screen in a new page with
                // parameter "^X[,]", title X and the item text. "CUS_QRY^X" opens it in place. Any
                // other tag is used directly as the program id.
                if (item.Tag.ToString().StartsWith("NEWPAGE:CUS_QRY^"))
                {
                    string value = item.Tag.ToString().Replace("NEWPAGE:CUS_QRY^", "");
                    Program.MainForm.OpenFormNewPage("CUS_QRY", "^" + value + "[,]", value, item.Text);
                }
                else if (item.Tag.ToString().StartsWith("CUS_QRY^"))
                {
                    Program.MainForm.OpenForm("CUS_QRY", "^" + item.Tag.ToString().Replace("CUS_QRY^", "") + "[,]");
                }
                else
                {
                    Program.MainForm.OpenForm(item.Tag.ToString(), "");
                }
            }
        }

        private void _btn_Click(object sender, EventArgs e)
        {
            // Static flag shared by every instance: a click that arrives while another is still
            // being handled is ignored, and the finally block clears the flag even when opening
            // the screen throws.
            if (m_IsClick)
                return;
            try
            {
                m_IsClick = true;
                var btn = sender as Button;
                if (btn != null)
                {
                    // Button tags follow the same formats as menu items. A blank tag falls back to
                    // the button's own context menu, shown at its centre, and with no context menu
                    // the main form is called with empty ids. Senders that are not buttons are
                    // ignored.
                    if (btn.Tag != null && Convert.ToString(btn.Tag) != "")
                    {
                        if (btn.Tag.ToString().StartsWith("NEWPAGE:CUS_QRY^"))
                        {
                            string value = btn.Tag.ToString().Replace("NEWPAGE:CUS_QRY^", "");
                            Program.MainForm.OpenFormNewPage("CUS_QRY", "^" + value + "[,]", value, btn.Text);
                        }
                        else if (btn.Tag.ToString().StartsWith("CUS_QRY^"))
                        {
                            Program.MainForm.OpenForm("CUS_QRY", "^" + btn.Tag.ToString().Replace("CUS_QRY^", "") + "[,]");
                        }
                        else if (btn.Tag.ToString() == "INVBF")
                        {
                            Program.MainForm.OpenForm("", "");
                        }
                        else
                            Program.MainForm.OpenForm(btn.Tag.ToString(), "");
                    }
                    else if (btn.ContextMenuStrip != null)
                        btn.ContextMenuStrip.Show(btn, btn.Width / 2, btn.Height / 2);
                    else
                        Program.MainForm.OpenForm("", "");
                }
            }
            finally
            {
                m_IsClick = false;
            }
        }

        /// <summary>
        /// 移除指定程式的畫面記錄
        /// </summary>
        /// <param name="pPgm"></param>
        public void RemovePan(string pPgm)
        {
            // Removing an id only drops it from the cache, so the next selection of that program
            // builds and draws a new panel.
            if (m_panList.Count > 0)
            {
                if (m_panList.ContainsKey(pPgm))
                {
                    m_panList.Remove(pPgm);
                }
            }
        }

        public static bool m_IsClick = false;
        private FMPanel m_CurPan;

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh empties the current panel's controls and line data, then redraws it from a
            // freshly requested layout document, picking up server-side changes without switching
            // programs.
            if (m_CurPan != null && !m_CurPan.IsDisposed)
            {
                while (m_CurPan.Controls.Count > 0) m_CurPan.Controls[0].Dispose();
                m_CurPan.Controls.Clear();
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.Refresh();
            }
            if (m_CurPan == null || m_CurPan.IsDisposed)
                return;
            DrawMenu();
            m_CurPan.Refresh();

        }

        public ThemeType ConverThemeType(string pTheme)
        {
            ThemeType aTheme = ThemeType.Normal;
            // Empty or "Default" means Normal; any other text must match a ThemeType name exactly
            // as Enum.Parse reads it, and unknown names fall back to Normal.
            if (!string.IsNullOrEmpty(pTheme) && pTheme != "Default")
            {
                try
                {
                    aTheme = (ThemeType)Enum.Parse(typeof(ThemeType), pTheme);
                }
                catch
                {
                    aTheme = ThemeType.Normal;
                }
            }
            return aTheme;
        }

        public FontLocation ConverFontLocation(ThemeType pThemeType)
        {
            // Normal centres the button text, POS and CUST put it at the bottom, and any other
            // theme keeps the centre.
            FontLocation aFontLocation = FontLocation.Center;
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    aFontLocation = FontLocation.Center;
                    break;
                case ThemeType.POS:
                    aFontLocation = FontLocation.Bottom;
                    break;
                case ThemeType.CUST:
                    aFontLocation = FontLocation.Bottom;
                    break;
                default:
                    break;
            }

            return aFontLocation;
        }

        public string ConverColorStr(ThemeType pThemeType)
        {
            // Returns an HTML colour string per theme, with the Normal value for any theme not
            // listed.
            string tColorStr = "#e8ebed";
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    tColorStr = "#e8ebed";
                    break;
                case ThemeType.POS:
                    tColorStr = "#1384BC";
                    break;
                case ThemeType.CUST:
                    tColorStr = "#DBEDF6";
                    break;
                default:
                    break;
            }

            return tColorStr;
        }

        public Color ConverBGcolor(ThemeType pThemeType)
        {
            // POS gets a solid colour; Normal, CUST and unlisted themes get the same light grey as
            // the designer background.
            Color aBGcolor = Color.FromArgb(249, 249, 250);
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    aBGcolor = Color.FromArgb(249, 249, 250);
                    break;
                case ThemeType.POS:
                    aBGcolor = ColorTranslator.FromHtml("#1384BC");
                    break;
                case ThemeType.CUST:
                    aBGcolor = Color.FromArgb(249, 249, 250);
                    break;
                default:
                    break;
            }

            return aBGcolor;
        }

        public string ConverFontColorStr(ThemeType pThemeType)
        {
            // White text for POS and black for every other theme; DrawMenu passes this to each
            // node as the FontColor attribute.
            string tColorStr = "#000000";
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    tColorStr = "#000000";
                    break;
                case ThemeType.POS:
                    tColorStr = "#FFFFFF";
                    break;
                case ThemeType.CUST:
                    tColorStr = "#000000";
                    break;
                default:
                    break;
            }

            return tColorStr;
        }

        /// <summary>
        /// 轉換語系
        /// </summary>
        public void ChangeLang()
        {
            // Reapplies the localized texts of the two context-menu items for the current UI
            // culture; the rest of the control keeps its loaded texts.
            var resources = new ComponentResourceManager(typeof(CMFlowMenu));
            resources.ApplyResources(btnRefresh, "btnRefresh");
            resources.ApplyResources(tsmMtnMode, "tsmMtnMode");
        }

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private CContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmMtnMode;
        private Label label1;
        private FMPanel pnlContainer;
        private Label lblDataInfo;
        private ToolStripMenuItem btnRefresh;
        private TableLayoutPanel tableLayoutPanel1;
        private CPanel pnlMain;
        private TableLayoutPanel tplMain;

        /// <summary>
        /// Disposes the designer container, which owns the context menu, along with the control.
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
        /// Designer layout: panel1 is the header holding label1 and lblDataInfo; panel2 holds
        /// tplMain, which holds tableLayoutPanel1, which holds pnlMain, which holds pnlContainer,
        /// the first flow-menu panel. The context menu with the maintenance and refresh items is
        /// attached to the whole control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMFlowMenu));
            this.panel2 = new Panel();
            this.tplMain = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlMain = new CPanel();
            this.pnlContainer = new FMPanel();
            this.label1 = new Label();
            this.lblDataInfo = new Label();
            this.panel1 = new Panel();
            this.contextMenuStrip1 = new CContextMenuStrip(this.components);
            this.tsmMtnMode = new ToolStripMenuItem();
            this.btnRefresh = new ToolStripMenuItem();
            this.panel2.SuspendLayout();
            this.tplMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(249, 249, 250);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.tplMain);
            this.panel2.Name = "panel2";
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            // 
            // tplMain
            // 
            resources.ApplyResources(this.tplMain, "tplMain");
            // The row styles stood in the form resources (LayoutSettings), which Mono cannot apply.
            this.tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 1024F));
            this.tplMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tplMain.Name = "tplMain";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FromArgb(249, 249, 250);
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlMain, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.BackColor = Color.Transparent;
            this.pnlMain.Controls.Add(this.pnlContainer);
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = Color.Transparent;
            this.pnlContainer.Bg1Img = null;
            this.pnlContainer.BgImg = null;
            this.pnlContainer.ChkSmallFont = false;
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.MyThemeType = ThemeType.Normal;
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Title = null;
            this.pnlContainer.TitleBG = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lblDataInfo
            // 
            this.lblDataInfo.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblDataInfo, "lblDataInfo");
            this.lblDataInfo.ForeColor = Color.Black;
            this.lblDataInfo.Name = "lblDataInfo";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(249, 249, 250);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblDataInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsmMtnMode,
                this.btnRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // tsmMtnMode
            // 
            this.tsmMtnMode.Name = "tsmMtnMode";
            resources.ApplyResources(this.tsmMtnMode, "tsmMtnMode");
            this.tsmMtnMode.Click += new EventHandler(this.tsmMtnMode_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // CMFlowMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CMFlowMenu";
            this.Load += new EventHandler(this.CMFlowMenu_Load);
            this.panel2.ResumeLayout(false);
            this.tplMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
