/*
 * A dialog that shows a record's status (checker, check date, user, print value, bill number, lock
 * holder and mobile ID) and lets the user lock or unlock the record. The caller sets the public
 * properties before showing it. On Load the form clears its labels, looks up any missing user
 * names by ID through CStringDataManager with "SFindData.rem", then fills the labels as
 * "[ID]/[Name]". The lock button flips Lock_manID, writes the change through "BizData.rem" and
 * records a LOCK_MAN history entry through DataTrace. The other two buttons open the
 * CMAuditingInfo and CMAuditingMob dialogs for the same Bil_id.
 */
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Load reads every property once, so values set after the form is shown are not displayed
	/// until it is loaded again.
	/// </summary>
	public class CMRecordShow : CForm
	{
		private CPanel cPanel2;
		private CLabel cLabel6;
		private CLabel cLabel5;
		private CLabel cLabel4;
		private CLabel cLabel3;
		private CLabel cLabel2;
		private CLabel cLabel1;
		private CButtonXP btnXpCancel;
		private CLabel lblChk_man;
		private CLabel lblChk_dd;
		private CLabel lblUse;
		private CLabel lblPrn;
		private CLabel lblBil_no;
		/// <summary>
		/// Starts as an empty string, so the IsNullOrEmpty checks treat a record with no lock
		/// holder set as unlocked.
		/// </summary>
		private string _lock_manID = "";
		private CLabel lblLock_man;
		private CButtonXP btnAudInfo;
		private CButtonXP btnLock;
		private CPanel cPanel1;
		private CButtonXP btnAudMob;
		/// <summary>
		/// Left unset, this holds DateTime.MinValue, which Load treats as "not checked".
		/// </summary>
		private System.DateTime _chk_dd;
		private string _lock_manName;
		private string _chk_manID;
		private string _chk_manName;
		private CLabel cLabel8;
		private CLabel lblMobID;
		private TableLayoutPanel tableLayoutPanel1;
		private CLabel lblSYSDATE;
		private CLabel lblSysDD;
		private string _userNo;
		private string _userName;
		private string _prn;
		private string _bil_no;
		private string m_BilType;
		private string m_MobID;
		/// <summary>
		/// Defaults to true, so the bill-number row is shown unless the caller hides it.
		/// </summary>
		private bool _bilNoVisiable = true;
		private string m_Bil_id = "";
		private string m_BilNo = "";
		private string _tabName = "";
		private string _BilIdName = "";
		private string _BilName = "";
		/// <summary>
		/// Only the exact string "Y" enables the lock button; empty, "y" or any other value
		/// disables it.
		/// </summary>
		private string _CanLock = "";
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shown as yyyy-MM-dd in lblSYSDATE, and only when Chk_dd has been set.
		/// </summary>
		public System.DateTime SYSDD;

		public CMRecordShow()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMRecordShow));
			this.btnXpCancel = new CButtonXP();
			this.cPanel2 = new CPanel();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.cLabel8 = new CLabel();
			this.btnLock = new CButtonXP();
			this.btnAudMob = new CButtonXP();
			this.lblLock_man = new CLabel();
			this.lblMobID = new CLabel();
			this.cLabel6 = new CLabel();
			this.cLabel1 = new CLabel();
			this.lblBil_no = new CLabel();
			this.btnAudInfo = new CButtonXP();
			this.cLabel5 = new CLabel();
			this.lblPrn = new CLabel();
			this.lblChk_man = new CLabel();
			this.lblUse = new CLabel();
			this.cLabel4 = new CLabel();
			this.cLabel2 = new CLabel();
			this.lblChk_dd = new CLabel();
			this.cLabel3 = new CLabel();
			this.lblSYSDATE = new CLabel();
			this.lblSysDD = new CLabel();
			this.cPanel1 = new CPanel();
			this.cPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.cPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnXpCancel
			// 
			this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
			this.btnXpCancel.BtnStyle = XPStyle.Default;
			this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
			this.btnXpCancel.Name = "btnXpCancel";
			this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
			// 
			// cPanel2
			// 
			this.cPanel2.BackColor = Color.FromArgb(241, 241, 241);
			this.cPanel2.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.cPanel2, "cPanel2");
			this.cPanel2.Name = "cPanel2";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cLabel8, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnLock, 3, 7);
			this.tableLayoutPanel1.Controls.Add(this.btnAudMob, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblLock_man, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.lblMobID, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblBil_no, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.btnAudInfo, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblPrn, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblChk_man, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblUse, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblChk_dd, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblSYSDATE, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblSysDD, 0, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cLabel8
			// 
			this.cLabel8.BorderColor = System.Drawing.Color.Empty;
			this.cLabel8.DataMember = null;
			resources.ApplyResources(this.cLabel8, "cLabel8");
			this.cLabel8.Name = "cLabel8";
			this.cLabel8.UseCompatibleTextRendering = true;
			// 
			// btnLock
			// 
			this.btnLock.AdjustImageLocation = new System.Drawing.Point(0, 0);
			resources.ApplyResources(this.btnLock, "btnLock");
			this.btnLock.Name = "btnLock";
			this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
			// 
			// btnAudMob
			// 
			this.btnAudMob.AdjustImageLocation = new System.Drawing.Point(0, 0);
			resources.ApplyResources(this.btnAudMob, "btnAudMob");
			this.btnAudMob.Name = "btnAudMob";
			this.btnAudMob.Click += new System.EventHandler(this.btnAudMob_Click);
			// 
			// lblLock_man
			// 
			this.lblLock_man.BorderColor = System.Drawing.Color.Empty;
			this.lblLock_man.DataMember = null;
			resources.ApplyResources(this.lblLock_man, "lblLock_man");
			this.lblLock_man.Name = "lblLock_man";
			this.lblLock_man.UseCompatibleTextRendering = true;
			// 
			// lblMobID
			// 
			this.lblMobID.BorderColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.lblMobID, "lblMobID");
			this.lblMobID.Name = "lblMobID";
			this.lblMobID.UseCompatibleTextRendering = true;
			// 
			// cLabel6
			// 
			this.cLabel6.BorderColor = System.Drawing.Color.Empty;
			this.cLabel6.DataMember = null;
			resources.ApplyResources(this.cLabel6, "cLabel6");
			this.cLabel6.Name = "cLabel6";
			this.cLabel6.UseCompatibleTextRendering = true;
			// 
			// cLabel1
			// 
			this.cLabel1.BorderColor = System.Drawing.Color.Empty;
			this.cLabel1.DataMember = null;
			resources.ApplyResources(this.cLabel1, "cLabel1");
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.UseCompatibleTextRendering = true;
			// 
			// lblBil_no
			// 
			this.lblBil_no.BorderColor = System.Drawing.Color.Empty;
			this.lblBil_no.DataMember = null;
			resources.ApplyResources(this.lblBil_no, "lblBil_no");
			this.lblBil_no.Name = "lblBil_no";
			this.lblBil_no.UseCompatibleTextRendering = true;
			// 
			// btnAudInfo
			// 
			this.btnAudInfo.AdjustImageLocation = new System.Drawing.Point(0, 0);
			resources.ApplyResources(this.btnAudInfo, "btnAudInfo");
			this.btnAudInfo.Name = "btnAudInfo";
			this.btnAudInfo.Click += new System.EventHandler(this.btnAudInfo_Click);
			// 
			// cLabel5
			// 
			this.cLabel5.BorderColor = System.Drawing.Color.Empty;
			this.cLabel5.DataMember = null;
			resources.ApplyResources(this.cLabel5, "cLabel5");
			this.cLabel5.Name = "cLabel5";
			this.cLabel5.UseCompatibleTextRendering = true;
			// 
			// lblPrn
			// 
			this.lblPrn.BorderColor = System.Drawing.Color.Empty;
			this.lblPrn.DataMember = null;
			resources.ApplyResources(this.lblPrn, "lblPrn");
			this.lblPrn.Name = "lblPrn";
			this.lblPrn.UseCompatibleTextRendering = true;
			// 
			// lblChk_man
			// 
			this.lblChk_man.BorderColor = System.Drawing.Color.Empty;
			this.lblChk_man.DataMember = null;
			resources.ApplyResources(this.lblChk_man, "lblChk_man");
			this.lblChk_man.Name = "lblChk_man";
			this.lblChk_man.UseCompatibleTextRendering = true;
			// 
			// lblUse
			// 
			this.lblUse.BorderColor = System.Drawing.Color.Empty;
			this.lblUse.DataMember = null;
			resources.ApplyResources(this.lblUse, "lblUse");
			this.lblUse.Name = "lblUse";
			this.lblUse.UseCompatibleTextRendering = true;
			// 
			// cLabel4
			// 
			this.cLabel4.BorderColor = System.Drawing.Color.Empty;
			this.cLabel4.DataMember = null;
			resources.ApplyResources(this.cLabel4, "cLabel4");
			this.cLabel4.Name = "cLabel4";
			this.cLabel4.UseCompatibleTextRendering = true;
			// 
			// cLabel2
			// 
			this.cLabel2.BorderColor = System.Drawing.Color.Empty;
			this.cLabel2.DataMember = null;
			resources.ApplyResources(this.cLabel2, "cLabel2");
			this.cLabel2.Name = "cLabel2";
			this.cLabel2.UseCompatibleTextRendering = true;
			// 
			// lblChk_dd
			// 
			this.lblChk_dd.BorderColor = System.Drawing.Color.Empty;
			this.lblChk_dd.DataMember = null;
			resources.ApplyResources(this.lblChk_dd, "lblChk_dd");
			this.lblChk_dd.Name = "lblChk_dd";
			this.lblChk_dd.UseCompatibleTextRendering = true;
			// 
			// cLabel3
			// 
			this.cLabel3.BorderColor = System.Drawing.Color.Empty;
			this.cLabel3.DataMember = null;
			resources.ApplyResources(this.cLabel3, "cLabel3");
			this.cLabel3.Name = "cLabel3";
			this.cLabel3.UseCompatibleTextRendering = true;
			// 
			// lblSYSDATE
			// 
			this.lblSYSDATE.BorderColor = System.Drawing.Color.Empty;
			this.lblSYSDATE.DataMember = null;
			resources.ApplyResources(this.lblSYSDATE, "lblSYSDATE");
			this.lblSYSDATE.Name = "lblSYSDATE";
			this.lblSYSDATE.UseCompatibleTextRendering = true;
			// 
			// lblSysDD
			// 
			this.lblSysDD.BorderColor = System.Drawing.Color.Empty;
			this.lblSysDD.DataMember = null;
			resources.ApplyResources(this.lblSysDD, "lblSysDD");
			this.lblSysDD.Name = "lblSysDD";
			this.lblSysDD.UseCompatibleTextRendering = true;
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = Color.FromArgb(241, 241, 241);
			this.cPanel1.Controls.Add(this.btnXpCancel);
			resources.ApplyResources(this.cPanel1, "cPanel1");
			this.cPanel1.Name = "cPanel1";
			// 
			// CMRecordShow
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnXpCancel;
			this.Controls.Add(this.cPanel2);
			this.Controls.Add(this.cPanel1);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CMRecordShow";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.CloseForm += new System.EventHandler(this.btnXpCancel_Click);
			this.Load += new System.EventHandler(this.Chk_man_Load);
			this.cPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.cPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		#region 属性
		public string Users
		{
			get { return _userNo; }
			set { _userNo = value; }
		}
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}
		public System.DateTime Chk_dd
		{
			get { return _chk_dd; }
			set { _chk_dd = value; }
		}
		public string Chk_manID
		{
			get { return _chk_manID; }
			set { _chk_manID = value; }
		}
		public string Chk_manName
		{
			get { return _chk_manName; }
			set { _chk_manName = value; }
		}
		public string Lock_manID
		{
			get { return _lock_manID; }
			set { _lock_manID = value; }
		}
		public string Lock_manName
		{
			get { return _lock_manName; }
			set { _lock_manName = value; }
		}
		public string Prn
		{
			get { return _prn; }
			set { _prn = value; }
		}
		public string Bil_no
		{
			get { return _bil_no; }
			set { _bil_no = value; }
		}
		public bool BilNoVisiable
		{
			get { return _bilNoVisiable; }
			set { _bilNoVisiable = value; }
		}
		public string Bil_id
		{
			get { return m_Bil_id; }
			set { m_Bil_id = value; }
		}
		public string BilNo
		{
			get { return m_BilNo; }
			set { m_BilNo = value; }
		}
		public string TabName
		{
			get { return _tabName; }
			set { _tabName = value; }
		}
		public string BilIdName
		{
			get { return _BilIdName; }
			set { _BilIdName = value; }
		}
		public string BilName
		{
			get { return _BilName; }
			set { _BilName = value; }
		}
		public string CanLock
		{
			get { return _CanLock; }
			set { _CanLock = value; }
		}
		public string BilType
		{
			get { return m_BilType; }
			set { m_BilType = value; }
		}
		public string MobID
		{
			get { return m_MobID; }
			set { m_MobID = value; }
		}

		#endregion
		/// <summary>
		/// Sets OK even though the button's own DialogResult is Cancel. Because this handler is
		/// also wired to CloseForm, closing by either route returns OK to the caller.
		/// </summary>
		private void btnXpCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The order matters: visibility is decided first, labels are cleared, missing names are
		/// looked up, and only then are labels filled, so the "[ID]/[Name]" text already includes
		/// the looked-up names.
		/// </summary>
		private void Chk_man_Load(object sender, System.EventArgs e)
		{
			// Convert.ToDateTime("0001-1-1") equals DateTime.MinValue, the default of an unset
			// Chk_dd, so an unset check date hides both system-date labels.
			if (Chk_dd != System.Convert.ToDateTime("0001-1-1"))
			{
				this.lblSysDD.Visible = true;
				this.lblSYSDATE.Visible = true;
				this.lblSYSDATE.Text = SYSDD.ToString("yyyy-MM-dd");
			}
			else
			{
				this.lblSysDD.Visible = false;
				this.lblSYSDATE.Visible = false;
				this.lblSYSDATE.Text = "";
			}

			// The caption follows the current state: with no lock holder it offers to lock,
			// otherwise it shows the relock text.
			if (string.IsNullOrEmpty(Lock_manID))
			{
				btnLock.Text = ResourceHelper.ResourceManager["COMMON.HINT.LOCKBIL"];
			}
			else
			{
				btnLock.Text = ResourceHelper.ResourceManager["COMMON.HINT.RELOCKBIL"];
			}
			if (CanLock == "Y")
			{
				btnLock.Enabled = true;
			}
			else
			{
				btnLock.Enabled = false;
			}
			lblChk_man.Text = "";
			lblChk_dd.Text = "";
			lblUse.Text = "";
			lblPrn.Text = "";
			lblBil_no.Text = "";
			lblLock_man.Text = "";
			lblMobID.Text = "";

			if (!_bilNoVisiable)
			{
				this.cLabel5.Visible = false;
				this.lblBil_no.Visible = false;
			}
			else
			{
				this.cLabel5.Visible = true;
				this.lblBil_no.Visible = true;
			}
			// A name is fetched only when its ID is present and the name is missing, so a caller
			// that supplies the name avoids the server call. All three lookups send the same PSWD
			// "T" and USR pair.
			if (!String.IsNullOrEmpty(Chk_manID) && String.IsNullOrEmpty(Chk_manName))
			{
				Dictionary<string, object> dic1 = new Dictionary<string, object>();
				dic1.Add("PSWD", "T");
				dic1.Add("USR", Chk_manID);

				string stringvalue1 = CStringDataManager.GetString("SFindData.rem", dic1);
				Chk_manName = stringvalue1;
			}
			if (!String.IsNullOrEmpty(Users) && String.IsNullOrEmpty(UserName))
			{
				Dictionary<string, object> dic = new Dictionary<string, object>();
				dic.Add("PSWD", "T");
				dic.Add("USR", Users);

				string stringvalue = CStringDataManager.GetString("SFindData.rem", dic);
				UserName = stringvalue;
			}

			if (!String.IsNullOrEmpty(Lock_manID) && String.IsNullOrEmpty(Lock_manName))
			{
				Dictionary<string, object> dic2 = new Dictionary<string, object>();
				dic2.Add("PSWD", "T");
				dic2.Add("USR", Lock_manID);

				string stringvalue = CStringDataManager.GetString("SFindData.rem", dic2);
				Lock_manName = stringvalue;
			}

			if (!String.IsNullOrEmpty(Chk_manID))
			{
				lblChk_man.Text = "[" + Chk_manID + "]/[" + Chk_manName + "]";
			}
			else
			{
				lblChk_man.Text = "";
			}
			// A set date is shown to the second with a 24-hour clock, for example in the form
			// yyyy-MM-dd 14:05:09.
			if (Chk_dd == System.Convert.ToDateTime("0001-1-1"))
			{
				lblChk_dd.Text = "";
			}
			else
			{
				lblChk_dd.Text = Chk_dd.ToString("yyyy-MM-dd HH:mm:ss");
			}
			// There is no else branch; lblUse keeps the empty text it was given above.
			if (!String.IsNullOrEmpty(Users))
			{
				lblUse.Text = "[" + Users + "]/[" + UserName + "]";
			}
			if (!String.IsNullOrEmpty(Lock_manID))
			{
				lblLock_man.Text = "[" + Lock_manID + "]/[" + Lock_manName + "]";
			}
			else
			{
				lblLock_man.Text = "";
			}
			lblPrn.Text = Prn;
			lblBil_no.Text = Bil_no;
			lblMobID.Text = MobID;

			// Queried from the server on each load; IsCanModifyMob returns false without a call
			// when Bil_id is empty.
			btnAudMob.Visible = IsCanModifyMob();

		}

		#region 审核信息
		/// <summary>
		/// 审核信息
		/// </summary>
		private void btnAudInfo_Click(object sender, System.EventArgs e)
		{
			// Passes BilNo (m_BilNo), which is separate from Bil_no, the value shown in lblBil_no.
			using (CMAuditingInfo mm = new CMAuditingInfo())
			{
				mm.BilID = m_Bil_id;
				mm.BilNo = m_BilNo;
				mm.ShowDialog();
			}
		}
		#endregion

        private void btnLock_Click(object sender, EventArgs e)
        {
            if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.BUTTON.OK"] + this.btnLock.Text + "？", ResourceHelper.ResourceManager["COMMON.HINT.LOCKALERT"], MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Kept before the toggle so that an unlock can still record who held the lock.
                string oldLockManID = this.Lock_manID;
                // Any existing holder is cleared, not just the current login user; an empty holder
                // becomes the current login user.
                if (string.IsNullOrEmpty(Lock_manID))
                {
                    this.Lock_manID = LoginUserHelper.USERID;
                }
                else
                {
                    this.Lock_manID = "";
                }
                Dictionary<string, object> parms = new Dictionary<string, object>();
                parms.Add("Tab_Name", this.TabName);
                parms.Add("Bil_No", this.BilNo);
                parms.Add("Lock_Man", this.Lock_manID);
                parms.Add("Bil_Name", this.BilName);
                parms.Add("BilId_Name", this.BilIdName);
                parms.Add("Bil_ID", this.Bil_id);
                // The match is exact and case-sensitive. Only the value sent to the update is
                // blanked; the history call below still receives the original Bil_id.
                List<string> noBilidBilIdList = new List<string>() { "JK", "FK" }; //单据类型中不能存JK和FK
                if (noBilidBilIdList.Contains(this.Bil_id))
                {
                    parms["Bil_ID"] = "";
                }
                // Lock_manID has already been changed in memory before this update is sent.
                CStringDataManager.UpdateString("BizData.rem", null, parms);

                // After locking, the name is always looked up again, whatever Lock_manName held
                // before, because the holder has just changed.
                if (!string.IsNullOrEmpty(Lock_manID))
                {
                    Dictionary<string, object> dic2 = new Dictionary<string, object>();
                    dic2.Add("PSWD", "T");
                    dic2.Add("USR", Lock_manID);

                    string stringvalue = CStringDataManager.GetString("SFindData.rem", dic2);
                    Lock_manName = stringvalue;

                    this.lblLock_man.Text = "[" + Lock_manID + "]/[" + Lock_manName + "]";
                    this.btnLock.Text = ResourceHelper.ResourceManager["COMMON.HINT.RELOCKBIL"];

                }
                else
                {
                    this.lblLock_man.Text = "";
                    this.btnLock.Text = ResourceHelper.ResourceManager["COMMON.HINT.LOCKBIL"];
                }

                DataTrace dt = new DataTrace();
                ChangeInfo ci = new ChangeInfo();
                ci.FieldName = "LOCK_MAN";
                // A lock records old "" and new set to the login user. Unlocking a record held by
                // "A" records old "A" and new "".
                if (!string.IsNullOrEmpty(Lock_manID))
                {
                    ci.OldValue = "";
                    ci.NewValue = Lock_manID;
                }
                else
                {
                    ci.OldValue = oldLockManID;
                    ci.NewValue = "";
                }
                List<ChangeInfo> ciList = new List<ChangeInfo>();
                ciList.Add(ci);
                // This call uses Bil_no, while the update above sent BilNo.
                dt.SetDataHistory(LoginUserHelper.USERID, this.Bil_id, this.Bil_no, this.TabName, ciList);


            }

        }

        #region 手机端网址条码
        /// <summary>
        /// 扫描设置手机端网址条码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAudMob_Click(object sender, EventArgs e)
        {
            using (CMAuditingMob mm = new CMAuditingMob())
            {
                mm.BilID = m_Bil_id;
                mm.MobID = MobID;
                // Falls back to the login user when no Users value was supplied.
                mm.Usr = string.IsNullOrEmpty(Users) ? LoginUserHelper.USERID : Users;
                mm.BilType = BilType;

                // Only an OK result adopts the dialog's MobID; any other result leaves the
                // property and the label unchanged.
                if (mm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.MobID = mm.MobID;
                    this.lblMobID.Text = MobID;
                }
            }
        }

        /// <summary>
        /// Sends BIL_ID, the login USR and an empty ISCANMODIFYMOB key to "Auditing.rem", and
        /// returns the server's boolean answer.
        /// </summary>
        private bool IsCanModifyMob()
        {
            if (!string.IsNullOrEmpty(this.Bil_id))
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic["BIL_ID"] = Bil_id;
                dic["USR"] = LoginUserHelper.USERID;
                dic["ISCANMODIFYMOB"] = "";
                return CBooleanDataManager.GetBoolean("Auditing.rem", dic);
            }
            return false;
        }

        #endregion

    }

}
