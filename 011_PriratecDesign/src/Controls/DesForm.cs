namespace Priratec.Design.Controls
{
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Priratec.Design.Data;
	using Priratec.Windows.Forms;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// C# class implementing DesForm
	/// </summary>
	public class DesForm : DesContainerControl, IDesDataSourceControl
	{
		/// <summary>
		/// Internal definition
		/// </summary>
		private DesDataSet dataSource = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DesForm() : base("Form")
		{
			dataSource = new DesDataSet();
		}
	
		/// <summary>
		/// Get/Set the dataset that is corresponding to this form
		/// </summary>
		[Category("OnlineERP")]
		[Browsable(false)]
		public DesDataSet DataSource
		{
			get { return this.dataSource; }
			set { this.dataSource = value; }
		}

		/// <summary>
		/// Render all controls on this form.
		/// </summary>
		/// <param name="writer">A serial of characters writer</param>
		protected override void Render(TextWriter writer)
		{
			this.RenderBeginTag(writer);
			foreach(DesControl ctrl in this.Controls)
			{
				ctrl.RenderControl(writer);
			}
			if (this.dataSource.Tables.Count > 0)
			{
				this.dataSource.RenderControl(writer);
			}
			this.RenderEndTag(writer);
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public override DesObject Clone()
		{
			DesForm obj = base.Clone() as DesForm;
			obj.DataSource = (this.dataSource.Clone() as DesDataSet);
			return obj;
		}

	}
}
