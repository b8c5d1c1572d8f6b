using System.Windows.Forms;

namespace Priratec.Net
{
	/// <summary>
	/// Double-buffered panel that carries the background picture of SingleDownLoadDialog20.
	/// </summary>
	public class MyPanel : Panel
	{
		public MyPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
