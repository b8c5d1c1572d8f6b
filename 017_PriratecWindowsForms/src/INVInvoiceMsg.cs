/*
 * Shows and edits the invoice settings of one document in one of two layouts, chosen by the
 * company's UP_KND setting. On load, InitData picks the layout. For "2" it fills a compact panel
 * from the InvChk, InvUniNo, InvTitle, InvAmt, InvId and TaxId properties. Otherwise it fills a
 * fuller panel from the first TF_POS_RCV row of DataSource, falling back to the customer's stored
 * invoice details, looked up by CusNO, when that row is missing or all six detail fields are
 * empty. SaveData runs the same path in reverse, writing back to those properties or to the
 * TF_POS_RCV row, which the caller reads after the form closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class INVInvoiceMsg : CMForm
    {
        /// <summary>
        /// Holds "T" or "F". Both layouts treat the checkbox as checked only when this equals "T",
        /// and SaveData writes back the upper-cased first letter of the checkbox state.
        /// </summary>
        private string _invChk = "F";
        private string _invUniNo = "";
        private string _invTitle = "";
        private decimal _invAmt;
        private string _invId;
        private int m_TaxId;
        /// <summary>
        /// Used only through its TF_POS_RCV table in the fuller layout. When SaveData must create
        /// that row, it also reads OS_ID and OS_NO from the first row of the first table.
        /// </summary>
        private DataSet m_Datasource;
        private string m_CusNo;
        /// <summary>
        /// Only enables the update-invoice-info button in the fuller layout, and is read when
        /// InitData runs, so it must be set before the form loads.
        /// </summary>
        private bool _hasupdateRight;
        public INVInvoiceMsg(string pgm, Common.CommonVar.Rights.AdvanceRights formRights, Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm,formRights,propertyHelper)
        {
            InitializeComponent();
        }
        public string InvChk
        {
            get
            {
                return _invChk;
            }
            set
            {
                _invChk = value;
            }
        }
        public string InvUniNo
        {
            get
            {
                return _invUniNo;
            }
            set
            {
                _invUniNo = value;
            }
        }
        public string InvTitle
        {
            get
            {
                return _invTitle;
            }
            set
            {
                _invTitle = value;
            }
        }
        public decimal InvAmt
        {
            get
            {
                return _invAmt;
            }
            set
            {
                _invAmt = value;
            }
        }
        public string InvId
        {
            get
            {
                return _invId;
            }
            set
            {
                _invId = value;
            }
        }
        public int TaxId
        {
            get
            {
                return m_TaxId;
            }
            set
            {
                m_TaxId = value;
            }
        }

        public DataSet DataSource
        {
            get
            {
                return m_Datasource;
            }
            set
            {
                m_Datasource = value;
            }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string CusNO
        {
            get
            {
                return m_CusNo;
            }
            set
            {
                m_CusNo = value;
            }
        }
        /// <summary>
        /// 是否有修改权限
        /// </summary>
        public bool HasUpdateRight
        {
            get
            {
                return _hasupdateRight;
            }
            set
            {
                _hasupdateRight = value;
            }
        }
        private void INVInvoiceMsg_Load(object sender, EventArgs e)
        {
            InitData();
        }
        /// <summary>
        /// Hides one panel, docks the other and resizes the form through ScareDpiHelp.ChangToScale,
        /// for example 420 by 200 for the compact layout. PanelMain0 is moved inside PanelMain, so
        /// both layouts fill the same docked area.
        /// </summary>
        public void InitData()
        {
            PanelMain.Dock = DockStyle.Fill;
            if (Global.CompHelper.Information.CompanyInfo.UP_KND == "2")
            {
                PanelMain0.Visible = false;
                PanelMain1.Visible = true;
                PanelMain1.Dock = DockStyle.Fill;
                this.Width = ScareDpiHelp.ChangToScale(420);
                this.Height = ScareDpiHelp.ChangToScale(200);
                InitUpKnd2();
            }
            else
            {
                PanelMain1.Visible = false;
                PanelMain0.Visible = true;
                PanelMain0.Parent = this.PanelMain;
                PanelMain0.Dock = DockStyle.Fill;
                this.Width = ScareDpiHelp.ChangToScale(470);
                this.Height = ScareDpiHelp.ChangToScale(380);
                InitUpKnd1();
                btn_update_fpinfo.Visible = true;
                // The button is shown only in this layout and is enabled when HasUpdateRight is
                // true.
                btn_update_fpinfo.Enabled = this.HasUpdateRight;
            }
        }

        private void InitUpKnd1()
        {
            // These defaults select the first option of each radio pair. They stay in force when
            // DataSource is null or has no TF_POS_RCV table, in which case no customer details are
            // fetched either.
            chkInvChk.Checked = InvChk == "T" ? true : false;
            rbtInvType1.Checked = rbtInvNr1.Checked = rbtInvTT1.Checked = true;
            DataTable tfPosRcv;
            DataRow rcvRow;
            if (m_Datasource != null && m_Datasource.Tables.Contains("TF_POS_RCV"))
            {
                tfPosRcv = m_Datasource.Tables["TF_POS_RCV"];
                if (tfPosRcv.Rows.Count > 0)
                {
                    rcvRow = tfPosRcv.Rows[0];
                    // Any INV_ID ending in "1", such as the "31" that SaveData writes, selects the
                    // first type. Anything else, including an empty value, selects the second
                    // type.
                    rbtInvType1.Checked = rcvRow["INV_ID"].ToString().EndsWith("1");
                    rbtInvType2.Checked = !rbtInvType1.Checked;
                    rbtInvTT1.Checked = rcvRow["INV_TT"].ToString() == "1";
                    rbtInvTT2.Checked = !rbtInvTT1.Checked;
                    // An empty INV_NR selects the first option. Any text selects the second option
                    // and is shown in txtOther.
                    rbtInvNr1.Checked = string.IsNullOrEmpty(rcvRow["INV_NR"].ToString());
                    rbtInvNr2.Checked = !rbtInvNr1.Checked;
                    if (rbtInvNr2.Checked)
                    {
                        txtOther.Text = rcvRow["INV_NR"].ToString();
                    }
                    txtDwName.Text = rcvRow["DW_NAME"].ToString();
                    txtNsrCode.Text = rcvRow["NSR_CODE"].ToString();
                    txtZcAdr.Text = rcvRow["ZC_ADR"].ToString();
                    txtZcTel.Text = rcvRow["ZC_TEL"].ToString();
                    txtKhBank.Text = rcvRow["KH_BANK"].ToString();
                    txtIdCode.Text = rcvRow["ID_CODE"].ToString();
                    // The customer's stored details are fetched only when all six loaded fields
                    // are empty, so a partly filled row is kept as it is.
                    if (txtDwName.Text == "" && txtNsrCode.Text == "" && txtZcAdr.Text == "" && txtZcTel.Text == "" && txtKhBank.Text == "" && txtIdCode.Text == "")
                    {
                        GetCusInfo(m_CusNo);
                    }
                }
                else
                {
                    // An empty table also falls back to the customer details. With no CusNO, the
                    // fields stay blank.
                    GetCusInfo(m_CusNo);
                }
            }
        }

        /// <summary>
        /// 获取(客户/供应商)的开票信息
        /// </summary>
        /// <param name="cusNo"></param>
        private void GetCusInfo(string cusNo)
        {
            // A null or empty customer number does nothing. A null result or an empty first table
            // leaves the fields unchanged.
            if (!string.IsNullOrEmpty(cusNo))
            {
                Common.CommonVar.PriratecDataSet custInfoDS = GetCusInfoData(cusNo);
                if (custInfoDS != null)
                {
                    if (custInfoDS.Tables.Count > 0 && custInfoDS.Tables[0].Rows.Count > 0)
                    {
                        DataRow custInfo = custInfoDS.Tables[0].Rows[0];
                        txtDwName.Text = custInfo["DW_NAME"].ToString();
                        txtNsrCode.Text = custInfo["NSR_CODE"].ToString();
                        txtZcAdr.Text = custInfo["ZC_ADR"].ToString();
                        txtZcTel.Text = custInfo["ZC_TEL"].ToString();
                        // KH_BANK comes from the joined BANK table. When the left join finds no
                        // bank, the value prints as empty, so the free-text BANK_NAME is shown
                        // instead.
                        if (custInfo["KH_BANK"].ToString() == "")
                            txtKhBank.Text = custInfo["BANK_NAME"].ToString();
                        else
                            txtKhBank.Text = custInfo["KH_BANK"].ToString();
                        txtIdCode.Text = custInfo["ID_CODE"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 取得客户/供应商开票信息
        /// </summary>
        /// <param name="cusNo">客户编号</param>
        /// <returns></returns>
        private Common.CommonVar.PriratecDataSet GetCusInfoData(string cusNo)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
            // DW_NAME prefers FP_NAME over NAME, and ZC_ADR prefers ADR1 over ADR2, whenever the
            // first value is null or empty. Single quotes in cusNo are doubled before the number
            // is placed inside the quoted literal.
            string sql = @"SELECT CUS_NO
                                        ,NSR_CODE
                                        ,(CASE WHEN ISNULL(CUST.FP_NAME,'') = '' THEN CUST.NAME ELSE CUST.FP_NAME END ) AS DW_NAME
                                        ,(CASE WHEN ISNULL(CONVERT(VARCHAR(500),CUST.ADR1),'') = '' THEN CUST.ADR2 ELSE CUST.ADR1 END ) AS ZC_ADR
                                        ,CUST.TEL1 AS ZC_TEL,CUST.ID_CODE,BANK.NAME AS KH_BANK,CUST.BANK_NAME
                                         FROM CUST LEFT JOIN BANK ON CUST.BANK_NO = BANK.BNK_NO WHERE CUST.CUS_NO = '" + cusNo.Replace("'", "''") + "'";
            // The whole statement is passed under the CARD_SQL key to the CUST.REM remote data
            // call, and GetCusInfo reads the first table of the result.
            parameters.Add("CARD_SQL", sql);
            return Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("CUST.REM", parameters);
        }

        private void InitUpKnd2()
        {
            this.cbInvChk.Checked = InvChk == "T" ? true : false;
            this.txtInvUniNo.Text = InvUniNo;
            this.txtInvTitle.Text = InvTitle;
            if (InvAmt != 0)
            {
                // The amount uses as many decimals as the POI_AMT system setting; with 2, an
                // InvAmt of 12.5 shows as "12.50". A zero amount shows an empty box, which
                // SaveData reads back as 0.
                this.txtInvAmt.Text = string.Format("{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}", InvAmt);
            }
            else
            {
                this.txtInvAmt.Text = "";
            }
            // The first two list entries come from one of two resource pairs, chosen by the TAX_NO
            // setting, and the last three are fixed. Their order matters because SaveData maps the
            // selected index straight to an InvId code.
            string tmp1 = Priratec.Global.ResourceHelper.ResourceManager["INV.CN.INVCN32_1"];
            string tmp2 = Priratec.Global.ResourceHelper.ResourceManager["INV.CN.INVCN31_1"];
            if (Priratec.Global.CompHelper.Information.CompanyInfo.TAX_NO == "1")
            {
                tmp1 = Priratec.Global.ResourceHelper.ResourceManager["INV.CN.INVCN32"];
                tmp2 = Priratec.Global.ResourceHelper.ResourceManager["INV.CN.INVCN31"];
            }
            this.lstInvId.Items.AddRange(new string[] { tmp1, tmp2, Global.ResourceHelper.ResourceManager["INV.CN.INVCN35"],
                Global.ResourceHelper.ResourceManager["INV.CN.INVCN36"], Global.ResourceHelper.ResourceManager["INV.CN.INVCN37"]});
            // TaxId 3 preselects the second entry and any other value the first. A listed InvId
            // then overrides this choice, while an unlisted one keeps the TaxId choice. "22" and
            // "21" select the same entries as "32" and "31", so saving turns them into "32" and
            // "31".
            this.lstInvId.SelectedIndex = m_TaxId == 3 ? 1 : 0;
            if (!string.IsNullOrEmpty(InvId))
            {
                switch (InvId)
                {
                    case "32":
                    case "22":
                        this.lstInvId.SelectedIndex = 0;
                        break;
                    case "31":
                    case "21":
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
                }
            }
        }

        /// <summary>
        /// Shared by all six radio buttons of the fuller layout, it re-derives every dependent
        /// state in one pass. Choosing the second type forces the first option of the other two
        /// pairs, disables them and clears txtOther. Choosing the second TT option clears and locks
        /// the six detail fields. txtOther is enabled only while the second Nr option is checked.
        /// </summary>
        private void rbtInvType1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtInvType1.Checked)
            {
                rbtInvType2.Checked = false;
                rbtInvTT1.Enabled = rbtInvTT2.Enabled = true;
                rbtInvNr2.Enabled = true;
                txtOther.Enabled = false;
            }
            if (rbtInvType2.Checked)
            {
                rbtInvType1.Checked = false;
                rbtInvTT1.Enabled = rbtInvTT2.Enabled = rbtInvNr2.Enabled = false;
                txtOther.Enabled = false;
                txtOther.Text = string.Empty;
                // Because the first TT and Nr options are forced here, the later blocks in this
                // same call unlock the detail fields and leave txtOther disabled.
                rbtInvTT1.Checked = rbtInvNr1.Checked = true;
            }
            if (rbtInvTT1.Checked)
            {
                rbtInvTT2.Checked = false;
                txtDwName.ReadOnly = txtNsrCode.ReadOnly = txtZcAdr.ReadOnly = txtZcTel.ReadOnly = txtKhBank.ReadOnly = txtIdCode.ReadOnly = false;
            }
            if (rbtInvTT2.Checked)
            {
                rbtInvTT1.Checked = false;
                // The values are wiped, not just locked, so SaveData stores empty detail fields
                // for this choice.
                txtDwName.Text = txtNsrCode.Text = txtZcAdr.Text = txtZcTel.Text = txtKhBank.Text = txtIdCode.Text = string.Empty;
                txtDwName.ReadOnly = txtNsrCode.ReadOnly = txtZcAdr.ReadOnly = txtZcTel.ReadOnly = txtKhBank.ReadOnly = txtIdCode.ReadOnly = true;
            }
            if (rbtInvNr1.Checked)
            {
                rbtInvNr2.Checked = false;
            }
            if (rbtInvNr2.Checked)
            {
                rbtInvNr1.Checked = false;
                txtOther.Enabled = true;
            }
        }

        /// <summary>
        /// SaveData copies the inputs out first; the OK result then tells the caller it can read
        /// the properties or DataSource.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveData(true);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void SaveData(bool pIsAlert)
        {
            if (Global.CompHelper.Information.CompanyInfo.UP_KND == "2")
            {
                // bool.ToString gives "True" or "False", so this stores "T" or "F", the same
                // values the load code compares against.
                InvChk = cbInvChk.Checked.ToString().Substring(0, 1).ToUpper();
                InvUniNo = txtInvUniNo.Text;
                InvTitle = txtInvTitle.Text;
                if (!string.IsNullOrEmpty(txtInvAmt.Text))
                {
                    // Convert.ToDecimal parses with the current culture and throws on text that is
                    // not a number.
                    InvAmt = Convert.ToDecimal(txtInvAmt.Text);
                }
                else
                {
                    InvAmt = 0;
                }
                // Indexes 0 to 4 map to "32", "31", "35", "36" and "37", the reverse of the
                // mapping in InitUpKnd2. No selection (index -1) gives an empty InvId.
                switch (lstInvId.SelectedIndex)
                {
                    case 0:
                        InvId = "32";
                        break;
                    case 1:
                        InvId = "31";
                        break;
                    case 2:
                        InvId = "35";
                        break;
                    case 3:
                        InvId = "36";
                        break;
                    case 4:
                        InvId = "37";
                        break;
                    default:
                        InvId = "";
                        break;
                }
            }
            else
            {
                // Without DataSource or its TF_POS_RCV table, nothing is saved in this layout and
                // InvChk keeps its earlier value.
                if (m_Datasource != null && m_Datasource.Tables.Contains("TF_POS_RCV"))
                {
                    DataRow rcvRow = null;
                    if (m_Datasource.Tables["TF_POS_RCV"].Rows.Count > 0)
                    {
                        rcvRow = m_Datasource.Tables["TF_POS_RCV"].Rows[0];
                    }
                    else
                    {
                        // A new row copies OS_ID and OS_NO from the first row of the first table,
                        // so that row must exist. The new row is added to the table only after all
                        // its fields are set.
                        rcvRow = m_Datasource.Tables["TF_POS_RCV"].NewRow();
                        rcvRow["OS_ID"] = m_Datasource.Tables[0].Rows[0]["OS_ID"];
                        rcvRow["OS_NO"] = m_Datasource.Tables[0].Rows[0]["OS_NO"];
                    }

                    // The second type is stored as this base code plus one, so the first radio
                    // gives "31" and the second gives "32". InitUpKnd1 tells them apart by the
                    // last digit.
                    string tmp = "31";
                    //普票
                    rcvRow["INV_ID"] = rbtInvType1.Checked ? tmp : Convert.ToString((Convert.ToInt16(tmp) + 1));
                    //空白或其他发票
                    rcvRow["INV_NR"] = rbtInvNr2.Checked ? txtOther.Text : "";
                    //红票 or 蓝票
                    rcvRow["INV_TT"] = rbtInvTT1.Checked ? "1" : "2";
                    // RCV_CHK is set to "T" every time this layout saves the row.
                    rcvRow["RCV_CHK"] = "T";
                    rcvRow["NSR_CODE"] = txtNsrCode.Text.Trim();
                    rcvRow["DW_NAME"] = txtDwName.Text.Trim();
                    rcvRow["ZC_ADR"] = txtZcAdr.Text.Trim();
                    rcvRow["ZC_TEL"] = txtZcTel.Text.Trim();
                    rcvRow["KH_BANK"] = txtKhBank.Text.Trim();
                    rcvRow["ID_CODE"] = txtIdCode.Text.Trim();
                    if (m_Datasource.Tables["TF_POS_RCV"].Rows.Count <= 0)
                    {
                        m_Datasource.Tables["TF_POS_RCV"].Rows.Add(rcvRow);
                    }
                    InvChk = chkInvChk.Checked.ToString().Substring(0, 1).ToUpper();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void PanelMain1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shared by both checkboxes, so the Save button follows whichever one changed last. While
        /// it is unchecked, the user can only cancel.
        /// </summary>
        private void chkInvChk_CheckedChanged(object sender, EventArgs e)
        {
            CCheckBox chk = sender as CCheckBox;
            btnSave.Enabled = chk.Checked;
        }

        //哪些发票类型可以空白
        private void txtOther_Enter(object sender, EventArgs e)
        {
            // Each time the box gains focus, the lookup list is limited to entries with BIL_ID
            // 'FP' and SPC_ID 'SA'. FormatString and Leave use the same two keys.
            CTextBox4Button txtBlank = sender as CTextBox4Button;
            txtBlank.RowFilter = "(BIL_ID = 'FP') AND (SPC_ID='SA')";
        }

        private void txtOther_FormatString(object sender, ConvertEventArgs e)
        {
            // Shows the NAME of the BIL_SPC entry keyed by "FP", "SA" and the entered code.
            this.DataAssistant.LocalDataAssistant("BIL_SPC").FormatString(new object[] { "FP", "SA", e.Value }, "NAME", e);
        }

        private void txtOther_Leave(object sender, EventArgs e)
        {
            // If the code is not found in BIL_SPC under those keys, IsExists receives a message
            // made of the code in brackets plus a resource hint, and the box reverts to its
            // OldText.
            if (!this.DataAssistant.LocalDataAssistant("BIL_SPC").IsExists(sender, new object[] { "FP", "SA", txtOther.Text },
                string.Format("[{0}]{1}", txtOther.Text, Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.BIL_TYPE_EXIST"]), true, false))
            {
                txtOther.Text = txtOther.OldText;
            }
        }

        //更新发票信息：增值信息
        private void btn_update_fpinfo_Click(object sender, EventArgs e)
        {
            // The checks run in order and each stops with a message on failure. A customer number
            // is required, at least one of the six fields must have text, and a non-empty NSR code
            // must be 15, 18 or 20 characters long.
            if (string.IsNullOrEmpty(CusNO))
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["COMMON.HINT.CUSNULL"]);
                return;
            }
            if (txtDwName.Text == "" && txtNsrCode.Text == "" && txtZcAdr.Text == "" && txtZcTel.Text == "" && txtKhBank.Text == "" && txtIdCode.Text == "")
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.HINT.NOUPDATE_DATA"]);
                return;
            }
            if (txtNsrCode.Text != "" && txtNsrCode.Text.Length != 15 && txtNsrCode.Text.Length != 18 && txtNsrCode.Text.Length != 20)
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.SETPARA.NSR_CODE_1"]);
                return;
            }
            string BNK_NO = "";
            if (txtKhBank.Text != "")
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters["GET_BNK_NO"] = "";
                parameters["BNK_NAME"] = txtKhBank.Text;
                // The bank name is looked up to get its number. An unknown name only shows a
                // warning, and the update still runs with an empty BANK_NO.
                BNK_NO = Priratec.RemotingManagement.Data.CStringDataManager.GetString("Cust.rem", parameters);
                if (string.IsNullOrEmpty(BNK_NO))
                {
                    CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.HINT.BANK_NONOTEXISTS"]);
                }
            }
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras["UPDATE_PFINFO"] = "";
            paras["CUS_NO"] = CusNO;
            paras["FP_NAME"] = txtDwName.Text;
            paras["NSR_CODE"] = txtNsrCode.Text;
            paras["ADR"] = txtZcAdr.Text;
            paras["TEL"] = txtZcTel.Text;
            paras["BANK_NO"] =BNK_NO;
            paras["BANK_NAME"] =txtKhBank.Text;
            paras["ID_CODE"] = txtIdCode.Text;
            // The remote update returns "T" on success. Any other string is shown to the user as
            // it is.
            string result=Priratec.RemotingManagement.Data.CStringDataManager.UpdateString("Cust.rem", "", paras);
            if (result=="T")
            {
                CMessageBox.Show(Global.ResourceHelper.ResourceManager["SYS.HINT.UPDATE_FPINFOOK"]);
                return;
            }
            else
            {
                CMessageBox.Show(result);
                return;
            }
            
        }
    }
}
