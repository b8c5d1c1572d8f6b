/*
 * Wraps the DataGrid.HitTestInfo of a double-click, so handlers can read which row, column and
 * grid area was hit. The value is stored as given and can be replaced.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class GridDoubleClickEventArgs : EventArgs
    {
        private System.Windows.Forms.DataGrid.HitTestInfo _hitTestInfo;
        
        public System.Windows.Forms.DataGrid.HitTestInfo HitTestInfo
        {
            get { return _hitTestInfo; }
            set { _hitTestInfo = value; }
        }

        public GridDoubleClickEventArgs(System.Windows.Forms.DataGrid.HitTestInfo hitTestInfo)
        {
            _hitTestInfo = hitTestInfo;
        }
       
    }
}
