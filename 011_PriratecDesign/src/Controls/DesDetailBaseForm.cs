/*
 * Paints the design-time look of a detail base form. It first lets the base container paint, then
 * draws a caption strip across the top and a solid dark border around the full bounds, and
 * finishes with PaintVisible.
 */
namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using Priratec.Design.Data;
	using Priratec.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesDetailBaseForm
	/// </summary>
	public class DesDetailBaseForm : DesContainerControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesDetailBaseForm() : base("DetailBaseForm")
		{
		}

		/// <summary>
		/// Rendering custom control
		/// </summary>
		/// <param name="eventArgs">Paint event argument</param>
		public override void Paint(DesPaintEventArgs eventArgs)
		{
			// Base painting runs first, so the caption strip and border below are drawn over
			// whatever it produced instead of being covered by it.
			base.Paint(eventArgs);

			if(this.Enabled || eventArgs.ShowDisable)
			{
				if(this.Visible || eventArgs.ShowInvisible)
				{
					Point clientLocation = GetScreen();

					Rectangle clientRectangle1 = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, this.Height);
					// The caption strip shares the control's origin and width but is fixed at 18
					// pixels tall, so a 200x150 form at (10,20) gets a strip from (10,20) to
					// (210,38).
					Rectangle clientRectangle2 = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, 18);

					// The horizontal gradient runs from a dark blue at the left edge to a light
					// blue at the right edge of the strip.
					using(LinearGradientBrush captionBrush = new LinearGradientBrush(clientRectangle2, Color.FromArgb(255, 10, 36, 106), Color.FromArgb(255, 166, 202, 240), LinearGradientMode.Horizontal))
					{
						eventArgs.Graphics.FillRectangle(captionBrush, clientRectangle2);
					}

					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle1, SystemColors.ControlDarkDark, ButtonBorderStyle.Solid);
				
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}
	}
}
