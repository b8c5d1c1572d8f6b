/*
 * Exposes the standard font dialog as a toolbox component; the empty constructor adds nothing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(FontDialog)), ToolboxItem(true)]
    public class CFontDialog : FontDialog
    {
        public CFontDialog()
        { }
    }
}
