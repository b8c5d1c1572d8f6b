/*
 * User control that takes its background colour and font from AppTheme when constructed.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Priratec.Windows.Forms
{
	public class CContainer :  System.Windows.Forms.UserControl
	{
		public CContainer()
		{
			BackColor = AppTheme.BackColor;
			Font=AppTheme.Font;
		}
	}
}
