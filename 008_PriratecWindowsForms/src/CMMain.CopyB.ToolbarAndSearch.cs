/*
 * Toolbar handlers, window-message handling and the quick menu search of the main window. The
 * toolbar handlers send flag dictionaries to the server through the data managers under the key
 * "User.rem" and report the result or the error in a message box. Window messages from other
 * processes, WM_COPYDATA with a "CK2YM:" prefix and message 1801, both end in opening a program
 * through CreateFormInfo or OpenForm. The search box filters the shared _dtMenu.DefaultView, lists
 * the matches in menu_list inside pnl_menu and paints the matched characters in blue. The chosen
 * entry opens through OpenMenu, whose _isopenning flag blocks a second opening while one is in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Business;
using System.Runtime.Remoting;
using UserControlsLoader;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using System.Xml;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Controls;
using Priratec.Windows.Forms.Core;
using Priratec.SqlDAL;

namespace Priratec.Windows.Forms
{
    public partial class CMMain : Form
    {
        /// <summary>
        /// Refreshes the local data first; the server-side cache reset runs only when
        /// CLocalDataManager is not still loading in the background.
        /// </summary>
        private void tsbCache_Click(object sender, System.EventArgs e)
        {
            // This call sits outside the try, so its exceptions are not turned into a message box
            // as the server call's are.
            CLocalDataManager.RefreshLocalData();
            if (CLocalDataManager.BackGroundLoading == false)
            {
                CommonHelper.ClearDefTd();
                try
                {
                    Dictionary<string, object> oPara = new Dictionary<string, object>();
                    // The "T" value flags the requested action; the server reads the key name to
                    // decide what to rebuild.
                    oPara.Add("ReInitAllWebSiteCache", "T");
                    CBooleanDataManager.GetBoolean("User.rem", oPara);
                }
                catch (Exception ex)
                {
                    CMessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Asks the server to rebuild company information and then always shows the same hint text,
        /// whatever boolean the server returns.
        /// </summary>
        private void tsbReset_Click(object sender, System.EventArgs e)
        {
            try
            {
                Dictionary<string, object> oPara = new Dictionary<string, object>();
                oPara.Add("ReInitCompInfo", "T");
                bool b = CBooleanDataManager.GetBoolean("User.rem", oPara);
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.ROOTCONFIG"]);
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 打开帮助文档
        /// </summary>
        private void tsbHelp_Click(object sender, System.EventArgs e)
        {
            // "0" is passed to openHelpDoc when no form is current or the current control is not a
            // CUserControl, so help opens without a program code.
            string pgmStr = "0";
            if (_currentFormInfo != null)
            {
                CUserControl cuc = _currentFormInfo.Control as CUserControl;
                if (cuc != null)
                {
                    pgmStr = cuc.PGM;
                }
            }
            openHelpDoc(pgmStr);
        }

        private void tsbTest_Click(object sender, System.EventArgs e)
        {
            // SystemAddress is joined directly to the page path, so it must end with a slash for
            // the URL to be valid.
            string url = XmlConfig.AppSettings["SystemAddress"] + "Public/NetSpeed.aspx";
            Process p = new Process();
            p.StartInfo.FileName = "IEXPLORE.EXE";
            string tmp = url + "?lanid=";
            // Only tw and en have their own language codes; every other collation falls back to
            // zh-cn, e.g. en gives "...Public/NetSpeed.aspx?lanid=en-us".
            switch (CollationHelper.UICollation)
            {
                case ECollation.tw:
                    tmp = tmp + "zh-tw";
                    break;
                case ECollation.en:
                    tmp = tmp + "en-us";
                    break;
                default:
                    tmp = tmp + "zh-cn";
                    break;
            }

            p.StartInfo.Arguments = tmp;
            p.Start();
            p.Dispose();
        }

        /// <summary>
        /// Overrides default message processing so that messages sent from other processes can open
        /// programs in this window; all unhandled messages go to the base implementation.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 74: // WM_COPYDATA
                    //获取类型信息
                    COPYDATASTRUCT stCD = new COPYDATASTRUCT();
                    // The runtime type is needed by GetLParam to marshal the unmanaged struct that
                    // lParam points to.
                    Type cdType = stCD.GetType();

                    //得到数据
                    stCD = (COPYDATASTRUCT)m.GetLParam(cdType);

                    // 将 lpData(一个字符串指针)传回给窗口(就可以将字符串取出来)
                    string strMsg = stCD.lpData;

                    // Only strings with the "CK2YM:" prefix are handled here; any other
                    // WM_COPYDATA payload, including a null one, is passed to the base handler.
                    if (strMsg != null && strMsg.StartsWith("CK2YM:"))
                    { //打开POSYM，同时填上CK_NO
                        //先找到POSYM菜单，同时打开，同时确定CK_NO
                        CMenuStripItem posMenu = null;
                        // Searches every menu collection and takes the first one holding a "POSYM"
                        // entry; if none has it, the message is consumed with no effect.
                        foreach (KeyValuePair<String, CMenuStripItemCollection> one in _menuItemsHt)
                        {
                            if (one.Value.Contains("POSYM"))
                            {
                                posMenu = one.Value["POSYM"];
                                break;
                            }
                        }
                        if (posMenu != null)
                        {
                            // Passes only the text between the first and second colon, e.g.
                            // "CK2YM:A01" gives "CK_NO=A01" and "CK2YM:A:B" gives "CK_NO=A".
                            CreateFormInfo(posMenu, "CK_NO=" + strMsg.Split(':')[1]);
                        }
                    }
                    else
                    {
                        base.DefWndProc(ref m);
                    }

                    break;
                case 1801:
                    //监听到终端切换企业，进而打开 aliJumpPgmXml.xml 中指定的程序
                    XmlDocument xml = new XmlDocument();
                    // A null resolver stops the parser from fetching external resources referenced
                    // by the file.
                    xml.XmlResolver = null;
                    // The file is read from the folder of the executing assembly, not from the
                    // current working directory.
                    xml.Load(System.IO.Path.Combine(Path.GetDirectoryName(
                            System.Reflection.Assembly.GetExecutingAssembly().Location), "aliJumpPgmXml.xml"));

                    // Only the first child of the root element is used; its PGM attribute must
                    // exist to go further.
                    if (xml != null && xml.DocumentElement != null && xml.DocumentElement.ChildNodes.Count > 0
                        && xml.DocumentElement.ChildNodes[0].Attributes["PGM"] != null)
                    {
                        string pgm = xml.DocumentElement.ChildNodes[0].Attributes["PGM"].Value;
                        // Whitespace-only values are skipped as well as empty ones, so no form is
                        // opened for a blank PGM.
                        if (!string.IsNullOrEmpty(pgm) && pgm.Trim() != "")
                        {
                            OpenForm(pgm, string.Empty);
                        }
                    }
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Asks the server to rebuild B2C company information and shows the per-item results it
        /// returns as a list of strings.
        /// </summary>
        private void tsB2cReset_Click(object sender, EventArgs e)
        {
            try
            {
                string message = string.Empty;
                Dictionary<string, object> oPara = new Dictionary<string, object>();
                oPara.Add("ReInitB2CCompInfo", "T");
                List<string> reslist = CObjectDataManager.GetObject("User.rem", oPara) as List<string>;
                if (reslist != null && reslist.Count > 0)
                {
                    // Results are joined one per line, then the placeholders "[0]" and "[1]" in
                    // them are replaced with the localized cache-cleared and run-failed texts.
                    message = string.Join("\n", reslist.ToArray());
                    message = message.Replace("[0]", ResourceHelper.ResourceManager["COMMON.HINT.CACHECLEAR"]);
                    message = message.Replace("[1]", ResourceHelper.ResourceManager["COMMON.HINT.RUN_FAILED"]);
                }
                else {
                    // A null or empty result list is shown as the localized empty-list message.
                    message = ResourceHelper.ResourceManager["EC.WX_B2CSET_MNG.EMPTY"];
                }
                CMessageBox.Show(message);
            }
            catch (Exception)
            {
                // Any failure shows one fixed localized message; the exception text itself is not
                // shown.
                CMessageBox.Show(ResourceHelper.ResourceManager["EC.MALLORDERLIST.REFALSE"]);
            }
        }

        #region 检查字符串是否有汉字
        /// <summary>
        /// 检查字符串是否有汉字
        /// </summary>
        private bool isChinese(string str)
        {
            // Decides from the first character only: mixed input such as "ab中" counts as not
            // Chinese. A null string throws on the Length check.
            bool blChinese = false;
            //字符串为空，返回false
            if (str.Length == 0)
            {
                return blChinese;
            }
            //声明字节数组
            byte[] byStrArr = new byte[2];

            string strWord = string.Empty;
            //检索并取出第一个字符
            strWord = str.Substring(0, 1).ToString();
            //构造字节数组来判断此字符是不是两个byte
            byStrArr = System.Text.Encoding.Default.GetBytes(strWord);
            //如果字节长度为2则处理为汉字，否则处理为字母
            if (byStrArr.Length == 2)
            {
                // Encoding.Default is the system ANSI code page, so the two-byte test depends on
                // the machine's locale.
                blChinese = true;
            }
            return blChinese;
        }
        #endregion
        #region 自动取拼音首字母
        /// <summary>
        ///  自动取拼音首字母
        /// </summary>
        private string ChineseCap(string ChineseStr)
        {
            // Langid "1" text is converted to the cn collation before encoding; langid "2" text is
            // returned unchanged with no initials computed.
            if (_langId == "1")
            {
                ChineseStr = ChineseConveter.ConvertString(ECollation.cn, ChineseStr);
            }
            else if (_langId == "2")
            {
                return ChineseStr;
            }
            string CapStr = string.Empty;

            byte[] StrArray = new byte[2];

            long ChineseNum = 0;
            string HZ_Char_Cap = string.Empty;
            string strWord = string.Empty;
            //循环要转换的字符串，并返回相应的拼音
            for (int i = 0; i <= ChineseStr.Length - 1; i++)
            {
                //取出单个字符
                strWord = ChineseStr.Substring(i, 1).ToString();
                //构造字节数组来判断此字符是不是两个byte
                StrArray = System.Text.Encoding.Default.GetBytes(strWord);

                // Two-byte characters are mapped to a letter; single-byte characters such as ASCII
                // letters and digits are copied unchanged, keeping their case.
                if (StrArray.Length == 2)
                {
                    HZ_Char_Cap = strWord;
                    int ChineseStr_Top = StrArray[0];
                    int ChineseStr_End = StrArray[1];
                    // The two bytes are combined as first*256+second, e.g. bytes 176 and 161 give
                    // 45217, which falls in the first range and yields "A".
                    ChineseNum = (long)ChineseStr_Top * 256 + (long)ChineseStr_End;

                    // Ranges are contiguous and ascending; none yields I, U or V.
                    if ((ChineseNum >= 45217 && ChineseNum <= 45252))
                    {
                        HZ_Char_Cap = "A";
                    }
                    else if (ChineseNum >= 45253 && ChineseNum <= 45760)
                    {
                        HZ_Char_Cap = "B";
                    }
                    else if (ChineseNum >= 45761 && ChineseNum <= 46317)
                    {
                        HZ_Char_Cap = "C";
                    }
                    else if (ChineseNum >= 46318 && ChineseNum <= 46825)
                    {
                        HZ_Char_Cap = "D";
                    }
                    else if (ChineseNum >= 46826 && ChineseNum <= 47009)
                    {
                        HZ_Char_Cap = "E";
                    }
                    else if (ChineseNum >= 47010 && ChineseNum <= 47296)
                    {
                        HZ_Char_Cap = "F";
                    }
                    else if (ChineseNum >= 47297 && ChineseNum <= 47613)
                    {
                        HZ_Char_Cap = "G";
                    }
                    else if (ChineseNum >= 47614 && ChineseNum <= 48118)
                    {
                        HZ_Char_Cap = "H";
                    }
                    else if (ChineseNum >= 48119 && ChineseNum <= 49061)
                    {
                        HZ_Char_Cap = "J";
                    }
                    else if (ChineseNum >= 49062 && ChineseNum <= 49323)
                    {
                        HZ_Char_Cap = "K";
                    }
                    else if (ChineseNum >= 49324 && ChineseNum <= 49895)
                    {
                        HZ_Char_Cap = "L";
                    }
                    else if (ChineseNum >= 49896 && ChineseNum <= 50370)
                    {
                        HZ_Char_Cap = "M";
                    }
                    else if (ChineseNum >= 50371 && ChineseNum <= 50613)
                    {
                        HZ_Char_Cap = "N";
                    }
                    else if (ChineseNum >= 50614 && ChineseNum <= 50621)
                    {
                        HZ_Char_Cap = "O";
                    }
                    else if (ChineseNum >= 50622 && ChineseNum <= 50905)
                    {
                        HZ_Char_Cap = "P";
                    }
                    else if (ChineseNum >= 50906 && ChineseNum <= 51386)
                    {
                        HZ_Char_Cap = "Q";
                    }
                    else if (ChineseNum >= 51387 && ChineseNum <= 51445)
                    {
                        HZ_Char_Cap = "R";
                    }
                    else if (ChineseNum >= 51446 && ChineseNum <= 52217)
                    {
                        HZ_Char_Cap = "S";
                    }
                    else if (ChineseNum >= 52218 && ChineseNum <= 52697)
                    {
                        HZ_Char_Cap = "T";
                    }
                    else if (ChineseNum >= 52698 && ChineseNum <= 52979)
                    {
                        HZ_Char_Cap = "W";
                    }
                    else if (ChineseNum >= 52980 && ChineseNum <= 53688)
                    {
                        HZ_Char_Cap = "X";
                    }
                    else if (ChineseNum >= 53689 && ChineseNum <= 54480)
                    {
                        HZ_Char_Cap = "Y";
                    }
                    else if (ChineseNum >= 54481 && ChineseNum <= 55289)
                    {
                        HZ_Char_Cap = "Z";
                    }
                }
                else
                {
                    HZ_Char_Cap = strWord;
                }
                // One output character is appended per input character, so a name's initials line
                // up position by position with the name.
                CapStr += HZ_Char_Cap;

            }
            return CapStr;
        }
        #endregion

        #region  快速打开菜单

        /// <summary>
        /// 转义 RowFilter 中 LIKE 的值
        /// </summary>
        private static string EscapeRowFilterLike(string value)
        {
            // Makes user text literal inside a DataView LIKE pattern. A single quote is doubled so
            // it cannot end the string literal. The wildcard and bracket characters are wrapped in
            // brackets, e.g. "a%b'c" becomes "a[%]b''c".
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\'')
                {
                    sb.Append("''");
                }
                else if (c == '[' || c == ']' || c == '%' || c == '*')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds the match list after every key release; the popup is hidden first and only
        /// shown again when the filter finds rows.
        /// </summary>
        private void tlSelectForm_KeyUp(object sender, KeyEventArgs e)
        {

            //取到当前菜单
            pnl_menu.Visible = false;
            menu_list.Visible = false;


            // DefaultView is shared by the table, so the RowFilter and Sort set here stay on
            // _dtMenu after this handler returns.
            DataView dtView = this._dtMenu.DefaultView;
            string wd = tlSelectForm.Text.ToString();
            // Empty text leaves the previous filter in place and the popup hidden.
            if (wd != "")
            {
                //检查是否有汉字
                if (isChinese(wd))
                {
                    // The first character decides the column: Chinese input is matched against
                    // NAME, anything else is upper-cased and matched against PY.
                    dtView.RowFilter = "NAME LIKE '%" + EscapeRowFilterLike(wd) + "%'";
                }
                else
                {
                    dtView.RowFilter = "PY LIKE '%" + EscapeRowFilterLike(wd.ToUpper()) + "%'";
                }
                dtView.Sort = "SORT ASC";
                if (dtView.Count > 0)
                {

                    // BeginUpdate and EndUpdate group the data binding and resizing into one
                    // repaint of the list.
                    menu_list.BeginUpdate();

                    menu_list.DataSource = dtView;
                    menu_list.ValueMember = "PGM";
                    menu_list.DisplayMember = "NAME";

                    pnl_menu.Visible = true;
                    pnl_menu.Left = tlSelectForm.ComboBox.Left;
                    // Places the popup 50 pixels below the top of the search combo box, at its
                    // width.
                    pnl_menu.Top = tlSelectForm.ComboBox.Top + 50;
                    pnl_menu.Width = tlSelectForm.ComboBox.Width;
                    pnl_menu.Height = ScareDpiHelp.ChangToScale(200);
                    menu_list.Visible = true;
                    menu_list.Left = pnl_menu.Left;
                    menu_list.Top = pnl_menu.Top;
                    menu_list.Width = pnl_menu.Width;
                    menu_list.Height = pnl_menu.Height;

                    // Short lists shrink to 16 pixels per row, e.g. 5 matches give a height of 80.
                    if (dtView.Count < 16)
                    {
                        pnl_menu.Height = 16 * dtView.Count;
                        menu_list.Height = pnl_menu.Height;
                    }
                    // Preselects the first match so Enter in the search box opens it without
                    // moving into the list.
                    menu_list.SelectedIndex = 0;
                    pnl_menu.BringToFront();

                    menu_list.EndUpdate();
                }

            }
        }

        /// <summary>
        /// Lets the search box hand control to the popup list from the keyboard.
        /// </summary>
        private void tlSelectForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Moves focus into the list and advances the selection one row, stopping at the last
            // item; Handled keeps the combo box from acting on the key itself.
            if (e.KeyValue == 40)
            {
                if (pnl_menu.Visible)
                {
                    menu_list.Focus();
                    if (menu_list.SelectedIndex < menu_list.Items.Count - 1)
                        menu_list.SelectedIndex = menu_list.SelectedIndex + 1;
                }
                e.Handled = true;
            }
            else if (e.KeyData == Keys.Enter)
            {
                // Enter opens the selected row only while the list is visible, so it does nothing
                // before a search has found matches.
                if (menu_list.Visible && menu_list.SelectedIndex >= 0)
                {
                    string _pgm = ((DataRowView)menu_list.SelectedItem).Row["PGM"].ToString();
                    OpenMenu(_pgm);
                }
            }

        }


        /// <summary>
        /// Double-clicking a row opens its PGM the same way Enter does.
        /// </summary>
        private void menu_list_DoubleClick(object sender, EventArgs e)
        {
            if (menu_list.SelectedIndex >= 0)
            {
                string _pgm = ((DataRowView)menu_list.SelectedItem).Row["PGM"].ToString();
                OpenMenu(_pgm);
            }

        }

        private void menu_list_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                if (menu_list.SelectedIndex >= 0)
                {
                    string _pgm = ((DataRowView)menu_list.SelectedItem).Row["PGM"].ToString();
                    OpenMenu(_pgm);
                }
            }

        }

        /// <summary>
        /// Owner-draws each row and paints the part that matches the typed keyword in blue.
        /// </summary>
        private void menu_list_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            //判断是否有菜单
            if (_dtMenu.Rows.Count == 0)
            {
                // With no menu rows at all, the popup is hidden instead of drawing anything.
                pnl_menu.Visible = false;
                menu_list.Visible = false;
                return;
            }
            //输出关键字高亮
            DataRowView row = ((ListBox)sender).Items[e.Index] as DataRowView;

            string s = row[menu_list.DisplayMember].ToString();
            string py = row["PY"].ToString();
            string name = row["NAME"].ToString();


            // The keyword is trimmed and upper-cased like the filter input; its position is found
            // ignoring case, as the filter matches.
            string kw = tlSelectForm.Text.Trim().ToUpper();
            int findIdx = 0;
            if (isChinese(kw))
            {
                // A pinyin match index counts initials, and since there is one initial per name
                // character it also marks the characters in NAME, e.g. keyword "CG" found at 1 in
                // "XCGL" colours characters 1 and 2.
                findIdx = name.IndexOf(kw, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                findIdx = py.IndexOf(kw, StringComparison.OrdinalIgnoreCase);
            }

            int kwLen = kw.Length;
            char[] cAry = s.ToArray<char>();
            PointF sPos = new PointF(e.Bounds.Left, e.Bounds.Top);
            // Characters are drawn one at a time because only some of them change colour.
            for (int i = 0; i < cAry.Length; i++)
            {
                char oneChar = cAry[i];
                if (i >= findIdx && i < findIdx + kwLen)
                {
                    e.Graphics.DrawString(oneChar.ToString(), e.Font, Brushes.Blue, sPos);
                }
                else
                {
                    using (SolidBrush foreBrush = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(oneChar.ToString(), e.Font, foreBrush, sPos);
                    }
                }
                SizeF strSize = e.Graphics.MeasureString(oneChar.ToString(), e.Font);
                // Each character is measured on its own, and 4 pixels are taken off each step to
                // pull the characters closer together.
                sPos.X = sPos.X + strSize.Width - 4;
            }
            e.Graphics.Flush();

            e.DrawFocusRectangle();

        }

        /// <summary>
        /// Entering the search box closes any open popup.
        /// </summary>
        private void tlSelectForm_Enter(object sender, EventArgs e)
        {
            pnl_menu.Visible = false;
            menu_list.Visible = false;
        }

        /// <summary>
        /// Leaving the list closes the popup, so it never stays open behind other controls.
        /// </summary>
        private void menu_list_Leave(object sender, EventArgs e)
        {
            pnl_menu.Visible = false;
            menu_list.Visible = false;
        }

        /// <summary>
        /// Shared by the keyboard and double-click paths to open a program from the search list.
        /// </summary>
        private void OpenMenu(String _pgm)
        {
            bool ownsFlag = false;
            try
            {
                // The flag stops a second call from opening another form while OpenForm is still
                // running, for example through message pumping.
                if (_isopenning == false)
                {
                    _isopenning = true;
                    ownsFlag = true;
                    OpenForm(_pgm, String.Empty);
                }
            }
            finally
            {
                // The finally block runs even if OpenForm throws, so the popup is always closed
                // and the flag reset by the call that set it; the exception still propagates.
                if (ownsFlag)
                    _isopenning = false;
                pnl_menu.Visible = false;
                menu_list.Visible = false;
                // Handles pending window messages so the hidden popup is repainted away right
                // after the form opens.
                Application.DoEvents();
            }
        }

        private void tlSelectForm_MouseEnter(object sender, EventArgs e)
        {
            //是否自动判断汉字还是英文
            tlSelectForm.ToolTipText = ResourceHelper.ResourceManager["COMMON.HINT.PYSEARCH"];
        }

        #endregion

        /// <summary>
        /// A hidden diagnostic: only a double-click with Ctrl held shows the current form's key and
        /// PGM, if a form is current, plus the login ID.
        /// </summary>
        private void tssMain_DoubleClick(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                StringBuilder sb = new StringBuilder();
                if (_currentFormInfo != null)
                {
                    sb.AppendFormat("HREF={0}\n", _currentFormInfo.Key);
                    sb.AppendFormat("PGM={0}\n", _currentFormInfo.PGM);
                }
                sb.AppendFormat("LoginID={0}\n", LoginUserHelper.LOGINID);
                MessageBox.Show(sb.ToString());
            }
        }

        /// <summary>
        /// 检查是否BOSS身份进入
        /// </summary>
        private bool CheckIsCompBoss()
        {
            // Asks the server whether the logged-in user ID has the company boss role; the
            // server's boolean is returned as is and exceptions reach the caller.
            Dictionary<string, object> oPara = new Dictionary<string, object>();
            oPara.Add("ISCOMPBOSS", "T");
            oPara.Add("USERID", LoginUserHelper.USERID);
            bool b = CBooleanDataManager.GetBoolean("User.rem", oPara);
            return b;
        }

        /// <summary>
        /// Only writes a trace line each time the window is activated.
        /// </summary>
        private void CMMain_Activated(object sender, EventArgs e)
        {
            Trace.WriteLine("CMMain.CMMain_Activated");
        }
    }

}
