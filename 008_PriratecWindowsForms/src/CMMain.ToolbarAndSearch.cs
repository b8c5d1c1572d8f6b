/*
 * Handles the main window's tool buttons, quick-launch tiles, menu search box and messages from
 * other processes. Tool buttons start external processes or send flag dictionaries through the
 * "User.rem" data calls. Tiles swap their hover images and pass their Tag to OpenForm. The search
 * path runs from tlSelectForm_KeyUp, which filters _dtMenu's default view by NAME or by the PY
 * initials column and shows pnl_menu and menu_list. A selection from the search box or the list
 * then goes to OpenMenu, which blocks re-entry with _isopenning and hides the popup. DefWndProc
 * turns text commands from other processes into CreateFormInfo calls, using the items found in
 * _menuItemsHt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Win32;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.Properties;
using UserControlsLoader;

namespace Priratec.Windows.Forms
{
  public partial class CMMain : Form
  {
    /// <summary>
    /// Starts the on-screen keyboard and picks the path by process bitness: IntPtr.Size is 8 in a
    /// 64-bit process and 4 in a 32-bit one.
    /// </summary>
    private void tsbOSK_Click(object sender, EventArgs e)
    {
      if (IntPtr.Size == 8)
      {
        using (Process process = new Process())
        {
          process.StartInfo.FileName = "osk.exe";
          process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
          process.Start();
        }
      }
      else if (IntPtr.Size == 4)
      {
        // A 32-bit process on 64-bit Windows has system32 redirected, so the sysnative folder is
        // tried first to reach the native executable. If it is absent, system32 is tried, and
        // finally the bare name.
        string path = Environment.GetEnvironmentVariable("WINDIR");
        string text = null;
        if (text == null)
        {
          text = System.IO.Path.Combine(System.IO.Path.Combine(path, "sysnative"), "osk.exe");
          if (!File.Exists(text))
          {
            text = null;
          }
        }
        if (text == null)
        {
          text = System.IO.Path.Combine(System.IO.Path.Combine(path, "system32"), "osk.exe");
          if (!File.Exists(text))
          {
            text = null;
          }
        }
        if (text == null)
        {
          text = "osk.exe";
        }
        Process.Start(text);
      }
    }

    /// <summary>
    /// Each tile stores its program code in Tag, which is opened with an empty parameter string.
    /// </summary>
    private void btnPos_Click(object sender, EventArgs e)
    {
      OpenForm(((Control)sender).Tag.ToString(), string.Empty);
    }

    /// <summary>
    /// One hover handler is shared by all tiles. pbSale/pbPosQuick, pbPC/pbIzQuick and
    /// pbSB/pbSoQuick each share one image. Any other sender, including a non-PictureBox, which the
    /// cast turns into null, matches no branch and nothing changes.
    /// </summary>
    private void pnlSale_MouseEnter(object sender, EventArgs e)
    {
      // Layout is suspended around the image swap and resumed with performLayout false, so
      // swapping the image does not start a layout pass.
      SuspendLayout();
      PictureBox pictureBox = sender as PictureBox;
      if (pictureBox == pbSale || pictureBox == pbPosQuick)
      {
        pictureBox.Image = Resources.POSSale_1;
      }
      else if (pictureBox == pbCard)
      {
        pictureBox.Image = Resources.Card_1;
      }
      else if (pictureBox == pbDef)
      {
        pictureBox.Image = Resources.DEF_1;
      }
      else if (pictureBox == pbIC)
      {
        pictureBox.Image = Resources.IC_1;
      }
      else if (pictureBox == pbMember)
      {
        pictureBox.Image = Resources.Member_1;
      }
      else if (pictureBox == pbPC || pictureBox == pbIzQuick)
      {
        pictureBox.Image = Resources.PC_1;
      }
      else if (pictureBox == pbSB || pictureBox == pbSoQuick)
      {
        pictureBox.Image = Resources.SB_1;
      }
      else if (pictureBox == pbTouch)
      {
        pictureBox.Image = Resources.Touch_1;
      }
      else if (pictureBox == pbJB)
      {
        pictureBox.Image = Resources.JB_1;
      }
      else if (pictureBox == pbClose)
      {
        pictureBox.Image = Resources.Close_1;
      }
      ResumeLayout(performLayout: false);
    }

    /// <summary>
    /// Restores the plain images. Its branches must stay paired with those in pnlSale_MouseEnter,
    /// or a tile keeps its hover image after the pointer leaves.
    /// </summary>
    private void pnlSale_MouseLeave(object sender, EventArgs e)
    {
      SuspendLayout();
      PictureBox pictureBox = sender as PictureBox;
      if (pictureBox == pbSale || pictureBox == pbPosQuick)
      {
        pictureBox.Image = Resources.POSSale;
      }
      else if (pictureBox == pbCard)
      {
        pictureBox.Image = Resources.Card;
      }
      else if (pictureBox == pbDef)
      {
        pictureBox.Image = Resources.Def;
      }
      else if (pictureBox == pbIC)
      {
        pictureBox.Image = Resources.IC;
      }
      else if (pictureBox == pbMember)
      {
        pictureBox.Image = Resources.Member;
      }
      else if (pictureBox == pbPC || pictureBox == pbIzQuick)
      {
        pictureBox.Image = Resources.PC;
      }
      else if (pictureBox == pbSB || pictureBox == pbSoQuick)
      {
        pictureBox.Image = Resources.SB;
      }
      else if (pictureBox == pbTouch)
      {
        pictureBox.Image = Resources.Touch;
      }
      else if (pictureBox == pbJB)
      {
        pictureBox.Image = Resources.JB;
      }
      else if (pictureBox == pbClose)
      {
        pictureBox.Image = Resources.Close;
      }
      ResumeLayout(performLayout: false);
    }

    /// <summary>
    /// Opens Internet Explorer at SystemAddress + "login.aspx". SystemAddress is joined without a
    /// separator, so it must end with a slash. Example: with TraditionalChinese the arguments
    /// become "...login.aspx?type=AUTO&amp;lanid=zh-tw&amp;winKey=&lt;encoded&gt;".
    /// </summary>
    private void tsbIE_Click(object sender, EventArgs e)
    {
      string systemAddress = Priratec.Common.CommonVar.XmlConfig.AppSettings["SystemAddress"];
      Process process = new Process();
      process.StartInfo.FileName = "IEXPLORE.EXE";
      string arguments = systemAddress + "login.aspx?type=AUTO&lanid=";
      switch (CollationHelper.UICollation)
      {
        case ECollation.TraditionalChinese:
          arguments += "zh-tw";
          break;
        case ECollation.English:
          arguments += "en-us";
          break;
        default:
          arguments += "zh-cn";
          break;
      }
      // The winKey payload holds, joined by '|' in this order: login id, _roleId, _loginType,
      // local time as yyyy-MM-dd HH:mm:ss, and the company's DEP value.
      string logininfo = LoginUserHelper.LOGINID + "|" + _roleId + "|" + _loginType + "|" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + CompHelper.Information.CompanyInfo.DEP;
      arguments = arguments + "&winKey=" + Security.EncodingCompData(logininfo, "ONLINE");
      process.StartInfo.Arguments = arguments;
      process.Start();
      process.Dispose();
    }

    /// <summary>
    /// Opens _urlBI through the shell. Any failure to start is shown as a message instead of
    /// propagating.
    /// </summary>
    private void tsbBI_Click(object sender, EventArgs e)
    {
      try
      {
        Process.Start(_urlBI);
      }
      catch (Exception ex)
      {
        CMessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Clears AssemblyCensor.CheckDownload only while Checkup runs, and the finally block restores
    /// it even if Checkup throws. Checkup receives the executable's folder with a trailing
    /// backslash and the current language joined to SelectLanguage with ';'.
    /// </summary>
    private void tsbDownload_Click(object sender, EventArgs e)
    {
      Func<XmlNode, bool> checkDownload = AssemblyCensor.CheckDownload;
      AssemblyCensor.CheckDownload = null;
      try
      {
        AssemblyCensor.Checkup(ConfigHelper.AppSettings["SystemAddress"], Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\", LanguageHelper.CurrentLanguage + ";" + ConfigHelper.AppSettings["SelectLanguage"], AssemblyCensor.BrowserType.Winform, "ERP");
      }
      finally
      {
        AssemblyCensor.CheckDownload = checkDownload;
      }
    }

    private void tsbCache_Click(object sender, EventArgs e)
    {
      // Local data is refreshed first. If that leaves BackGroundLoading set, the handler returns
      // without clearing the default table or asking the server.
      CLocalDataManager.RefreshLocalData();
      if (CLocalDataManager.BackGroundLoading)
      {
        return;
      }
      CommonHelper.ClearDefTd();
      try
      {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary["ReInitAllWebSiteCache"] = "T";
        // Only an exception reaches the user here; the boolean returned for ReInitAllWebSiteCache
        // is ignored.
        CBooleanDataManager.GetBoolean("User.rem", dictionary);
      }
      catch (Exception ex)
      {
        CMessageBox.Show(ex.Message);
      }
    }

    private void tsbReset_Click(object sender, EventArgs e)
    {
      try
      {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary["ReInitCompInfo"] = "T";
        // The success hint is shown only when the ReInitCompInfo request did not throw; its
        // boolean result is not checked.
        CBooleanDataManager.GetBoolean("User.rem", dictionary);
        CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.ROOTCONFIG"]);
      }
      catch (Exception ex)
      {
        CMessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Only a Retry result from the font dialog has an effect. It sets the system font, reapplies
    /// fonts to this window and logs out, in that order. Every other result leaves everything
    /// unchanged.
    /// </summary>
    private void TsbFont_Click(object sender, EventArgs e)
    {
      using (CMFontSetup cMFontSetup = new CMFontSetup())
      {
        DialogResult dialogResult = cMFontSetup.ShowDialog(this);
        if (dialogResult == DialogResult.Retry)
        {
          ApplicationHelper.SetupSystemFont();
          FontSetup();
          LogoutSystem();
        }
      }
    }

    private void tsbHelp_Click(object sender, EventArgs e)
    {
      // The help id stays "0" when there is no current form or its control is not a CUserControl;
      // otherwise it is that control's PGM.
      string helpid = "0";
      if (_currentFormInfo != null)
      {
        CUserControl cUserControl = _currentFormInfo.Control as CUserControl;
        if (cUserControl != null)
        {
          helpid = cUserControl.PGM;
        }
      }
      openHelpDoc(helpid);
    }

    /// <summary>
    /// Opens the speed-test page with the same language mapping as tsbIE_Click. Only lanid is
    /// appended and no login data is sent.
    /// </summary>
    private void tsbTest_Click(object sender, EventArgs e)
    {
      string speedTestUrl = Priratec.Common.CommonVar.XmlConfig.AppSettings["SystemAddress"] + "Public/NetSpeed.aspx";
      Process process = new Process();
      process.StartInfo.FileName = "IEXPLORE.EXE";
      string arguments = speedTestUrl + "?lanid=";
      switch (CollationHelper.UICollation)
      {
        case ECollation.TraditionalChinese:
          arguments += "zh-tw";
          break;
        case ECollation.English:
          arguments += "en-us";
          break;
        default:
          arguments += "zh-cn";
          break;
      }
      process.StartInfo.Arguments = arguments;
      process.Start();
      process.Dispose();
    }

    /// <summary>
    /// Handles commands from other processes. Message 74 carries a COPYDATASTRUCT whose lpData text
    /// is matched by prefix. Message 1801 reads a program code from a file next to the assembly.
    /// All other messages go to the base handler.
    /// </summary>
    protected override void DefWndProc(ref Message m)
    {
      switch (m.Msg)
      {
        case User32.WM_COPYDATA:
          {
            COPYDATASTRUCT copyData = default(COPYDATASTRUCT);
            copyData = (COPYDATASTRUCT)m.GetLParam(copyData.GetType());
            string data = copyData.lpData;
            // "CK2YM:<no>" opens the POSYM item from the first menu collection that holds it, with
            // parameter "CK_NO=<no>". Example: "CK2YM:123" gives "CK_NO=123". Split(':')[1] keeps
            // only the text between the first and second colon.
            if (data != null && data.StartsWith("CK2YM:"))
            {
              CMenuStripItem cMenuStripItem = null;
              foreach (KeyValuePair<string, CMenuStripItemCollection> item in _menuItemsHt)
              {
                if (item.Value.Contains("POSYM"))
                {
                  cMenuStripItem = item.Value["POSYM"];
                  break;
                }
              }
              // If no collection holds POSYM, the message is dropped silently.
              if (cMenuStripItem != null)
              {
                CreateFormInfo(cMenuStripItem, "CK_NO=" + data.Split(':')[1]);
              }
            }
            else if (data != null && data.StartsWith("OPENFORM:"))
            {
              CMenuStripItem pgmItem = null;
              string _pgm = data.Split(':')[1];
              // An "OPENFORM:" code starting with "-D" closes the window through tlClose_Click
              // instead of opening a form.
              if (_pgm.StartsWith("-D"))
              {
                tlClose_Click(null, null);
                return;
              }
              // FirstOrDefault on a KeyValuePair sequence returns a default pair with a null Value
              // when nothing matches, which is why Value is checked for null.
              CMenuStripItemCollection cMenuStripItemCollection = _menuItemsHt.Where((KeyValuePair<string, CMenuStripItemCollection> x) => x.Value.Contains(_pgm)).FirstOrDefault().Value;
              if (cMenuStripItemCollection != null)
              {
                pgmItem = cMenuStripItemCollection[_pgm];
                CreateFormInfo(pgmItem, string.Empty);
              }
              else
              {
                // An unknown code is reported with COMMON.HINT.NOPGM formatted with that code.
                CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.NOPGM"], _pgm));
              }
            }
            else
            {
              // Copy-data messages with null text or any other prefix fall back to default
              // handling.
              base.DefWndProc(ref m);
            }
            break;
          }
        case Program.WM_ALIOPEN:
          {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "aliJumpPgmXml.xml"));
            // Only the PGM attribute of the document element's first child is used. A missing
            // attribute, an empty value or a whitespace value opens nothing.
            if (xmlDocument != null && xmlDocument.DocumentElement != null && xmlDocument.DocumentElement.ChildNodes.Count > 0 && xmlDocument.DocumentElement.ChildNodes[0].Attributes["PGM"] != null)
            {
              string value = xmlDocument.DocumentElement.ChildNodes[0].Attributes["PGM"].Value;
              if (!string.IsNullOrEmpty(value) && value.Trim() != "")
              {
                OpenForm(value, string.Empty);
              }
            }
            break;
          }
        default:
          base.DefWndProc(ref m);
          break;
      }
    }

    /// <summary>
    /// Sends ReInitB2CCompInfo and expects a List&lt;string&gt;. Its lines are joined with
    /// newlines, and the placeholders "[0]" and "[1]" are replaced by the localized cache-cleared
    /// and run-failed texts. Example: ["A[0]","B[1]"] gives "A&lt;cleared&gt;\nB&lt;failed&gt;".
    /// </summary>
    private void tsB2cReset_Click(object sender, EventArgs e)
    {
      try
      {
        string text = string.Empty;
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary["ReInitB2CCompInfo"] = "T";
        var array = CObjectDataManager.GetObject("User.rem", dictionary) as List<string>;
        if (array != null && array.Count() > 0)
        {
          text = string.Join("\n", array.ToArray());
          text = text.Replace("[0]", ResourceHelper.ResourceManager["COMMON.HINT.CACHECLEAR"]);
          text = text.Replace("[1]", ResourceHelper.ResourceManager["COMMON.HINT.RUN_FAILED"]);
        }
        else
        {
          // A null result, an empty list or a result of another type shows the EMPTY hint. Any
          // exception shows REFALSE and the exception itself is discarded.
          text = ResourceHelper.ResourceManager["EC.WX_B2CSET_MNG.EMPTY"];
        }
        CMessageBox.Show(text);
      }
      catch
      {
        CMessageBox.Show(ResourceHelper.ResourceManager["EC.MALLORDERLIST.REFALSE"]);
      }
    }

    /// <summary>
    /// Only the first character is checked. The string counts as Chinese when that character
    /// encodes to two bytes in the system default ANSI code page. An empty string gives false, and
    /// "ab中" gives false because 'a' is one byte.
    /// </summary>
    private bool isChinese(string str)
    {
      bool result = false;
      if (str.Length == 0)
      {
        return result;
      }
      byte[] bytes = new byte[2];
      string text = string.Empty;
      text = str.Substring(0, 1).ToString();
      bytes = Encoding.Default.GetBytes(text);
      if (bytes.Length == 2)
      {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Builds the initials string matched against the PY column, one output character per input
    /// character. With _langId "1" the text is first converted to simplified Chinese, and with "2"
    /// it is returned unchanged. Characters that encode to one byte are copied as they are.
    /// </summary>
    private string ChineseCap(string ChineseStr)
    {
      if (_langId == "1")
      {
        ChineseStr = ChineseConveter.ConvertString(ECollation.SimpleChinese, ChineseStr);
      }
      else if (_langId == "2")
      {
        return ChineseStr;
      }
      string text = string.Empty;
      byte[] bytes = new byte[2];
      long code = 0L;
      string character = string.Empty;
      string initial = string.Empty;
      for (int i = 0; i <= ChineseStr.Length - 1; i++)
      {
        character = ChineseStr.Substring(i, 1).ToString();
        bytes = Encoding.Default.GetBytes(character);
        if (bytes.Length == 2)
        {
          int highByte = bytes[0];
          int lowByte = bytes[1];
          // Two-byte characters are combined as high*256+low and looked up in the ranges below.
          // Example: bytes 176 and 161 give 176*256+161 = 45217, which lies in the first range and
          // yields "A".
          code = highByte * 256 + lowByte;
          initial = character;
          if (code >= 45217 && code <= 45252)
          {
            initial = "A";
          }
          else if (code >= 45253 && code <= 45760)
          {
            initial = "B";
          }
          else if (code >= 45761 && code <= 46317)
          {
            initial = "C";
          }
          else if (code >= 46318 && code <= 46825)
          {
            initial = "D";
          }
          else if (code >= 46826 && code <= 47009)
          {
            initial = "E";
          }
          else if (code >= 47010 && code <= 47296)
          {
            initial = "F";
          }
          else if (code >= 47297 && code <= 47613)
          {
            initial = "G";
          }
          else if (code >= 47614 && code <= 48118)
          {
            initial = "H";
          }
          else if (code >= 48119 && code <= 49061)
          {
            initial = "J";
          }
          else if (code >= 49062 && code <= 49323)
          {
            initial = "K";
          }
          else if (code >= 49324 && code <= 49895)
          {
            initial = "L";
          }
          else if (code >= 49896 && code <= 50370)
          {
            initial = "M";
          }
          else if (code >= 50371 && code <= 50613)
          {
            initial = "N";
          }
          else if (code >= 50614 && code <= 50621)
          {
            initial = "O";
          }
          else if (code >= 50622 && code <= 50905)
          {
            initial = "P";
          }
          else if (code >= 50906 && code <= 51386)
          {
            initial = "Q";
          }
          else if (code >= 51387 && code <= 51445)
          {
            initial = "R";
          }
          else if (code >= 51446 && code <= 52217)
          {
            initial = "S";
          }
          else if (code >= 52218 && code <= 52697)
          {
            initial = "T";
          }
          else if (code >= 52698 && code <= 52979)
          {
            initial = "W";
          }
          else if (code >= 52980 && code <= 53688)
          {
            initial = "X";
          }
          else if (code >= 53689 && code <= 54480)
          {
            initial = "Y";
          }
          else if (code >= 54481 && code <= 55289)
          {
            initial = "Z";
          }
        }
        else
        {
          initial = character;
        }
        text += initial;
      }
      return text;
    }

    /// <summary>
    /// Escapes typed text for a DataView RowFilter LIKE pattern. '[', ']', '*' and '%' are wrapped
    /// in brackets so they match literally, and a single quote is doubled so the literal stays
    /// closed. Example: "50%" becomes "50[%]" and "O'K" becomes "O''K".
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
      StringBuilder stringBuilder = new StringBuilder(value.Length);
      foreach (char c in value)
      {
        if (c == '[' || c == ']' || c == '*' || c == '%')
        {
          stringBuilder.Append('[').Append(c).Append(']');
        }
        else if (c == '\'')
        {
          stringBuilder.Append("''");
        }
        else
        {
          stringBuilder.Append(c);
        }
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// On every key release the popup is hidden first. Empty text leaves it hidden and keeps the
    /// previous filter.
    /// </summary>
    private void tlSelectForm_KeyUp(object sender, KeyEventArgs e)
    {
      pnl_menu.Visible = false;
      menu_list.Visible = false;
      DataView defaultView = _dtMenu.DefaultView;
      string searchText = tlSelectForm.Text.ToString();
      if (!(searchText == ""))
      {
        // If the first typed character is Chinese, the filter matches NAME. Otherwise the
        // uppercased text matches PY, which holds initials from ChineseCap. The same shared
        // DefaultView is what menu_list_DrawItem later paints.
        defaultView.RowFilter = ((!isChinese(searchText)) ? ("PY LIKE '%" + EscapeFilterValue(searchText.ToUpper()) + "%'") : ("NAME LIKE '%" + EscapeFilterValue(searchText) + "%'"));
        defaultView.Sort = "SORT ASC";
        if (defaultView.Count > 0)
        {
          menu_list.BeginUpdate();
          // Rebinding and resizing happen between BeginUpdate and EndUpdate, so the list repaints
          // once rather than after each change.
          menu_list.DataSource = defaultView;
          menu_list.ValueMember = "PGM";
          menu_list.DisplayMember = "NAME";
          pnl_menu.Visible = true;
          pnl_menu.Left = tlSelectForm.ComboBox.Left;
          pnl_menu.Top = tlSelectForm.ComboBox.Top + 50;
          pnl_menu.Width = tlSelectForm.ComboBox.Width;
          pnl_menu.Height = ScareDpiHelp.ChangToScale(200);
          menu_list.Visible = true;
          menu_list.Left = pnl_menu.Left;
          menu_list.Top = pnl_menu.Top;
          menu_list.Width = pnl_menu.Width;
          menu_list.Height = pnl_menu.Height;
          // With fewer than 22 matches the height becomes 24 pixels per row, for example 5 matches
          // give 120. With 22 or more, the scaled 200 from above is kept.
          if (defaultView.Count < 22)
          {
            pnl_menu.Height = 24 * defaultView.Count;
            menu_list.Height = pnl_menu.Height;
          }
          // The first match is preselected so that pressing Enter in the search box opens it
          // straight away.
          menu_list.SelectedIndex = 0;
          pnl_menu.BringToFront();
          menu_list.EndUpdate();
        }
      }
    }

    private void tlSelectForm_KeyDown(object sender, KeyEventArgs e)
    {
      // Key value 40 is the Down arrow. It moves focus into a visible list and advances the
      // selection, stopping at the last item. It is marked handled even when the list is hidden.
      if (e.KeyValue == (int)Keys.Down)
      {
        if (pnl_menu.Visible)
        {
          menu_list.Focus();
          if (menu_list.SelectedIndex < menu_list.Items.Count - 1)
          {
            menu_list.SelectedIndex++;
          }
        }
        e.Handled = true;
      }
      else if (e.KeyData == Keys.Return && menu_list.Visible && menu_list.SelectedIndex >= 0)
      {
        // Enter opens the selected row's PGM only while the list is visible and has a selection.
        string pgm = (menu_list.SelectedItem as DataRowView).Row["PGM"].ToString();
        OpenMenu(pgm);
      }
    }

    private void menu_list_DoubleClick(object sender, EventArgs e)
    {
      if (menu_list.SelectedIndex >= 0)
      {
        // A double-click opens the selected row's PGM through OpenMenu, which blocks re-entry and
        // hides the popup.
        string pgm = (menu_list.SelectedItem as DataRowView).Row["PGM"].ToString();
        OpenMenu(pgm);
      }
    }

    private void menu_list_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Return && menu_list.SelectedIndex >= 0)
      {
        // Enter inside the list opens the selected row's PGM, the same as a double-click.
        string pgm = (menu_list.SelectedItem as DataRowView).Row["PGM"].ToString();
        OpenMenu(pgm);
      }
    }

    /// <summary>
    /// Owner-draw for each row. The row text is painted one character at a time, and the run
    /// matching the typed text is painted blue.
    /// </summary>
    private void menu_list_DrawItem(object sender, DrawItemEventArgs e)
    {
      e.DrawBackground();
      // An empty menu table hides the popup and draws only the background.
      if (_dtMenu.Rows.Count == 0)
      {
        pnl_menu.Visible = false;
        menu_list.Visible = false;
        return;
      }
      DataRowView dataRowView = ((ListBox)sender).Items[e.Index] as DataRowView;
      string displayText = dataRowView[menu_list.DisplayMember].ToString();
      string py = dataRowView["PY"].ToString();
      string name = dataRowView["NAME"].ToString();
      string searchText = tlSelectForm.Text.Trim().ToUpper();
      int result = 0;
      // For PY matches the index found in PY is applied to the NAME characters, since ChineseCap
      // gives one initial per character. Example: typed "BJ" against PY "XBJ" gives 1, so NAME
      // characters 1 and 2 are painted blue.
      if (isChinese(searchText))
      {
        result = name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase);
      }
      else
      {
        result = py.IndexOf(searchText, StringComparison.OrdinalIgnoreCase);
      }
      int length = searchText.Length;
      char[] chars = displayText.ToArray();
      PointF pointF = new PointF(e.Bounds.Left, e.Bounds.Top + 2);
      for (int i = 0; i < chars.Length; i++)
      {
        char c = chars[i];
        if (i >= result && i < result + length)
        {
          using (SolidBrush brush = new SolidBrush(Color.Blue))
          {
            e.Graphics.DrawString(c.ToString(), e.Font, brush, pointF);
          }
        }
        else
        {
          using (SolidBrush brush = new SolidBrush(e.ForeColor))
          {
            e.Graphics.DrawString(c.ToString(), e.Font, brush, pointF);
          }
        }
        SizeF sizeF = e.Graphics.MeasureString(c.ToString(), e.Font);
        // Each character's measured width is reduced by 4 pixels before advancing, which tightens
        // the spacing between the separately drawn characters.
        pointF.X += sizeF.Width - 4f;
      }
      e.Graphics.Flush();
      e.DrawFocusRectangle();
    }

    /// <summary>
    /// Entering the search box hides any popup left from an earlier search.
    /// </summary>
    private void tlSelectForm_Enter(object sender, EventArgs e)
    {
      pnl_menu.Visible = false;
      menu_list.Visible = false;
    }

    /// <summary>
    /// Leaving the list hides it together with its panel.
    /// </summary>
    private void menu_list_Leave(object sender, EventArgs e)
    {
      pnl_menu.Visible = false;
      menu_list.Visible = false;
    }

    /// <summary>
    /// While _isopenning is set, nested calls skip OpenForm. The finally block clears the flag only
    /// in the call that set it, always hides the popup, then runs DoEvents to process pending messages.
    /// </summary>
    private void OpenMenu(string _pgm)
    {
      bool ownsFlag = false;
      try
      {
        if (!_isopenning)
        {
          _isopenning = true;
          ownsFlag = true;
          OpenForm(_pgm, string.Empty);
        }
      }
      finally
      {
        if (ownsFlag)
        {
          _isopenning = false;
        }
        pnl_menu.Visible = false;
        menu_list.Visible = false;
        Application.DoEvents();
      }
    }

    private void tlSelectForm_MouseEnter(object sender, EventArgs e)
    {
      // The tooltip is reloaded from resources on every hover.
      tlSelectForm.ToolTipText = ResourceHelper.ResourceManager["COMMON.HINT.PYSEARCH"];
    }

    private void tssMain_DoubleClick(object sender, EventArgs e)
    {
      // Ctrl+double-click on the status strip shows the current form's key and PGM plus the login
      // id. With no current form, only the login id is shown.
      if ((ModifierKeys & Keys.Control) == Keys.Control)
      {
        StringBuilder stringBuilder = new StringBuilder();
        if (_currentFormInfo != null)
        {
          stringBuilder.AppendFormat("HREF={0}\n", _currentFormInfo.Key);
          stringBuilder.AppendFormat("PGM={0}\n", _currentFormInfo.PGM);
        }
        stringBuilder.AppendFormat("LoginID={0}\n", LoginUserHelper.LOGINID);
        MessageBox.Show(stringBuilder.ToString());
      }
    }

    /// <summary>
    /// Sends ISCOMPBOSS="T" with the current USERID through "User.rem" and returns the boolean that
    /// comes back.
    /// </summary>
    private bool CheckIsCompBoss()
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>();
      dictionary["ISCOMPBOSS"] = "T";
      dictionary["USERID"] = LoginUserHelper.USERID;
      return CBooleanDataManager.GetBoolean("User.rem", dictionary);
    }
  }
}
