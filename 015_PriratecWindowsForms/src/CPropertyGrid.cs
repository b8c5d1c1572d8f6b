/*
 * A property grid subclass that adds no behavior, only designer attributes that make it appear in
 * the toolbox.
 */
namespace Priratec.Windows.Forms
{
	using System.Windows.Forms;
	using System.Drawing;
    using System.ComponentModel;

    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(PropertyGrid))]
    public class CPropertyGrid : PropertyGrid
	{
		public CPropertyGrid()
		{
		}
	}
}
