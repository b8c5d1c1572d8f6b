/*
 * Context menu strip that takes the shared AppTheme font at construction, whether it is created on
 * its own or added to a component container.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace Priratec.Windows.Forms
{
    [ToolboxBitmapAttribute(typeof(ContextMenuStrip))]
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CContextMenuStrip : ContextMenuStrip
    {
        public CContextMenuStrip()
        {
            this.Font = AppTheme.Font;
        }
        public CContextMenuStrip(IContainer containe):base(containe)
        {
            this.Font = AppTheme.Font;
        }
    }
}
