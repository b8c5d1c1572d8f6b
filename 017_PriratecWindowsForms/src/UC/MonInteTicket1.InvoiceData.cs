/*
 * The main piece of the VAT invoice form MonInteTicket1 (missing from the first commit): the data
 * the other pieces read (buyer from the customer, the issued invoice's header and lines, the
 * invoice lines to show), the sales-list merge shown on the invoice face, the red-letter (红冲)
 * checks and the IDesDesign members.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1
    {
        /// <summary>
        /// 购货单位资料(发票名称、纳税人识别号、地址电话、开户行及账号)
        /// </summary>
        private DataRow GetData_ByCust(string cus_no)
        {
            // The invoice name is FP_NAME, falling back to NAME when FP_NAME is null or empty.
            // BANK is LEFT JOINed, so a customer without a matching bank row still returns, with
            // CODE_NAME null.
            string sql = @"SELECT (CASE WHEN ISNULL(CUST.FP_NAME,'') = '' THEN CUST.NAME ELSE CUST.FP_NAME END) AS FP_NAME
                ,CUST.NSR_CODE,CUST.ADR1,CUST.TEL1,BANK.NAME AS CODE_NAME,CUST.ID_CODE
                FROM CUST LEFT JOIN BANK ON CUST.BANK_NO = BANK.BNK_NO WHERE CUST.CUS_NO = '" + SqlText(cus_no) + "'";
            return CommonHelper.GetDataRowByFirst(sql);
        }

        /// <summary>
        /// 已开发票的表头(购货方、销货方、备注)
        /// </summary>
        private DataRow GetDataByMF()
        {
            // UNION ALL over INV_NO and INV_NO_ASYNC finds the header whichever table the invoice
            // was saved to. The combined result goes to GetDataRowByFirst.
            string sql = "SELECT TITLE_BUY,UNI_NO_BUY,BUY_ADR,BUY_TEL,BUY_KH_BANK,BUY_ID_CODE,TITLE_PAY,UNI_NO_PAY,SAL_ADR,SAL_TEL,SAL_KH_BANK,SAL_ID_CODE,REM FROM INV_NO WHERE INV_NO = '" + SqlText(this.infoNumber) + "'"
                + " UNION ALL SELECT TITLE_BUY,UNI_NO_BUY,BUY_ADR,BUY_TEL,BUY_KH_BANK,BUY_ID_CODE,TITLE_PAY,UNI_NO_PAY,SAL_ADR,SAL_TEL,SAL_KH_BANK,SAL_ID_CODE,REM FROM INV_NO_ASYNC WHERE INV_NO = '" + SqlText(this.infoNumber) + "'";
            return CommonHelper.GetDataRowByFirst(sql);
        }

        /// <summary>
        /// 单据已开的发票号码
        /// </summary>
        private string GetData_By_INV_NO(string bil_id, string bil_no)
        {
            // ISNULL(CANCEL_DD,'') = '' treats both null and empty as not cancelled. This looks
            // only in INV_NO, not in INV_NO_ASYNC.
            return CommonHelper.GetString("SELECT INV_NO FROM INV_NO WHERE BIL_ID = '" + SqlText(bil_id) + "' AND BIL_NO = '" + SqlText(bil_no) + "' AND ISNULL(CANCEL_DD,'') = ''");
        }

        /// <summary>
        /// This overload narrows the match to one bill line by joining INV_NO1 and matching
        /// BIL_ITM, with the same not-cancelled filter.
        /// </summary>
        private string GetData_By_INV_NO(string bil_id, string bil_no, string itm)
        {
            return CommonHelper.GetString("SELECT A.INV_NO FROM INV_NO A INNER JOIN INV_NO1 B ON A.INV_NO = B.INV_NO WHERE A.BIL_ID = '" + SqlText(bil_id) + "' AND A.BIL_NO = '" + SqlText(bil_no) + "' AND B.BIL_ITM = '" + SqlText(itm) + "' AND ISNULL(A.CANCEL_DD,'') = ''");
        }

        /// <summary>
        /// 发票明细:开票时取单据传入的明细(Prdt),查询时取已开发票的明细(INV_NO1)
        /// </summary>
        private DataTable GetDatab_ByPrdtResult()
        {
            // Outside View the lines come from Prdt. Copy gives Prdt_result its own rows, so later
            // edits to it leave Prdt untouched. A null Prdt returns null and leaves Prdt_result as
            // it was.
            if (this.BilStatic != Bil_Static.View)
            {
                if (this.Prdt == null)
                {
                    return null;
                }
                this.Prdt_result = this.Prdt.Copy();
                return this.Prdt_result;
            }
            // The aliases rename stored columns to TAXCODE, SPC and AMT for the code that reads
            // the result. The ORDER BY ITM sorts the whole union.
            string cols = "PRD_NO,PRD_NAME,FPTAX_TYPE_NO AS TAXCODE,TAX_RTO,GG_XINGHAO AS SPC,QTY,UNIT,UNIT_FP,UP,AMTN_TOT AS AMT,AMTN_NET,TAX,YHZC_FLAG,YHZC_NR,WH,QTY1,UP_QTY1,DIS_CNT,ITM,BIL_ITM";
            string sql = "SELECT " + cols + " FROM INV_NO1 WHERE INV_NO = '" + SqlText(this.infoNumber) + "'"
                + " UNION ALL SELECT " + cols + " FROM INV_NO1_ASYNC WHERE INV_NO = '" + SqlText(this.infoNumber) + "' ORDER BY ITM";
            PriratecDataSet ds = CommonHelper.GetDataSet(sql);
            if (ds == null || ds.Tables.Count == 0)
            {
                return null;
            }
            DataTable dt = ds.Tables[0];
            // The table is named TF_PSS and kept in Prdt_result, which CheckIsEff_ByTf_AMT_NET
            // later reads.
            dt.TableName = "TF_PSS";
            this.Prdt_result = dt;
            return dt;
        }

        /// <summary>
        /// 销货清单:发票票面只显示一笔"(详见销货清单)",金额与税额为明细合计
        /// </summary>
        private DataTable MergeList_ShowOneRecord(DataTable dt)
        {
            // The result keeps dt's schema and holds exactly one row. TAX_RTO is taken from the
            // first line, and AMT, AMTN_NET and TAX are column sums (AMT 100 and 250 give 350).
            // Every other column stays at its default.
            DataTable one = dt.Clone();
            DataRow row = one.NewRow();
            row["PRD_NAME"] = "(详见销货清单)";
            if (dt.Rows.Count > 0 && one.Columns.Contains("TAX_RTO"))
            {
                row["TAX_RTO"] = dt.Rows[0]["TAX_RTO"];
            }
            foreach (string col in new string[] { "AMT", "AMTN_NET", "TAX" })
            {
                if (one.Columns.Contains(col))
                {
                    row[col] = CommonHelper.Convert2Decimal(dt.Compute("SUM(" + col + ")", ""));
                }
            }
            one.Rows.Add(row);
            return one;
        }

        /// <summary>
        /// 未税本位币、税额、合计均小于0时才可开红字发票
        /// </summary>
        private bool IsAllowHZ()
        {
            // All three label values must be below zero. Net -100, tax -13, total -113 passes; net
            // -100, tax 0, total -100 does not.
            return CommonHelper.Convert2Decimal(this.cLab_amt_net.Text) < 0
                && CommonHelper.Convert2Decimal(this.cLab_tax.Text) < 0
                && CommonHelper.Convert2Decimal(this.cLab_amt_s.Text) < 0;
        }

        /// <summary>
        /// 红冲按钮:金额为负的开票自动标为红冲,查询时不可用
        /// </summary>
        private void Set_But_HZ()
        {
            // In edit mode a negative invoice sets IsHongChong. Nothing here clears it, so a flag
            // already on stays on. The button is enabled only when the flag is on and the form is
            // not in View.
            if (this.BilStatic != Bil_Static.View && this.IsAllowHZ())
            {
                this.IsHongChong = true;
            }
            this.cBut_HZ.Enabled = this.IsHongChong && this.BilStatic != Bil_Static.View;
        }

        /// <summary>
        /// 红冲校验:录入红字通知单号与对应蓝字发票的代码、号码;取消时保留原值
        /// </summary>
        /// <returns>{0通知单号码,1发票代码,2发票号码}</returns>
        private string[] Check06_ByRedFlush(string amt_Net, string tax, string amtTotal, string[] redFlushInfo)
        {
            // The dialog is built in code, with a label showing the amounts and three boxes
            // prefilled from redFlushInfo where it has an entry. The using block disposes the form
            // and its controls on every return path.
            using (Form frm = new Form())
            {
                string[] captions = { "红字通知单号", "蓝字发票代码", "蓝字发票号码" };
                TextBox[] boxes = new TextBox[3];
                Label lblAmt = new Label();
                lblAmt.Location = new Point(12, 12);
                lblAmt.Size = new Size(360, 20);
                lblAmt.Text = "金额：" + amt_Net + "  税额：" + tax + "  合计：" + amtTotal;
                frm.Controls.Add(lblAmt);
                for (int i = 0; i < 3; i++)
                {
                    Label lbl = new Label();
                    lbl.Location = new Point(12, 44 + i * 30);
                    lbl.Size = new Size(100, 20);
                    lbl.Text = captions[i];
                    boxes[i] = new TextBox();
                    boxes[i].Location = new Point(118, 41 + i * 30);
                    boxes[i].Size = new Size(250, 21);
                    if (redFlushInfo != null && redFlushInfo.Length > i)
                    {
                        boxes[i].Text = redFlushInfo[i];
                    }
                    frm.Controls.Add(lbl);
                    frm.Controls.Add(boxes[i]);
                }
                Button ok = new Button();
                ok.Text = "确定";
                ok.Location = new Point(212, 138);
                ok.DialogResult = DialogResult.OK;
                Button cancel = new Button();
                cancel.Text = "取消";
                cancel.Location = new Point(293, 138);
                cancel.DialogResult = DialogResult.Cancel;
                frm.Controls.Add(ok);
                frm.Controls.Add(cancel);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = "红冲";
                frm.ClientSize = new Size(384, 172);
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancel returns redFlushInfo exactly as it was passed in, which may be null.
                    return redFlushInfo;
                }
                // Each box must be non-blank after trimming. The first blank one shows a message
                // and returns the previous values without reopening the dialog.
                for (int i = 0; i < 3; i++)
                {
                    if (boxes[i].Text.Trim().Length == 0)
                    {
                        CMessageBox.Show(captions[i] + "不能为空！", "提示");
                        return redFlushInfo;
                    }
                }
                // The values come back trimmed, in the order of captions.
                return new string[] { boxes[0].Text.Trim(), boxes[1].Text.Trim(), boxes[2].Text.Trim() };
            }
        }

        /// <summary>
        /// decimal.Round with no mode rounds half to even: Round(2.345m, 2) gives 2.34, and
        /// Round(2.355m, 2) gives 2.36.
        /// </summary>
        private static decimal Round(decimal value, int decimals)
        {
            return decimal.Round(value, decimals);
        }

        /// <summary>
        /// 红字发票:明细中不可有未税金额或税额大于0的记录
        /// </summary>
        private bool CheckIsEff_ByTf_AMT_NET()
        {
            // Any line with a positive AMTN_NET or TAX fails. All-zero lines and an empty table
            // pass. This reads Prdt_result, so GetDatab_ByPrdtResult must have filled it first.
            foreach (DataRow row in this.Prdt_result.Rows)
            {
                if (CommonHelper.Convert2Decimal(row["AMTN_NET"]) > 0 || CommonHelper.Convert2Decimal(row["TAX"]) > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 发票表头(INV_NO,异常时INV_NO_ASYNC):发票代码号码日期、单据、购销双方、金额、红冲与清单标记
        /// </summary>
        private DataTable INV_NO_Add(bool is_async, string inv_code, string info_bill_num, string inv_no, string inv_dd, int inv_ym)
        {
            // This builds a one-row table named after its target table. AMTN_NET, TAX and AMT are
            // decimal, INV_YM is int and every other column is string. Only the async variant gets
            // InfoBillNumber, so info_bill_num is ignored otherwise.
            DataTable dt = new DataTable(is_async ? "INV_NO_ASYNC" : "INV_NO");
            string[] cols = { "INV_NO", "INV_CODE", "INV_DD", "INV_YM", "INV_ID", "BIL_ID", "BIL_NO", "CUS_NO", "DEP", "TAX_MACHINENO",
                "TITLE_BUY", "UNI_NO_BUY", "BUY_ADR", "BUY_TEL", "BUY_KH_BANK", "BUY_ID_CODE",
                "TITLE_PAY", "UNI_NO_PAY", "SAL_ADR", "SAL_TEL", "SAL_KH_BANK", "SAL_ID_CODE",
                "AMTN_NET", "TAX", "AMT", "TONGZI_NO", "DY_LANPIAO_NO", "DY_LANPIAO_DH", "SALIST_FLAG", "REM", "USR" };
            foreach (string col in cols)
            {
                dt.Columns.Add(col, (col == "AMTN_NET" || col == "TAX" || col == "AMT") ? typeof(decimal) : (col == "INV_YM" ? typeof(int) : typeof(string)));
            }
            if (is_async)
            {
                dt.Columns.Add("InfoBillNumber", typeof(string));
            }
            DataRow dr = dt.NewRow();
            dr["INV_NO"] = inv_no;
            dr["INV_CODE"] = inv_code;
            dr["INV_DD"] = inv_dd;
            dr["INV_YM"] = inv_ym;
            dr["INV_ID"] = this.INVID;
            dr["BIL_ID"] = this.BilID;
            dr["BIL_NO"] = this.BilNO;
            dr["CUS_NO"] = this.BilCustNO;
            dr["DEP"] = this.DEP;
            // When no tax machine is selected, an empty string is stored.
            dr["TAX_MACHINENO"] = this.cmb_machineNO.SelectedValue == null ? "" : this.cmb_machineNO.SelectedValue.ToString();
            dr["TITLE_BUY"] = this.title_buy;
            dr["UNI_NO_BUY"] = this.uni_no_buy;
            dr["BUY_ADR"] = this.buy_adr;
            dr["BUY_TEL"] = this.buy_tel;
            dr["BUY_KH_BANK"] = this.buy_kh_bank;
            dr["BUY_ID_CODE"] = this.buy_id_code;
            dr["TITLE_PAY"] = this.title_pay;
            dr["UNI_NO_PAY"] = this.uni_no_pay;
            dr["SAL_ADR"] = this.sal_adr;
            dr["SAL_TEL"] = this.sal_tel;
            dr["SAL_KH_BANK"] = this.sal_kh_bank;
            dr["SAL_ID_CODE"] = this.sal_id_code;
            // The amounts are parsed back from the same total labels that IsAllowHZ checks.
            dr["AMTN_NET"] = CommonHelper.Convert2Decimal(this.cLab_amt_net.Text);
            dr["TAX"] = CommonHelper.Convert2Decimal(this.cLab_tax.Text);
            dr["AMT"] = CommonHelper.Convert2Decimal(this.cLab_amt_s.Text);
            dr["TONGZI_NO"] = this.TONGZI_NO;
            dr["DY_LANPIAO_NO"] = this.DY_LANPIAO_NO;
            dr["DY_LANPIAO_DH"] = this.DY_LANPIAO_DH;
            dr["SALIST_FLAG"] = this.SALIST_FLAG.ToString();
            dr["REM"] = this.txt_rem.Text;
            dr["USR"] = LoginUserHelper.USERID;
            if (is_async)
            {
                dr["InfoBillNumber"] = info_bill_num;
            }
            dt.Rows.Add(dr);
            return dt;
        }

        #region IDesDesign
        /// <summary>
        /// GetDesignView converts this form into a design container, GetContainer returns the form
        /// itself, and CustomDesignView does nothing.
        /// </summary>
        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }

        public Control GetContainer()
        {
            return this;
        }

        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
        {
        }
        #endregion
    }
}
