/*
 * Exposes the standard error provider as a toolbox component; the empty constructor adds no
 * behavior.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(ErrorProvider)), ToolboxItem(true)]
    public class CErrorProvider : ErrorProvider
    {
        public CErrorProvider()
        { }
    }
}
