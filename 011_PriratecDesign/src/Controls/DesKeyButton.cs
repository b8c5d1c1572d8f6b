/*
 * Stands for a strip of function keys. Render writes only the begin and end tags. Paint draws a
 * raised panel and then, on every paint, builds five temporary DesButton objects in a row and
 * paints each one through the same paint arguments.
 */
namespace Priratec.Design.Controls
{
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using Priratec.Design.Data;
	using Priratec.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesKeyButton
	/// </summary>
	public class DesKeyButton : DesControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesKeyButton() : base("KeyButton")
		{
		}

		/// <summary>
		/// Rendering this control
		/// </summary>
		/// <param name="writer">A serial of characters writer</param>
		protected override void Render(System.IO.TextWriter writer)
		{
			// Nothing is written between the two tags, so no child controls are emitted.
			this.RenderBeginTag(writer);
			this.RenderEndTag(writer);
		}

		/// <summary>
		/// Rendering custom control
		/// </summary>
		/// <param name="eventArgs">Paint event argument</param>
		public override void Paint(DesPaintEventArgs eventArgs)
		{
			if(this.Enabled || eventArgs.ShowDisable)
			{
				if(this.Visible || eventArgs.ShowInvisible)
				{
					Point clientLocation = GetScreen();

					Rectangle clientRectangle = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, this.Height);
					using(SolidBrush backBrush = new SolidBrush(this.BackColor))
					{
						eventArgs.Graphics.FillRectangle(backBrush, clientRectangle); 
					}
					ControlPaint.DrawBorder3D(eventArgs.Graphics, clientRectangle, Border3DStyle.Raised);

					// 以下代碼為繪制所需要的於該區域的功能鈕
					Rectangle buttenRect = new Rectangle(new Point(4, 4), new Size(58, 24));
					// Five buttons of 58x24 are laid side by side with no gap, starting at (4,4).
					// Their left edges are 4, 62, 120, 178 and 236, and the last one ends at x
					// 294.
					for(int i = 0; i < 5; i++)
					{
						DesButton btn = new DesButton();
						// Parent is assigned before Initialize and Paint so each temporary button
						// is set up against this control. The buttons are not kept after the loop.
						btn.Parent = this;
						btn.Initialize(buttenRect.Location, buttenRect.Size);
						btn.Paint(eventArgs);
						buttenRect.Offset(58, 0);
					}
				}
			}	
		}
	}
}
