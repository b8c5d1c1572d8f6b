/*
 * Backs a condition window for bringing orders into a bill, using WinForms event handlers on a
 * partial form. Code boxes for customer, warehouse, storage location, department, salesperson and
 * mark show the NAME column from local lookup tables through FormatString handlers. Leave handlers
 * check typed codes against those tables. Each warehouse box controls its storage-location box: a
 * changed warehouse clears the location, and entering the location box sets its read-only state
 * and a WH row filter from the warehouse row. Other members sync grid selection into a SEL column,
 * build an order-line query fetched through a remoting service, and write a summed amount into a
 * receivable table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    //输入订单转入时条件窗口
    public partial class INVBilList1 : CMForm, IDesDesign
    {
        #region 属性
        /// <summary>
        /// The six properties below store and return their backing fields with no checks, so any
        /// value, null included, passes through unchanged.
        /// </summary>
        public string CntPoSoNoQwId
        {
            get { return _poSoNoQwId; }
            set { _poSoNoQwId = value; }
        }
        public string ChkBilQty
        {
            get { return _chkBilQty; }
            set { _chkBilQty = value; }
        }
        public string IsImportZeroQty
        {
            get { return _isImportZeroQty; }
            set { _isImportZeroQty = value; }
        }
        public string QtyFld
        {
            get
            {
                return _qtyfld;
            }
            set
            {
                _qtyfld = value;
            }
        }
        public string OldQtyFld
        {
            get
            {
                return _oldqtyfld;
            }
            set
            {
                _oldqtyfld = value;
            }
        }
        public string Group_DepFLD
        {
            get
            {
                return _group_depfld;
            }
            set
            {
                _group_depfld = value;
            }
        }
        #endregion

        #region TextBox事件
        /// <summary>
        /// Shows the customer name for a customer code. A DBNull or empty value is left as it is. A
        /// code missing from the local CUST table, or a table without a NAME column, also leaves
        /// the raw code on screen.
        /// </summary>
        private void txtCusNo_FormatString(object sender, ConvertEventArgs e)
        {
            if (e.Value is System.DBNull)
            {
                return;
            }
            if (e.Value.ToString().Length > 0)
            {
                LocalDataAssistant ds = DataAssistant.LocalDataAssistant("CUST");
                DataRow dr = ds.Find(e.Value.ToString());
                if (dr != null && dr.Table.Columns.Contains("NAME"))
                {
                    e.Value = dr["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// Runs only when the text differs from OldText, and an emptied box passes without a
        /// message. A found customer must have all six listed columns in the local table, or a
        /// local-file error is shown. An unknown code gets a message with the code in brackets, but
        /// the text stays in the box.
        /// </summary>
        private void txtCusNo_Leave(object sender, EventArgs e)
        {
            if (string.Compare(this.txtCusNo.Text, txtCusNo.OldText) != 0)
            {
                if (string.IsNullOrEmpty(this.txtCusNo.Text)) return;
                LocalDataAssistant ds = DataAssistant.LocalDataAssistant("CUST");
                DataRow dr = ds.Find(this.txtCusNo.Text);
                if (dr != null)
                {
                    if (!dr.Table.Columns.Contains("CLS_MTH") || !dr.Table.Columns.Contains("CLS_DD")
                        || !dr.Table.Columns.Contains("MM_END") || !dr.Table.Columns.Contains("CHK_DD")
                        || !dr.Table.Columns.Contains("CLS1") || !dr.Table.Columns.Contains("ID1_TAX"))
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.LOCALFILEERROR"]);
                        return;
                    }
                }
                else
                {
                    CMessageBox.Show("[" + this.txtCusNo.Text + "]" + ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTEXIST"]);
                }
            }
        }

        /// <summary>
        /// Same code-to-name display as the customer box, looked up in the local MY_WH warehouse
        /// table.
        /// </summary>
        private void txtWh_FormatString(object sender, ConvertEventArgs e)
        {
            if (e.Value is System.DBNull)
            {
                return;
            }
            if (e.Value.ToString().Length > 0)
            {
                LocalDataAssistant ds = DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(e.Value.ToString());
                if (dr != null && dr.Table.Columns.Contains("NAME"))
                {
                    e.Value = dr["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// A changed, known warehouse clears txtCW, because a storage location is only valid for
        /// the warehouse it was picked under. An unknown code shows a message but leaves both the
        /// text and the location as they were.
        /// </summary>
        private void txtWh_Leave(object sender, EventArgs e)
        {
            if (string.Compare(this.txtWh.Text, txtWh.OldText) != 0)
            {
                if (string.IsNullOrEmpty(this.txtWh.Text)) return;
                LocalDataAssistant ds = DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWh.Text);
                if (dr != null)
                {
                    this.txtCW.Text = string.Empty;
                }
                else
                {
                    CMessageBox.Show("[" + this.txtWh.Text + "]" + ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                }
            }
        }

        /// <summary>
        /// Locks the location box first, then unlocks it only when the warehouse is found and its
        /// CW_FLAG is exactly "T". An empty or unknown warehouse therefore leaves the box
        /// read-only.
        /// </summary>
        private void txtCW_Enter(object sender, EventArgs e)
        {
            this.txtCW.ReadOnly = true;
            if (!string.IsNullOrEmpty(this.txtWh.Text))
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWh.Text);
                if (dr != null && dr["CW_FLAG"].ToString() == "T")
                {
                    this.txtCW.ReadOnly = false;
                }
            }
            // Limits the location lookup to the current warehouse. Single quotes are doubled so a
            // code like O'K becomes WH='O''K' and does not break the filter expression.
            this.txtCW.RowFilter = "WH='" + this.txtWh.Text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Passes the value and the NAME column to the CW_WH lookup helper, which does the
        /// code-to-name conversion.
        /// </summary>
        private void txtCW_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CW_WH").FormatString("NAME", e);
        }

        /// <summary>
        /// A changed, non-empty location must exist in CW_WH, and its WH must equal the warehouse
        /// text exactly, as an ordinal string compare. Otherwise a message is shown and OldText is
        /// restored.
        /// </summary>
        private void txtCW_Leave(object sender, EventArgs e)
        {
            if (this.txtCW.OldText != this.txtCW.Text)
            {
                if (!string.IsNullOrEmpty(this.txtCW.Text))
                {
                    DataAssistant dataAssistant = new DataAssistant();
                    LocalDataAssistant ds = dataAssistant.LocalDataAssistant("CW_WH");
                    DataRow dr = ds.Find(this.txtCW.Text);
                    if (dr == null || dr["WH"].ToString() != this.txtWh.Text)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHUW_NOTEXIST"]);
                        this.txtCW.Text = this.txtCW.OldText;
                    }
                }
            }
            // Runs on every leave, undoing the lock that txtCW_Enter may have set.
            this.txtCW.ReadOnly = false;
        }

        /// <summary>
        /// Replaces a non-empty department code with its NAME from the local DEPT table. An unknown
        /// code keeps the raw value.
        /// </summary>
        private void txtDep_FormatString(object sender, ConvertEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Value.ToString()))
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("DEPT");
                DataRow dr = ds.Find(e.Value.ToString());
                if (dr != null && dr.Table.Columns.Contains("NAME"))
                {
                    e.Value = dr["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// Checks the department on every leave, not only on a change. A rejected code is cleared
        /// and focus goes back to the box.
        /// </summary>
        private void txtDep_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtDep.Text))
            {
                bool isExist = true;
                // When the box has a RowFilter, the code must also satisfy it. With filter F, the
                // select runs "F AND DEP = 'code'", so a code that exists but falls outside F
                // counts as missing.
                if (!string.IsNullOrEmpty(this.txtDep.RowFilter))
                {
                    if (this.DataAssistant.LocalDataAssistant("DEPT").Select(this.txtDep.RowFilter + " AND DEP = '" + this.txtDep.Text.Replace("'", "''") + "'").Length == 0)
                    {
                        isExist = false;
                    }
                }
                else if (this.DataAssistant.LocalDataAssistant("DEPT").Find(this.txtDep.Text) == null)
                {
                    isExist = false;
                }
                if (!isExist)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.DEPNOTEXIST"]);
                    this.txtDep.Text = "";
                    this.txtDep.Focus();
                }
            }
        }

        /// <summary>
        /// Passes the value and the NAME column to the SALM lookup helper.
        /// </summary>
        private void txtSalNo_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("SALM").FormatString("NAME", e);
        }

        /// <summary>
        /// Same pattern as the department check without a filter. An unknown salesperson gets a
        /// message naming the code, the box is cleared, and focus returns to it.
        /// </summary>
        private void txtSalNo_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSalNo.Text))
            {
                bool isExist = false;
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("SALM");
                DataRow dr = ds.Find(this.txtSalNo.Text);
                if (dr != null)
                {
                    isExist = true;
                }
                if (!isExist)
                {
                    CMessageBox.Show("[" + this.txtSalNo.Text + "]" + ResourceHelper.ResourceManager["COMMON.HINT.SALMNOTEXIST"]);
                    this.txtSalNo.Text = "";
                    this.txtSalNo.Focus();
                }
            }
        }
        #endregion

        #region 处理事件
        /// <summary>
        /// Returns true only when the product is found in PRDT and its KND, upper-cased, is A, B or
        /// C. An unknown product number gives false.
        /// </summary>
        private bool IsPrdtABC(string prdtNo)
        {
            bool isAbc = false;
            LocalDataAssistant prdtds = DataAssistant.LocalDataAssistant("PRDT");
            DataRow dr = prdtds.Find(prdtNo);
            if (dr != null)
            {
                if (dr["KND"].ToString().ToUpper() == "A" || dr["KND"].ToString().ToUpper() == "B" || dr["KND"].ToString().ToUpper() == "C")
                {
                    isAbc = true;
                }
            }
            return isAbc;
        }

        /// <summary>
        /// 合併銷售合計金額到TF_*_RCV的金額里去
        /// </summary>
        /// <param name="ds"></param>
        private void MergeYF(DataSet ds)
        {
            // Line table bound to the form. Its rows for the default product are summed below.
            DataTable fsca6104Tb = _contentData.Tables[_dataMember];
            // Bill IDs that have a receivable table. The chain below maps them by substring: SA,
            // SA3 and SB go to TF_PSS_RCV; SO, SO1, SO2 and SR to TF_POS_RCV; CK, CK2 and KB to
            // TF_CK_RCV; IO to TF_IC_RCV; OM to TF_FMOD_RCV; ON to TF_FNOD_RCV.
            string[] billArr = new string[] { "SA", "SA3", "SO", "SO1", "SO2", "CK", "CK2", "KB", "SB", "IO", "SR", "OM", "ON" };
            string df_yfprdNo = CommonHelper.GetDftYfPrdNo();
            decimal yflj = 0;
            bool containBil = false;
            // Bil_ID must equal one entry exactly, case included, before any work is done.
            foreach (string s in billArr)
            {
                if (Bil_ID == s)
                {
                    containBil = true;
                }
            }
            if (containBil)
            {
                // Only lines whose PRD_NO equals the default product number feed the sum.
                DataRow[] rows = fsca6104Tb.Select("PRD_NO = '" + df_yfprdNo + "'");
                // Needs a non-empty default product number and at least one line. Otherwise ds is
                // left untouched.
                if (!string.IsNullOrEmpty(df_yfprdNo) && fsca6104Tb.Rows.Count > 0)
                {
                    foreach (string s in billArr)
                    {
                        // Matches _bil_ID ignoring case and surrounding spaces. The entries are
                        // distinct, so at most one pass reaches the sum and yflj is not added
                        // twice.
                        if (_bil_ID.Trim().ToUpper() == s.Trim().ToUpper())
                        {
                            string rcvTfName = "";
                            if (s.IndexOf("SA") >= 0 || s.IndexOf("SB") >= 0)
                            {
                                rcvTfName = "TF_PSS_RCV";
                            }
                            else if (s.IndexOf("SO") >= 0 || s.IndexOf("SR") >= 0)
                            {
                                rcvTfName = "TF_POS_RCV";
                            }
                            else if (s.IndexOf("CK") >= 0 || s.IndexOf("KB") >= 0)
                            {
                                rcvTfName = "TF_CK_RCV";
                            }
                            else if (s.IndexOf("IO") >= 0)
                            {
                                rcvTfName = "TF_IC_RCV";
                            }
                            else if (s.IndexOf("OM") >= 0)
                            {
                                rcvTfName = "TF_FMOD_RCV";
                            }
                            else if (s.IndexOf("ON") >= 0)
                            {
                                rcvTfName = "TF_FNOD_RCV";
                            }
                            // Writes only when the mapped table exists in ds and has rows, and
                            // then only into its first row.
                            if (!string.IsNullOrEmpty(rcvTfName) && ds.Tables.Contains(rcvTfName) && ds.Tables[rcvTfName].Rows.Count > 0)
                            {
                                // AMT is preferred. If the line table lacks AMT and the target is
                                // not TF_IC_RCV, yflj stays 0, so AMT_EXPR is set to 0. Example:
                                // two matching lines with AMT 100 and 50 give 150.
                                if (fsca6104Tb.Columns.Contains("AMT"))
                                {
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        yflj += Convert.ToDecimal(rows[i]["AMT"].ToString());
                                    }
                                }
                                //庫存調整有AMTN_NET但沒有AMT，其他單據有AMT。
                                //庫存調整沒有定義到者一筆，是為了後面在賬務所需的幣別賬要判斷AMTN_NET和AMT是否相等，並提示。
                                else if (rcvTfName == "TF_IC_RCV" && fsca6104Tb.Columns.Contains("AMTN_NET"))
                                {
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        yflj += Convert.ToDecimal(rows[i]["AMTN_NET"].ToString());
                                    }
                                }

                                // With chkPrdtABC checked, the summed amount is discarded and
                                // AMT_EXPR is set to 0.
                                if (chkPrdtABC.Checked)
                                {
                                    ds.Tables[rcvTfName].Rows[0]["AMT_EXPR"] = 0;
                                }
                                else
                                {
                                    ds.Tables[rcvTfName].Rows[0]["AMT_EXPR"] = yflj;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region checkbox事件
        private void chkIdx0_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles the index range boxes between single-value and range entry.
            Chkidx(sender as CCheckBox, this.txtIndxB, this.txtIndxE, this.cLabel28);
        }

        /// <summary>
        /// Clears both boxes on every toggle. Checked means one value: the end box and its label
        /// are hidden, and the start box spans three columns. Unchecked copies the end box's width
        /// back to the start box, returns it to one column and shows the range again. A parent,
        /// when present, is cast to TableLayoutPanel.
        /// </summary>
        private void Chkidx(CCheckBox chk, CTextBox4Button tb1, CTextBox4Button tb2, CLabel lbl1)
        {
            tb1.Text = tb2.Text = "";
            if (chk.Checked)
            {
                tb2.Visible = lbl1.Visible = false;
                if (tb1.Parent != null)
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(tb1, 3);
            }
            else
            {
                tb1.Width = tb2.Width;
                if (tb1.Parent != null)
                    (tb1.Parent as TableLayoutPanel).SetColumnSpan(tb1, 1);
                tb2.Visible = lbl1.Visible = true;
            }
        }
        #endregion

        #region 控件按钮事件
        /// <summary>
        /// Opens the WH1 multi-select with the current text preselected and no empty choice. The
        /// text is replaced only when the dialog returns Yes, and the using block disposes the
        /// dialog either way.
        /// </summary>
        private void txtWhQuery_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button textBox = sender as CTextBox4Button;
            using (CMultiSelectForm multiSelect = new CMultiSelectForm())
            {
                multiSelect.QueryWinID = "WH1";
                multiSelect.SQLWhere = string.Empty;
                multiSelect.CreateByTextBox = true;
                multiSelect.HasNullValue = false;
                multiSelect.ReturnValue = textBox.Text;
                if (multiSelect.ShowDialog() == DialogResult.Yes)
                {
                    string returnVal = multiSelect.ReturnValue;
                    textBox.Text = returnVal;
                }
            }
        }

        /// <summary>
        /// Lists SA bill types with SPC_NO and NAME shown and SPC_NO returned. If the login user
        /// has no BIL_TYPE rows for SA, every SA type is offered. Otherwise only the types listed
        /// for that user are offered.
        /// </summary>
        private void txtBillType_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button textBox = sender as CTextBox4Button;
            using (CMultiSelectForm multiSelect = new CMultiSelectForm())
            {
                // A null user ID becomes an empty string, and quotes are doubled before it is
                // placed in the SQL text.
                string userId = (LoginUserHelper.USERID ?? "").Replace("'", "''");
                multiSelect.QueryWinID = "BIL_SPC_ALL";
                multiSelect.SQLWhere = "((BIL_ID='SA') And " +
                               "( (Not Exists(Select BIL_TYPE.USR From BIL_TYPE Where BIL_TYPE.USR='" + userId + "' And BIL_TYPE.BIL_ID='SA')) " +
                    //单身中USR定义在语系里用不了，改成直接强制赋值为LoginUserHelper.USERID
                               "Or Exists(Select BIL_TYPE.BIL_TYPE From BIL_TYPE Where BIL_TYPE.USR='" + userId + "' " +
                               "And BIL_TYPE.BIL_ID='SA' And BIL_TYPE.BIL_TYPE=BIL_SPC.SPC_NO)) ) ";
                multiSelect.CreateByTextBox = true;
                multiSelect.HasNullValue = false;
                multiSelect.ReturnValue = textBox.Text;
                multiSelect.SelectField = "SPC_NO";
                multiSelect.DisplayFields = new string[] { "SPC_NO", "NAME" };
                if (multiSelect.ShowDialog() == DialogResult.Yes)
                {
                    string returnVal = multiSelect.ReturnValue;
                    textBox.Text = returnVal;
                }
            }
        }
        #endregion

        #region 一键保存默认调件
        /// <summary>
        /// Created on first use by btnSaveDftCdn_Click and released in Dispose.
        /// </summary>
        private CContextMenuStrip _saveDftCdnMenu;

        /// <summary>
        /// Builds the one-item menu once and reuses it on later clicks, showing it at the mouse
        /// pointer.
        /// </summary>
        private void btnSaveDftCdn_Click(object sender, EventArgs e)
        {
            if (_saveDftCdnMenu == null)
            {
                _saveDftCdnMenu = new CContextMenuStrip();
                _saveDftCdnMenu.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], null, SaveConditonValue);
            }
            _saveDftCdnMenu.Show(Control.MousePosition);
        }

        private void SaveConditonValue(object sender, EventArgs e)
        {
            // Hands the save of the current condition values to the control data helper.
            DataAssistant.ControlDataAssistant.SaveControlData(true, null);
        }
        #endregion

        /// <summary>
        /// Checking disables the warehouse box and clears it. Unchecking only re-enables it, so the
        /// earlier warehouse is not restored.
        /// </summary>
        private void chkPrdWh_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkPrdWh.Checked)
            {
                this.txtWh.Text = "";
                this.txtWh.Enabled = false;
            }
            else
            {
                this.txtWh.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the mark NAME from the local MARK table for a non-empty value.
        /// </summary>
        private void txtMark1_FormatString(object sender, ConvertEventArgs e)
        {
            if (e.Value.ToString().Length > 0)
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MARK");
                DataRow dr = ds.Find(e.Value.ToString());
                if (dr != null && dr.Table.Columns.Contains("NAME"))
                {
                    e.Value = dr["NAME"].ToString();
                }
            }
        }

        /// <summary>
        /// Same MARK lookup as txtMark1.
        /// </summary>
        private void txtMark2_FormatString(object sender, ConvertEventArgs e)
        {
            if (e.Value.ToString().Length > 0)
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MARK");
                DataRow dr = ds.Find(e.Value.ToString());
                if (dr != null && dr.Table.Columns.Contains("NAME"))
                {
                    e.Value = dr["NAME"].ToString();
                }
            }
        }

        //selected field
        private void cDataGrid1_Enter(object sender, EventArgs e)
        {
            // Copies the grid's selection into the SEL column of the bound view as "T" or "F".
            // Position i in the view is taken as grid row i, so the view's current sort order
            // decides which rows get marked.
            DataView cmDt = (DataView)((CurrencyManager)this.BindingContext[this.cDataGrid1.DataSource, this._dataMember]).List;
            for (int i = 0; i < cmDt.Count; i++)
            {
                if (this.cDataGrid1.IsSelected(i))
                    cmDt[i]["SEL"] = "T";
                else
                    cmDt[i]["SEL"] = "F";
            }
        }

        /// <summary>
        /// Repeats the same SEL sync when the grid loses focus, so SEL reflects the final
        /// selection.
        /// </summary>
        private void cDataGrid1_Leave(object sender, EventArgs e)
        {
            DataView cmDt = (DataView)((CurrencyManager)this.BindingContext[this.cDataGrid1.DataSource, this._dataMember]).List;
            for (int i = 0; i < cmDt.Count; i++)
            {
                if (this.cDataGrid1.IsSelected(i))
                    cmDt[i]["SEL"] = "T";
                else
                    cmDt[i]["SEL"] = "F";
            }
        }

        /// <summary>
        /// Repeats the same SEL sync after each click.
        /// </summary>
        private void cDataGrid1_Click(object sender, EventArgs e)
        {
            DataView cmDt = (DataView)((CurrencyManager)this.BindingContext[this.cDataGrid1.DataSource, this._dataMember]).List;
            for (int i = 0; i < cmDt.Count; i++)
            {
                if (this.cDataGrid1.IsSelected(i))
                    cmDt[i]["SEL"] = "T";
                else
                    cmDt[i]["SEL"] = "F";
            }
        }


        private void txtCusNoB_DataLoad(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns false if either string fails to parse or the start is later than the end. Equal
        /// dates pass. A parsed value equal to its preset comparison instant is also rejected.
        /// </summary>
        private bool IsRightDate(string strStarDate, string strEndDate)
        {
            //日期是否为合法日期
            DateTime d1 = DateTime.Now.AddDays(-1000);
            DateTime dBad1 = d1;
            DateTime d2 = DateTime.Now.AddDays(-1000);
            DateTime dBad2 = d2;
            if (!DateTime.TryParse(strStarDate, out d1) || d1 == dBad1)
            {
                return false;
            }
            if (!DateTime.TryParse(strEndDate, out d2) || d2 == dBad2)
            {
                return false;
            }
            if (d1 > d2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches order lines joined to their header, customer and product. With pOnlyFrame true,
        /// the condition becomes A.OS_NO IN (''), which matches no order and returns an empty table
        /// with all columns. With false, it takes uncancelled, unclosed PO orders. pSqlWhere is
        /// appended as-is, so it must start with its own AND, and it must contain no braces because
        /// the whole text then passes through string.Format.
        /// </summary>
        private PriratecDataSet GetEmptyDs(string pSqlWhere, bool pOnlyFrame)
        {

            string sqlstring = "";
            string addMinus_Qty = "A.QTY";
            string pos_id_list = "  A.OS_NO IN ({0}) ";
            if (!pOnlyFrame)
            {
                pos_id_list = " H.OS_ID='PO'" + "AND (ISNULL(H.CANCEL_ID,'')<>'T')  AND ISNULL(CLS_ID,'')<>'T' ";
            }
            pos_id_list = pos_id_list + pSqlWhere;
            // _QtyType picks the quantity expression. "2" subtracts delivered quantity; for
            // example, QTY 10 and QTY_PS 4 give 6. "3" also subtracts pre, stocked and unapproved
            // quantities. Any other value uses QTY as it is. The same expression fills both QTY
            // and P_QTY.
            if (_QtyType == "2")
            {
                addMinus_Qty = "(isnull(A.QTY,0)-isnull(A.QTY_PS,0)) ";
            }
            else if (_QtyType == "3")
            {
                addMinus_Qty = "(isnull(A.QTY,0)-isnull(A.QTY_PS,0)-isnull(A.QTY_PRE,0)-isnull(A.QTY_RK,0)-isnull(A.QTY_PS_UNSH,0)-isnull(A.QTY_PRE_UNSH,0)-isnull(A.QTY_RK_UNSH,0)) ";
            }
            // SEL_ID, P_UNIT, P_COPYS and BAR_CODE are constants, and the original and processed
            // quantities are carried as QTY_ORIG, QTY_ED and QTY_UN_ED.
            sqlstring = "SELECT  A.ITM,'T' SEL_ID,'PO' AS OS_ID, A.OS_NO ,A.PRD_NO, A.PRD_NAME,A.PRD_MARK,A.BAT_NO,P.SPC,P.NAME_ENG," + addMinus_Qty + " QTY,H.CUS_NO,A.BAT_NO AS P_BAT_NO,C.NAME AS CUS_NAME ," + addMinus_Qty + " AS P_QTY,'1' AS P_UNIT,A.UNIT,1 as P_COPYS, '' as BAR_CODE,A.QTY AS QTY_ORIG,A.QTY_PS AS QTY_ED,A.QTY_PS_UNSH AS QTY_UN_ED,A.REM AS P_REM ,A.EST_ITM " +
                      " FROM TF_POS A INNER JOIN MF_POS H ON A.OS_NO=H.OS_NO " +
                      "  LEFT JOIN CUST AS C ON H.CUS_NO=C.CUS_NO " +
                      " LEFT JOIN PRDT P ON A.PRD_NO=P.PRD_NO " +
                      " WHERE " + pos_id_list +
                      "  ORDER BY A.OS_NO,A.ITM ";
            string pOs_No_Str = "''";

            #region 第二步：格式化sqlstring，pos_id_list
            // Fills the {0} placeholder when present. In the non-frame query there is no
            // placeholder, and Format leaves the text unchanged.
            sqlstring = string.Format(sqlstring, pOs_No_Str);
            #endregion

            #region 第三步：取数，并返回dataset

            Dictionary<string, object> paramPassIn = new Dictionary<string, object>();
            paramPassIn.Add("SQLSTRING", sqlstring);
            // Runs the SQL through the remoting query service. The first table is renamed TF_POS
            // so callers can find it by name.
            PriratecDataSet query_ds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Query_Service.rem", paramPassIn);
            query_ds.Tables[0].TableName = "TF_POS";
            return query_ds;
            #endregion

        }

        /// <summary>
        /// Outgoing warehouse check, run only on change. Emptying it clears the outgoing location.
        /// An unknown code shows a message and restores OldText. A known code clears the location,
        /// since the old one may belong to another warehouse.
        /// </summary>
        private void txtWnOut_Leave(object sender, EventArgs e)
        {
            if (this.txtWnOut.OldText != this.txtWnOut.Text)
            {
                if (string.IsNullOrEmpty(this.txtWnOut.Text))
                {
                    this.txtCWOut.Text = string.Empty;
                    return;
                }
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWnOut.Text);
                if (dr == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                    this.txtWnOut.Text = this.txtWnOut.OldText;
                }
                else
                {
                    this.txtCWOut.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Incoming warehouse check with the same rules as txtWnOut_Leave, clearing txtCWIn.
        /// </summary>
        private void txtWhIn_Leave(object sender, EventArgs e)
        {
            if (this.txtWhIn.OldText != this.txtWhIn.Text)
            {
                if (string.IsNullOrEmpty(this.txtWhIn.Text))
                {
                    this.txtCWIn.Text = string.Empty;
                    return;
                }
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWhIn.Text);
                if (dr == null)
                {
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                    this.txtWhIn.Text = this.txtWhIn.OldText;
                }
                else
                {
                    this.txtCWIn.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Passes the value and the NAME column to the MY_WH lookup helper.
        /// </summary>
        private void txtWnOut_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("MY_WH").FormatString("NAME", e);
        }

        /// <summary>
        /// Same lock and filter rules as txtCW_Enter, keyed to the outgoing warehouse.
        /// </summary>
        private void txtCWOut_Enter(object sender, EventArgs e)
        {
            this.txtCWOut.ReadOnly = true;
            if (!string.IsNullOrEmpty(this.txtWnOut.Text))
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWnOut.Text);
                if (dr != null && dr["CW_FLAG"].ToString() == "T")
                {
                    this.txtCWOut.ReadOnly = false;
                }
            }
            this.txtCWOut.RowFilter = "WH='" + this.txtWnOut.Text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Passes the value and the NAME column to the CW_WH lookup helper.
        /// </summary>
        private void txtCWOut_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("CW_WH").FormatString("NAME", e);
        }

        /// <summary>
        /// The location must belong to the outgoing warehouse, or OldText is restored. ReadOnly is
        /// reset on every leave.
        /// </summary>
        private void txtCWOut_Leave(object sender, EventArgs e)
        {
            if (this.txtCWOut.OldText != this.txtCWOut.Text)
            {
                if (!string.IsNullOrEmpty(this.txtCWOut.Text))
                {
                    DataAssistant dataAssistant = new DataAssistant();
                    LocalDataAssistant ds = dataAssistant.LocalDataAssistant("CW_WH");
                    DataRow dr = ds.Find(this.txtCWOut.Text);
                    if (dr == null || dr["WH"].ToString() != this.txtWnOut.Text)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHUW_NOTEXIST"]);
                        this.txtCWOut.Text = this.txtCWOut.OldText;
                    }
                }
            }
            this.txtCWOut.ReadOnly = false;
        }

        /// <summary>
        /// Same lock and filter rules as txtCW_Enter, keyed to the incoming warehouse.
        /// </summary>
        private void txtCWIn_Enter(object sender, EventArgs e)
        {
            this.txtCWIn.ReadOnly = true;
            if (!string.IsNullOrEmpty(this.txtWhIn.Text))
            {
                LocalDataAssistant ds = this.DataAssistant.LocalDataAssistant("MY_WH");
                DataRow dr = ds.Find(this.txtWhIn.Text);
                if (dr != null && dr["CW_FLAG"].ToString() == "T")
                {
                    this.txtCWIn.ReadOnly = false;
                }
            }
            this.txtCWIn.RowFilter = "WH='" + this.txtWhIn.Text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// The location must belong to the incoming warehouse, or OldText is restored. ReadOnly is
        /// reset on every leave.
        /// </summary>
        private void txtCWIn_Leave(object sender, EventArgs e)
        {
            if (this.txtCWIn.OldText != this.txtCWIn.Text)
            {
                if (!string.IsNullOrEmpty(this.txtCWIn.Text))
                {
                    DataAssistant dataAssistant = new DataAssistant();
                    LocalDataAssistant ds = dataAssistant.LocalDataAssistant("CW_WH");
                    DataRow dr = ds.Find(this.txtCWIn.Text);
                    if (dr == null || dr["WH"].ToString() != this.txtWhIn.Text)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.CHUW_NOTEXIST"]);
                        this.txtCWIn.Text = this.txtCWIn.OldText;
                    }
                }
            }
            this.txtCWIn.ReadOnly = false;
        }

        /// <summary>
        /// Joins the DEP of every loaded row with ";". Rows D1 and D2 give "D1;D2", and no rows
        /// give an empty text.
        /// </summary>
        private void txt_group_dep_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = this.txt_group_dep.QueryWinDS;
            string dep_array = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dep_array != "")
                {
                    dep_array = dep_array + ";";
                }
                dep_array = dep_array + dr["DEP"].ToString();
            }
            this.txt_group_dep.Text = dep_array;
        }

        private void txt_group_dep_Enter(object sender, EventArgs e)
        {
            // Keeps the leading AND so this is appended to the lookup's base condition. It
            // restricts departments to the upper-level ones that dbo.fn_getDepUp returns for the
            // departments FN_GETDEPT lists for the login user, with the user ID quote-escaped.
            this.txt_group_dep.SQLWhere = "  AND DEP IN ( SELECT DISTINCT groupdep =dbo.fn_getDepUp(A.DEP,'1') FROM " +
                                          " FN_GETDEPT('" + (LoginUserHelper.USERID ?? "").Replace("'", "''") + "') A )";
        }
        #region Components

        /// <summary>
        /// Disposes the designer components and the lazily built save menu, then calls the base
        /// class. The menu field is set to null after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (_saveDftCdnMenu != null))
            {
                _saveDftCdnMenu.Dispose();
                _saveDftCdnMenu = null;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
