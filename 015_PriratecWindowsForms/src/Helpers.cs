/*
 * Collects static helpers the controls share: formatting an exception chain, listing DataSet row
 * errors, and marking controls through one ErrorProvider per form. It also derives letter initials
 * from Chinese text via GB2312 codes, evaluates typed arithmetic with DataTable.Compute, and picks
 * number formats for decimal grid columns from CompHelper's decimal-digit settings. The only state
 * kept is the per-form provider map and the cached GB2312 encoding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>How CGridImageColumn fits a picture into a cell.</summary>
    public enum GridImageCellDrawOption
    {
        /// <summary>
        /// With no explicit values, FitToCell is 0 and therefore the enum's default.
        /// </summary>
        FitToCell,
        NoResize,
        FitProportionally
    }

    /// <summary>Full text of an exception for the detail message box: messages of the chain, then the stack.</summary>
    public static class CExceptionHelper
    {
        public static string GetExceptionMessage(Exception ex)
        {
            if (ex == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            // Walks from the outer exception inward. A wrapper around an IOException gives two
            // lines, the wrapper's first.
            for (Exception e = ex; e != null; e = e.InnerException)
                sb.AppendLine(e.GetType().FullName + ": " + e.Message);
            sb.AppendLine();
            // Only the outermost exception's stack trace is appended.
            sb.Append(ex.StackTrace);
            return sb.ToString();
        }
    }

    /// <summary>Row/column errors of a DataSet and error marks on input controls.</summary>
    public static class CErrorDataHelper
    {
        /// <summary>
        /// Keyed by form so that all controls on one form share a single provider. An entry lives
        /// until its form is disposed.
        /// </summary>
        private static readonly Dictionary<Form, ErrorProvider> _providers = new Dictionary<Form, ErrorProvider>();

        public static void ClearAllErrors(DataSet ds)
        {
            if (ds == null)
                return;
            // Clearing the errors on every row also resets each table's HasErrors.
            foreach (DataTable table in ds.Tables)
                foreach (DataRow row in table.Rows)
                    row.ClearErrors();
        }

        /// <summary>Text listing every row error (table, row, columns), "" when none.</summary>
        public static string SetDataErrors(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            if (ds == null)
                return string.Empty;
            foreach (DataTable table in ds.Tables)
            {
                if (!table.HasErrors)
                    continue;
                // GetErrors returns only rows that have errors. Each row adds a line when RowError
                // is set, plus one line per column error, such as "ORDERS.QTY: must be > 0".
                foreach (DataRow row in table.GetErrors())
                {
                    if (row.RowError.Length > 0)
                        sb.AppendLine(table.TableName + ": " + row.RowError);
                    foreach (DataColumn column in row.GetColumnsInError())
                        sb.AppendLine(table.TableName + "." + column.ColumnName + ": " + row.GetColumnError(column));
                }
            }
            return sb.ToString();
        }

        /// <summary>Shows (or with "" clears) an error mark next to the control.</summary>
        public static void SetError(Control control, string message)
        {
            // A control not yet placed on a form gets no mark.
            Form form = control == null ? null : control.FindForm();
            if (form == null)
                return;
            ErrorProvider provider;
            if (!_providers.TryGetValue(form, out provider))
            {
                provider = new ErrorProvider();
                provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                _providers[form] = provider;
                // On dispose the entry is dropped and the provider disposed, so the static map
                // does not hold on to closed forms.
                form.Disposed += delegate { _providers.Remove(form); provider.Dispose(); };
            }
            // A null message is passed as "", which ErrorProvider treats as clearing the mark.
            provider.SetError(control, message ?? string.Empty);
        }
    }

    /// <summary>Pinyin initials of Chinese text (GB2312 sound ranges); other characters are kept.</summary>
    public static class CPinyinHelper
    {
        /// <summary>
        /// Starts holds one more entry than Letters. Starts[i] and Starts[i+1] bound the range for
        /// Letters[i], so the loop never reads past the end of Starts.
        /// </summary>
        private static readonly int[] Starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private static readonly char[] Letters = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'W', 'X', 'Y', 'Z' };
        /// <summary>
        /// Loaded when the first non-ASCII character arrives, then reused for every later call.
        /// </summary>
        private static Encoding _gb2312;

        public static string GetPYString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(GetInitial(c));
            return sb.ToString();
        }

        private static char GetInitial(char c)
        {
            // ASCII is only upper-cased: "ab1" gives "AB1".
            if (c < 0x80)
                return char.ToUpper(c);
            try
            {
                if (_gb2312 == null)
                    _gb2312 = Encoding.GetEncoding("gb2312");
                byte[] bytes = _gb2312.GetBytes(c.ToString());
                // A character that encodes to fewer than two bytes has no two-byte code to look
                // up, so it is kept.
                if (bytes.Length < 2)
                    return c;
                // Joins the two bytes high byte first. A code from Starts[i] up to, but not
                // including, Starts[i+1] yields Letters[i].
                int code = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < Letters.Length; i++)
                    if (code >= Starts[i] && code < Starts[i + 1])
                        return Letters[i];
            }
            catch (Exception)
            {
            }
            // Reached for codes outside every range and after any exception, such as a missing
            // encoding; the original character is kept.
            return c;
        }
    }

    /// <summary>Evaluates an arithmetic expression typed into a numeric box (+ - * / and brackets).</summary>
    public static class CScientificCalculator
    {
        public static decimal Calculate(string expression)
        {
            // Commas are removed first, so "1,200*2" gives 2400. The empty filter makes Compute
            // evaluate the expression on its own, and malformed text throws from Compute.
            object value = new DataTable().Compute((expression ?? string.Empty).Replace(",", ""), string.Empty);
            return Convert.ToDecimal(value);
        }
    }

    /// <summary>Number formats of grid columns from the company's decimal digits (QTY, UP, AMT, TAX columns).</summary>
    public static class CDataGridSetupHelper
    {
        public static void SetupForReport(CDataGrid grid, ESysModule module)
        {
            // Only the MRP module switches quantity columns to the MRP quantity format.
            ApplyFormats(grid, module == ESysModule.MRP);
        }

        public static void SetBillDecimalDigits(CDataGrid grid)
        {
            ApplyFormats(grid, false);
        }

        internal static string GetFormat(string column, bool mrp)
        {
            var digits = CompHelper.Information.DecimalDigitsInfo;
            // Order matters because the AMTN and CST rules run before AMT and UP. AMTN_NET gets
            // the AMT format, AMT_X the WBA format, and UP_CST falls through to the unit-price
            // rule.
            if ((column.StartsWith("AMTN") || column.StartsWith("CST")) && column != "UP_CST" && column != "CST_STD_UNIT")
                return digits.System.POI_AMT_FORMAT;
            if (column.StartsWith("AMT"))
                return digits.System.POI_WBA_FORMAT;
            if (column.StartsWith("UP") || column == "CST_STD_UNIT")
                return digits.System.POI_UPR_FORMAT;
            if (column.StartsWith("QTY"))
                return mrp ? digits.Mrp.POI_QTY_MRP_FORMAT : digits.System.POI_QTY_FORMAT;
            if (column.StartsWith("TAX"))
                return digits.System.POI_TAX_FORMAT;
            // A name matching no rule gives null, and ApplyFormats then leaves that column's
            // format alone.
            return null;
        }

        private static void ApplyFormats(CDataGrid grid, bool mrp)
        {
            if (grid == null || grid.DBGridTableStyle == null)
                return;
            foreach (DataGridColumnStyle style in grid.DBGridTableStyle.GridColumnStyles)
            {
                CGridTextBoxColumn column = style as CGridTextBoxColumn;
                // Only CGridTextBoxColumn styles whose data type is DTDecimal are touched. All
                // other styles keep their format.
                if (column == null || column.TextDataType != EDataType.DTDecimal)
                    continue;
                string format = GetFormat(column.MappingName, mrp);
                if (!string.IsNullOrEmpty(format))
                    column.Format = format;
            }
        }
    }
}
