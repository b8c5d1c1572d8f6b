namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesPanel
	/// </summary>
	public class DesPanel : DesContainerControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesPanel() : base("Panel")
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

					Rectangle clientRectangle = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, this.Height);
					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle, SystemColors.ControlDarkDark, ButtonBorderStyle.Dashed);
				
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}
	}
}
