/*
 * Runs a modal dialog that gathers the settings for turning a sales record into an order: which
 * date to use, the customer, the currency and exchange rate, the bill type, and a partial-transfer
 * flag. The caller sets SelectedCUS_NO, SelectedCUR_ID, SelectedEXC_RTO, SelectedBIL_TYPE,
 * SelectedEXCTYPE and SQ_DD before showing it. Load then copies those values into the controls
 * through InitFrm. Only the confirm button calls GroupData, which writes the control values back
 * into the properties and returns DialogResult.OK. Closing any other way leaves the properties as
 * the caller set them.
 */
using System;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Windows.Forms.Helpers;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 銷貨應收單轉銷貨訂單
    /// </summary>
    public partial class INVSQ2PO : CMForm
    {
        public INVSQ2PO(string pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper)
        {
            InitializeComponent();
            this.ViewPGM = pgm + "_INVSQ2PO";
        }
        /// <summary>
        /// 轉入日
        /// </summary>
        public DateTime SelectedPO_DD
        {
            get;
            private set;
        }
        /// <summary>
        /// 客戶編號
        /// </summary>
        public String SelectedCUS_NO{get;set;}
        /// <summary>
        /// 幣別
        /// </summary>
        public String SelectedCUR_ID{get;set;}
        /// <summary>
        /// 匯率
        /// </summary>
        public decimal SelectedEXC_RTO{get;set;}

        /// <summary>
        /// This has no public getter. The form reads it only to seed the currency picker.
        /// </summary>
        public CMCurrencyEdit.ExcType SelectedEXCTYPE
        {
            private get;
            set;
        }

        /// <summary>
        /// 銷貨日期
        /// </summary>
        public String SQ_DD { private get; set; }
        /// <summary>
        /// 選中的單別
        /// </summary>
        public String SelectedBIL_TYPE{get;set;}
        /// <summary>
        /// 是否部分轉
        /// </summary>
        public bool IsPartTrans
        {
            get;
            private set;
        }
        /// <summary>
        /// 訂單客戶是所有訂單都為空，則無需對客編做限制
        /// </summary>
        public bool IsTFCusNO_AllNull { get; set; }
        #region -->窗體load事件<--
        private void INVSQ2PO_Load(object sender, EventArgs e)
        {
            InitFrm();
        }
        #endregion
        #region -->關閉<--
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region -->確認<--
        private void btnSure_Click(object sender, EventArgs e)
        {
            // Confirmation is refused only when the customer box is empty and IsTFCusNO_AllNull is
            // true. In every other case GroupData runs, even with an empty customer.
            if (string.IsNullOrEmpty(this.txtCUS_NO.Text) && IsTFCusNO_AllNull)
            {
                //請先輸入訂單客戶!
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.INPUTPOOBJ"]);
                return;
            }

            // GroupData must run before Close, so the caller sees updated properties once
            // ShowDialog returns OK.
            GroupData();
            DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        #region -->選擇幣別<--
        private void btnCUR_ID_Click(object sender, EventArgs e)
        {
            CMCurrencyEdit f = new CMCurrencyEdit();
            // Index 0 dates the rate lookup by SQ_DD. Any other index uses the current time. SQ_DD
            // must parse as a date, or Convert throws. A null SQ_DD gives DateTime.MinValue.
            if (this.cmbPO_DD.SelectedIndex == 0)
            {
                f.CUR_DATE = Convert.ToDateTime(this.SQ_DD);
            }
            else
            {
                f.CUR_DATE = DateTime.Now;
            }
            // The picker is seeded from the properties, not from the labels, so a second pick
            // starts from the caller's values rather than the previous pick.
            f.CUR_ID = this.SelectedCUR_ID;
            f.EXC_TYPE = this.SelectedEXCTYPE;
            f.EXC_RTO_O = this.SelectedEXC_RTO;
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.txtCUR_ID.Text = f.CUR_ID;
                // The rate is shown as the raw decimal text here, while InitFrm formats it through
                // FormattedExcRto.
                this.txtExcRto.Text = string.IsNullOrEmpty(f.EXC_RTO_O.ToString()) ? "1" : f.EXC_RTO_O.ToString();
            }
        }
        #endregion
        #region -->單別轉換<--
        private void txtBilType_FormatString(object sender, ConvertEventArgs e)
        {
            // The display name comes from the local BIL_SPC data, looked up with the fixed keys
            // "PC" and "IB" plus the entered value, reading the NAME column.
            this.DataAssistant.LocalDataAssistant("BIL_SPC").FormatString(new object[] { "PC", "IB", e.Value }, "NAME", e);
        }
        #endregion
        #region -->客戶編號轉換求款客戶<--
        private void txtCUS_NO_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CUST").FormatString(null, "NAME", e);
        }
        #endregion

        /// <summary>
        /// Index 0 disables the bill-type box. InitFrm sets index 0, which fires this handler, so
        /// the box starts disabled.
        /// </summary>
        private void cmbBilType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbBilType.SelectedIndex == 0)
            {
                this.txtBilType.Enabled = false;
            }
            else
            {
                this.txtBilType.Enabled = true;
            }
        }
        /// <summary>
        /// 單別開窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBilType_Enter(object sender, EventArgs e)
        {
            // Doubling single quotes keeps the user id inside the SQL string literal. A null user
            // becomes empty. The filter allows only PC bill types: all of them when the user has
            // no PC rows in BIL_TYPE, otherwise only the ones listed for that user.
            string userId = (LoginUserHelper.USERID ?? string.Empty).Replace("'", "''");
            //只能選PC類單別及本人有權限使用的單別
            this.txtBilType.SQLWhere = "((BIL_ID='PC') AND ( " +
                                       "(NOT EXISTS(SELECT BIL_TYPE.USR FROM BIL_TYPE WHERE BIL_TYPE.USR='" + userId + "' AND BIL_TYPE.BIL_ID='PC'))" +
                                       " OR EXISTS(SELECT BIL_TYPE.BIL_TYPE FROM BIL_TYPE WHERE BIL_TYPE.USR='" + userId + "' AND BIL_TYPE.BIL_ID='PC' AND BIL_TYPE.BIL_TYPE=BIL_SPC.SPC_NO)))";
        }
        #region -->初始化窗體<--

        private void InitFrm()
        {            
            //轉入日為預設
            this.cmbPO_DD.SelectedIndex = 0;
            this.txtCUS_NO.Text = this.SelectedCUS_NO;
            this.cmbBilType.SelectedIndex = 0;
            this.txtBilType.Text = this.SelectedBIL_TYPE;
            //幣別
            this.txtCUR_ID.Text = this.SelectedCUR_ID;
            // The rate label is filled only when a currency is present. Otherwise it keeps its
            // designer text.
            if (!string.IsNullOrEmpty(this.txtCUR_ID.Text))
            {
                this.txtExcRto.Text = CommonHelper.FormattedExcRto(this.SelectedEXC_RTO.ToString());
            }
        }

        #endregion
        #region -->窗體返回數據時組織數據<--
        private void GroupData()
        {
            // With index 0 the order date is SQ_DD parsed. Otherwise it is today's date with no
            // time part.
            if (this.cmbPO_DD.SelectedIndex == 0)
            {
                this.SelectedPO_DD = Convert.ToDateTime(this.SQ_DD);
            }
            else
            {
                this.SelectedPO_DD = DateTime.Today;
            }
            this.SelectedCUS_NO = this.txtCUS_NO.Text;
            this.SelectedCUR_ID = this.txtCUR_ID.Text;
            // The bill-type text is copied even while its box is disabled, so the caller's value
            // passes back unchanged.
            this.SelectedBIL_TYPE = this.txtBilType.Text;
            this.SelectedCUR_ID = this.txtCUR_ID.Text;
            // An empty rate label leaves SelectedEXC_RTO at its earlier value. Otherwise the text
            // is parsed with the current culture.
            if (!string.IsNullOrEmpty(this.txtExcRto.Text))
            {
                this.SelectedEXC_RTO = Convert.ToDecimal(this.txtExcRto.Text);
            }
            this.IsPartTrans = this.ckTransBil.Checked;
        }
        #endregion
    }
}
