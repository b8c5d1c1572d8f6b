namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesSplitter
	/// </summary>
	public class DesSplitter : DesControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesSplitter() : base("Splitter")
		{
		}

		/// <summary>
		/// Rendering this control
		/// </summary>
		/// <param name="writer">A serial of characters writer</param>
		protected override void Render(System.IO.TextWriter writer)
		{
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
				}
			}	
		}
	}
}
