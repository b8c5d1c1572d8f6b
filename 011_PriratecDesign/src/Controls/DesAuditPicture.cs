namespace Priratec.Design.Controls
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 审核图章（CAuditPicture）的设计对象
	/// </summary>
	public class DesAuditPicture : DesIndividualControl, IDesBindingControl
	{
		private string dataMember;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesAuditPicture() : base("AuditPicture")
		{
		}

		/// <summary>
		/// Gets/sets the DataMember to be data binding to
		/// </summary>
		[Browsable(true)]
		[Category("OnlineERP")]
		[DefaultValue("")]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				if(this.dataMember != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("DataMember", value, this.dataMember, typeof(string));
					OnPropertyChanging(e);
					this.dataMember = (string)e.CurrentValue;
					OnPropertyChanged(e);
				}
			}
		}

		/// <summary>
		/// Render this control's specific attribute to the designed page
		/// </summary>
		protected override string RenderAttributes()
		{
			string renderedString = base.RenderAttributes();
			if (!string.IsNullOrEmpty(this.dataMember))
			{
				renderedString += " DataMember=\"" + this.dataMember + "\"";
			}
			return renderedString;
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
