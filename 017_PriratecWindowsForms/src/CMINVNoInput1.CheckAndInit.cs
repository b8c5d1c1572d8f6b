/*
 * Checks and fills in an invoice number on the invoice entry form for one bill, identified by
 * m_BilId and m_BilNo. CheckInvNo asks the DrpTaxAa.rem service whether a typed number is already
 * used. Depending on company settings and the bill kind, it then prompts, refuses the number, or
 * lets the user delete a voided local row. ReSetAmtn recomputes the invoiced net amount and tax
 * shown for the chosen number from the INV_NO table plus this bill's totals, and caches the number
 * in m_InvNo. InitUpKnd2 builds the form's lists and defaults, merges INV_NO and related tables
 * into m_DataSource, and either binds an existing invoice row or prepares a new one. The Rows.Find
 * calls in the first two methods rely on INV_NO carrying its primary key, which InitUpKnd2 brings
 * in when it merges a missing table.
 */
namespace Priratec.Windows.Forms;
using CommonVar = Priratec.Common.CommonVar;
using System.ComponentModel;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;


using Priratec.Global;

using Priratec.Common;

using Priratec.RemotingManagement;

using Priratec;
using System.Text;

using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;




public partial class CMINVNoInput1 : CMForm
{
    /// <summary>
    /// 检查发票号码是否已存在
    /// </summary>
    /// <param name="sender"></param>
    /// <returns></returns>
    private bool CheckInvNo(object sender)
    {
        // Starts as accepted. Every path that refuses the number clears the text box, focuses it
        // and sets this to false, so false always means the number was refused.
        bool isCheck = true;
        CTextBox ctxt = (CTextBox)sender;
        string invno = ctxt.Text;
        Dictionary<string, object> param = new Dictionary<string, object>();
        param["INV_NO"] = invno.TrimStart().TrimEnd();
        param["DEP_NEW"] = m_Dep;
        param["DEP_OLD"] = m_InvDepNo; //客户发票资料别
        param["BIL_ID"] = m_BilId;
        param["BIL_NO"] = m_BilNo;
        param["CHK_DEP"] = "F";
        param["ISGROUP"] = CommonHelper.IsOpenGroupId();
        // CHK_DEP becomes "T" only when IsOpenGroupId returns true; otherwise it keeps the "F" set
        // above.
        if(Convert.ToBoolean(param["ISGROUP"]))
        {
            param["CHK_DEP"] = "T";
        }
        // "1" and "D" from the service are handled as numbers already in use. Any other answer
        // falls through to the local check against the INV_NO table.
        string Result = CStringDataManager.GetString("DrpTaxAa.rem", param);
        
        if (Result == "1")
        {
            var ci = CompHelper.Information.CompanyInfo;
            string chkInvNoEnd = ci.CHK_INV_NO;
            bool chkRedoEnd = false, chkRedoBegin = false;
            // CHK_INV_NO is read by its first and last characters. A leading "T" allows reuse on
            // non-sale bills and a trailing "T" allows it on sale bills. A one-character value
            // counts only as leading, so "T" sets just chkRedoBegin, "FT" just chkRedoEnd and "TT"
            // both.
            if(!string.IsNullOrEmpty(chkInvNoEnd))
            {
                chkRedoEnd = chkInvNoEnd.Length > 1 ? chkInvNoEnd.EndsWith("T") : false ;
                chkRedoBegin = chkInvNoEnd.StartsWith("T");                
            }
            else
            {
                chkRedoEnd = false;
                chkRedoBegin = false;
            }

            // When the flag for this direction is set, the user may keep the duplicate by
            // answering Yes. Otherwise the duplicate is refused, except with UP_KND "2" on SB or
            // SD bills: these pass none of the three branches and keep the number without a
            // message.
            if ((chkRedoEnd && m_IsSale) || (chkRedoBegin && !m_IsSale))
            {
                DialogResult diaRes = CMessageBox.Show(invno + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_REDONE"], "Alert", MessageBoxButtons.YesNo);
                if (diaRes == DialogResult.No)
                {
                    ctxt.Focus();
                    ctxt.Text = string.Empty;
                    isCheck = false;
                }
            }else if(CompHelper.Information.CompanyInfo.UP_KND != "2")
            {
                CMessageBox.Show(ctxt.Text + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS"]);
                ctxt.Text = string.Empty;
                ctxt.Focus();
                isCheck = false;
            }else if(m_BilId!="SB" && m_BilId!="SD")
            {
                CMessageBox.Show(ctxt.Text + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS"]);
                ctxt.Text = string.Empty;
                ctxt.Focus();
                isCheck = false;
            }

        }
        else if (Result == "D")
        {
            // A "D" answer is refused outright, with its own message and no prompt.
            CMessageBox.Show(ctxt.Text + ResourceCenter.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
            ctxt.Text = string.Empty;
            ctxt.Focus();
            isCheck = false;
        }
        else if (invno != m_InvNo && m_DataSource.Tables["INV_NO"].Select().Length <= 1 && IsReInvNo == false)
        {
            // 填开新发票号-检查是否同时发行上个月的,DataSource只存在一笔资料就不用重新查询
            object[] keys = new object[] { ctxt.Text, m_BilId, m_BilNo };
            // This local check runs only when the number differs from the cached m_InvNo, the
            // INV_NO table holds at most one row, and IsReInvNo is false. Find expects the table's
            // primary key to be invoice number, bill id and bill number in this order, and a hit
            // matters only when the number is not InvNoOld.
            DataRow dRow = m_DataSource.Tables["INV_NO"].Rows.Find(keys);
            if (dRow != null && ctxt.Text != InvNoOld)
            {
                // A row whose TAX_ID2 is "D" can be released by the user; any other matching row
                // refuses the number.
                if (dRow["TAX_ID2"].ToString() == "D")
                {
                    // 删除作废的发票，让可以重新填发票
                    if (CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INV_NO_EXISTS2"], "", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        var strs = new StringBuilder();
                        // The delete statement filters on INV_NO alone, so it matches rows of this
                        // number for any bill. Single quotes are doubled so the number stays
                        // inside the string literal.
                        strs.Append(" DELETE FROM INV_NO WHERE INV_NO ='" + invno.Replace("'", "''") + "'");
                        CStringDataManager.UpdateString("BILN.REM", strs.ToString(), null);

                        // Delete followed by AcceptChanges removes the row from the local table
                        // right away, so the table holds no pending deletion and later Find calls
                        // with these keys return null.
                        dRow.Delete();
                        dRow.AcceptChanges();
                        isCheck = true;
                    }
                    else
                    {
                        ctxt.Focus();
                        ctxt.Text = string.Empty;
                        ctxt.Text = string.Empty;
                        isCheck = false;
                    }
                }
                else
                {
                    CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NONEW"]);
                    ctxt.Focus();
                    ctxt.Text = string.Empty;
                    ctxt.Text = string.Empty;
                    isCheck = false;
                }
            }
        }
        return isCheck;
    }

    /// <summary>
    /// 设置相应的发票号金额。
    /// </summary>
    private void ReSetAmtn()
    {
        // Each listed bill id follows a comma, so a match has an index of at least 1. An empty
        // m_BilId yields index 0 and skips the whole method.
        string needSetAmtnOfBils = ",ER,EP,E2,E1";
        if (needSetAmtnOfBils.IndexOf(m_BilId) > 0)
        {
            // With UP_KND "2" the number comes from txtInvNo2, otherwise from txtInvNo. The amount
            // boxes and focus targets below follow the same split.
            string invno = CompHelper.Information.CompanyInfo.UP_KND != "2" ? txtInvNo.Text : txtInvNo2.Text;
            if(IsReInvNo && !string.IsNullOrEmpty(invno))
            {
                var key = _isCover ? m_CusNo : m_InvCusNo;
                // Finds TF_EXP rows that use this number for a different customer, or for the same
                // customer with a different TAX_ID. The customer is m_CusNo when _isCover is set,
                // otherwise m_InvCusNo. Example: number A1 already used by customer C2 while the
                // key is C1 gives a match, and the number is refused.
                var drCheck = DataSource.Tables["TF_EXP"].Select(string.Format("INV_NO='{0}' AND (CUS_NO <> '{1}' OR (CUS_NO = '{1}' AND TAX_ID <> '{2}' ) )", invno.Replace("'", "''"), key, m_TaxId));
                if (drCheck.Length > 0)
                {
                    // 重复的号码，不同的客户档不能用
                    CMessageBox.Show(ResourceHelper.ResourceManager["INV.INV_NO.TS2"]);
                    // Both boxes are cleared whichever one is in use. The return comes before
                    // m_InvNo is updated, so the shown amounts keep their previous values.
                    this.txtInvNo2.Text = this.txtInvNo.Text = string.Empty;
                    if (CompHelper.Information.CompanyInfo.UP_KND != "2")
                    {
                        this.txtInvNo.Focus();
                    }
                    else
                    {
                        this.txtInvNo2.Focus();
                    }
                    return;

                }
                drCheck = DataSource.Tables["INV_NO"].Select(string.Format("INV_NO='{0}'", invno.Replace("'", "''")));
                // Only the first matching row is inspected. A voided number is refused with the
                // same message CheckInvNo shows for a "D" service answer.
                if (drCheck.Length > 0 && drCheck[0]["TAX_ID2"].ToString() == "D")
                {
                    // 切断
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INV_NO_EXISTS1"]);
                    this.txtInvNo2.Text = this.txtInvNo.Text = string.Empty;
                    if (CompHelper.Information.CompanyInfo.UP_KND != "2")
                    {
                        this.txtInvNo.Focus();
                    }
                    else
                    {
                        this.txtInvNo2.Focus();
                    }
                    return;
                }

            }
            // m_InvNo holds the last number processed and is updated before the lookup. Calling
            // again with the same number does nothing, and CheckInvNo skips its local check for a
            // number already stored here.
            if (m_InvNo != invno)
            {
                // 发票变化才查询
                m_InvNo = invno;


                DataRow drInv = m_DataSource.Tables["INV_NO"].Rows.Find(new object[] { invno, m_BilId, m_BilNo });
                if (drInv != null)
                {
                    // 已发票余额 = 库存 + 这篇单子的发票金额
                    decimal amtNet = CommonHelper.Convert2Decimal(drInv["AMT"]);
                    decimal tax = CommonHelper.Convert2Decimal(drInv["TAX"]);
                    // The bill's own totals are added unless the number equals InvNoOld. Example:
                    // stored AMT 1000 and TAX 50 with m_TotalAmtn 200 and m_TotalTax 10 give 1200
                    // and 60, shown as "1200.00" and "60.00" when _amtnPoi is 2. With the number
                    // equal to InvNoOld they stay 1000 and 50.
                    if (string.IsNullOrEmpty(InvNoOld) || InvNoOld != invno)
                    {
                        amtNet += m_TotalAmtn;
                        tax += m_TotalTax;
                    }

                    if (CompHelper.Information.CompanyInfo.UP_KND != "2")
                    {
                        this.txtAmtnNet.Text = string.Format("{0:F" + _amtnPoi + "}", amtNet);
                        this.txtTax.Text = string.Format("{0:F" + _amtnPoi + "}", tax);
                    }
                    else
                    {
                        this.txtAmt.Text = string.Format("{0:F" + _amtnPoi + "}", amtNet);
                        this.txtTax2.Text = string.Format("{0:F" + _amtnPoi + "}", tax);
                    }

                }
                else if (CompHelper.Information.CompanyInfo.UP_KND != "2")
                {   // 已发票余额 = 库存 + 这篇单子的发票金额
                    // With no stored row for this number, the invoice amounts are just this bill's
                    // totals.
                    this.txtAmtnNet.Text = string.Format("{0:F" + _amtnPoi + "}", m_TotalAmtn); //库存 + 这篇单子的净额
                    this.txtTax.Text = string.Format("{0:F" + _amtnPoi + "}", m_TotalTax); //税额
                }
                else
                {
                    this.txtAmt.Text = string.Format("{0:F" + _amtnPoi + "}", m_TotalAmtn); //库存 + 这篇单子的净额
                    this.txtTax2.Text = string.Format("{0:F" + _amtnPoi + "}", m_TotalTax); //税额
                }
                // Both leave handlers are called with null sender and arguments, so their checks
                // run without an event source, on whichever pair of boxes was filled.
                txtAmt_Leave(null, null);//触发验证
                txtAmtnNet_Leave(null, null);
            }
        }
    }



    /// <summary>
    /// 进销项为二时啊，各个控件的初始化
    /// </summary>
    private void InitUpKnd2()
    {
        //只读
        this.txtTitleBuy.Button.Enabled = false;
        this.txtTitlePay.Button.Enabled = false;

        //(流程单)发票信息-> 流程单
        this.cCmdButton2.btnCustom.Text = ResourceCenter.ResourceManager["SYS.XN_IQC.FORMULA"];
        this.cCmdButton2.btnCustom.HintText = "F5 " + ResourceCenter.ResourceManager["SYS.XN_IQC.FORMULA"];

        //默认选择"非定额发票"
        this.rbTaxId21.Checked = true;

        //载入此发票号码已被使用的资料
        Dictionary<string, object> param = new Dictionary<string, object>();
        // These parameters are sent to DrpTaxAa.rem further down, and only if the INV_NO or
        // INV_NO1 table is missing. GET_OTHER "T" is passed through unchanged.
        param["INV_NO"] = m_InvNo;
        param["BIL_ID"] = m_BilId;
        param["BIL_NO"] = m_BilNo;
        param["GET_OTHER"] = "T";

        #region 进销项为二的界面初始化 - 进一步处理

        if (m_IsSale)
        {//----销---
            this.lstInvId.Enabled = true;

            this.cLabel14.Text = ResourceHelper.ResourceManager["INV.INV_NO.SAEP"];

            this.cLabel31.Text = ResourceHelper.ResourceManager["INV.INV_NO.SAAMT"];

            // On sales, the conversion-type list and its label are shown only for SB, SD and LB
            // bills.
            if (m_BilId == "SB" || m_BilId == "SD" || m_BilId == "LB")
            {
                this.lstMethId.Visible = true;
                this.cLabel22.Visible = true;
            }
            else
            {
                this.lstMethId.Visible = false;
                this.cLabel22.Visible = false;
            }

            string item1 = ResourceHelper.ResourceManager["INV.CN.INVCN31_1"];
            string item2 = ResourceHelper.ResourceManager["INV.CN.INVCN32_1"];

            if (CompHelper.Information.CompanyInfo.TAX_NO == "1")
            {
                item1 = ResourceHelper.ResourceManager["INV.CN.INVCN31"];
                item2 = ResourceHelper.ResourceManager["INV.CN.INVCN32"];
            }

            // The six captions added here line up with the indexes 0 to 5 chosen later from INV_ID
            // codes 31/21, 32/22, 35, 36, 37 and 39. TAX_NO "1" only swaps the first two for their
            // alternate resource keys.
            this.lstInvId.Items.AddRange(new string[] {
                    item1,
                    item2,
                    ResourceHelper.ResourceManager["INV.CN.INVCN35"],
                    ResourceHelper.ResourceManager["INV.CN.INVCN36"],
                    ResourceHelper.ResourceManager["INV.CN.INVCN37"],
                    ResourceHelper.ResourceManager["INV.CN.INVCN39"]});

            this.lstSB_SD.Items.Clear();
            this.lstSB_SD.Items.AddRange(new string[] {
                    ResourceHelper.ResourceManager["INV.INV_NO.SB_SD1"],
                    ResourceHelper.ResourceManager["INV.INV_NO.SB_SD2"],
                    ResourceHelper.ResourceManager["INV.INV_NO.SB_SD3"]});

            this.cbCARRIER_KND.Items.Clear();
            this.cbCARRIER_KND.Items.AddRange(new string[] {
                    ResourceHelper.ResourceManager["INV.INV_NO.CARRIER_KND0"],
                    ResourceHelper.ResourceManager["INV.INV_NO.CARRIER_KND1"],
                    ResourceHelper.ResourceManager["INV.INV_NO.CARRIER_KND2"],
                    ResourceHelper.ResourceManager["INV.INV_NO.CARRIER_KND3"]});

            this.cbFpType.Items.Clear();
            this.cbFpType.Items.AddRange(new string[] {
                    ResourceHelper.ResourceManager["SYS.ELINVCUST_SET.FP_TYPE1"],
                    ResourceHelper.ResourceManager["SYS.ELINVCUST_SET.FP_TYPE2"]});

            #region 进销项为二，内部的换算类型  ---换算类型
            this.lstMethId.Items.Clear();
            // The loop adds ITEM1 through ITEM25, so valid indexes are 0 to 24; index 6, for
            // example, is ITEM7.
            for (int i = 1; i < 26; i++)
            {
                this.lstMethId.Items.Add(ResourceCenter.ResourceManager["INV.TAXCA.ITEM" + i.ToString()]);
            }
            // On sales, SB and SD bills get a fixed conversion type (index 6 when TaxId is 3,
            // otherwise 7) and a locked invoice type list. Other bills get no selection here.
            if (this.TaxId == 3)
            {
                if (m_BilId == "SB" || m_BilId == "SD")
                {
                    this.lstMethId.SelectedIndex = 6;
                    lstInvId.Enabled = false;
                }
            }
            else if (m_BilId == "SB" || m_BilId == "SD")
            {
                this.lstMethId.SelectedIndex = 7;
                lstInvId.Enabled = false;
            }

            this.txtTitlePay.Button.Enabled = false;
            #endregion

        }
        else
        {//----进---

            // On the non-sale side, the number-issuing controls are hidden and the invoice type
            // list stays disabled.
            this.btnGetNo.Visible = false;

            this.cLabel14.Text = ResourceHelper.ResourceManager["INV.INV_NO.PCEP"];

            this.cLabel31.Text = ResourceHelper.ResourceManager["INV.INV_NO.PCAMT"];

            this.lblcexue.Visible = false;

            this.lblNoSel.Visible = false;

            this.lstInvId.Enabled = false;

            this.txtInvBook.Enabled = false;

            this.lstInvNo.Visible = false;
            this.btnSetInvNo.Visible = false;
            this.txtInvBook.Visible = false;

            this.lstInvId.Enabled = false;

            string item1 = ResourceHelper.ResourceManager["INV.CN.INVCN21_1"];
            string item2 = ResourceHelper.ResourceManager["INV.CN.INVCN22_1"];
            string item3 = ResourceHelper.ResourceManager["INV.CN.INVCN39"];

            // With TAX_NO "1" the non-sale list has two entries, otherwise three.
            if (CompHelper.Information.CompanyInfo.TAX_NO == "1")
            {
                item1 = ResourceHelper.ResourceManager["INV.CN.INVCN21"];
                item2 = ResourceHelper.ResourceManager["INV.CN.INVCN22"];
                this.lstInvId.Items.AddRange(
                                                new string[] {
                    item1,
                    item2});
            }
            else
            {
                this.lstInvId.Items.AddRange(
                                   new string[] {
                    item1,
                    item2,
                    item3});
            }

            #region 进销项为二，内部的换算类型  ---换算类型

            this.lstMethId.Items.Clear();
            for (int i = 1; i < 26; i++)
            {
                this.lstMethId.Items.Add(ResourceCenter.ResourceManager["INV.TAXCA.ITEM" + i.ToString()]);
            }

            // Non-sale defaults: with TaxId 3, PB/PD get 10, SB/SD get 6 and any other bill 0.
            // Otherwise PB/PD get 11, SB/SD 7, BX 2, and any other bill 19, which is ITEM20.
            if (this.TaxId == 3)//复合方式
            {
                if (m_BilId == "PB" || m_BilId == "PD")
                {
                    this.lstMethId.SelectedIndex = 10;
                }
                else if (m_BilId == "SB" || m_BilId == "SD")
                {
                    this.lstMethId.SelectedIndex = 6;
                }
                else
                {
                    this.lstMethId.SelectedIndex = 0;
                }
            }
            else if (m_BilId == "PB" || m_BilId == "PD")
                this.lstMethId.SelectedIndex = 11;
            else if (m_BilId == "SB" || m_BilId == "SD")
                this.lstMethId.SelectedIndex = 7;
            else if (m_BilId == "BX")
                this.lstMethId.SelectedIndex = 2;
            else
                this.lstMethId.SelectedIndex = 19;   //免税


            #endregion

        }

        this.cbCARRIER_KND.SelectedIndex = 0; // 销项预设"手机条码"
        // lstSB_SD gets index 0 for SA and LX, 2 for SB and 1 for anything else, and is then
        // locked so the user cannot change it.
        if (m_BilId == "SA" || m_BilId == "LX")
            this.lstSB_SD.SelectedIndex = 0;
        else if (m_BilId == "SB")
            this.lstSB_SD.SelectedIndex = 2;
        else
            this.lstSB_SD.SelectedIndex = 1;

        lstSB_SD.Enabled = false;

        if (m_BilId == "LY")
        {
            this.lstInvId.Enabled = false;
        }
        if (m_BilId == "LY" || m_BilId == "LX")
        {
            this.txtInvBook.Visible = false;
            this.lblcexue.Visible = false;
            this.cCmdButton2.btnAudit.Enabled = false;
            this.cCmdButton1.btnAudit.Enabled = false;
        }
        // These boxes use the system POI_AMT and POI_TAX digits, not the _amtnPoi that ReSetAmtn
        // uses. txtAmtTot is net plus tax, so 200 and 10 give 210.
        this.txtAmt.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", m_TotalAmtn); //样式曾改,这里控件属性未清零 

        this.txtAmtTot.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", m_TotalAmtn + m_TotalTax);
        this.txtTax2.Text = string.Format("{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_TAX + "}", m_TotalTax);

        //自动选择
        if (m_TaxId == 1) //简易计算
        {
            // With m_TaxId 1, No_TaxId picks the radio button; any other No_TaxId value leaves
            // both of these unchecked.
            if (No_TaxId == 1)              //一般税额计算
                this.rbTaxId12.Checked = true;
            else if (No_TaxId == 2)         //特种税额计算
                this.rbTaxId13.Checked = true;
        }
        else //普通方式
            this.rbTaxId11.Checked = true;

        // A negative ER bill shows the conversion list and resets it to index 0, which also sets
        // the 10-character MaxLength below.
        if (m_BilId == "ER" && m_TotalAmtn < 0)
        {
            this.lstMethId.Visible = true;
            this.cLabel22.Visible = true;
            this.lstMethId.SelectedIndex = 0;
        }

        #endregion

        #region 取资料
        // The load runs only when INV_NO or INV_NO1 is missing, and it merges only tables not yet
        // present, so tables already loaded are left as they are. AddWithKey brings primary keys
        // along, which the Rows.Find calls need.
        if (!m_DataSource.Tables.Contains("INV_NO") || !m_DataSource.Tables.Contains("INV_NO1"))
        {
            DataSet ds = CRemotingDataManager.Load("DrpTaxAa.rem", param);

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                if (!m_DataSource.Tables.Contains(ds.Tables[i].ToString()))
                {
                    m_DataSource.Merge(ds.Tables[i], false, MissingSchemaAction.AddWithKey); //塞资料进DataTable中
                }
            }
        }


        if (m_DataSource.Tables.Contains("INV_NO") && m_DataSource.Tables["INV_NO"].Rows.Count > 0)
            this.cCmdButton2.btnInvalid.Enabled = true;

        // dr holds the non-voided rows of the current number for m_CusNo; ISNULL treats a missing
        // TAX_ID2 as not voided.
        DataRow[] dr = m_DataSource.Tables["INV_NO"].Select("INV_NO = '" + m_InvNo + "' AND ISNULL(TAX_ID2,'') <> 'D' AND CUS_NO='" + m_CusNo + "'");


        // drInvNos lists every non-voided number of this customer, sorted by descending INV_NO
        // text.
        DataRow[] drInvNos = m_DataSource.Tables["INV_NO"].Select("ISNULL(TAX_ID2,'') <> 'D' AND CUS_NO='" + m_CusNo + "'", "INV_NO DESC");

        int nIndex;
        foreach (var row in drInvNos)
        {
            nIndex = lstInvNoSel.Items.Add(row["INV_NO"].ToString());
            if (row["INV_NO"].ToString() == m_InvNo && row["BIL_ID"].ToString() == m_BilId && row["BIL_NO"].ToString() == m_BilNo)
            {
                // The handler is detached while the row of this bill is selected, so
                // lstInvNoSel_SelectedValueChanged does not run during setup; it is reattached
                // right after.
                lstInvNoSel.SelectedValueChanged -= new System.EventHandler(lstInvNoSel_SelectedValueChanged);
                lstInvNoSel.SelectedIndex = nIndex;
                lstInvNoSel.SelectedValueChanged += new System.EventHandler(lstInvNoSel_SelectedValueChanged);
            }

        }

        //发票号码
        if (this.lstMethId.SelectedIndex >= 21)
        {
            // Conversion indexes 21 and above (ITEM22 to ITEM25) allow 14 characters; lower ones
            // allow 10.
            this.txtInvNo2.MaxLength = 14;
        }
        else
        {
            this.txtInvNo2.MaxLength = 10;
        }
        #endregion

        #region 开窗表格
        bool isNew = false; //是否为空白单

        // Only the first found row is bound. Without modify rights, the invalid, save and delete
        // buttons are all disabled again.
        if (dr.Length > 0)  //有找到资料，绑定
        {
            this.cCmdButton2.btnDel.Enabled = true;
            if (!m_CanModify)
            {
                this.cCmdButton2.btnInvalid.Enabled = this.cCmdButton2.btnSave.Enabled = this.cCmdButton2.btnDel.Enabled = false;
            }
            BindingData(dr[0]);
        }
        else
        {
            isNew = true;   //没有资料，转为新增
        }


        if (isNew) //插入空白行
        {
            // A new invoice takes the bill's customer, and takes the bill's department only if
            // none was set.
            m_InvCusNo = CusNo;

            if (string.IsNullOrEmpty(m_InvDepNo))
            {
                m_InvDepNo = Dep;
            }

            RandomNumberGenerator rnd = RandomNumberGenerator.Create();

            if (iselstr)
            {
                this.txtMODIFY_DD.Text = System.DateTime.Now.ToShortDateString();
                byte[] randBytes = new byte[4];
                rnd.GetBytes(randBytes);
                // Four random bytes give 0 to 4294967295; modulo 9000 plus 1000 always lands in
                // 1000 to 9999. For example, 123456 gives 1000 + 6456 = 7456.
                this.txtRAND_NO.Text = (1000 + BitConverter.ToUInt32(randBytes, 0) % 9000).ToString();
            }

            this.txtInvNo2.Text = m_InvNo;

            // The index changes below are made with the handler detached; the handler is then run
            // once explicitly further down.
            this.lstInvId.SelectedIndexChanged -= new EventHandler(lstInvId_SelectedIndexChanged);

            if (m_TaxId == 3)
            {
                this.lstInvId.SelectedIndex = 0;
            }
            else
            {
                this.lstInvId.SelectedIndex = 1;
            }

            //2021/4/28 电商类发票类别默认值处理，20210512新增小于0的款式2
            if (CommonHelper.chkELINVByCust(CusNo) && m_IsSale)
            {
                //2021/5/18处理ER2单还是21逻辑
                if (!(m_BilId == "ER" && m_TotalAmtn < 0))
                {
                    // For sales to customers where chkELINVByCust is true, index 5 becomes the
                    // default, unless the bill is an ER with a negative total.
                    this.lstInvId.SelectedIndex = 5;
                }
            }

            this.txtInvDd2.Enabled = true;

            //若为电商类发票且类别为商业公司发票时
            if (CommonHelper.GETFP_TYPE(CusNo) == "2" && this.lstInvId.SelectedIndex == 5)
            {
                this.txtInvDd2.Enabled = false;
            }
            #region 审核产品类别不同而发票类别代号不相同,因此无法返回开票类型

            // An INV_ID code in the data set's extended properties overrides the defaults above;
            // an unlisted code leaves the selection unchanged.
            if (m_IsSale && DataSource.ExtendedProperties.Contains("INV_ID"))
            {
                string cnId = Convert.ToString(DataSource.ExtendedProperties["INV_ID"]);
                switch (cnId)
                {

                    case "31":
                    case "21":
                        this.lstInvId.SelectedIndex = 0;
                        break;
                    case "32":
                    case "22":
                        this.lstInvId.SelectedIndex = 1;
                        break;
                    case "35":
                        this.lstInvId.SelectedIndex = 2;
                        break;
                    case "36":
                        this.lstInvId.SelectedIndex = 3;
                        break;
                    case "37":
                        this.lstInvId.SelectedIndex = 4;
                        break;
                    case "39":
                        this.lstInvId.SelectedIndex = 5;
                        break;

                }
            }
            #endregion

            this.lstInvId.SelectedIndexChanged += new EventHandler(lstInvId_SelectedIndexChanged);

            this.txtInvDd2.Value = m_BillDate;

            DateTime dt = InvYm;

            // With TIM_TAX "1", an odd month moves one month forward, so March becomes April while
            // April stays April.
            if (CompHelper.Information.CompanyInfo.TIM_TAX == "1")
            {
                if (Convert.ToDateTime(InvYm).Month % 2 > 0)
                {
                    dt = Convert.ToDateTime(InvYm).AddMonths(1);
                }
            }

            if (CompHelper.Information.CompanyInfo.MNY_ID == "1")
            {

                // With MNY_ID "1", 1911 is subtracted from the year before building
                // year*100+month. April 2024 gives 11304 here; otherwise it gives 202404.
                this.txtInvYm.Text = Convert.ToString(((dt.Year - 1911) * 100) + (dt.Month));
            }
            else
            {
                this.txtInvYm.Text = Convert.ToString((dt.Year * 100) + (dt.Month));
            }

            //默认
            if (m_BilId != "LY")//发票期间有时变换是其他单据的发票期间
                lstInvId_SelectedIndexChanged(null, null);



            if (m_IsSale)
            {
                // On sales, the amount, buyer number and title are preset from ExtendedProperties
                // when those keys are present. SetCustInfoTW runs for m_InvCusNo on both sides.
                if (DataSource.ExtendedProperties.Contains("INV_AMT"))
                {
                    this.txtAmt.Text = Convert.ToString(DataSource.ExtendedProperties["INV_AMT"]); // 预设金额
                }
                if (DataSource.ExtendedProperties.Contains("INV_UNI_NO"))
                {
                    this.txtUniNoBuy.Text = Convert.ToString(DataSource.ExtendedProperties["INV_UNI_NO"]); // 预设买方统一编号
                }
                if (DataSource.ExtendedProperties.Contains("INV_TITLE"))
                {
                    this.txtTitleBuy.Text = Convert.ToString(DataSource.ExtendedProperties["INV_TITLE"]); // 预设买方抬头
                }
                SetCustInfoTW(m_InvCusNo);
            }
            else
            {
                SetCustInfoTW(m_InvCusNo);
            }

            // For SR bills, the invoice of the source order is fetched with BIL_ID "SO", using the
            // first MF_POS row's QT_NO, or its PO_SO_NO when QT_NO is empty. This reads Rows[0],
            // so MF_POS must hold a row. The first returned row goes to BindingDataSR.
            if (m_BilId == "SR")
            {
                // 销退单
                string poSoNo = !string.IsNullOrEmpty(m_DataSource.Tables["MF_POS"].Rows[0]["QT_NO"].ToString()) ? m_DataSource.Tables["MF_POS"].Rows[0]["QT_NO"].ToString() : m_DataSource.Tables["MF_POS"].Rows[0]["PO_SO_NO"].ToString();
                param = new Dictionary<string, object>();
                param["INV_NO"] = m_InvNo;
                param["BIL_ID"] = "SO";
                param["BIL_NO"] = poSoNo;
                param["GET_OTHER"] = "T";

                DataSet ds = CRemotingDataManager.Load("DrpTaxAa.rem", param);

                if (ds != null  && ds.Tables[0].Rows.Count > 0)
                {
                    BindingDataSR(ds.Tables[0].Rows[0]);
                }
            }
        }

        #region 金额权限

        //金额权限
        if (FormRights.Amount == CommonVar.Rights.ReadWriteRightsType.None)
        {
            // None hides the three amount boxes and Query makes them read-only; any other right
            // leaves them unchanged.
            this.txtAmt.Visible = false;
            this.txtAmtTot.Visible = false;
            this.txtTax2.Visible = false;
        }
        else if (FormRights.Amount == CommonVar.Rights.ReadWriteRightsType.Query)
        {
            this.txtAmt.ReadOnly = true;
            this.txtAmtTot.ReadOnly = true;
            this.txtTax2.ReadOnly = true;
        }

        #endregion

        #region 红冲退

        //红冲退
        // ER 可用冲退类型 (-)额冲退-2
        if (m_BilId == "ER")
        {
            // An ER bill with a total at or below zero locks the invoice type list.
            if (m_TotalAmtn <= 0)
                this.lstInvId.Enabled = false;
            else this.lstInvId.Enabled = true;
        }
        #endregion

        #endregion

        #region 自动填出运单信息
        DataSet autoDs;
        // The query returns a row only when ELINV_SET has CUST_AUTO_PATH with SPC_ID 'T' and the
        // customer's ISCUSTKEY is 'T'. An unknown customer yields NULL, which ISNULL turns into
        // 'F'. A null CusNo is sent as an empty string.
        string strSQL = @" SELECT 1 
 FROM ELINV_SET 
 WHERE CTRL_ID='CUST_AUTO_PATH' AND SPC_ID='T' 
 AND ISNULL((SELECT ISCUSTKEY FROM CUST WHERE CUS_NO='" + (CusNo ?? string.Empty).Replace("'", "''") + "'),'F')='T'";
        param = new Dictionary<string, object>();
        param.Add("SQLSTRING", strSQL);
        autoDs = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
        // On a hit, the carrier kind switches from the earlier index 0 default to index 2, and the
        // customer number becomes the carrier id.
        if (autoDs.Tables[0].Rows.Count > 0)
        {
            this.cbCARRIER_KND.SelectedIndex = 2;
            this.txtCARRIERID1.Text = CusNo;
        }
        #endregion
    }
}
