/*
 * Exposes the standard color dialog as a toolbox component; the empty constructor adds no
 * behavior.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(ColorDialog)), ToolboxItem(true)]
    public class CColorDialog : ColorDialog
    {
        public CColorDialog()
        { }
    }
}
