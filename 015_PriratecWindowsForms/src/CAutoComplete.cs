/*
 * Debounced auto-complete for a CTextBox4Button. Every text change restarts a 300 ms timer, and
 * its tick calls ShowMatches. FindMatches filters the source table with a LIKE prefix filter, and
 * the matching rows are listed in a ListView hosted in a ToolStripDropDown under the host. Down
 * moves focus into the list; Enter or a click there runs Choose, which writes the first shown
 * field into the text box while the _choosing flag keeps that change from reopening the list.
 * Dispose unhooks the text box and releases the timer and drop-down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Auto-complete drop-down of a CTextBox4Button: a moment after typing stops, the rows of the
    /// source whose shown fields (or pinyin fields) start with the typed text are listed under the
    /// box; Enter or a click puts the first field of the row into the box and raises
    /// AutoCompleteClick. Without a given source the rows the query window last loaded
    /// (host.QueryWinDS) are used.
    /// </summary>
    public class CAutoComplete : IDisposable
    {
        private readonly CTextBox4Button _host;
        private readonly TextBox _textBox;
        private readonly DataTable _source;
        private readonly string[] _fields;
        private readonly string[] _pinyinFields;
        /// <summary>
        /// Width of the list's first column; every other column is 120.
        /// </summary>
        private readonly int _firstColumnWidth;
        private readonly CPropertyDataHelper _propertyDataHelper;
        private readonly Timer _timer = new Timer();
        private readonly ListView _list = new ListView();
        private readonly ToolStripDropDown _dropDown = new ToolStripDropDown();
        /// <summary>
        /// True only while Choose writes into the text box, so TextChanged ignores that write.
        /// </summary>
        private bool _choosing;

        public event EventHandler AutoCompleteClick;

        /// <summary>Declared for screens that adjust the drop-down after it is filled; this list-view
        /// drop-down has no grid to hand over, so it is not raised.</summary>
        public event CAutoCompleteEventHandler AfterDataBind;

        /// <summary>
        /// The chained constructor runs first and sets the width to 100; that value is then
        /// replaced with the caller's width.
        /// </summary>
        public CAutoComplete(CTextBox4Button host, int firstColumnWidth, CPropertyDataHelper propertyDataHelper)
            : this(host, null, null, null, propertyDataHelper)
        {
            _firstColumnWidth = firstColumnWidth;
        }

        public CAutoComplete(CTextBox4Button host, DataTable source, string fields, string pinyinFields, CPropertyDataHelper propertyDataHelper)
        {
            _host = host;
            _source = source;
            _fields = Split(fields);
            _pinyinFields = Split(pinyinFields);
            _firstColumnWidth = 100;
            _propertyDataHelper = propertyDataHelper;
            // The first TextBox found inside the host. If none is found, no handlers are attached
            // and the list never appears.
            _textBox = FindTextBox(host);

            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.HideSelection = false;
            _list.MultiSelect = false;
            _list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // The list is at least 300 pixels wide, or as wide as the host when that is wider.
            _list.Size = new Size(Math.Max(300, host.Width), 160);
            _list.MouseClick += delegate { Choose(); };
            _list.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) Choose(); };
            ToolStripControlHost item = new ToolStripControlHost(_list);
            item.Margin = Padding.Empty;
            item.Padding = Padding.Empty;
            _dropDown.Padding = Padding.Empty;
            _dropDown.AutoClose = true;
            _dropDown.Items.Add(item);

            _timer.Interval = 300;
            // Stopping inside the tick makes each timer start produce one lookup only.
            _timer.Tick += delegate { _timer.Stop(); ShowMatches(); };
            if (_textBox != null)
            {
                _textBox.TextChanged += TextBox_TextChanged;
                _textBox.KeyDown += TextBox_KeyDown;
            }
        }

        private static string[] Split(string fields)
        {
            List<string> list = new List<string>();
            // Splits on commas and line breaks and drops blank entries. For example, "Code,
            // Name\nPY" gives ["Code","Name","PY"]; null gives an empty array.
            foreach (string f in (fields ?? string.Empty).Split(',', '\n'))
                if (f.Trim().Length > 0)
                    list.Add(f.Trim());
            return list.ToArray();
        }

        private static TextBox FindTextBox(Control parent)
        {
            // Searches depth-first and returns the first TextBox found at any depth.
            foreach (Control c in parent.Controls)
            {
                if (c is TextBox)
                    return (TextBox)c;
                TextBox inner = FindTextBox(c);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>True while the mouse is over the open drop-down list.</summary>
        public bool MouseOverDgv
        {
            // Control.MousePosition is in screen coordinates, so it is converted to list
            // coordinates before the hit test.
            get { return _dropDown.Visible && _list.ClientRectangle.Contains(_list.PointToClient(Control.MousePosition)); }
        }

        public void StopTimer()
        {
            _timer.Stop();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_choosing)
                return;
            _timer.Stop();
            // Typing restarts the delay. An unfocused box or emptied text closes the list instead.
            if (_textBox.Focused && _textBox.Text.Length > 0)
                _timer.Start();
            else
                _dropDown.Close();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_dropDown.Visible)
                return;
            // Moves focus into the list and selects the first row when none is selected. Handled
            // stops the key from also acting in the text box.
            if (e.KeyCode == Keys.Down && _list.Items.Count > 0)
            {
                _list.Focus();
                if (_list.SelectedIndices.Count == 0)
                    _list.Items[0].Selected = true;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
                _dropDown.Close();
        }

        private DataTable GetSource()
        {
            // A table given to the constructor wins; otherwise the first table of the query
            // window's rows is used, or null when there are none.
            if (_source != null)
                return _source;
            DataSet ds = _host.QueryWinDS;
            return ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        /// <summary>Rows whose shown or pinyin fields start with the text.</summary>
        internal DataRow[] FindMatches(string text)
        {
            DataTable table = GetSource();
            if (table == null || text.Length == 0)
                return new DataRow[0];
            // With no shown fields configured, the table's first column is searched; pinyin fields
            // are always added.
            List<string> fields = new List<string>(_fields.Length > 0 ? _fields : new string[] { table.Columns[0].ColumnName });
            fields.AddRange(_pinyinFields);
            List<string> parts = new List<string>();
            foreach (string f in fields)
                if (table.Columns.Contains(f))
                    parts.Add(string.Format("CONVERT([{0}], 'System.String') LIKE '{1}%'", f, SingleSelectForm.EscapeLikeValue(text)));
            if (parts.Count == 0)
                return new DataRow[0];
            return table.Select(string.Join(" OR ", parts.ToArray()));
        }

        private void ShowMatches()
        {
            DataRow[] rows = FindMatches(_textBox.Text);
            if (rows.Length == 0)
            {
                _dropDown.Close();
                return;
            }
            // The columns are read from the rows' own table, which is the table FindMatches
            // searched.
            DataTable table = rows[0].Table;
            string[] shown = _fields.Length > 0 ? _fields : new string[] { table.Columns[0].ColumnName };
            _list.BeginUpdate();
            _list.Columns.Clear();
            _list.Items.Clear();
            for (int i = 0; i < shown.Length; i++)
                _list.Columns.Add(shown[i], i == 0 ? _firstColumnWidth : 120);
            // At most 200 rows are listed, however many match.
            for (int r = 0; r < rows.Length && r < 200; r++)
            {
                // The item text is the first shown field, which Choose later copies into the text
                // box.
                ListViewItem item = new ListViewItem(Convert.ToString(table.Columns.Contains(shown[0]) ? rows[r][shown[0]] : ""));
                for (int i = 1; i < shown.Length; i++)
                    item.SubItems.Add(table.Columns.Contains(shown[i]) ? Convert.ToString(rows[r][shown[i]]) : "");
                _list.Items.Add(item);
            }
            _list.EndUpdate();
            // Opens directly under the host. Focus then returns to the text box so typing can go
            // on.
            _dropDown.Show(_host, new Point(0, _host.Height));
            _textBox.Focus();
        }

        private void Choose()
        {
            if (_list.SelectedItems.Count == 0)
                return;
            _choosing = true;
            try
            {
                // The flag is cleared in finally, so an exception here cannot leave TextChanged
                // ignored.
                _textBox.Text = _list.SelectedItems[0].Text;
                _textBox.SelectionStart = _textBox.Text.Length;
            }
            finally
            {
                _choosing = false;
            }
            _dropDown.Close();
            _textBox.Focus();
            // AutoCompleteClick is raised only after the text is set and the list is closed.
            if (AutoCompleteClick != null)
                AutoCompleteClick(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // The timer is stopped first so no tick can run ShowMatches during disposal.
            _timer.Stop();
            _timer.Dispose();
            if (_textBox != null)
            {
                _textBox.TextChanged -= TextBox_TextChanged;
                _textBox.KeyDown -= TextBox_KeyDown;
            }
            _dropDown.Dispose();
        }
    }

    public delegate void CAutoCompleteEventHandler(CAutoCompleteEventArgs e);

    /// <summary>Source rows and drop-down grid of an auto-complete list.</summary>
    public class CAutoCompleteEventArgs : EventArgs
    {
        public CAutoCompleteEventArgs(DataTable dataSource, DataGridView dataGridView)
        {
            DataSource = dataSource;
            DataGridView = dataGridView;
        }

        public DataTable DataSource { get; private set; }

        public DataGridView DataGridView { get; private set; }
    }
}
