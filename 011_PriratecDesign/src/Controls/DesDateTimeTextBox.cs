namespace Priratec.Design.Controls
{
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C#(DesDateTimeTextBox) class
	/// </summary>
	public class DesDateTimeTextBox : DesDateTimePicker
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DesDateTimeTextBox() : base("DateTimeTextBox")
		{
		}
	}
}
