using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Grid text column whose lookup settings live on a CTextBox4Button editor (query window,
    /// row filter, SQL where, returned field). The cell itself is edited as in CGridTextBoxColumn;
    /// the settings are read from Editor by the code that opens the query window for the column.
    /// </summary>
    public class CGridTextBox4ButtonColumn : CGridTextBoxColumn
    {
        private readonly CTextBox4Button _editor = new CTextBox4Button();

        /// <summary>The editor's DataLoad and ButtonClick, raised with the column as sender.</summary>
        public event System.EventHandler DataLoad;
        public event System.EventHandler ButtonClick;

        public CGridTextBox4ButtonColumn()
        {
            _editor.DataLoad += delegate (object sender, System.EventArgs e)
            {
                if (DataLoad != null)
                    DataLoad(this, e);
            };
            _editor.ButtonClick += delegate (object sender, System.EventArgs e)
            {
                if (ButtonClick != null)
                    ButtonClick(this, e);
            };
        }

        /// <summary>The rows the editor's query window returned.</summary>
        public System.Data.DataSet QueryWinDS
        {
            get { return _editor.QueryWinDS; }
        }

        public new CTextBox4Button Editor
        {
            get { return _editor; }
        }

        public string QueryWinID
        {
            get { return _editor.QueryWinID; }
            set { _editor.QueryWinID = value; }
        }

        public string RowFilter
        {
            get { return _editor.RowFilter; }
            set { _editor.RowFilter = value; }
        }

        public string SQLWhere
        {
            get { return _editor.SQLWhere; }
            set { _editor.SQLWhere = value; }
        }

        public string ReturnFieldName
        {
            get { return _editor.ReturnFieldName; }
            set { _editor.ReturnFieldName = value; }
        }

        public string CustomLocalDataJoin
        {
            get { return _editor.CustomLocalDataJoin; }
            set { _editor.CustomLocalDataJoin = value; }
        }

        /// <summary>The cell text cannot be typed (only set through the lookup).</summary>
        public bool TextBoxReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                _editor.TextBox.ReadOnly = value;
            }
        }
    }
}
