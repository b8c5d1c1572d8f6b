/*
 * Models a numeric up-down box with a decimal Value and a DataMember. Each property change passes
 * through OnPropertyChanging and OnPropertyChanged, and the stored value is taken from the event
 * arguments. RenderAttributes writes both properties as attributes. Paint draws a white box, or a
 * grey one when disabled, with a black border and the control text inside.
 */
namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Priratec.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesNumericUpDown
	/// </summary>
	public class DesNumericUpDown : DesIndividualControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private string dataMember;

		/// <summary>
		/// Internal definition
		/// </summary>
		private decimal value = 0;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesNumericUpDown() : base("NumericUpDown")
		{
		}

		/// <summary>
		/// Gets/sets the Value to be assigned
		/// </summary>
		[DefaultValue("")]
		[Browsable(true)]
		[Category("OnlineERP")]
		public decimal Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Assigning an equal value raises no events and leaves the field as it is.
				if(this.value != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("Value", value, this.value, typeof(decimal));
					OnPropertyChanging(e);
					// The stored value is read back from e.CurrentValue after OnPropertyChanging,
					// so a handler that replaces CurrentValue decides what is kept. A non-decimal
					// value there makes the unboxing cast throw InvalidCastException.
					this.value = (decimal)e.CurrentValue;
					OnPropertyChanged(e);
				}
			}
		}

		/// <summary>
		/// Gets/sets the Datamember to be data binding to
		/// </summary>
		[Category("OnlineERP")]
		[Browsable(true)]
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
					// A null CurrentValue casts cleanly to a null string, so DataMember can end up
					// null.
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
			// The DataMember attribute is left out when the value is null or empty.
			if (!string.IsNullOrEmpty(this.dataMember))
			{
				renderedString += " DataMember=\"" + this.dataMember + "\"";
			}
			// Value is always written, using decimal's default ToString. That format follows the
			// current culture, so 1.5 can come out as "1,5" under a culture that uses a decimal
			// comma.
			renderedString += " Value=\"" + this.value + "\"";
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
					// When the box is drawn only because ShowDisable is set, it gets the system
					// Control colour instead of white.
					using(SolidBrush backBrush = new SolidBrush(this.Enabled ? Color.White : SystemColors.Control))
					{
						eventArgs.Graphics.FillRectangle(backBrush, clientRectangle); 
					}
					ControlPaint.DrawBorder(eventArgs.Graphics, clientRectangle, Color.Black, ButtonBorderStyle.Solid);

					using(SolidBrush foreBrush = new SolidBrush(Control.DefaultForeColor))
					{
						using(StringFormat sf = new StringFormat())
						{
							sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							sf.Alignment = StringAlignment.Near;
							sf.LineAlignment = StringAlignment.Center;

							// The text area is inset 2 pixels on every side, so a 100x20 control
							// gets a 96x16 text box at (X+2, Y+2).
							clientRectangle = new Rectangle(clientLocation.X + 2, clientLocation.Y + 2, this.Width - 4, this.Height - 4);
							eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, foreBrush, clientRectangle, sf);
						}
					}
					this.PaintVisible(eventArgs.Graphics);
				}
			}	
		}
	}
}
