/*
 * Exposes the standard HScrollBar as its own toolbox and designer component, with the HScrollBar
 * icon and no added behaviour.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Drawing.ToolboxBitmap(typeof(HScrollBar))]
    [System.ComponentModel.ToolboxItem(true)]
    public class CHScrollBar : HScrollBar
    {
        public CHScrollBar()
        {
        }
    }
}
