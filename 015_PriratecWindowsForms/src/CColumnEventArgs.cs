/*
 * Carries one column-level event for a bound row: the DataRowView, the column name, the row number
 * and five separate values (original, current, proposed, and the values on enter and exit). Both
 * constructors only copy their arguments into fields. The second one also records whether the
 * event comes from a data load, which the first leaves false. Every value is exposed through a
 * read-write property with no checks, so nulls and any object type pass through unchanged and a
 * handler may overwrite any of them on the shared instance.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    public class CColumnEventArgs : EventArgs
    {
        #region Defind Var

        /// <summary>
        /// Defaults to false. Only the nine-argument constructor or the setter changes it.
        /// </summary>
        private bool _isFromDataLoad ;

        /// <summary>
        /// The enter and exit values are stored apart from the original, current and proposed trio,
        /// and nothing here compares them or derives one from another.
        /// </summary>
        private object _enterValue;
        private object _exitValue;

        private string _columnName;
        /// <summary>
        /// Both constructors assign this field, so callers never see the 0 initialiser.
        /// </summary>
        private int _rowNumber = 0;
        private object _originalValue;
        private object _currentValue;
        private object _proposedValue;
        private DataRowView _dr;
        #endregion Defind Var end
        #region Constructor
        /// <summary>
        /// Leaves IsFromDataLoad false. No argument is validated, so a null row view or column name
        /// is stored as is.
        /// </summary>
        public CColumnEventArgs(DataRowView currentRowView, string ColumnName, int RowNumber, object OriginalValue, object CurrentValue, object ProposedValue, object EnterValue, object ExitValue)
        {
            _dr = currentRowView;
            _columnName = ColumnName;
            _rowNumber = RowNumber;
            _originalValue = OriginalValue;
            _currentValue = CurrentValue;
            _proposedValue = ProposedValue;
            _enterValue = EnterValue;
            _exitValue = ExitValue;
        }


        /// <summary>
        /// Repeats the assignments of the eight-argument constructor and adds the data-load flag,
        /// so a field added to one constructor has to be added to the other as well.
        /// </summary>
        public CColumnEventArgs(DataRowView currentRowView, string ColumnName, int RowNumber, object OriginalValue, object CurrentValue, object ProposedValue, object EnterValue, object ExitValue,bool IsFromDataLoad)
        {
            _dr = currentRowView;
            _columnName = ColumnName;
            _rowNumber = RowNumber;
            _originalValue = OriginalValue;
            _currentValue = CurrentValue;
            _proposedValue = ProposedValue;
            _enterValue = EnterValue;
            _exitValue = ExitValue;
            _isFromDataLoad = IsFromDataLoad;
        }
        #endregion Constructor end

        #region Defind Method, property and event

        public bool IsFromDataLoad
        {
            get { return _isFromDataLoad; }
            set { _isFromDataLoad = value; }
        }

        public object EnterValue
        {
            get { return _enterValue; }
            set { _enterValue = value; }
        }

        public object ExitValue
        {
            get { return _exitValue; }
            set { _exitValue = value; }
        }


        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public int RowNumber
        {
            get { return _rowNumber; }
            set { _rowNumber = value; }
        }

        public object OriginalValue
        {
            get { return _originalValue; }
            set { _originalValue = value; }
        }

        public object CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; }
        }

        public object ProposedValue
        {
            get { return _proposedValue; }
            set { _proposedValue = value; }
        }

        public DataRowView CurrentRowView
        {
            get { return _dr; }
            set { _dr = value; }
        }

        #endregion Defind Method, property and event end

    }
}
