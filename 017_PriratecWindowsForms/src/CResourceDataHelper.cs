/*
 * Collects the texts of a control tree into a table and shows them in CMResInfo when
 * Ctrl+Shift+F12 is pressed. Initialize turns on KeyPreview for a form so it sees keys before its
 * child controls do, then attaches the key handler.
 */
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 画面资源信息: Initialize 之后, 在画面上按 Ctrl+Shift+F12 以 CMResInfo 显示画面各控件的资源(模块、页面、项目、文字)。
    /// </summary>
    public class CResourceDataHelper
    {
        private readonly Control _parent;

        public CResourceDataHelper(Control parent)
        {
            _parent = parent;
        }

        public void Initialize()
        {
            if (_parent == null)
                return;
            Form form = _parent as Form;
            if (form != null)
                form.KeyPreview = true;
            // Removing the handler before adding it keeps repeated Initialize calls from opening
            // the dialog more than once per key press.
            _parent.KeyDown -= Parent_KeyDown;
            _parent.KeyDown += Parent_KeyDown;
        }

        private void Parent_KeyDown(object sender, KeyEventArgs e)
        {
            // Every other key passes through untouched; Handled stops this one from going further.
            if (e.KeyCode != Keys.F12 || !e.Control || !e.Shift)
                return;
            e.Handled = true;
            using (CMResInfo form = new CMResInfo(GetResourceData()))
            {
                form.ShowDialog();
            }
        }

        /// <summary>The "Resource" table of the screen: one row per named control with a text.</summary>
        public PriratecDataSet GetResourceData()
        {
            PriratecDataSet ds = new PriratecDataSet();
            DataTable table = ds.Tables.Add("Resource");
            table.Columns.Add("ResModuleID");
            table.Columns.Add("ResPageID");
            table.Columns.Add("ResItemID");
            table.Columns.Add("Text");
            // Every row shares the same module and page: the namespace of the parent's type and
            // the parent's Name.
            string module = _parent.GetType().Namespace;
            AddRows(table, module, _parent.Name, _parent);
            return ds;
        }

        private static void AddRows(DataTable table, string module, string page, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // The walk recurses into every child even when the child has no name or text, so
                // controls nested in unnamed panels still appear; the parent itself gets no row.
                if (!string.IsNullOrEmpty(c.Name) && !string.IsNullOrEmpty(c.Text))
                    table.Rows.Add(module, page, c.Name, c.Text);
                AddRows(table, module, page, c);
            }
        }
    }
}
