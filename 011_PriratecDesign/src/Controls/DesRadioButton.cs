/*
 * Models a radio button whose checked state is kept in the field enable and changed through the
 * property-changing events. RenderAttributes always writes Checked. Paint fills the background,
 * draws a circle at the left edge centred vertically, adds an inner dot when checked, and draws
 * the text to the right of it. All colours switch on Enabled.
 */
namespace Priratec.Design.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Priratec.Windows.Forms;
	using System.Xml.Serialization;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesRadioButton
	/// </summary>
	public class DesRadioButton : DesIndividualControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private bool enable = false;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesRadioButton() : base("RadioButton")
		{
		}

		/// <summary>
		/// Gets/sets whether the control is checked
		/// </summary>
		[Browsable(true)]
		[Category("OnlineERP")]
		[DefaultValue(false)]
		public bool Checked
		{
			get
			{
				return enable;
			}
			set
			{
				// Setting the current state again raises no events.
				if (enable != value)
				{
					DesPropertyEventArgs e = new DesPropertyEventArgs("Checked", value, enable, typeof(bool));
					OnPropertyChanging(e);
					// The stored state comes from e.CurrentValue, so a changing handler can
					// override it, and a non-bool value there makes the cast throw.
					enable = (bool)e.CurrentValue;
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
			// bool.ToString yields "True" or "False", so the attribute is present even when the
			// button is unchecked.
			renderedString += " Checked=\"" + enable.ToString() + "\"";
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
					using(SolidBrush backBrush = new SolidBrush(this.BackColor))
					{
						eventArgs.Graphics.FillRectangle(backBrush, clientRectangle); 
					}

					// begin and end centre a square with sides of MenuCheckSize.Width inside the
					// height, using integer division. For a height of 24 and a size of 13, begin
					// is 5 and end is 18, so the circle spans y+5 to y+18.
					int begin = (clientRectangle.Height - SystemInformation.MenuCheckSize.Width) / 2;
                    int end = (clientRectangle.Height + SystemInformation.MenuCheckSize.Width) / 2;
                    Color outlineColor = this.Enabled ? SystemColors.ControlDarkDark : SystemColors.ControlDark;
                    Color interiorColor = this.Enabled ? Color.White : SystemColors.ControlLight;
                    Color shadowColor = this.Enabled ? Color.FromArgb(200, 200, 200) : SystemColors.Control;
                    Color checkColor = this.Enabled ? Color.FromArgb(33, 161, 33) : SystemColors.ControlDark;

                    // The circle's square sits flush with the control's left edge.
                    Rectangle rect = Rectangle.FromLTRB(clientLocation.X, clientLocation.Y + begin, clientLocation.X + SystemInformation.MenuCheckSize.Width, clientLocation.Y + end);

					using(LinearGradientBrush backendLinearGradientBrush = new LinearGradientBrush(rect, interiorColor, shadowColor, LinearGradientMode.Vertical))
					{
						eventArgs.Graphics.FillEllipse(backendLinearGradientBrush, rect); 
					}

                    // And I also draw the gray ring around the radio button, making it look like the standard radio button.
                    using(Pen pen = new Pen(outlineColor, 1f))
					{
						eventArgs.Graphics.DrawEllipse(pen, rect); 
					}
                    
                    // Inflate(-3,-3) shrinks the square by 3 pixels on each side, so a 13-pixel
                    // circle leaves a 7-pixel dot. rect keeps this smaller size for the text
                    // position below.
                    rect.Inflate(-3, -3);
                    if (this.Checked == true)
                    {
						using(SolidBrush checkBrush = new SolidBrush(checkColor))
						{
							eventArgs.Graphics.FillEllipse(checkBrush, rect);
						}
                    }
					using(SolidBrush foreBrush = new SolidBrush(Control.DefaultForeColor))
					{
						using(StringFormat sf = new StringFormat())
						{
							sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
							sf.Alignment = StringAlignment.Near;
							sf.LineAlignment = StringAlignment.Center;

							// The text starts 4 pixels right of the shrunken dot rectangle. With
							// X=0 and a size of 13, that gives 3+7+4 = 14, and the width is
							// reduced by the dot width plus 6.
							clientRectangle = new Rectangle(rect.X + rect.Width + 4, clientRectangle.Y + 2, this.Width - rect.Width - 6, this.Height - 4);
							eventArgs.Graphics.DrawString(this.Text, eventArgs.Font, foreBrush, clientRectangle, sf);
						}
					}
				}
			}	
		}
	}
}
