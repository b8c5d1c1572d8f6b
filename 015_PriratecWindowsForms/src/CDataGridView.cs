/*
 * Extends DataGridView with a fixed color scheme, double-buffered user painting and a header
 * context menu. It also adds designer-visible settings that are stored here as plain fields:
 * display, hidden, style and group field lists, an increment field, the Enter-key direction, and
 * row-number and insert switches. The constructor applies styles and colors and hooks the header
 * menu's Popup event to OnHeaderMenuPopup, which locks the last remaining checked item each time
 * the menu opens. The multi-line field-list setters normalize line breaks so each list is
 * newline-separated. GetTextFormatFlags is a static helper that maps a cell alignment, wrap mode
 * and reading direction to TextRenderer flags.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Data;

namespace Priratec.Windows.Forms
{
    #region CDataGridView
    /// <summary>
    /// 增强型的DataGridView
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true), ToolboxBitmap(typeof(DataGridView))]
    public class CDataGridView : DataGridView
    {
        #region 字段与属性

        #region 字段

        /// <summary>
        /// 间距
        /// </summary>
        protected const int SPACE_WIDTH = 10;

        /// <summary>
        /// 最大宽度
        /// </summary>
        protected const int MAX_WIDTH = 200;
        /// <summary>
        /// 最小宽度
        /// </summary>
        protected const int MIN_WIDTH = 50;
        /// <summary>
        /// 表头宽度
        /// </summary>
        protected const int ROW_HEADER_WIDTH = 44;
        /// <summary>
        /// 自动扩充栏位大小
        /// </summary>
        protected bool _autoColumnWidth = false;
        /// <summary>
        /// 整行是否可选
        /// </summary>
        protected bool _entireRow = false;
        /// <summary>
        /// 数据绑定的表名
        /// </summary>
        protected string _tableName = string.Empty;
        /// <summary>
        /// 关系名
        /// </summary>
        protected string _relationName = string.Empty;
        /// <summary>
        /// 编辑使用的数据集
        /// </summary>
        protected DataSet _editDataSet = null;
        /// <summary>
        /// 资源ID
        /// </summary>
        protected string _resourceID = string.Empty;
        #endregion

        /// <summary>
        /// Item count for the popup menu. It defaults to 16 and PopupMenuItems stores it with no
        /// range check, so zero or negative values are kept as given.
        /// </summary>
        private int _popupMenuItems = 16;
        /// <summary>
        /// Backs HasContentMenu and is true by default, matching its DefaultValue attribute.
        /// </summary>
        private bool _hasContentMenu = true;
        /// <summary>
        /// Backing fields for DisplayFields, HideFields, StyleFields and GroupFields. Their setters
        /// turn null into an empty string and CRLF into LF, so after any assignment these hold
        /// newline-separated text and are never null.
        /// </summary>
        private string _displayFields = string.Empty;
        private string _hideFields = string.Empty;
        private string _styleFields = string.Empty;
        private string _groupFields = string.Empty;
        /// <summary>
        /// Context menu for the column headers, created once in the constructor and returned by
        /// HeaderCtxMenu. Its Popup handler casts every item to CMenuItem.
        /// </summary>
        private ContextMenu _headerMenu;
        /// <summary>
        /// Backs PKIsValid and is true by default, matching the attribute on the property.
        /// </summary>
        private bool _pkIsValid = true;
        /// <summary>
        /// Column style collection created in the constructor. ColumnStylesInfo has only a getter,
        /// so callers can change the contents but cannot replace the instance.
        /// </summary>
        private Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection _columnStylesInfo;
        /// <summary>
        /// Backs AutoFillWidth and is true by default, matching its DefaultValue attribute.
        /// </summary>
        private bool _autoFillWidth = true;
        /// <summary>
        /// Name of the field that the Increment switch refers to. It defaults to "ITM", and the
        /// IncrementField setter stores null as an empty string.
        /// </summary>
        private string _incrementField = "ITM";
        private bool _canInsert;
        private bool _canRowResize;
        private bool _paintRowNum;
        /// <summary>
        /// Per-character header width read through CharWidth. It starts at 0 and has no public
        /// setter.
        /// </summary>
        private int _charWidth = 0;
        private bool _increment;
        private bool _loopFocus;
        /// <summary>
        /// Focus direction on Enter, defaulting to Right to match the CellMove attribute.
        /// </summary>
        private EGridCellMove _cellMove = EGridCellMove.Right;
        /// <summary>
        /// Caller-owned object held for ExtendedValue; null until a caller sets it.
        /// </summary>
        private object _extendedValue = null;


        #endregion

        #region 建构式

        /// <summary>
        /// 建构式
        /// </summary>
        public CDataGridView()
            : base()
        {
            // Double buffering with user painting reduces flicker. Opaque is turned off and
            // transparent back colors are allowed, so a BackColor with alpha is accepted.
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);

            // Users cannot drag columns, so columns keep the order in which they were added.
            this.AllowUserToOrderColumns = false;
            // BackgroundColor and DefaultCellStyle.BackColor use the same color, so the empty area
            // below the last row matches the cells.
            this.BackgroundColor = Color.FromArgb(255, 255, 231);
            // Row header width comes from ROW_HEADER_WIDTH, which is 44 pixels.
            this.RowHeadersWidth = ROW_HEADER_WIDTH;
            // With AutoGenerateColumns off, binding a data source creates no columns; columns must
            // be added explicitly, for example from the CGridView column types.
            this.AutoGenerateColumns = false;
            // Users cannot change the header height.
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DefaultCellStyle.SelectionBackColor = Color.FromArgb(178, 178, 255);
            this.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 231);
            // Column headers and row headers share one back color.
            this.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(148, 199, 199);
            this.RowHeadersDefaultCellStyle.BackColor = Color.FromArgb(148, 199, 199);
            this.GridColor = Color.FromArgb(176, 176, 176);

            // Both objects are created here, so ColumnStylesInfo and HeaderCtxMenu are non-null
            // once construction finishes.
            _columnStylesInfo = new Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection();
            _headerMenu = new ContextMenu();
            // OnHeaderMenuPopup runs every time the header menu opens, before its items are shown.
            _headerMenu.Popup += new EventHandler(this.OnHeaderMenuPopup);
        }
        #endregion

        #region 属性设置

        /// <summary>
        /// 额外数据
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [System.ComponentModel.DefaultValue(null)]
        public object ExtendedValue
        {
            get
            {
                return _extendedValue;
            }
            set
            {
                _extendedValue = value;
            }
        }

        /// <summary>
        /// 按Enter时焦点的跳动方向
        /// </summary>
        [Browsable(true)]
        [DefaultValue(EGridCellMove.Right)]
        [Category("OnlineERP"), Description("按Enter时焦点的跳动方向")]
        public EGridCellMove CellMove
        {
            get
            {
                return _cellMove;
            }
            set
            {
                _cellMove = value;
            }
        }

        /// <summary>
        /// 焦点在当前行上环绕跳动
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("焦点在当前行上环绕跳动"), DefaultValue(false)]
        public bool LoopFocus
        {
            get
            {
                return _loopFocus;
            }
            set
            {
                _loopFocus = value;
            }
        }

        /// <summary>
        /// 允许自动递增栏位内容递增否
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("允许自动递增栏位内容递增否"), DefaultValue(false)]
        public bool Increment
        {
            get { return this._increment; }
            set { this._increment = value; }
        }

        /// <summary>
        /// 自动递增栏位名
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("自动递增栏位名"), DefaultValue("ITM")]
        public string IncrementField
        {
            get { return _incrementField; }
            // Null becomes an empty string, so IncrementField never returns null.
            set { _incrementField = (value == null ? "" : value); }
        }

        /// <summary>
        /// 是否自动填充整个控件
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否自动填充整个控件"), DefaultValue(true)]
        public bool AutoFillWidth
        {
            get { return this._autoFillWidth; }
            set { this._autoFillWidth = value; }
        }

        /// <summary>
        /// 标题栏每个字符占的宽度
        /// </summary>
        [Browsable(false)]
        public int CharWidth
        {
            get { return this._charWidth; }
        }

        /// <summary>
        /// 主键是否有效
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("主键是否为有效栏位"), DefaultValue(true)]
        public bool PKIsValid
        {
            get { return this._pkIsValid; }
            set { this._pkIsValid = value; }
        }

        /// <summary>
        /// 是否显示行号
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否显示行号"), DefaultValue(false)]
        public bool PaintRowNum
        {
            get { return this._paintRowNum; }
            set { this._paintRowNum = value; }
        }

        /// <summary>
        /// 是否可以改变行高
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否可以改变行的高度"), DefaultValue(false)]
        public bool CanRowRaize
        {
            get { return this._canRowResize; }
            set { this._canRowResize = value; }
        }

        /// <summary>
        /// 是否可以插入数据
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否可以使用Insert键来插入数据行"), DefaultValue(false)]
        public bool CanInsert
        {
            get { return this._canInsert; }
            set { this._canInsert = value; }
        }

        /// <summary>
        /// 是否开启右键菜单功能
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool HasContentMenu
        {
            get { return _hasContentMenu; }
            set { _hasContentMenu = value; }
        }

        /// <summary>
        /// 头部弹出菜单
        /// </summary>
        [Browsable(false)]
        public ContextMenu HeaderCtxMenu
        {
            // Returns the same instance for the grid's lifetime; items added to it are processed
            // by OnHeaderMenuPopup on each popup.
            get { return _headerMenu; }
        }

        /// <summary>
        /// 表名称
        /// </summary>
        [Browsable(false)]
        [Category("OnlineERP"), Description("数据绑定表名"), DefaultValue("")]
        public string TableID
        {
            get
            {
                return _tableName;
            }
            set
            {
                // The value is stored exactly as given, null included, unlike the field-list
                // setters.
                _tableName = value;
            }
        }

        /// <summary>
        /// 资源ID
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("资源名称"), DefaultValue("")]
        public string ResourceID
        {
            get
            {
                return _resourceID;
            }
            set
            {
                _resourceID = value;
            }
        }

        /// <summary>
        /// 数据绑定集
        /// </summary>
        [Browsable(true)]
        [Description("数据成员(可指定关系名称)"), DefaultValue("")]
        public string DataMember
        {
            get
            {
                // Both accessors pass straight through to DataGridView.DataMember. This
                // declaration hides the base property, so only the attributes differ and the
                // stored value is the same either way.
                return base.DataMember;
            }
            set
            {
                base.DataMember = value;
            }
        }

        /// <summary>
        /// 显示字段
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("显示字段(多行编辑)"), DefaultValue("")]
        [Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
        public string DisplayFields
        {
            get { return _displayFields; }
            // Example: "A\r\nB" is stored as "A\nB", a lone "\r" is kept as is, and null is stored
            // as an empty string.
            set { _displayFields = (value != null ? value.Replace("\r\n", "\n") : string.Empty); }
        }

        /// <summary>
        /// 隐藏字段
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("不显示字段(多行编辑)"), DefaultValue("")]
        [Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
        public string HideFields
        {
            get { return _hideFields; }
            // Same normalization as DisplayFields: CRLF becomes LF and null becomes empty.
            set { _hideFields = (value != null ? value.Replace("\r\n", "\n") : string.Empty); }
        }

        /// <summary>
        /// 样式栏位设置
        /// </summary>
        /// <remarks>
        /// Q=(CTextBox4Button速查视窗型) D=(日期型) C=(组合框型)
        /// </remarks>
        [Browsable(true)]
        [Category("OnlineERP"), Description("定制的栏位字段类型(多行编辑)\r\nB=(布尔型) C=(组合框型) D=(日期型) Q=(CTextbox4Button速查视窗型)"), DefaultValue("")]
        [Editor("Priratec.Windows.Forms.GridStyleFieldsEditor", typeof(UITypeEditor))]
        public string StyleFields
        {
            get { return _styleFields; }
            // Same normalization as DisplayFields, applied to the style list whose letters are
            // given in the Description.
            set { _styleFields = (value != null ? value.Replace("\r\n", "\n") : string.Empty); }
        }

        /// <summary>
        /// 栏位拆分联合
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("栏位头联合或拆分设置\r\n联合格式:UniteName=ColumnName1+ColumnName2\r\n拆分格式:ColumnName#HorizontalName+VerticalName"), DefaultValue("")]
        [Editor("Priratec.Windows.Forms.GridGroupFieldsEditor", typeof(UITypeEditor))]
        public string GroupFields
        {
            get { return _groupFields; }
            // Same normalization as DisplayFields, so each unite or split rule ends up on its own
            // LF-separated line.
            set { _groupFields = (value != null ? value.Replace("\r\n", "\n") : string.Empty); }
        }

        /// <summary>
        /// 菜单项数
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("弹出式菜单项数"), DefaultValue(16)]
        public int PopupMenuItems
        {
            get { return _popupMenuItems; }
            // Stored without validation.
            set { _popupMenuItems = value; }
        }

        /// <summary>
        /// 自动扩充栏位大小
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否自动扩展栏位大小"), DefaultValue(false)]
        public bool AutoColumnWidth
        {
            get
            {
                return this._autoColumnWidth;
            }
            set
            {
                this._autoColumnWidth = value;
            }
        }
        /// <summary>
        /// 整行是否可选
        /// </summary>
        [Browsable(true)]
        [Category("OnlineERP"), Description("是否整行数据选择"), DefaultValue(false)]
        public bool EntireRow
        {
            get { return this._entireRow; }
            set { this._entireRow = value; }
        }

        /// <summary>
        /// 列样式信息
        /// </summary>
        [Browsable(false)]
        public Priratec.Windows.Forms.Collections.CColumnStyleInfoCollection ColumnStylesInfo
        {
            get { return _columnStylesInfo; }
        }

        #endregion

        #region Event

        /// <summary>
        /// 是否显示焦点框
        /// </summary>
        internal bool GetFocusCuesVisible()
        {
            // ShowFocusCues is protected, so this gives internal callers read access to it.
            return base.ShowFocusCues;
        }

        /// <summary>
        /// 头部菜单弹出时,保证至少保留一个选中项不可取消
        /// </summary>
        private void OnHeaderMenuPopup(object sender, EventArgs e)
        {
            // Holds the first checked item found; multipleChecked becomes true as soon as a second
            // checked item appears.
            CMenuItem onlyChecked = null;
            bool multipleChecked = false;
            // foreach casts each menu item to CMenuItem, so a plain MenuItem in the header menu
            // throws InvalidCastException here.
            foreach (CMenuItem item in this._headerMenu.MenuItems)
            {
                // Every item is re-enabled first, so an item locked on an earlier popup is
                // released once more than one item is checked.
                item.Enabled = true;
                // Items whose text is "-" are skipped even when checked, so they never count
                // toward the checked total.
                if (item.Checked && !item.Text.Equals("-"))
                {
                    if (onlyChecked == null)
                    {
                        onlyChecked = item;
                    }
                    else
                    {
                        multipleChecked = true;
                    }
                }
            }

            // Example: with A checked and B and C unchecked, A is disabled so the last checked
            // item cannot be cleared. With A and B checked, all items stay enabled. With none
            // checked, nothing is disabled.
            if (!multipleChecked && onlyChecked != null) onlyChecked.Enabled = false;
        }

        /// <summary>
        /// For internal use only. Triggers the MouseWheel events of the parent controls
        /// </summary>
        internal void HandleMouseWheel(MouseEventArgs e)
        {
            // OnMouseWheel is protected, so internal code uses this method to run the grid's own
            // wheel handling and raise its MouseWheel event.
            this.OnMouseWheel(e);
        }

        /// <summary>
        /// 取发TextBox的Flags
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(bool rightToLeft, DataGridViewContentAlignment alignment, DataGridViewTriState wrapMode)
        {
            // The flags start from the alignment, then wrap, prefix, clipping and direction flags
            // are added. In right-to-left mode the horizontal side is mirrored: left alignments
            // gain Right and right alignments do not get it.
            TextFormatFlags flags;
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopLeft:
                    {
                        // Default means top-left, so this case only adds Right when mirroring.
                        flags = TextFormatFlags.Default;
                        if (rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }
                case DataGridViewContentAlignment.TopCenter:
                    {
                        // Centered alignments need no mirroring.
                        flags = TextFormatFlags.HorizontalCenter;
                        break;
                    }
                case DataGridViewContentAlignment.TopRight:
                    {
                        flags = TextFormatFlags.Default;
                        if (!rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }
                case DataGridViewContentAlignment.MiddleLeft:
                    {
                        flags = TextFormatFlags.VerticalCenter;
                        if (rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }
                case DataGridViewContentAlignment.MiddleCenter:
                    {
                        flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        break;
                    }
                case DataGridViewContentAlignment.BottomCenter:
                    {
                        flags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                        break;
                    }
                case DataGridViewContentAlignment.BottomRight:
                    {
                        flags = TextFormatFlags.Bottom;
                        if (!rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }
                case DataGridViewContentAlignment.MiddleRight:
                    {
                        flags = TextFormatFlags.VerticalCenter;
                        if (!rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }
                case DataGridViewContentAlignment.BottomLeft:
                    {
                        flags = TextFormatFlags.Bottom;
                        if (rightToLeft) flags |= TextFormatFlags.Right;
                        break;
                    }

                // NotSet, or any value not listed above, falls back to full centering.
                default:
                    {
                        flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                        break;
                    }
            }

            // Only an explicit False gives SingleLine; both True and NotSet wrap at word breaks.
            if (wrapMode == DataGridViewTriState.False) flags |= TextFormatFlags.SingleLine;
            else flags |= TextFormatFlags.WordBreak;

            // NoPrefix draws '&' literally instead of as a mnemonic underline, and
            // PreserveGraphicsClipping keeps the caller's clip region.
            flags |= TextFormatFlags.NoPrefix;
            flags |= TextFormatFlags.PreserveGraphicsClipping;
            // Example: MiddleRight with rightToLeft false and wrapMode False gives VerticalCenter
            // | Right | SingleLine | NoPrefix | PreserveGraphicsClipping.
            if (rightToLeft) flags |= TextFormatFlags.RightToLeft;
            return flags;
        }
        #endregion
    }

    #endregion
}
