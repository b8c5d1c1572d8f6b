/*
 * Shows a dialog that approves, denies or rolls back the audit of one bill, chosen by AuditType 0,
 * 1 or 2. On OK, a boolean query to "Auditing.rem" decides whether the keyInfo ActiveX control
 * must verify the user first. The control receives an encoded company-and-user string before it
 * verifies. Once verification passes or is not needed, the same map gains action keys and the
 * remark and is sent as an update to "Auditing.rem". The reply picks the message and whether the
 * form closes with OK. Callers set BilNo, AuditType and IsDTLC before showing the form, because
 * the Load handler reads them.
 */
namespace Priratec.Windows.Forms
{
    using AxOnlineVerify;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public class CMAuditingSubUKey : CMForm
    {
        private AxOnlineVerify keyInfo;
        private IContainer components;
        private GroupBox groupBox1;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private RichTextBox txtRem;
        private GroupBox groupBox2;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        private RadioButton rb1;
        private RadioButton rb2;
        private CTextBox4Button txtShUsr;
        private string m_BilId;
        private string m_BilNo;
        /// <summary>
        /// In btnOK_Click, 0 adds the approve key, 1 the deny key and 2 the rollback key; any other
        /// value sends the update with no action key.
        /// </summary>
        private int m_AuditType;
        /// <summary>
        /// Together with AuditType, decides in the Load handler whether groupBox2 (the two radio
        /// buttons and txtShUsr) is visible.
        /// </summary>
        private bool m_IsDTLC;

        public CMAuditingSubUKey()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool flag = false;
            // This map is reused for the update below, so ISUKEY and TYPE also travel with that
            // call.
            Dictionary<string, object> map = new Dictionary<string, object> {
                { 
                    "ISUKEY",
                    ""
                },
                { 
                    "BIL_ID",
                    this.BilId
                },
                { 
                    "BIL_NO",
                    this.BilNo
                },
                { 
                    "TYPE",
                    this.AuditType
                },
                { 
                    "USR",
                    LoginUserHelper.USERID
                }
            };
            // True means the key must be verified first; false goes straight to the update.
            if (CBooleanDataManager.GetBoolean("Auditing.rem", map))
            {
                this.keyInfo.AuthContent = this.UKeyEncryptStrUKey(CompHelper.Information.CompanyInfo.COMPNO + "," + LoginUserHelper.USERID);
                // -1 returns silently and 0 passes; -2, 1, 2 and 3 each show their own message,
                // and any other code leaves flag false without a message.
                int num = this.keyInfo.VerifyUser();
                if (num == -1)
                {
                    return;
                }
                if (num == -2)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.AUDIT.UKEY_IN"]);
                }
                else if (num == 0)
                {
                    flag = true;
                }
                else if (num == 1)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.AUDIT.UKEY_PWD_ERROR"]);
                }
                else if (num == 2)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.AUDIT.UKEY_INFO_ERROR"]);
                }
                else if (num == 3)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.AUDIT.UKEY_PWD_RESET"]);
                }
            }
            else
            {
                flag = true;
            }
            if (flag)
            {
                string key = "COMMON.AUDIT.AUDIT_SUCCESS";
                string str2 = "COMMON.HINT.APPROVE_FAILED";
                // Only approval reads the radio buttons: rb1 sends type "0", and rb2 sends type
                // "1" plus the user typed in txtShUsr.
                if (this.m_AuditType == 0)
                {
                    map["APPROVE_BILL_AUDIT"] = "";
                    if (this.rb1.Checked)
                    {
                        map["APPROVE_BILL_AUDIT_TYPE"] = "0";
                    }
                    else
                    {
                        map["APPROVE_BILL_AUDIT_TYPE"] = "1";
                        map["SH_USR"] = this.txtShUsr.Text;
                    }
                }
                else if (this.m_AuditType == 1)
                {
                    map["DENY_BILL_AUDIT"] = "";
                }
                else if (this.m_AuditType == 2)
                {
                    map["ROLLBACK_BILL_AUDIT"] = "";
                    key = "COMMON.AUDIT.ROLLBACK_SUCCESS";
                    str2 = "COMMON.HINT.ROLLBACK_FAILED";
                }
                map["PLAT_FORM"] = "ONLINE";
                map["BIL_ID"] = this.m_BilId;
                map["BIL_NO"] = this.m_BilNo;
                map["USR"] = LoginUserHelper.USERID;
                map["REM"] = this.txtRem.Text;
                // A null or empty reply means success. A reply starting with #VOHERR# is a success
                // whose remainder is looked up as an extra message. Any other reply is looked up
                // as a failure reason, and the dialog stays open.
                string message = CStringDataManager.UpdateString("Auditing.rem", "", map);
                if (!string.IsNullOrEmpty(message))
                {
                    if (message.StartsWith("#VOHERR#"))
                    {
                        message = message.Replace("#VOHERR#", "");
                        CMessageBox.Show(ResourceHelper.ResourceManager[key] + "\n" + ResourceHelper.ResourceManager[message]);
                        base.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager[str2] + ResourceHelper.ResourceManager[message]);
                        return;
                    }
                }
                else
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager[key]);
                    base.DialogResult = DialogResult.OK;
                }
            }
        }

        private void CMAuditSub_Load(object sender, EventArgs e)
        {
            // groupBox2 is shown only when m_IsDTLC is set and the action is not a rollback (type
            // 2).
            this.groupBox2.Visible = this.m_IsDTLC && (this.m_AuditType != 2);
            // Placeholder {1} comes first, so the title reads resource caption, colon, bill
            // number, e.g. "caption:BN001".
            this.Text = string.Format("{1}:{0}", this.m_BilNo, ResourceHelper.ResourceManager["SYS.CHKSTATUSLIST.MYBILNOPASS"]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMAuditingSubUKey));
            this.groupBox1 = new GroupBox();
            this.txtRem = new RichTextBox();
            this.btnOK = new CButtonXP();
            this.btnCancel = new CButtonXP();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtShUsr = new CTextBox4Button();
            this.rb1 = new RadioButton();
            this.rb2 = new RadioButton();
            this.panel1 = new Panel();
            this.keyInfo = new AxOnlineVerify();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.keyInfo.BeginInit();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.txtRem);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.txtRem.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.txtRem, "txtRem");
            this.txtRem.Name = "txtRem";
            this.btnOK.AdjustImageLocation = new Point(0, 0);
            this.btnOK.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.AdjustImageLocation = new Point(0, 0);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtShUsr, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.rb1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rb2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.txtShUsr.BackColor = SystemColors.Window;
            this.txtShUsr.BilNo = null;
            this.txtShUsr.BlankSearchType = EBlankSearchType.NoBlank;
            this.txtShUsr.BorderStyle = BorderStyle.None;
            this.txtShUsr.ButtonBackColor = Color.IndianRed;
            this.txtShUsr.ButtonForeColor = SystemColors.ControlText;
            this.txtShUsr.ConditionType = EConditionType.NONE;
            this.txtShUsr.CustomLocalDataJoin = null;
            this.txtShUsr.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtShUsr, "txtShUsr");
            this.txtShUsr.Name = "txtShUsr";
            this.txtShUsr.PGM = null;
            this.txtShUsr.QueryWinID = "SALM1";
            this.txtShUsr.RowFilter = null;
            this.txtShUsr.SearchCaseSensitive = false;
            this.txtShUsr.TabStop = false;
            resources.ApplyResources(this.rb1, "rb1");
            this.rb1.Checked = true;
            this.rb1.Name = "rb1";
            this.rb1.TabStop = true;
            this.rb1.UseVisualStyleBackColor = true;
            this.rb1.CheckedChanged += new EventHandler(this.rb1_CheckedChanged);
            resources.ApplyResources(this.rb2, "rb2");
            this.rb2.Name = "rb2";
            this.rb2.TabStop = true;
            this.rb2.UseVisualStyleBackColor = true;
            this.rb2.CheckedChanged += new EventHandler(this.rb1_CheckedChanged);
            this.panel1.Controls.Add(this.keyInfo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.keyInfo, "axOnlineVerify1");
            this.keyInfo.Name = "axOnlineVerify1";
            this.keyInfo.OcxState = (AxHost.State) resources.GetObject("axOnlineVerify1.OcxState");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "CMAuditingSubUKey";
            base.Load += new EventHandler(this.CMAuditSub_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.keyInfo.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both radio buttons share this handler, so txtShUsr is editable only while rb2 is
        /// selected.
        /// </summary>
        private void rb1_CheckedChanged(object sender, EventArgs e)
        {
            this.txtShUsr.Enabled = !this.rb1.Checked;
        }

        /// <summary>
        /// Raises each character by 36 plus its index. For an odd length, the last character is
        /// then lowered by length plus 36, a net shift of -1. Example: "AB" gives "eg"
        /// (65+0+36=101, 66+1+36=103). "ABC" gives "egB", since 67+2+36-3-36=66. An empty string
        /// comes back empty, and a null argument throws at pwd.Length.
        /// </summary>
        public string UKeyEncryptStrUKey(string pwd)
        {
            StringBuilder builder = new StringBuilder(pwd);
            int length = pwd.Length;
            for (int i = 0; i < length; i++)
            {
                builder[i] = (char) (builder[i] + i + 0x24);
            }
            if ((length % 2) == 1)
            {
                builder[length - 1] = (char) ((builder[length - 1] - length) - 0x24);
            }
            return builder.ToString();
        }

        public string BilId
        {
            get
            {
                return this.m_BilId;
            }
            set
            {
                this.m_BilId = value;
            }
        }

        public string BilNo
        {
            get
            {
                return this.m_BilNo;
            }
            set
            {
                this.m_BilNo = value;
            }
        }

        public int AuditType
        {
            get
            {
                return this.m_AuditType;
            }
            set
            {
                this.m_AuditType = value;
            }
        }

        public bool IsDTLC
        {
            get
            {
                return this.m_IsDTLC;
            }
            set
            {
                this.m_IsDTLC = value;
            }
        }
    }
}
