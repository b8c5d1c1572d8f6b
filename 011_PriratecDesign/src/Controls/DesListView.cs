namespace Priratec.Design.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Priratec.Windows.Forms;

	/// <summary>
	/// C# class implementing DesListView
	/// </summary>
	public class DesListView : DesIndividualControl, IDesBindingControl
	{	
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesListView() : base("ListView")
		{
		}

		/// <summary>
		/// Internal definition
		/// </summary>
		private string dataMember;

		/// <summary>
		/// Internal definition
		/// </summary>
		private string displayFields = string.Empty;

		/// <summary>
		/// Internal definition
		/// </summary>
		private string hideFields = string.Empty;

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

		/// <summary>
		/// Gets/sets the name of DataMember as Display fields
		/// </summary>
		[Browsable(true)]
		[Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
		[Category("OnlineERP")]
		[DefaultValue("")]
		public string DisplayFields
		{
			get
			{
				return displayFields;
			}
			set
			{
				if(displayFields != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("DisplayFields", value, displayFields, typeof(string));
					OnPropertyChanging(e);
					this.displayFields = (e.CurrentValue != null)? e.CurrentValue.ToString().Replace("\r\n", "\n"):string.Empty;
					OnPropertyChanged(e);
				}
			}
		}

		/// <summary>
		/// Gets/sets the name of DataMember as Hide fields
		/// </summary>
		[DefaultValue("")]
		[Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))]
		[Category("OnlineERP")]
		[Browsable(true)]
		public string HideFields
		{
			get
			{
				return hideFields;
			}
			set
			{
				if(hideFields != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("HideFields", value, hideFields, typeof(string));
					OnPropertyChanging(e);
					this.hideFields = (e.CurrentValue != null)? e.CurrentValue.ToString().Replace("\r\n", "\n"):string.Empty;
					OnPropertyChanged(e);
				}
			}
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
					using(SolidBrush backBrush = new SolidBrush(this.Enabled ? Color.White : SystemColors.Control))
					{
						eventArgs.Graphics.FillRectangle(backBrush, clientRectangle); 
					}
					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle, Color.Black, ButtonBorderStyle.Solid);

					this.PaintVisible(eventArgs.Graphics);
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
			if (!string.IsNullOrEmpty(dataMember))
			{
				renderedString += " DataMember=\"" + this.dataMember + "\"";
			}
			renderedString += " DisplayFields=\"" + this.displayFields + "\"";
			renderedString += " HideFields=\"" + this.hideFields + "\"";
			return renderedString;
		}
	}
}
