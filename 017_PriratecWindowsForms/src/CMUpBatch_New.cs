/*
 * Batch-creates prices for one brand and sales channel from a formula that points at another
 * channel. btnOk_Click first runs CheckDataOK, which checks brand, then channel, then formula, and
 * stops at the first failure. Checking the formula through checkgs also stores the referenced
 * channel code in gs_item. The click handler then sends brand, channel, formula and that code to
 * the server as named parameters, showing a progress form while it waits. Any ERR_MSG the server
 * returns is shown to the user. Entering the channel box limits its choices to the entered brand.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;
using Priratec.RemotingManagement;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 批次新增
    /// </summary>
    public partial class CMUpBatch_New : CMForm
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CMUpBatch_New()
        {
            // Windows 窗体设计器支持所必需的
            InitializeComponent();
        }

        #endregion

        #region 变量

        /// <summary>
        /// Referenced channel code, set only by a checkgs call that passes every check and read by
        /// btnOk_Click when it builds the request.
        /// </summary>
        string gs_item = "";
        #endregion



        /// <summary>
        /// 公式校验
        /// </summary>
        /// <param name="gs"></param>
        /// <returns></returns>
        private string checkgs(string gs)
        {
            // An empty string means the formula is valid; any other value is the message to show.
            string strResult = "";

            int n1, n2;
            // Only the first "[" and the first "]" count, so in "[001]+[002]" only 001 is checked
            // and sent.
            n1 = gs.IndexOf("[");
            n2 = gs.IndexOf("]");
            // 公式格式不正确
            if (n1 == -1 || n2 == -1
                || n2 < n1)
            {
                strResult = "公式格式不正确,必须用符号[],引用价格代号，如[001]";
                return strResult;
            }

            // Takes the text between the brackets: for "[001]*0.9", n1=0 and n2=4, so this is
            // Substring(1, 3) = "001". "[]" gives an empty code.
            string upr_no = gs.Substring(n1 + 1, n2 - n1 - 1);
            if (upr_no == "")
            {
                strResult = "必须引用价格代号！";
                return strResult;
            }

            // The code must match an existing channel in the local MARKET_CHL data.
            DataRow rowChlItem = base.DataAssistant.LocalDataAssistant("MARKET_CHL").Find(upr_no);
            if (rowChlItem == null)
            {
                strResult = "营销通路不存在！";
                return strResult;
            }

            if (upr_no == this.txt_salway.Text.Trim())
            {
                strResult = "公式不能引用通路本身！";
                return strResult;
            }

            // Set only after every check passes, so a failed check leaves the earlier value in
            // place.
            gs_item = upr_no;

            return strResult;
        }



        /// <summary>
        /// 数据有效性检查，true 有效
        /// </summary>
        /// <returns></returns>
        private bool CheckDataOK()
        {
            bool bResult = true;

            //品牌
            if (txtmrk.Text.Trim() == "")
            {
                CMessageBox.Show("请输入品牌");
                return false;
            }
            //检查是否存在
            if (!base.DataAssistant.LocalDataAssistant("MARK").IsExists(txtmrk, new object[] { txtmrk.Text.Trim() }, "品牌不存在!"))
            {
                // A brand that is not found is cleared so the user must enter it again.
                this.txtmrk.Text = "";
                return false;
            }


            //营销通路
            if (txt_salway.Text.Trim() == "")
            {
                CMessageBox.Show("请输入营销通路");
                return false;
            }


            //检查是否存在
            if (!base.DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(this.txt_salway, new object[] { this.txt_salway.Text }, "营销通路不存在！"))
            {
                this.txt_salway.Text = "";
                return false;
            }



            if (txt_gs.Text.Trim() == "")
            {
                CMessageBox.Show("价格公式不能为空!");
                return false;
            }

            // Must run before the request is built, because it fills gs_item.
            string strGs = this.checkgs(this.txt_gs.Text.Trim());
            // 公式格式不正确
            if (strGs != "")
            {
                CMessageBox.Show(strGs);
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// 点击确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!CheckDataOK())
                return;

            PriratecDataSet sds = new PriratecDataSet();


            // The progress form is disposed when this block ends, before any result message
            // appears.
            using (CGuageForm gf = new CGuageForm(""))
            {
                gf.Show();

                gf.Title = "正在新增数据...";

                gf.Value = 15;
                // Lets the progress form paint before the blocking server call.
                Application.DoEvents();

                Dictionary<string, Object> ht = new Dictionary<string, Object>();
                // These keys are the parameters the server reads; "T" marks the request as a batch
                // creation.
                ht["UP_BATCH_NEW"] = "T";
                ht["MRK"] = this.txtmrk.Text.Trim();
                ht["SAL_WAY"] = this.txt_salway.Text.Trim();
                ht["CALC_GS"] = txt_gs.Text.Trim();
                ht["GS_ITEM"] = gs_item;



                // The returned dataset replaces the empty one.
                sds = CDataSetDataManager.UpdateDataSet("Prdt_upr5.rem", sds, ht);

            }

            Application.DoEvents();
            // A failure comes back as an ERR_MSG extended property; without it the run counts as
            // done.
            if (sds.ExtendedProperties.ContainsKey("ERR_MSG"))
            {
                string errmsg = sds.ExtendedProperties["ERR_MSG"].ToString();
                CMessageBox.Show(errmsg);
                return;
            }
            CMessageBox.Show("批次新增完成！");




        }



        private void txt_salway_Enter(object sender, EventArgs e)
        {
            // Doubling quotes keeps the filter valid: brand O'K becomes MRK ='O''K'.
            this.txt_salway.RowFilter = "MRK ='" + this.txtmrk.Text.Trim().Replace("'", "''") + "'";
        }



        #region 卸载已分配的资源
        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion






    }
}
