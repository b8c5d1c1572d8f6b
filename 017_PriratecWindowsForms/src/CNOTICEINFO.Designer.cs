using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms {
    public class CNOTICEINFO : CAssistantForm {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region FORM屬性
        private PriratecDataSet DS = new PriratecDataSet();
        public PriratecDataSet Ds { get { return DS; } set { this.DS = value; } }

        private PriratecDataSet DataSrouce = new PriratecDataSet();
        public PriratecDataSet Datasrouce { get { return DataSrouce; } set { this.DataSrouce = value; } }

        private string bil_id;
        public string Bil_id { get { return bil_id; } set { this.bil_id = value; } }

        private string bil_type;
        /// <summary>
        /// 單據類別
        /// </summary>
        public string Bil_type { get { return bil_type; } set { bil_type = value; } }

        private string usr;
        /// <summary>
        /// 單據操作人員
        /// </summary>
        public string Usr { get { return usr; } set { usr = value; } }
        #endregion FORM屬性

        public CNOTICEINFO() {
            InitializeComponent();
        }

        /// <summary>
        /// 使用者控制項載入時觸發事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CNOTICEINFO_Load(object sender, EventArgs e) {
            this.Height = ScareDpiHelp.ChangToScale(this.Height);
        }

        #region 事件
        private void cButtonXP1_Click(object sender, EventArgs e) {
            if (bil_id == null) {
                CMessageBox.Show(ResourceCenter.ResourceManager["SYS.SETUSER.SENDNODIFYERR"]);
                return;
            }

            if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0){
                var dr = DS.Tables[0].Rows[0];
                dr["RECIVENAME"] = this.txtmanName.Text;
                dr["MAIL_NO"] = this.txtmail_no.Text;
                dr["SMS_NO"] = this.txtsms_no.Text;
                dr["SMS"] = this.txtsms.Text;
                dr["SUBJECT"] = this.txtsubject.Text;
                dr["BODY"] = this.txtbody.Text;
                if (!string.IsNullOrEmpty(dr["MSG_MDD"].ToString()) || !string.IsNullOrEmpty(dr["MSG_SDD"].ToString())) {
                    if (CMessageBox.Show(ResourceCenter.ResourceManager["INV.NOTICE.SENDED"], "", MessageBoxButtons.YesNo) == DialogResult.No) {
                        return;
                    }
                }
            }

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("SENDNOTICE","");
            param.Add("BIL_ID", bil_id);
            param.Add("BIL_TYPE", bil_type);
            param.Add("USR", usr);
            param.Add("DS", DS);
            param.Add("DATASROUCE", DataSrouce);
            var result = RemotingManagement.Data.CStringDataManager.GetString("NOTICE.rem", param);
            if (string.IsNullOrEmpty(result)) {
                CMessageBox.Show(ResourceCenter.ResourceManager["SYS.SETUSER.SMTPMAILSENDOK"]);
            }
            else { CMessageBox.Show(ResourceCenter.ResourceManager["SYS.SETUSER.SMTPMAILSENDDEFEAT"] + "\n" + result); }
        }
        #endregion 事件

        public void LoadData() {
            if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0) {
                var dr = DS.Tables[0].Rows[0];
                this.txtmanName.Text = dr["RECIVENAME"].ToString();
                this.txtmail_no.Text = dr["MAIL_NO"].ToString();
                this.txtsms_no.Text = dr["SMS_NO"].ToString();
                this.txtsms.Text = dr["SMS"].ToString();
                this.txtsubject.Text = dr["SUBJECT"].ToString();
                this.txtbody.Text = dr["BODY"].ToString();
                this.lbmsg_mdd.Text = dr["MSG_MDD"].ToString();
                this.lbmsg_sdd.Text = dr["MSG_SDD"].ToString();
            }
        }

        private void txtbody_DoubleClick(object sender, EventArgs e) {
            bool isopen = false;
            foreach (Form form in Application.OpenForms) {
                if (form is CMNoticeMailEditor) {
                    isopen = true;
                    break;
                }
            }
            if (!isopen) {
                Priratec.Windows.Forms.CMNoticeMailEditor iframe = new CMNoticeMailEditor();
                iframe.Visiparabox = false;
                iframe.Ctextbox = this.txtbody;
                iframe.LoadHmtl(this.txtbody.Text);
                iframe.Show();
            }
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CNOTICEINFO));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtmanName = new Priratec.Windows.Forms.CTextBox();
            this.txtsms_no = new Priratec.Windows.Forms.CTextBox();
            this.txtmail_no = new Priratec.Windows.Forms.CTextBox();
            this.txtsms = new Priratec.Windows.Forms.CTextBox();
            this.txtsubject = new Priratec.Windows.Forms.CTextBox();
            this.txtbody = new Priratec.Windows.Forms.CTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cButtonXP1 = new Priratec.Windows.Forms.CButtonXP();
            this.lbmsg_sdd = new Priratec.Windows.Forms.CLabel();
            this.lbmsg_mdd = new Priratec.Windows.Forms.CLabel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.palMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtmanName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtsms_no, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtmail_no, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtsms, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtsubject, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtbody, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lbmsg_sdd, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbmsg_mdd, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtmanName
            // 
            this.txtmanName.BorderColor = System.Drawing.Color.Empty;
            this.txtmanName.Enter2Tab = true;
            this.txtmanName.FormatNullText = true;
            resources.ApplyResources(this.txtmanName, "txtmanName");
            this.txtmanName.Name = "txtmanName";
            this.txtmanName.ReadOnly = true;
            // 
            // txtsms_no
            // 
            this.txtsms_no.BorderColor = System.Drawing.Color.Empty;
            this.txtsms_no.Enter2Tab = true;
            this.txtsms_no.FormatNullText = true;
            resources.ApplyResources(this.txtsms_no, "txtsms_no");
            this.txtsms_no.Name = "txtsms_no";
            // 
            // txtmail_no
            // 
            this.txtmail_no.BorderColor = System.Drawing.Color.Empty;
            this.txtmail_no.Enter2Tab = true;
            this.txtmail_no.FormatNullText = true;
            resources.ApplyResources(this.txtmail_no, "txtmail_no");
            this.txtmail_no.Name = "txtmail_no";
            // 
            // txtsms
            // 
            resources.ApplyResources(this.txtsms, "txtsms");
            this.txtsms.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtsms, 2);
            this.txtsms.Enter2Tab = true;
            this.txtsms.FormatNullText = true;
            this.txtsms.Name = "txtsms";
            // 
            // txtsubject
            // 
            resources.ApplyResources(this.txtsubject, "txtsubject");
            this.txtsubject.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtsubject, 2);
            this.txtsubject.Enter2Tab = true;
            this.txtsubject.FormatNullText = true;
            this.txtsubject.Name = "txtsubject";
            // 
            // txtbody
            // 
            resources.ApplyResources(this.txtbody, "txtbody");
            this.txtbody.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtbody, 2);
            this.txtbody.Enter2Tab = true;
            this.txtbody.FormatNullText = true;
            this.txtbody.Name = "txtbody";
            this.txtbody.ReadOnly = true;
            this.txtbody.DoubleClick += new System.EventHandler(this.txtbody_DoubleClick);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 4);
            this.tableLayoutPanel2.Controls.Add(this.cButtonXP1, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cButtonXP1
            // 
            this.cButtonXP1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.cButtonXP1.BtnStyle = XPStyle.XP;
            resources.ApplyResources(this.cButtonXP1, "cButtonXP1");
            this.cButtonXP1.Name = "cButtonXP1";
            this.cButtonXP1.UseVisualStyleBackColor = true;
            this.cButtonXP1.Click += new System.EventHandler(this.cButtonXP1_Click);
            // 
            // lbmsg_sdd
            // 
            resources.ApplyResources(this.lbmsg_sdd, "lbmsg_sdd");
            this.lbmsg_sdd.BorderColor = System.Drawing.Color.Empty;
            this.lbmsg_sdd.Name = "lbmsg_sdd";
            this.lbmsg_sdd.UseCompatibleTextRendering = true;
            // 
            // lbmsg_mdd
            // 
            resources.ApplyResources(this.lbmsg_mdd, "lbmsg_mdd");
            this.lbmsg_mdd.BorderColor = System.Drawing.Color.Empty;
            this.lbmsg_mdd.Name = "lbmsg_mdd";
            this.lbmsg_mdd.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel7, 2);
            this.cLabel7.ForeColor = System.Drawing.Color.Red;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // CNOTICEINFO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CNOTICEINFO";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.CNOTICEINFO_Load);
            this.palMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Priratec.Windows.Forms.CLabel cLabel1;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CLabel cLabel4;
        private Priratec.Windows.Forms.CLabel cLabel5;
        private Priratec.Windows.Forms.CLabel cLabel6;
        private Priratec.Windows.Forms.CTextBox txtmanName;
        private Priratec.Windows.Forms.CTextBox txtsms_no;
        private Priratec.Windows.Forms.CTextBox txtmail_no;
        private Priratec.Windows.Forms.CTextBox txtsms;
        private Priratec.Windows.Forms.CTextBox txtsubject;
        private Priratec.Windows.Forms.CTextBox txtbody;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CButtonXP cButtonXP1;
        private CLabel lbmsg_sdd;
        private CLabel lbmsg_mdd;
        private CLabel cLabel7;
    }
}
