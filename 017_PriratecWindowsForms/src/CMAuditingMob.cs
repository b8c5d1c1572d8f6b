/*
 * A dialog in which the user enters a mobile code for a bill and saves it remotely. The caller
 * sets BilID, BilType and Usr before showing it. OK sends these with the trimmed text to
 * Auditing.rem and closes with DialogResult.OK, while Cancel closes without any call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Sets the mobile audit code (手机端网址条码) of a bill: the code is scanned or typed into the
    /// box, OK stores it through Auditing.rem (UPDATE_MOB_ID) and returns it in MobID.
    /// Opened by CMRecordShow when Auditing.rem ISCANMODIFYMOB allows it.
    /// </summary>
    public class CMAuditingMob : CMForm
    {
        private CLabel lblMobID;
        private CTextBox txtMobID;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private string _bilID;
        private string _usr;
        private string _bilType;

        public CMAuditingMob()
        {
            InitializeComponent();
        }

        public string BilID
        {
            get { return _bilID; }
            set { _bilID = value; }
        }

        public string MobID
        {
            // The getter trims, so the value that is saved and read back after OK has no
            // surrounding spaces.
            get { return txtMobID.Text.Trim(); }
            set { txtMobID.Text = value; }
        }

        public string Usr
        {
            get { return _usr; }
            set { _usr = value; }
        }

        public string BilType
        {
            get { return _bilType; }
            set { _bilType = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The UPDATE_MOB_ID key marks the request, and the mobile code is sent both in MOB_ID
            // and as the value argument.
            dic["UPDATE_MOB_ID"] = "";
            dic["BIL_ID"] = _bilID;
            dic["BIL_TYPE"] = _bilType;
            dic["USR"] = _usr;
            dic["MOB_ID"] = MobID;
            CStringDataManager.UpdateString("Auditing.rem", MobID, dic);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblMobID = new CLabel();
            this.txtMobID = new CTextBox();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.SuspendLayout();
            this.lblMobID.SetBounds(12, 15, 90, 20);
            this.lblMobID.Text = "手机端条码";
            this.txtMobID.SetBounds(106, 12, 210, 21);
            this.btnOK.SetBounds(150, 48, 80, 26);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.SetBounds(236, 48, 80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(330, 84);
            this.Controls.AddRange(new Control[] { lblMobID, txtMobID, btnOK, btnCancel });
            this.Text = "手机端网址条码";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ResumeLayout(false);
        }
    }
}
