/*
 * A StatusBar subclass that adds only toolbox and design-time attributes; all behavior comes from
 * the base.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(StatusBar)), DesignTimeVisible(true), ToolboxItem(true)]
    public class CStatusBar : StatusBar
    {
        public CStatusBar()
        {
        }
    }
}
