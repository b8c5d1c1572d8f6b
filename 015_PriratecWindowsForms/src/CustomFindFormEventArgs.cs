/*
 * Collects the WHERE text, the ORDER BY text, a page size and a cancel flag that a find-form
 * event's handlers can fill in. Both SQL strings start empty rather than null, RowsPerPage starts
 * at 0 and Cancel starts false. No property validates what it is given.
 */
using System;

namespace Priratec.Windows.Forms
{
    public class CustomFindFormEventArgs : EventArgs
    {
        #region Defind Var

        private string _sqlWhere = "";
        private string _sqlOrderBy = "";
        /// <summary>
        /// A long with no range check. 0 means it was never set.
        /// </summary>
        private long _rowsPerPage;
        private bool _cancel;

        #endregion Defind Var end

        #region Constructor

        public CustomFindFormEventArgs()
        {
        }

        #endregion Constructor end

        #region Defind Method, property and event

        public long RowsPerPage
        {
            get { return _rowsPerPage; }
            set { _rowsPerPage = value; }
        }

        public string SqlWhere
        {
            get { return _sqlWhere; }
            set { _sqlWhere = value; }
        }

        public string SqlOrderBy
        {
            get { return _sqlOrderBy; }
            set { _sqlOrderBy = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
        #endregion Defind Method, property and event end


    }
}
