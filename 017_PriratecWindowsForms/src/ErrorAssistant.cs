/*
 * Tracks every control and data row that got an error mark so that ClearAll can undo them all at
 * once. Control errors go through one non-blinking ErrorProvider. Grid errors become column errors
 * on the DataRow behind a bound grid row, which is found through the grid's CurrencyManager.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 画面的错误提示: 控件旁的错误图示, 以及表格储存格的错误。
    /// </summary>
    public class ErrorAssistant
    {
        private readonly ErrorProvider _errorProvider = new ErrorProvider();
        /// <summary>
        /// Controls currently showing an error, each held once.
        /// </summary>
        private readonly List<Control> _controls = new List<Control>();
        /// <summary>
        /// Rows holding column errors, each held once, so that ClearAll can reach them.
        /// </summary>
        private readonly List<DataRow> _rows = new List<DataRow>();

        public ErrorAssistant()
        {
            _errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// 在控件旁显示错误讯息
        /// </summary>
        public void SetError(Control control, string message)
        {
            if (control == null) return;
            _errorProvider.SetError(control, message);
            if (!_controls.Contains(control)) _controls.Add(control);
        }

        /// <summary>
        /// 清除控件的错误讯息
        /// </summary>
        public void ClearError(Control control)
        {
            if (control == null) return;
            // An empty message removes the icon.
            _errorProvider.SetError(control, "");
            _controls.Remove(control);
        }

        /// <summary>
        /// 在表格第 row 列的 fieldName 栏标示错误讯息
        /// </summary>
        public void SetDataGridError(CDataGrid grid, int row, string fieldName, string message)
        {
            // Row is a position in the bound list, which can differ from the row's index in the
            // table.
            CurrencyManager cm = grid.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager;
            // A grid that is not bound, or a row out of range, is ignored.
            if (cm == null || row < 0 || row >= cm.List.Count) return;
            DataRowView drv = cm.List[row] as DataRowView;
            if (drv == null) return;
            drv.Row.SetColumnError(fieldName, message);
            if (!_rows.Contains(drv.Row)) _rows.Add(drv.Row);
        }

        /// <summary>
        /// 清除所有错误讯息
        /// </summary>
        public void ClearAll()
        {
            foreach (Control control in _controls)
            {
                _errorProvider.SetError(control, "");
            }
            _controls.Clear();
            foreach (DataRow row in _rows)
            {
                // Rows that are no longer in a table are skipped.
                if (row.RowState != DataRowState.Detached) row.ClearErrors();
            }
            _rows.Clear();
        }
    }
}
