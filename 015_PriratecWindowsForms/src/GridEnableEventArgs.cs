/*
 * Asks handlers whether a grid cell and its row should be enabled, carrying the row view, the row
 * index and the column name alongside two enable flags. The constructor seeds both flags from
 * cellEnable and rowEnable, and a handler changes the answer by setting EnableCellValue or
 * EnableRowValue. Row is a plain integer stored as given. Nothing here checks that it refers to
 * the same row as CurrentRowView.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    public class GridEnableEventArgs : EventArgs
    {
        #region Defind Var

        private int _row;
        private string _columnName;
        private bool _enableCellValue;
        private bool _enableRowValue;
        private DataRowView _current;
        #endregion Defind Var end

        #region Constructor

        public GridEnableEventArgs(DataRowView currentRowView, int row, string columnName, bool cellEnable, bool rowEnable)
        {
            _current = currentRowView;
            _row = row;
            _columnName = columnName;
            _enableCellValue = cellEnable;
            _enableRowValue = rowEnable;
        }
        #endregion Constructor end

        #region Defind Method, property and event

        public DataRowView CurrentRowView
        {
            get { return _current; }
            set { _current = value; }
        }

        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }
        public bool EnableCellValue
        {
            get { return _enableCellValue; }
            set { _enableCellValue = value; }
        }
        public bool EnableRowValue
        {
            get { return _enableRowValue; }
            set { _enableRowValue = value; }
        }
        #endregion Defind Method, property and event end
    }
}
