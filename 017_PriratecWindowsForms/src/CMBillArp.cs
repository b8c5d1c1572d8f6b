/*
 * Shows a customer's name, a receivable amount usable as credit and a remaining credit limit, each
 * part switched on by flags read once when the form loads. The host sets Cus_no, BilDD, Cas_no,
 * Bil_Type and Bil_Type_Name and then calls jsAmt. jsAmt gets the amount by sending the Cust.rem
 * row through Calculate. It gets the limit from CommonHelper.GetCustLimNR after the customer's
 * CHK_CUS_IDX in the local CUST table picks whether the CasNo or BilType row is shown. The switch
 * button clears the labels, lets the host change the customer through the cus_no_change callback,
 * and then recomputes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMBillArp Class
    /// ARP弹出选项窗口
    /// </summary>
    public partial class CMBillArp : CAssistantForm
    {
        /// <summary>
        /// Holds the DrpSO.rem reply split on "|". Only index 0 (the receivable amount) and index 1
        /// (the customer row and credit limit) are read, each enabled by "T". It is filled only in
        /// Load, so jsAmt must not run before the form has loaded.
        /// </summary>
        string[] arpinfopow;
        /// <summary>
        /// 客户改变时调用的回调函数
        /// </summary>
        public Cus_no_change cus_no_change = null;
        #region 内部变量

        string _cus_no;
        /// <summary>
        /// DateTime.MinValue means no bill date, which makes jsAmt call the GetCustLimNR overload
        /// that takes no date.
        /// </summary>
        DateTime _bilDD = DateTime.MinValue;

        #endregion

        #region 公共委托

        public delegate void Cus_no_change();//客户发生变动
        #endregion

        #region 构造函数
        public CMBillArp()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Both optional rows start hidden, and jsAmt shows one of them only for CHK_CUS_IDX "3" or
        /// "4". The flags must be loaded here before any jsAmt call.
        /// </summary>
        private void CMBillArp_Load(object sender, EventArgs e)
        {
            lblCasNo.Visible = false;
            txtCasNo.Visible = false;
            lblBilType.Visible = false;
            txtBilType.Visible = false;
            GetArpInfopow();
        }
        #region 公共属性
        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime BilDD
        {
            get { return _bilDD; }
            set { _bilDD = value; }
        }
        /// <summary>
        /// 客户代号
        /// </summary>
        public string Cus_no
        {
            get { return _cus_no; }
            set { _cus_no = value; }
        }
        private string _Cas_no = "";
        private string _Bil_Type = "";
        private string _Bil_Type_Name = "";
        public string Cas_no
        {
            get { return _Cas_no; }
            set { _Cas_no = value; }
        }
        public string Bil_Type
        {
            get { return _Bil_Type; }
            set { _Bil_Type = value; }
        }
        public string Bil_Type_Name
        {
            get { return _Bil_Type_Name; }
            set { _Bil_Type_Name = value; }
        }
        #endregion
        #region 公共方法

        /// <summary>
        /// 计算可用额度,到期收欠款
        /// </summary>
        public void jsAmt()
        {
            if (arpinfopow[0] == "T")
            {
                decimal amt = 0;

                if (!string.IsNullOrEmpty(_cus_no))
                {
                    Dictionary<string, object> inpList = new Dictionary<string, object>();
                    inpList.Add("GET_ARP_CUST", "");
                    inpList.Add("CUS_NO", _cus_no);
                    Priratec.Common.CommonVar.PriratecDataSet inpdst = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Cust.rem", inpList);
                    if (inpdst != null)
                    {
                        if (inpdst.Tables.Count > 0 && inpdst.Tables[0].Rows.Count > 0)
                        {
                            System.Data.DataRow dr = inpdst.Tables[0].Rows[0];
                            // The DRP_Prop values AMTNYUSF and AMTNYF choose the formula in
                            // Calculate. CUS_NAME set here is overwritten by the local CUST NAME
                            // when flag index 1 is "T" and the row is found.
                            amt = this.Calculate(dr, Priratec.Global.CompHelper.Information.DRP_Prop["AMTNYUSF"].ToString(), Priratec.Global.CompHelper.Information.DRP_Prop["AMTNYF"].ToString());
                            this.lbCus_no.Text = dr["CUS_NAME"].ToString();
                        }
                    }
                }
                // A zero amount, or a blank customer, leaves LBDQYSZK as it was, so old text stays
                // unless Reset ran first. With POI_AMT 2 the format is "F2", so 1234.5 shows as
                // "1234.50".
                if (amt != 0)
                {
                    this.LBDQYSZK.Text = amt.ToString("F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);

                }
            }
            // These start as the host's codes and go to GetCustLimNR unchanged. They become "#.#"
            // only when the customer's CHK_CUS_IDX is neither "3" nor "4". If no CUST row is
            // found, they keep the host's values.
            string nametmp1 = this.Cas_no;
            string nametmp2 = this.Bil_Type;
            if (arpinfopow[1] == "T")
            {
                System.Data.DataRow row = new DataAssistant().LocalDataAssistant("CUST").Find(_cus_no);
                if (row != null)
                { 
                    if (row["CHK_CUS_IDX"].ToString() == "3")
                    {
                        this.lblCasNo.Visible = true;
                        this.txtCasNo.Visible = true;
                        this.lblBilType.Visible = false;
                        this.txtBilType.Visible = false; ;
                        if (string.IsNullOrEmpty(this.Cas_no) || this.Cas_no.Trim() == "")
                        { this.txtCasNo.Text = ""; }
                        else
                        { 
                            // The CASN table turns the code into a name, and the raw code is shown
                            // when no row matches.
                            System.Data.DataRow casn = new DataAssistant().LocalDataAssistant("CASN").Find(Cas_no);
                            if (casn != null)
                            {
                                this.txtCasNo.Text = casn["NAME"].ToString();
                            }
                            else
                            {
                                this.txtCasNo.Text = _Cas_no;
                            }
                        }
                    }
                    else if (row["CHK_CUS_IDX"].ToString() == "4")
                    {
                        this.lblCasNo.Visible = false;
                        this.txtCasNo.Visible = false;
                        this.lblBilType.Visible = true;
                        this.txtBilType.Visible = true;
                        if (string.IsNullOrEmpty(this.Bil_Type) || this.Bil_Type.Trim() == "")
                        { this.txtBilType.Text = ""; }
                        else
                        {
                            // A name given by the host is shown in place of the bill type code.
                            // The code is used only when no name is set.
                            if (!string.IsNullOrEmpty(this.Bil_Type_Name))
                            {
                                this.txtBilType.Text = this.Bil_Type_Name;
                            }
                            else
                            {
                                this.txtBilType.Text = _Bil_Type;
                            }
                        }
                    }
                    else
                    {
                        this.lblCasNo.Visible = false;
                        this.txtCasNo.Visible = false;
                        this.lblBilType.Visible = false;
                        this.txtBilType.Visible = false;
                        nametmp1 = "#.#";
                        nametmp2 = "#.#";
                    }
                    this.lbCus_no.Text = row["NAME"].ToString();
                }
                else
                {
                        // With no local customer row the texts are cleared, but label visibility
                        // stays as the last call left it.
                        this.lbCus_no.Text = "";
                        this.txtCasNo.Text = "";
                        this.txtBilType.Text = "";
                }
                // The limit is fetched even when no CUST row was found, using the host's unchanged
                // codes.
                decimal LimNR = new decimal(0);
                if (_bilDD != DateTime.MinValue)
                {
                    LimNR = CommonHelper.GetCustLimNR(_cus_no, nametmp1, nametmp2, _bilDD);
                }
                else
                {
                    LimNR = CommonHelper.GetCustLimNR(_cus_no, nametmp1, nametmp2);
                }

                // As with the amount, a zero limit leaves LBDQXYED unchanged.
                if (LimNR != 0)
                {
                    this.LBDQXYED.Text = LimNR.ToString("F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                }
            }
        }
        /// <summary>
        /// 弹出栏位置空
        /// </summary>
        public void Reset()
        {
            this.LBDQYSZK.Text = "";
            this.LBDQXYED.Text = "";
            this.lbCus_no.Text = "";
            this.txtCasNo.Text = "";
            this.txtBilType.Text = "";
        }
        /// <summary>
        /// 计算可用额度
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="para1"></param>
        /// <param name="para2"></param>
        /// <returns></returns>
        decimal Calculate(System.Data.DataRow dr, string para1, string para2)
        {
            decimal amt = 0;
            // All six columns must hold numbers, because Convert.ToDecimal throws on DBNull.
            decimal Amtn_A = Convert.ToDecimal(dr["Amtn_A"]);
            decimal Amtn_B = Convert.ToDecimal(dr["Amtn_B"]);
            decimal Amtn_C1 = Convert.ToDecimal(dr["Amtn_C1"]);
            decimal Amtn_C2 = Convert.ToDecimal(dr["Amtn_C2"]);
            decimal Amtn_D1 = Convert.ToDecimal(dr["Amtn_D1"]);
            decimal Amtn_D2 = Convert.ToDecimal(dr["Amtn_D2"]);

            // With A=1000, B=100, C1=200, D1=50, C2=30 and D2=20 the results are as follows. para1
            // and para2 both "T" gives 1000-100-250+50=700. Only para1 "T" gives 1000-250=750.
            // Only para2 "T" gives 900. Neither gives 1000.
            amt = Amtn_A;
            if (para1 == "T")
            {
                if (para2 == "T")
                {
                    amt = amt - Amtn_B - (Amtn_C1 + Amtn_D1) + (Amtn_C2 + Amtn_D2);
                }
                else
                {
                    amt -= Amtn_C1 + Amtn_D1;
                }
            }
            else
            {
                if (para2 == "T")
                {
                    amt -= Amtn_B;
                }
            }
            return amt;
        }
        /// <summary>
        /// 获取参数
        /// </summary>
        private void GetArpInfopow()
        {
            Dictionary<string, object> inpList = new Dictionary<string, object>();
            inpList.Add("ARPINFOPOW", "ARPINFOPOW");
            inpList.Add("USR", Priratec.Global.LoginUserHelper.USERID);
            inpList.Add("ASSARPINFO", "ASSARPINFO");
            inpList.Add("ASSARPINFO1", "ASSARPINFO1");
            // StringSplitOptions.None keeps empty entries, so each flag stays at its position even
            // when an earlier one is blank.
            arpinfopow = Priratec.RemotingManagement.Data.CStringDataManager.GetString("DrpSO.rem", inpList).Split(new string[] { "|" }, StringSplitOptions.None);
        }
        #endregion
        #region 事件处理
        /// <summary>
        /// 客户改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            if (this.cus_no_change != null)
            {
                // Reset runs first so that a zero result for the new customer does not leave the
                // old customer's figures showing. The callback runs before jsAmt so the host can
                // set the new Cus_no that jsAmt then reads.
                this.Reset();
                this.cus_no_change();
                this.jsAmt();
            }
        }
        #endregion
    }
}
