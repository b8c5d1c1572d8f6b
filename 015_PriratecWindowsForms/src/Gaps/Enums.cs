namespace Priratec.Windows.Forms
{
    // Enums named by the controls library; members are those the library uses.
    public enum EDataType { DTText, DTInt16, DTInt32, DTInt64, DTUInt16, DTUInt32, DTUInt64, DTDecimal }
    public enum EBlankSearchType { All, AND, OR, Query, Start }
    public enum ECmdButtonEventType { Add, Del, Save, Find, Print, Close, Help, Properties, Custom, Custom2, Copy, Audit, Invalid, Push, Assist, Export, Import }
    public enum ENaviButtonEventType { First, Prev, Next, Last, Specify }
    public enum ENaviButtonType { Record, Page }
    public enum EMoveButtonEventType { MoveTop, MovePrevious, MoveNext, MoveBottom }
    public enum EVisualStyle { Plain, IDE }
    public enum XPStyle { Primary, OliveGreen, Material, Style1, Style2, Flat }
    public enum BtnShape { Rectangle, Ellipse, TaiwanSymbol }
    public enum ESysModule { ACC, FIX, INV, MNG, MON, MRP, POS, TAX, WAG }
    public enum EAuditPictureType { Approved, Posted, Invalid, Custom }
    public enum EAuditType { Audit, UnAudit }
    public enum EChagenType { Unchanged, Changed }
    public enum EInvalidType { Uninvalid, Invalid }
    public enum ECustomColumnDataType { Text, QTY_Decimal, UP_Decimal, ATM_Decimal, TAX_Decimal, Percent, WarnSign }
    public enum EGraphState { Normal }
    public enum EConditionType { Equal, Like, StartWith, EndWith, Range }
    public enum EOperatorType { None, And, Or }
    public enum EDateRangeType { Empty, Day, Week, Month, Year }
    public enum EDetailMsgBoxButton { Exit, YesNo }
    public enum EColumnStyleType { Text, Combo, Image, 系統布林, 日期時間選取器, 日期時間文字方塊, 文字方塊With按鈕, 警示燈, 複選盒 = Combo }
    public enum EColumnState { Show, Hide_ShowColumn, 未啟用, 離開, 啟用 = Show, 隱藏 = Hide_ShowColumn }
    public enum EColumnHeaderType { None, Unite, Spilt }
    public enum EGridCellMove { None, Right, ByRow, OnlyRow }
}
