/*
 * Fills a salesperson text box with the current user's default salesperson and puts that default
 * back when a linked field changes, unless the user has already changed the salesperson. The
 * switch is CHK_SAL_BY_USR, read from the key's InitDataSet extended properties or taken from the
 * constructor string. Set hooks Leave handlers, plus DataLoad on button boxes, and writes the
 * default into the salesperson box. The handlers then compare Text with OldText to decide whether
 * to restore it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Common.CommonHelper;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Class SalmTextSet.
    /// 对于SALM_CODE的默认值，先读取CHK_SAL_BY_USR系统级的是否判断业务员,判断业务员为YES的情况下，
    /// 获取用户设置的业务员
    /// </summary>
    public sealed class SalmTextSet
    {
        /// <summary>
        /// The salesperson box; Set and the handlers cast it to CTextBox4Button.
        /// </summary>
        object theControlSalm;
        /// <summary>
        /// Default salesperson loaded by Set; it is restored only when not empty.
        /// </summary>
        string preSalNo;
        /// <summary>
        /// Set by the salesperson box's Leave, so it reflects whether the latest edit there changed
        /// the text.
        /// </summary>
        bool hasSalChange;
        IKey key;

        /// <summary>
        /// Used in place of the key's setting when this instance was built without a key; only "T"
        /// switches the feature on.
        /// </summary>
        string chkSalByUsr;

        /// <summary>
        /// Initializes a new instance of the <see cref="SalmTextSet"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public SalmTextSet(IKey key)
        {
            this.key = key;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SalmTextSet"/> class.
        /// </summary>
        /// <param name="chkSalByUsr">The k sal by usr.</param>
        public SalmTextSet(string chkSalByUsr)
        {
            this.chkSalByUsr = chkSalByUsr;
        }

        /// <summary>
        /// Gets the salm by usr.
        /// </summary>
        /// <returns></returns>
        private string GetSalmByUsr()
        {
            // Each call makes one request to Salm.rem for the logged-in user, so DefaultSalNo
            // queries again on every read.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param["GET_SAL_BY_USR"] = "T";
            param["USR"] = LoginUserHelper.USERID;
            return CStringDataManager.GetString("Salm.rem", param);
        }

        /// <summary>
        /// 浏览中，业务员默认值是否需要重新读取
        /// </summary>
        public string DefaultSalNo
        {
            get
            {
                // When the switch is off, the default is an empty string and no request is made.
                if (IsChkSalByUsr())
                {
                    return GetSalmByUsr();
                }
                return "";
            }
        }

        /// <summary>
        /// 是否用户设置中设置了业务员不为空，可以用于显示恢复默认值
        /// </summary>
        /// <param name="salNo"></param>
        /// <returns></returns>
        private bool IsSalmCanModify(string salNo)
        {
            // An empty stored default never overwrites the box.
            return IsChkSalByUsr() && !string.IsNullOrEmpty(salNo);
        }

        /// <summary>
        /// 系统级（CHK_SAL_BY_USR）中是否设置了判断业务员
        /// </summary>
        /// <returns></returns>
        private bool IsChkSalByUsr()
        {
            // With a key, only the key's extended property counts, and the constructor string is
            // ignored.
            if (key == null)
            {
                return chkSalByUsr == "T";
            }
            return key.InitDataSet.ExtendedProperties.ContainsKey("CHK_SAL_BY_USR") &&
                key.InitDataSet.ExtendedProperties["CHK_SAL_BY_USR"].ToString() == "T";
        }

        /// <summary>
        /// 设置业务员文本框
        /// </summary>
        /// <param name="controlsAffect">发生改变会引起SAL_NO改变的控件</param>
        /// <param name="controlSalm">业务员文本框</param>
        public void Set(object[] controlsAffect, object controlSalm)
        {
            // Does nothing unless the key's setting or the constructor string is "T", so with the
            // feature off the box keeps its text.
            if (key != null && IsChkSalByUsr() || chkSalByUsr == "T")
            {
                if (controlsAffect != null)
                {
                    for (int i = 0; i < controlsAffect.Length; i++)
                    {
                        if (controlsAffect[i] is CTextBox4Button)
                        {
                            CTextBox4Button txt4 = controlsAffect[i] as CTextBox4Button;
                            txt4.Leave -= new EventHandler(controlAffect_Leave);
                            txt4.Leave += new EventHandler(controlAffect_Leave);

                            // DataLoad shares the Leave handler, so data loaded into a button box
                            // counts as a change just like typing. Controls of other types are
                            // skipped.
                            txt4.DataLoad -= new EventHandler(controlAffect_Leave);
                            txt4.DataLoad += new EventHandler(controlAffect_Leave);
                        }
                        else if (controlsAffect[i] is CTextBox)
                        {
                            CTextBox txt = controlsAffect[i] as CTextBox;
                            txt.Leave -= new EventHandler(controlAffect_Leave);
                            txt.Leave += new EventHandler(controlAffect_Leave);
                        }
                    }
                }
                // Each call resets the remembered default and the change flag before reading the
                // default again.
                theControlSalm = controlSalm;
                preSalNo = String.Empty;
                hasSalChange = false;

                if (theControlSalm != null)
                {
                    CTextBox4Button theControl4Btn = theControlSalm as CTextBox4Button;

                    theControl4Btn.Leave += new EventHandler(txtSal_Leave);
                    preSalNo = theControl4Btn.Text = GetSalmByUsr();
                }
            }
        }

        void txtSal_Leave(object sender, EventArgs e)
        {
            CTextBox4Button text = sender as CTextBox4Button;
            // Once the user changes the salesperson, later edits to linked fields do not overwrite
            // it until the box is left unchanged again.
            hasSalChange = text.Text != text.OldText;
        }

        void controlAffect_Leave(object sender, EventArgs e)
        {
            bool changed = false;
            if (sender is CTextBox4Button)
            {
                CTextBox4Button txt4 = sender as CTextBox4Button;
                changed = txt4.Text != txt4.OldText;
            }
            else if (sender is CTextBox)
            {
                CTextBox txt = sender as CTextBox;
                changed = txt.Text != txt.OldText;
            }

            // The default is restored only when the linked field's text differs from its OldText.
            if (changed)
            {
                if (!hasSalChange)
                {
                    if (theControlSalm != null )
                    {
                        CTextBox4Button txtSalm = theControlSalm as CTextBox4Button;
                        if (IsSalmCanModify(preSalNo))
                        {
                            txtSalm.Text = preSalNo;
                        }
                    }
                }
            }
        }
    }
}
