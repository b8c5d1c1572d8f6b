/*
 * Builds, issues, records and cancels tax invoices for one source bill, and checks bills before
 * invoicing. The two request builders turn Prdt_result and the buyer, seller, note and total
 * fields into a MonInteTicketEntity.InvoiceTax_In, then send it to the tax machine selected in
 * cmb_machineNO through MonInteTicketHelper.AddInvoiceTax. Saving and cancelling call
 * CDataSetDataManager.UpdateDataSet on "SYSINV_PARAM.rem" with a dictionary whose key names the
 * operation. The red-flush handler has to run before a builder for the original invoice's code and
 * number to go out. The test-print dialog can replace Prdt_result before a build. The Check
 * methods query the database with text built through SqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonHelper;
using Priratec.Design;
using Priratec.Windows.Forms.UC;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms.UC
{
    #region 文档说明

    //功能描述:开票窗体

    #endregion

    public partial class MonInteTicket1 : CMForm, IDesDesign
    {
        #region 打印按钮点击事件

        /// <summary>
        /// 将字符串中的单引号转义后用于SQL文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: it's
            // becomes it''s. Null comes back as null, and C# concatenation turns a null into
            // nothing, so the query then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 在数据库中查询发票表中是否已经作废
        /// </summary>
        /// <returns></returns>
        private bool IsCancel()
        {
            // Bill id, bill number and the invoice number shown in cLab_No together pick the
            // INV_NO row, so cLab_No must already hold the number when this runs.
            string bil_id = this.BilID;
            string bil_no = this.BilNO;
            string invNo = this.cLab_No.Text; //发票号
            //在sql 中查询作废状态
            string sql = "SELECT COUNT(*) FROM INV_NO where BIL_ID='" + SqlText(bil_id) + "' AND BIL_NO='" + SqlText(bil_no) + "' and  INV_NO='" + SqlText(invNo) + "' AND isnull(CANCEL_DD,'')='' ";

            // The result is true when the count is zero, meaning no matching row still has an
            // empty CANCEL_DD. That covers a row that was cancelled and also an invoice number
            // that was never recorded.
            int ret = sql.GetInt();
            return ret <= 0;
        }

        /// <summary>
        /// 保存开票信息
        /// </summary>
        /// <param name="is_async"></param>
        /// <param name="inv_code"></param>
        /// <param name="info_bill_num"></param>
        /// <param name="inv_no"></param>
        /// <param name="inv_dd"></param>
        /// <param name="inv_ym"></param>
        /// <returns></returns>
        private bool cBut_print_Click_vii(bool is_async, string inv_code, string info_bill_num, string inv_no, string inv_dd, int inv_ym)
        {
            PriratecDataSet ds = new PriratecDataSet();

            // Each helper gets the same invoice arguments, so the header table, the line table and
            // the write table all describe one invoice. Only the header builder receives inv_ym,
            // and INV_Write_Add receives only the number.
            DataTable dtI = INV_NO_Add(is_async, inv_code, info_bill_num, inv_no, inv_dd, inv_ym);
            DataTable dt1 = INV_NO1_Add(is_async, inv_code, info_bill_num, inv_no, inv_dd);
            DataTable dtw = INV_Write_Add(inv_no);

            ds.Tables.Add(dtI);
            ds.Tables.Add(dt1);
            ds.Tables.Add(dtw);

            Dictionary<string, object> p = new Dictionary<string, object>();
            // The dictionary carries one operation key whose value equals its name. is_async picks
            // the async insert operation over the normal insert for the same three tables.
            if (is_async)//是异常的
            {
                p.Add("INV_NO_ASYNC_INSERT", "INV_NO_ASYNC_INSERT");
            }
            else
            {
                p.Add("INV_NO_INSERT", "INV_NO_INSERT");
            }

            #region 异常处理 目地：如果走到异常部分，已经成功生成发票号码，把错误的发票号码保存到INV_NO_ASYNC和INV_NO1_ASYNC表中
            string SAVE_ASYNC_MESSAGE = "已成功生成发票号码，但由于存入数据库时发生非预期的异常，\n本次开票信息已存入发票异常备份数据库，请退出当前开票窗口，\n重新进入开票窗口，点击打印，系统会自动补入数据库对应的发票信息！";
            try
            {
                // Only ER bills attach the extended property IsOne, set to "T" or "F" from
                // IsOpenTicketByOne for the selected machine and department. A machine must be
                // selected, because calling ToString on a null SelectedValue throws.
                if (this.BilID == "ER")
                {
                    String tax_no = this.cmb_machineNO.SelectedValue.ToString();//获取相关税控机
                    bool one = MonInteBLL.IsOpenTicketByOne(tax_no, this.DEP);
                    ds.ExtendedProperties.Add("IsOne", one ? "T" : "F");

                }

                // The returned dataset replaces ds. An error flag on it and any exception thrown
                // by the call both show the same message and return false, so the caller cannot
                // tell the two apart. The method returns true only when the update finishes with
                // no errors.
                ds = CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", ds, p);//调用数据帮助类更新数据集
                if (ds.HasErrors)//数据集更新错误
                {
                    CMessageBox.Show(SAVE_ASYNC_MESSAGE, "提示");
                    return false;
                }
            }
            catch (Exception)
            {
                CMessageBox.Show(SAVE_ASYNC_MESSAGE, "提示");
                return false;
            }
            #endregion //异常处理 目地：如果走到异常部分，已经成功生成发票号码，把错误的发票号码保存到INV_NO_ASYNC和INV_NO1_ASYNC表中
            return true;
        }
        #region 打印按钮点击事件，指定开票凭单编号
        /// <summary>
        /// 打印按钮点击事件
        /// </summary>
        /// <returns></returns>
        private ReturnMessage cBut_print_Click_v(string invNO)
        {
            // Builds the request with a bill number supplied by the caller. Apart from where that
            // number comes from, it follows the same field rules as cBut_print_Click_vi.
            MonInteTicketEntity.InvoiceTax_In inInfo = new MonInteTicketEntity.InvoiceTax_In();
            //开票的开票凭单编号  string
            inInfo.infoBillNumber = invNO;
            //开票种类编号  short
            inInfo.infoKind = this.infoKind;
            //购货方名称 string
            inInfo.cName = this.title_buy;
            //购货方地址及电话   string   非必填
            inInfo.cAddress = this.buy_adr + this.buy_tel;
            //购货方开户行及账号   string   非必填
            inInfo.cBank = this.buy_kh_bank + this.buy_id_code;
            //购货方纳标识号   string   
            inInfo.cTaxCode = this.uni_no_buy;

            //税率  short   非必填
            short taxRate = 0;
            DataTable prs_result = this.Prdt_result;
            int rc;
            DataTable vw;
            // The header tax rate comes from the lines. One row gives its own tax_rto. With
            // several rows, ToTable(true, …) keeps the distinct tax_rto values, and the rate is
            // used only if exactly one remains. For example, rates 13, 13, 13 give 13, while 13
            // and 9 give 0.
            if (prs_result != null && prs_result.Rows.Count > 0)
            {
                rc = prs_result.Rows.Count;
                if (rc == 1)
                {
                    taxRate = this.Prdt_result.Rows[0]["tax_rto"].ToString().Convert2Short();
                }
                else
                {
                    vw = prs_result.DefaultView.ToTable(true, new string[] { "tax_rto" });
                    if (vw != null && vw.Rows.Count == 1)
                    {
                        taxRate = vw.Rows[0]["tax_rto"].ToString().Convert2Short();
                    }
                }
            }
            inInfo.taxRate = taxRate;
            //开票人   string   非必填
            inInfo.cashier = this.cLab_SK.Text;
            //复核人   string   非必填
            inInfo.checker = this.cLab_HH.Text;
            //收款员   string   非必填
            String o_k01 = this.cLab_KB.Text;
            // Trim means text made only of spaces also counts as empty and is replaced by the
            // fixed placeholder.
            if (this.cLab_KB.Text.Trim().Length == 0)
            {
                o_k01 = "无";
            }
            inInfo.invoicer = o_k01;
            //清单名称 string 20    必填
            string listName = string.Empty;
            // More than eight lines switch on the list label. Nine rows set it, eight or fewer
            // leave it empty.
            if (Prdt_result != null && Prdt_result.Rows.Count > 8)
            {
                listName = "详见销货清单";
            }

            inInfo.listName = listName;
            //销货方地址及电话   string 100   非必填
            inInfo.sAddress = this.sal_adr + this.sal_tel;
            //销货方开户行及账号   string 100   非必填
            inInfo.sBank = this.sal_kh_bank + this.sal_id_code;

            //备注  string 250 非必填 + 小红票备注
            inInfo.notes = this.txt_rem.Text;

            // The second note is appended on its own line. Remark "A" with note "B" gives "A\nB",
            // and an empty remark gives just "B". txt_note holds the red-flush text written by
            // cBut_HZ_Click.
            if (!String.IsNullOrEmpty(this.txt_note.Text))
            {
                if (!String.IsNullOrEmpty(inInfo.notes))
                {
                    inInfo.notes += "\n";
                }
                inInfo.notes += this.txt_note.Text;
            }

            List<MonInteTicketEntity.InvoiceTax_details> detailsList = new List<MonInteTicketEntity.InvoiceTax_details>();

            //序号 int
            int seq = 1;
            decimal amt_s_result = 0m;
            foreach (DataRow itemdr in Prdt_result.Rows)
            {
                MonInteTicketEntity.InvoiceTax_details info = new MonInteTicketEntity.InvoiceTax_details();

                // With BilTaxID 2 the amount comes from the amt column; any other value uses
                // AMTN_NET. Math.Round with two digits rounds a midpoint to even, so 2.345 becomes
                // 2.34 and 2.355 becomes 2.36.
                if (this.BilTaxID == 2)
                {
                    amt_s_result = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["amt"].ToString()), 2);
                    info.amount = amt_s_result.ToString();
                }
                else
                {
                    amt_s_result = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["AMTN_NET"].ToString()), 2);
                    info.amount = amt_s_result.ToString();
                }

                //货物或应税劳务、服务名称 string 92
                info.goodsName = itemdr["prd_name"].ToString();

                //开票时的商品的计量单位 string 22
                if (itemdr.Table.Columns.Contains("UNIT_FP") && string.IsNullOrEmpty(itemdr["unit_fp"].ToString()) && string.IsNullOrEmpty(itemdr["qty"].ToString()))
                {
                    info.unit = string.Empty;
                    info.number = "0";
                    info.price = "0";
                }
                else
                {
                    if (itemdr.Table.Columns.Contains("UNIT_FP"))
                    {
                        if (string.IsNullOrEmpty(itemdr["unit_fp"].ToString()))
                        {
                            // Writing "1" into the row changes Prdt_result itself, so later builds
                            // and the grid see the defaulted unit code as well.
                            itemdr["unit_fp"] = "1";
                            info.unit = MonInteBLL.GetUnitName(itemdr["prd_no"].ToString(), itemdr["unit_fp"].ToString());
                        }
                        else if (itemdr["unit_fp"].ToString() == "1" || itemdr["unit_fp"].ToString() == "2" || itemdr["unit_fp"].ToString() == "3")
                        {
                            info.unit = MonInteBLL.GetUnitName(itemdr["prd_no"].ToString(), itemdr["unit_fp"].ToString());
                        }
                        else
                        {
                            info.unit = itemdr["unit_fp"].ToString();
                        }
                    }

                    // Quantity and unit price go out as the row value's string form, with no
                    // rounding. Only a blank value becomes "0".
                    if (!String.IsNullOrEmpty(itemdr["qty"].ToString()))
                    {
                        info.number = itemdr["qty"].ToString();
                    }
                    else
                    {
                        info.number = "0";
                    }

                    if (!String.IsNullOrEmpty(itemdr["up"].ToString()))
                    {
                        info.price = itemdr["up"].ToString();
                    }
                    else
                    {
                        info.price = "0";
                    }
                }

                info.priceKind = this.BilPriceKind;

                //规格型号 String 40
                info.standard = itemdr["SPC"].ToString();

                //税率 decimal 非必填
                short tax_rto = CommonHelper.Convert2Short(itemdr["tax_rto"].ToString());//由前台传入
                info.taxRate = tax_rto;
                info.taxItem = string.Empty;
                //税额 double
                info.taxAmount = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["tax"].ToString()), 2).ToString();

                info.discountFlag = "0";
                info.discountRate = string.Empty;

                info.sequence = seq;
                info.goodsNoVer = "28.0";

                // The row's TaxCode passes through MonInteBLL.GetTaxCode before it is sent.
                // goodsNoVer above is a fixed literal that goes on every line.
                info.goodsTaxNo = MonInteBLL.GetTaxCode(itemdr["TaxCode"].ToString());
                int yhzc_flag = CommonHelper.Convert2Int(itemdr["YHZC_FLAG"].ToString());
                // Without a preference flag, a zero rate gets zeroTax "3" and any other rate gets
                // an empty zeroTax. For example, flag 0 with rate 0 gives "3", and flag 0 with
                // rate 13 gives "".
                if (yhzc_flag == 0)//未勾选增值税优惠政策
                {
                    //优惠政策 1：有 0：无    规则：如果没有勾选[免税标志]，[优惠政策标志]预设为'0'。如果有勾选[免税标志]，[优惠政策标志]预设'1'。
                    info.taxPre = "0";
                    if (tax_rto == 0)
                    {
                        info.taxPreCon = string.Empty;
                        info.zeroTax = "3";//零税率标识，1:出口零税率 2:免税 3:非零税率
                    }
                    else
                    {
                        info.taxPreCon = string.Empty;
                        info.zeroTax = string.Empty;
                    }
                }
                else
                {
                    string yhzc = itemdr["YHZC_NR"].ToString();
                    info.taxPre = "1";
                    // The code in YHZC_NR becomes text through chained Replace calls: "2" gives
                    // 不征税, and zeroTax keeps "2". The "3" replacement runs last, so the 3 inside
                    // its own replacement text is not rewritten again.
                    info.taxPreCon = yhzc.Replace("1", "免税").Replace("2", "不征税").Replace("3", "超税负3%即征即退");
                    info.zeroTax = yhzc;
                    if (yhzc == "3")//如果是非零税率，该字段置为空字符串
                    {
                        info.zeroTax = string.Empty;
                    }
                }

                info.cropGoodsNo = string.Empty;
                info.taxDeduction = string.Empty;
                seq++;
                detailsList.Add(info);
            }

            // The array keeps the line order of Prdt_result, and the sequence numbers match that
            // order.
            inInfo.details = detailsList.ToArray();

            //不含税总金额：Double
            inInfo.totalAmount = CommonHelper.Convert2Double(this.cLab_amt_net.Text);
            //税额合计：double 
            inInfo.totalTaxAmount = CommonHelper.Convert2Double(this.cLab_tax.Text);

            // These two fields are filled only by cBut_HZ_Click from RedFlushInfo. Until it has
            // run with a non-null result, they keep whatever value they already hold.
            inInfo.correspondingNumber = this.DY_LANPIAO_NO;
            inInfo.correspondingTypeCode = this.DY_LANPIAO_DH;
            inInfo.discountFlag = 0;
            inInfo.negativeFlag = this.IsHongChong ? 1 : 0;
            inInfo.negNoticeNo = string.Empty;
            {
                String tax_no = this.cmb_machineNO.SelectedValue.ToString();//获取相关税控机
                {
                    // The helper's ReturnMessage goes back to the caller unchanged. Nothing is
                    // saved to the database here; saving is a separate step in
                    // cBut_print_Click_vii.
                    return MonInteTicketHelper.AddInvoiceTax(inInfo, tax_no, this.DEP);//调用开发票接口
                }

            }
        }
        #endregion //打印按钮点击事件，指定开票凭单编号
        #region 打印按钮点击事件，自动生成开票凭单编号
        /// <summary>
        /// 打印按钮点击事件
        /// </summary>
        /// <returns></returns>
        private ReturnMessage cBut_print_Click_vi()
        {
            MonInteTicketEntity.InvoiceTax_In inInfo = new MonInteTicketEntity.InvoiceTax_In();

            //开票的开票凭单编号  string
            inInfo.infoBillNumber = CommonHelper.GetInvNO();
            //开票种类编号  short
            inInfo.infoKind = this.infoKind;
            //购货方名称 string
            inInfo.cName = this.title_buy;
            //购货方纳标识号   string   
            inInfo.cTaxCode = this.uni_no_buy;
            //购货方地址及电话   string   非必填
            inInfo.cAddress = this.buy_adr + this.buy_tel;
            //购货方开户行及账号   string   非必填
            inInfo.cBank = this.buy_kh_bank + this.buy_id_code;

            //税率  short   非必填
            short taxRate = 0;
            DataTable prs_result = this.Prdt_result;
            int rc;
            DataTable vw;
            // Same header tax-rate rule: one distinct tax_rto across the lines is used, and
            // anything else leaves 0.
            if (prs_result != null && prs_result.Rows.Count > 0)
            {
                rc = prs_result.Rows.Count;
                if (rc == 1)
                {
                    taxRate = this.Prdt_result.Rows[0]["tax_rto"].ToString().Convert2Short();
                }
                else
                {
                    vw = prs_result.DefaultView.ToTable(true, new string[] { "tax_rto" });
                    if (vw != null && vw.Rows.Count == 1)
                    {
                        taxRate = vw.Rows[0]["tax_rto"].ToString().Convert2Short();
                    }
                }
            }
            inInfo.taxRate = taxRate;
            //开票人   string   非必填
            inInfo.cashier = this.cLab_SK.Text;
            //复核人   string   非必填
            inInfo.checker = this.cLab_HH.Text;
            //收款员   string   非必填
            String o_k01 = this.cLab_KB.Text;
            if (this.cLab_KB.Text.Trim().Length == 0)
            {
                o_k01 = "无";
            }
            inInfo.invoicer = o_k01;
            //清单名称 string 20    必填
            string listName = string.Empty;
            if (Prdt_result != null && Prdt_result.Rows.Count > 8)
            {
                listName = "详见销货清单";
            }

            inInfo.listName = listName;
            //销货方地址及电话   string 100   非必填
            inInfo.sAddress = this.sal_adr + this.sal_tel;
            //销货方开户行及账号   string 100   非必填
            inInfo.sBank = this.sal_kh_bank + this.sal_id_code;

            //备注  string 250 非必填 + 小红票备注
            inInfo.notes = this.txt_rem.Text;

            if (!String.IsNullOrEmpty(this.txt_note.Text))
            {
                if (!String.IsNullOrEmpty(inInfo.notes))
                {
                    inInfo.notes += "\n";
                }
                inInfo.notes += this.txt_note.Text;
            }


            List<MonInteTicketEntity.InvoiceTax_details> detailsList = new List<MonInteTicketEntity.InvoiceTax_details>();

            //序号 int
            int seq = 1;
            decimal amt_s_result = 0;
            //表体里方法
            foreach (DataRow itemdr in Prdt_result.Rows)
            {
                MonInteTicketEntity.InvoiceTax_details info = new MonInteTicketEntity.InvoiceTax_details();

                if (this.BilTaxID == 2)
                {
                    amt_s_result = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["amt"].ToString()), 2);
                    info.amount = amt_s_result.ToString();
                }
                else
                {
                    amt_s_result = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["AMTN_NET"].ToString()), 2);
                    info.amount = amt_s_result.ToString();
                }

                //货物或应税劳务、服务名称 string 92
                info.goodsName = itemdr["prd_name"].ToString();

                //开票时的商品的计量单位 string 22
                if (itemdr.Table.Columns.Contains("UNIT_FP") && itemdr["unit_fp"].ToString() == "" && itemdr["qty"].ToString() == "")
                {
                    info.unit = string.Empty;
                    info.number = "0";
                    info.price = "0";
                }
                else
                {
                    if (itemdr.Table.Columns.Contains("UNIT_FP"))
                    {
                        if (string.IsNullOrEmpty(itemdr["unit_fp"].ToString()))
                        {
                            // As in the other builder, a blank unit_fp is written back into the
                            // row as "1".
                            itemdr["unit_fp"] = "1";
                            info.unit = MonInteBLL.GetUnitName(itemdr["prd_no"].ToString(), itemdr["unit_fp"].ToString());
                        }
                        else if (itemdr["unit_fp"].ToString() == "1" || itemdr["unit_fp"].ToString() == "2" || itemdr["unit_fp"].ToString() == "3")
                        {
                            info.unit = MonInteBLL.GetUnitName(itemdr["prd_no"].ToString(), itemdr["unit_fp"].ToString());
                        }
                        else
                        {
                            info.unit = itemdr["unit_fp"].ToString();
                        }
                    }
                    // A blank quantity or price is sent as "0"; otherwise the raw string is sent.
                    info.number = String.IsNullOrEmpty(itemdr["qty"].ToString()) ? "0" : itemdr["qty"].ToString();
                    info.price = String.IsNullOrEmpty(itemdr["up"].ToString()) ? "0" : itemdr["up"].ToString();
                }


                info.priceKind = this.BilPriceKind;

                //规格型号 String 40
                info.standard = itemdr["SPC"].ToString();

                short tax_rto = CommonHelper.Convert2Short(itemdr["tax_rto"].ToString());//由前台传入
                info.taxRate = tax_rto;
                info.taxItem = string.Empty;
                //税额 double
                info.taxAmount = System.Math.Round(CommonHelper.Convert2Decimal(itemdr["tax"].ToString()), 2).ToString();

                info.discountFlag = "0";
                info.discountRate = string.Empty;

                info.sequence = seq;
                info.goodsNoVer = "28.0";

                info.goodsTaxNo = MonInteBLL.GetTaxCode(itemdr["TaxCode"].ToString());
                int yhzc_flag = CommonHelper.Convert2Int(itemdr["YHZC_FLAG"].ToString());
                if (yhzc_flag == 0)//未勾选增值税优惠政策
                {
                    //优惠政策 1：有 0：无    规则：如果没有勾选[免税标志]，[优惠政策标志]预设为'0'。如果有勾选[免税标志]，[优惠政策标志]预设'1'。
                    info.taxPre = "0";
                    if (tax_rto == 0)
                    {
                        info.taxPreCon = string.Empty;
                        info.zeroTax = "3";//零税率标识，1:出口零税率 2:免税 3:非零税率
                    }
                    else
                    {
                        info.taxPreCon = string.Empty;
                        info.zeroTax = string.Empty;
                    }
                }
                else
                {
                    string yhzc = itemdr["YHZC_NR"].ToString();
                    info.taxPre = "1";
                    // Same mapping as the other builder. YHZC_NR "1" gives 免税, and a "3" empties
                    // zeroTax.
                    info.taxPreCon = yhzc.Replace("1", "免税").Replace("2", "不征税").Replace("3", "超税负3%即征即退");
                    info.zeroTax = yhzc;
                    if (yhzc == "3")//如果是非零税率，该字段置为空字符串
                    {
                        info.zeroTax = string.Empty;
                    }
                }

                info.cropGoodsNo = string.Empty;
                info.taxDeduction = string.Empty;
                seq++;
                detailsList.Add(info);
            }

            inInfo.details = detailsList.ToArray();

            //不含税总金额：Double
            inInfo.totalAmount = CommonHelper.Convert2Double(this.cLab_amt_net.Text);
            //税额合计：double 
            inInfo.totalTaxAmount = CommonHelper.Convert2Double(this.cLab_tax.Text);

            inInfo.correspondingNumber = this.DY_LANPIAO_NO;
            inInfo.correspondingTypeCode = this.DY_LANPIAO_DH;
            inInfo.discountFlag = 0;
            // IsHongChong is the only input to the negative flag: 1 for a red-flush invoice, 0
            // otherwise.
            inInfo.negativeFlag = this.IsHongChong ? 1 : 0;
            inInfo.negNoticeNo = string.Empty;
            {
                String tax_no = this.cmb_machineNO.SelectedValue.ToString();//获取相关税控机
                {
                    return MonInteTicketHelper.AddInvoiceTax(inInfo, tax_no, this.DEP);//调用开发票接口
                }
            }


        }
        #endregion //打印按钮点击事件，自动生成开票凭单编号
        #endregion //打印按钮点击事件
        #region 红冲按钮点击事件
        /// <summary>
        /// 红冲按钮点击事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBut_HZ_Click(Object sender, EventArgs e)
        {
            // The Enabled check makes a direct call to this handler do nothing while the button is
            // disabled.
            if (this.cBut_HZ.Enabled == false)
            {
                return;
            }

                // The shown message says red flushing needs the net amount, tax and total all
                // below zero. The actual test is IsAllowHZ.
                if (!this.IsAllowHZ())
                {
                    CMessageBox.Show("未税本位币、税额、合计均小于0时，才可以打开！");
                    return;
                }

                String amt_Net = this.cLab_amt_net.Text;
                String tax = this.cLab_tax.Text;
                String AmtTotal = this.cLab_amt_s.Text;
                // Check06_ByRedFlush receives the label totals and the previous RedFlushInfo. Its
                // result replaces the property even when it is null, so a null result drops
                // earlier red-flush data from the property.
                String[] RedFlushInfo = this.Check06_ByRedFlush(amt_Net, tax, AmtTotal, this.RedFlushInfo);
                this.RedFlushInfo = RedFlushInfo;
                
                string info = string.Empty;
                if (RedFlushInfo != null)
                {
                    // Index 0 is the notice number, 1 the invoice code and 2 the invoice number.
                    // The code goes to DY_LANPIAO_DH and the number to DY_LANPIAO_NO, which the
                    // builders send as correspondingTypeCode and correspondingNumber. A non-null
                    // array needs at least three elements.
                    info = "红冲通知单号：" + RedFlushInfo[0] + "\r\n发票代码：" + RedFlushInfo[1] + "\r\n发票号码：" + RedFlushInfo[2] + "\r\n";
                    this.TONGZI_NO = RedFlushInfo[0];
                    this.DY_LANPIAO_NO = RedFlushInfo[2];
                    this.DY_LANPIAO_DH = RedFlushInfo[1];
                }

                // txt_note is always overwritten, and it is left empty when no red-flush data came
                // back. The builders append this text to the invoice notes.
                this.txt_note.Text = info;
     
        }
        #endregion
        #region 测试打印按钮点击事件
        /// <summary>
        /// 测试打印按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBut_CD_Click(object sender, EventArgs e)
        {
            // The flag is set to 1 before the dialog opens, so the dialog receives printType 1.
            // Afterwards it stays 1 on OK and drops to 0 for any other result.
            SALIST_FLAG = 1;
            DataTable dt = this.Prdt_result;
            using (MonInteTicketList1 cf = new MonInteTicketList1())
            {
                cf.infoKind = this.infoKind;
                cf.BilID = this.BilID;
                cf.BilTaxID = this.BilTaxID;
                // The bill totals are held as strings and converted to decimals for the dialog.
                cf.BIL_AMT_NET = CommonHelper.Convert2Decimal(this.BilTotal_Amtn);
                cf.BIL_TAX = CommonHelper.Convert2Decimal(this.BilTotal_Tax);
                cf.BIL_AMT = CommonHelper.Convert2Decimal(this.BilTotal_Amt);
                cf.BilStatic = BilStatic;
                cf.BilInvCode = this.cLab_DM.Text;
                cf.BilInvNo = this.cLab_No.Text;
                cf.Prdt = dt;
                cf.printType = (short)this.SALIST_FLAG;
                String tax_no = this.cmb_machineNO.SelectedValue.ToString();//获取相关税控机
                cf.TaxMNO = tax_no;
                cf.DEP = this.DEP;
                // ShowDialog blocks until the dialog closes. The using block disposes the dialog
                // only after cf.Prdt has been read.
                DialogResult v = cf.ShowDialog();
                if (v == DialogResult.OK)
                {
                    // On OK the dialog's table replaces Prdt_result, and the grid and totals are
                    // rebuilt from it, so the next build sends the edited lines and label totals.
                    this.Prdt_result = cf.Prdt;
                    this.SALIST_FLAG = 1;
                    this.BindData(Prdt_result);
                    this.SetTotal(Prdt_result);
                }
                else
                {
                    this.SALIST_FLAG = 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// Cancels the current invoice on the tax machine. The steps run in order: confirm with the
        /// user, require code and number, call CancelTax, record the cancel in the database, update
        /// the source bill, clear the fields, then close the form.
        /// </summary>
        private void cBut_ZH_Click(Object sender, EventArgs e)
        {
            if (this.cBut_ZH.Enabled == false)
            {
                return;
            }
            //询问是否要作废发票
            DialogResult r1 = CMessageBox.Show("是否要作废发票号码？", "提示", MessageBoxButtons.YesNo);
            if (r1 == DialogResult.No)
            {
                return;
            }
            #region 前提条件
            // Both the invoice code and the number must be non-empty before any request is built.
            if (string.IsNullOrEmpty(this.infoTypeCode))
            {
                CMessageBox.Show("要作废的发票代码，不能为空！", "提示");
                return;
            }
            if (string.IsNullOrEmpty(this.infoNumber))
            {
                CMessageBox.Show("要作废的发票号码，不能为空！", "");
                return;
            }
            #endregion
            MonInteTicketEntity.CancelTax_In Info = new MonInteTicketEntity.CancelTax_In();
            //开票种类编号  short
            Info.infoKind = this.infoKind;
            //发票代码
            Info.infoTypeCode = this.infoTypeCode;
            //发票号码
            Info.infoNumber = this.infoNumber;
            {
                String tax_no = this.cmb_machineNO.SelectedValue.ToString();//获取相关税控机
                {
                    // When the machine reports a failure, the method returns before any database
                    // write.
                    ReturnMessage retMsg = MonInteTicketHelper.CancelTax(Info, tax_no, this.DEP);
                    if (!retMsg.RetIsSucess)
                    {
                        CMessageBox.Show("作废出错：" + retMsg.RetMsg, "提示");
                        return;
                    }
                    //向SQL返回相关值并修改表
                    DataTable dt_write = this.INV_Write_Add(infoNumber);
                    Dictionary<string, object> p = new Dictionary<string, object>();
                    p.Add("INV_NO_UPDATE_CANCEL", "INV_NO_UPDATE_CANCEL");
                    p.Add("BIL_ID", this.BilID);
                    p.Add("BIL_NO", this.BilNO);
                    p.Add("INV_NO", this.infoNumber);
                    p.Add("ITM", this.ITM);
                    p.Add("BIL_WRITE", dt_write);
                    CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", null, p);

                    #region 更改作废标识，向SQL返回相关值并修改表
                    // The machine's message is shown only after the database update. r1 is reused
                    // to hold the result of that message box.
                    r1 = CMessageBox.Show(retMsg.RetMsg, "提示");
                    // Passing an empty number clears the stored invoice number on LX and ER bills;
                    // the other bill types only reload. It runs before Set_Clear_Static, which
                    // blanks infoNumber.
                    this.UC_Form_SetInvno("");
                    Set_Clear_Static();
                    // The form records "作废" in AccessibleDescription just before closing.
                    this.AccessibleDescription = "作废";
                    this.Close();
                    #endregion
                }
            }
        }

        /// <summary>
        /// 清空发票代码和编号
        /// </summary>
        private void Set_Clear_Static()
        {
            // Both labels and both backing properties are blanked, then Set_But_ZH runs so the
            // button state follows the cleared values.
            this.cLab_DM.Text = "";
            this.cLab_No.Text = "";
            this.infoTypeCode = "";
            this.infoNumber = "";
            this.Set_But_ZH();
        }

        #region 窗体私有属性
        /// <summary>
        /// 是否作废
        /// </summary>
        public Boolean IsZH
        {
            get;
            set;
        }

        public Boolean IsViewDZ
        {
            get;
            set;
        }

        public string Ret_Inv_No
        {
            get
            {
                // Each read runs a query. The number given to the setter comes back only through
                // this lookup for an INV_NO row with that number and an empty CANCEL_DD. The
                // setter just stores the raw value.
                string sql = "SELECT INV_NO FROM INV_NO where INV_NO = '" + SqlText(_ret_inv_no) + "' AND ISNULL(CANCEL_DD,'') = '' ";
                String info_bill_num = CommonHelper.GetString(sql);
                return info_bill_num;
            }
            set { _ret_inv_no = value; }
        }

        /// <summary>
        /// 设置_Bil_Static
        /// </summary>
        public Bil_Static BilStatic
        {
            get;
            set;
        }

        /// <summary>
        /// 设置UC_Form
        /// </summary>
        public CUserControl UC_Form
        {
            get;
            set;
        }

        /// <summary>
        /// 设置发票单据情况
        /// </summary>
        /// <param name="inv_no"></param>
        private void UC_Form_SetInvno(string inv_no)
        {
            // The switch picks a key string for chbkey.KeyLoad by bill type. A BilID outside these
            // cases does nothing at all.
            switch (this.BilID)
            {
                case "SA":
                case "SB":
                case "SD":
                    this.chbkey.KeyLoad("PS_ID=" + this.BilID + ";PS_NO=" + this.BilNO, false);
                    break;
                case "LN":
                case "LB":
                    this.chbkey.KeyLoad("BL_ID=" + this.BilID + ";BL_NO=" + this.BilNO, false);
                    break;
                case "LZ":
                case "LO":
                    this.chbkey.KeyLoad("LZ_ID=" + this.BilID + ";LZ_NO=" + this.BilNO, false);
                    break;
                // LX and ER write inv_no through UpdateDataSet before reloading, so the reload
                // reads the updated row. Their key strings use literal ids that equal BilID in
                // these cases.
                case "LX":
                    {
                        Dictionary<string, object> p = new Dictionary<string, object>();
                        p.Add("MF_LS_UPDATE_INVNO", "MF_LS_UPDATE_INVNO");
                        p.Add("BIL_ID", this.BilID);
                        p.Add("BIL_NO", this.BilNO);
                        p.Add("INV_NO", inv_no);
                        CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", null, p);

                        this.chbkey.KeyLoad("LS_ID=" + "LX" + ";LS_NO=" + this.BilNO, false);
                        break;
                    }

                case "ER":
                    {
                        Dictionary<string, object> p = new Dictionary<string, object>();
                        p.Add("TF_EXP_UPDATE_INVNO", "TF_EXP_UPDATE_INVNO");
                        p.Add("BIL_ID", this.BilID);
                        p.Add("BIL_NO", this.BilNO);
                        p.Add("ITM", this.ITM);
                        p.Add("INV_NO", inv_no);
                        CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", null, p);
                        this.chbkey.KeyLoad("EP_ID=" + "ER" + ";EP_NO=" + this.BilNO, false);
                        break;
                    }
                // OW and OD both load with the OW_ID and OW_NO key names.
                case "OW":
                    this.chbkey.KeyLoad("OW_ID=" + this.BilID + ";OW_NO=" + this.BilNO, false);
                    break;
                case "OD":
                    this.chbkey.KeyLoad("OW_ID=" + this.BilID + ";OW_NO=" + this.BilNO, false);
                    break;

            }
        }
        /// <summary>
        /// 调用开票窗口的作业类型
        /// </summary>
        public short infoKind
        {
            get;
            set;
        }

        private int inv_id
        {
            get
            {
                // The mapping is 0 → 32, 2 → 31 and 51 → 39. Any other infoKind gives -1.
                if (this.infoKind == 0)
                {
                    return 32;
                }
                else if (this.infoKind == 2)
                {
                    return 31;
                }
                else if (this.infoKind == 51)
                {
                    return 39;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// 调用开票窗口对应的发票代码
        /// </summary>
        private string infoTypeCode
        {
            get;
            set;
        }
        /// <summary>
        /// 调用开票窗口填入的发票号码
        /// </summary>
        private string infoNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 调用开票窗口对应的发票号码
        /// </summary>
        public string BilInvNO
        {
            get;
            set;
        }
        /// <summary>
        /// 价格类型
        /// </summary>
        public short BilPriceKind
        {
            get;
            set;
        }
        /// <summary>
        /// 客户代号
        /// </summary>
        public string BilCustNO
        {
            get;
            set;
        }
        /// <summary>
        /// 部门
        /// </summary>
        public string BilDep
        {
            get;
            set;
        }
        /// <summary>
        /// 单据代号
        /// </summary>
        public string BilID
        {
            get;
            set;
        }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BilNO
        {
            get;
            set;
        }
        /// <summary>
        /// 含税金额
        /// </summary>
        public string BilTotal_Amtn
        {
            get;
            set;
        }
        /// <summary>
        /// 含税金额对应的小数位数
        /// </summary>
        private int BilTotal_Amtn_poi
        {
            get
            {
                // Counts the digits after the first '.', so "123.45" gives 2, "100" gives 0 and
                // "5." gives 0. BilTotal_Amtn must not be null, because IndexOf would throw.
                int i = this.BilTotal_Amtn.IndexOf('.');
                if (i > -1)
                {
                    return this.BilTotal_Amtn.Length - i - 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 税额
        /// </summary>
        public string BilTotal_Tax
        {
            get;
            set;
        }
        /// <summary>
        /// 税额对应的小数位数
        /// </summary>
        private int BilTotal_Tax_poi
        {
            get
            {
                // Same digit count for the tax string. For example, "3.1" gives 1.
                int i = this.BilTotal_Tax.IndexOf('.');
                if (i > -1)
                {
                    return this.BilTotal_Tax.Length - i - 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public string BilTotal_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// 金额对应的小数位数
        /// </summary>
        private int BilTotal_Amt_poi
        {
            get
            {
                // Same digit count for the amount string. BilTotal_Amt must be non-null.
                int i = this.BilTotal_Amt.IndexOf('.');
                if (i > -1)
                {
                    return this.BilTotal_Amt.Length - i - 1;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 税别
        /// </summary>
        public int BilTaxID
        {
            get;
            set;
        }
        /// <summary>
        /// 标记SAlist_flag
        /// </summary>
        private int SALIST_FLAG
        {
            get;
            set;
        }
        /// <summary>
        /// 例外标志(用于在目标单据开发票失败，给查询作业，明细作业用，适用于组装品出货单，派车出货单等)
        /// 在货款回收模块实现，进行目标单据开发票后，失败时，自动生成相关异常记录（用于在目前单据开发票失败，给查询作业，明细作业用，适用于销货立账作业，其他转账申请单）
        /// </summary> 
        public bool IsExceptional
        {
            get;
            set;
        }
        /// <summary>
        ///  是否开红冲发票
        /// </summary>
        public bool IsHongChong
        {
            get;
            set;
        }

        /// <summary>
        /// 发票种类
        /// </summary>
        public string lzfs_TAX_ID1
        {

            get
            {
                #region o_XpInfo
                // The getter translates the stored lzfs: "1" gives "2", "2" and "3" give "1", and
                // anything else gives empty. So setting "1" and reading back returns "2".
                switch (lzfs)
                {
                    case "1":
                        return "2";
                    case "2":
                    case "3":
                        return "1";
                    default:
                        return string.Empty;

                }
                #endregion
            }

            set
            {
                // The setter stores the value untranslated. The mapping is applied only on read.
                lzfs = value;
            }


        }
        /// <summary>
        /// 红冲发票需要的数据{0通知单号码，1发票代码，2发票号码}
        /// </summary>
        public string[] RedFlushInfo
        {
            // Read with fixed indices 0 to 2 by cBut_HZ_Click.
            get;
            set;
        }

        /// <summary>
        /// 购买方名称
        /// </summary>
        private string title_buy
        {
            get;
            set;
        }
        /// <summary>
        ///  购买方纳税识别号
        /// </summary>
        private string uni_no_buy
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方地址
        /// </summary>
        private string buy_adr
        {
            get;
            set;
        }
        /// <summary>
        ///  购买方电话
        /// </summary>
        private string buy_tel
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方开户行及账号
        /// </summary>
        private string buy_kh_bank
        {
            get;
            set;
        }
        /// <summary>
        /// 购买方身份证号码/证件号码/组织机构代码    
        /// </summary>
        private string buy_id_code
        {
            get;
            set;
        }

        /// <summary>
        /// 收款方名称
        /// </summary>
        private string title_pay
        {
            get;
            set;
        }
        /// <summary>
        /// 收款方纳税识别号
        /// </summary>
        private string uni_no_pay
        {
            get;
            set;
        }
        /// <summary>
        /// 销货方地址
        /// </summary>
        private string sal_adr
        {
            get;
            set;
        }
        /// <summary>
        ///  销货方电话
        /// </summary>
        private string sal_tel
        {
            get;
            set;
        }
        /// <summary>
        /// 销货方开户行及账号
        /// </summary>
        private string sal_kh_bank
        {
            get;
            set;
        }
        /// <summary>
        ///  销货方身份证号码/证件号码/组织机构代码
        /// </summary>
        private string sal_id_code
        {
            get;
            set;
        }
        /// <summary>
        ///  通知单号 
        /// </summary>      
        private string TONGZI_NO
        {
            get;
            set;
        }
        /// <summary>
        /// 小蓝发票发票号码
        /// </summary>
        private string DY_LANPIAO_NO
        {
            get;
            set;
        }
        /// <summary>
        /// 小蓝发票发票代号
        /// </summary>
        private string DY_LANPIAO_DH
        {
            get;
            set;
        }

        #region 商品数据
        DataTable TAX_TYPE
        {
            get
            {
                // Every read queries the TAX_TYPE table again and returns the first table of the
                // result.
                string sql = " SELECT FPTAX_TYPE_NO,TAX_RTO,YHZC_FLAG,YHZC_NR FROM TAX_TYPE";
                DataTable dt = CommonHelper.GetDataSet(sql).Tables[0];
                return dt;
            }
        }
        private DataTable Prdt
        {
            get;
            set;
        }
        private int PrdtCount
        {
            get
            {
                // Returns 0 for a null Prdt instead of throwing.
                if (Prdt == null)//检查为空
                { return 0; }
                else
                {
                    return Prdt.Rows.Count;
                }
            }
        }
        private DataTable Prdt_plus
        {
            get;
            set;
        }
        private DataTable Prdt_minus
        {
            get;
            set;
        }
        /// <summary>
        /// The line table the builders read. cBut_CD_Click can replace it with the test-print
        /// dialog's result.
        /// </summary>
        private DataTable Prdt_result
        {
            get;
            set;
        }
        #endregion
        #endregion 窗体私有属性
        #region 静态方法
        /// <summary>
        /// 单据是否已存盘判断
        /// </summary>
        /// <param name="PS_NO"></param>
        /// <returns></returns>
        public static bool BilIsSave(string PS_NO)
        {
            string sql = "";
            // The bill type comes from the first two characters of PS_NO, so PS_NO must be at
            // least two characters long or Substring throws. Only the LB and LN prefixes build a
            // query.
            string bill_no = PS_NO.Substring(0, 2);
            switch (bill_no)
            {
                case "LB":
                case "LN":
                    sql = "SELECT COUNT(*) FROM MF_BLN where BL_ID = '" + bill_no + "' AND BL_NO = '" + SqlText(PS_NO) + "'";
                    break;
            }
            int ret = CommonHelper.GetInt(sql);
            return ret > 0;
        }
        #endregion
        #region 异常校验
        /// <summary>
        /// 异常校验，抛出给异常处理作业调用(INV_NO_ASYNC异常表)
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <returns></returns>
        public Boolean Check01_ByExceptional(string bil_id, string bil_no)
        {
            // True when the async header table has at least one row for the bill.
            string sql = "select count(*) from INV_NO_ASYNC where BIL_ID = '" + SqlText(bil_id) + "' and BIL_NO = '" + SqlText(bil_no) + "'";
            int ret = CommonHelper.GetInt(sql);
            return ret > 0;
        }
        /// <summary>
        /// 异常校验，抛出给异常处理作业调用(INV_NO1_ASYNC异常表)
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <param name="bil_itm"></param>
        /// <returns></returns>
        public Boolean Check01_ByExceptional(string bil_id, string bil_no, string bil_itm)
        {
            // Same check against the async line table, narrowed to one item.
            string sql = "select count(*) from INV_NO1_ASYNC where BIL_ID = '" + SqlText(bil_id) + "' and BIL_NO = '" + SqlText(bil_no) + "' and BIL_ITM='" + SqlText(bil_itm) + "'";
            int ret = CommonHelper.GetInt(sql);
            return ret > 0;
        }
        /// <summary>
        /// 红冲校验，金额小于等于0时返回true
        /// </summary>
        /// <param name="txtTotalAmt"></param>
        /// <returns></returns>
        public Boolean Check02_ByHongChong(String txtTotalAmt)
        {
            // Zero counts as well: "0" returns true and "0.01" returns false.
            decimal ret = CommonHelper.Convert2Decimal(txtTotalAmt);
            return ret <= 0;
        }
        /// <summary>
        /// 销货立账开票权限检查,抛出给销货立账调用
        /// </summary>
        /// <param name="ZHANG_ID"></param>
        /// <param name="bil_id"></param>
        /// <returns></returns>
        public Boolean Check04_ByOpenInvAccount(string ZHANG_ID, string bil_id)
        {
            // True means invoicing is blocked. Only ZHANG_ID "3" blocks, and it shows the message
            // before returning.
            if (ZHANG_ID == "3")
            {
                CMessageBox.Show("当前单据只能通过【销货立账开票作业】进行开票！", "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 开票检查单据是否已经终审，抛出给其它模块作业调用,必须传入bil_id和bil_no
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <returns></returns>
        public Boolean Check05_ByIsUnFinal(string bil_id, string bil_no)
        {
            string sql = "";
            // True means the bill is not yet approved and a message has been shown. LZ, LO and LX
            // bills match by number only, while the other types also match the id.
            switch (bil_id)
            {
                case "LN":
                case "LB":
                    sql = "SELECT count(*) from MF_BLN where BL_ID = '" + SqlText(bil_id) + "' AND BL_NO = '" + SqlText(bil_no) + "' and ISNULL(CHK_MAN,'')<>'' "; break;
                case "LZ":
                case "LO":
                    sql = "SELECT count(*) from MF_LZ where  LZ_NO = '" + SqlText(bil_no) + "' and ISNULL(CHK_MAN,'')<> '' "; break;
                case "SA":
                case "SB":
                case "SD":
                    sql = "SELECT count(*) from MF_PSS where PS_ID = '" + SqlText(bil_id) + "' AND PS_NO = '" + SqlText(bil_no) + "' and ISNULL(CHK_MAN,'')<> '' "; break;
                case "LX":
                    sql = "SELECT count(*) from MF_LS where  LS_NO = '" + SqlText(bil_no) + "' and ISNULL(CHK_MAN,'')<> '' "; break;
                case "OW":
                case "OD":
                    sql = "SELECT count(*) from MF_MFIN where OW_ID='" + SqlText(bil_id) + "' and  OW_NO = '" + SqlText(bil_no) + "' and ISNULL(CHK_MAN,'')<> '' "; break;
            }
            // A count of zero, meaning no row with a non-empty CHK_MAN, is treated as not
            // approved.
            int ret = CommonHelper.GetInt(sql);
            if (ret == 0)
            {
                CMessageBox.Show("单据未终审，不能开票！", "提示");
                return true;
            }
            return false;
        }
        /// <summary>
        /// 开票检查单据是否已经终审，抛出给其它模块作业调用,必须传入bil_id和bil_no和ITM
        /// </summary>
        /// <param name="bil_id"></param>
        /// <param name="bil_no"></param>
        /// <param name="ITM"></param>
        /// <returns></returns>
        public Boolean Check05_ByIsUnFinal(string bil_id, string bil_no, string ITM)
        {
            string sql = string.Empty;
            // The t.ITM condition sits in WHERE, so only headers that have a matching item row are
            // counted, even though the join is a left join.
            sql = "SELECT count(*) from MF_EXP m\r\n"
            + "            left JOIN TF_EXP t on m.EP_ID=t.EP_ID AND m.EP_NO=t.EP_NO\r\n"
            + "            where m.EP_ID = '" + SqlText(bil_id) + "' AND m.EP_NO = '" + SqlText(bil_no) + "' and ISNULL(m.CHK_MAN,'')<> '' AND t.ITM='" + SqlText(ITM) + "'";
            int ret = CommonHelper.GetInt(sql);
            if (ret == 0)
            {
                CMessageBox.Show("单据未终审，不能开票！", "提示");
                return true;
            }
            return false;
        }

        #endregion
    }
}
