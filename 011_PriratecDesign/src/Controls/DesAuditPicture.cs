namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 审核图章（CAuditPicture）的设计对象
	/// </summary>
	public class DesAuditPicture : DesIndividualControl
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesAuditPicture() : base("AuditPicture")
		{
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
					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle, Color.Red, ButtonBorderStyle.Dashed);
					this.PaintVisible(eventArgs.Graphics);
				}
			}
		}
	}
}
