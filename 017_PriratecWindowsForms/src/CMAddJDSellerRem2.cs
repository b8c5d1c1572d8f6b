/*
 * Edits a seller remark plus a flag from 1 to 5, picked with radio buttons. Load checks the radio
 * whose Tag matches the starting flag and fills the text box, and each radio then copies its Tag
 * into flag when checked. On OK, changed input is checked, then sent with the bill keys through
 * CStringDataManager.UpdateString, and the reply decides DialogResult; unchanged input just
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    public partial class CMAddJDSellerRem2 : Priratec.Windows.Forms.CMForm
    {
        public CMAddJDSellerRem2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starting flag: Load uses it to pick a radio, and OK compares flag against it to detect a
        /// change.
        /// </summary>
        private string oldFlag = "0";
        private string flag = "0";
        private string tbNo = string.Empty;
        private string bilId = string.Empty;
        private string bilNo = string.Empty;
        private string memo = string.Empty;
        private string oldMemo = string.Empty;
        /// <summary>
        /// When false, Load disables the OK button.
        /// </summary>
        private bool isSave = true;
        public CMAddJDSellerRem2(string pgm,
          Priratec.Common.CommonVar.Rights.AdvanceRights formRights,
          Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper,string _tbNo,string _bilId,string _bilNo,string _flag,string _memo)
            : this()
        {
            this.tbNo = _tbNo;
            this.bilId = _bilId;
            this.bilNo = _bilNo;
            // Current and starting values begin equal, so OK sees no change until the user edits
            // something.
            this.flag = this.oldFlag = _flag;
            this.memo = this.oldMemo = _memo;
        }

        /// <summary>
        /// 主要用于ERP订单详细资料 回写卖家留言
        /// </summary>
        /// <param name="pgm"></param>
        /// <param name="formRights"></param>
        /// <param name="propertyHelper"></param>
        /// <param name="_flag">卖家留言标识</param>
        /// <param name="_memo"> 卖家留言</param> 
        public CMAddJDSellerRem2(string pgm,
         Priratec.Common.CommonVar.Rights.AdvanceRights formRights,
         Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper, string _flag, string _memo,bool _isSave)
            : this()
        {
            // This overload leaves tbNo, bilId and bilNo empty, so an update sends empty strings
            // for those keys.
            this.flag = this.oldFlag =  _flag;
            this.memo = this.oldMemo = _memo;
            this.isSave = _isSave;
        }
       

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        ///  更新
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Texts are compared after trimming: with the same flag, old "abc " and new " abc"
            // count as unchanged and the dialog closes without an update.
            if (oldFlag != flag || oldMemo.Trim() != txtSellerRem.Text.Trim())
            {
                if (string.IsNullOrEmpty(txtSellerRem.Text.Trim()))//为空的话直接提示
                {
                    CMessageBox.Show("由于京东接口的限制,卖家留言内容不允许为空，请修改!");
                    return;
                }
                if (!string.IsNullOrEmpty(txtSellerRem.Text))
                {
                    string s = txtSellerRem.Text;
                    if (!string.IsNullOrEmpty(s) && s.IndexOf('\'') >= 0)
                    {
                        CMessageBox.Show("留言不能输入特殊字符: “'”,请你重新修改留言");
                        return;
                    }
                }
                Dictionary<string, object> t_key = new Dictionary<string, object>();
                t_key.Add("ADD_JDSELLER_MEMO2", "T");
                t_key.Add("BIL_ID", bilId);
                t_key.Add("BIL_NO", bilNo);
                t_key.Add("TB_NO", tbNo);
                t_key.Add("FLAG", flag);
                string res = Priratec.RemotingManagement.Data.CStringDataManager.UpdateString("TaoBao.rem", txtSellerRem.Text.Trim(), t_key);
                // A two-character reply starting with "T" gives OK, and any other first character
                // gives Retry. Replies of other lengths leave DialogResult unset, so the dialog
                // stays open.
                if (res.Length == 2)
                {
                    if (res[0].ToString() == "T")
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Retry;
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
            CRadioButton rb = (CRadioButton)sender;
            // CheckedChanged also fires on the radio being unchecked, so only the newly checked
            // one may write flag.
            if (rb.Checked)
            {
                flag = rb.Tag.ToString();
            }
        }

        private void CMAddSellerRem_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.cPanel3.Controls)
            {
                CRadioButton rb = c as CRadioButton;
                // If no Tag matches, for example the default "0", no radio is checked and flag
                // keeps its passed value.
                if (rb != null && rb.Tag.ToString() == oldFlag)
                {
                    rb.Checked = true;
                }
            }
            this.txtSellerRem.Text = memo;
            btnOk.Enabled = isSave;
        }
    }
}
