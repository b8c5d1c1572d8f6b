/*
 * Lets the user edit a remark and pick one of five flag values for a record, then sends the text,
 * the flag and the record keys through CStringDataManager.UpdateString. Each constructor stores
 * the incoming flag and remark twice, as working and original values. The Load handler checks the
 * radio button whose Tag equals the original flag and fills the text box, and each radio button's
 * CheckedChanged handler updates the working flag. On OK the working values are compared with the
 * originals, only a change triggers the update call, and its reply is turned into a DialogResult
 * for the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;

namespace Priratec.Windows.Forms
{
    public class CMAddSellerRem : CMForm
    {
        private System.ComponentModel.IContainer components = null;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CButtonXP btnClose;
        private CButtonXP btnOk;
        private CPanel cPanel3;
        private CRadioButton rbRed;
        private CRadioButton rbYellow;
        private CRadioButton rbBlue;
        private CRadioButton rbGreen;
        private CRadioButton rbPink;
        private CTextBox txtSellerRem;
        private CPictureBox cPictureBox1;
        private CPictureBox cPictureBox2;
        private CPictureBox cPictureBox5;
        private CPictureBox cPictureBox4;
        private CPictureBox cPictureBox3;

        /// <summary>
        /// Original flag from the caller; compared with flag on OK and used on Load to pick a radio
        /// button. It stays "0" with the parameterless constructor, which matches no button Tag
        /// ("1" to "5"), so no button starts checked.
        /// </summary>
        private string oldFlag = "0";
        /// <summary>
        /// Working flag, rewritten by rb_CheckedChanged from the Tag of the button that becomes
        /// checked.
        /// </summary>
        private string flag = "0";
        private string tbNo = string.Empty;
        private string bilId = string.Empty;
        private string bilNo = string.Empty;
        private string memo = string.Empty;
        private string oldMemo = string.Empty;
        /// <summary>
        /// When false, Load disables the OK button, so the remark cannot be submitted.
        /// </summary>
        private bool isSave = true;
        private string errormsg = string.Empty;
        public CMAddSellerRem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 市场反馈单维护卖家留言界面
        /// </summary>
        /// <param name="pgm">程式名</param>
        /// <param name="formRights"></param>
        /// <param name="propertyHelper"></param>
        /// <param name="_tbNo">淘宝店铺编号</param>
        /// <param name="_bilId">市场反馈单ID</param>
        /// <param name="_bilNo">市场反馈单</param>
        /// <param name="_flag">颜色</param>
        /// <param name="_memo">备注</param>
        public CMAddSellerRem(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper, string _tbNo, string _bilId, string _bilNo, string _flag, string _memo)
        {
            InitializeComponent();
            this.tbNo = _tbNo;
            this.bilId = _bilId;
            this.bilNo = _bilNo;
            // The chained assignment seeds both the working and the original value, so an
            // untouched dialog compares equal on OK.
            this.flag = this.oldFlag = _flag;
            this.memo = this.oldMemo = _memo;
        }
        public CMAddSellerRem(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper, string _tbNo, string _bilId, string _bilNo, string _flag, string _memo, ref string _errormesg)
        {
            InitializeComponent();
            this.tbNo = _tbNo;
            this.bilId = _bilId;
            this.bilNo = _bilNo;
            this.flag = this.oldFlag = _flag;
            this.memo = this.oldMemo = _memo;
            _errormesg = errormsg;
        }
        /// <summary>
        /// 为了筛选的出来订单界面调用而做的重载
        /// </summary>
        /// <param name="pgm"></param>
        /// <param name="formRights"></param>
        /// <param name="propertyHelper"></param>
        /// <param name="_flag"></param>
        /// <param name="_memo"></param>
        /// <param name="_isSave"></param>
        public CMAddSellerRem(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper, string _flag, string _memo,bool _isSave)
        {
            InitializeComponent();
            this.flag = this.oldFlag = _flag;
            this.memo = this.oldMemo = _memo;
            // No record keys are set here, so tbNo, bilId and bilNo stay empty strings if an
            // update is sent.
            this.isSave = _isSave;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Example: opened with flag "2" and remark "abc", picking the button tagged "4" makes flag
        /// differ from oldFlag and sends the update; changing nothing returns Yes without calling
        /// UpdateString.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Remarks are compared trimmed, so adding only leading or trailing spaces counts as no
            // change.
            if (oldFlag != flag || oldMemo.Trim() != this.txtSellerRem.Text.Trim())
            {
                string rem = this.txtSellerRem.Text;
                // Text containing a single quote is rejected before any parameters are built, and
                // the dialog stays open for editing.
                if (!string.IsNullOrEmpty(rem) && rem.IndexOf("'") >= 0)
                {
                    CMessageBox.Show("留言不能输入特殊字符: “'”,请你重新修改留言");
                    return;
                }

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("ADD_SELLER_MEMO", "T");
                parameters.Add("BIL_ID", bilId);
                parameters.Add("BIL_NO", bilNo);
                parameters.Add("TB_NO", tbNo);
                parameters.Add("FLAG", this.flag);
                parameters.Add("OldMemo", this.memo);
                string angle = CStringDataManager.UpdateString("TaoBao.rem", this.txtSellerRem.Text.Trim(), parameters);

                // Only a two-character reply is read, by its first character: T gives OK, F gives
                // Retry, R gives Cancel; any other reply sets no result here.
                if (angle.Length == 2)
                {
                    if (angle[0].ToString() == "T")
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else if (angle[0].ToString() == "F")
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                    }
                    else if (angle[0].ToString() == "R")
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                }
            }
            else
            {
                // Yes tells the caller that nothing changed and no update was sent.
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
        }
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            CRadioButton rd = (CRadioButton)sender;
            // CheckedChanged fires both for the button being cleared and for the one being set, so
            // only the newly checked button writes flag.
            if (rd.Checked)
            {
                this.flag = rd.Tag.ToString();
            }
        }

        private void CMAddSellerRem_Load(object sender, EventArgs e)
        {
            // Only direct children of cPanel3 are searched, and the picture boxes fail the as-cast
            // and are skipped. Checking the match raises rb_CheckedChanged, which sets flag to the
            // same value.
            foreach (Control con in this.cPanel3.Controls)
            {
                CRadioButton rd = con as CRadioButton;
                if (rd != null && rd.Tag.ToString() == this.oldFlag)
                {
                    rd.Checked = true;
                }
            }

            this.txtSellerRem.Text = this.memo;
            this.btnOk.Enabled = this.isSave;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a bottom button bar, a top panel of five radio buttons tagged "1" to "5" with an
        /// image beside each, and a multiline text box filling the rest. btnClose carries
        /// DialogResult No, so on a modal form clicking it returns No.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMAddSellerRem));
            this.cPanel1 = new CPanel();
            this.btnClose = new CButtonXP();
            this.btnOk = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cPanel3 = new CPanel();
            this.cPictureBox5 = new CPictureBox();
            this.cPictureBox4 = new CPictureBox();
            this.cPictureBox3 = new CPictureBox();
            this.cPictureBox2 = new CPictureBox();
            this.cPictureBox1 = new CPictureBox();
            this.rbPink = new CRadioButton();
            this.rbBlue = new CRadioButton();
            this.rbGreen = new CRadioButton();
            this.rbYellow = new CRadioButton();
            this.rbRed = new CRadioButton();
            this.txtSellerRem = new CTextBox();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel1.Controls.Add(this.btnClose);
            this.cPanel1.Controls.Add(this.btnOk);
            this.cPanel1.Controls.Add(this.cPanel2);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 162);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(394, 41);
            this.cPanel1.TabIndex = 92;
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(303, 11);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 24);
            this.btnClose.TabIndex = 93;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = XPStyle.Blue;
            this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOk.Location = new System.Drawing.Point(216, 11);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 24);
            this.btnOk.TabIndex = 92;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(394, 3);
            this.cPanel2.TabIndex = 91;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.cPanel3.Controls.Add(this.cPictureBox5);
            this.cPanel3.Controls.Add(this.cPictureBox4);
            this.cPanel3.Controls.Add(this.cPictureBox3);
            this.cPanel3.Controls.Add(this.cPictureBox2);
            this.cPanel3.Controls.Add(this.cPictureBox1);
            this.cPanel3.Controls.Add(this.rbPink);
            this.cPanel3.Controls.Add(this.rbBlue);
            this.cPanel3.Controls.Add(this.rbGreen);
            this.cPanel3.Controls.Add(this.rbYellow);
            this.cPanel3.Controls.Add(this.rbRed);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel3.Location = new System.Drawing.Point(0, 0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(394, 33);
            this.cPanel3.TabIndex = 93;
            // 
            // cPictureBox5
            // 
            this.cPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("cPictureBox5.Image")));
            this.cPictureBox5.Location = new System.Drawing.Point(272, 11);
            this.cPictureBox5.Name = "cPictureBox5";
            this.cPictureBox5.Size = new System.Drawing.Size(14, 14);
            this.cPictureBox5.TabIndex = 9;
            this.cPictureBox5.TabStop = false;
            // 
            // cPictureBox4
            // 
            this.cPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("cPictureBox4.Image")));
            this.cPictureBox4.Location = new System.Drawing.Point(210, 11);
            this.cPictureBox4.Name = "cPictureBox4";
            this.cPictureBox4.Size = new System.Drawing.Size(14, 14);
            this.cPictureBox4.TabIndex = 8;
            this.cPictureBox4.TabStop = false;
            // 
            // cPictureBox3
            // 
            this.cPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("cPictureBox3.Image")));
            this.cPictureBox3.Location = new System.Drawing.Point(148, 11);
            this.cPictureBox3.Name = "cPictureBox3";
            this.cPictureBox3.Size = new System.Drawing.Size(14, 14);
            this.cPictureBox3.TabIndex = 7;
            this.cPictureBox3.TabStop = false;
            // 
            // cPictureBox2
            // 
            this.cPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("cPictureBox2.Image")));
            this.cPictureBox2.Location = new System.Drawing.Point(86, 11);
            this.cPictureBox2.Name = "cPictureBox2";
            this.cPictureBox2.Size = new System.Drawing.Size(14, 14);
            this.cPictureBox2.TabIndex = 6;
            this.cPictureBox2.TabStop = false;
            // 
            // cPictureBox1
            // 
            this.cPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("cPictureBox1.Image")));
            this.cPictureBox1.Location = new System.Drawing.Point(24, 11);
            this.cPictureBox1.Name = "cPictureBox1";
            this.cPictureBox1.Size = new System.Drawing.Size(14, 14);
            this.cPictureBox1.TabIndex = 5;
            this.cPictureBox1.TabStop = false;
            // 
            // rbPink
            // 
            this.rbPink.Location = new System.Drawing.Point(251, 5);
            this.rbPink.Name = "rbPink";
            this.rbPink.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbPink.Size = new System.Drawing.Size(21, 24);
            this.rbPink.TabIndex = 4;
            this.rbPink.TabStop = true;
            this.rbPink.Tag = "5";
            this.rbPink.UseCompatibleTextRendering = true;
            this.rbPink.UseVisualStyleBackColor = true;
            this.rbPink.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbBlue
            // 
            this.rbBlue.Location = new System.Drawing.Point(189, 5);
            this.rbBlue.Name = "rbBlue";
            this.rbBlue.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbBlue.Size = new System.Drawing.Size(21, 24);
            this.rbBlue.TabIndex = 3;
            this.rbBlue.TabStop = true;
            this.rbBlue.Tag = "4";
            this.rbBlue.UseCompatibleTextRendering = true;
            this.rbBlue.UseVisualStyleBackColor = true;
            this.rbBlue.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbGreen
            // 
            this.rbGreen.Location = new System.Drawing.Point(127, 5);
            this.rbGreen.Name = "rbGreen";
            this.rbGreen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbGreen.Size = new System.Drawing.Size(21, 24);
            this.rbGreen.TabIndex = 2;
            this.rbGreen.TabStop = true;
            this.rbGreen.Tag = "3";
            this.rbGreen.UseCompatibleTextRendering = true;
            this.rbGreen.UseVisualStyleBackColor = true;
            this.rbGreen.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbYellow
            // 
            this.rbYellow.Location = new System.Drawing.Point(65, 5);
            this.rbYellow.Name = "rbYellow";
            this.rbYellow.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbYellow.Size = new System.Drawing.Size(21, 24);
            this.rbYellow.TabIndex = 1;
            this.rbYellow.TabStop = true;
            this.rbYellow.Tag = "2";
            this.rbYellow.UseCompatibleTextRendering = true;
            this.rbYellow.UseVisualStyleBackColor = true;
            this.rbYellow.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbRed
            // 
            this.rbRed.Location = new System.Drawing.Point(3, 5);
            this.rbRed.Name = "rbRed";
            this.rbRed.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbRed.Size = new System.Drawing.Size(21, 24);
            this.rbRed.TabIndex = 0;
            this.rbRed.TabStop = true;
            this.rbRed.Tag = "1";
            this.rbRed.UseCompatibleTextRendering = true;
            this.rbRed.UseVisualStyleBackColor = true;
            this.rbRed.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // txtSellerRem
            // 
            this.txtSellerRem.BorderColor = System.Drawing.Color.Empty;
            this.txtSellerRem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSellerRem.Enter2Tab = true;
            this.txtSellerRem.FormatNullText = true;
            this.txtSellerRem.Location = new System.Drawing.Point(0, 33);
            this.txtSellerRem.Multiline = true;
            this.txtSellerRem.Name = "txtSellerRem";
            this.txtSellerRem.Size = new System.Drawing.Size(394, 129);
            this.txtSellerRem.TabIndex = 94;
            // 
            // CMAddSellerRem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(394, 203);
            this.Controls.Add(this.txtSellerRem);
            this.Controls.Add(this.cPanel3);
            this.Controls.Add(this.cPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMAddSellerRem";
            this.Text = "添加卖家留言";
            this.Load += new System.EventHandler(this.CMAddSellerRem_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cPictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
