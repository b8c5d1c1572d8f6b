/*
 * A date picker that can hold an empty value: the check box decides whether the value is a date or
 * DBNull, and that value lives in _value, apart from the picker's own DateTime. Changes come from
 * the Value setter, Back/Delete toggles and check-box or calendar notifications, and each ends in
 * SyncValueFromPicker. On leaving, a change is committed to every data binding and the linked
 * start or end picker is moved to keep the range ordered. WndProc draws a flat border and button
 * strip over the native painting. _settingValue and _valueChangedRaised keep the change event from
 * being raised twice.
 */
using Priratec.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(DateTimePicker))]
    public class CDateTimeTextBox : DateTimePicker, Interface.IControl
    {
        /// <summary>
        /// Text as it was just before the last assignment through the Text setter; exposed
        /// read-only as OldText.
        /// </summary>
        protected string _oldText = string.Empty;
        private string _dataMember = string.Empty;
        private bool _nullable = true;
        /// <summary>
        /// FixedSingle makes WndProc draw a one-pixel border; Fixed3D turns off all of the custom
        /// border and button painting.
        /// </summary>
        private BorderStyle _borderStyle = BorderStyle.FixedSingle;
        private string _dateRangeStartId = string.Empty;
        private string _dateRangeEndId = string.Empty;
        private string _hintText = string.Empty;
        /// <summary>
        /// Starts empty. The picker is given the current time because it cannot hold no date, while
        /// _value and _oldValue are DBNull and the check box is shown unchecked. The format is
        /// forced to date-only, which the rest of the class tests by exact string. Theme colours
        /// are applied only outside the designer.
        /// </summary>
        public CDateTimeTextBox()
        {
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.Value = DateTime.Now;
            this._value = DBNull.Value;
            this._oldValue = DBNull.Value;
            this._nullable = true;
            base.ShowCheckBox = true;
            base.Checked = false;
            this._oldChecked = false;
            base.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = "yyyy-MM-dd";
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                base.CalendarTitleForeColor = AppTheme.DataTimePickerCalendarTitleBackColor;
                base.CalendarTitleBackColor = AppTheme.DataTimePickerBackColor;
            }
        }
        /// <summary>
        /// Derives _value from the picker state. Checked gives the picker date, cut to midnight
        /// when the format is date-only; unchecked gives DBNull. Example: 14:30 under "yyyy-MM-dd"
        /// is stored as that day at 00:00, while under the time format it is kept.
        /// </summary>
        private void SyncValueFromPicker()
        {
            if (base.Checked)
            {
                if (this.CustomFormat == "yyyy-MM-dd")
                {
                    this._value = base.Value.Date;
                }
                else
                {
                    this._value = base.Value;
                }
            }
            else
            {
                this._value = DBNull.Value;
            }
        }
        /// <summary>
        /// Snapshots the check state and value on entry so OnLeave can tell whether anything was
        /// edited during the visit.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this._oldChecked = base.Checked;
            this._oldValue = this._value;
            this.Invalidate();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // An unchecked nullable box must mean empty; going through the Value setter also
            // resets the picker date and the flags.
            if (this._nullable && !base.Checked && (this._value != DBNull.Value))
            {
                this.Value = DBNull.Value;
            }
            // Compares object references, not dates; DBNull.Value is one shared instance, so a
            // field that stays empty is not treated as changed.
            if (this._value != this._oldValue)
            {
                if ((this.DataBindings != null) && (this.DataBindings.Count > 0))
                {
                    // Pushes the edited value from each binding into its data source before the
                    // range check runs.
                    for (int i = 0; i < this.DataBindings.Count; i++)
                    {
                        this.DataBindings[i].BindingManagerBase.EndCurrentEdit();
                    }
                }
                // Moves the baseline forward so a later OnLeave without edits does not commit
                // again.
                this._oldValue = this._value;

                this.AdjustDateRange();
            }
            this.Invalidate();
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the two message kinds listed are handled. Cases that break still pass the key
            // on to base.ProcessCmdKey; only F9 is consumed.
            if ((msg.Msg == 0x100) || (msg.Msg == 0x104))
            {
                switch (keyData)
                {
                    case Keys.Back:
                    case Keys.Delete:
                        // When nullable, Back and Delete toggle between empty and dated. The new
                        // check state is recorded first so HandleNotify will not treat it as a
                        // change, then _value is resynced and the bound column is set to DBNull or
                        // the date. Non-nullable controls ignore these keys here.
                        if (this._nullable)
                        {
                            base.Checked = !base.Checked;
                            this._oldChecked = base.Checked;

                            this.SyncValueFromPicker();
                            this.SetupBindingValue(!base.Checked);

                            if (base.Checked)
                            {
                                // On re-checking, the same message pair that ShowCalendarWindow
                                // sends goes to the picker, here with wParam 0 and a fixed lParam
                                // instead of a computed point.
                                User32.SendMessage(base.Handle, 0x201, 0, 0x19);
                                User32.SendMessage(base.Handle, 0x202, 0, 0x19);
                            }
                        }
                        break;

                    case Keys.Return:
                    case Keys.Right:
                    case Keys.Down:
                        // With TabStop on, Ctrl+Left then Tab moves focus to the next control;
                        // Left and Up do the same with Shift+Tab. SendWait returns only after the
                        // keys are processed.
                        if (this.TabStop)
                        {
                            SendKeys.SendWait("^{LEFT}");
                            SendKeys.SendWait("{TAB}");
                        }
                        break;

                    case Keys.Left:
                    case Keys.Up:
                        if (this.TabStop)
                        {
                            SendKeys.SendWait("^{LEFT}");
                            SendKeys.SendWait("+{TAB}");
                        }
                        break;

                    case Keys.F9:
                        // Returning true keeps the key from the base picker.
                        this.ShowCalendarWindow();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        /// <summary>
        /// Sends the same message pair that WndProc handles for the button strip, with the point
        /// packed as x in the low 16 bits and y in the high 16 bits. Example: Width 120, Height 24
        /// gives x 110, y 12 and lParam 110 + 12*65536 = 786542; x 110 lies inside the 100–119
        /// strip.
        /// </summary>
        public void ShowCalendarWindow()
        {
            int clickX = base.Width - 10;
            int clickY = base.Height / 2;
            int lParam = clickX + (clickY * 0x10000);
            User32.SendMessage(base.Handle, 0x201, 1, lParam);
            User32.SendMessage(base.Handle, 0x202, 1, lParam);
        }
        /// <summary>
        /// Skips the parent's key preview step of the default ProcessKeyMessage and hands the
        /// message straight to this control's key event processing.
        /// </summary>
        protected override bool ProcessKeyMessage(ref Message m)
        {
            return base.ProcessKeyEventArgs(ref m);
        }
        /// <summary>
        /// Unpacks LParam the way ShowCalendarWindow packs it: low 16 bits as signed x, higher bits
        /// as y. It then tests the point against the rightmost ButtonWidth pixels at full height;
        /// with Width 120 the strip is x 100 to 119.
        /// </summary>
        private bool IsInButtonRect(Message m)
        {
            Point point = new Point((short)((int)m.LParam), ((int)m.LParam) >> 0x10);
            Rectangle rectangle = new Rectangle(base.Width - ButtonWidth, 0, ButtonWidth, base.Height);
            return rectangle.Contains(point);
        }
        /// <summary>
        /// Has the picker draw its background into a window DC, then render its client area into a
        /// Graphics DC. Exceptions from either step are dropped, so a failed paint does not escape
        /// WndProc.
        /// </summary>
        private void PaintBackground(nint c)
        {
            nint wParam = User32.GetWindowDC(c);
            try
            {
                User32.SendMessage(base.Handle, 20, wParam, 0);
                User32.ReleaseDC(c, wParam);
            }
            catch
            {
            }
            try
            {
                using (Graphics graphics = base.CreateGraphics())
                {
                    nint hdc = graphics.GetHdc();
                    User32.SendMessage(base.Handle, 0x318, hdc, 0);
                    graphics.ReleaseHdc(hdc);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Draws a one-pixel solid frame over the whole window rectangle through a window DC, so it
        /// also covers the non-client edge. The colour is the theme border under AppTheme.NewStyle,
        /// black otherwise. The DC is released in finally even when drawing fails.
        /// </summary>
        private void DrawFlatBorder(nint c)
        {
            if (this._borderStyle != BorderStyle.Fixed3D)
            {
                nint hdc = User32.GetWindowDC(c);
                try
                {
                    using (Graphics graphics = Graphics.FromHdc(hdc))
                    {
                        Rectangle rect = new Rectangle(0, 0, base.Width, base.Height);
                        ControlPaint.DrawBorder(graphics, rect, AppTheme.NewStyle ? AppTheme.BorderColor : Color.Black, ButtonBorderStyle.Solid);
                    }
                }
                catch
                {
                }
                finally
                {
                    User32.ReleaseDC(c, hdc);
                }
            }
        }
        private void PaintButton(nint c)
        {
            if (this._borderStyle != BorderStyle.Fixed3D)
            {
                nint hdc = User32.GetWindowDC(c);
                try
                {
                    using (Graphics graphics = Graphics.FromHdc(hdc))
                    {
                        // In up-down mode no combo button is drawn.
                        if (!base.ShowUpDown)
                        {
                            Rectangle bounds = new Rectangle(base.Width - ButtonWidth, 0, ButtonWidth, base.Height);
                            ControlPaint.DrawComboButton(graphics, bounds, ButtonState.Flat);
                        }
                        // While empty, the picker still holds a date (set to now when emptied), so
                        // the text area left of the button is painted white to hide it when
                        // unfocused. With focus the text shows so the user can edit.
                        if ((this._value == DBNull.Value) && !base.Focused)
                        {
                            Rectangle rect = new Rectangle(0, 0, base.Width - ButtonWidth, base.Height);
                            graphics.FillRectangle(Brushes.White, rect);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    User32.ReleaseDC(c, hdc);
                }
            }
        }
        private void DrawSolidComboButton(nint c)
        {
            if (this._borderStyle != BorderStyle.Fixed3D)
            {
                nint hdc = User32.GetWindowDC(c);
                try
                {
                    using (Graphics graphics = Graphics.FromHdc(hdc))
                    {
                        if (!base.ShowUpDown)
                        {
                            // The outline is 18 pixels wide, ButtonWidth less two, inset one pixel
                            // inside the strip; it is drawn only when enabled.
                            Rectangle rect = new Rectangle(base.Width - ButtonWidth + 1, 1, 0x12, base.Height - 2);
                            if (base.Enabled)
                            {
                                ControlPaint.DrawBorder(graphics, rect, Color.White, ButtonBorderStyle.Solid);
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    User32.ReleaseDC(c, hdc);
                }
            }
        }
        /// <summary>
        /// Same geometry as DrawSolidComboButton with an inset style; WndProc draws it after
        /// ButtonClick handling when the point falls in the strip. The literal 20 equals
        /// ButtonWidth.
        /// </summary>
        private void DrawInsetComboButton(nint c)
        {
            if (this._borderStyle != BorderStyle.Fixed3D)
            {
                nint hdc = User32.GetWindowDC(c);
                try
                {
                    using (Graphics graphics = Graphics.FromHdc(hdc))
                    {
                        if (!base.ShowUpDown)
                        {
                            Rectangle rect = new Rectangle(base.Width - 20 + 1, 1, 0x12, base.Height - 2);
                            if (base.Enabled)
                            {
                                ControlPaint.DrawBorder(graphics, rect, Color.Transparent, ButtonBorderStyle.Inset);
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    User32.ReleaseDC(c, hdc);
                }
            }
        }
        /// <summary>
        /// Called by the base picker and by HandleNotify. While the Value setter runs, _value is
        /// already set, so no resync. The public event fires only when _value is a different object
        /// from _oldValue. The flag tells HandleNotify that this path has run.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (!this._settingValue)
            {
                this.SyncValueFromPicker();
            }
            if (this._oldValue != this._value)
            {
                base.OnValueChanged(eventargs);
            }
            this._valueChangedRaised = true;
        }
        /// <summary>
        /// Writes into the current row for bindings whose member has exactly two dot-separated
        /// parts, the second naming the column: "Orders.OrderDate" writes column "OrderDate". Other
        /// part counts, or a current item that is not a DataRowView, are skipped. bNull writes
        /// DBNull, otherwise Value, which is _value.
        /// </summary>
        private void SetupBindingValue(bool bNull)
        {
            if ((this.DataBindings != null) && (this.DataBindings.Count > 0))
            {
                for (int i = 0; i < this.DataBindings.Count; i++)
                {
                    string bindingMember = this.DataBindings[i].BindingMemberInfo.BindingMember;
                    string[] memberParts = bindingMember.Split(new char[] { '.' });
                    if (memberParts.Length == 2)
                    {
                        DataRowView current = this.DataBindings[i].BindingManagerBase.Current as DataRowView;
                        if (current != null)
                        {
                            if (bNull)
                            {
                                current[memberParts[1]] = DBNull.Value;
                            }
                            else
                            {
                                current[memberParts[1]] = this.Value;
                            }
                        }
                    }
                }
            }
        }
        [Browsable(false)]
        public object OldValue
        {
            get
            {
                return this._oldValue;
            }
        }
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // The base paints first; the button and border are then drawn on top so they
                // replace the native look.
                case 15:
                case 0x2a3:
                    base.WndProc(ref m);
                    this.PaintButton(this.Handle);
                    if (this._borderStyle == BorderStyle.FixedSingle)
                    {
                        this.DrawFlatBorder(this.Handle);
                    }
                    break;

                case 0x4e:
                case 0x204e:
                    {
                        // The header is unmarshalled into an existing object, and only its code
                        // picks the handling. Returning here leaves HandleNotify alone to decide
                        // whether base sees the message.
                        NMHDR nmhdr = new NMHDR();
                        Marshal.PtrToStructure(m.LParam, nmhdr);
                        this.HandleNotify(ref m, nmhdr);
                        return;
                    }
                case 0x85:
                    // Handled entirely here, without calling base. Message 15, handled by the
                    // first case, is sent so the button overlay is repainted too; returning 1
                    // reports the message as processed.
                    this.PaintBackground(this.Handle);
                    User32.SendMessage(base.Handle, 15, IntPtr.Zero, 0);
                    if (this._borderStyle == BorderStyle.FixedSingle)
                    {
                        this.DrawFlatBorder(this.Handle);
                    }
                    m.Result = (IntPtr)1;
                    return;

                case 0x201:
                    {
                        // Through e.Dropdown, ButtonClick handlers decide whether the base picker
                        // gets the message at all; while it stays false, the native handling is
                        // skipped.
                        CDatetimeEventArgs e = new CDatetimeEventArgs();
                        if (this.ButtonClick != null)
                        {
                            this.ButtonClick(this, e);
                        }
                        if (e.Dropdown)
                        {
                            base.WndProc(ref m);
                        }
                        if (this.IsInButtonRect(m))
                        {
                            this.DrawInsetComboButton(this.Handle);
                        }
                        return;
                    }
                case 0x2a1:
                    // After base handling, a point inside the strip gets the solid outline.
                    base.WndProc(ref m);
                    if (this.IsInButtonRect(m))
                    {
                        this.DrawSolidComboButton(this.Handle);
                    }
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        private void HandleNotify(ref Message m, NMHDR nmhdr)
        {
            switch (nmhdr.code)
            {
                // A check-state change that Back or Delete did not already record is handled: old
                // value snapshotted, _value resynced and written to the binding, and _settingValue
                // set so OnValueChanged raised inside base.WndProc does not resync again. If base
                // raised no change event, one is raised here. Then the flags are reset and the
                // check state recorded.
                case -759:
                    if (base.Checked != this._oldChecked)
                    {
                        this._oldValue = this._value;
                        this.SyncValueFromPicker();
                        this.SetupBindingValue(!base.Checked);
                        this._settingValue = true;
                    }
                    base.WndProc(ref m);
                    if (!this._valueChangedRaised)
                    {
                        this.OnValueChanged(new EventArgs());
                    }
                    this._valueChangedRaised = false;
                    this._settingValue = false;
                    this._oldChecked = base.Checked;
                    return;

                case -758:
                    base.WndProc(ref m);
                    return;

                case -754:
                    // Keeps the picker date seen before base handles -754, for the comparison made
                    // at -753.
                    this._dropdownValue = base.Value;
                    base.WndProc(ref m);
                    return;

                case -753:
                    base.WndProc(ref m);
                    // Compared as text. When the date equals the stored one, _value is resynced
                    // here, which covers a value that did not change.
                    if (this._dropdownValue.ToString() == base.Value.ToString())
                    {
                        this.SyncValueFromPicker();
                    }
                    return;

                case -749:
                    base.WndProc(ref m);
                    return;

                case -757:
                case -756:
                case -755:
                default:
                    base.WndProc(ref m);
                    return;
            }
        }
        [Description("默认提示咨讯,在报表自定义字段时必填,无法显示资源"), Browsable(true), Category("OnlineERP"), DefaultValue(""), Localizable(true)]
        public string HintText
        {
            get
            {
                return this._hintText;
            }
            set
            {
                // Null is stored as an empty string so readers never see null.
                this._hintText = (value == null) ? "" : value;
            }
        }
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("上一日期控件DateTimePicker的名称,设定此名称后,将提供日期起止快速选择窗口")
        ]
        public string DateRangeStartID
        {
            get
            {
                return this._dateRangeStartId;
            }
            set
            {
                // Trimmed so the lookup by name in Parent.Controls matches; assigning null throws
                // from Trim.
                this._dateRangeStartId = value.Trim();
            }
        }

        internal string GetDateRangeEndId()
        {
            return this._dateRangeEndId;
        }

        /// <summary>
        /// Trimmed like DateRangeStartID; a null id throws.
        /// </summary>
        internal void SetDateRangeEndId(string id)
        {
            this._dateRangeEndId = id.Trim();
        }


        [Category("OnlineERP"), Description("Button事件"), Browsable(true)]
        public event DropdownEventHandler ButtonClick;

        public delegate void DropdownEventHandler(object sender, CDatetimeEventArgs e);

        /// <summary>
        /// Width of the right-hand strip used for hit-testing and for button painting.
        /// </summary>
        private const int ButtonWidth = 20;
        /// <summary>
        /// DBNull.Value when empty, otherwise a boxed DateTime; Value, Text and bindings read this,
        /// not base.Value.
        /// </summary>
        private object _value;
        private bool _dropdownActive;
        /// <summary>
        /// Value at entry or at the last commit; OnLeave and OnValueChanged compare against it.
        /// </summary>
        private object _oldValue;
        /// <summary>
        /// Check state last recorded, so HandleNotify can tell a new toggle from one already
        /// handled.
        /// </summary>
        private bool _oldChecked;
        /// <summary>
        /// Set by OnValueChanged and cleared after each notification or Value set, so HandleNotify
        /// raises the event only when base did not.
        /// </summary>
        private bool _valueChangedRaised;
        private DateTime _dropdownValue;
        /// <summary>
        /// True while the Value setter or a check-state notification is updating, telling
        /// OnValueChanged not to resync.
        /// </summary>
        private bool _settingValue;
        /// <summary>
        /// Created on the first SetupQuickSelectPanel call and reused afterwards.
        /// </summary>
        private CDatePanel _datePanel;

        [Browsable(false)]
        public string OldText
        {
            get
            {
                return this._oldText;
            }
        }

        [Category("OnlineERP"), Description("是否允许空值"), Browsable(true), DefaultValue(true)]
        public bool Nullable { get { return this._nullable; } set { this._nullable = value; base.ShowCheckBox = value; base.Checked = !value; } }

        [Category("OnlineERP"), Description("边框样式"), Browsable(true), DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle { get { return this._borderStyle; } set { this._borderStyle = value; base.Invalidate(); } }

        [Description("日期值"), Bindable(true), Category("OnlineERP"), Browsable(true)]
        public object Value
        {
            get
            {
                // In the designer, today's date as fixed-format text is returned instead of
                // _value.
                if (this.DesignMode)
                {
                    return DateTime.Today.ToString("yyyy-MM-dd");
                }
                else
                {
                    return this._value;
                }
            }
            set
            {
                if (!this.DesignMode)
                {
                    this._settingValue = true;
                    try
                    {
                        // Blank or whitespace strings count as empty.
                        if ((value != null) && (value.GetType().Equals(typeof(string))) && (((string)value).Trim() == string.Empty))
                        {
                            value = null;
                        }
                        if ((value == null) || (value is DBNull))
                        {
                            if (!this._nullable)
                            {
                                // A non-nullable control throws on empty input instead of storing
                                // it.
                                throw new NullReferenceException("CDateTimeControl.Value cannnot be 'Null',unless CDateTimeControl.Nullable equal 'true'!");
                            }
                            this._value = DBNull.Value;
                            // The picker cannot be empty, so it gets the current time while the
                            // check box shows emptiness; PaintButton hides that text when
                            // unfocused.
                            base.Value = DateTime.Now;
                            if (base.Checked)
                            {
                                this.Checked = false;
                            }
                        }
                        else
                        {
                            // Takes a DateTime or a parsable string; a bad string throws
                            // FormatException before _value changes. An OnValueChanged raised by
                            // this assignment skips its resync because _settingValue is set.
                            base.Value = Convert.ToDateTime(value);
                            this._value = (this.CustomFormat == "yyyy-MM-dd") ? base.Value.Date : base.Value;
                            // A date-only format stores and shows midnight: 14:30 becomes 00:00 of
                            // that day in both _value and the picker.
                            if (this.CustomFormat == "yyyy-MM-dd")
                            {
                                base.Value = base.Value.Date;
                            }
                            if (!base.Checked)
                            {
                                this.Checked = true;
                            }
                        }
                    }
                    finally
                    {
                        // Reset in finally so a throw above does not leave OnValueChanged ignoring
                        // later picker edits.
                        this._settingValue = false;
                        this._valueChangedRaised = false;
                    }
                }
            }
        }

        [Description("日期值-String型别"), Browsable(false), Bindable(true)]
        public string Text
        {
            get
            {
                // DBNull gives an empty string and a date its culture-formatted text;
                // AdjustDateRange relies on the empty case to skip.
                return this.Value.ToString();
            }
            set
            {
                // The previous text is kept before the new text is parsed through the Value
                // setter.
                this._oldText = this.Text;
                this.Value = value;
            }
        }

        [Description("数据成员(格式为: 关系名.字段名)"), Category("OnlineERP"), Browsable(true)]
        public string DataMember { get { return this._dataMember; } set { this._dataMember = value; } }

        internal bool GetIsEditing()
        {
            // Returns the flag, which only SetDropdownActive changes.
            return this._dropdownActive;
        }

        internal void SetDropdownActive(bool active)
        {
            this._dropdownActive = active;
        }

        [Browsable(true), Description("指定 日期和时间格式,只允许设定yyyy-MM-dd 或 yyyy-MM-dd HH:mm:ss"), Category("OnlineERP")]
        public new string CustomFormat
        {
            get
            {
                return base.CustomFormat;
            }
            set
            {
                // Only two formats are kept: any h or H gives "yyyy-MM-dd HH:mm:ss", anything else
                // the date-only format, while null or empty leaves the format as it is. Example:
                // "HH:mm" gives the full format, "dd/MM/yyyy" the date-only one. Elsewhere the
                // code compares against "yyyy-MM-dd" exactly, so those checks see only these two
                // cases.
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.ToUpper().IndexOf("H") >= 0)
                    {
                        base.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                    }
                    else
                    {
                        base.CustomFormat = "yyyy-MM-dd";
                    }
                }
            }
        }
        /// <summary>
        /// Keeps a range ordered after a committed edit, and is skipped while empty. The start
        /// picker named in Parent.Controls is pulled back to this date if it is later; the end
        /// picker is pushed forward if it is earlier. A missing name, another control type or empty
        /// text is skipped. Both sides are compared by parsing their Text.
        /// </summary>
        private void AdjustDateRange()
        {
            if (!string.IsNullOrEmpty(this.Text))
            {
                if (!string.IsNullOrEmpty(this._dateRangeStartId))
                {
                    DateTimePicker parentDT = this.Parent.Controls[_dateRangeStartId] as DateTimePicker;
                    if (parentDT != null && !string.IsNullOrEmpty(parentDT.Text))
                    {
                        DateTime parentTime = Convert.ToDateTime(parentDT.Text);
                        DateTime subTime = Convert.ToDateTime(this.Text);
                        if (parentTime > subTime)
                        {
                            parentDT.Value = subTime;
                        }
                    }
                }


                if (!string.IsNullOrEmpty(this._dateRangeEndId))
                {
                    DateTimePicker parentDT = this.Parent.Controls[_dateRangeEndId] as DateTimePicker;
                    if (parentDT != null && !string.IsNullOrEmpty(parentDT.Text))
                    {
                        DateTime subTime = Convert.ToDateTime(this.Text);
                        DateTime parentTime = Convert.ToDateTime(parentDT.Text);
                        if (subTime > parentTime)
                        {
                            parentDT.Value = subTime;
                        }
                    }
                }
            }
        }

        public void SetupQuickSelectPanel()
        {
            // Without DateRangeStartID nothing happens. SetupPanel is given this control and the
            // start name on every call.
            if (!string.IsNullOrEmpty(this._dateRangeStartId))
            {
                if (this._datePanel == null)
                {
                    this._datePanel = new CDatePanel();
                }
                this._datePanel.SetupPanel(this, this._dateRangeStartId);
            }
        }

        public void CloseSelectPanel()
        {
            // Does nothing when no panel was ever created.
            if (this._datePanel != null)
            {
                this._datePanel.ClosePanel();
            }
        }
    }
}
