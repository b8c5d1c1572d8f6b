/*
 * A TrackBar subclass that adds only toolbox and design-time attributes; all behavior comes from
 * the base.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(TrackBar))]
    public class CTrackBar : TrackBar
    {
        public CTrackBar()
        {
        }
    }
}
