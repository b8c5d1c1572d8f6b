/*
 * A standard MainMenu shown in the designer toolbox, adding no behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Priratec.Windows.Forms
{
	[ToolboxItem(true), DesignTimeVisible(true), ToolboxBitmap(typeof(MainMenu))]
	public class CMainMenu:MainMenu
	{
		public CMainMenu():base()
		{
		}
	}
}
