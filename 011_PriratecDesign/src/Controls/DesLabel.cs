namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Priratec.Windows.Forms;

	/// <summary>
	/// C# class implementing DesLabel
	/// </summary>
	public class DesLabel : DesIndividualControl, IDesBindingControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private string dataMember;
	
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesLabel() : base("Label")
		{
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
			base.Paint(eventArgs);
			if(this.Enabled || eventArgs.ShowDisable)
			{
				if(this.Visible || eventArgs.ShowInvisible)
				{
					Point clientLocation = GetScreen();

					using(SolidBrush foreBrush = new SolidBrush(Control.DefaultForeColor))
					{
						using(StringFormat sf = new StringFormat())
						{
							sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							sf.Alignment = StringAlignment.Near;
							sf.LineAlignment = StringAlignment.Center;
					
							Rectangle clientRectangle = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, this.Height);
							eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, foreBrush, clientRectangle, sf);
						}
					}
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}

		/// <summary>
		/// Gets/sets the DataMember to be data binding to
		/// </summary>
		[DefaultValue("")]
		[Browsable(true)]
		[Category("OnlineERP")]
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
	}
}
