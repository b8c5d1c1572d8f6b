/*
 * A Windows Forms Timer subclass that adds only toolbox and design-time attributes.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(Timer)), DesignTimeVisible(true), ToolboxItem(true)]
    public class CTimer : Timer
    {
        public CTimer()
        {
        }
    }
}
