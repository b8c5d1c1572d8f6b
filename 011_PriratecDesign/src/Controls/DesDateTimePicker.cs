namespace Priratec.Design.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using Priratec.Windows.Forms;

	/// <summary>
	/// C# class implementing DesDateTimePicker
	/// </summary>
	public class DesDateTimePicker : DesIndividualControl, IDesBindingControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private DateTime value;

		/// <summary>
		/// Internal definition
		/// </summary>
		private string dataMember;

		/// <summary>
		/// Internal definition
		/// </summary>
		private CustomFormats _customFormat;

		/// <summary>
		/// Internal definition
		/// </summary>
		private bool _hasDefault = false;

		/// <summary>
		/// Internal definition
		/// </summary>
		private bool isrequired = false;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesDateTimePicker() : base("DateTimePicker")
		{
			this.value = DateTime.Today;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tagKey">Tag key string</param>
		protected DesDateTimePicker(string tagKey) : base(tagKey)
		{
			this.value = DateTime.Today;
		}

		/// <summary>
		/// Gets/sets the DataMember to be data binding
		/// </summary>
		[Browsable(true)]
		[Editor("Priratec.Design.UI.DesDataMemberEditor", typeof(UITypeEditor))]
		[Category("OnlineERP")]
		[DefaultValue("")]
		public string DataMember
		{
			get
			{
				return dataMember;
			}
			set
			{
				if (dataMember != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("DataMember", value, dataMember, typeof(string));
					OnPropertyChanging(e);
					dataMember = (string)e.CurrentValue;
					OnPropertyChanged(e);
				}
			}
		}

		/// <summary>
		/// Gets/sets the Value to be assigned
		/// </summary>
		[Category("OnlineERP")]
		[Browsable(false)]
		public DateTime Value
		{
			get
			{
				return this.value;
			}
			set
			{
				if(this.value != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("Value", value, this.value, typeof(DateTime));
					OnPropertyChanging(e);
					this.value = (DateTime)e.CurrentValue;
					OnPropertyChanged(e);
				}
			}
		}

		/// <summary>
		/// Gets/sets how to custom the Value format
		/// </summary>
		[Category("OnlineERP")]
		[Browsable(true)]
		public DesDateTimePicker.CustomFormats CustomFormat
		{
			get
			{
				return _customFormat;
			}
			set
			{
				DesPropertyEventArgs e = new DesPropertyEventArgs("CustomFormat", value, _customFormat, typeof(DesDateTimePicker.CustomFormats));
				OnPropertyChanging(e);
				_customFormat = (DesDateTimePicker.CustomFormats)e.CurrentValue;
				OnPropertyChanged(e);
			}
		}

		/// <summary>
		/// Gets/sets whether this control has a default value
		/// </summary>
		[Browsable(true)]
		[Category("OnlineERP")]
		public bool HasDefault
		{
			get
			{
				return _hasDefault;
			}
			set
			{
				DesPropertyEventArgs e = new DesPropertyEventArgs("HasDefault", value, _hasDefault, typeof(Boolean));
				OnPropertyChanging(e);
				_hasDefault = (Boolean)e.CurrentValue;
				OnPropertyChanged(e);
			}
		}

		/// <summary>
		/// Gets/sets whether this control is required
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("OnlineERP")]
		public bool IsRequired
		{
			get
			{
				return isrequired;
			}
			set
			{
				if (isrequired != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("IsRequired", value, isrequired, typeof(Boolean));
					OnPropertyChanging(e);
					isrequired = (Boolean)e.CurrentValue;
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
			renderedString += " Value=\"" + this.value.ToString("yyyy-MM-dd") + "\"";	
			if (!string.IsNullOrEmpty(dataMember))
			{
				renderedString += " DataMember=\"" + dataMember + "\"";
			}
			if (this._customFormat == DesDateTimePicker.CustomFormats.DateTimeFormat)
			{
				renderedString += " CustomFormat=\"yyyy-MM-dd HH:mm:ss\"";
			}
			else
			{
				renderedString += " CustomFormat=\"yyyy-MM-dd\"";
			}
			if (_hasDefault)
			{
				renderedString += " HasDefault=\"True\"";
			}
			if (isrequired)
			{
				renderedString += " IsRequired=\"True\"";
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
					const int buttonWidth = 18;
					Rectangle clientRectangle1 = new Rectangle(clientLocation.X + this.Width - buttonWidth, clientLocation.Y, buttonWidth, this.Height);
					Rectangle clientRectangle2 = new Rectangle(clientLocation.X, clientLocation.Y, this.Width, this.Height);

					using(SolidBrush backBrush = new SolidBrush(this.Enabled ? Color.White : SystemColors.Control))
					{
						eventArgs.Graphics.FillRectangle(backBrush, clientRectangle2);
					}
					ControlPaint.DrawComboButton(eventArgs.Graphics, clientRectangle1, ButtonState.Flat);

					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle2, Color.Black, ButtonBorderStyle.Solid);

					using(SolidBrush foreBrush = new SolidBrush(Control.DefaultForeColor))
					{
						using(StringFormat sf = new StringFormat())
						{
							sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							sf.Alignment = StringAlignment.Near;
							sf.LineAlignment = StringAlignment.Center;

							clientRectangle2 = new Rectangle(clientLocation.X + 2, clientLocation.Y + 2, this.Width - buttonWidth - 4, this.Height - 4);
							eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, foreBrush, clientRectangle2, sf);
						}
					}
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}

		/// <summary>
		/// The Value format to custom(Enum)
		/// <list type="table">
		/// <item>
		/// <term>DateFormat</term><description>yyyy-MM-dd</description>
		/// </item>
		/// <item>
		/// <term>DateTimeFormat</term><description>yyyy-MM-dd HH:mm:ss</description>
		/// </item>
		/// </list>
		/// </summary>
		public enum CustomFormats
		{
			/// <summary>
			/// yyyy-MM-dd
			/// </summary>
			DateFormat = 1,
			/// <summary>
			/// yyyy-MM-dd HH:mm:ss
			/// </summary>
			DateTimeFormat = 2
		}
	}
}
