/*
 * Shows a dialog that names one saved column view and writes it to the server. The caller sets the
 * identifying properties before the dialog is shown: user, program, control, language, item
 * number, content and an optional remoting URI. On submit, those values and the typed name are
 * packed into a keyed dictionary and passed to CStringDataManager.UpdateString. An empty reply
 * closes the dialog with OK. Any other reply is shown as a message and the dialog stays open. On
 * load, the system-view checkbox is enabled only when the item number is 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Priratec.RemotingManagement.Data;
using Priratec.Design;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// SYSUserViewlEdit 的摘要说明。
    /// </summary>
    public class SYSUserViewEdit : CDialogForm
    {
        #region 屬性
        private string _pgm;
        /// <summary>
        /// The value lives only in the textbox, so whatever the user types replaces a value the
        /// caller set.
        /// </summary>
        public string ViewName
        {
            get { return this.txtName.Text; }
            set { this.txtName.Text = value; }
        }
        private string _lang_Id;
        private string _ctrl_Id;
        private int _itm;
        private string _user_No;
        /// <summary>
        /// The content is sent unchanged as "CONTENT". This dialog never reads or alters it.
        /// </summary>
        private string _content;
        public string Content
        {
            get{return _content;}
            set{_content=value;}
        }
        public int ITM
        {
            get { return _itm; }
            set { _itm = value; }
        }
        public string Ctrl_Id
        {
            get { return _ctrl_Id; }
            set { _ctrl_Id = value; }
        }
        public string Lang_Id
        {
            get { return _lang_Id; }
            set { _lang_Id = value; }
        }
        public string User_No
        {
            get { return _user_No; }
            set { _user_No = value; }
        }
        public string PGM
        {
            get { return _pgm; }
            set { _pgm = value; }
        }
        private string _objectUri;
        public string ObjectUri
        {
            get { return _objectUri; }
            set { _objectUri = value; }
        }

        /// <summary>
        /// ShowSystemView controls only whether the checkbox is visible. IsSystemView controls only
        /// whether it is checked.
        /// </summary>
        public bool ShowSystemView
        {
            get { return this.chkSystemView.Visible; }
            set { this.chkSystemView.Visible = value; }
        }

        public bool IsSystemView
        {
            get { return this.chkSystemView.Checked; }
            set { this.chkSystemView.Checked = value; }
        }
        #endregion

        #region 程式參數
        private System.ComponentModel.IContainer components;
        private Priratec.Windows.Forms.CTextBox txtName;
        private Priratec.Windows.Forms.CLabel lblName;
        private Priratec.Windows.Forms.CButtonXP btnCancel;
        private Priratec.Windows.Forms.CButtonXP btnSubmit;
        private Priratec.Windows.Forms.CCheckBox chkSystemView;
        #endregion

        #region 自由使用方法

        #endregion

        #region 程式使用方法
        public SYSUserViewEdit()
        {
            //
            // Windows 窗體設計器支援所需的
            //
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// This handler is also attached to the form's SubmitForm event, so a form-level submit
        /// goes through the same checks.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The name is not trimmed, so a name made only of spaces passes this check.
            if (this.txtName.Text.Length > 0)
            {
                Dictionary<string, object> pList = new Dictionary<string, object>();
                pList["UPDATE"] = null;
                pList["USER_NO"] = _user_No;
                pList["PGM"] = _pgm;
                pList["CTRL_ID"] = _ctrl_Id;
                pList["LANG_ID"] = _lang_Id;
                pList["ITM"] = _itm;
                pList["NAME"] = this.txtName.Text;
                pList["CONTENT"] = _content;
                // The flag is added only when the box is checked, so an unchecked box sends no
                // "IsSystemView" key at all rather than false.
                if (this.chkSystemView.Checked)
                {
                    pList["IsSystemView"] = this.chkSystemView.Checked;
                }
                // When ObjectUri is null or empty, the request goes to "UserView.rem".
                string ret = CStringDataManager.UpdateString(string.IsNullOrEmpty(_objectUri) ?
                    "UserView.rem" : _objectUri, null, pList);
                // A null or empty reply counts as success. Setting DialogResult closes a modal
                // dialog and returns OK to the caller.
                if (string.IsNullOrEmpty(ret))
                    DialogResult = DialogResult.OK;
                else
                    CMessageBox.Show(ret);
            }
            else
            {
                CMessageBox.Show("请输入栏位视图名称！");
                // Focus goes back to the name box so the user can type the missing name at once.
                this.txtName.Focus();
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This handler is also attached to CloseForm, so closing the form gives the same
            // Cancel result.
            DialogResult = DialogResult.Cancel;
            
        }





        private void SYSUserViewEdit_Load(object sender, EventArgs e)
        {
            // With ITM 3, for example, the box stays visible but disabled, and a state preset
            // through IsSystemView is still sent on submit.
            chkSystemView.Enabled = _itm == 0;
        }

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 元件設計器產生的程式碼
        /// <summary> 
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SYSUserViewEdit));
            this.txtName = new Priratec.Windows.Forms.CTextBox();
            this.lblName = new Priratec.Windows.Forms.CLabel();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnSubmit = new Priratec.Windows.Forms.CButtonXP();
            this.chkSystemView = new Priratec.Windows.Forms.CCheckBox();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnSubmit);
            this.panButton.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.chkSystemView);
            this.panMain.Controls.Add(this.txtName);
            this.panMain.Controls.Add(this.lblName);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // txtName
            // 
            this.txtName.BorderColor = System.Drawing.Color.Empty;
            this.txtName.Enter2Tab = true;
            this.txtName.FormatNullText = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            this.lblName.BorderColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnSubmit.BtnStyle = Priratec.Windows.Forms.XPStyle.Blue;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // chkSystemView
            // 
            resources.ApplyResources(this.chkSystemView, "chkSystemView");
            this.chkSystemView.Name = "chkSystemView";
            this.chkSystemView.UseCompatibleTextRendering = true;
            this.chkSystemView.UseVisualStyleBackColor = true;
            // 
            // SYSUserViewEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "SYSUserViewEdit";
            this.SubmitForm += new System.EventHandler(this.btnSubmit_Click);
            this.CloseForm += new System.EventHandler(this.btnCancel_Click);
            this.Load += new System.EventHandler(this.SYSUserViewEdit_Load);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
