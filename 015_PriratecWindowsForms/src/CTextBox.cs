/*
 * Extends the standard text box with typed input (plain text, decimal, or signed and unsigned
 * integer types), keystroke filtering, and checks on leaving that revert bad input to the value
 * held when focus arrived. For plain text it also enforces a byte-based length limit and a
 * per-character regular expression. It replaces the native context menu with its own clipboard
 * menu and turns Enter, arrows, Up and Down into Tab navigation. After each native paint it draws
 * its own border and, while unfocused, a formatted display string supplied by the FormatString
 * event. When the internal hostControl is a CTextBox4Button, that host supplies the data bindings,
 * the selection-confirmed state and the sender for formatting, and it keeps the Enabled/ReadOnly
 * background recoloring active. _oldTextValue, _backColor and _processing are shared between the
 * focus, validation and color handlers, so the order in which those handlers assign them matters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Priratec.Global;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms.ResourceMng;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
        /// <summary>
        /// 取代標準TextBox的Control
        /// </summary>
    [ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(TextBox))]
    public class CTextBox : System.Windows.Forms.TextBox, ITextControl, IControl
    {
        /// <summary>
        /// Raw Win32 message ids, compared against Message.Msg in PreProcessMessage and WndProc.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// Built by InitCtxMenu only outside design time, so in the designer it stays null and
        /// ClipboardMenu returns null.
        /// </summary>
        protected CContextMenu _clipboardMenu;
        /// <summary>
        /// When this holds a CTextBox4Button, Enter handling, data-binding commits, hint refresh,
        /// FormatString's sender and the background recoloring all consult the host instead of
        /// acting on this box alone.
        /// </summary>
        internal Control hostControl;

        #region [Properties]
        /// <summary>
        /// Receives the hint text in OnEnter and OnLeave; its InitialDelay is set to 20 ms only in
        /// the runtime branch of the constructor.
        /// </summary>
        private System.Windows.Forms.ToolTip _toolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// 保存取得焦点之前的值
        /// </summary>
        private string _oldTextValue = string.Empty;

        /// <summary>
        /// Kept non-null by the HintText setter, so OnEnter can read its Length when no ShowHint
        /// handler replaces it.
        /// </summary>
        private string _hintText = string.Empty;

        /// <summary>
        /// 設定或取得滑鼠停留時所顯示的提示咨訊
        /// </summary>
        [Description("默认提示咨讯,在报表自定义字段时必填,无法显示资源"), Browsable(true), DefaultValue(""), Category("OnlineERP"), Localizable(true)]
        public string HintText
        {
            get { return _hintText; }
            // A null assignment is stored as an empty string.
            set { _hintText = value == null ? "" : value; }
        }
        /// <summary>
        /// Shadow of the base property: the native control stays FixedSingle from the constructor,
        /// and this field only decides how WndProc paints over that border.
        /// </summary>
        private BorderStyle _borderStyle = BorderStyle.FixedSingle;

        /// <summary>
        /// 設定或取得控制項的外觀
        /// </summary>
        [Description("边框样式"), DefaultValue(BorderStyle.FixedSingle), Category("OnlineERP"), Browsable(true)]
        public new BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set 
            {
                _borderStyle = value;
                // Choosing None still needs a native border for WndProc to overpaint, so the base
                // is forced back to FixedSingle if it had been changed; other values leave the
                // base untouched.
                if (_borderStyle == BorderStyle.None && base.BorderStyle != BorderStyle.FixedSingle)
                {
                    base.BorderStyle = BorderStyle.FixedSingle;
                }
            }
        }
        /// <summary>
        /// 設定或取得用來格式化顯示資料的format string
        /// </summary>
        [Description("数据格式化"), Browsable(true), DefaultValue(""), Category("OnlineERP")]
        public string Format
        {
            // Stored in _dataFormat, which no other code in this file reads.
            get { return _dataFormat; }
            set { _dataFormat = value; }
        }
        /// <summary>
        /// 记录原有值
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string OldText
        {
            // Holds the text from before the last assignment through the Text property, or from
            // the last time focus arrived, whichever happened later.
            get { return _oldTextValue; }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        [Browsable(false)]
        public ContextMenu ClipboardMenu
        {
            get { return _clipboardMenu; }
        }

        /// <summary>
        /// Selects the keystroke filter in OnKeyPress and the check in OnValidating; only DTText
        /// also gets byte-length clipping in OnTextChanged and the regular-expression check.
        /// </summary>
        private EDataType _dataType = EDataType.DTText;
        /// <summary>
        /// 設定或取得資料型態,以選定的型態存取Text
        /// </summary>
        [Description("数据类型"), Browsable(true), DefaultValue(EDataType.DTText), Category("OnlineERP")]
        public EDataType TextDataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// 設定或取得文字的顯示
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Assignments through this override record the previous value first; code in this
                // class that writes base.Text directly bypasses this, so reverts and clips do not
                // disturb the saved value.
                _oldTextValue = base.Text;
                base.Text = value;
            }
        }

        private string _dataMember = string.Empty;
        /// <summary>
        /// 設定或取得繫結到資料來源欄位名稱（格式為: 來源名稱.字段名稱）
        /// </summary>
        [Description("数据成员(格式为: 关系名.字段名)"), Browsable(true), DefaultValue(""), Category("OnlineERP")]
        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; }
        }

        /// <summary>
        /// Logical limit. In plain-text mode without Unicode it counts bytes, and OnTextChanged
        /// then adjusts base.MaxLength to a character count matching the bytes left; 0 means no
        /// limit is applied by this class.
        /// </summary>
        private int _maxLength;
        /// <summary>
        /// 設定或取得最大輸入長度
        /// </summary>
        [Description("最大输入长度"), Browsable(true), DefaultValue(0), Category("OnlineERP")]
        public override int MaxLength
        {
            get { return _maxLength; }
            // Keeps the logical limit and the native character limit equal until OnTextChanged
            // recalculates the native one.
            set { base.MaxLength = _maxLength = value; }
        }

        private string _dataFormat = "";
        /// <summary>
        /// Pattern that IsInputValid applies to each character separately, not to the whole text;
        /// blank means no check.
        /// </summary>
        private string _regulator = "";
        /// <summary>
        /// 设置或获取用于控管输入内容的正则表达式
        /// </summary>
        [Description("用于控管输入内容的正则表达式"), Browsable(true), DefaultValue(""), Category("OnlineERP")]
        public string RegualarExpression
        {
            get { return _regulator; }
            set { _regulator = value; }
        }

        /// <summary>
        /// Options passed to the Regex constructor in IsInputValid.
        /// </summary>
        private RegexOptions _regulatorOption = RegexOptions.None;
        /// <summary>
        /// 设置或获取正则表达式开启的选项
        /// </summary>
        [Description("用于设置正则表达式选项"), Browsable(true), DefaultValue(RegexOptions.None), Category("OnlineERP")]
        public RegexOptions RegualarOption
        {
            get { return _regulatorOption; }
            set { _regulatorOption = value; }
        }

        /// <summary>
        /// When empty, OnValidating shows the resource text CTEXTBOX.ERRORMESSAGE instead.
        /// </summary>
        private string _message = "";
        /// <summary>
        /// 当输入的内容与定义的正则表达式不符合时所提示的信息
        /// </summary>
        [Description("当输入的内容与定义的正则表达式不符合时所提示的信息"), Browsable(true), DefaultValue(""), Category("OnlineERP")]
        public string ErrorMessage
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Color.Empty means WndProc draws no custom border; it is used only when the style is not
        /// None and AppTheme.NewStyle is off.
        /// </summary>
        private Color _borderColor = Color.Empty;
        /// <summary>
        /// 设置或获取边框的颜色
        /// </summary>
        [Description("设置或获取边框的颜色"), Browsable(true), DefaultValue(""), Category("OnlineERP")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// Last background color seen while the box was enabled, editable and not in the disabled
        /// theme color; restored when the box becomes enabled or editable again.
        /// </summary>
        private Color _backColor;
        /// <summary>
        /// Set while the Enabled/ReadOnly handlers assign BackColor, so txtBackColorChanged does
        /// not record the disabled color as the color to restore.
        /// </summary>
        private bool _processing;
        /// <summary>
        /// With the default true, an empty text in OnLeave still goes through Convert.ToDecimal,
        /// which throws on an empty string and so takes the calculator fallback; false skips the
        /// check for empty text.
        /// </summary>
        private bool formatNullText = true;
        /// <summary>
        /// 是否格式化空文本
        /// </summary>
        [Description("是否格式化空文本"), Browsable(true), Category("OnlineERP")]
        public bool FormatNullText
        {
            get { return formatNullText; }
            set { formatNullText = value; }
        }

        /// <summary>
        /// Read by ProcessCmdKey and OnKeyDown; Multiline boxes never convert Enter regardless of
        /// this flag.
        /// </summary>
        private bool enter2Tab = true;
        /// <summary>
        /// 是否把Enter键转换成Tab键
        /// </summary>
        [Description("是否把Enter键转换成Tab键"), Browsable(true), Category("OnlineERP")]
        public bool Enter2Tab
        {
            get { return enter2Tab; }
            set { enter2Tab = value; }
        }

        /// <summary>
        /// Stored only; nothing in this file reads it.
        /// </summary>
        private bool _outOfPswd = false;
        /// <summary>
        /// 不受权限管制
        /// </summary>
        [Description("不受权限管制"), Browsable(true), DefaultValue(false), Category("OnlineERP")]
        public Boolean OutOfPSWD
        {
            get { return _outOfPswd; }
            set { _outOfPswd = value; }
        }

        /// <summary>
        /// When true, OnDoubleClick opens CMultilineForm instead of the normal double-click
        /// behavior.
        /// </summary>
        private bool _isMultilineForm = false;
        /// <summary>
        /// 多行编辑模式
        /// </summary>
        [Description("使用多行编辑窗体"), Browsable(true), Category("OnlineERP"), DefaultValue(false)]
        public Boolean UseMultilineForm
        {
            get { return _isMultilineForm; }
            set { _isMultilineForm = value; }
        }

        /// <summary>
        /// 提示咨询事件
        /// </summary>
        [Description("提示咨讯"), Browsable(true), Category("OnlineERP")]
        public event HintEventHandler ShowHint;

        /// <summary>
        /// 格式化一笔资料的事件
        /// </summary>
        [Description("提供格式化资料的事件接口"), Browsable(true), Category("OnlineERP")]
        public event ConvertEventHandler FormatString;

        /// <summary>
        /// Backing delegate for ParseString, internal so other classes in the assembly can invoke
        /// it; this file never raises it.
        /// </summary>
        internal System.Windows.Forms.ConvertEventHandler parseStringHandler;
        /// <summary>
        /// 解析一筆字串的事件
        /// </summary>
        [Description("提供格式化资料的事件接口"), Browsable(true), Category("OnlineERP")]
        public event System.Windows.Forms.ConvertEventHandler ParseString
        {
            add { parseStringHandler += value; }
            remove { parseStringHandler -= value; }
        }

        #endregion

        #region [提供初始化Object/變數的方法]

        public CTextBox()
        {
            // Enter and Tab are left for ProcessCmdKey and OnKeyDown to turn into focus moves
            // rather than being inserted as text.
            this.AcceptsReturn = false;
            this.AcceptsTab = false;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Every instance starts with a native single-line border, which the BorderStyle
            // property relies on for painting.
            base.BorderStyle = BorderStyle.FixedSingle;
            _maxLength = base.MaxLength = 0;

            #region [Subscript Events]
            // Color tracking, the clipboard menu and the tooltip delay are set up only at run
            // time, so the designer gets a plain text box.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.BackColorChanged += txtBackColorChanged;
                this.EnabledChanged += txtEnabledChanged;
                this.ReadOnlyChanged += txtReadOnlyChanged;
                this.BorderStyleChanged += TextBox_BorderStyleChanged;
                // Must run before the next line, which subscribes to the menu this call creates.
                this.InitCtxMenu(); // Init Context Menu
                _clipboardMenu.Popup += new EventHandler(ClipboardMenu_Popup);
                this.ContextMenu = (System.Windows.Forms.ContextMenu)this._clipboardMenu;
                _toolTip.InitialDelay = 20;
            }
            #endregion
        }
        #endregion

        #region [TextBox Event Implement]
        /// <summary>
        /// For a borderless box that is not inside a CTextBox4Button, detaches the Enabled/ReadOnly
        /// handlers so its background is no longer switched to the disabled color, and undoes that
        /// color if it is already applied; nothing in this file subscribes them again.
        /// </summary>
        private void TextBox_BorderStyleChanged(Object sender, EventArgs e)
        {
            if (_borderStyle == BorderStyle.None && !(this.hostControl is CTextBox4Button))
            {
                this.EnabledChanged -= txtEnabledChanged;
                this.ReadOnlyChanged -= txtReadOnlyChanged;
                if (this.BackColor == AppTheme.TextBoxDisableBackColor)
                {
                    this.BackColor = _backColor;
                }
            }
        }
        /// <summary>
        /// 背景色改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBackColorChanged(Object sender, EventArgs e)
        {
            // Skips recording while the Enabled/ReadOnly handlers are themselves changing the
            // color, while the box is disabled or read-only, and when the color is the disabled
            // theme color, so _backColor only ever holds an editable-state color.
            if (_processing)
            {
                return;
            }
            if (!this.Enabled)
            {
                return;
            }
            if (this.ReadOnly)
            {
                return;
            }
            if (this.BackColor == AppTheme.TextBoxDisableBackColor)
            {
                return;
            }
            _backColor = this.BackColor;
        }

        /// <summary>
        /// Enabled属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEnabledChanged(Object sender, EventArgs e)
        {
            // Raised around the BackColor assignment so the BackColorChanged handler ignores this
            // change.
            _processing = true;
            // A standalone borderless box keeps its background; a bordered or hosted box is
            // recolored.
            if (_borderStyle != BorderStyle.None || this.hostControl is CTextBox4Button)
            {
                // Example: disabling a box with a white background sets the theme's disabled
                // color, and enabling it again restores white from _backColor.
                this.BackColor = this.Enabled ? _backColor : AppTheme.TextBoxDisableBackColor;
            }
            _processing = false;
        }

        /// <summary>
        /// ReadOnly属性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtReadOnlyChanged(Object sender, EventArgs e)
        {
            // Same guard as in txtEnabledChanged, so the disabled color assigned here is not
            // stored as the color to restore.
            _processing = true;
            if (_borderStyle != BorderStyle.None || this.hostControl is CTextBox4Button)
            {
                // Read-only takes the disabled color; becoming editable again restores the saved
                // color.
                this.BackColor = this.ReadOnly ? AppTheme.TextBoxDisableBackColor : _backColor;
            }
            _processing = false;
        }

        #endregion

        #region [內部使用的功能]
        /// <summary>
        /// 初始化右键菜单
        /// </summary>
        private void InitCtxMenu()
        {
            // Item positions matter: ClipboardMenuItem_Click and ClipboardMenu_Popup address items
            // by index 0 cut, 1 copy, 2 paste, 3 separator (no handler), 4 delete, 5 select all.
            _clipboardMenu = new CContextMenu();

            MenuItem menuItem = null;
            menuItem = new MenuItem(CResourceManager.GetValue("CTEXTBOX.CUTMENU"));
            menuItem.Index = 0;
            menuItem.Click += new EventHandler(ClipboardMenuItem_Click);
            this._clipboardMenu.MenuItems.Add(menuItem);

            menuItem = new MenuItem(CResourceManager.GetValue("CTEXTBOX.COPYMENU"));
            menuItem.Index = 1;
            menuItem.Click += new EventHandler(ClipboardMenuItem_Click);
            this._clipboardMenu.MenuItems.Add(menuItem);

            menuItem = new MenuItem(CResourceManager.GetValue("CTEXTBOX.PASTEMENU"));
            menuItem.Index = 2;
            menuItem.Click += new EventHandler(ClipboardMenuItem_Click);
            this._clipboardMenu.MenuItems.Add(menuItem);

            menuItem = new MenuItem("-");
            menuItem.Index = 3;
            this._clipboardMenu.MenuItems.Add(menuItem);

            menuItem = new MenuItem(CResourceManager.GetValue("CTEXTBOX.DELETEMENU"));
            menuItem.Index = 4;
            menuItem.Click += new EventHandler(ClipboardMenuItem_Click);
            this._clipboardMenu.MenuItems.Add(menuItem);

            menuItem = new MenuItem(CResourceManager.GetValue("CTEXTBOX.SELECTALLMENU"));
            menuItem.Index = 5;
            menuItem.Click += new EventHandler(ClipboardMenuItem_Click);
            this._clipboardMenu.MenuItems.Add(menuItem);
        }

        /// <summary>
        /// 右键菜单相应Index项的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClipboardMenuItem_Click(object sender, EventArgs e)
        {
            /*確認由剪貼簿選單指定,以確保以後有調整選單順序時,也不會出問題*/
            MenuItem item = (MenuItem)sender;
            // Works on whichever TextBox the menu was opened on, found through SourceControl,
            // rather than assuming this instance.
            if (item.GetContextMenu().SourceControl is TextBox)
            {
                TextBox txtbox;
                txtbox = (TextBox)item.GetContextMenu().SourceControl;
                switch (item.Index)
                {
                    case 0:/*Cut*/
                        if (!txtbox.ReadOnly && txtbox.Enabled)
                        {
                            string ss = txtbox.SelectedText;
                            System.Windows.Forms.Clipboard.SetDataObject(ss);
                            // When the selection covers the whole text, the box is reset instead
                            // of rebuilt from substrings.
                            if (txtbox.SelectionLength != txtbox.Text.Length)
                            {
                                // Example: text "abcdef" with SelectionStart 2 and SelectionLength
                                // 2 puts "cd" on the clipboard and leaves "ab" + "ef" = "abef".
                                txtbox.Text = txtbox.Text.Substring(0, txtbox.SelectionStart) + txtbox.Text.Substring(txtbox.SelectionStart + txtbox.SelectionLength);
                            }
                            else
                            {
                                txtbox.ResetText();
                            }
                        }
                        break;
                    case 1:/*Copy*/
                        System.Windows.Forms.Clipboard.SetDataObject(txtbox.SelectedText);
                        break;
                    case 2:/*Paste*/
                        if (!txtbox.ReadOnly && txtbox.Enabled)
                        {
                            // Text before and after the selection is kept, and the clipboard text
                            // replaces the selection.
                            int i = txtbox.SelectionStart;
                            string sPre = txtbox.Text.Substring(0, i);
                            string sEnd = txtbox.Text.Substring(i + txtbox.SelectionLength);
                            string s = "";
                            try
                            {
                                // Convert.ToString turns a missing string format into an empty
                                // string, and the empty catch also leaves s empty, so in both
                                // cases nothing is pasted.
                                s = Convert.ToString(System.Windows.Forms.Clipboard.GetDataObject().GetData(typeof(string)));
                            }
                            catch { }
                            if (s.Length > 0)
                            {
                                if (txtbox.MaxLength > 0)
                                {
                                    // Room left for the pasted text; Math.Max keeps it at zero
                                    // when the remaining text already reaches the limit. Example:
                                    // MaxLength 10, "ab" + "ef" kept, clipboard "1234567890"
                                    // inserts only "123456".
                                    int iMaxLen = Math.Max(0, txtbox.MaxLength - (sPre.Length + sEnd.Length));
                                    txtbox.Text = sPre + s.Substring(0, iMaxLen > s.Length ? s.Length : iMaxLen) + sEnd;
                                }
                                else
                                {
                                    txtbox.Text = sPre + s + sEnd;
                                }
                                // The caret is placed at i plus the full clipboard length, even
                                // when the pasted text was shortened.
                                txtbox.SelectionStart = i + s.Length;
                            }
                        }
                        break;
                    case 4:/*Delete*/
                        if (!txtbox.ReadOnly && txtbox.Enabled)
                        {
                            // Removes only the selection; with an empty selection sPre + sEnd
                            // equals the current text and nothing changes.
                            int i = txtbox.SelectionStart;
                            string sPre = txtbox.Text.Substring(0, i);
                            string sEnd = txtbox.Text.Substring(i + txtbox.SelectionLength);
                            txtbox.Text = sPre + sEnd;
                            txtbox.SelectionStart = i;
                        }
                        break;
                    case 5:/*Select All*/
                        txtbox.SelectAll();
                        break;
                }
            }
        }

        /// <summary>
        /// 右键菜单弹出时执行的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClipboardMenu_Popup(object sender, EventArgs e)
        {
            System.Windows.Forms.ContextMenu cxtmenu = sender as ContextMenu;
            TextBox txtbox = cxtmenu.SourceControl as System.Windows.Forms.TextBox;
            //確認由文字欄發出
            if (cxtmenu != null && txtbox != null)
            {
                // Every item starts enabled and is then disabled according to the source box's
                // state.
                for (int itemIndex = 0; itemIndex < _clipboardMenu.MenuItems.Count; itemIndex++)
                {
                    _clipboardMenu.MenuItems[itemIndex].Enabled = true;
                }
                // Cut and delete need an editable, enabled box with a non-empty selection.
                if (txtbox.ReadOnly || !txtbox.Enabled || txtbox.SelectedText.Length <= 0)
                {
                    _clipboardMenu.MenuItems[0].Enabled = false;
                    _clipboardMenu.MenuItems[4].Enabled = false;
                }
                // Copy needs only a selection, so it stays available in read-only or disabled
                // boxes.
                if (txtbox.SelectedText.Length <= 0)
                {
                    _clipboardMenu.MenuItems[1].Enabled = false;
                }
                // Paste needs an editable, enabled box and any clipboard data object; whether it
                // holds text is decided only when the item is clicked.
                if (txtbox.ReadOnly || !txtbox.Enabled || System.Windows.Forms.Clipboard.GetDataObject() == null)
                {
                    _clipboardMenu.MenuItems[2].Enabled = false;
                }
                else if (System.Windows.Forms.Clipboard.GetDataObject() != null && !txtbox.ReadOnly)
                {
                    _clipboardMenu.MenuItems[2].Enabled = true;
                }
                // Focuses the source box so the menu commands act on its current selection.
                if (txtbox.Enabled && !txtbox.Focused)
                {
                    txtbox.Focus();
                }
            }
            else
            {
                // Opened on something other than a TextBox: every item is disabled.
                for (int itemIndex = 0; itemIndex < _clipboardMenu.MenuItems.Count; itemIndex++)
                {
                    _clipboardMenu.MenuItems[itemIndex].Enabled = false;
                }
            }
        }

        #endregion

        #region "鍵盤事件作業"
        /// <summary>
        /// 預先處理訊息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
        {
            // Masks WParam down to the key code, dropping modifier bits.
            Keys key = (Keys)(msg.WParam.ToInt32() & (int)Keys.KeyCode);
            
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_KEYUP)
            {
                // For key-down and key-up of Delete without exactly Ctrl held, returning false
                // skips preprocessing such as shortcuts, so the key is dispatched to the text box
                // as normal input; Ctrl+Delete goes through the base.
                if (key == Keys.Delete && Control.ModifierKeys != Keys.Control)
                {
                    return false;
                }
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// 處理特殊按鍵
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Stays false unless a CTextBox4Button host reports a confirmed selection, in which
            // case Enter is left to the base handling below.
            bool isSelectionConfirmed = false;
            CTextBox4Button txtButton = this.hostControl as CTextBox4Button;
            if (txtButton != null)
            {
                isSelectionConfirmed = txtButton.GetSelectionConfirmed();
                if (keyData == Keys.Return && txtButton.AutoComplete != null)
                {
                    // Enter stops the host's AutoComplete timer before the key is handled further.
                    txtButton.AutoComplete.StopTimer();
                }
            }
            // Only an unmodified Enter in a single-line tab stop is consumed here; returning true
            // keeps the base and OnKeyDown from seeing it. Shift+Enter does not match keyData and
            // reaches OnKeyDown, which still sends Tab.
            if (this.TabStop && Enter2Tab && !isSelectionConfirmed && keyData == Keys.Return && !this.Multiline)
            {
                // SendWait waits until the synthetic Tab has been processed, so focus has moved
                // before this method returns.
                SendKeys.SendWait("{TAB}");
                return true;

            }
            return base.ProcessCmdKey(ref msg, keyData);

        }

        /// <summary>
        /// 文字发生变化(用于检查输入文字内容是否正确)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Length checking in bytes applies only to plain text, when CompHelper.EnableUnicode
            // is off and a limit is set; byte counts use the system default encoding.
            if (_dataType == EDataType.DTText && !CompHelper.EnableUnicode && _maxLength > 0)
            {
                int i = System.Text.Encoding.Default.GetByteCount(this.Text);
                if (i > 0)
                {
                    if (i > _maxLength)
                    {
                        string sText = this.Text;
                        // Removes characters from the end until the byte count fits. Example:
                        // limit 4 and three characters of two bytes each (6 bytes) leaves two
                        // characters (4 bytes); "abcdef" in single-byte characters leaves "abcd".
                        while (sText.Length > 0 && System.Text.Encoding.Default.GetByteCount(sText) > _maxLength)
                        {
                            sText = sText.Substring(0, sText.Length - 1);
                        }
                        // Writing base.Text leaves _oldTextValue alone; it raises TextChanged
                        // again, and that pass finds the text within the limit and takes the else
                        // branch.
                        base.Text = sText;
                        this.SelectionStart = this.Text.Length;
                    }
                    else
                    {
                        // Sets the native character limit so the remaining characters equal the
                        // remaining bytes. Example: limit 10, three characters using 4 bytes gives
                        // 10 - 4 + 3 = 9, allowing six more single-byte characters.
                        base.MaxLength = _maxLength - i + this.Text.Length;
                    }
                }
                else if (base.MaxLength != _maxLength)
                {
                    // With empty text, the native limit returns to the logical limit.
                    base.MaxLength = _maxLength;
                }
            }
            base.OnTextChanged(e);
        }


        /// <summary>
        /// 失去焦点之前进行验证
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidating(CancelEventArgs e)
        {
            // Base subscribers run before this class's own check, which can then cancel the focus
            // change.
            base.OnValidating(e);
            // For plain text, a regular-expression failure cancels the focus change, reverts to
            // the text held on entry and shows a message.
            if (this._dataType == EDataType.DTText && !this.IsInputValid())
            {
                e.Cancel = true;
                base.Text = _oldTextValue;
                CMessageBox.Show(String.IsNullOrEmpty(_message)
                            ? CResourceManager.GetValue("CTEXTBOX.ERRORMESSAGE") : _message);
            }
            else if (this._dataType != EDataType.DTText && !string.IsNullOrEmpty(Text))
            {
                // A lone minus sign, which the integer and decimal key filters allow, is reverted
                // without a message.
                if (Text.Trim() == "-")
                {
                    e.Cancel = true;
                    base.Text = this._oldTextValue;
                    return;
                }
                else
                    switch (this._dataType)
                    {
                        case EDataType.DTDecimal:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    // Conversion is only a test: the result is discarded and the
                                    // text is kept as typed when it parses.
                                    Convert.ToDecimal(this.Text);
                                }
                            }
                            catch
                            {
                                try
                                {
                                    // Text that does not parse as a decimal, such as an expression
                                    // typed with the operator keys OnKeyPress allows, is handed to
                                    // CScientificCalculator.Calculate, and its result's string
                                    // replaces the text; if that also throws, the old text is
                                    // restored and the focus change is cancelled.
                                    base.Text = CScientificCalculator.Calculate(this.Text).ToString();
                                }
                                catch
                                {
                                    base.Text = this._oldTextValue;
                                    e.Cancel = true;
                                }
                            }
                            break;
                        case EDataType.DTInt16:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    // Example: "40000" exceeds Int16 and throws OverflowException,
                                    // so the text reverts and focus stays.
                                    Convert.ToInt16(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;

                        case EDataType.DTInt32:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    Convert.ToInt32(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;

                        case EDataType.DTInt64:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    Convert.ToInt64(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;

                        case EDataType.DTUInt16:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    // Unsigned types reject negatives here: "-1" throws
                                    // OverflowException. The key filter blocks '-', but pasted or
                                    // assigned text can still contain it.
                                    Convert.ToUInt16(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;

                        case EDataType.DTUInt32:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    Convert.ToUInt32(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;

                        case EDataType.DTUInt64:
                            try
                            {
                                if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                                {
                                    Convert.ToUInt64(this.Text);
                                }
                            }
                            catch
                            {
                                base.Text = this._oldTextValue;
                                e.Cancel = true;
                            }
                            break;
                    }
            }
        }

        /// <summary>
        /// 檢查輸入值的合法性
        /// </summary>
        /// <returns></returns>
        internal bool IsInputValid()
        {
            // Returns true for empty text or a blank pattern. Otherwise each character is tested
            // on its own: pattern "[0-9]" with "12a" fails at 'a'. The Regex is built on every
            // call, so an invalid pattern throws ArgumentException here.
            bool res = true;
            if (this.Text.Length > 0 && _regulator.Trim().Length > 0)
            {
                Regex reg = new Regex(_regulator, _regulatorOption);
                for (int index = 0; index < this.Text.Length; index++)
                {
                    if (!(reg.IsMatch(this.Text[index].ToString())))
                    {
                        res = false;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 取得焦点时的动作设置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // A ShowHint handler can replace the hint through HintEventArgs.Hint before the
            // tooltip is set.
            string strHint = this._hintText;
            if (ShowHint != null)
            {
                HintEventArgs hinteventargs = new HintEventArgs(strHint);
                ShowHint(this, hinteventargs);
                strHint = hinteventargs.Hint;
            }
            // An empty hint skips SetToolTip, so the tooltip keeps any text it was given earlier.
            if (strHint.Length > 0)
            {
                _toolTip.SetToolTip(this, strHint);
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// 失去焦点时进行的设置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // Same decimal normalization as OnValidating, but here a failure only reverts the text
            // and cannot keep focus.
            if (this._dataType == EDataType.DTDecimal)
            {
                try
                {
                    if (!string.IsNullOrEmpty(this.Text) || this.formatNullText)
                    {
                        Convert.ToDecimal(this.Text);
                    }
                }
                catch
                {
                    try
                    {
                        base.Text = CScientificCalculator.Calculate(this.Text).ToString();
                    }
                    catch
                    {
                        base.Text = this._oldTextValue;
                    }
                }
            }
            base.OnLeave(e);
            /*結束資料繫結的編輯*/
            System.Windows.Forms.ControlBindingsCollection bindings = null;
            // Commits bound values only when the text differs from OldText; a hosted box commits
            // through the host's bindings instead of its own.
            if (this.Text != OldText)
            {
                if (this.hostControl != null && this.hostControl is CTextBox4Button)
                {
                    bindings = this.hostControl.DataBindings;
                }
                else
                {
                    bindings = this.DataBindings;
                }
                if (bindings != null && bindings.Count > 0)
                {
                    for (int i = 0 ; i < bindings.Count ; i++)
                    {
                        try
                        {
                            // A ConstraintException from the data source shows a message and
                            // clears the text; other exceptions from EndCurrentEdit are not caught
                            // here.
                            bindings[i].BindingManagerBase.EndCurrentEdit();
                        }
                        catch (System.Data.ConstraintException)
                        {
                            CMessageBox.Show(CResourceManager.GetValue("CTEXTBOX.CONSTRAINTEXCEPTION"));
                            base.Text = "";
                        }
                    }
                }
            }

            /*设置聚焦时的提示消息*/
            if (this.hostControl != null
                && this.hostControl is CTextBox4Button)
            {
                // Re-raises ShowHint when the host's text changed, so the tooltip reflects the new
                // value.
                CTextBox4Button ctb = this.hostControl as CTextBox4Button;
                if (ctb.Text != ctb.OldText)
                {
                    if (this.ShowHint != null)
                    {
                        string strHint = this._hintText;
                        HintEventArgs hinteventargs = new HintEventArgs(strHint);
                        ShowHint(this, hinteventargs);
                        strHint = hinteventargs.Hint;
                        if (strHint.Length > 0)
                        {
                            _toolTip.SetToolTip(this, strHint);
                        }
                    }

                }
            }
            if (this.ReadOnly)
            {
                // Repaints a read-only box so WndProc redraws its formatted display now that it is
                // unfocused.
                this.Invalidate();
            }
        }

        /// <summary>
        /// GotFocus Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            /*全選此文字,供Key由此輸入覆蓋上去*/
            base.OnGotFocus(e);
            // Selecting everything lets the first keystroke replace the value; the text captured
            // next is what OnValidating and OnLeave revert to.
            this.SelectAll();
            /*記下Enter之前的文字*/
            _oldTextValue = base.Text;
        }

        /// <summary>
        /// 鍵盤按鍵事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Base subscribers see every character; the filtering below then sets Handled to stop
            // rejected characters being inserted.
            base.OnKeyPress(e);
            // Enter in a single-line box is swallowed as a character; its navigation is handled in
            // ProcessCmdKey and OnKeyDown.
            if (e.KeyChar == (char)13 && !this.Multiline)
            {
                e.Handled = true;
                return;
            }
            else if (this._dataType == EDataType.DTText)
            {
                return;
            }
            else if (this._dataType == EDataType.DTDecimal)
            {
                // Decimal mode accepts digits, + - * / . ( ) and Backspace, the characters an
                // arithmetic expression needs for the calculator fallback.
                if (e.KeyChar >= '0' && e.KeyChar <= '9' || (e.KeyChar == '+') || (e.KeyChar == '-')
                    || (e.KeyChar == '*') || (e.KeyChar == '/') || (e.KeyChar == '.') || (e.KeyChar == '(')
                    || (e.KeyChar == ')') || (e.KeyChar == (char)Keys.Back))
                {
                    e.Handled = false;
                    return;
                }
                else { e.Handled = true; return; }
            }
            else
            {
                if ((this._dataType == EDataType.DTInt16) || (this._dataType == EDataType.DTInt32) || (this._dataType == EDataType.DTInt64))
                {
                    // Signed integers accept the range '-' to '9' except '/', which lets '-', '.'
                    // and digits through; anything else other than Backspace is blocked.
                    if ((e.KeyChar < '-') || (e.KeyChar == '/') || (e.KeyChar > '9'))
                    {
                        if (e.KeyChar != (char)Keys.Back)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    e.Handled = false;
                }
                else
                {
                    // Unsigned integers accept only digits and Backspace.
                    if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                    {
                        if (e.KeyChar != (char)Keys.Back)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// 鍵盤按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            #region[按Enter鍵Tab到下一筆資料]
            // Navigation is skipped when a CTextBox4Button host reports a confirmed selection, and
            // for boxes that are not tab stops.
            bool isSelectionConfirmed = false;
            if (this.hostControl != null && this.hostControl is CTextBox4Button)
            {
                isSelectionConfirmed = ((CTextBox4Button)this.hostControl).GetSelectionConfirmed();
            }
            if (!isSelectionConfirmed && this.TabStop)
            {
                // Catches Enter with modifiers, such as Shift+Enter, that ProcessCmdKey did not
                // consume.
                if ((e.KeyCode == Keys.Return) && !this.Multiline && Enter2Tab)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                }
                // Left at the start moves to the previous control and Right at the end moves to
                // the next; in the middle of the text they move the caret as usual.
                if (e.KeyCode == Keys.Left && this.SelectionStart == 0)
                {
                    System.Windows.Forms.SendKeys.SendWait("+{TAB}");
                }
                if (e.KeyCode == Keys.Right && this.SelectionStart == this.Text.Length)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                }
                // Up and Down move between controls only in single-line boxes, leaving line
                // movement to multiline ones.
                if (e.KeyCode == Keys.Up && !this.Multiline)
                {
                    System.Windows.Forms.SendKeys.SendWait("+{TAB}");
                }
                if (e.KeyCode == Keys.Down && !this.Multiline)
                {
                    System.Windows.Forms.SendKeys.SendWait("{TAB}");
                }
            }
            #endregion
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 雙擊的動作設置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // Opens CMultilineForm with the current text; if it is dismissed with OK its text is
            // written back through base.Text, so _oldTextValue is not updated.
            if (this._isMultilineForm)
            {
                using (CMultilineForm frm = new CMultilineForm())
                {
                    frm.ContentText = base.Text;
                    frm.ContentReadOnly = this.ReadOnly;
                    // Places the form just below the box in screen coordinates, or just above it
                    // when the bottom would pass the primary screen's working area.
                    Point pt = this.Parent.PointToScreen(this.Location);
                    int screenHeight = pt.Y + this.Height + 1;
                    if (screenHeight + frm.Height > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
                    {
                        screenHeight = pt.Y - frm.Height - 1;
                    }
                    int screenWidth = pt.X + 1;
                    if (screenWidth + frm.Width > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        // Reduces to working width - form width + 1. Example: width 1920, form 400
                        // wide, box at X 1700 gives 1521, keeping the form on the screen.
                        screenWidth = pt.X - (pt.X + frm.Width - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 1);
                    }
                    frm.Location = new Point(screenWidth, screenHeight);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        base.Text = frm.ContentText;
                    }
                    this.SelectAll();
                }
            }
            else
            {
                base.OnDoubleClick(e);
            }
        }
        #endregion

        #region Control Paint
        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The native paint runs first; this code then draws over it through a window DC, which
            // also covers the non-client border area.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                IntPtr hdc = Priratec.Win32.User32.GetWindowDC(this.Handle);
                try
                {
                    using (Graphics g = Graphics.FromHdc(hdc))
                    {
                        // Formatted text is drawn before the border so the border stays on top.
                        OnDisplay(g);
                        /*繪製無邊框*/
                        if (_borderStyle == BorderStyle.None)
                        {
                            // For style None, the native FixedSingle border is overdrawn in the
                            // background color, or in the system control color when disabled, so
                            // the box looks borderless.
                            System.Windows.Forms.ControlPaint.DrawBorder(g
                                    , this.ClientRectangle
                                    , this.Enabled ? this.BackColor : SystemColors.Control
                                    , ButtonBorderStyle.Solid);
                        }
                        else if (AppTheme.NewStyle)
                        {
                            // Border precedence: None first, then the theme's NewStyle color, then
                            // a custom BorderColor; with none of them the native border stays as
                            // painted.
                            System.Windows.Forms.ControlPaint.DrawBorder(g
                                    , this.ClientRectangle
                                    , AppTheme.BorderColor
                                    , ButtonBorderStyle.Solid);
                        }
                        else if (_borderColor != Color.Empty)
                        {
                            System.Windows.Forms.ControlPaint.DrawBorder(g
                                    , this.ClientRectangle
                                    , _borderColor
                                    , ButtonBorderStyle.Solid);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // The DC is always released; drawing errors are swallowed by the empty catch
                    // so painting never throws.
                    Priratec.Win32.User32.ReleaseDC(m.HWnd, hdc);
                }
            }
        }

        /// <summary>
        /// TextBox繪製方法
        /// 用來繪製OwnerDraw格式化文字讓使用者方便辨識輸入文字代表的意義
        /// </summary>
        /// <param name="ctrlGraphics"></param>
        private void OnDisplay(Graphics ctrlGraphics)
        {
            // Formatted display is shown only at run time, only when a FormatString handler
            // exists, and only while unfocused, so the raw text is visible during editing.
            if (!this.DesignMode && FormatString != null && !this.Focused)
            {
                ConvertEventArgs ConvertArgs = new ConvertEventArgs(this.Text, typeof(string));
                // A hosted box reports its host as the sender, so handlers see the composite
                // control.
                object sendingObject = this.hostControl != null && this.hostControl is CTextBox4Button ? hostControl : this;
                //發出訊息，讓表單負責內容的翻譯及錯誤判斷
                SolidBrush backBrush = new SolidBrush(this.Enabled ? (this.ReadOnly ? AppTheme.TextBoxDisableBackColor : this.BackColor) : AppTheme.TextBoxDisableBackColor);
                SolidBrush foreBrush = new SolidBrush(this.ForeColor);
                try
                {
                    // The handler sets ConvertArgs.Value; leaving it null keeps the native text
                    // visible unchanged.
                    FormatString(sendingObject, ConvertArgs);
                    if (ConvertArgs.Value != null)
                    {
                        // Painting the background first hides the real text beneath the formatted
                        // string.
                        ctrlGraphics.FillRectangle(backBrush, 1, 1, this.Width - 1, this.Height - 1); //用BackColor對應背景色，來塗掉底層實際值（遮暗實際值）
                        if (AppTheme.NewStyle)
                        {
                            using (StringFormat strFormat = new StringFormat())
                            {
                                // In the NewStyle theme the text is drawn on one line, vertically
                                // centered and left-aligned in the client area.
                                strFormat.FormatFlags |= StringFormatFlags.NoWrap;
                                strFormat.LineAlignment = StringAlignment.Center;
                                strFormat.Alignment = StringAlignment.Near;
                                ctrlGraphics.DrawString(ConvertArgs.Value.ToString()
                                                 , this.Font, foreBrush
                                                 , new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height)
                                                 , strFormat);
                            }
                        }
                        else
                        {
                            // Otherwise the text is drawn from point (0, 1) without any layout
                            // options.
                            ctrlGraphics.DrawString(ConvertArgs.Value.ToString()
                                         , this.Font
                                         , foreBrush
                                         , 0.0f//X
                                         , 1.0f//Y
                                         );
                        }
                    }
                }
                finally
                {
                    // Both brushes are created per paint and disposed here even if the handler
                    // throws.
                    backBrush.Dispose();
                    foreBrush.Dispose();
                }
            }
        }
        #endregion
    }
}
