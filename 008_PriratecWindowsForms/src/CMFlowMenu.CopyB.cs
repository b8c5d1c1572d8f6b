/*
 * Shows a clickable flow diagram for the program code in TargetPGM. It builds one FMPanel per
 * program code and keeps them in m_panList, so switching back to a program only changes which
 * panel is visible. Setting TargetPGM calls LoadFlowMenu, which either reuses a cached panel or
 * has DrawMenu fetch the layout XML through GetMenuDoc (server first, local file second) and pass
 * each node to a FlowMenuControl that creates the buttons, menus and lines. SetImage and the two
 * Paint handlers then style the body and title bar from the current panel's theme and images.
 * RoleId, LoginMode and UserId must be set before TargetPGM, because they are read while the
 * layout is fetched.
 */
using System.IO;
using System.Management;
using System.Xml;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using System.Collections.Generic;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using System.Drawing;
using Priratec.Web.DataCache;
using Priratec.Windows.Assistant;

namespace Priratec.Windows.Forms
{
    public partial class CMFlowMenu : UserControl
    {

        #region Private Member Variables

        /// <summary>
        /// Program code whose flow menu is shown; the setter keeps it non-null so it can serve as a
        /// dictionary key and as a file name.
        /// </summary>
        private string m_TargetPGM = "";
        private string m_TargetCaption;
        private string m_RoleId;
        private string m_LoginMode;
        private string m_UserId;
        /// <summary>
        /// Panel currently visible inside panel2; it is null until the first LoadFlowMenu, and
        /// SetImage and both Paint handlers read it to decide what to draw.
        /// </summary>
        private FMPanel m_CurPan;
        /// <summary>
        /// Static, so it is shared by every instance of this control: while one button click is
        /// being handled, clicks on any flow menu are ignored.
        /// </summary>
        public static bool m_IsClick = false;

        /// <summary>
        /// Cache of drawn panels keyed by program code; the first entry is always the designer's
        /// pnlContainer, and later ones are created in LoadFlowMenu.
        /// </summary>
        Dictionary<String, FMPanel> m_panList = new Dictionary<string, FMPanel>();
        #endregion


        #region Public Properties

        public string TargetPGM
        {
            get { return m_TargetPGM; }
            set
            {
                // Reloads when the code changes, and also while nothing has been drawn yet, so
                // even a first assignment of "" builds the initial panel; assigning the same code
                // again while a panel is shown does nothing.
                if (m_TargetPGM != value || m_CurPan == null)
                {
                    m_TargetPGM = value;
                    if (m_TargetPGM == null)
                    {
                        m_TargetPGM = "";
                    }
                    LoadFlowMenu();
                }
            }
        }
        public string TargetCaption
        {
            get { return m_TargetCaption; }
            set { m_TargetCaption = value; }
        }
        public string RoleId
        {
            get { return m_RoleId; }
            set { m_RoleId = value; }
        }

        public string LoginMode
        {
            get { return m_LoginMode; }
            set { m_LoginMode = value; }

        }

        public string UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        /// <summary>
        /// Returns the control to its unloaded state: UserId is kept, every cached panel except
        /// pnlContainer is disposed, and the cache is emptied. m_CurPan keeps its reference, so the
        /// next TargetPGM change takes the first-time path in LoadFlowMenu and redraws into
        /// pnlContainer.
        /// </summary>
        public void InitData()
        {
            m_TargetPGM = "";
            m_TargetCaption = "";
            m_RoleId = "";
            m_LoginMode = "";
            if (m_CurPan != null)
            {
                m_CurPan.Controls.Clear();
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.BgImg = null;
                this.ReleaseImage(m_CurPan.Bg1Img);
                this.ReleaseImage(m_CurPan.TitleBG);
                m_CurPan.Bg1Img = null;
                m_CurPan.TitleBG = null;
                m_CurPan.Title = "";
                SetImage(m_CurPan);
            }
            // pnlContainer is cleared separately because m_CurPan may be a different cached panel
            // at this point.
            this.pnlContainer.Controls.Clear();
            this.pnlContainer.oListLineInfo.Clear();
            this.pnlContainer.BgImg = null;
            if (m_CurPan != null)
            {
                this.ReleaseImage(this.pnlContainer.Bg1Img);
                this.ReleaseImage(this.pnlContainer.TitleBG);
                this.pnlContainer.Bg1Img = null;
                this.pnlContainer.TitleBG = null;
                this.pnlContainer.Title = "";
            }
            SetImage(pnlContainer);
            // pnlContainer is skipped because it belongs to the designer's control tree and is
            // reused on the next load.
            foreach (FMPanel o in m_panList.Values)
            {
                if (this.pnlContainer.Name != o.Name)
                {
                    o.Dispose();
                }
            }
            m_panList.Clear();
        }
        public void ChangeLang()
        {
            // Re-reads only the two context menu texts for the current UI culture; the drawn flow
            // panels keep their text until they are rebuilt.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMFlowMenu));
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            resources.ApplyResources(this.tsmMtnMode, "tsmMtnMode");
        }
        #endregion

        #region Methods

        public CMFlowMenu()
        {
            InitializeComponent();
            // label1 receives the program code in LoadFlowMenu but is never shown.
            this.label1.Visible = false;
        }

        private void CMFlowMenu_Load(object sender, EventArgs e)
        {
          
        }

        public void CheckRight()
        {
        }

        private void tsmMtnMode_Click(object sender, EventArgs e)
        {
            // The reset screen works on the current program, so nothing opens until a flow menu
            // has been chosen.
            if (String.IsNullOrEmpty(m_TargetPGM))
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.FM_NO_PGM"]);
                return;
            }
            // The caption passed is the text of the first context menu item, which is tsmMtnMode
            // itself.
            Program.MainForm.CreateFormNoMenu("DRPSYS", "Priratec.Windows.Forms.SYSFlowMenuReset", "SYSFLOWMENU_RESET", this.contextMenuStrip1.Items[0].Text, "&pgm=SYSFLOWMENU_RESET", "");
        }

        /// <summary>
        /// 取得流程圖定義
        /// </summary>
        private void LoadFlowMenu()
        {
            label1.Text = m_TargetPGM;
            // An empty cache means nothing has been drawn since construction or InitData, so the
            // designer's pnlContainer is reused instead of creating a new panel.
            if (m_panList.Count <= 0)
            {//第一次
                if (m_CurPan != null && !m_CurPan.IsDisposed)
                {
                    m_CurPan.Visible = false;
                }
                pnlContainer.Controls.Clear();
                pnlContainer.MyThemeType = ThemeType.Normal;
                m_CurPan = this.pnlContainer;
                // The panel is registered before DrawMenu runs, so the key exists even if drawing
                // throws.
                this.m_panList.Add(m_TargetPGM, m_CurPan);
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.BgImg = null;
                m_CurPan.Visible = true;
                this.DrawMenu();
                return;
            }
            // The old panel is hidden rather than removed, so returning to its program is only a
            // visibility switch, with no new server request.
            m_CurPan.Visible = false;
            if (m_panList.ContainsKey(m_TargetPGM))
            {
                // TargetCaption is shown first and is replaced by the Title stored from that
                // panel's layout when one exists.
                lblDataInfo.Text = TargetCaption;
                m_CurPan = m_panList[m_TargetPGM];
                m_CurPan.Visible = true;
                // Images and the title bar height are reapplied because panel2 and panel1 are
                // shared by all cached panels.
                this.SetImage(m_CurPan);
                if (!string.IsNullOrEmpty(m_CurPan.Title) && m_CurPan.Title.Trim() != "")
                {
                    lblDataInfo.Text = m_CurPan.Title.Trim();
                }
                return;
            }
            else
            {
                // A new panel copies pnlContainer's anchor, position, size and colour so that it
                // covers exactly the same area.
                m_CurPan = new FMPanel();
                m_CurPan.Anchor = pnlContainer.Anchor;
                m_CurPan.Location = pnlContainer.Location;
                m_CurPan.Size = pnlContainer.Size;
                m_CurPan.BackColor = pnlContainer.BackColor;
                // The panel is drawn before it is added to panel2 and cached; its layout comes
                // from GetMenuDoc with the current role and login settings.
                this.DrawMenu();
                this.panel2.Controls.Add(m_CurPan);
                m_panList.Add(m_TargetPGM, m_CurPan);
            }
        }

        /// <summary>
        /// Applies the given panel's images to the shared panels: panel2 gets BgImg stretched or,
        /// without it, the theme colour; panel1 gets a title image and a height chosen by
        /// m_CurPan's theme.
        /// </summary>
        private void SetImage(FMPanel pFmPanel)
        {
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
                // Fixed case for program CODE_SA_0 when CompInfo.CaseID is "999": the BG resource
                // replaces the theme colour, and Bg1Img is cleared so panel2_Paint draws no corner
                // image.
                if (m_TargetPGM == "CODE_SA_0" && Priratec.Common.CommonVar.CompInfo.CaseID == "999")
                {
                    panel2.BackgroundImage = Properties.Resources.BG;
                    panel2.BackgroundImageLayout = ImageLayout.Stretch;
                    pFmPanel.Bg1Img = null;
                }
            }

            // Before the first panel exists, only the body background can be set.
            if (m_CurPan == null)
            {
                return;
            }
            if (m_CurPan.MyThemeType != ThemeType.POS)
            {
                if (pFmPanel.TitleBG != null)
                {
                    panel1.BackgroundImage = pFmPanel.TitleBG;
                    panel1.BackgroundImageLayout = ImageLayout.Stretch;
                }
                else
                {
                    panel1.BackgroundImage = Properties.Resources.FMTitleBG;
                    panel1.BackgroundImageLayout = ImageLayout.Stretch;
                }
            }
            else
            {//POS
                // With the POS theme and a Bg1Img, panel1 gets no background image because
                // panel1_Paint draws both images itself.
                if (m_CurPan.Bg1Img != null)
                {
                    panel1.BackgroundImage = null;
                }
            }

            if (m_CurPan.MyThemeType == ThemeType.POS)
            {
                if (m_CurPan.Bg1Img != null)
                {
                    // POS with Bg1Img gets a 110-pixel banner and hides the caption label, since
                    // the banner images take its place; every other case keeps the 32-pixel bar
                    // with the caption.
                    panel1.Height = 110;
                    lblDataInfo.Visible = false;
                }
                else
                {
                    panel1.Height = 32;
                    lblDataInfo.Visible = true;
                }
            }
            else
            {
                panel1.Height = 32;
                lblDataInfo.Visible = true;
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            if (m_CurPan != null && m_CurPan.Bg1Img != null)
            {
                Graphics g = e.Graphics;
                if (m_CurPan.MyThemeType == ThemeType.Normal)
                {
                    // Normal theme only: Bg1Img is drawn at 300 by 300 in the bottom-right corner,
                    // so for a 1000 by 700 panel it starts at (700, 400).
                    g.DrawImage(m_CurPan.Bg1Img, panel2.Width - 300, panel2.Height - 300, 300, 300);
                }
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (m_CurPan != null && m_CurPan.Bg1Img != null)
            {
                Graphics g = e.Graphics;
                if (m_CurPan.MyThemeType == ThemeType.POS)
                {
                    // POS theme: Bg1Img fills the left 270 pixels and TitleBG is stretched over
                    // the rest, so for a 1000-pixel-wide bar TitleBG starts at x 270 with width
                    // 730.
                    g.DrawImage(m_CurPan.Bg1Img, 0, 0, 270, panel1.Height);
                    if (m_CurPan.TitleBG != null)
                    {
                        g.DrawImage(m_CurPan.TitleBG, 270, 0, panel1.Width - 270, panel1.Height);
                    }
                }
            }
        }

        /// <summary>
        /// 表單模組化，繪出menu的表面
        /// </summary>
        private void DrawMenu()
        {
            XmlDocument menuDoc = this.GetMenuDoc();
            // Without a layout document the panel stays empty, and only the theme colour and
            // TargetCaption are shown.
            if (menuDoc == null)
            {
                m_CurPan.BgImg = null;
                this.SetImage(m_CurPan);
                this.lblDataInfo.Text = this.TargetCaption;
                return;
            }
            lblDataInfo.Text = TargetCaption;
            // The root's first child is the design node: its attributes carry ThemeImage, Theme
            // and Text, and its children are the menu items.
            if (menuDoc.FirstChild.ChildNodes.Count > 0)
            {
                FlowMenuControl oFMCtt = new FlowMenuControl(m_CurPan);
                List<Delegate> listEvent = new List<Delegate>();
                // ThemeImage is a path relative to the executable's folder, and only its folder is
                // used: TitleBG.jpg and BG1.jpg are loaded from there, so "Themes\A\main.jpg"
                // loads both from <exe folder>\Themes\A. When ThemeImage is empty the path stays
                // "" and both images become null.
                string sThemeImage = this.GetNodeValue(menuDoc.FirstChild.ChildNodes[0], "ThemeImage");
                string sThemeDir = "";
                if (!string.IsNullOrEmpty(sThemeImage))
                {
                    sThemeDir = System.IO.Path.GetDirectoryName(sThemeImage);
                    sThemeImage = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sThemeImage;
                }
                // BgImg is always cleared here, so SetImage uses the theme colour for panel2.
                m_CurPan.BgImg = null;
                if (!string.IsNullOrEmpty(sThemeImage))
                {
                    sThemeImage = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sThemeDir + "\\TitleBG.jpg";
                }
                this.ReleaseImage(m_CurPan.TitleBG);
                if (File.Exists(sThemeImage))
                {
                    m_CurPan.TitleBG = Image.FromFile(sThemeImage);
                }
                else
                {
                    m_CurPan.TitleBG = null;
                }
                if (!string.IsNullOrEmpty(sThemeImage))
                {
                    sThemeImage = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sThemeDir + "\\BG1.jpg";
                }
                this.ReleaseImage(m_CurPan.Bg1Img);
                if (File.Exists(sThemeImage))
                {
                    m_CurPan.Bg1Img = Image.FromFile(sThemeImage);
                }
                else 
                {
                    m_CurPan.Bg1Img = null;
                }
                string sTheme = "";

                sTheme = this.GetNodeValue(menuDoc.FirstChild.ChildNodes[0], "Theme");

                // A non-blank Text on the design node replaces TargetCaption in the caption and is
                // kept so a cached panel can restore it later.
                m_CurPan.Title = this.GetNodeValue(menuDoc.FirstChild.ChildNodes[0], "Text");
                if (!string.IsNullOrEmpty(m_CurPan.Title) && m_CurPan.Title.Trim() != "")
                {
                    lblDataInfo.Text = m_CurPan.Title;
                }
                // The theme is resolved before SetImage so that the title bar height and colours
                // match the theme just read.
                ThemeType oThemeType = this.ConverThemeType(sTheme);
                m_CurPan.MyThemeType = oThemeType;
                FontLocation oFtLoc = this.ConverFontLocation(oThemeType);
                this.SetImage(m_CurPan);
                // FontLocation and FontColor are derived from the theme and appended to each item
                // node just before its control is built, so the creators can read them through
                // GetNodeValue.
                XmlAttribute addAtt = menuDoc.CreateAttribute("FontLocation");
                addAtt.Value = oFtLoc.ToString();
                XmlAttribute addColor = menuDoc.CreateAttribute("FontColor");
                addColor.Value = ConverFontColorStr(oThemeType);
                foreach (XmlNode menu in menuDoc.FirstChild.ChildNodes[0].ChildNodes)
                {
                    menu.Attributes.Append(addAtt);
                    menu.Attributes.Append(addColor);
                    // The same list is reused, so it is emptied for each node; the first delegate
                    // becomes the button Click handler, and DesFlowMenu nodes also pass
                    // _tsmItem_Click.
                    listEvent.Clear();
                    switch (menu.Name)
                    {
                        case "DesUserControl":
                            // DesUserControl nodes are skipped, and node names not listed here
                            // fall through without creating anything.
                            continue;
                        case "DesFlowLink":
                            listEvent.Add(new EventHandler(this._btn_Click));
                            oFMCtt.CreateFMControlWin(menu, listEvent);
                            continue;
                        case "DesFlowMenu":
                            listEvent.Add(new EventHandler(this._btn_Click));
                            listEvent.Add(new EventHandler(this._tsmItem_Click));
                            oFMCtt.CreateFMControlWin(menu, listEvent);
                            continue;
                        // Lines get an empty list because they take no clicks.
                        case "DesFlowLineShape":
                            oFMCtt.CreateFMControlWin(menu, listEvent);
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// 取得流程圖定義
        /// </summary>
        /// <returns></returns>
        private XmlDocument GetMenuDoc()
        {
            // Returns the layout XML, or null when anything in either lookup throws.
            XmlDocument oDataXml = new XmlDocument();
            try
            {
                string oString = null;
                Dictionary<string, Object> parms = new Dictionary<string, object>();
                parms["SYSFLOWMENU_FLOW"] = "T";
                parms["USR"] = m_UserId;
                parms["LANG_ID"] = this.GetLanId();
                parms["PGM"] = m_TargetPGM;
                // In login mode "1" the role is sent empty.
                parms["ROLE_ID"] = m_LoginMode == "1" ? "" : RoleId;
                parms["LOGIN_MODE"] = m_LoginMode;
                parms["ISFOR_EDIT"] = "F";
                // An empty reply means the server returned no layout, so a local file is read
                // instead.
                oString = CStringDataManager.GetString("UPDATEMENU.rem", parms);
                if (String.IsNullOrEmpty(oString))
                {
                    string sFileName = m_TargetPGM;
                    // The file name is the program code, with the role appended unless the role is
                    // empty or "0"; program "SO" and role "3" give SO_3.
                    if (!string.IsNullOrEmpty(sFileName) && !string.IsNullOrEmpty(RoleId) && RoleId != "0")
                    {
                        sFileName = sFileName + "_" + RoleId;
                    }
                    string shopFlow = "FLOW";
                    string sMode = "";
                    Dictionary<string, Object> oParmsComp = new Dictionary<string, Object>();
                    oParmsComp["GET_CUR_MODE"] = "T";
                    oParmsComp["ITEM"] = "INDUSTRY_MODE";
                    sMode = CStringDataManager.GetString("SComp.rem", oParmsComp);

                    // The folder is FLOW, or FLOW/<mode> when the company's INDUSTRY_MODE is set
                    // and is not NORMAL; mode "M1" gives <SystemAddress>\FLOW/M1\SO_3.xml.
                    shopFlow += (String.IsNullOrEmpty(sMode) || sMode == "NORMAL") ? "" : "/" + sMode;

                    oDataXml = XmlDocumentHelper.Load(String.Format(@"{0}\{1}.xml", Priratec.Common.CommonVar.XmlConfig.AppSettings["SystemAddress"], shopFlow + "\\" + sFileName));
                }
                else
                {
                    oDataXml = new XmlDocument();
                    // The resolver is cleared before parsing the server string, so external
                    // resources it names are not fetched.
                    oDataXml.XmlResolver = null;
                    oDataXml.LoadXml(oString);
                }
            }
            catch
            {
                return null;
            }
            return oDataXml;
        }

        /// <summary>
        /// Maps the UI collation to the LANG_ID sent with the layout request; any other collation
        /// sends an empty id.
        /// </summary>
        private String GetLanId()
        {
            switch (CollationHelper.UICollation)
            {
                case ECollation.Taiwan:
                    return "1";
                case ECollation.ChinaSimply:
                    return "2";
                case ECollation.ChinaTraditional:
                    return "0";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns "" rather than null when the attribute is absent, so callers can use the result
        /// directly.
        /// </summary>
        private string GetNodeValue(XmlNode pNode, string pField)
        {
            if (pNode.Attributes.GetNamedItem(pField) != null)
            {
                return pNode.Attributes.GetNamedItem(pField).Value;
            }
            return "";
        }

        private void ReleaseImage(Image pImage)
        {
            if (pImage == null)
            {
                return;
            }
            if (panel1.BackgroundImage == pImage)
            {
                panel1.BackgroundImage = null;
            }
            if (panel2.BackgroundImage == pImage)
            {
                panel2.BackgroundImage = null;
            }
            pImage.Dispose();
        }
            
        /// <summary>
        /// Handles the menu items of DesFlowMenu buttons; only leaf items with a Tag open anything,
        /// so parent items just open their submenu.
        /// </summary>
        private void _tsmItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
            if (tsmItem != null && tsmItem.DropDownItems.Count == 0 && tsmItem.Tag != null)
            {
                // A tag of "NEWPAGE:CUS_QRY^X" opens CUS_QRY in a new page with argument "^X[,]",
                // key X and the item text as caption; "CUS_QRY^X" opens CUS_QRY with "^X[,]"; any
                // other tag is opened as a program code.
                if (tsmItem.Tag.ToString().StartsWith("NEWPAGE:CUS_QRY^"))
                {
                    string sSufFlow = tsmItem.Tag.ToString().Replace("NEWPAGE:CUS_QRY^", "");
                    Program.MainForm.OpenFormNewPage("CUS_QRY", "^" + sSufFlow + "[,]", sSufFlow, tsmItem.Text);
                    
                }
                else if (tsmItem.Tag.ToString().StartsWith("CUS_QRY^"))
                {
                    Program.MainForm.OpenForm("CUS_QRY", "^" + tsmItem.Tag.ToString().Replace("CUS_QRY^", "") + "[,]");
                }
                else
                {
                    Program.MainForm.OpenForm(tsmItem.Tag.ToString(), "");
                }
            }
        }

        private void _btn_Click(object sender, EventArgs e)
        {
            // Ignores the click while another is being handled; the flag is reset in finally even
            // if opening the form throws.
            if (m_IsClick)return;
            try
            {
                m_IsClick = true;
                Button btn = sender as Button;
                if (btn != null)
                {
                    if (btn.Tag != null && Convert.ToString(btn.Tag)!="")
                    {
                        if (btn.Tag.ToString().StartsWith("NEWPAGE:CUS_QRY^"))
                        {
                            string sSufFlow = btn.Tag.ToString().Replace("NEWPAGE:CUS_QRY^", "");
                            Program.MainForm.OpenFormNewPage("CUS_QRY", "^" + sSufFlow + "[,]", sSufFlow, btn.Text);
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
                        {
                            Program.MainForm.OpenForm(btn.Tag.ToString(), "");
                        }
                    }
                    else if (btn.ContextMenuStrip != null)
                    {
                        btn.ContextMenuStrip.Show(btn, btn.Width / 2, btn.Height / 2);
                    }
                    else
                    {
                        Program.MainForm.OpenForm("", "");
                    }
                }
            }
            finally 
            {
                m_IsClick = false;
            }
        }

        /// <summary>
        /// Only drops the cache entry for pPgm; the panel is neither disposed nor removed from
        /// panel2 here, so selecting pPgm again draws a new one.
        /// </summary>
        public void RemovePan(string pPgm)
        {
            if (m_panList.Count > 0)
            {
                if (m_panList.ContainsKey(pPgm))
                {
                    m_panList.Remove(pPgm);
                }
            }
        }
        #region 重新整理

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Without a drawn panel there is nothing to redraw.
            if (m_CurPan != null && !m_CurPan.IsDisposed)
            {
                while (m_CurPan.Controls.Count > 0) m_CurPan.Controls[0].Dispose();
                m_CurPan.Controls.Clear();
                m_CurPan.oListLineInfo.Clear();
                m_CurPan.Refresh();
            }
            else
            {
                return;
            }
            // Redraws into the same panel from a fresh GetMenuDoc, so layout changes made on the
            // server appear without switching programs.
            this.DrawMenu();
            m_CurPan.Refresh();
        }
        #endregion

        #region 圖片和字體該放在哪裡 參數格式化
        /// <summary>
        /// Empty or "Default" gives Normal; any other text must match a ThemeType name exactly, and
        /// anything that fails to parse also falls back to Normal.
        /// </summary>
        public ThemeType ConverThemeType(string pTheme)
        {
            ThemeType oThemeType = ThemeType.Normal;
            if (!String.IsNullOrEmpty(pTheme) && pTheme != "Default")
            {
                try
                {
                    oThemeType = (ThemeType)Enum.Parse(typeof(ThemeType), pTheme);
                }
                catch
                {
                    oThemeType = ThemeType.Normal;
                }
            }
            return oThemeType;
        }

        /// <summary>
        /// Normal and any unlisted theme keep the text centred on the button; POS and CUST move it
        /// to a label below the button image.
        /// </summary>
        public FontLocation ConverFontLocation(ThemeType pThemeType)
        {
            FontLocation oFtLoc = FontLocation.Center;
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    oFtLoc = FontLocation.Center;
                    break;
                case ThemeType.POS:
                    oFtLoc = FontLocation.Bottom;
                    break;
                case ThemeType.CUST:
                    oFtLoc = FontLocation.Bottom;
                    break;
            }
            return oFtLoc;
        }

        /// <summary>
        /// Uses the same colours as ConverBGcolor, returned as HTML colour strings.
        /// </summary>
        public string ConverColorStr(ThemeType pThemeType)
        {
            string s = "#e8ebed";
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    s = "#e8ebed";
                    break;
                case ThemeType.POS:
                    s = "#1384BC";
                    break;
                case ThemeType.CUST:
                    s = "#DBEDF6";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Body colour used by SetImage when the panel has no BgImg; unlisted themes get the Normal
        /// colour.
        /// </summary>
        public Color ConverBGcolor(ThemeType pThemeType)
        {
            Color s = System.Drawing.ColorTranslator.FromHtml("#e8ebed");
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    s = System.Drawing.ColorTranslator.FromHtml("#e8ebed");
                    break;
                case ThemeType.POS:
                    s = System.Drawing.ColorTranslator.FromHtml("#1384BC");
                    break;
                case ThemeType.CUST:
                    s = System.Drawing.ColorTranslator.FromHtml("#DBEDF6");
                    break;
            }
            return s;
        }

        /// <summary>
        /// Only POS uses white text; the value is stored on each item node as FontColor.
        /// </summary>
        public string ConverFontColorStr(ThemeType pThemeType)
        {
            string s = "#000000";
            switch (pThemeType)
            {
                case ThemeType.Normal:
                    s = "#000000";
                    break;
                case ThemeType.POS:
                    s = "#FFFFFF";
                    break;
                case ThemeType.CUST:
                    s = "#000000";
                    break;
            }
            return s;
        }
        #endregion
                
        #endregion
    }
}
