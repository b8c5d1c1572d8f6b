/*
 * Collects a brand, a marketing channel and a price formula, checks them against local lookup
 * tables, and sends a batch-insert request to the remote "Prdt_upr5.rem" dataset manager.
 * btnOk_Click runs CheckDataOK, which ends by calling checkgs. checkgs stores the channel code the
 * formula references in gs_item, so validation must finish before the request dictionary is built.
 * Entering the channel box limits its lookup to the chosen brand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class CMUpBatch_New1 : CMForm
    { 
        public CMUpBatch_New1()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Channel code referenced by the formula. It is set only when checkgs passes, and
        /// otherwise keeps its last value.
        /// </summary>
        string gs_item = "";

        /// <summary>
        /// Returns an empty string when the formula is acceptable, else the message to show. Only
        /// the first "[" and first "]" are examined: for "[001]*1.1", n1=0 and n2=4, giving code
        /// "001".
        /// </summary>
        string checkgs(string gs)
        {
            string err = "";

            int n1 = gs.IndexOf("[");
            int n2 = gs.IndexOf("]");
            // n2 < n1 rejects text such as "]001[".
            if (n1 == -1 || n2 == -1 || n2 < n1)
            {
                err = "公式格式不正确,必须用符号[],引用价格代号，如[001]";
                return err ;
            }

            string prd_cls = gs.Substring(n1 + 1, n2 - n1 - 1);
            // "[]" yields an empty code.
            if (prd_cls == "")
            {
                err = "必须引用价格代号！";
                return err;
            }

            DataRow mk_row = DataAssistant.LocalDataAssistant("MARKET_CHL").Find (new object[] { prd_cls});
            if (mk_row == null) 
            {
                err = "营销通路不存在！";
                return err;
            }

            // A channel may not take its price from itself.
            if (prd_cls == txt_salway.Text.Trim())
            {
                err = "公式不能引用通路本身！";
                return err;
            }

            gs_item = prd_cls;

            return err;
        }

        /// <summary>
        /// Checks the brand, then the channel, then the formula, and stops at the first failure. A
        /// failed lookup clears the offending box.
        /// </summary>
        private bool CheckDataOK()
        {
            bool isRight = true;

            if (txtmrk.Text.Trim() == "")
            {
                CMessageBox.Show("请输入品牌");
                return false;
            }

            if (
                    !(
                        DataAssistant.LocalDataAssistant("MARK").IsExists(txtmrk,
                        new object[]{txtmrk.Text.Trim()},
                        "品牌不存在!"))) 
            {
                txtmrk.Text = "";
               return false;
            }

            if (txt_salway.Text.Trim() == "")
            {
                CMessageBox.Show("请输入营销通路");
                return false;
            }

            if (
                    !(
                        DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(txt_salway,
                        new object[] { txt_salway.Text },
                        "营销通路不存在！"))) 
            {
                txt_salway.Text = "";
                 return false;
            }

            if (txt_gs.Text.Trim() == "")
            {
                CMessageBox.Show("价格公式不能为空!");
                return false;
            }

            string err = checkgs(txt_gs.Text.Trim());
            if (err != "") 
            {
                CMessageBox.Show(err);
                return false;
            }

            return isRight;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //需要确保数据没有问题
            if (!CheckDataOK())
            {
                return;
            }

            PriratecDataSet ds = new PriratecDataSet();

            using (CGuageForm gf = new CGuageForm(""))
            {
                gf.Show();
                gf.Title = "正在新增数据...";
                gf.Value = 15;

                // Lets the gauge paint before the blocking remote call.
                Application.DoEvents();

                Dictionary<string , object > dic2 = new Dictionary<string , object >();
                // The "T" flag and the validated values form the request parameters.
                dic2["UP_BATCH_NEW"] = "T";
                dic2["MRK"] = txtmrk.Text.Trim();
                dic2["SAL_WAY"] = txt_salway.Text.Trim();
                dic2["CALC_GS"] = txt_gs.Text.Trim();
                dic2["GS_ITEM"] = gs_item;

                ds = CDataSetDataManager.UpdateDataSet("Prdt_upr5.rem", ds, dic2);
            }

            Application.DoEvents();

            // A server-side failure comes back as the ERR_MSG extended property.
            if (ds.ExtendedProperties.ContainsKey("ERR_MSG"))
            {
                string err = ds.ExtendedProperties["ERR_MSG"].ToString();
                CMessageBox.Show(err);
                return;
            }
            CMessageBox.Show("批次新增完成！");
        }

        private void txt_salway_Enter(object sender, EventArgs e)
        {
            //只显示自己的的营销通路
            txt_salway.RowFilter = "MRK ='" + txtmrk.Text.Trim().Replace("'", "''") + "'";
        }

    }
}
