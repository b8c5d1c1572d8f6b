/*
 * Combines a borderless CTextBox and an ellipsis button inside two panels, and forwards most
 * text-box properties and events so the whole acts as one text box. The button, or F9, opens an
 * assigned popup menu, runs a ButtonClick handler, or shows a lookup form. That form is a
 * CQueryForm or a CQueryFormV20, chosen by QueryWinHelper.Version, and is created lazily and
 * reused through a field. When the lookup form raises DataLoad, a value from its first result row
 * is written into the text box and DataLoad is raised again from this control. The text at focus
 * time is kept in strOldText so that Leave can check changed input against a SQL or local data
 * source.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Composite lookup text box. The button is shown only while the inner text box or the button
    /// has focus, and the host itself is not a tab stop, so focus always ends up in txtText.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class CTextBox4Button : System.Windows.Forms.Control, Priratec.Windows.Forms.Interface.ITextControl, Priratec.Windows.Forms.Interface.IControl
    {
        #region 自定义页面变量
        /// <summary>
        /// Outer panel that fills the control; it holds the text panel and the right-docked button,
        /// and its BorderStyle gives the control its border.
        /// </summary>
        private System.Windows.Forms.Panel panMain;
        /// <summary>
        /// Fills the space left of the button and carries the read-only or disabled back color
        /// around the borderless text box.
        /// </summary>
        private System.Windows.Forms.Panel panText;
        /// <summary>
        /// The inner editor that most properties delegate to; ReplaceEditBox can swap it for
        /// another instance at run time.
        /// </summary>
        private CTextBox txtText;
        private EllipsisButton btnClick;
        #endregion

        #region 本页变量
        /// <summary>
        /// Copied into a lookup form on every ShowQueryForm, and pushed at once into any cached
        /// form by the MultiSelect setter.
        /// </summary>
        private bool mMultiSelect = false;
        private System.Windows.Forms.ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Cached classic lookup form; it is reused between openings until disposed, cleared by
        /// ClearQueryForm, or rebuilt when reload is requested.
        /// </summary>
        private CQueryForm g_QueryForm = null;
        /// <summary>
        /// Cached lookup form used when QueryWinHelper.Version is "2.0", and handled the same way
        /// as g_QueryForm.
        /// </summary>
        private CQueryFormV20 g_QueryFormV20 = null;
        /// <summary>
        /// Set to true by ShowQueryForm just before the lookup opens, so the next TextBox_GotFocus
        /// skips its usual strOldText snapshot; TextBox_GotFocus clears it again.
        /// </summary>
        private bool isEvent_GotFocus;//是否由GotFocus事件执行ShowQueryForm()

        /// <summary>
        /// When this menu has items, the button shows it and neither ButtonClick nor the lookup
        /// form runs.
        /// </summary>
        private CContextMenu mPopupMenu = null;
        /// <summary>
        /// Checked only after PopupMenu; it also takes precedence over ButtonClick and the lookup
        /// form.
        /// </summary>
        private Priratec.Windows.Forms.CContextMenuStrip mPopupMenuStrip = null; // 快捷鍵
        /// <summary>
        /// Last non-empty DataSet taken from a lookup form in CQueryForm_DataLoad; it stays null
        /// until a lookup returns rows.
        /// </summary>
        private DataSet mQueryWinDS = null; //顯示速查接收的Ds

        /// <summary>
        /// Shared by every instance: the first constructor creates the delegate and later instances
        /// reuse it, which works because the handler draws on whichever panel raised Paint.
        /// </summary>
        private static PaintEventHandler staticTextBoxPaint = null;

        /// <summary>
        /// Text captured when the text box gets focus or before a lookup writes a value;
        /// TextBox_Leave compares Text with it to decide whether to validate.
        /// </summary>
        private string strOldText = string.Empty;				 //先前的Value值

        private bool mAutoRefresh = false;
        /// <summary>
        /// Changed only through SetSelectionConfirmed. While true, Enter is consumed in
        /// ProcessCmdKey, GotFocus refreshes strOldText, and Leave may return early.
        /// </summary>
        private bool isReturnFromQueryWinItem = false;                  //是否Enter鍵數據返回

        /// <summary>
        /// Turns on the lookup-existence check in TextBox_Leave. It only has an effect when
        /// CustomQueryWinItem and ReturnFieldName are set as well.
        /// </summary>
        private bool m_AutoValidate = false;					        //自動检查数据合法性
        private bool mOutOfPSWD = false;
        /// <summary>
        /// Null until SetupAutoComplete runs; each later call disposes the previous instance before
        /// creating a new one.
        /// </summary>
        private CAutoComplete m_AutoComplete = null;

        /// <summary>
        /// When set, ShowQueryForm opens even without a QueryWinID, and its data source drives both
        /// the lookup SQL or filter and the Leave validation.
        /// </summary>
        private QueryWinItem m_CustomQueryWinItem;                      //自定義QueryWinItem
        private bool m_SearchCaseSensitive = false;						//是否區分大小寫
        private EBlankSearchType mBlankSearchType;
        private EConditionType mConditionType;
        /// <summary>
        /// Passed unchanged to the lookup form each time it opens.
        /// </summary>
        private string m_CustomLocalDataJoin;			                //自定義本地QueryJoin

        /// <summary>
        /// Passed to the lookup form as its SQLWhere each time it opens.
        /// </summary>
        private string mSQLWhere = string.Empty;					    //SQL條件;
        private string mBilNo;						                    //单据编号--带入QueryWin作条件
        /// <summary>
        /// When true, CQueryForm_DataLoad puts focus back in the text box after every DataLoad,
        /// whether or not rows were returned.
        /// </summary>
        private bool _AutoFocus = true;


        /// <summary>
        /// //默认提示资讯,在报表自定义字段时必填,无法显示资源
        /// </summary>
        private string mHintText = "";//默认提示资讯,在报表自定义字段时必填,无法显示资源

        #region 对应声明所扩展属性的成员
        /// <summary>
        /// 快速查找资料来源视窗编码
        /// </summary>
        private string mStrQueryWinID = string.Empty;

        /// <summary>
        /// 返回值字段
        /// </summary>
        private string m_strReturnFieldName = "";

        /// <summary>
        /// QueryWin查询程序集代号
        /// </summary>
        private string m_strPGM = string.Empty;

        /// <summary>
        /// 数据成员(格式为: 关系名.字段名)
        /// </summary>
        private string m_strDataMember = String.Empty;

        /// <summary>
        /// 数据成员的过滤条件(Where子句)
        /// </summary>
        private string m_strRowFilter = string.Empty;

        /// <summary>
        /// Default 2000, passed to the lookup form's RowsPerPage each time it opens.
        /// </summary>
        private int m_QueryForm_RowsPerPage = 2000;

        /// <summary>
        /// 速查窗口选取后是否重新获得焦点
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("速查窗口选取后是否重新获得焦点")]
        [DefaultValue(true)]
        public bool AutoFocus
        {
            // Read by CQueryForm_DataLoad after it has handled the returned data.
            get { return _AutoFocus; }
            set { _AutoFocus = value; }
        }
        /// <summary>
        /// QueryWin 对象
        /// </summary>
        [Browsable(false)]
        public QueryWinItem CustomQueryWinItem
        {
            // Given to a lookup form only when that form is created; changing it later does not
            // reach a cached form unless ShowQueryForm rebuilds it.
            set { m_CustomQueryWinItem = value; }
            get { return m_CustomQueryWinItem; }
        }

        /// <summary>
        /// 字符匹配类型
        /// </summary>
        [DefaultValue(false)]
        [Category("OnlineERP")]
        [Description("自动完成&速查过滤查询处理方式")]
        [Browsable(true)]
        public EConditionType ConditionType
        {
            // Copied to the lookup form on each opening and not used anywhere else here.
            set { mConditionType = value; }
            get { return mConditionType; }
        }

        /// <summary>
        /// 空格处理
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("自动完成&速查过滤空白字符处理方式")]
        [DefaultValue(false)]
        public EBlankSearchType BlankSearchType
        {
            // Copied to the lookup form on each opening and not used anywhere else here.
            set { mBlankSearchType = value; }
            get { return mBlankSearchType; }
        }

        /// <summary>
        /// 是否區分大小寫
        /// </summary>
        public bool SearchCaseSensitive
        {
            // Copied to the lookup form's SearchCaseSensitive on each opening.
            set { m_SearchCaseSensitive = value; }
            get { return m_SearchCaseSensitive; }
        }

        /// <summary>
        /// 不受权限管制
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("不受权限管制")]
        [DefaultValue(false)]
        public bool OutOfPSWD
        {
            // Stored only; no member here reads it.
            get { return mOutOfPSWD; }
            set { mOutOfPSWD = value; }
        }

        /// <summary>
        /// 数据返回字段名
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Localizable(true)]
        [Browsable(true)]
        [Description("数据返回字段名")]
        public string ReturnFieldName
        {
            // Column whose value a lookup writes back and which Leave validation filters on. If
            // empty, DataLoad uses the primary key's first column, or else column 0.
            set { m_strReturnFieldName = value; }
            get { return m_strReturnFieldName; }
        }

        /// <summary>
        /// 默认提示资讯,在报表自定义字段时必填,无法显示资源
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Localizable(true)]
        [Browsable(true)]
        [Description("默认提示咨讯,在报表自定义字段时必填,无法显示资源")]
        public string HintText
        {
            // Read by OnEnter as the starting tooltip text, before any ShowHint handler changes
            // it.
            get { return mHintText; }
            // Null is stored as "", so OnEnter can read Length without a null check.
            set { mHintText = (value == null) ? "" : value; }
        }
        /// <summary>
        /// 数据格式化
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("数据格式化")]
        public string Format
        {
            // Delegates to the inner text box, so it depends on InitializeComponent having created
            // txtText, and it is lost if ReplaceEditBox swaps the editor.
            set { txtText.Format = value; }
            get { return txtText.Format; }
        }

        /// <summary>
        /// Read-only view of strOldText, the value used to detect changes on Leave.
        /// </summary>
        [Browsable(false)]
        public string OldText
        {
            // Empty after ResetOldText, so any non-empty text then counts as changed.
            get { return strOldText; }
        }

        /// <summary>
        /// 正则表达式
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("用于控管输入内容的正则表达式")]
        [DefaultValue("")]
        public string RegualarExpression
        {
            // Stored on the inner text box, which applies the expression.
            get { return txtText.RegualarExpression; }
            set { txtText.RegualarExpression = value; }
        }

        /// <summary>
        /// 正则表达式选项
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("用于设置正则表达式选项")]
        [DefaultValue(RegexOptions.None)]
        public RegexOptions RegualarOption
        {
            // Stored on the inner text box together with RegualarExpression.
            get { return txtText.RegualarOption; }
            set { txtText.RegualarOption = value; }
        }

        /// <summary>
        /// 正则表达式错误讯息
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("当输入的内容与定义的正则表达式不符合时所提示的信息")]
        [DefaultValue("")]
        public string ErrorMessage
        {
            // Stored on the inner text box together with RegualarExpression.
            get { return txtText.ErrorMessage; }
            set { txtText.ErrorMessage = value; }
        }

        /// <summary>
        /// QueryWin程序集代号
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("QueryWin查询程序集代号")]
        [DefaultValue("")]
        public string PGM
        {
            // Uppercased before it is handed to the lookup form; null becomes "".
            get { return m_strPGM; }
            set { m_strPGM = value; }
        }

        /// <summary>
        /// 數據成員
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("数据成员(格式为: 关系名.字段名)")]
        [DefaultValue("")]
        public string DataMember
        {
            // Stored only; no member here reads it.
            get { return m_strDataMember; }
            set { m_strDataMember = value; }
        }

        /// <summary>
        /// 過濾條件
        /// </summary>
        [Browsable(true)]
        [Description("过滤条件")]
        [DefaultValue("")]
        [Category("OnlineERP")]
        public string RowFilter
        {
            // Sent to the lookup form as RowFilter, but for a custom local data source
            // ShowQueryForm then replaces it with that source's own RowFilter.
            get { return m_strRowFilter; }
            set { m_strRowFilter = value; }
        }

        /// <summary>
        /// 快速查找PopupMenu
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("上下文菜单")]
        [DefaultValue(null)]
        public CContextMenu PopupMenu
        {
            // Takes precedence over PopupMenuStrip, ButtonClick and the lookup form when it has at
            // least one item.
            set { mPopupMenu = value; }
            get { return mPopupMenu; }
        }

        /// <summary>
        /// 快速查找PopupMenuStrip
        /// </summary>
        [DefaultValue(null)]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("上下文菜单")]
        public CContextMenuStrip PopupMenuStrip
        {
            // Used only when PopupMenu is null or empty.
            set { mPopupMenuStrip = value; }
            get { return mPopupMenuStrip; }
        }

        /// <summary>
        /// 快速查找资料来源视窗编码
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("速查视窗编码")]
        public string QueryWinID
        {
            // The form is reused only while this ID matches the cached form's QueryWinID; changing
            // it forces a new form on the next ShowQueryForm.
            set { mStrQueryWinID = value; }
            get { return mStrQueryWinID; }
        }

        /// <summary>
        /// 常用TextBox属性
        /// </summary>
        [DefaultValue("")]
        [Category("OnlineERP")]
        [Bindable(true)]
        [Browsable(true)]
        [Description("文本")]
        public override string Text
        {
            // Setting this raises the inner TextChanged, which TextBox_TextChanged forwards as
            // this control's TextChanged.
            set { txtText.Text = value; }
            get { return txtText.Text; }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("按钮背景色")]
        [DefaultValue(typeof(Color), "HotTrack")]
        public System.Drawing.Color ButtonBackColor
        {
            // Reads the button's own BackColor; InitializeComponent sets it to IndianRed, not the
            // designer default shown above.
            get
            {
                // The button holds the color, so nothing else has to be kept in step.
                return btnClick.BackColor;
            }
            set
            {
                btnClick.BackColor = value;
            }
        }

        /// <summary>
        /// 前景颜色
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("按钮前景色")]
        [DefaultValue(typeof(Color), "White")]
        public System.Drawing.Color ButtonForeColor
        {
            // Forwards to the button, like ButtonBackColor.
            get
            {
                return btnClick.ForeColor;
            }
            set
            {
                btnClick.ForeColor = value;
            }
        }

        /// <summary>
        /// 字段是否只读
        /// </summary>
        [DefaultValue(false)]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("只读")]
        public bool ReadOnly
        {
            // The text box holds the read-only state; the setter below keeps the button and the
            // backgrounds in step with it.
            get { return txtText.ReadOnly; }
            // Disables the button and paints both text areas with the theme's disabled color.
            // Clearing it restores this control's BackColor.
            set
            {
                txtText.ReadOnly = value;
                // A read-only box cannot open the lookup, because both the button click and F9
                // need btnClick.Enabled.
                btnClick.Enabled = !value;
                if (value)
                {
                    panText.BackColor = AppTheme.TextBoxDisableBackColor;
                    txtText.BackColor = AppTheme.TextBoxDisableBackColor;
                }
                else
                {
                    panText.BackColor = this.BackColor;
                    txtText.BackColor = this.BackColor;
                }
            }
        }

        /// <summary>
        /// 边框类型
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("边框")]
        public BorderStyle BorderStyle
        {
            // The button's flat style follows the border: Fixed3D gives Standard, None gives Flat,
            // and FixedSingle gives Popup.
            set
            {
                panMain.BorderStyle = value;
                if (panMain.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
                {
                    btnClick.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                }
                else if (panMain.BorderStyle == System.Windows.Forms.BorderStyle.None)
                {
                    btnClick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                }
                else
                {
                    btnClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                }
            }
            get
            {
                return panMain.BorderStyle;
            }
        }

        /// <summary>
        /// 字段文本对齐方式
        /// </summary>
        [DefaultValue(System.Windows.Forms.HorizontalAlignment.Left)]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("文本对齐方式")]
        public new HorizontalAlignment TextAlign
        {
            // Changing it raises the inner TextAlignChanged, which is forwarded as this control's
            // TextAlignChanged.
            set { txtText.TextAlign = value; }
            get { return txtText.TextAlign; }
        }

        /// <summary>
        /// 字符数
        /// </summary>
        [Browsable(false)]
        public new int TextLength
        {
            // Hides Control.TextLength and reports the inner text box's length.
            get { return txtText.TextLength; }
        }

        /// <summary>
        /// 最大输入长度
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("最大输入长度")]
        [DefaultValue(0)]
        public int MaxLength
        {
            // Delegated to the inner text box.
            set { txtText.MaxLength = value; }
            get { return txtText.MaxLength; }
        }

        /// <summary>
        /// 输入控件
        /// </summary>
        [Browsable(false)]
        public CTextBox TextBox
        {
            // Exposes the inner editor; after ReplaceEditBox this returns the new instance.
            get { return txtText; }
        }

        /// <summary>
        /// 数据按钮
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(false)]
        public Button Button
        {
            // Exposes the ellipsis button as a plain Button.
            get { return btnClick; }
        }

        /// <summary>
        /// 是否多选
        /// </summary>
        [DefaultValue(false)]
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("是否能够多选")]
        public bool MultiSelect
        {
            // Pushes the new value into any cached lookup form only when it differs from the
            // stored one. The field is then always updated.
            set
            {
                if (mMultiSelect != value)
                {
                    if (g_QueryForm != null)
                    {
                        g_QueryForm.MultiSelect = value;
                    }
                    if (g_QueryFormV20 != null)
                    {
                        g_QueryFormV20.MultiSelect = value;
                    }
                }
                mMultiSelect = value;
            }
            get { return mMultiSelect; }
        }

        /// <summary>
        /// 自动检查数据合法性
        /// </summary>
        [Description("焦点离开自动检测数据合法性")]
        [Browsable(true)]
        [Category("OnlineERP")]
        [DefaultValue(false)]
        public bool AutoValidate
        {
            set { m_AutoValidate = value; }
            get { return m_AutoValidate; }
        }

        /// <summary>
        /// 是否多选
        /// </summary>
        internal bool GetMultiSelect()
        {
            return mMultiSelect;
        }

        /// <summary>
        /// Sets the flag without touching cached lookup forms, unlike the MultiSelect setter.
        /// </summary>
        internal void SetMultiSelect(bool value)
        {
            mMultiSelect = value;
        }

        /// <summary>
        /// 是否从QueryWinItem离开
        /// </summary>
        internal bool GetSelectionConfirmed()
        {
            return isReturnFromQueryWinItem;
        }

        /// <summary>
        /// Lets collaborators in this assembly mark that a value was confirmed from a lookup item;
        /// the flag changes Enter, GotFocus and Leave behavior.
        /// </summary>
        internal void SetSelectionConfirmed(bool value)
        {
            isReturnFromQueryWinItem = value;
        }

        [Browsable(false)]
        public CAutoComplete AutoComplete
        {
            // Null until one of the SetupAutoComplete overloads is called.
            get { return m_AutoComplete; }
        }

        /// <summary>
        /// 返回快速查找数据
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [Category("OnlineERP")]
        public DataSet QueryWinDS
        {
            // Filled by CQueryForm_DataLoad; callers can read the full returned DataSet, not just
            // the single value written into Text.
            set { mQueryWinDS = value; }
            get { return mQueryWinDS; }
        }

        /// <summary>
        /// SQL條件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("SQL条件")]
        [DefaultValue("")]
        public string SQLWhere
        {
            // Sent to the lookup form as SQLWhere each time it opens.
            set { mSQLWhere = value; }
            get { return mSQLWhere; }
        }

        [Browsable(false)]
        public string BilNo
        {
            get { return mBilNo; }
            // Given to a CQueryFormV20 only when it is created; the classic form does not receive
            // it.
            set { mBilNo = value; }
        }

        /// <summary>
        /// 资料载入后，是否自动执行ReFill(),预设否。
        /// </summary>
        [Description("自动刷新")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("OnlineERP")]
        public bool AutoRefresh
        {
            // Sent to the lookup form's AutoRefresh on each opening.
            get { return mAutoRefresh; }
            set
            {
                mAutoRefresh = value;
            }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        [Category("OnlineERP")]
        [Description("可用否")]
        [DefaultValue(true)]
        [Browsable(true)]
        public new bool Enabled
        {
            // The button is enabled only when the control is enabled and not read-only. For
            // example, Enabled = true with ReadOnly = true still leaves the button disabled and
            // the backgrounds grey.
            set
            {
                txtText.Enabled = value;
                btnClick.Enabled = value && !txtText.ReadOnly;
                if (value && !txtText.ReadOnly)
                {
                    panText.BackColor = this.BackColor;
                    txtText.BackColor = this.BackColor;
                }
                else
                {
                    panText.BackColor = AppTheme.TextBoxDisableBackColor;
                    txtText.BackColor = AppTheme.TextBoxDisableBackColor;
                }
                // The base Enabled is set last, so the getter reports the value just assigned.
                base.Enabled = value;
            }
            get
            {
                return base.Enabled;
            }
        }

        /// <summary>
        /// 运算资料类型
        /// </summary>
        [DefaultValue(EDataType.DTText)]
        [Description("数据类型")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public EDataType TextDataType
        {
            // Delegated to the inner text box.
            set { txtText.TextDataType = value; }
            get { return txtText.TextDataType; }
        }

        /// <summary>
        /// 速查視窗每頁顯示記錄數(滾屏加載)
        /// </summary>
        [DefaultValue(2000)]
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("速查视窗每页所显示的记录数")]
        public int RowsPerPage
        {
            // Not range-checked; the value is passed as is to the lookup form.
            set { m_QueryForm_RowsPerPage = value; }
            get { return m_QueryForm_RowsPerPage; }
        }

        /// <summary>
        /// 自定義本地QueryJoin
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("自定义本地文件的Join语法")]
        [DefaultValue("")]
        public string CustomLocalDataJoin
        {
            // Sent to the lookup form each time it opens.
            set { m_CustomLocalDataJoin = value; }
            get { return m_CustomLocalDataJoin; }
        }
        #endregion

        #endregion

        #region 公开事件
        /// <summary>
        /// 实例化查询窗口事件
        /// </summary>
        [Description("实例化QueryForm时触发")]
        [Browsable(true)]
        [Category("OnlineERP")]
        public event QueryFormEventHandler OnCreateQueryForm;

        /// <summary>
        /// Raised once for each new CQueryFormV20, before its properties are filled in and before
        /// it is shown.
        /// </summary>
        [Browsable(true)]
        [Description("实例化QueryFormV20时触发")]
        [Category("OnlineERP")]
        public event QueryFormV20EventHandler OnCreateQueryFormV20;

        /// <summary>
        /// 鼠标提示资讯
        /// </summary>
        [Description("提示咨讯")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public event HintEventHandler ShowHint;

        /// <summary>  
        /// 鼠標雙擊事件
        /// </summary>
        [Category("OnlineERP")]
        [Description("鼠标双击事件")]
        [Browsable(true)]
        new public event System.EventHandler DoubleClick;

        /// <summary>
        /// 數據內容改變觸發事件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("Text属性值更改时发生")]
        public new event System.EventHandler TextChanged;

        /// <summary>
        /// 數據排列改變觸發事件
        /// </summary>
        [Browsable(true)]
        [Description("TextAlign属性的值更改后发生")]
        [Category("OnlineERP")]
        public new event System.EventHandler TextAlignChanged;

        /// <summary>
        /// 有鍵按下觸發事件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("在控件有焦点的情况下按下键时发生")]
        public new event System.Windows.Forms.KeyPressEventHandler KeyPress;

        /// <summary>
        /// 有鍵按下觸發事件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("在控件有焦点的情况下按下键时发生")]
        public new event System.Windows.Forms.KeyEventHandler KeyDown;

        /// <summary>
        /// 有鍵彈起觸發事件
        /// </summary>
        [Browsable(true)]
        [Description("在控件有焦点的情况下释放键时发生")]
        [Category("OnlineERP")]
        public new event System.Windows.Forms.KeyEventHandler KeyUp;

        /// <summary>
        /// 焦點獲得事件(為了兼容TextBox)
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("在控件有焦点离开时发生")]
        public new event System.EventHandler Enter;

        /// <summary>
        /// 焦點離開事件(為了兼容TextBox)
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("在控件有焦点离开时发生")]
        new public event System.EventHandler Leave;

        /// <summary>
        /// 焦點獲得事件
        /// </summary>
        [Description("在控件有焦点离开时发生")]
        [Browsable(true)]
        [Category("OnlineERP")]
        new public event System.EventHandler GotFocus;

        /// <summary>
        /// 焦點離開事件
        /// </summary>
        [Browsable(true)]
        [Description("在控件有焦点离开时发生")]
        [Category("OnlineERP")]
        new public event System.EventHandler LostFocus;

        /// <summary>
        /// 按鈕事件
        /// </summary>
        [Description("Button事件")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public event EventHandler ButtonClick;

        /// <summary>
        /// 数据载入事件
        /// </summary>
        [Category("OnlineERP")]
        [Browsable(true)]
        [Description("数据载入事件")]
        public event EventHandler DataLoad;

        /// <summary>
        /// 格式化资料的事件
        /// </summary>
        [Description("提供格式化资料的事件接口")]
        [Category("OnlineERP")]
        [Browsable(true)]
        public event ConvertEventHandler FormatString
        {
            // Subscriptions go straight to the current inner text box, so handlers added before
            // ReplaceEditBox stay on the old, disposed instance.
            add { TextBox.FormatString += value; }
            remove { TextBox.FormatString -= value; }
        }

        /// <summary>
        /// AutoComplete选项发生改变的事件
        /// </summary>
        [Browsable(false)]
        public event EventHandler AutoCompleteClick;

        /// <summary>
        /// 自定数据事件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP")]
        [Description("用户自定义速查数据事件")]
        public event CustomQueryWinDataEventHandler CustomQueryWinData;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the panel, text box and button tree and routes every inner text-box event to a
        /// handler here. The button starts hidden with TabStop false, so it is reached only by
        /// mouse or F9.
        /// </summary>
        private void InitializeComponent()
        {
            this.panMain = new System.Windows.Forms.Panel();
            this.panText = new System.Windows.Forms.Panel();
            this.txtText = new CTextBox();
            this.btnClick = new EllipsisButton();
            this.panMain.SuspendLayout();
            this.panText.SuspendLayout();
            this.SuspendLayout();

            // 
            // panMain
            // 
            this.panMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panMain.Controls.Add(this.panText);
            this.panMain.Controls.Add(this.btnClick);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(100, 20);
            this.panMain.TabIndex = 3;
            // 
            // panText
            // 
            this.panText.BackColor = System.Drawing.SystemColors.Window;
            this.panText.Controls.Add(this.txtText);
            this.panText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panText.Location = new System.Drawing.Point(0, 0);
            this.panText.Name = "panText";
            this.panText.Size = new System.Drawing.Size(80, 18);
            this.panText.TabIndex = 4;
            // 
            // txtText
            // 
            this.txtText.BorderColor = System.Drawing.Color.Empty;
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtText.FormatNullText = true;
            this.txtText.Location = new System.Drawing.Point(0, 0);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(80, 21);
            this.txtText.TabIndex = 2;
            this.txtText.WordWrap = false;
            this.txtText.TextAlignChanged += new System.EventHandler(this.TextBox_TextAlignChanged);
            this.txtText.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtText.DoubleClick += new System.EventHandler(this.TextBox_DoubleClick);
            this.txtText.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtText.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
            this.txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            this.txtText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            this.txtText.Leave += new System.EventHandler(this.TextBox_Leave);
            this.txtText.LostFocus += new System.EventHandler(this.TextBox_LostFocus);
            this.txtText.MouseDown += new MouseEventHandler(TextBox_MouseDown);
            // 
            // btnClick
            // 
            this.btnClick.BackColor = System.Drawing.Color.IndianRed;
            this.btnClick.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClick.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClick.Location = new System.Drawing.Point(80, 0);
            this.btnClick.Name = "btnClick";
            this.btnClick.Size = new System.Drawing.Size(22, 18);
            this.btnClick.TabIndex = 2;
            this.btnClick.TabStop = false;
            this.btnClick.UseVisualStyleBackColor = false;
            this.btnClick.Visible = false;
            this.btnClick.Click += new System.EventHandler(this.btnClick_Click);
            this.btnClick.GotFocus += new System.EventHandler(this.btnClick_GotFocus);
            this.btnClick.LostFocus += new System.EventHandler(this.btnClick_LostFocus);
            this.btnClick.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnClick_MouseUp);
            // 
            // CTextBox4Button
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panMain);
            this.Size = new System.Drawing.Size(100, 20);
            this.TabStop = false;
            this.panMain.ResumeLayout(false);
            this.panText.ResumeLayout(false);
            this.panText.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run first, because most properties and the setup below delegate
        /// to txtText, btnClick and panMain.
        /// </summary>
        public CTextBox4Button()
        {
            InitializeComponent();
            // Tooltip shows 20 ms after the pointer rests, for the hint set in OnEnter.
            tooltip.InitialDelay = 20;
            // Gives the inner text box a reference back to this host.
            txtText.hostControl = this;
            // The default hint comes from a resource lookup and is set on the inner text box.
            txtText.HintText = ResourceMng.CResourceManager.GetValue("CTEXTBOX4BUTTON.HINTTEXT");
            // The theme's new style drops the panel border and uses a 1-pixel padding with a
            // painted theme-colored rectangle, so the border is drawn in the padding area.
            if (AppTheme.NewStyle)
            {
                panMain.BorderStyle = BorderStyle.None;
                panMain.Padding = new Padding(1);
                // The ?? assignment creates the shared handler only on the first construction;
                // later instances attach that same delegate.
                panMain.Paint += staticTextBoxPaint ?? (staticTextBoxPaint = (sender, e) =>
                {
                    ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle, AppTheme.BorderColor, ButtonBorderStyle.Solid);
                });
            }
        }
        #endregion

        #region 重写事件
        /// <summary>
        /// F9开关按钮
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This unbraced if covers the whole else-if chain, so Enter, Esc and F9 are handled
            // only for messages sent to the inner text box; other keys go to the base.
            if (Control.FromHandle(msg.HWnd) == txtText)

                if ((((int)keyData) == (int)Keys.Return) || ((Enum.ToObject(typeof(Keys), (int)keyData)).Equals(Keys.Return)))//Enter
                {
                    // Stops the auto-complete timer so a pending suggestion does not fire after
                    // Enter.
                    if (m_AutoComplete != null)
                        m_AutoComplete.StopTimer();

                    // After a lookup-item confirmation, Enter is reported as handled and does not
                    // reach the form.
                    if (isReturnFromQueryWinItem)
                        return true;
                }
                else if ((((int)keyData) == (int)Keys.Escape) || ((Enum.ToObject(typeof(Keys), (int)keyData)).Equals(Keys.Escape) || ((int)keyData) == (int)Keys.Escape))//Esc
                {
                    // Esc hides the button if neither part holds focus; returning false skips the
                    // base processing and leaves the key unhandled.
                    SetBorderStyle();
                    return false;
                }
                else if ((((int)keyData) == (int)Keys.F9) || ((Enum.ToObject(typeof(Keys), (int)keyData)).Equals(Keys.F9) || ((int)keyData) == (int)Keys.F9))//F9
                {
                    // F9 acts like a button click only while the button is usable and shown, which
                    // in practice means the control has focus.
                    if (btnClick.Enabled && btnClick.Visible)
                    {
                        btnClick_Click(this, System.EventArgs.Empty);
                        return true;
                    }
                }

            // Keys not handled above, and any key for another window, take normal command-key
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Shows the button, then snapshots the current text as the old value unless the focus
        /// comes back from a lookup opening.
        /// </summary>
        private void TextBox_GotFocus(object sender, System.EventArgs e)
        {
            if (!btnClick.Focused)
                ShowBorderStyle();

            // ShowQueryForm sets isEvent_GotFocus so the text before the lookup stays the old
            // value, and Leave can then spot the change made by the lookup.
            if (!isEvent_GotFocus)
                strOldText = txtText.Text;

            // A confirmed lookup selection resets the baseline, so the confirmed value is not seen
            // as a change.
            if (isReturnFromQueryWinItem)
                strOldText = txtText.Text;

            // Applies to one GotFocus only; the next focus takes a normal snapshot.
            isEvent_GotFocus = false;

            if (GotFocus != null)
                GotFocus(this, e);
        }

        /// <summary>
        /// Hides the button unless focus moved onto the button itself, then raises this control's
        /// LostFocus.
        /// </summary>
        private void TextBox_LostFocus(object sender, System.EventArgs e)
        {
            if (!btnClick.Focused)
                SetBorderStyle();

            if (LostFocus != null)
                LostFocus(this, e);
        }

        /// <summary>
        /// Keeps the button visible when focus moves from the text box onto the button.
        /// </summary>
        private void btnClick_GotFocus(object sender, System.EventArgs e)
        {
            if (!txtText.Focused)
                ShowBorderStyle();
        }

        /// <summary>
        /// Hides the button only when focus is not moving back into the text box.
        /// </summary>
        private void btnClick_LostFocus(object sender, System.EventArgs e)
        {
            if (!txtText.Focused)
                SetBorderStyle();
        }

        private void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only calls the base; it exists as an override point.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// After a click has put focus on the button, focus goes back to the text box with the
        /// caret at position 0 and nothing selected.
        /// </summary>
        private void btnClick_MouseUp(object sender, MouseEventArgs e)
        {
            if (btnClick.Focused && !txtText.Focused)
            {
                txtText.Focus();
                txtText.SelectionStart = 0;
                txtText.SelectionLength = 0;
            }
        }

        /// <summary>
        /// 按鈕按下事件
        /// </summary>
        private void btnClick_Click(object sender, EventArgs e)
        {
            // Clicks and F9 both pass through OnButtonClick, which decides between the menus, the
            // handler and the lookup form.
            OnButtonClick(EventArgs.Empty);
        }

        /// <summary>
        /// 设置边框状态
        /// </summary>
        private void SetBorderStyle()
        {
            if (btnClick.Focused || txtText.Focused)
                return;

            txtText.Visible = true;
            btnClick.Visible = false;
        }

        /// <summary>
        /// 設置邊框狀態
        /// </summary>
        private void ShowBorderStyle()
        {
            if (btnClick.Focused || txtText.Focused)
            {
                if (btnClick.Enabled)
                {
                    txtText.Visible = true;
                    btnClick.Visible = true;
                }
                else
                {
                    txtText.Visible = true;
                    btnClick.Visible = false;
                }
            }
        }

        /// <summary>
        /// Clears both menu links first, so a menu shown by an earlier click does not stay attached
        /// as a right-click menu once the menus are emptied.
        /// </summary>
        private void OnButtonClick(EventArgs e)
        {
            btnClick.ContextMenu = null;
            btnClick.ContextMenuStrip = null;
            if (mPopupMenu != null && mPopupMenu.MenuItems.Count > 0)
            {
                btnClick.ContextMenu = mPopupMenu;
                // The menu opens at 2,2 relative to this control, near its top-left corner, not at
                // the button.
                btnClick.ContextMenu.Show(this, new Point(2, 2));
                return;
            }
            if (mPopupMenuStrip != null && mPopupMenuStrip.Items.Count > 0)
            {
                btnClick.ContextMenuStrip = mPopupMenuStrip;
                btnClick.ContextMenuStrip.Show(this, new Point(2, 2));
                return;
            }

            // Any ButtonClick subscriber replaces the default lookup, so subscribers must open a
            // lookup themselves if they want one.
            if (ButtonClick == null)
                ReloadQueryForm();   //显示速查表
            else
                ButtonClick(this, e);
        }

        /// <summary>
        /// 關閉QueryFrom
        /// </summary>
        public void ClearQueryForm()
        {
            if (g_QueryForm != null)
            {
                g_QueryForm.Dispose();
                g_QueryForm = null;
            }
            if (g_QueryFormV20 != null)
            {
                g_QueryFormV20.Dispose();
                g_QueryFormV20 = null;
            }
        }
        #endregion

        #region 本類公用方法

        /// <summary>
        /// 顯示快速查找畫面
        /// </summary>
        internal void ReloadQueryForm()
        {
            // Reuses the cached form when possible; use ShowQueryForm(true) to force a new
            // instance.
            ShowQueryForm(false);
        }

        /// <summary>
        /// Creates or reuses a lookup form, makes it an owned form of the host form, copies the
        /// current settings into it, places it relative to the host form, shows it, and seeds its
        /// search with the current text.
        /// </summary>
        public void ShowQueryForm(bool reload)
        {
            // Without a custom item or a QueryWinID there is nothing to look up, so the call does
            // nothing.
            if (m_CustomQueryWinItem == null && String.IsNullOrEmpty(mStrQueryWinID))
                return;

            Form parentform = FindForm();
            // A cached form built for another QueryWinID cannot be reused, so a changed ID forces
            // a rebuild.
            if (g_QueryForm != null && !g_QueryForm.IsDisposed && g_QueryForm.QueryWinID != mStrQueryWinID)
                reload = true;
            if (g_QueryFormV20 != null && !g_QueryFormV20.IsDisposed && g_QueryFormV20.QueryWinID != mStrQueryWinID)
                reload = true;

            // The version decides which cached field counts as the current form; the other field
            // is left as it is.
            bool useV20 = QueryWinHelper.Version == "2.0";
            Form owner = g_QueryForm;
            if (useV20)
                owner = g_QueryFormV20;
            // A new form is needed when reload is requested, nothing is cached, or the cached form
            // was disposed, for example by closing it.
            if (reload || owner == null || owner.IsDisposed)
            {
                //添加v2速查分支
                if (QueryWinHelper.Version == "2.0")
                {
                    owner = g_QueryFormV20 = new CQueryFormV20();
                    g_QueryFormV20.BilNo = this.BilNo;
                    g_QueryFormV20.CustomQueryWinItem = m_CustomQueryWinItem;
                    // The value of CustomQueryWinData is this control's current subscriber list,
                    // so handlers added to this control later are not seen by an existing form.
                    // The removal is a no-op on a new form, and the pair leaves a single
                    // subscription.
                    g_QueryFormV20.CustomQueryWinData -= CustomQueryWinData;
                    g_QueryFormV20.CustomQueryWinData += CustomQueryWinData;
                    // Calling -= before += leaves exactly one DataLoad and FormClose subscription
                    // on the form.
                    g_QueryFormV20.DataLoad -= new EventHandler(CQueryForm_DataLoad);
                    g_QueryFormV20.DataLoad += new EventHandler(CQueryForm_DataLoad);
                    g_QueryFormV20.FormClose -= new EventHandler(CQueryForm_FormClose);
                    g_QueryFormV20.FormClose += new EventHandler(CQueryForm_FormClose);
                    // Raised before properties are copied in, so values a handler sets for the
                    // copied properties below are overwritten.
                    if (OnCreateQueryFormV20 != null)
                        OnCreateQueryFormV20(this, g_QueryFormV20);
                }
                else
                {
                    owner = g_QueryForm = new CQueryForm();
                    g_QueryForm.CustomQueryWinItem = m_CustomQueryWinItem;
                    // The classic form takes the handler through methods, not an event, but uses
                    // the same remove-then-add pattern.
                    g_QueryForm.RemoveCustomQueryWinDataHandler(CustomQueryWinData);
                    g_QueryForm.AddCustomQueryWinDataHandler(CustomQueryWinData);
                    g_QueryForm.DataLoad -= new EventHandler(CQueryForm_DataLoad);
                    g_QueryForm.DataLoad += new EventHandler(CQueryForm_DataLoad);
                    g_QueryForm.FormClose -= new EventHandler(CQueryForm_FormClose);
                    g_QueryForm.FormClose += new EventHandler(CQueryForm_FormClose);
                    if (OnCreateQueryForm != null)
                        OnCreateQueryForm(this, g_QueryForm);
                }
            }
            else if (parentform != null)
                FindForm().RemoveOwnedForm(owner);//告诉窗体所有者，要新加一个子窗口了

            if (parentform != null)
                FindForm().AddOwnedForm(owner);

            #region Property
            // The branch depends on which cached field is non-null, and g_QueryForm is checked
            // first. The two branches copy the same settings.
            if (g_QueryForm != null)
            {
                //通过属性传值给Query Form
                g_QueryForm.QueryWinID = mStrQueryWinID;					    //查询窗体编码
                g_QueryForm.ContainerControl = GetContainerControl();		//包含容器控件
                g_QueryForm.SQLWhere = mSQLWhere;						        //設置SQL條件
                g_QueryForm.MultiSelect = mMultiSelect;					    //是否允許多選
                g_QueryForm.RowFilter = m_strRowFilter;					    //設置過濾條件
                g_QueryForm.AutoRefresh = mAutoRefresh;					    //当资料载入后，是否自动执行ReFill()，预设否
                // The current text is sent as the row to preselect when the form opens.
                g_QueryForm.ValueMember = txtText.Text;					    //页面初始时要选中的行
                g_QueryForm.RowsPerPage = m_QueryForm_RowsPerPage;		    //行数大于10000时，实现逐步加载
                g_QueryForm.SearchCaseSensitive = m_SearchCaseSensitive;	    //自动完成是否区分大小写
                g_QueryForm.BlankSearchType = mBlankSearchType;			    //空格是否作隐藏处理
                g_QueryForm.ConditionType = mConditionType;				    //字符匹配类型
                //采购订单窗口打开速查，新增订单按钮没有执行查询，导致Data Source与QueryItem里的Sql不一致
                if (g_QueryForm.CustomQueryWinItem != null)
                {
                    if (g_QueryForm.CustomQueryWinItem.SourceType == ESourceType.Sql)
                    {
                        if (g_QueryForm.SQLString != (m_CustomQueryWinItem.DataSource as SqlDataSource).SQLString)
                            g_QueryForm.SQLString = (m_CustomQueryWinItem.DataSource as SqlDataSource).SQLString;
                    }
                    else if (g_QueryForm.RowFilter != (m_CustomQueryWinItem.DataSource as LocalDataSource).RowFilter)
                        g_QueryForm.RowFilter = (m_CustomQueryWinItem.DataSource as LocalDataSource).RowFilter;
                }
                g_QueryForm.PGM = (m_strPGM ?? "").ToUpper();			        //QueryUtil程序集代号
                // Kept hidden while it is positioned; Show below makes it visible.
                g_QueryForm.Visible = false;							        //显示时不自动调整大小
                g_QueryForm.CustomLocalDataJoin = m_CustomLocalDataJoin;       //自定義本地QueryJoin
            }
            else if (g_QueryFormV20 != null)
            {
                //通过属性传值给Query Form
                g_QueryFormV20.QueryWinID = mStrQueryWinID;					    //查询窗体编码
                g_QueryFormV20.ContainerControl = GetContainerControl();		//包含容器控件
                g_QueryFormV20.SQLWhere = mSQLWhere;						    //設置SQL條件
                g_QueryFormV20.MultiSelect = mMultiSelect;					    //是否允許多選
                g_QueryFormV20.RowFilter = m_strRowFilter;					    //設置過濾條件
                g_QueryFormV20.AutoRefresh = mAutoRefresh;					    //当资料载入后，是否自动执行ReFill()，预设否
                g_QueryFormV20.ValueMember = txtText.Text;					    //页面初始时要选中的行
                g_QueryFormV20.RowsPerPage = m_QueryForm_RowsPerPage;		    //行数大于10000时，实现逐步加载
                g_QueryFormV20.SearchCaseSensitive = m_SearchCaseSensitive;	    //自动完成是否区分大小写
                g_QueryFormV20.BlankSearchType = mBlankSearchType;			    //空格是否作隐藏处理
                g_QueryFormV20.ConditionType = mConditionType;				    //字符匹配类型
                //采购订单窗口打开速查，新增订单按钮没有执行查询，导致Data Source与QueryItem里的Sql不一致
                if (g_QueryFormV20.CustomQueryWinItem != null)
                {
                    if (g_QueryFormV20.CustomQueryWinItem.SourceType == ESourceType.Sql)
                    {
                        if (g_QueryFormV20.SQLString != (m_CustomQueryWinItem.DataSource as SqlDataSource).SQLString)
                            g_QueryFormV20.SQLString = (m_CustomQueryWinItem.DataSource as SqlDataSource).SQLString;
                    }
                    else if (g_QueryFormV20.RowFilter != (m_CustomQueryWinItem.DataSource as LocalDataSource).RowFilter)
                        g_QueryFormV20.RowFilter = (m_CustomQueryWinItem.DataSource as LocalDataSource).RowFilter;
                }
                g_QueryFormV20.PGM = (m_strPGM ?? "").ToUpper();			    //QueryUtil程序集代号
                g_QueryFormV20.Visible = false;							        //显示时不自动调整大小
                g_QueryFormV20.CustomLocalDataJoin = m_CustomLocalDataJoin;    //自定義本地QueryJoin
            }
            #endregion

            #region 确定输出位置
            // Placement needs a host form; without one the lookup form keeps its own position.
            if (parentform != null)//保证一定有Form.
            {
                // Type.GetType with a plain type-name string finds the type only in the calling
                // assembly or the core library; otherwise it returns null and this comparison is
                // false.
                if ((FindForm().GetType()).Equals(Type.GetType("Priratec.Windows.Forms.CEditorForm")))
                {
                    // Example: host form at Top 100, Left 200 puts the lookup at Top 110, Left
                    // 250.
                    owner.Top = parentform.Top + 10;
                    owner.Left = parentform.Left + 50;
                }
                else if ((FindForm().GetType()).Equals(Type.GetType(owner.GetType().ToString())))
                {
                    owner.StartPosition = FormStartPosition.Manual;
                    owner.Top = parentform.Top + 10;
                    owner.Left = parentform.Left + 20;
                }
                else
                {
                    // Other host forms: 70 pixels lower, and a form 800 or more wide is shifted
                    // less. Example: width 900 and host Left 200 give Left 325; width 600 gives
                    // Left 450.
                    owner.Top = parentform.Top + 70;
                    if (owner.Width >= 800)
                        owner.Left = parentform.Left + 125;
                    else
                        owner.Left = parentform.Left + 250;
                }
            }
            #endregion

            // Tells the GotFocus that follows the lookup not to overwrite strOldText.
            isEvent_GotFocus = true;

            // With a popup menu that has items, focus goes to the button first.
            if (this.mPopupMenu != null && this.mPopupMenu.MenuItems.Count > 0)
            {
                btnClick.Focus();
            }
            owner.Show();
            owner.BringToFront();

            //客制应用，通过textbox默认查找
            if (this.g_QueryForm != null && !string.IsNullOrEmpty(this.txtText.Text))
                this.g_QueryForm.TextKeyword = this.txtText.Text;
            if (this.g_QueryForm != null && !string.IsNullOrEmpty(this.txtText.Text))
                this.g_QueryForm.TextFuzzy = this.txtText.Text;
            if (this.g_QueryFormV20 != null && !string.IsNullOrEmpty(this.txtText.Text))
                this.g_QueryFormV20.TextKeyword = this.txtText.Text;
            if (this.g_QueryFormV20 != null && !string.IsNullOrEmpty(this.txtText.Text))
                this.g_QueryFormV20.TextFuzzy = this.txtText.Text;

            // Gives keyboard focus to the lookup form, away from this control.
            owner.Focus();
        }

        /// <summary>
        /// 快速查找Form關閉觸發事件
        /// </summary>
        private void CQueryForm_FormClose(object sender, EventArgs e)
        {
            txtText.Focus();
        }

        /// <summary>
        /// 数据载入事件实现
        /// UtilFormEx->queryUtil(DropDown)->_currentWF->this
        /// </summary>
        private void CQueryForm_DataLoad(object sender, EventArgs e)
        {
            DataSet queryWinDS = null;

            if (g_QueryForm != null && g_QueryForm.QueryWinDS != null && g_QueryForm.QueryWinDS.Tables.Count > 0 && g_QueryForm.QueryWinDS.Tables[0].Rows.Count > 0)
                queryWinDS = g_QueryForm.QueryWinDS;
            else if (g_QueryFormV20 != null && g_QueryFormV20.QueryWinDS != null && g_QueryFormV20.QueryWinDS.Tables.Count > 0 && g_QueryFormV20.QueryWinDS.Tables[0].Rows.Count > 0)
                queryWinDS = g_QueryFormV20.QueryWinDS;

            if (queryWinDS != null)
            {
                mQueryWinDS = queryWinDS;

                //原先沒有值時，IsModified永遠為True
                strOldText = txtText.Text;

                // With no ReturnFieldName, the value comes from the first primary-key column, or
                // from column 0 when the table has no primary key.
                if (m_strReturnFieldName == null || m_strReturnFieldName == String.Empty)
                {
                    if (mQueryWinDS.Tables[0].PrimaryKey != null && mQueryWinDS.Tables[0].PrimaryKey.Length > 0)
                        txtText.Text = mQueryWinDS.Tables[0].Rows[0][mQueryWinDS.Tables[0].PrimaryKey[0].ColumnName].ToString();
                    else
                        txtText.Text = mQueryWinDS.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    // A ReturnFieldName missing from the result throws ArgumentException that
                    // names the control and the field.
                    if (mQueryWinDS.Tables[0].Columns.IndexOf(m_strReturnFieldName) == -1)
                        throw new ArgumentException(string.Format("Control.Name={0}, Cannot find ReturnFieldName[{1}] in QueryWinDs!!", this.Name, m_strReturnFieldName));

                    // Only row 0 is written, even when MultiSelect returned several rows; the rest
                    // are reachable through QueryWinDS.
                    txtText.Text = mQueryWinDS.Tables[0].Rows[0][m_strReturnFieldName].ToString();
                }

                //数据载入事件
                LoadData(EventArgs.Empty);
            }

            // Focus is restored even when the lookup returned no rows.
            if (_AutoFocus)
            {
                txtText.Focus();
            }
        }
        #endregion

        #region 本页公开方法
        /// <summary>
        /// Enforces a minimum height by theme font size before the base resize. Example: font 10.5
        /// and Height 20 gives Height 24; below 9.5 there is no minimum.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (AppTheme.Font.Size >= 11.5f)
            {
                if (this.Height < 25)
                    this.Height = 25;
            }
            else if (AppTheme.Font.Size >= 10.5f)
            {
                if (this.Height < 24)
                    this.Height = 24;
            }
            else if (AppTheme.Font.Size >= 9.5f)
            {
                if (this.Height < 22)
                    this.Height = 22;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Builds the tooltip from HintText, which a ShowHint handler may replace. An empty result
        /// leaves any tooltip set on an earlier Enter in place.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            String newHintText = mHintText;

            if (ShowHint != null)
            {
                HintEventArgs hintCell = new HintEventArgs(newHintText);
                ShowHint(this, hintCell);
                newHintText = hintCell.Hint;
            }

            if (newHintText.Length > 0)
                tooltip.SetToolTip(this, newHintText);
            base.OnEnter(e);
        }

        /// <summary>
        /// Focus given to the host goes straight on to the inner text box.
        /// </summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            if (!txtText.Focused)
                txtText.Focus();
        }

        /// <summary>
        /// Hides Control.Focus, so it runs only when called through a CTextBox4Button reference and
        /// reports the inner text box's result.
        /// </summary>
        public new bool Focus()
        {
            return txtText.Focus();
        }
        #endregion

        #region 本页保护方法
        /// <summary>
        /// Raises this control's KeyPress first, then base.OnKeyPress, which runs the handlers
        /// added through a Control-typed reference.
        /// </summary>
        private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Same two-step forwarding as KeyPress, for KeyDown.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Same two-step forwarding as KeyPress, for KeyUp.
        /// </summary>
        private void TextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(this, e);

            base.OnKeyUp(e);
        }

        /// <summary>
        /// Re-raises the inner event with this control as sender.
        /// </summary>
        private void TextBox_TextAlignChanged(object sender, System.EventArgs e)
        {
            if (TextAlignChanged != null)
                TextAlignChanged(this, e);
        }

        /// <summary>
        /// Re-raises the inner event with this control as sender, including changes made by
        /// lookups, validation and ReplaceEditBox.
        /// </summary>
        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (TextChanged != null)
                TextChanged(this, e);
        }

        /// <summary>
        /// Re-raises the inner double-click with this control as sender.
        /// </summary>
        private void TextBox_DoubleClick(object sender, System.EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }

        /// <summary>
        /// Raises Leave, then, if enabled, checks that a changed, non-empty value exists in the
        /// custom lookup source. A value that is not found is reported in a message box and
        /// cleared.
        /// </summary>
        private void TextBox_Leave(object sender, System.EventArgs e)
        {
            // While a confirmed selection is in progress and the pointer is over the auto-complete
            // grid, the leave is ignored, so neither Leave nor validation runs.
            if (this.GetSelectionConfirmed() && this.AutoComplete.MouseOverDgv)
                return;

            if (Leave != null)
                Leave(this, e);

            //自動檢測輸入內容的合法性
            if (m_AutoValidate && m_CustomQueryWinItem != null && !string.IsNullOrEmpty(m_strReturnFieldName) && Text != OldText && !string.IsNullOrEmpty(Text))
            {
                if (m_CustomQueryWinItem.DataSource is SqlDataSource)
                {
                    SqlDataSource dataSource = m_CustomQueryWinItem.DataSource as SqlDataSource;
                    // Wraps the source SQL as a derived table and filters on the return field,
                    // with single quotes doubled. Example: O'Neil becomes 'O''Neil'. Any row means
                    // the value exists.
                    string sql = "SELECT 1 FROM (" + dataSource.SQLString + ") TAB1 WHERE " + m_strReturnFieldName + "='" + Text.Replace("'", "''") + "'";

                    CQueryDataHelper queryDataHelper = new CQueryDataHelper(sql, true);
                    using (DataSet myDataSet = queryDataHelper.GetData())
                    {
                        if (myDataSet.Tables[0].Rows.Count == 0)
                        {
                            CMessageBox.Show("资料不存在");
                            // Clearing Text raises TextChanged through the inner text box.
                            Text = "";
                        }
                    }
                }
                else if (this.m_CustomQueryWinItem.DataSource is LocalDataSource)
                {
                    LocalDataSource localDataSource = m_CustomQueryWinItem.DataSource as LocalDataSource;
                    // Only the first QueryItem of the local data item decides how the search is
                    // done.
                    LocalDataItem localDataItem = LocalDataHelper.GetItemByID(localDataSource.LocalDataID);
                    QueryItem queryItem = (QueryItem)localDataItem.QueryItems[0];
                    DataRow[] myDataRows = null;
                    // SQLite-backed data without seed find fields is filtered by the local data
                    // manager; other local data is loaded as a DataSet and filtered with
                    // DataTable.Select.
                    if (localDataItem.IsSQLite && string.IsNullOrEmpty(queryItem.SeedFindFields))
                    {
                        myDataRows = CLocalDataManager.GetLocalDataRow(localDataSource.LocalDataID, m_strReturnFieldName + "='" + Text.Replace("'", "''") + "'");
                    }
                    else
                    {
                        DataSet sourceDataSet = CLocalDataManager.GetLocalDataSet(localDataItem.DataSetName);
                        myDataRows = sourceDataSet.Tables[0].Select(m_strReturnFieldName + "='" + Text.Replace("'", "''") + "'");
                    }

                    if (myDataRows == null || myDataRows.Length == 0)
                    {
                        CMessageBox.Show("资料不存在");
                        Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises the inner Enter with this control as sender.
        /// </summary>
        private void TextBox_Enter(object sender, System.EventArgs e)
        {
            if (Enter != null)
                Enter(this, e);
        }

        /// <summary>
        /// Swaps in another editor: the old one is removed and disposed, and the new one gets the
        /// layout, host link, hint and the same handlers wired in InitializeComponent. Its Text is
        /// cleared, and settings such as Format or ReadOnly are not carried over.
        /// </summary>
        internal void ReplaceEditBox(CTextBox tdbTextBox)
        {
            panText.Controls.Remove(txtText);

            txtText.Dispose();
            txtText = tdbTextBox;

            txtText.BackColor = System.Drawing.SystemColors.Window;
            txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtText.Dock = System.Windows.Forms.DockStyle.Fill;
            txtText.Text = "";
            txtText.Visible = true;
            txtText.WordWrap = false;
            txtText.hostControl = this;
            txtText.HintText = ResourceMng.CResourceManager.GetValue("CTEXTBOX4BUTTON.HINTTEXT");

            txtText.LostFocus += new System.EventHandler(this.TextBox_LostFocus);
            txtText.GotFocus += new System.EventHandler(this.TextBox_GotFocus);
            txtText.MouseDown += new MouseEventHandler(TextBox_MouseDown);
            txtText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            txtText.DoubleClick += new System.EventHandler(this.TextBox_DoubleClick);
            txtText.TextAlignChanged += new System.EventHandler(this.TextBox_TextAlignChanged);
            txtText.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            txtText.Enter += new System.EventHandler(this.TextBox_Enter);
            txtText.Leave += new System.EventHandler(this.TextBox_Leave);

            // Added back into the text panel, where Dock Fill makes it take the same place as the
            // old editor.
            panText.Controls.Add(txtText);

        }

        /// <summary>
        /// 启用自动完成功能
        /// </summary>
        /// <param name="acColumnWith">自动完成第一栏列宽</param>
        public void SetupAutoComplete(int acColumnWith, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyDataHelper = null)
        {
            if (m_AutoComplete != null)
                m_AutoComplete.Dispose();

            m_AutoComplete = new CAutoComplete(this, acColumnWith, propertyDataHelper);
            // A later change to MultiSelect does not add or remove this subscription; call
            // SetupAutoComplete again for that.
            if (GetMultiSelect())
            {
                m_AutoComplete.AutoCompleteClick += new EventHandler(m_AutoComplete_AutoCompleteClick);
            }
        }

        /// <summary>
        /// 启用自动完成功能
        /// </summary>
        /// <param name="autoCompleteSource">自动完成数据源</param>
        /// <param name="autoCompleteFields">自动完成字段列表，以逗号隔开</param>
        /// <param name="pinyinFields">拼音匹配字段</param>
        public void SetupAutoComplete(DataTable autoCompleteSource, string autoCompleteFields, string pinyinFields, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyDataHelper = null)
        {
            if (m_AutoComplete != null)
                m_AutoComplete.Dispose();

            m_AutoComplete = new CAutoComplete(this, autoCompleteSource, autoCompleteFields, pinyinFields, propertyDataHelper);
            if (GetMultiSelect())
            {
                m_AutoComplete.AutoCompleteClick += new EventHandler(m_AutoComplete_AutoCompleteClick);
            }
        }

        /// <summary>
        /// 令AutoComplete有任意一个选中
        /// </summary>
        void m_AutoComplete_AutoCompleteClick(object sender, EventArgs e)
        {
            if (AutoCompleteClick != null)
                AutoCompleteClick(sender, e);
        }

        /// <summary>
        /// 修改strOldText为空字符，代表刷料结束
        /// </summary>
        internal void ResetOldText()
        {
            strOldText = string.Empty;
        }
        #endregion

        #region 本页私有方法
        /// <summary>
        /// 數據載入事件處理
        /// </summary>
        private void LoadData(EventArgs e)
        {
            if (DataLoad != null)
                DataLoad(this, e);
        }
        #endregion
    }
}
