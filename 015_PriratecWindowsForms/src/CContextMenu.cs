/*
 * Exposes the standard context menu as a toolbox component; the empty constructor adds no
 * behavior.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(ContextMenu)), ToolboxItem(true)]
    public class CContextMenu : ContextMenu
    {
        public CContextMenu()
        { }
    }
}
