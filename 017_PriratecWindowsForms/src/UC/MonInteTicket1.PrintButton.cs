/*
 * Runs the whole issue-and-print flow for the invoice form's print button. It first checks the
 * registration count and guards against repeated clicks, then binds the grid rows. For a new or
 * exceptional bill it either recovers an invoice the tax device already issued, or validates
 * buyer, seller, line and total data, checks the device, issues the invoice and saves it. It then
 * opens the print form. State passes through form fields such as Prdt_result, info_bill_num's
 * sources, infoTypeCode, infoNumber, BilID, BilNO and SALIST_FLAG, and the finally block
 * re-enables the button on every exit.
 */
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.UC
{
    /// <summary>
    /// 销货单，增值税发票管理系统第3.0版的窗体参考程序
    /// </summary>   
    public partial class MonInteTicket1 : Priratec.Windows.Forms.CMForm, Priratec.Design.IDesDesign
    {
        /// <summary>
        /// Every early return below still passes through the finally block. The button is therefore
        /// enabled again whether the flow succeeds, is stopped by a check, or throws.
        /// </summary>
        private void cBut_print_Click(object sender, System.EventArgs e)
        {
            // There is no catch. An exception propagates out of the handler after the finally
            // block has run.
            try
            {
                int RY_CNT = 0;
                // IsPassUser reports a count through its out parameter, and that count is shown in
                // the message. When it returns true the flow stops before the button is disabled
                // or any data is read.
                if (MonInteBLL.IsPassUser(out RY_CNT))
                {
                    CMessageBox.Show("增值税集成开票所注册税控机超出[" + RY_CNT + "]！", "提示");
                    return;
                }

                // A nested call, for example one dispatched by the DoEvents below while this click
                // is still running, finds the button disabled and returns here.
                if (cBut_print.Enabled == false) 
                {
                    return;
                }
                //点击延时，防止用户快速点击导致金额异常
                cBut_print.Enabled = false;
                // The half-second sleep blocks the UI thread. DoEvents then pumps the messages
                // queued meanwhile, so clicks made during the pause are processed while the button
                // is already disabled.
                System.Threading.Thread.Sleep(500);
                Application.DoEvents();

                //绑定行记录，转入Set02
                DataSet Ds;
                System.Data.DataTable Dt;
                // With at most eight product lines and SALIST_FLAG other than 1, the grid holds
                // the invoice lines, and its first table becomes Prdt_result. Otherwise
                // Prdt_result keeps what was loaded before. For example, PrdtCount 5 with
                // SALIST_FLAG 0 takes this branch, while PrdtCount 9 does not.
                if (PrdtCount <= 8 && SALIST_FLAG != 1)
                {
                    Ds = cDataGrid1.DataSource as DataSet;
                    // A grid without a DataSet source, or without a first table, ends the flow
                    // silently.
                    if (Ds == null)
                    {
                        return;
                    }
                    Dt = Ds.Tables[0];
                    if (Dt == null)
                    {
                        return;
                    }
                    Prdt_result = Ds.Tables[0];
                    // Committing pending edits marks every row Unchanged, with the edited values
                    // as current values, before the table is passed to BindData.
                    Prdt_result.AcceptChanges();
                    BindData(Prdt_result);
                }

                // strNo holds the invoice number label's current text. It is used only as INV_NO
                // when the pending record is deleted in the recovery path.
                string strNo = this.cLab_No.Text;
                string info_bill_num = string.Empty;

                // n receives the result of GetData_By_INV_NO_ASYNC. A positive value sends the
                // exceptional path into recovery instead of issuing again.
                int n = 0;

                //单据维护过程中转发票
                if (BilStatic == Bil_Static.Add || IsExceptional)
                {
                    #region 增加

                    bool flag = false;
                    // Recovery path: for an exceptional bill outside case 999, the bill number
                    // comes from the form label. The device is queried about it before anything
                    // new is issued.
                    if (IsExceptional && CompInfo.CaseID != "999")
                    {
                        info_bill_num = this.cLab_info_bill_num.Text;

                        n = MonInteBLL.GetData_By_INV_NO_ASYNC(BilID, BilNO);
                        if (n > 0)
                        {
                            //为正式发票信息
                            flag = true;

                            //判断是否已经开了发票,异常发票状态判断
                            string TaxMNO = this.cmb_machineNO.SelectedValue.ToString();
                            // InvoiceQuery asks the machine selected in the combo about
                            // info_bill_num. SelectedValue must not be null, or ToString throws.
                            ReturnMessage Rm = MonInteTicketHelper.InvoiceQuery(info_bill_num, TaxMNO, DEP);
                            if (Rm.RetIsSucess == false)
                            {
                                //必须重新开票，否则找不到备份发票
                                string Message = "已成功生成发票号码，但由于存入数据库时发生非预期的异常，\n" +
                                       "本次开票信息已存入发票异常备份数据库，请退出当前开票窗口，\n" +
                                       "重新进入开票窗口，点击打印，系统会自动补入数据库对应的发票信息！";
                                // The device's own message, when there is one, replaces the
                                // default recovery instructions.
                                if (!string.IsNullOrEmpty(Rm.RetMsg))
                                {
                                    Message = Rm.RetMsg;
                                }
                                CMessageBox.Show(Message, "提示");
                                return;
                            }
                            string InvMsg = Rm.RetInvoiceQuery_Out.infoNumber;
                            // An empty number or eight zeros means the device holds no invoice for
                            // this bill number.
                            if (InvMsg != "" && InvMsg != "00000000")
                            {
                                //开发票ok
                                string Num = "";
                                // For ER bills the stored-number lookup also takes ITM, so the
                                // match is made per item rather than per bill.
                                if (BilID == "ER")
                                {
                                    Num = GetData_By_INV_NO(BilID, BilNO, ITM);
                                }
                                else
                                {
                                    Num = GetData_By_INV_NO(BilID, BilNO);
                                }
                                // The pending record is deleted and the invoice reprinted only
                                // when the database already holds exactly the number the device
                                // reports. For example, device 12345678 with stored 12345678
                                // matches, while stored empty or 12345679 does not.
                                if (Num.Trim().Length > 0 && Num == Rm.RetInvoiceQuery_Out.infoNumber)
                                {
                                    Dictionary<string, object> lotParams_DM = new Dictionary<string, object>();
                                    // The marker key INV_NO_ASYNC_DELETE goes to the
                                    // SYSINV_PARAM.rem update together with BIL_ID, BIL_NO and
                                    // INV_NO. The DataSet argument is passed as null, so only
                                    // these parameters carry data.
                                    lotParams_DM.Add("INV_NO_ASYNC_DELETE", "INV_NO_ASYNC_DELETE");
                                    lotParams_DM.Add("BIL_ID", BilID);
                                    lotParams_DM.Add("BIL_NO", BilNO);
                                    lotParams_DM.Add("INV_NO", strNo);
                                    PriratecDataSet sds = null;
                                    CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", sds, lotParams_DM);
                                    //打印发票&自动保存                                                                  
                                    using (MonInteTicketPrint1 T_frm = new MonInteTicketPrint1())
                                    {
                                        // The print form gets the kind, type code and number from
                                        // the device query result, not from the form's own fields.
                                        T_frm.infoKind = Rm.RetInvoiceQuery_Out.infoKind;//发票种类
                                        T_frm.infoTypeCode = Rm.RetInvoiceQuery_Out.infoTypeCode;
                                        T_frm.infoNumber = Rm.RetInvoiceQuery_Out.infoNumber;
                                        // SALIST_FLAG is narrowed to short for printType.
                                        T_frm.printType = (short)SALIST_FLAG;
                                        T_frm.TaxMNO = TaxMNO;
                                        T_frm.ShowDialog();
                                    }
                                    // Returning here skips the control locking at the end of the
                                    // handler, so machine, buyer name and grid stay enabled after
                                    // a recovery reprint.
                                    return;
                                }
                            }
                        }
                    }

                    //**********************//
                    //**1：直接检查数据部分**//
                    //*********************//
                    if (!flag)
                    {
                        // Each IsNull_ByString call gets the text and the message to show. A true
                        // result stops the flow at the first missing field, so the user sees one
                        // message at a time.
                        if (CommonHelper.IsNull_ByString(txt_gh_name.Text, "购买单位的名称，不能为空！")) return;
                        if (infoKind == 0)//专用发票时，需检查
                        {
                            if (CommonHelper.IsNull_ByString(lab_gh_code.Text, "购买单位的纳税人识别号，不能为空！")) return;
                            if (CommonHelper.IsNull_ByString(cLab_gh_adr.Text, "购买单位的地址及电话，不能为空！")) return;
                            if (CommonHelper.IsNull_ByString(cLab_gh_CID.Text, "购买单位的开户行及账号，不能为空！")) return;
                        }
                        // Seller name, taxpayer ID, address and bank are required for every
                        // invoice kind, not only for kind 0.
                        if (CommonHelper.IsNull_ByString(cLab_cropName.Text, "销货单位的名称，不能为空！")) return;
                        if (CommonHelper.IsNull_ByString(cLab_TaxCode.Text, "销货单位的纳税人识别号，不能为空！")) return;
                        if (CommonHelper.IsNull_ByString(cLab_sAddress.Text, "销货单位的地址及电话，不能为空！")) return;
                        if (CommonHelper.IsNull_ByString(cLab_sBank.Text, "销货单位的开户行及账号，不能为空！")) return;

                        // Above eight lines, Prdt must hold at least one row. A null table and an
                        // empty table give the same message.
                        if (PrdtCount > 8)
                        {
                            if (Prdt == null || Prdt.Rows.Count == 0)
                            {
                                CMessageBox.Show("必须存在清单记录！", "提示");
                                return;
                            }
                        }
                        // A PrdtCount of zero is rejected separately from the list check above.
                        if (PrdtCount == 0)
                        {
                            CMessageBox.Show("表身货品明细至少存在一笔数据！", "提示");
                            return;
                        }

                        // dtbIN refers to the same table as Prdt_result; it is not a copy. n_tol
                        // counts rows from 1 for the messages.
                        DataTable dtbIN = Prdt_result;
                        int n_tol = 0;
                        bool b_return = false;

                        string Msg = string.Empty;
                        #region 检查空值
                        // Rows are checked in order and the loop stops at the first failure. break
                        // only leaves the loop, so b_return carries the failure to the return
                        // below.
                        for (int i = 0; i < dtbIN.Rows.Count; i++)
                        {
                            n_tol = n_tol + 1;
                            //货品名称 
                            Msg = (dtbIN.Rows[i]["PRD_NAME"] == System.DBNull.Value ? "" : dtbIN.Rows[i]["PRD_NAME"].ToString());
                            if (Msg.Length == 0)
                            {
                                CMessageBox.Show("第" + n_tol + "笔：表身货物或应税劳务、服务名称，不能为空！", "提示");
                                b_return = true;
                                break;
                            }
                            //金额 
                            Msg = (dtbIN.Rows[i]["AMT"] == System.DBNull.Value ? "" : dtbIN.Rows[i]["AMT"].ToString());
                            if (Msg.Length == 0)
                            {
                                CMessageBox.Show("第" + n_tol + "笔：表身金额（含税），不能为空！", "提示");
                                b_return = true;
                                break;
                            }
                            //税收分类编码 
                            Msg = (dtbIN.Rows[i]["TAXCODE"] == System.DBNull.Value ? "" : dtbIN.Rows[i]["TAXCODE"].ToString());
                            if (Msg.Length == 0)
                            {
                                CMessageBox.Show("第" + n_tol + "笔：表身税收分类编码，不能为空！", "提示");
                                b_return = true;
                                break;
                            }
                            //优惠政策
                            Msg = (dtbIN.Rows[i]["YHZC_FLAG"] == System.DBNull.Value ? "" : dtbIN.Rows[i]["YHZC_FLAG"].ToString());
                            if (Msg.Length == 0)
                            {
                                CMessageBox.Show("第" + n_tol + "笔：表身优惠政策，不能为空！", "提示");
                                b_return = true;
                                break;
                            }

                            // A row with an invoice unit fails only when both QTY and UP are
                            // empty. For example, UNIT_FP 'kg' with QTY 2 and an empty UP passes.
                            // These reads call ToString directly, and DBNull gives an empty
                            // string.
                            if (!string.IsNullOrEmpty(dtbIN.Rows[i]["UNIT_FP"].ToString()) && string.IsNullOrEmpty(dtbIN.Rows[i]["QTY"].ToString()) && string.IsNullOrEmpty(dtbIN.Rows[i]["UP"].ToString()))
                            {
                                CMessageBox.Show("第" + n_tol + "笔：表身发票单位不为空时，数量与单价不能为空!", "提示");
                                b_return = true;
                                break;
                            }
                        }

                        if (b_return)
                        {
                            return;
                        }
                        #endregion

                        #region  检查税率 专票税率不能为0
                        // Only infoKind 0 requires every row's TAX_RTO, after Convert2Int, to be
                        // nonzero. The message numbers rows as i + 1, the same as n_tol above.
                        if (infoKind == 0)
                        {
                            for (int i = 0; i < dtbIN.Rows.Count; i++)
                            {
                                int _tax_rate = CommonHelper.Convert2Int(dtbIN.Rows[i]["TAX_RTO"]);
                                if (_tax_rate == 0)
                                {
                                    CMessageBox.Show("第" + (i + 1) + "笔：开专用发票，税率不能为0！", "提示");
                                    b_return = true;
                                    break;
                                }
                            }
                        }
                        if (b_return)
                        {
                            return;
                        }
                        #endregion

                        // The three totals are read back from the display labels, so they are what
                        // the form last computed and showed, not a sum made here.
                        decimal _amt_net = CommonHelper.Convert2Decimal(this.cLab_amt_net.Text);//金额（不含税）
                        decimal _tax = CommonHelper.Convert2Decimal(this.cLab_tax.Text);//税额
                        decimal _amt_s = CommonHelper.Convert2Decimal(this.cLab_amt_s.Text);//价税合计

                        #region 合计金额、合计税额、价税合计检查
                        // An invnoParamHD of 0 requires exact equality with the bill totals. Any
                        // other value allows a tolerance of invnoParamHD × 0.01.
                        if (invnoParamHD == 0)
                        {
                            // Without pre-sale (IsYSAMT false), all three totals must match. With
                            // pre-sale, only the tax-inclusive total is compared, against the bill
                            // total minus YSAMT. For example, a bill total of 1000 and a YSAMT of
                            // 300 require 700.
                            if (!IsYSAMT)
                            {
                                decimal _BilTotal_Amtn = CommonHelper.Convert2Decimal(BilTotal_Amtn);//金额（不含税）
                                decimal _BilTotal_Tax = CommonHelper.Convert2Decimal(BilTotal_Tax);//税额
                                decimal _BilTotal_Amt = CommonHelper.Convert2Decimal(BilTotal_Amt);//价税合计

                                if (_amt_net != _BilTotal_Amtn || _tax != _BilTotal_Tax || _amt_s != _BilTotal_Amt)
                                {
                                    CMessageBox.Show("金额、税额、价税合计与单据的合计不一致！", "提示");
                                    return;
                                }
                            }
                            else
                            {
                                //引入预售时：价税合计-预售金额=_amt_s
                                decimal _BilTotal_Amt = CommonHelper.Convert2Decimal(BilTotal_Amt);//价税合计
                                decimal _YSAMT = CommonHelper.Convert2Decimal(YSAMT);//预售金额

                                decimal _AMT = _BilTotal_Amt - _YSAMT;

                                if (_amt_s != _AMT)
                                {
                                    CMessageBox.Show("金额、税额、价税合计与单据的合计不一致！", "提示");
                                    return;
                                }
                            }
                        }
                        else
                        {
                            //允许舍入，误差范围内均可
                            decimal _scope = CommonHelper.Convert2Decimal(invnoParamHD * 0.01);//系统参数，设定的值
                            // A parameter of 2 gives a _scope of 0.02, so each total may differ
                            // from the bill by up to 0.02. A difference exactly equal to _scope
                            // passes, because the test is strictly greater than.
                            if (!IsYSAMT)
                            {
                                decimal _BilTotal_Amtn = CommonHelper.Convert2Decimal(BilTotal_Amtn);//金额（不含税）
                                decimal _BilTotal_Tax = CommonHelper.Convert2Decimal(BilTotal_Tax);//税额
                                decimal _BilTotal_Amt = CommonHelper.Convert2Decimal(BilTotal_Amt);//价税合计

                                if (Math.Abs((_amt_net - _BilTotal_Amtn)) > _scope || Math.Abs(_tax - _BilTotal_Tax) > _scope || Math.Abs((_amt_s - _BilTotal_Amt)) > _scope)
                                {
                                    CMessageBox.Show("金额、税额、价税合计与单据的合计不一致！", "提示");
                                    return;
                                }
                            }
                            else
                            {
                                //引入预售时：价税合计-预售金额=_amt_s
                                decimal _BilTotal_Amt = CommonHelper.Convert2Decimal(BilTotal_Amt);//价税合计
                                decimal _YSAMT = CommonHelper.Convert2Decimal(YSAMT);//预售金额

                                decimal _AMT = _BilTotal_Amt - _YSAMT;
                                // Here too only the tax-inclusive total is checked, against the
                                // bill total minus the pre-sale amount.
                                if (Math.Abs((_amt_s - _AMT)) > _scope)
                                {
                                    CMessageBox.Show("金额、税额、价税合计与单据的合计不一致！", "提示");
                                    return;
                                }
                            }
                        }
                        #endregion

                        #region 红冲检查
                        // A reversal invoice is recognised by both net amount and tax being
                        // negative. The note field must then hold the reversal references. The
                        // message depends on infoKind, but a blank note returns for any kind.
                        if (_amt_net < 0 && _tax < 0)
                        {
                            if (this.txt_note.Text.Trim().Length == 0)
                            {
                                if (infoKind == 0)
                                {
                                    CMessageBox.Show("红冲通知单号、对应蓝票代码、对应蓝票号码，均不能为空！", "提示");
                                }
                                else if (infoKind == 2)
                                {
                                    //普通发票不验证 红冲通知单
                                    CMessageBox.Show("对应蓝票代码、对应蓝票号码，均不能为空！", "提示");
                                }
                                return;
                            }
                            // A false result from CheckIsEff_ByTf_AMT_NET is reported as a detail
                            // line whose net amount or tax is above zero, which a reversal invoice
                            // may not contain.
                            bool bl = CheckIsEff_ByTf_AMT_NET();
                            if (!bl)
                            {
                                CMessageBox.Show("发票货品明细视窗不允许存在“金额（不含税）、税额”大于0的记录！", "提示");
                                return;
                            }
                        }
                        #endregion

                        #region 折扣金额检查
                        // Discount checks apply only when both totals are positive. A mix such as
                        // net 100 with tax -5 skips both this check and the reversal check.
                        if (_amt_net > 0 && _tax > 0)
                        {
                            //将明细负数行分离出来与正数行编匹配
                            System.Data.DataTable dt_z = Prdt_result.Clone();

                            //正数部分
                            System.Data.DataRow[] _Red = Prdt_result.Select("AMT>0", "PRD_NO asc,PRD_NAME asc,TAXCODE asc,TAX_RTO asc,AMT desc");
                            // Clone copies only the schema. dt_z receives the positive-amount rows
                            // sorted by product, name, tax code and rate, with larger amounts
                            // first. Rows with an amount of zero go into neither table.
                            if (_Red != null && _Red.Length > 0)
                            {
                                foreach (System.Data.DataRow _row in _Red)
                                {
                                    dt_z.ImportRow(_row);
                                }
                            }


                            //负数部分
                            System.Data.DataTable dt_f = Prdt_result.Clone();
                            // dt_f gets the negative rows in the same key order, with the most
                            // negative amount first. It drives the discount matching below.
                            _Red = Prdt_result.Select("AMT<0", "PRD_NO asc,PRD_NAME asc,TAXCODE asc,TAX_RTO asc,AMT asc");
                            if (_Red != null && _Red.Length > 0)
                            {
                                foreach (System.Data.DataRow _row in _Red)
                                {
                                    dt_f.ImportRow(_row);
                                }
                            }

                            int n_z = dt_z.Rows.Count;
                            int n_f = dt_f.Rows.Count;
                            // Matching runs only when both positive and negative rows exist. A
                            // list of only positive rows skips it.
                            if (n_z > 0 && n_f > 0)
                            {
                                // The first row of Prdt_result, in its own order rather than the
                                // sorted copies, may not have a negative net amount or tax. A
                                // discount row must come after the row it discounts.
                                string s_amt = Prdt_result.Rows[0]["AMTN_NET"].ToString();
                                string s_tax = Prdt_result.Rows[0]["TAX"].ToString();
                                if (CommonHelper.Convert2Decimal(s_amt) < 0 || CommonHelper.Convert2Decimal(s_tax) < 0)
                                {
                                    //发票明细第一笔的 金额  税额  都应该是正的
                                    CMessageBox.Show("第一笔记录金额必须大于0！", "提示");
                                    return;
                                }

                                // d_amt and d_tax hold the previous row's values. They start at 0,
                                // so the first row can never trigger the consecutive-negative
                                // check.
                                bool bl = true;
                                decimal d_amt = 0;
                                decimal d_tax = 0;
                                //确认不存在连负二笔的情况：金额  税额
                                for (int i = 0; i < Prdt_result.Rows.Count; i++)
                                {
                                    n_tol = i + 1;

                                    s_amt = Prdt_result.Rows[i]["AMTN_NET"].ToString();
                                    s_tax = Prdt_result.Rows[i]["TAX"].ToString();


                                    // && binds tighter than ||, so the test means two consecutive
                                    // negative net amounts or two consecutive negative taxes. For
                                    // example, rows with AMTN_NET 100, -10, -5 fail at row 3.
                                    if (CommonHelper.Convert2Decimal(s_amt) < 0 && d_amt < 0 || CommonHelper.Convert2Decimal(s_tax) < 0 && d_tax < 0)
                                    {
                                        CMessageBox.Show("第" + n_tol + "笔：不允许连续二笔负数记录！", "提示");
                                        bl = false;
                                        return;
                                    }

                                    // The previous values are updated after the check, so each row
                                    // is compared with the one directly before it.
                                    d_amt = CommonHelper.Convert2Decimal(Prdt_result.Rows[i]["AMTN_NET"]);
                                    d_tax = CommonHelper.Convert2Decimal(Prdt_result.Rows[i]["TAX"]);
                                }


                                //确认折扣行存在对应 被折扣行
                                string PRD_NO;
                                string TAXCODE;
                                string TAX_RTO;
                                string AMT;
                                string _PRD_NO;
                                string _TAXCODE;
                                string _TAX_RTO;
                                string _AMT;
                                string _AMTN_NET;
                                string _TAX;
                                // For each negative row, Prdt_result is scanned for rows with the
                                // same PRD_NO, TAXCODE, TAX_RTO and AMT text. dt_f rows were
                                // imported from Prdt_result, so the scan normally finds the
                                // discount row itself at index j, and row j - 1 is treated as the
                                // row it discounts.
                                for (int i = 0; i < n_f; i++)
                                {
                                    PRD_NO = dt_f.Rows[i]["PRD_NO"].ToString();//货号
                                    TAXCODE = dt_f.Rows[i]["TAXCODE"].ToString();//税收分类编码
                                    TAX_RTO = dt_f.Rows[i]["TAX_RTO"].ToString();//税率
                                    AMT = dt_f.Rows[i]["AMT"].ToString();//金额（含税）


                                    bool _exist = false;
                                    for (int j = 0; j < Prdt_result.Rows.Count; j++)
                                    {
                                        n_tol = j + 1;

                                        _PRD_NO = Prdt_result.Rows[j]["PRD_NO"].ToString();//货号
                                        _TAXCODE = Prdt_result.Rows[j]["TAXCODE"].ToString();//税收分类编码
                                        _TAX_RTO = Prdt_result.Rows[j]["TAX_RTO"].ToString();//税率
                                        _AMT = Prdt_result.Rows[j]["AMT"].ToString();//金额（含税）

                                        if (PRD_NO == _PRD_NO && TAXCODE == _TAXCODE && TAX_RTO == _TAX_RTO && AMT == _AMT)
                                        {
                                            _exist = true;
                                            // A match at j 0 has no preceding row and gets no
                                            // further check here. The first-row check above
                                            // already rejects a negative first row.
                                            if (j != 0)
                                            {
                                                //上一笔记录的金额、税额、货品名称、货号、税收分类编码、税率

                                                _AMTN_NET = Prdt_result.Rows[j - 1]["AMTN_NET"].ToString();
                                                // _AMTN_NET holds the previous row's AMTN_NET and
                                                // _TAX the current row's AMTN_NET, while _AMTN_NET2
                                                // and _TAX2 hold the previous and current TAX. A
                                                // discount is rejected when its absolute value
                                                // exceeds the discounted value, for example a
                                                // previous net of 100 with a discount of -120.
                                                _TAX = Prdt_result.Rows[j]["AMTN_NET"].ToString();

                                                string _AMTN_NET2 = Prdt_result.Rows[j - 1]["TAX"].ToString();
                                                string _TAX2 = Prdt_result.Rows[j]["TAX"].ToString();

                                                if (Math.Abs(CommonHelper.Convert2Decimal(_TAX)) > CommonHelper.Convert2Decimal(_AMTN_NET) || Math.Abs(CommonHelper.Convert2Decimal(_TAX2)) > CommonHelper.Convert2Decimal(_AMTN_NET2))
                                                {
                                                    // n_tol is j + 1, so the message names the discount
                                                    // row and the row above it.
                                                    CMessageBox.Show("折扣金额(第" + n_tol + "笔),不能大于被折扣金额(第" + (n_tol - 1) + "笔)！", "提示");
                                                    bl = false;
                                                    // break leaves the inner scan with bl false, and the
                                                    // check after the scan returns.
                                                    break;
                                                }


                                                //税收分类编码 一致
                                                string TAXCODE_shang = Prdt_result.Rows[j - 1]["TAXCODE"].ToString();
                                                string TAXCODE_xia = Prdt_result.Rows[j]["TAXCODE"].ToString();

                                                string PRD_NAME_shang = Prdt_result.Rows[j - 1]["PRD_NAME"].ToString();
                                                string PRD_NAME_xia = Prdt_result.Rows[j]["PRD_NAME"].ToString();
                                                //税率 一致
                                                string TAX_RTO_shang = Prdt_result.Rows[j - 1]["TAX_RTO"].ToString();
                                                string TAX_RTO_xia = Prdt_result.Rows[j]["TAX_RTO"].ToString();
                                                // Tax code and product name must match as text,
                                                // while the rates are compared after
                                                // Convert2Decimal. Rate text that converts to the
                                                // same decimal therefore matches.
                                                if (TAXCODE_xia == TAXCODE_shang && PRD_NAME_xia == PRD_NAME_shang && CommonHelper.Convert2Decimal(TAX_RTO_xia) == CommonHelper.Convert2Decimal(TAX_RTO_shang))
                                                {
                                                    bl = true;
                                                }
                                                else
                                                {
                                                    CMessageBox.Show("第" + (n_tol - 1) + "笔 与 第" + n_tol + "笔 被折扣行与折扣匹配错误：税收分类编码、货物或应税劳务名称、税率必须一致！", "提示");
                                                    bl = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // _exist stays false only when no row carries the same four
                                    // values, which is reported as a mismatch.
                                    if (!_exist)
                                    {
                                        CMessageBox.Show("被折扣行与折扣匹配错误：税收分类编码、货物或应税劳务名称、税率必须一致！", "提示");
                                        bl = false;
                                    }

                                    // A failure for one negative row ends the handler before the
                                    // next negative row is checked.
                                    if (!bl) return;
                                }
                                if (!bl) return;
                            }
                        }
                        #endregion

                        //开正票与开红票时，金额（不含税）、税额均不允许为0。
                        if (_amt_net == 0 && _tax == 0)
                        {
                            // The flow is rejected only when both values are zero. Net 0 with tax
                            // 5, for example, passes this check.
                            CMessageBox.Show("金额（不含税）、税额不允许为0！", "提示");
                            return;
                        }

                        string TaxMNO = this.cmb_machineNO.SelectedValue.ToString();
                        //机器连接&检查，先来这一步，不然后续步骤获取不到发票代码
                        ReturnMessage Rm = MonInteTicketHelper.IsExistTax(infoKind, TaxMNO, DEP);
                        // A failed device check shows the device's message and stops. On success,
                        // IsExistTax_Out supplies the card's taxpayer ID, invoice kind, return
                        // code, stock and lock flags, and next type code and number.
                        if (Rm.RetIsSucess == false)
                        {
                            CMessageBox.Show(Rm.RetMsg, "提示");
                            return;
                        }
                        MonInteTicketEntity.IsExistTax_Out IsExistTax_Out = Rm.RetIsExistTax_Out;

                        #region 比对账套与税控卡的纳税人识别号

                        //当前账套设置的纳税人识别号码
                        DataRow TaxCode_DataRow = MonInteBLL.GetData_ByTaxCode(TaxMNO, DEP);
                        string TaxCode_AReado = string.Empty;
                        string cropName = string.Empty;
                        // When no row is found for the machine and DEP, TaxCode_AReado stays empty
                        // for the comparison below.
                        if (TaxCode_DataRow != null)
                        {
                            TaxCode_AReado = TaxCode_DataRow["TaxCode"].ToString();
                            cropName = TaxCode_DataRow["cropName"].ToString();
                        }
                        //比对账套和税控卡的“纳税人识别号码”
                        if (IsExistTax_Out.TaxCode != TaxCode_AReado)
                        {
                            CMessageBox.Show("当前账套销方纳税人识别号与金税卡中纳积人识别号不一致！", "提示");
                            return;
                        }
                        #endregion

                        // The card must offer the same invoice kind as the form. Return code 3001
                        // gets the same message.
                        if (IsExistTax_Out.infoKind != infoKind)
                        {
                            CMessageBox.Show("未查询到可用的增值税发票！", "提示");
                            return;
                        }
                        if (IsExistTax_Out.RetCode == 3001)
                        {
                            CMessageBox.Show("未查询到可用的增值税发票！", "提示");
                            return;
                        }

                        // A nonzero isInvEmpty stops the flow with the no-invoice message. A
                        // nonzero isLockReached stops it with the lock message.
                        if (IsExistTax_Out.isInvEmpty != 0)
                        {
                            CMessageBox.Show("无发票！", "提示");
                            return;
                        }
                        if (IsExistTax_Out.isLockReached != 0)
                        {
                            CMessageBox.Show("已到锁死期！", "提示");
                            return;
                        }
                        if (IsExistTax_Out.isLockReached != 0)
                        {
                            CMessageBox.Show("已到抄税期！", "提示");
                            return;
                        }

                        //判断是否 发票号码、 发票代码重叠
                        if (IsExistTax_Out.infoNumber != number || IsExistTax_Out.infoTypeCode != typeCode)
                        {
                            // number and typeCode are the values the form expected. If the card
                            // reports a different next code or number, answering Yes continues the
                            // flow, and No closes the form.
                            DialogResult D_R = CMessageBox.Show("发票代码：" + typeCode + ",发票号码：" + number + ",已经被其他操作员占用！是否取下一个发票号码开具？", "提示", MessageBoxButtons.YesNo);
                            if (D_R == DialogResult.No)
                            {
                                this.Close();
                                return;
                            }
                        }

                        //取流水码
                        info_bill_num = CommonHelper.GetInvNO();
                        // A fresh bill number from GetInvNO is passed to cBut_print_Click_v. Its
                        // ReturnMessage carries the issued invoice's code, number, date and month
                        // in RetInvoiceTax_Out.
                        ReturnMessage InvRm = cBut_print_Click_v(info_bill_num);

                        if (InvRm.RetIsSucess == false)
                        {
                            CMessageBox.Show(InvRm.RetMsg, "提示");
                            return;
                        }
                        // The pending count is read again, this time including ITM. Only when it
                        // is 0 is the invoice saved through cBut_print_Click_vii with true and the
                        // bill number, and a false result stops the flow.
                        n = MonInteBLL.GetData_By_INV_NO_ASYNC(BilID, BilNO, ITM);
                        if (n == 0)
                        {
                            MonInteTicketEntity.InvoiceTax_Out InvoiceTax_Out = InvRm.RetInvoiceTax_Out;
                            string TypeCode = InvoiceTax_Out.infoTypeCode;
                            string Number = InvoiceTax_Out.infoNumber;
                            string Date = InvoiceTax_Out.infoDate.ToString();
                            int info_month = InvoiceTax_Out.infoMonth;
                            //修改开票主档文件，并保存发票
                            bool V_Flag = cBut_print_Click_vii(true, TypeCode, info_bill_num, Number, Date, info_month);
                            if (!V_Flag)
                            {
                                return;
                            }
                        }
                    }
                    // Both the issue path and the recovery path arrive here. A bill that already
                    // has a stored invoice number is reported by number, and the flow stops before
                    // the device is queried again.
                    string InvNum = "";
                    if (BilID == "ER")
                    {
                        InvNum = GetData_By_INV_NO(BilID, BilNO, ITM);
                    }
                    else
                    {
                        InvNum = GetData_By_INV_NO(BilID, BilNO);
                    }
                    if (InvNum.Trim().Length > 0)
                    {
                        CMessageBox.Show("当前单据 " + BilNO + "，已开发票 " + InvNum + "！", "提示");
                        return;
                    }
                    #endregion

                    #region 修改 作废

                    //注册金税税控卡
                    string info_TypeCode = string.Empty;
                    string info_Number = string.Empty;
                    string info_Date = string.Empty;
                    int info_Month = 0;

                    // Outside case 999, the device is queried with info_bill_num as set above: the
                    // fresh bill number, the label value, or empty if neither branch set it.
                    if (CompInfo.CaseID != "999")
                    {
                        string TaxMNO = this.cmb_machineNO.SelectedValue.ToString();

                        ReturnMessage Rm = MonInteTicketHelper.InvoiceQuery(info_bill_num, TaxMNO, DEP);

                        if (Rm.RetIsSucess == false)
                        {
                            string Message = "已成功生成发票号码，但由于存入数据库时发生非预期的异常，\n" +
                                   "本次开票信息已存入发票异常备份数据库，请退出当前开票窗口，\n" +
                                   "重新进入开票窗口，点击打印，系统会自动补入数据库对应的发票信息！";
                            if (!string.IsNullOrEmpty(Rm.RetMsg))
                            {
                                Message = Rm.RetMsg;
                            }
                            CMessageBox.Show(Message, "提示");
                            this.txt_gh_name.Enabled = false;
                            return;
                        }
                        string InvMsg = Rm.RetInvoiceQuery_Out.infoNumber;

                        // A real number copies the code, number, date and month from the query.
                        // Otherwise info_Number stays empty and the issue call below runs.
                        if (InvMsg != "" && InvMsg != "00000000")
                        {
                            info_TypeCode = Rm.RetInvoiceQuery_Out.infoTypeCode;
                            info_Number = Rm.RetInvoiceQuery_Out.infoNumber;
                            info_Date = Rm.RetInvoiceQuery_Out.infoDate.ToString();
                            info_Month = Rm.RetInvoiceQuery_Out.infoMonth;
                        }
                    }
                    // Case 999, or a device that reports no number, leads to cBut_print_Click_vi.
                    // Its failure shows the same recovery instructions as a failed query.
                    if (info_Number.Length == 0)
                    {
                        ReturnMessage InvRm = cBut_print_Click_vi();

                        if (InvRm.RetIsSucess == false)
                        {
                            string Message = "已成功生成发票号码，但由于存入数据库时发生非预期的异常，\n" +
                                   "本次开票信息已存入发票异常备份数据库，请退出当前开票窗口，\n" +
                                   "重新进入开票窗口，点击打印，系统会自动补入数据库对应的发票信息！";
                            if (!string.IsNullOrEmpty(InvRm.RetMsg))
                            {
                                Message = InvRm.RetMsg;
                            }
                            CMessageBox.Show(Message, "提示");
                            this.txt_gh_name.Enabled = false;
                            return;
                        }
                        MonInteTicketEntity.InvoiceTax_Out InvoiceTax_Out = InvRm.RetInvoiceTax_Out;
                        info_TypeCode = InvoiceTax_Out.infoTypeCode;
                        info_Number = InvoiceTax_Out.infoNumber;
                        info_Date = InvoiceTax_Out.infoDate.ToString();
                        info_Month = InvoiceTax_Out.infoMonth;
                    }

                    // cBut_print_Click_vii is called with false and an empty bill number. A false
                    // result sets AccessibleDescription to the void marker and closes the form.
                    bool Flag_print = cBut_print_Click_vii(false, info_TypeCode, String.Empty, info_Number, info_Date, info_Month);
                    if (!Flag_print)
                    {
                        this.AccessibleDescription = "作废";
                        this.Close();
                        return;
                    }

                    // The form fields infoTypeCode and infoNumber are set here, so the print form
                    // below receives this invoice.
                    infoTypeCode = info_TypeCode;
                    infoNumber = info_Number;
                    //
                    this.cLab_DM.Text = info_TypeCode;
                    this.cLab_No.Text = info_Number;
                    // info_Date is the text of a date's ToString. It is parsed back with the
                    // current culture and shown in the short date pattern.
                    this.cLab_InvDate.Text = System.Convert.ToDateTime(info_Date).ToString("d");
                    this.lbl_status.Text = "已开票";
                    this.lbl_status.ForeColor = Color.Red;
                    this.lbl_status.BorderColor = Color.Red;
                    this.txt_rem.ReadOnly = true;
                    UC_Form_SetInvno(info_Number);
                    #endregion

                    ////注册金税税控卡
                    Set_But_ZH();

                    //按钮 开票  检查当前 待开票行，如果没有 待开票  则按钮 开票置灰
                    Dictionary<string, object> lotParams_INV = new Dictionary<string, object>();
                    // This is the same pending-record delete as in the recovery path, now with the
                    // new invoice number. It runs only after the save and display steps above have
                    // succeeded.
                    lotParams_INV.Add("INV_NO_ASYNC_DELETE", "INV_NO_ASYNC_DELETE");
                    lotParams_INV.Add("BIL_ID", BilID);
                    lotParams_INV.Add("BIL_NO", BilNO);
                    lotParams_INV.Add("INV_NO", info_Number);
                    PriratecDataSet sds_INV = null;
                    CDataSetDataManager.UpdateDataSet("SYSINV_PARAM.rem", sds_INV, lotParams_INV);
                    MonInteBLL.SetListButton(this.cBut_CD, BilID, BilNO); //处理按钮 开  cBut_CD
                }


                // Bill states other than add, when the bill is not exceptional, skip the whole
                // block above and come straight here. They print with the form's current infoKind,
                // infoTypeCode and infoNumber.
                using (MonInteTicketPrint1 T_frm = new MonInteTicketPrint1())
                {
                    T_frm.infoKind = infoKind;//发票种类
                    T_frm.infoTypeCode = infoTypeCode;
                    T_frm.infoNumber = infoNumber;
                    T_frm.printType = (short)SALIST_FLAG;
                    string TaxMNO = this.cmb_machineNO.SelectedValue.ToString();
                    T_frm.TaxMNO = TaxMNO;
                    T_frm.ShowDialog();
                }

                //只要开了发票，单位就会锁死
                this.cmb_machineNO.Enabled = false;
                // Machine, buyer name and grid are disabled once the print form closes. Only paths
                // that reach this point do so.
                this.txt_gh_name.Enabled = false;
                this.cDataGrid1.Enabled = false;
            }
            finally
            {
                // Re-enables the button on every exit, including the early returns, the close
                // paths and exceptions.
                cBut_print.Enabled = true;
            }
        }
    }
}
