/*
 * Shows and prepares a tax invoice for one sales document, either in view mode for an invoice
 * already issued or in issue mode where the code, number and date come from the tax device check.
 * Load fills and selects the tax machine number first, because GetChecker and GetXHDW both read
 * cmb_machineNO.SelectedValue to find cashier, checker and seller data. It then fills the buyer
 * and seller blocks, binds product lines through BindData, totals net amount and tax, and sets
 * button and status state. BindData and cDataGrid1_AfterRefresh read the same PrdtCount,
 * SALIST_FLAG and BilStatic values to decide between a merged single-row display and editable
 * lines. Cell exit handlers such as UNIT_ExitCell recompute the unit price when the invoice unit
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Priratec.Common;
using Priratec.Common.CommonHelper;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Design;
using Priratec.Global;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.UC;
using System.Data;

namespace Priratec.Windows.Forms.UC
{
    public partial class MonInteTicket1 : CMForm, IDesDesign
    {
        /// <summary>
        /// Invoice number taken from the tax device check in issue mode; view mode does not set it.
        /// </summary>
        private string number;
        /// <summary>
        /// Invoice type code from the same tax device check, set together with cLab_DM.
        /// </summary>
        private string typeCode;
        private bool isError;
        /// <summary>
        /// True only while load fills the machine list, picks the default and reads the invoice
        /// parameter; it is reset before the task-bar call.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// Supplies the REM value that load appends to the remark when the remark parameter has a
        /// "2" token; load checks it for null and for an empty table first.
        /// </summary>
        public CHBKEY chbkey;
        public string INVID;
        private DataTable PrdtCopy;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel sp01_tab;
        private CLabel cLa_Title;
        private TableLayoutPanel sp03_tr3_tab;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private TableLayoutPanel sp4_tr4_tab;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CLabel cLabel9;
        private TableLayoutPanel sp6_tr6_tab;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private CLabel cLabel12;
        private CLabel cLab_amt_net;
        private CLabel cLab_tax;
        private CLabel cLab_DM;
        private CLabel cLab_InvDate;
        private CLabel cLab_No;
        private CLabel cLabel13;
        private TableLayoutPanel sp7_tr7_tab;
        private CLabel cLabel14;
        private CLabel cLab_amt_b;
        private CLabel cLabel17;
        private CLabel cLab_amt_s;
        private TableLayoutPanel sp8_tr8_tab;
        private CLabel cLabel18;
        private CLabel cLabel19;
        private CLabel cLabel20;
        private CLabel cLabel21;
        private CLabel cLabel22;
        private CLabel cLab_cropName;
        private CLabel cLab_TaxCode;
        private CLabel cLab_sAddress;
        private CLabel cLabel26;
        private TableLayoutPanel sp9_tr9_tab;
        private CLabel cLabel27;
        private CLabel cLab_KB;
        private CLabel cLabel29;
        private CLabel cLabel30;
        private CDataGrid cDataGrid1;
        private TableLayoutPanel sp01_tr1_tab;
        private CButtonXP cBut_Esc;
        private CButtonXP cBut_ZH;
        private CButtonXP cBut_print;
        private CButtonXP cBut_CD;
        private CButtonXP cBut_HZ;
        private CTextBox txt_note;
        private CTextBox4Button txt_gh_name;
        private CLabel cLab_gh_CID;
        private CLabel cLab_gh_adr;
        private CLabel lab_gh_code;
        private CLabel cLab_sBank;
        private CLabel cLab_SK;
        private CLabel cLab_HH;
        private CLabel cLab_info_bill_num;
        private CPanel cPanel1;
        private CLabel cLabel15;
        private CComboBox cmb_machineNO;
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel lbl_status;
        private CTextBox txt_rem;

        #region 变量
        /// <summary>
        /// Item key passed to GetInv_no_ByCode when an issued invoice is viewed; empty by default.
        /// </summary>
        public string ITM = "";
        /// <summary>
        /// Backing field for CUR_ID; the default of zero is read back as 1.
        /// </summary>
        private decimal cur_id = 0.0000M;
        private string _ret_inv_no = string.Empty;
        /// <summary>
        /// 领用方式
        /// </summary>
        private string lzfs = string.Empty;
        #endregion

        #region 方法
        /// <summary>
        /// Sets write rights on amount, cost, quantity and unit price, and turns on insert, export,
        /// field and property rights. Delete, lock, print, query and update get the None range.
        /// </summary>
        public MonInteTicket1()
        {
            this.InitializeComponent();
            FormRights = new Priratec.Common.CommonVar.Rights.AdvanceRights()
                             {
                                 Amount = Rights.ReadWriteRightsType.Write,
                                 Cost = Rights.ReadWriteRightsType.Write,
                                 Delete = Rights.RangeRightsType.None,
                                 Export = true,
                                 Field = true,
                                 Insert = true,
                                 Lock = Rights.RangeRightsType.None,
                                 Print = Rights.RangeRightsType.None,
                                 Property = true,
                                 QTY = Rights.ReadWriteRightsType.Write,
                                 Query = Rights.RangeRightsType.None,
                                 UnitPrice = Rights.ReadWriteRightsType.Write,
                                 Update = Rights.RangeRightsType.None
                             };
        }
        /// <summary>
        /// 发票参数编号
        /// </summary>
        private int invnoParamHD { get; set; }

        /// <summary>
        /// Department code passed to every MonInteBLL lookup in load, GetXHDW and GetChecker.
        /// </summary>
        public string DEP { get; set; }

        /// <summary>
        /// Load runs in a fixed order. It picks the machine number, reads the invoice header either
        /// from stored data (view) or the tax device (issue), fills buyer and seller, binds lines
        /// and totals, and sets buttons. In view mode it then stops. In issue mode it goes on to
        /// build the remark.
        /// </summary>
        private void MonInteTicket_Load(object sender, EventArgs e)
        {
            this.isLoad = true;
            // Machine numbers available to the department; this table becomes the combo list.
            DataTable dt = MonInteBLL.GetMachineNO(this.DEP);
            this.cmb_machineNO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_machineNO.DataSource = dt.DefaultView;

            // Value and display both use TAX_MACHINENO, so the selected value is the machine
            // number itself.
            this.cmb_machineNO.ValueMember = "TAX_MACHINENO";
            this.cmb_machineNO.DisplayMember = "TAX_MACHINENO";

            // The department's default machine number is selected. The same string xsdw is reused
            // later for the parameter, tax check and remark lookups.
            string xsdw = MonInteBLL.GetDefaultMNO(this.DEP);
            this.cmb_machineNO.SelectedValue = xsdw;

            // Fills the cashier and checker labels for the default machine. It runs again after
            // the totals are computed.
            this.GetChecker();


            //获取发票参数,取到开票领用参数编号,根据参数编号获取剩余数量
            this.invnoParamHD = MonInteBLL.GetInvnoParamByHD(xsdw, this.DEP);
            // Loading of the list and parameter is finished, so the flag is cleared here.
            this.isLoad = false;
            ///任务栏,发票开启
            MonInteBLL.OpenByTask(xsdw);

            // Title follows infoKind. 0 gives the special VAT invoice, 2 the ordinary VAT invoice
            // and 51 the electronic one. Any other value leaves the title empty.
            string infoKindStr = string.Empty;
            if (infoKind == 0)
            {
                infoKindStr = "增值税专用发票";
            }
            if (infoKind == 2)
            {
                infoKindStr = "增值税普通发票";
            }
            if (infoKind == 51)
            {
                infoKindStr = "增值税电子票";
            }
            this.cLa_Title.Text = infoKindStr;

            // Exceptional documents are always shown read-only.
            if (this.IsExceptional)
            {
                this.BilStatic = Bil_Static.View;
            }

            // A positive IsTurn count also forces view mode. isTurn is kept because the merge
            // button is disabled again near the end of load.
            int turn = MonInteBLL.IsTurn(BilID, BilNO);
            bool isTurn = turn > 0;
            if (isTurn)
            {
                this.BilStatic = Bil_Static.View;
            }

            // View branch: element 0 is the invoice code, 1 the date, 2 the number and 3 is shown
            // in cLab_info_bill_num. The date is shown in the current culture's short date pattern
            // ("d").
            if (this.BilStatic == Bil_Static.View)//查询
            {
                //销售单查询时,取到的发票号码
                string[] info_bill_num = MonInteBLL.GetInv_no_ByCode(this.BilInvNO, this.BilID, this.BilNO, ITM);

                this.cLab_DM.Text = info_bill_num[0];
                this.cLab_InvDate.Text = Convert.ToDateTime(info_bill_num[1]).ToString("d");
                this.cLab_No.Text = info_bill_num[2];
                this.cLab_info_bill_num.Text = info_bill_num[3];
                this.infoTypeCode = info_bill_num[0];
                this.infoNumber = info_bill_num[2];

                // An issued invoice keeps its machine number and buyer name fixed.
                this.cmb_machineNO.Enabled = false;
                this.txt_gh_name.Enabled = false;
            }
            else//开票
            {
                // Issue branch: the tax device must report an available invoice. On failure the
                // message is shown and DialogResult is set to OK, which closes a modal form, and
                // the rest of load is skipped.
                ReturnMessage net = MonInteTicketHelper.IsExistTax(this.infoKind, xsdw, this.DEP);
                if (!net.RetIsSucess)
                {
                    CMessageBox.Show(net.RetMsg, "提示");
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                MonInteTicketEntity.IsExistTax_Out tax = net.RetIsExistTax_Out;
                // The chained assignment stores the code both in the label and in typeCode, and
                // the number likewise in cLab_No and number.
                this.cLab_DM.Text = this.typeCode = tax.infoTypeCode;
                this.cLab_No.Text = this.number = tax.infoNumber;
                this.cLab_InvDate.Text = Convert.ToDateTime(tax.TaxClock).ToString("d");
            }

            //客户信息 之前将其放入下拉菜单中,我却认为应直接是text文字输入,这样可以减少用户修改次数
            if (this.BilStatic != Bil_Static.View)
            {
                //给单位赋值
                DataRow infpdw_row = GetData_ByCust(this.BilCustNO);
                // With no customer invoice row the buyer block stays blank and the buyer fields
                // keep their prior values.
                if (infpdw_row != null)
                {
                    this.txt_gh_name.Text = infpdw_row["FP_NAME"].ToString();
                    this.lab_gh_code.Text = infpdw_row["NSR_CODE"].ToString();
                    // Address and phone are joined with no separator, and so are bank name and
                    // account in the next line. The separate buyer fields below keep each part
                    // apart.
                    this.cLab_gh_adr.Text = infpdw_row["ADR1"].ToString() + infpdw_row["TEL1"].ToString();
                    this.cLab_gh_CID.Text = infpdw_row["CODE_NAME"].ToString() + infpdw_row["ID_CODE"].ToString();
                    this.title_buy = infpdw_row["FP_NAME"].ToString();
                    this.uni_no_buy = infpdw_row["NSR_CODE"].ToString();
                    this.buy_adr = infpdw_row["ADR1"].ToString();
                    this.buy_tel = infpdw_row["TEL1"].ToString();
                    this.buy_kh_bank = infpdw_row["CODE_NAME"].ToString();
                    this.buy_id_code = infpdw_row["ID_CODE"].ToString();
                }
            }
            else
            {
                // View mode reads the buyer from the stored invoice master row instead of the
                // customer, and also restores the saved remark.
                DataRow row = GetDataByMF();

                if (row != null)
                {
                    this.txt_gh_name.Text = row["TITLE_BUY"].ToString();
                    this.lab_gh_code.Text = row["UNI_NO_BUY"].ToString();
                    this.cLab_gh_adr.Text = row["BUY_ADR"].ToString() + row["BUY_TEL"].ToString();
                    this.cLab_gh_CID.Text = row["BUY_KH_BANK"].ToString() + row["BUY_ID_CODE"].ToString();
                    this.txt_rem.Text = row["REM"].ToString();
                    this.title_buy = row["TITLE_BUY"].ToString();
                    this.uni_no_buy = row["UNI_NO_BUY"].ToString();
                    this.buy_adr = row["BUY_ADR"].ToString();
                    this.buy_tel = row["BUY_TEL"].ToString();
                    this.buy_kh_bank = row["BUY_KH_BANK"].ToString();
                    this.buy_id_code = row["BUY_ID_CODE"].ToString();
                }
            }

            //销货单位
            GetXHDW();

            // With no product data, load returns here, before totals, buttons, status and remark
            // are set.
            DataTable dt1 = GetDatab_ByPrdtResult();

            if (dt1 == null)
            {
                return;
            }
            BindData(dt1);

            // Totals are computed over Prdt_result rather than the table just bound. The gross
            // total is summed before rounding.
            decimal allMoney = CommonHelper.Convert2Decimal(this.Prdt_result.Compute("SUM(AMTN_NET)", ""));//金额
            decimal tax_money = CommonHelper.Convert2Decimal(this.Prdt_result.Compute("SUM(TAX)", ""));//tax

            decimal money_show = allMoney + tax_money;//总金额

            // Decimal.Round rounds half to even. For example, net 1.005 shows 1.00 and tax 0.005
            // shows 0.00, yet the total 1.010 shows 1.01. So the displayed total can differ from
            // the sum of the displayed parts by 0.01.
            int graph = 2;
            allMoney = Decimal.Round(allMoney, graph);

            this.cLab_amt_net.Text = allMoney.ToString();
            tax_money = Decimal.Round(tax_money, graph);
            this.cLab_tax.Text = tax_money.ToString();
            money_show = Decimal.Round(money_show, graph);
            this.cLab_amt_s.Text = money_show.ToString();

            // The capital-amount label gets the rounded total converted by
            // CommonHelper.MoneyToUpper.
            this.cLab_amt_b.Text = CommonHelper.MoneyToUpper(money_show.ToString());


            GetChecker();

            //开票员
            string user = LoginUserHelper.USERID;
            // The issuer label uses the salesperson name linked to the login user, or the login
            // name when none is found.
            string salName = GetSalm(user);
            this.cLab_KB.Text = salName;
            //自动赋值, 包括冲销标注
            this.Set_But_HZ();

            // In issue mode the red-reversal data comes from RedFlushInfo as passed in. In view
            // mode it is reloaded by invoice number. At least three elements are read: notice
            // number, original invoice code and original invoice number.
            if (this.IsHongChong)//需要设置冲销备注
            {
                string str = string.Empty;

                string[] infos = this.RedFlushInfo;

                if (this.BilStatic == Bil_Static.View)
                {
                    infos = MonInteBLL.GetRedInfo(this.infoNumber);
                }
                if (infos != null)
                {
                    str = "红冲通知单号：" + infos[0] + "\r\n发票代码：" + infos[1] + "\r\n发票号码：" + infos[2] + "\r\n";
                    this.TONGZI_NO = infos[0];
                    this.DY_LANPIAO_DH = infos[1];
                    this.DY_LANPIAO_NO = infos[2];
                    // Rebuilds RedFlushInfo from the three stored fields, so both modes leave it
                    // holding the same three values.
                    this.RedFlushInfo = new string[] { TONGZI_NO, DY_LANPIAO_DH, DY_LANPIAO_NO };
                }

                // When infos is null the note is cleared to an empty string.
                this.txt_note.Text = str;



            }

            // More than 8 lines means the lines are shown merged, so adding and deleting grid rows
            // is turned off.
            if (this.PrdtCount > 8)
            {
                this.cDataGrid1.AllowDelete(false);
                this.cDataGrid1.AllowNew(false);
            }



            // Set_But_ZH enables merge only when an invoice number is shown. The assignments that
            // follow can only hide or disable it again, and the last one applied wins.
            this.Set_But_ZH();


            this.cBut_ZH.Visible = this.IsZH;

            //单据,查询已开票状态
            if (this.BilStatic == Bil_Static.View)
            {
                MonInteBLL.SetListButton(this.cBut_CD, this.BilID, this.BilNO);
            }
            // Merge stays disabled for exceptional documents and for those without BilInvNO.
            if (this.IsExceptional || string.IsNullOrEmpty(this.BilInvNO))
            {
                cBut_ZH.Enabled = false;
            }

            if (isTurn)//关联
            {
                cBut_ZH.Enabled = false;
            }

            // View mode ends here: status in red, remark read-only, and no remark is composed.
            if (this.BilStatic == Bil_Static.View)
            {
                this.lbl_status.Text = "已开票";
                this.lbl_status.ForeColor = Color.Red;
                lbl_status.BorderColor = Color.Red;
                txt_rem.ReadOnly = true;
                return;
            }
            this.lbl_status.Text = "预取";
            this.lbl_status.ForeColor = Color.Green;
            lbl_status.BorderColor = Color.Green;

            // remOfValue is a semicolon list. "1" adds the document number and "2" adds the
            // customer REM. For example, "1;2" with BilNO "SA001" and REM "abc" gives "SA001;abc".
            // If REM is empty the result is "SA001;". Other tokens are ignored.
            string remOfValue = MonInteBLL.GetValueByParamNO(xsdw, this.DEP, "remOfValue");

            string remStr = "";
            if (!string.IsNullOrEmpty(remOfValue))
            {
                foreach (string str in remOfValue.Split(';'))
                {
                    if (str == "1")//applyON
                    {
                        if (!string.IsNullOrEmpty(remStr))
                        {
                            remStr += ";";
                        }
                        remStr += BilNO;
                    }
                    else if (str == "2")//备注
                    {
                        if (!string.IsNullOrEmpty(remStr))
                        {
                            remStr += ";";
                        }
                        //存在客户资料才取,应为查询发票时有可能删除了客户
                        if (this.chbkey != null && this.chbkey.EditDataSet != null
                            && this.chbkey.EditDataSet.Tables.Count > 0 && this.chbkey.EditDataSet.Tables[0].Rows.Count > 0)
                        {
                            if (this.chbkey.EditDataSet.Tables[0].Columns.Contains("REM")
                                && this.chbkey.EditDataSet.Tables[0].Rows[0]["REM"].ToString()!="")
                            {
                                remStr += this.chbkey.EditDataSet.Tables[0].Rows[0]["REM"].ToString();
                            }
                        }
                        

                        
                    }
                }

                // The remark box is overwritten only when the parameter is non-empty; otherwise it
                // keeps any earlier text.
                this.txt_rem.Text = remStr;
            }
        }

        /// <summary>
        /// 销货单位
        /// </summary>
        private void GetXHDW()
        {
            string xsdw = string.Empty;
            // SelectedValue can be either the plain machine number or the bound DataRowView. For a
            // DataRowView the first column of its row is used.
            if (!(this.cmb_machineNO.SelectedValue is DataRowView))
            {
                xsdw = this.cmb_machineNO.SelectedValue.ToString();
            }
            else
            {
                xsdw = (this.cmb_machineNO.SelectedValue as DataRowView).Row[0].ToString();
            }

            if (this.BilStatic != Bil_Static.View)
            {
                DataRow row = MonInteBLL.GetData_ByXS(xsdw, this.DEP);

                // A missing seller row leaves the labels and seller fields unchanged.
                if (row != null)
                {
                    this.cLab_cropName.Text = row["cropName"].ToString();
                    this.cLab_TaxCode.Text = row["TaxCode"].ToString();
                    this.cLab_sAddress.Text = row["sAddress"].ToString() + row["sAddressTel"].ToString();
                    this.cLab_sBank.Text = row["sBank"].ToString() + row["sBankCode"].ToString();
                    this.title_pay = row["cropName"].ToString();
                    this.uni_no_pay = row["TaxCode"].ToString();
                    this.sal_adr = row["sAddress"].ToString();
                    this.sal_tel = row["sAddressTel"].ToString();
                    this.sal_kh_bank = row["sBank"].ToString();
                    this.sal_id_code = row["sBankCode"].ToString();

                }

            }
            else
            {
                DataRow row = GetDataByMF();

                if (row != null)
                {
                    this.cLab_cropName.Text = row["TITLE_PAY"].ToString();
                    this.cLab_TaxCode.Text = row["UNI_NO_PAY"].ToString();
                    this.cLab_sAddress.Text = row["SAL_ADR"].ToString() + row["SAL_TEL"].ToString();
                    this.cLab_sBank.Text = row["SAL_KH_BANK"].ToString() + row["SAL_ID_CODE"].ToString();
                    this.title_pay = row["TITLE_PAY"].ToString();
                    this.uni_no_pay = row["UNI_NO_PAY"].ToString();
                    this.sal_adr = row["SAL_ADR"].ToString();
                    this.sal_tel = row["SAL_TEL"].ToString();
                    this.sal_kh_bank = row["SAL_KH_BANK"].ToString();
                    this.sal_id_code = row["SAL_ID_CODE"].ToString();
                }
            }
        }

        /// <summary>
        /// 复核员  收款人
        /// </summary>
        private void GetChecker()
        {
            string xsdw = string.Empty;
            if (!(this.cmb_machineNO.SelectedValue is DataRowView))
            {
                xsdw = this.cmb_machineNO.SelectedValue.ToString();
            }
            else
            {
                xsdw = (this.cmb_machineNO.SelectedValue as DataRowView).Row[0].ToString();
            }
            DataRow row = MonInteBLL.GetData_BySKR(xsdw, this.DEP);
            if (row != null)
            {
                this.cLab_SK.Text = row["cashier"].ToString();
                this.cLab_HH.Text = row["checker"].ToString();
            }
        }

        /// <summary>
        /// 设置按钮  合并
        /// </summary>
        private void Set_But_ZH()
        {
            this.cBut_ZH.Enabled = false;
            if (this.cLab_No.Text.Trim().Length > 0)
            {
                this.cBut_ZH.Enabled = true;
            }
        }




        /// <summary>
        /// Add mode merges the lines into one record when there are more than 8 lines or
        /// SALIST_FLAG is 1, and then hides TAX_RTO. View mode merges only when the stored flag for
        /// the invoice number is "1". Other modes bind nothing.
        /// </summary>
        private void BindData(DataTable dt)
        {
            DataTable dt1 = dt;
            PriratecDataSet ds = new PriratecDataSet();
            if (this.BilStatic == Bil_Static.Add)
            {
                if (this.PrdtCount > 8 || this.SALIST_FLAG == 1)
                {
                    dt1 = this.MergeList_ShowOneRecord(dt);
                    // Field lists are newline-separated column names; any column in neither list
                    // is left to the grid's own defaults.
                    cDataGrid1.DisplayFields = "PRD_NAME\nTAXCODE\nSPC\nUNIT_FP\nQTY\nUP\nAMT\nAMTN_NET\nTAX\n";
                    cDataGrid1.HideFields = "PRD_NO\nTAX_RTO\nWH\nQTY1\nUP_QTY1\nDIS_CNT\nUNIT\nITM\nBIL_ITM\nBIL_WRITE";
                }
                else
                {
                    cDataGrid1.DisplayFields = "PRD_NAME\nTAXCODE\nSPC\nUNIT_FP\nQTY\nUP\nAMT\nAMTN_NET\nTAX\nTAX_RTO\n";
                    cDataGrid1.HideFields = "PRD_NO\nWH\nQTY1\nUP_QTY1\nDIS_CNT\nUNIT\nITM\nBIL_ITM\nBIL_WRITE";
                }
                // The grid edits a copy held in a new dataset, so dt and the table it came from
                // keep their values.
                ds.Tables.Add(dt1.Copy()); //为了不修改DataTable原有的数据
                cDataGrid1.DataMember = dt.TableName;
                cDataGrid1.RefreshDBGrid(ds);
                if (this.PrdtCount > 8 || this.SALIST_FLAG == 1)
                {
                    cDataGrid1.AllowDelete(false);
                    cDataGrid1.AllowNew(false);
                }
            }
            else if (this.BilStatic == Bil_Static.View)
            {
                // The initial "0" is replaced by the stored flag at once.
                string flag = "0";
                flag = MonInteBLL.GetSaListFlag(this.infoNumber);
                //计算规格型号是否合并过

                if (flag == "1")
                {
                    dt1 = this.MergeList_ShowOneRecord(dt);
                    // Setting SALIST_FLAG here makes cDataGrid1_AfterRefresh lock the merged row's
                    // columns.
                    this.SALIST_FLAG = 1;
                }
                ds.Tables.Add(dt1.Copy()); //为了不修改DataTable原有的数据
                if (flag == "1")
                {
                    cDataGrid1.DisplayFields = "PRD_NAME\nTAXCODE\nSPC\nUNIT_FP\nQTY\nUP\nAMT\nAMTN_NET\nTAX\n";
                    cDataGrid1.HideFields = "PRD_NO\nTAX_RTO\nWH\nQTY1\nUP_QTY1\nDIS_CNT\nUNIT\nITM\nBIL_ITM\nBIL_WRITE";
                }
                else
                {
                    cDataGrid1.DisplayFields = "PRD_NAME\nTAXCODE\nSPC\nUNIT_FP\nQTY\nUP\nAMT\nAMTN_NET\nTAX\nTAX_RTO\n";
                    cDataGrid1.HideFields = "PRD_NO\nWH\nQTY1\nUP_QTY1\nDIS_CNT\nUNIT\nITM\nBIL_ITM\nBIL_WRITE";
                }
                cDataGrid1.DataMember = dt.TableName;
                cDataGrid1.RefreshDBGrid(ds);
                cDataGrid1.AllowDelete(false);
                cDataGrid1.AllowNew(false);
            }
        }
        public bool IsYSAMT { get; set; }

        public string YSAMT { get; set; }

        /// <summary>
        /// 表示原币币别用
        /// </summary>
        public decimal CUR_ID
        {
            // A stored 0, including the unset default, reads as 1M. Any other value, such as 7.5M,
            // reads back unchanged.
            get
            {
                if (cur_id == 0)
                {
                    return 1M;
                }
                else
                {
                    return cur_id;
                }
            }
            set
            {
                cur_id = value;
            }
        }
        /// <summary>
        /// 检索是否已经帐册
        /// </summary>
        /// <param name="so_no">单号</param>
        /// <returns>是否已经开票</returns>
        public bool Get_IsYSAMT(string so_no)
        {
            if (so_no.Length == 0)
            {
                return false;
            }

            // The first two characters are taken as the document type; for example, "SO123" gives
            // bil_id "SO", and bil_no stays "SO123".
            string bil_id = so_no.Substring(0, 2);
            string bil_no = so_no;

            // Single quotes are doubled before the values are placed in the SQL text. If MF_POS
            // has no matching row, @RP_NO stays null, no MF_MON row matches, and the count is 0.
            string sql = @"DECLARE @RP_NO varchar(20),@bil_id varchar(2),@bil_no varchar(20)
            SET @bil_id='" + bil_id.Replace("'", "''") + @"'
            set @bil_no='" + bil_no.Replace("'", "''") + @"'
            SELECT @RP_NO=RP_NO from MF_POS where OS_ID=@bil_id AND OS_NO=@bil_no
            select COUNT(*) from MF_MON m inner join INV_NO i on m.BIL_ID=i.BIL_ID AND m.BIL_NO =i.BIL_NO
            where m.RP_ID=1 and m.RP_NO=@RP_NO and m.BIL_ID=@bil_id AND m.BIL_NO=@bil_no";

            int n = CommonHelper.GetInt(sql);

            return n > 0;
        }

        /// <summary>
        /// 获取业务员
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        private string GetSalm(string uid)
        {
            // A null uid is treated as empty, and quotes are doubled before the lookup.
            string sql = "SELECT NAME from Salm where usr='" + (uid ?? string.Empty).Replace("'", "''") + "'";
            string name = CommonHelper.GetString(sql);
            // An empty result falls back to the login user's display name.
            if (name.Length == 0)
            {
                name = LoginUserHelper.USERNAME;
            }
            return name;
        }
        #endregion

        #region 发票表单元格事件
        /// <summary>
        /// Sets the grid's decimal digits before each refresh, ahead of the column setup done in
        /// cDataGrid1_AfterRefresh.
        /// </summary>
        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            CDataGridSetupHelper.SetBillDecimalDigits(cDataGrid1);
        }

        /// <summary>
        /// Records which query the product-name menu last opened: 1 for goods data, 2 for income
        /// items.
        /// </summary>
        private int CurMenuNum { get; set; }
        /// <summary>
        /// 货品名称右键菜单弹框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PRD_NAME_MenuItemClick(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            CGridTextBox4ButtonColumn colTextBox = item.Tag as CGridTextBox4ButtonColumn;
            if (item != null)
            {
                switch (item.Index)
                {
                    case 0:
                        this.CurMenuNum = 1;
                        colTextBox.Editor.MultiSelect = false;
                        colTextBox.Editor.QueryWinID = "PRDT_TAXCODE";
                        colTextBox.Editor.ReturnFieldName = "INV_NAME";
                        colTextBox.Editor.ShowQueryForm(true);
                        break;
                    case 1:
                        this.CurMenuNum = 2;
                        colTextBox.Editor.MultiSelect = false;
                        colTextBox.Editor.QueryWinID = "INDX_TAXCODE";
                        colTextBox.Editor.ReturnFieldName = "INV_NAME";
                        colTextBox.Editor.ShowQueryForm(true);
                        break;
                }
            }
        }


        /// <summary>
        /// 对发票列单格进行初始化
        /// </summary>
        /// <history>
        ///  20140317 数量和单价精度显示8位
        /// </history>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            #region 货品名称右键菜单弹框

            CGridTextBox4ButtonColumn col0 = cDataGrid1.DBGridTableStyle.GridColumnStyles["PRD_NAME"] as CGridTextBox4ButtonColumn;
            col0.HeaderText = "货物或应税劳务、服务名称";
            col0.Width = 200;
            col0.Editor.MultiSelect = false;
            col0.ReturnFieldName = "INV_NAME";
            //单元格退出时
            col0.ExitCell += new ColumnEventHandler(PRD_NAME_ExitCell);
            // Document type ER queries INDX_TAXCODE directly. LX, LZ and LO get a two-item popup
            // whose item indexes match the switch in PRD_NAME_MenuItemClick. Every other type uses
            // the default DataLoad handler.
            if (this.BilID == "ER")// 发票规范
            {
                col0.Editor.QueryWinID = "INDX_TAXCODE";
                col0.DataLoad += new EventHandler(PRD_NAME_DataLoad1);
            }
            else if (this.BilID == "LX" || BilID == "LZ" || this.BilID == "LO")//【自取，销货，销退】货品名称右键菜单弹框
            {
                col0.Editor.PopupMenu = new CContextMenu();
                col0.Editor.PopupMenu.MenuItems.Add("1.货品资料", PRD_NAME_MenuItemClick);
                col0.Editor.PopupMenu.MenuItems[0].Tag = col0;
                col0.Editor.PopupMenu.MenuItems.Add("2.收入项目", PRD_NAME_MenuItemClick);
                col0.Editor.PopupMenu.MenuItems[1].Tag = col0;
                col0.DataLoad += new EventHandler(PRD_NAME_DataLoad2);
            }
            else
            {
                col0.DataLoad += new EventHandler(PRD_NAME_DataLoad);
            }
            #endregion
            CGridTextBox4ButtonColumn col2 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TAXCODE"] as CGridTextBox4ButtonColumn;
            col2.HeaderText = "税收分类编码";
            col2.DataLoad += new EventHandler(TAXCODE_DataLoad);
            col2.FormatText += new FormatTextEventHandler(TAXCODE_FormatText);
            col2.ExitCell += new ColumnEventHandler(TAXCODE_ExitCell);
            col2.Editor.MultiSelect = false;
            col2.Width = 135;

            CGridTextBoxColumn col3 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["SPC"] as CGridTextBoxColumn;
            col3.HeaderText = "规格型号";


            CGridTextBoxColumn col4 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["UNIT_FP"] as CGridTextBoxColumn;
            // UNIT_FP and TAX_RTO are null-checked because the as cast yields null when the column
            // is absent or of another type; the other columns are used without a check.
            if (col4 != null)
            {
                col4.HeaderText = "发票单位";

                col4.FormatText += new FormatTextEventHandler(UNIT_FormatText);
                col4.Width = 80;
                col4.ExitCell += new ColumnEventHandler(UNIT_ExitCell);
            }

            CGridTextBoxColumn col5 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["QTY"] as CGridTextBoxColumn;
            col5.HeaderText = "数量";
            // Quantity and unit price display 8 decimals (N8), amounts and tax 2 (N2) and the tax
            // rate none (N0).
            col5.ExitCell += new ColumnEventHandler(QTY_ExitCell);
            (col5 as DataGridTextBoxColumn).Format = "N8";


            CGridTextBoxColumn col6 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["UP"] as CGridTextBoxColumn;
            // BilTaxID 2 labels the unit price as tax-included; any other value labels it as
            // excluding tax.
            col6.HeaderText = this.BilTaxID == 2 ? "单价(含税)" : "单价(不含税)";
            col6.ExitCell += new ColumnEventHandler(UP_ExitCell);
            (col6 as DataGridTextBoxColumn).Format = "N8";

            CGridTextBoxColumn col7 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["AMT"] as CGridTextBoxColumn;
            col7.HeaderText = "金额(含税)";
            col7.ExitCell += new ColumnEventHandler(AMT_ExitCell);
            (col7 as DataGridTextBoxColumn).Format = "N2";

            CGridTextBoxColumn col8 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["AMTN_NET"] as CGridTextBoxColumn;
            col8.HeaderText = "金额(不含税)";
            col8.Width = 100;
            col8.ExitCell += new ColumnEventHandler(AMTN_NET_ExitCell);
            (col8 as DataGridTextBoxColumn).Format = "N2";

            CGridTextBoxColumn col9 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TAX_RTO"] as CGridTextBoxColumn;
            if (col9 != null)
            {
                col9.HeaderText = "税率";
                col9.FormatText += new FormatTextEventHandler(TAX_RTO_FormatText);
                (col9 as DataGridTextBoxColumn).Format = "N0";
                if (this.BilStatic == Bil_Static.View)
                {
                    col9.ReadOnly = true;
                }
                else
                {
                    col9.ReadOnly = false;
                }
            }

            CGridTextBoxColumn col10 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["TAX"] as CGridTextBoxColumn;
            col10.HeaderText = "税额";
            col10.ExitCell += new ColumnEventHandler(TAX_ExitCell);
            (col10 as DataGridTextBoxColumn).Format = "N2";

            // Preferential policy flag and content are always read-only here.
            CGridTextBoxColumn col11 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["YHZC_FLAG"] as CGridTextBoxColumn;
            col11.HeaderText = "优惠政策";
            col11.ReadOnly = true;

            CGridTextBoxColumn col12 = this.cDataGrid1.DBGridTableStyle.GridColumnStyles["YHZC_NR"] as CGridTextBoxColumn;
            col12.HeaderText = "优惠政策内容";
            col12.ReadOnly = true;

            // Same condition as the merged display in BindData, plus view mode. TAX_RTO is not in
            // this list; it is read-only only in view mode.
            if (this.PrdtCount > 8 || this.BilStatic == Bil_Static.View || this.SALIST_FLAG == 1)
            {
                col0.ReadOnly = true;
                col2.ReadOnly = true;
                col3.ReadOnly = true;
                if (col4 != null)
                {
                    col4.ReadOnly = true;
                }
                col5.ReadOnly = true;
                col6.ReadOnly = true;
                col7.ReadOnly = true;
                col8.ReadOnly = true;
                col10.ReadOnly = true;
            }
        }

        /// <summary>
        /// 税收分类编码输入时格式化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TAXCODE_FormatText(object sender, FormatTextArgs e)
        {
            // Tax classification codes are formatted through the TAX_TYPE local data, matched on
            // the FPTAX_TYPE_NO1 column.
            this.DataAssistant.LocalDataAssistant("TAX_TYPE").FormatText("FPTAX_TYPE_NO1", e); //根据prdt表的列名
        }

        /// <summary>
        /// 单位退出时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <history>
        ///  发票单位和单价不配套
        ///  发票单位为中包或件的时候，判断是否有中包数量和件数，无则为散，不允许填写
        /// </history>
        private void UNIT_ExitCell(object sender, CColumnEventArgs e)
        {
            // Works only when the unit actually changed. Units "2" and "3" need the product's
            // PK2_UT or PK3_UT; without it the row falls back to "1".
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                DataRowView rowV = e.CurrentRowView;
                // The product is looked up by PRD_NO in the local PRDT data; an unknown product
                // leaves the row untouched.
                DataRow masterRow = this.DataAssistant.LocalDataAssistant("PRDT").Find(rowV["PRD_NO"].ToString());
                if (masterRow == null)
                {
                    return;
                }
                if ((rowV["UNIT_FP"].ToString() == "2" && string.IsNullOrEmpty(masterRow["PK2_UT"].ToString()))
                    || (rowV["UNIT_FP"].ToString() == "3" && string.IsNullOrEmpty(masterRow["PK3_UT"].ToString())))
                {
                    rowV["UNIT_FP"] = "1";
                }
                if (masterRow != null)
                {
                    // An empty unit price counts as 0. The price is converted by GetUp from the
                    // unit on entry to the unit on exit.
                    decimal up = 0;
                    if (!string.IsNullOrEmpty(e.CurrentRowView["UP"].ToString()))
                    {
                        up = Convert.ToDecimal(e.CurrentRowView["UP"]);
                    }
                    e.CurrentRowView["UP"] = CommonHelper.GetUp(rowV["PRD_NO"].ToString(), up, e.EnterValue.ToString(), e.ExitValue.ToString());
                }
            }
        }

        #endregion
    }
}
