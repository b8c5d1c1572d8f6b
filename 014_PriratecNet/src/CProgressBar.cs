/*
 * Draws a flat blue fill whose width tracks Value over Maximum, replacing the stock progress bar
 * painting.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Priratec.Net
{
	/// <summary>
	/// 自绘式ProgressBar
	/// </summary>
	internal class CProgressBar : ProgressBar
	{
		public static readonly Color ProgressBarColor = Color.FromArgb(0x00, 0xb0, 0xff);

		public CProgressBar()
		{
			SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = new Rectangle(0, 0, Width, Height);
			rect.Height -= 4;
			// Fill width scales with progress inside 2-pixel margins: Width 466, Value 50 and
			// Maximum 100 give 233 - 4 = 229 pixels.
			rect.Width = (int)(rect.Width * ((double)Value / Maximum)) - 4;

			using(SolidBrush fillBrush = new SolidBrush(ProgressBarColor))
				e.Graphics.FillRectangle(fillBrush, 2, 2, rect.Width, rect.Height);
		}
	}
}
