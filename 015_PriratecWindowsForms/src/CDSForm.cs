using System.ComponentModel;
using System.Data;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CDSForm 的摘要说明。
	/// DataSet Management Form.
	/// </summary>
	public class CDSForm : CForm
	{
		#region Member variables

		private System.ComponentModel.IContainer components = null;

		// editing DataSet
		protected DataSet mEditDataSet = null;

		// DataSet Management Form
		public CDSForm()
		{
			InitializeComponent();
			mEditDataSet = new PriratecDataSet();
		}

		#endregion		
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This is a custom function
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "CDSForm";
			this.Text = "CDSForm";
			this.Font = AppTheme.Font;
			this.BackColor = AppTheme.BackColor;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


	}
}
