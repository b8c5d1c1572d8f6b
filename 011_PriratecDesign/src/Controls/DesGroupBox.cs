/*
 * Paints a group box on the design surface. An etched frame is drawn 8 pixels below the top. The
 * caption text is measured, a patch of BackColor is painted behind it to hide the frame line, and
 * the text is drawn over that patch near the left edge.
 */
namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesGroupBox
	/// </summary>
	public class DesGroupBox : DesContainerControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesGroupBox() : base("GroupBox")
		{
		}

		/// <summary>
		/// Rendering custom control
		/// </summary>
		/// <param name="eventArgs">Paint event argument</param>
		public override void Paint(DesPaintEventArgs eventArgs)
		{
			base.Paint(eventArgs);

			if(this.Enabled || eventArgs.ShowDisable)
			{
				if(this.Visible || eventArgs.ShowInvisible)
				{
					Point clientLocation = GetScreen();

					// The frame is moved down 8 pixels and shortened by 8, so its bottom still
					// meets the control's bottom. For example, Y 20 and Height 100 give a frame
					// from y 28 to y 120, and its top line runs behind the caption.
					Rectangle clientRectangle = new Rectangle(clientLocation.X, clientLocation.Y + 8, this.Width, this.Height - 8);
					ControlPaint.DrawBorder3D(eventArgs.Graphics, clientRectangle, Border3DStyle.Etched);

					using(SolidBrush foreBrush = new SolidBrush(Control.DefaultForeColor))
					{
						using(StringFormat sf = new StringFormat())
						{
							sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							sf.Alignment = StringAlignment.Near;
				
							// The caption box is sized to the measured text. Its width and height
							// are truncated to whole pixels, and NoClip lets the text draw past
							// that box.
							SizeF size = eventArgs.Graphics.MeasureString(this.Text, eventArgs.Font);
							clientRectangle = new Rectangle(clientLocation.X + 4, clientLocation.Y, (int)size.Width, (int)size.Height);
							using(SolidBrush backBrush = new SolidBrush(this.BackColor))
							{
								// Filling with BackColor before drawing the text erases the etched
								// top line under the caption. Without this fill the line would
								// strike through the text.
								eventArgs.Graphics.FillRectangle(backBrush, clientRectangle); 
							}
							eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, foreBrush, clientRectangle, sf);
						}
					}
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}
	}
}
