/*
 * Gives a text-formatting handler the row being drawn, its value and display members, and the
 * background and foreground brushes to paint with. Every property has a setter, so a handler can
 * swap any of these, the brushes included. RowNum defaults to -1 when the caller omits it, so a
 * handler cannot assume it holds a valid row index.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    public class FormatTextArgs : EventArgs
    {
        #region Defind Var

        private DataRowView _current;
        private object _displayMember;
        private object _valueMember;
        private Brush _backBrush;
        private Brush _foreBrush;
        private int _rowNum;
        #endregion Defind Var end

        #region Constructor
        /// <summary>
        /// rowNum is optional. For example, new FormatTextArgs(row, 5, "A", back, fore) yields
        /// RowNum -1. The brushes are stored by reference and are neither copied nor disposed here.
        /// </summary>
        public FormatTextArgs(DataRowView current,object valueMember, object displayMember,Brush backBrush,Brush foreBrush, int rowNum=-1)
        {
            _current = current;
            _valueMember = valueMember;
            _displayMember = displayMember;
            _backBrush = backBrush;
            _foreBrush = foreBrush;
            _rowNum = rowNum;
        }

        #endregion Constructor end

        #region Defind Method, property and event
        public DataRowView Current
        {
            get { return _current; }
            set { _current = value; }
        }
        public object ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }
        public object DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; }
        }

        public Brush BackBrush
        {
            get { return _backBrush; }
            set { _backBrush = value; }
        }

        public Brush ForeBrush
        {
            get { return _foreBrush; }
            set { _foreBrush = value; }
        }

        /// <summary>
        /// 可表示行位置
        /// </summary>
        public int RowNum
        {
            get { return _rowNum; }
            set { _rowNum = value; }
        }

        #endregion Defind Method, property and event end
    }
}
