/*
 * Carries a grid row-deletion event's table name, DataSet and IsHandled flag. IsHandled starts
 * true and TableName starts empty rather than null, while DataSource stays null until it is
 * assigned.
 */
using System;
using System.Data;

namespace Priratec.Windows.Forms
{
    public class GridRowDeleteEventArgs : System.EventArgs
    {
        #region Defind Var
        /// <summary>
        /// True by default, so a handler that does nothing leaves the deletion marked as handled.
        /// </summary>
        private bool _IsHandled = true;
        private string _TableName = string.Empty;
        private DataSet _ds;
        #endregion Defind Var End

        #region Constructor
        public GridRowDeleteEventArgs()
        {
            
        }
        #endregion Constructor End

        #region Defind Method, Property and Event

        public bool IsHandled
        {
            get { return _IsHandled; }
            set { _IsHandled = value; }
        }

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public DataSet DataSource
        {
            get { return _ds; }
            set { _ds = value; }
        }
        
        #endregion Defind Method, Property and Event End
    }
}
