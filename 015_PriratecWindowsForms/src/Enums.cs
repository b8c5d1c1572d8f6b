/*
 * Declares the enums the controls library uses. No member has an explicit number: each takes its
 * position as its value, except aliases and the members that follow an alias.
 */
namespace Priratec.Windows.Forms
{
    // Enums named by the controls library; members are those the library uses.
    public enum EDataType { DTText, DTInt16, DTInt32, DTInt64, DTUInt16, DTUInt32, DTUInt64, DTDecimal, Date, Decimal, FLOAT, Int, Integer, Money, NumQty, Numeric, REPOSITORY_EDIT_COMBINE, REPOSITORY_EDIT_FLOAT, REPOSITORY_EDIT_INTEGER, String, Text, ftString, 实数, Object, NumberEx, Double, Float, Real, 新增欄位1, FormatString, RNumber, DT_SHORT }
    /// <summary>
    /// These members take values 0 upward in the order written.
    /// </summary>
    public enum EBlankSearchType { All, AND, OR, ALL, BST_ALL, CanBlank, Default, NoBlank, NoSearch, None, Normal, NotSearch, QueryWin, NoAction, NoneData, ShowSearchWinForm, Whatever, 以查询窗体设置为准, 全部, 廣域查詢, Query, Start, CombineLike, Empty }
    /// <summary>
    /// Members after an alias keep counting from it. Clear = Custom makes Undo one more than
    /// Custom, which is the same value as Custom2.
    /// </summary>
    public enum ECmdButtonEventType { Add, Del, Save, Find, Print, Close, Help, Properties, Custom, Custom2, Copy, Audit, Invalid, Push, Assist, Export, Import, Delete = Del, 删除 = Del, Exit = Close, 关闭 = Close, Enter = Save, 存档 = Save, Cancel = Invalid, 作废 = Invalid, 打印 = Print, Clear = Custom, Undo }
    public enum ENaviButtonEventType { First, Prev, Next, Last, Specify, Previous = Prev }
    public enum ENaviButtonType { Record, Page, Free }
    public enum EMoveButtonEventType { MoveTop, MovePrevious, MoveNext, MoveBottom }
    public enum EVisualStyle { Plain, IDE }
    /// <summary>
    /// After XPThemeBlue = Primary the count restarts, so Overcast equals OliveGreen, OfficeXP
    /// equals Material, and every later name shares a value with an earlier one.
    /// </summary>
    public enum XPStyle { Primary, OliveGreen, Material, Style1, Style2, Flat, Orange, Silver, System, Default, Green, Blue, XPThemeBlue = Primary, Overcast, OfficeXP, Accept, Action, Alternate, BLUE, Black, Browse, CSS_BLUE, Color, Custom, DefaultButton, Emphasized, ExSmall, Glaze, Highlight, Imitate, Key, New, OK, Office2007, Ok, Vista, Envelop, Focused2, Glass, Modify, Normal, Submit, ToolButton, XpSp2, Save, Style4, VS2010, XP, DEFAULT, Search, Sure, MyOrange, Custom1, Add, Both, Both_Sunny }
    public enum BtnShape { Rectangle, Ellipse, TaiwanSymbol }
    public enum ESysModule { ACC, FIX, INV, MNG, MON, MRP, POS, TAX, WAG }
    public enum EAuditPictureType { Approved, Posted, Invalid, Custom }
    public enum EAuditType { Audit, UnAudit }
    /// <summary>
    /// NotSaved and Unchanged are the same value, 0.
    /// </summary>
    public enum EChagenType { Unchanged, Changed, NotSaved = Unchanged }
    /// <summary>
    /// SO follows Valid = Uninvalid, so it equals Invalid.
    /// </summary>
    public enum EInvalidType { Uninvalid, Invalid, Valid = Uninvalid, SO }
    public enum ECustomColumnDataType { Text, QTY_Decimal, UP_Decimal, ATM_Decimal, TAX_Decimal, Percent, WarnSign }
    public enum EGraphState { Normal }
    /// <summary>
    /// Contain = Like restarts the count, so SQLCondition equals StartWith, LikeAfter equals
    /// EndWith and CompareKey equals Range.
    /// </summary>
    public enum EConditionType { Equal, Like, StartWith, EndWith, Range, AND_CONDITIONS, Both, Condition1, Default, Filter, NONE, None, Normal, Fixed, AndOperation, LIKE_R, 匹配开头字串, 無條件, LEVEL, Contain = Like, SQLCondition, LikeAfter, CompareKey }
    public enum EDataSetState { Browse, Add, Edit }
    public enum EOperatorType { None, And, Or }
    public enum EDateRangeType { Empty, Day, Week, Month, Year }
    public enum EDetailMsgBoxButton { Exit, YesNo }
    public enum EColumnStyleType { Text, Combo, Image, 系統布林, 日期時間選取器, 日期時間文字方塊, 文字方塊With按鈕, 警示燈, 複選盒 = Combo }
    /// <summary>
    /// Counting after the aliases gives Normal the value of Always and ReadOnly the value of
    /// Available. Converting a shared value to text may yield either name.
    /// </summary>
    public enum EColumnState { Show, Hide_ShowColumn, Always, Available, Editable, Hidden = Hide_ShowColumn, Hide = Hide_ShowColumn, Normal, ReadOnly, 未啟用, 離開, 啟用 = Show, 隱藏 = Hide_ShowColumn, Compel, Visible, VISIBLE, HIDE }
    public enum EColumnHeaderType { None, Unite, Spilt }
    public enum EGridCellMove { None, Right, ByRow, OnlyRow }
}
