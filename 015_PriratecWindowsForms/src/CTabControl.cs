/*
 * A TabControl whose constructor turns TabStop off, so Tab focus navigation skips the tab strip.
 * ProcessCmdKey just defers to the base. OnKeyDown has an empty body that never calls the base, so
 * the base key-down handling and the KeyDown event don't run.
 */
namespace Priratec.Windows.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using Priratec.Global;

    [DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(TabControl))]
    public class CTabControl : TabControl
    {
        public CTabControl()
        {
            this.TabStop = false;
        }
        //控制tabpage在切换过程中TAB键的行为 加代码18-03-24
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
        //控制tabpage在切换过程中TAB键的行为 加代码18-03-24
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }
    }
}
