namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Priratec.Windows.Forms;

	/// <summary>
	/// C# class implementing DesImage
	/// </summary>
	public class DesImage : DesIndividualControl, IDesBindingControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private string dataMember;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesImage() : base("Image")
		{
		}

		/// <summary>
		/// Constructor for derived design objects
		/// </summary>
		/// <param name="tagKey">XML tag key</param>
		protected DesImage(string tagKey) : base(tagKey)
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
		/// <returns>Specific attribute</returns>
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
					using(SolidBrush backendBrush = new SolidBrush(this.Enabled ? Color.White : SystemColors.Control))
					{
						eventArgs.Graphics.FillRectangle(backendBrush, clientRectangle); 
					}
					ControlPaint.DrawBorder3D(eventArgs.Graphics, clientRectangle, Border3DStyle.Sunken);

					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}
	}
}
