/*
 * A ToolBar subclass that adds only toolbox and design-time attributes; all behavior comes from
 * the base.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using Priratec.Global;
    using System.Windows.Forms;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(ToolBar)), DesignTimeVisible(true), ToolboxItem(true)]
    public class CToolBar : ToolBar
    {
        public CToolBar()
        {
        }
    }
}
