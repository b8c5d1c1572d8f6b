/*
 * Exposes the standard print preview control as its own toolbox component type without adding any
 * behavior.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    [ToolboxItem(true), ToolboxBitmap(typeof(PrintPreviewControl)), DesignTimeVisible(true)]
    public class CPrintPreviewControl : PrintPreviewControl
    {
        public CPrintPreviewControl()
            : base()
        { }
    }
}
