/*
 * Cell types for DataGridView columns; most only subclass the standard cells. The date cell holds
 * DateTime values, starts new rows with DBNull and edits through CGridViewDateTimeEditingControl,
 * a DateTimePicker acting as the grid's editing control. The grid creates that control from
 * EditType. InitializeEditingControl then gives it the cell style's pattern and the cell's date.
 * Each value change marks the grid's current cell dirty. The grid reads the edit back as text
 * written with the picker's CustomFormat.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Cell of CGridViewButtonColumn.</summary>
    public class CGridViewButtonCell : DataGridViewButtonCell
    {
    }

    /// <summary>Cell of CGridViewCheckBoxColumn.</summary>
    public class CGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
    }

    /// <summary>Cell of CGridViewComboBoxColumn.</summary>
    public class CGridViewComboBoxCell : DataGridViewComboBoxCell
    {
    }

    /// <summary>Cell of CGridViewTextBoxColumn.</summary>
    public class CGridViewTextBoxCell : DataGridViewTextBoxCell
    {
    }

    /// <summary>Cell of CGridViewTextBox4ButtonColumn.</summary>
    public class CGridViewTextBox4ButtonCell : DataGridViewTextBoxCell
    {
    }

    /// <summary>Date cell edited with a date picker (CGridViewDateTimeColumn).</summary>
    public class CGridViewDateTimeCell : DataGridViewTextBoxCell
    {
        public CGridViewDateTimeCell()
        {
            // This is the default display pattern, and InitializeEditingControl also falls back to
            // it when the style has no format.
            Style.Format = "yyyy-MM-dd";
        }

        public override Type EditType { get { return typeof(CGridViewDateTimeEditingControl); } }
        /// <summary>
        /// The grid converts committed text to this type.
        /// </summary>
        public override Type ValueType { get { return typeof(DateTime); } }
        /// <summary>
        /// New rows start with DBNull rather than a date.
        /// </summary>
        public override object DefaultNewRowValue { get { return DBNull.Value; } }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The editing control is reached through the grid; the method returns early when it is
            // not a DateTimePicker.
            DateTimePicker picker = DataGridView.EditingControl as DateTimePicker;
            if (picker == null)
                return;
            picker.Format = DateTimePickerFormat.Custom;
            // The style's format wins: "dd.MM.yyyy" is shown as such, and an empty format gives
            // yyyy-MM-dd.
            picker.CustomFormat = string.IsNullOrEmpty(dataGridViewCellStyle.Format) ? "yyyy-MM-dd" : dataGridViewCellStyle.Format;
            object value = GetValue(rowIndex);
            // DBNull or any other non-DateTime value opens the picker on today's date.
            picker.Value = value is DateTime ? (DateTime)value : DateTime.Today;
        }
    }

    /// <summary>Date-time cell edited with a date picker (CGridViewDateTimePickerColumn).</summary>
    public class CGridViewDateTimePickerCell : CGridViewDateTimeCell
    {
        public CGridViewDateTimePickerCell()
        {
            // The base constructor runs first, so this replaces its date-only pattern with date
            // and time.
            Style.Format = "yyyy-MM-dd HH:mm:ss";
        }
    }

    /// <summary>Date picker hosted in a DataGridView cell.</summary>
    public class CGridViewDateTimeEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private DataGridView _grid;
        private bool _valueChanged;
        private int _rowIndex;

        public DataGridView EditingControlDataGridView { get { return _grid; } set { _grid = value; } }
        /// <summary>
        /// The getter writes Value with CustomFormat. The setter takes only strings that
        /// DateTime.TryParse reads; any other value leaves Value unchanged.
        /// </summary>
        public object EditingControlFormattedValue { get { return Value.ToString(CustomFormat); } set { DateTime d; if (value is string && DateTime.TryParse((string)value, out d)) Value = d; } }
        public int EditingControlRowIndex { get { return _rowIndex; } set { _rowIndex = value; } }
        public bool EditingControlValueChanged { get { return _valueChanged; } set { _valueChanged = value; } }
        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font and the calendar colours follow the cell style.
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The key is masked to KeyCode, so modifiers do not matter: Shift+Left is treated like
            // Left.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // Arrow, Home, End and paging keys move inside the date fields, so the picker
                    // keeps them instead of the grid moving between cells.
                    return true;
                default:
                    // Any other key goes to the picker only when the grid does not want it.
                    return !dataGridViewWantsInputKey;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // The context is ignored, so every commit context gets the same text.
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // The flag and NotifyCurrentCellDirty tell the grid the cell holds an uncommitted
            // edit. The notification is skipped while no grid is attached.
            _valueChanged = true;
            if (_grid != null)
                _grid.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
