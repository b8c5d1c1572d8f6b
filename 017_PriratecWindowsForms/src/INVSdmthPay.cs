/*
 * A dialog that works out a shipping fee and hands it back through KdPayment. It uses a warehouse,
 * a total weight and destination IDs that the caller supplies. The caller sets the properties
 * before showing the form. The Load handler then formats the weight, picks a warehouse and shows
 * any fee already in DtRcv. CalFYFunction runs from the calculate button or when the weight box
 * loses focus; it asks the server for fee rules and writes the result to the fee box. Confirming
 * copies that box's text into KdPayment and returns DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// DataAssistant, used below for the local lookup tables, comes from the base form.
    /// </summary>
    public class INVSdmthPay : CMForm
    {
        #region 字段
        private string _paidType;
        /// <summary>
        /// Shown at load, then overwritten by every fee calculation with the parsed value from the
        /// weight box, or 0 if that text does not parse.
        /// </summary>
        private decimal _totalWeight;
        /// <summary>
        /// Set only when OK is clicked, to the fee box's raw text, so it can be empty.
        /// </summary>
        private string _kdPayment;
        /// <summary>
        /// Only the AMT_EXPR column of the first row is read, to prefill the fee.
        /// </summary>
        private DataTable _dtRcv;
        /// <summary>
        /// The send method and country ID must both be non-empty before any calculation runs; city,
        /// province and COT_ID are passed through unchecked.
        /// </summary>
        private string _sendMthStr;
        private string _counID;
        private string _cityID;
        private string _provID;
        private string _cotID;
        /// <summary>
        /// The preferred warehouse; when it is empty, the first row of the local AREA_EXP table
        /// supplies one.
        /// </summary>
        private string _fhWh;
        #endregion
        #region 控件
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private CTextBox txtTotalWeight;
        private CLabel cLabel4;
        private CLabel cLabel3;
        private CLabel cLabel2;
        private CButtonXP btnCalPay;
        private CTextBox4Button txtYFSend_Wh;
        private CTextBox txtAMT_EXPR;
        private Panel panel1;
        private CButtonXP btnXpCancel;
        private CButtonXP btnXpOK;
        #endregion
        #region 属性
        public string PaidType
        {
            get
            {
                return this._paidType;
            }
            set
            {
                this._paidType = value;
            }
        }
        public decimal TotalWeight
        {
            get
            {
                return this._totalWeight;
            }
            set
            {
                this._totalWeight = value;
            }
        }
        public string KdPayment
        {
            get
            {
                return this._kdPayment;
            }
            set
            {
                this._kdPayment = value;
            }
        }
        public DataTable DtRcv
        {
            get
            {
                return this._dtRcv;
            }
            set
            {
                this._dtRcv = value;
            }
        }
        public string SendMthStr
        {
            get
            {
                return this._sendMthStr;
            }
            set
            {
                this._sendMthStr = value;
            }
        }
        public string CounID
        {
            get
            {
                return this._counID;
            }
            set
            {
                this._counID = value;
            }
        }
        public string CityID
        {
            get
            {
                return this._cityID;
            }
            set
            {
                this._cityID = value;
            }
        }
        public string ProvID
        {
            get
            {
                return this._provID;
            }
            set
            {
                this._provID = value;
            }
        }
        public string CotID
        {
            get
            {
                return this._cotID;
            }
            set
            {
                this._cotID = value;
            }
        }
        public string FhWh
        {
            get
            {
                return this._fhWh;
            }
            set
            {
                this._fhWh = value;
            }
        }
        #endregion
        /// <summary>
        /// Stays empty until Load builds it; it is used to format both the weight and the fee.
        /// </summary>
        private string _formatAmt = "";//金额输入格式
        #region constructor
        public INVSdmthPay()
        {
            this.InitializeComponent();
        }
        #endregion
        #region method
        private void INVSdmthPay_Load(object sender, System.EventArgs e)
        {  
            // The digit count comes from the system amount setting, so 2 digits gives "{0:F2}" and
            // a weight of 12.5 shows as 12.50.
            this._formatAmt = "{0:F" + CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString() + "}";           
            this.txtYFSend_Wh.QueryWinID = "AREA_EXP_WH";
            this.txtTotalWeight.Text = String.Format(this._formatAmt, this._totalWeight);//总重量格式化
            if (!string.IsNullOrEmpty(this._fhWh))//2014.3.18增加
                this.txtYFSend_Wh.Text = this._fhWh;//获取当前发货仓
            else
            {
                // An empty filter selects every row in table order, and only the first WH value is
                // used.
                DataRow[] drArr = this.DataAssistant.LocalDataAssistant("AREA_EXP").Select("");
                if (drArr.Length > 0)
                {
                    this.txtYFSend_Wh.Text = drArr[0]["WH"].ToString();
                }
            }
            // No caller data, or no rows in it, leaves the fee box empty.
            if (this._dtRcv!=null&&this._dtRcv.Rows.Count>0)
                this.txtAMT_EXPR.Text = String.Format(this._formatAmt,this._dtRcv.Rows[0]["AMT_EXPR"]);
            else
                this.txtAMT_EXPR.Text = "";
        }
        /// <summary>
        /// This is the manual trigger; unlike the Leave handler, it tells the user when the
        /// warehouse, send method or country is missing.
        /// </summary>
        private void btnCalPay_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtYFSend_Wh.Text) && !string.IsNullOrEmpty(this._sendMthStr) && !string.IsNullOrEmpty(this._counID))
            {
                this.CalFYFunction();
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CALGXFAIL"]);
            }
        }
        /// <summary>
        /// The text is stored as typed or calculated, without parsing, so KdPayment may be empty or
        /// non-numeric.
        /// </summary>
        private void btnXpOK_Click(object sender, System.EventArgs e)
        {
            this._kdPayment = this.txtAMT_EXPR.Text;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
        private void btnXpCancel_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// The warehouse box displays the NAME column of the local MY_WH table for its value.
        /// </summary>
        private void txtYFSend_Wh_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("MY_WH").FormatString("NAME", e);
        }
        /// <summary>
        /// Recalculates without any message each time focus leaves the weight box, under the same
        /// guard as the button.
        /// </summary>
        private void txtTotalWeight_Leave(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtYFSend_Wh.Text) && !string.IsNullOrEmpty(this._sendMthStr)
                && !string.IsNullOrEmpty(this._counID))
            {
                this.CalFYFunction();
            }
        }
        /// <summary>
        /// Filters keystrokes so that the text built so far stays parseable as a number.
        /// </summary>
        private void txtTotalWeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The space becomes '\0', which then fails the greater-than-32 test below and adds
            // nothing.
            if (e.KeyChar == 32)//禁用了空格
            {
                e.KeyChar = '\0';
            }
            // A leading minus is let through even though "-" on its own would not parse.
            if (e.KeyChar == '-' && ((TextBox)sender).Text.Length == 0)
            {
                return;//第一位可以-
            }
            // Control keys such as backspace (8) skip this check. Any other key is appended to the
            // current text and parsed: "12." plus "5" parses, while "12.5" plus "." fails, so the
            // key is dropped.
            if (e.KeyChar > 32)
            {
                try
                {
                    double num = double.Parse(((TextBox)sender).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }       
        }
        /// <summary>
        /// 计算运输费用：totalWeight为0或者没有重量时运费默认0
        /// </summary>
        private void CalFYFunction()
        {
            // Query keys for the fee rules; CITY_ID, PROV_ID and COT_ID may be null.
            Dictionary<string, object> parms = new Dictionary<string, object>();
            parms["GET_FREIGHT"] = "F";
            parms["WH"] = this.txtYFSend_Wh.Text;
            parms["SEND_MTH"] = this._sendMthStr;
            parms["COUN_ID"] = this._counID;
            parms["CITY_ID"] = this._cityID;
            parms["PROV_ID"] = this._provID;
            parms["COT_ID"] = this._cotID;
            // If no dataset comes back, or its first table has no rows, the else branch shows the
            // not-exist hint and clears the fee.
            PriratecDataSet priratecDataSet = CDataSetDataManager.GetDataSet("AreaExp.rem", parms);
            if (priratecDataSet != null && priratecDataSet.Tables[0].Rows.Count > 0)
            {
                decimal Weight = 0;//基础 单位：KG
                decimal amtn_net = 0;//初始运费
                decimal wg_over = 0;//超出1kg的增加单价
                decimal wg_over_if = 0;//超出的重量基准单位
                decimal amt_exp = 0;//算后的总运费
                //先找出对应的国家区间设定
                DataRow[] drArr = priratecDataSet.Tables[0].Select("COUN_ID = '" + this._counID.Replace("'", "''") + "'");
                // Single quotes in the country ID were doubled so the filter expression stays
                // valid. When no row matches the country, rows with a null country serve as the
                // default, sorted by AREA_ID so that the lowest one is taken.
                if (drArr == null || drArr.Length == 0)
                {
                    //找出对应的是否有默认国家区间设定
                    drArr = priratecDataSet.Tables[0].Select("COUN_ID IS NULL ", "AREA_ID ASC");
                }
                if (drArr != null && drArr.Length > 0)
                {
                    // A blank rule column leaves its value at 0. UP_OVER feeds the price per step
                    // and WG_OVER the step size.
                    if (drArr[0]["WEIGHT"].ToString() != "")
                    {
                        Weight = Convert.ToDecimal(drArr[0]["WEIGHT"]);
                    }
                    if (drArr[0]["AMTN_NET"].ToString() != "")
                    {
                        amtn_net = Convert.ToDecimal(drArr[0]["AMTN_NET"]);
                    }
                    if (drArr[0]["UP_OVER"].ToString() != "")
                    {
                        wg_over = Convert.ToDecimal(drArr[0]["UP_OVER"]);
                    }
                    if (drArr[0]["WG_OVER"].ToString() != "")
                    {
                        wg_over_if = Convert.ToDecimal(drArr[0]["WG_OVER"]);
                    }
                    decimal inputWeight;
                    // The TotalWeight property is overwritten from the box, and empty or
                    // unparsable text counts as 0, which yields a fee of 0.
                    if (!string.IsNullOrEmpty(this.txtTotalWeight.Text) && decimal.TryParse(this.txtTotalWeight.Text, out inputWeight))
                    {
                        TotalWeight = inputWeight;
                    }
                    else
                    {
                        TotalWeight = 0;
                    }
                    // The base fee applies only to a positive weight; a weight of 0 or less leaves
                    // the fee at 0.
                    if (TotalWeight > 0)
                    {
                        amt_exp = amtn_net;
                    }
                    //判断是否有超出基础重量部分？
                    if (TotalWeight - Weight > 0 && wg_over_if > 0)
                    {
                        // Each started step beyond the base weight is charged in full. With base
                        // 1, net 10, step 0.5 and step price 2, a weight of 2.2 gives an excess of
                        // 1.2, and 1.2 / 0.5 = 2.4 rounds up to 3, so the fee is 10 + 3 × 2 = 16.
                        amt_exp = amt_exp + Math.Ceiling((TotalWeight - Weight) / wg_over_if) * wg_over;
                    }
                    this.txtAMT_EXPR.Text = String.Format(this._formatAmt, amt_exp);
                }
                else
                {
                    // Reached when rows exist but none match this country and there is no default
                    // rule either.
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NOTEXISTCALGS"]);
                    this.txtAMT_EXPR.Text = ""; 
                }
            }
            else
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NOTEXISTCALGS"]);
                this.txtAMT_EXPR.Text = ""; 
            }
        }
        #endregion
        #region designer
        /// <summary>
        /// Releases the designer-created components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the labels in column 0 and the inputs in column 1 of a six-column grid, with the
        /// calculate button in column 5 of the weight row. The Cancel button carries
        /// DialogResult.Cancel itself, so clicking it closes a modal dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtAMT_EXPR = new CTextBox();
            this.cLabel2 = new CLabel();
            this.cLabel3 = new CLabel();
            this.cLabel4 = new CLabel();
            this.btnCalPay = new CButtonXP();
            this.txtYFSend_Wh = new CTextBox4Button();
            this.txtTotalWeight = new CTextBox();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.btnXpCancel = new CButtonXP();
            this.btnXpOK = new CButtonXP();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtAMT_EXPR, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCalPay, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtYFSend_Wh, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtTotalWeight, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(5, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(327, 71);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtAMT_EXPR
            // 
            this.txtAMT_EXPR.BorderColor = Color.Empty;
            this.txtAMT_EXPR.DataMember = null;
            this.txtAMT_EXPR.Enter2Tab = true;
            this.txtAMT_EXPR.FormatNullText = true;
            this.txtAMT_EXPR.Location = new Point(86, 49);
            this.txtAMT_EXPR.Margin = new Padding(3, 1, 3, 0);
            this.txtAMT_EXPR.MaxLength = 32767;
            this.txtAMT_EXPR.Name = "txtAMT_EXPR";
            this.txtAMT_EXPR.Size = new Size(120, 22);
            this.txtAMT_EXPR.TabIndex = 5;
            // 
            // cLabel2
            // 
            this.cLabel2.BorderColor = Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.ImeMode = ImeMode.NoControl;
            this.cLabel2.Location = new Point(3, 49);
            this.cLabel2.Margin = new Padding(3, 1, 3, 0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new Size(77, 23);
            this.cLabel2.TabIndex = 35;
            this.cLabel2.Text = "运输费用";
            this.cLabel2.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            this.cLabel3.BorderColor = Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.ImeMode = ImeMode.NoControl;
            this.cLabel3.Location = new Point(3, 25);
            this.cLabel3.Margin = new Padding(3, 1, 3, 0);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new Size(77, 23);
            this.cLabel3.TabIndex = 36;
            this.cLabel3.Text = "总重量";
            this.cLabel3.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            this.cLabel4.BorderColor = Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.ImeMode = ImeMode.NoControl;
            this.cLabel4.Location = new Point(3, 1);
            this.cLabel4.Margin = new Padding(3, 1, 3, 0);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new Size(77, 23);
            this.cLabel4.TabIndex = 37;
            this.cLabel4.Text = "发货仓库";
            this.cLabel4.TextAlign = ContentAlignment.MiddleRight;
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // btnCalPay
            // 
            this.btnCalPay.AdjustImageLocation = new Point(0, 0);
            this.btnCalPay.ImeMode = ImeMode.NoControl;
            this.btnCalPay.Location = new Point(212, 25);
            this.btnCalPay.Margin = new Padding(3, 1, 3, 0);
            this.btnCalPay.Name = "btnCalPay";
            this.btnCalPay.Size = new Size(98, 23);
            this.btnCalPay.TabIndex = 4;
            this.btnCalPay.Text = "计算运输费用";
            this.btnCalPay.Click += new EventHandler(this.btnCalPay_Click);
            // 
            // txtYFSend_Wh
            // 
            this.txtYFSend_Wh.BackColor = SystemColors.Window;
            this.txtYFSend_Wh.BilNo = null;
            this.txtYFSend_Wh.BlankSearchType = default(EBlankSearchType);
            this.txtYFSend_Wh.BorderStyle = BorderStyle.None;
            this.txtYFSend_Wh.ButtonBackColor = Color.IndianRed;
            this.txtYFSend_Wh.ButtonForeColor = SystemColors.ControlText;
            this.txtYFSend_Wh.ConditionType = default(EConditionType);
            this.txtYFSend_Wh.CustomLocalDataJoin = null;
            this.txtYFSend_Wh.CustomQueryWinItem = null;
            this.txtYFSend_Wh.DataMember = null;
            this.txtYFSend_Wh.Location = new Point(86, 1);
            this.txtYFSend_Wh.Margin = new Padding(3, 1, 3, 0);
            this.txtYFSend_Wh.Name = "txtYFSend_Wh";
            this.txtYFSend_Wh.PGM = null;
            this.txtYFSend_Wh.QueryWinID = null;
            this.txtYFSend_Wh.RowFilter = null;
            this.txtYFSend_Wh.SearchCaseSensitive = false;
            this.txtYFSend_Wh.Size = new Size(120, 22);
            this.txtYFSend_Wh.TabIndex = 2;
            this.txtYFSend_Wh.TabStop = false;
            this.txtYFSend_Wh.FormatString += new ConvertEventHandler(this.txtYFSend_Wh_FormatString);
            // 
            // txtTotalWeight
            // 
            this.txtTotalWeight.BorderColor = Color.Empty;
            this.txtTotalWeight.DataMember = null;
            this.txtTotalWeight.Enter2Tab = true;
            this.txtTotalWeight.FormatNullText = true;
            this.txtTotalWeight.Location = new Point(86, 25);
            this.txtTotalWeight.Margin = new Padding(3, 1, 3, 0);
            this.txtTotalWeight.MaxLength = 32767;
            this.txtTotalWeight.Name = "txtTotalWeight";
            this.txtTotalWeight.Size = new Size(120, 22);
            this.txtTotalWeight.TabIndex = 3;
            this.txtTotalWeight.KeyPress += new KeyPressEventHandler(this.txtTotalWeight_KeyPress);
            this.txtTotalWeight.Leave += new EventHandler(this.txtTotalWeight_Leave);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(5);
            this.panel2.Size = new Size(337, 81);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnXpCancel);
            this.panel1.Controls.Add(this.btnXpOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 83);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(337, 30);
            this.panel1.TabIndex = 2;
            // 
            // btnXpCancel
            // 
            this.btnXpCancel.AdjustImageLocation = new Point(0, 0);
            this.btnXpCancel.DialogResult = DialogResult.Cancel;
            this.btnXpCancel.ImeMode = ImeMode.NoControl;
            this.btnXpCancel.Location = new Point(170, 1);
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Size = new Size(85, 26);
            this.btnXpCancel.TabIndex = 7;
            this.btnXpCancel.Text = "放弃";
            // 
            // btnXpOK
            // 
            this.btnXpOK.AdjustImageLocation = new Point(0, 0);
            this.btnXpOK.BtnStyle = XPStyle.Green;
            this.btnXpOK.ImeMode = ImeMode.NoControl;
            this.btnXpOK.Location = new Point(80, 1);
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Size = new Size(85, 26);
            this.btnXpOK.TabIndex = 6;
            this.btnXpOK.Text = "确定";
            this.btnXpOK.Click += new EventHandler(this.btnXpOK_Click);
            // 
            // INVSdmthPay
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(337, 113);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "INVSdmthPay";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "INVSdmthPay";
            this.Load += new EventHandler(this.INVSdmthPay_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
