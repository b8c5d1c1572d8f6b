/*
 * Exposes the standard HelpProvider as its own toolbox and designer component, with the
 * HelpProvider icon and no added behaviour.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(HelpProvider))]
    public class CHelpProvider : HelpProvider
    {
        public CHelpProvider()
        {
        }
    }
}
