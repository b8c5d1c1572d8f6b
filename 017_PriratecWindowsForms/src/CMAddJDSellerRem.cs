/*
 * Lets the user edit a seller remark and pick one of five flag values, then sends the change
 * through CStringDataManager.UpdateString. The load handler checks the radio button whose Tag
 * matches the incoming flag and fills the text box. Each radio button's check handler copies its
 * Tag into flag. The OK handler compares flag and text against the values captured at
 * construction, validates them, sends the update and turns the reply into a dialog result.
 */
using System;
using System.Collections.Generic;

//桌面 ToolKit
using Priratec.Windows.Forms;

//桌面通用类
using Priratec.Windows.Forms.Helpers;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 前台修改卖家留言页面
    /// </summary>
    public partial class CMAddJDSellerRem : CMForm
    {
        public CMAddJDSellerRem()
        {
            InitializeComponent();
        }

        #region 界面上的系统变量
        /// <summary>
        /// flag tracks the current radio choice, while old_flag and oldMemo keep the construction
        /// values so the OK handler can tell whether anything changed.
        /// </summary>
        private string flag = "0";
        private string old_flag = "0";
        private string tb_no = string.Empty;
        private string bil_id = string.Empty;
        private string bil_no = string.Empty;
        private string memo = string.Empty;
        private string oldMemo = string.Empty;
        /// <summary>
        /// Decides whether OK is enabled on load; only the second constructor sets it, so it stays
        /// true otherwise.
        /// </summary>
        private bool isSave = true;
        #endregion 结束 界面上的系统变量

        #region 构造函数
        /// <summary>
        /// 带参数的构造函数,用来初始化参数变量
        /// </summary>
        /// <param name="pgm">当前节点名</param>
        /// <param name="formRights">节点权限</param>
        /// <param name="propertyHelper">属性数据帮助类</param>
        public CMAddJDSellerRem(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper, 
            string _tbNo, string _bilId, string _bilNo,string _flag, string _memo)
        {
            this.InitializeComponent();

            this.tb_no = _tbNo;
            this.bil_id = _bilId;
            this.bil_no = _bilNo;
            this.old_flag = this.flag = _flag;
            this.oldMemo = this.memo = _memo;
        }

        /// <summary>
        /// 带参数的构造函数,用来初始化参数变量
        /// </summary>
        /// <param name="pgm">当前节点名</param>
        /// <param name="formRights">节点权限</param>
        /// <param name="propertyHelper">属性数据帮助类</param>
        public CMAddJDSellerRem(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper, 
            string _flag, string _memo,bool _isSave)
        {
            // This overload leaves tb_no, bil_id and bil_no empty, so an update sent from here
            // carries empty identifiers.
            this.InitializeComponent();

            this.old_flag = this.flag = _flag;
            this.oldMemo = this.memo = _memo;
            this.isSave = _isSave;
        }
        #endregion 构造函数

        /// <summary>
        /// 退出，关闭窗口
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Text is compared trimmed, so adding only leading or trailing spaces counts as no
            // change and the form just closes.
            if (this.old_flag != this.flag || this.oldMemo.Trim() != this.txtSellerRem.Text.Trim())
            {
                //添加非空验证
                if (string.IsNullOrEmpty(this.txtSellerRem.Text.Trim()))
                {
                    CMessageBox.Show("由于京东接口的限制,卖家留言内容不允许为空，请修改!");
                    return;
                }
                //经检测发现京东平台订单如果卖家留言包含“'”则推送失败
                //结论：1、京东后台不能输入掺杂特殊字符。
                //2、输入特殊字符序列化成json失败。先处理特殊字符，不让输入特殊字符；其次在做进后续处理。
                string rem = this.txtSellerRem.Text;
                // An apostrophe anywhere blocks saving; e.g. "it's done" is rejected before any
                // update is sent.
                if (!string.IsNullOrEmpty(rem) && rem.IndexOf("'") >= 0)
                {
                    CMessageBox.Show("留言不能输入特殊字符: “'”,请你重新修改留言");
                    return;
                }
                Dictionary<string, object> that_object = new Dictionary<string, object>();
                that_object.Add("ADD_JDSELLER_MEMO", "T");
                that_object.Add("BIL_ID", bil_id);
                that_object.Add("BIL_NO", bil_no);
                that_object.Add("TB_NO", this.tb_no);
                that_object.Add("FLAG", this.flag);
                string ss = CStringDataManager.UpdateString("TaoBao.rem", this.txtSellerRem.Text.Trim(), that_object);
                
                // Only a two-character reply sets a dialog result: first character "T" gives OK,
                // anything else Retry, and setting DialogResult closes a modal form. Any other
                // length leaves the form open with no message.
                if (ss.Length == 2)
                { 
                    if (ss[0].ToString() == "T")
                      {
                          this.DialogResult = DialogResult.OK;
                      }
                    else
                      {
                          this.DialogResult = DialogResult.Retry;
                      }
                }
            }
            else
            {
                this.Close();
            }
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            CRadioButton rb = sender as CRadioButton;
            // Unchecking a button also raises this event; the Checked test keeps the deselected
            // button's Tag from overwriting flag.
            if (rb.Checked) this.flag = rb.Tag.ToString();
        }

        private void CMAddSellerRem_Load(object sender, EventArgs e)
        {
            //初始化
            foreach (Control c in cPanel3.Controls)
            {
                CRadioButton rb = c as CRadioButton;
                // Setting Checked here raises rb_CheckedChanged, which sets flag to the same
                // old_flag value. If no Tag matches, no button is checked and flag keeps its
                // constructor value.
                if (rb != null && rb.Tag.ToString() == this.old_flag)
                {
                    rb.Checked = true;
                }
            }
            // The box starts with the constructor's remark.
            txtSellerRem.Text = memo;
            this.btnOk.Enabled = this.isSave;
        }
    }
}
