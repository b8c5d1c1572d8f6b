/*
 * Exposes the standard GroupBox as its own toolbox and designer component, with the GroupBox icon
 * and no added behaviour.
 */
using System.Windows.Forms;
using System.Drawing;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(GroupBox))]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class CGroupBox : GroupBox
    {
        public CGroupBox()
        {
        }
    }
}
