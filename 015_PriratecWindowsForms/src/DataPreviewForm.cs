/*
 * Shows a read-only grid of one DataSet table, limited to the columns listed in a
 * CColumnStyleInfoCollection, and saves those rows to a text file. The constructor lays out the
 * grid and a bottom button bar. It wires Close and Save As, plus CForm's SubmitForm and CloseForm
 * events, to the same two actions. OnLoad binds the grid when the form loads, then replaces each
 * column header with CDataGrid's header text. SaveAs asks for a file name and hands a UTF-8 writer
 * to WriteTo, which reads the table's DefaultView and escapes each field through Quote.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Priratec.Windows.Forms.Collections;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Export preview of a report: shows the table's rows with the exported columns and saves them
    /// as a tab- or comma-separated text file (header = column captions).
    /// </summary>
    public class DataPreviewForm : CForm
    {
        private readonly DataSet _dataSet;
        private readonly string _dataMember;
        private readonly CColumnStyleInfoCollection _columns;
        /// <summary>
        /// Created with the form but bound to data only in OnLoad.
        /// </summary>
        private readonly CDataGrid _grid = new CDataGrid();

        public DataPreviewForm(DataSet dataSet, string dataMember, CColumnStyleInfoCollection columns)
        {
            _dataSet = dataSet;
            _dataMember = dataMember;
            _columns = columns;
            Text = CResourceManager.GetValue("DATAPREVIEWFORM.TITLE");
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;

            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.CaptionVisible = false;
            // With RightToLeft flow, the first button added (Close) sits at the right edge and
            // Save As sits to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            Button btnClose = new Button();
            btnClose.Text = CResourceManager.GetValue("DATAPREVIEWFORM.CLOSE");
            btnClose.Click += delegate { Close(); };
            Button btnSave = new Button();
            btnSave.Text = CResourceManager.GetValue("DATAPREVIEWFORM.SAVEAS");
            btnSave.Click += delegate { SaveAs(); };
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnSave);
            // The grid is added before the button bar, so the bar is docked first and takes the
            // bottom strip, and the Fill grid takes what is left.
            Controls.Add(_grid);
            Controls.Add(buttons);
            // The form's submit and close events act exactly like the two buttons.
            SubmitForm += delegate { SaveAs(); };
            CloseForm += delegate { Close(); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            StringBuilder fields = new StringBuilder();
            // Builds a newline-separated list of column names for DisplayFields: A, B, C give
            // "A\nB\nC". The length test keeps a separator off the front.
            foreach (CColumnStyleInfo info in _columns)
                fields.Append(fields.Length > 0 ? "\n" : "").Append(info.ColumnName);
            _grid.DataMember = _dataMember;
            _grid.DisplayFields = fields.ToString();
            // The header loop must follow this call because it looks up column styles by name in
            // DBGridTableStyle.
            _grid.RefreshDBGrid(_dataSet);
            foreach (CColumnStyleInfo info in _columns)
            {
                DataGridColumnStyle style = _grid.DBGridTableStyle.GridColumnStyles[info.ColumnName];
                // Columns that have no style in the grid are skipped rather than failing.
                if (style != null)
                    style.HeaderText = CDataGrid.GetColumnHeaderText(info);
            }
        }

        /// <summary>Writes the shown rows: separator "\t" for .txt/.xls, "," otherwise.</summary>
        public void WriteTo(TextWriter writer, string separator)
        {
            // Rows come from the table's DefaultView, so its sort and row filter decide which rows
            // are written and in what order.
            DataView view = _dataSet.Tables[_dataMember].DefaultView;
            string[] header = new string[_columns.Count];
            for (int i = 0; i < _columns.Count; i++)
                header[i] = Quote(CDataGrid.GetColumnHeaderText(_columns[i]), separator);
            writer.WriteLine(string.Join(separator, header));
            foreach (DataRowView row in view)
            {
                string[] cells = new string[_columns.Count];
                for (int i = 0; i < _columns.Count; i++)
                    cells[i] = view.Table.Columns.Contains(_columns[i].ColumnName) ? Quote(Convert.ToString(row[_columns[i].ColumnName]), separator) : string.Empty;
                writer.WriteLine(string.Join(separator, cells));
            }
        }

        private static string Quote(string value, string separator)
        {
            // Quotes a value only when it contains the separator, a quote or a newline, and
            // doubles any inner quotes. With separator "," the value 5"x,2 becomes "5""x,2".
            if (value.Contains(separator) || value.Contains("\"") || value.Contains("\n"))
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }

        private void SaveAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt|Excel (*.xls)|*.xls";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The extension is lower-cased, so .CSV also selects the comma. Every other
                // extension, .txt and .xls included, gets a tab.
                string ext = Path.GetExtension(dialog.FileName).ToLower();
                // The false argument overwrites an existing file, and Encoding.UTF8 makes the
                // writer emit a byte order mark.
                using (StreamWriter writer = new StreamWriter(dialog.FileName, false, Encoding.UTF8))
                    WriteTo(writer, ext == ".csv" ? "," : "\t");
            }
        }
    }
}
