/*
 * Fills the form from the shared settings on load, and on OK sends the new values to a remote
 * service before copying them into the local settings.
 */
using System;
using System.Collections.Generic;
using static Priratec.Global.CompHelper;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
	public partial class CMUpStdCalc1 : CMForm
	{
		public CMUpStdCalc1()
		{
			InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Dictionary<string, object> Parameters = new Dictionary<string, object>();
			Parameters["UPDATE_AUTO_SET"] = "T";
			Parameters["CST_CALC_ENABLED"] = chkEnable.Checked ? "T" : "F";
			// Values are joined without padding, so 8, 5 and 0 give "8:5:0", which the load
			// handler splits back on ':'.
			Parameters["CST_CALC_TIME"] = txtHour.Value + ":" + txtMinute.Value + ":" + txtSecond.Value;
			CStringDataManager.GetString("UpStdCalc.rem", Parameters);
			// The local copy is updated only after the remote call returns without throwing.
			Information.DRP_Prop["CST_CALC_ENABLED"] = Parameters["CST_CALC_ENABLED"];
			Information.DRP_Prop["CST_CALC_TIME"] = Parameters["CST_CALC_TIME"];
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void CMUpStdCalc1_Load(object sender, EventArgs e)
		{
			chkEnable.Checked = Information.DRP_Prop["CST_CALC_ENABLED"].ToString() == "T";
			string[] setting = Information.DRP_Prop["CST_CALC_TIME"].ToString().Split(':');

			// Any other shape leaves the spinners at their defaults.
			if (setting.Length == 3)
			{
				txtHour.Value = Convert.ToDecimal(setting[0]);
				txtMinute.Value = Convert.ToDecimal(setting[1]);
				txtSecond.Value = Convert.ToDecimal(setting[2]);
			}
		}
	}
}
