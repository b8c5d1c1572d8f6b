/*
 * A Splitter whose constructor gives every new instance a fixed background color, RGB 189, 222,
 * 231.
 */
namespace Priratec.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [DesignTimeVisible(true), ToolboxItem(true), ToolboxBitmap(typeof(Splitter))]
    public class CSplitter : Splitter
    {
        public CSplitter()
        {
            this.BackColor = Color.FromArgb(189, 222, 231);
        }
    }
}
