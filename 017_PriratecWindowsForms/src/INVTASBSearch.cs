/*
 * Builds the WHERE-clause tail for a search over order header rows (alias A), detail rows (alias
 * B) and a P table, from a modal dialog of customer, office, task, order number, date, product,
 * warehouse, bill, work-order, salesman, batch and index ranges. A program code passed to the
 * constructor decides which lookup windows, lookup filters, label texts and quantity conditions
 * apply, and the same code drives both the Enter handlers and the final clause. Leave handlers
 * check typed codes against local lookup tables and clear or restore fields that fail. On OK the
 * form concatenates " AND ..." fragments into SqlWhere, copies the show-all check box into
 * ISShowAll and closes, so the caller reads both only after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 超領查詢條件
    /// </summary>
    public class INVTASBSearch : CMDialogForm
    {
        /// <summary>
        /// Clause text set only by btnEnter_Click; stays null until OK is pressed, and Cancel
        /// leaves it as it was.
        /// </summary>
        private string m_SqlWhere;
        private bool m_ISShowAll;
        /// <summary>
        /// Program code from the constructor; handlers compare it with "DRPTASB", "DRPTYPC",
        /// "DRPTYZG" and "MRPFQC", and any other value skips those program-specific branches.
        /// </summary>
        private string m_PGM;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Every fragment starts with " AND ", so the caller appends the text after a WHERE it
        /// already has; with no boxes filled and no quantity rule added it is empty.
        /// </summary>
        public string SqlWhere
        {
            get { return m_SqlWhere; }
        }

        /// <summary>
        /// Copied from cCheckBox1 at OK time, so the caller knows whether the returned-quantity
        /// rules were relaxed.
        /// </summary>
        public bool ISShowAll
        {
            get { return m_ISShowAll; }
            set { m_ISShowAll = value; }
        }

        public INVTASBSearch(string pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
            : base(pgm, formRights, propertyHelper)
        {
            // Must run first: the controls below are created here, and the designer date values
            // are then overwritten.
            InitializeComponent();
            m_PGM = pgm;
            // Moves today back to day 1 of the month: on day 19, AddDays(-19 + 1) subtracts 18
            // days.
            cdateB.Value = DateTime.Today.AddDays(DateTime.Today.Day * -1 + 1);
            // One month past day 1, minus one day, gives the month's last day, e.g. day 30 in a
            // 30-day month, so the default range covers the whole current month.
            cdateE.Value = Convert.ToDateTime(cdateB.Value).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Doubles each single quote so a typed value can sit inside a '...' SQL literal, e.g. A'B
        /// becomes A''B; null is passed back unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        #region 事件處理程序

        private void INVTASBSearch_Load(object sender, EventArgs e)
        {
            #region 讓所有TEXTBOX(建X碼 訖X碼)在KEY CR時會跳到最近的且必須填資料的 TEXTBOX

            // The two arrays are matched by position, so each "from" box is paired with the "to"
            // box at the same index; keep the order in step when adding a range.
            CommonHelper.SetText2NextControl(new object[] { ctbty_noB, ctbprd_noB, ctbsa_noB,
                    ctbti_noB, ctbsal_noB, ctbbat_noB,ctbidx_noB }, 
                    new object[] {ctbty_noE, ctbprd_noE, ctbsa_noE, 
                    ctbti_noE, ctbsal_noE, ctbbat_noE,ctbidx_noE});




            // Index 0 is single-warehouse mode, which btnEnter_Click expands through fn_GetwhTree;
            // index 1 takes a semicolon list.
            cbdeplst.SelectedIndex = 0;

            // Only these codes relabel cLabel1 and cLabel9; other codes keep the designer texts.
            if (m_PGM == "DRPTASB")
            {
                cLabel1.Text = ResourceHelper.ResourceManager["INV.DRPTA.CUS_NO"];
                cLabel9.Text = ResourceHelper.ResourceManager["INV.FALIST.SA_NO"];
              
            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                cLabel1.Text = ResourceHelper.ResourceManager["INV.REP_BLNBB.CUS_NO"];
                cLabel9.Text = ResourceHelper.ResourceManager["INV.INVSG.OS_NO"];
                

            }




            
                
            
            #endregion
        }

        //客戶代號
        private void ctbcus_no_Leave(object sender, EventArgs e)
        {
            // Validation runs only when the text changed since entry and is not blank, so leaving
            // an unchanged or empty box costs no lookup.
            if (string.Compare(ctbcus_no.Text, ctbcus_no.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    DataRow row = this.DataAssistant.LocalDataAssistant("CUST").IsExists(this, new object[] { ctbcus_no.Text });
                    // A customer passes only if it exists and its END_DD is blank or not before
                    // today; an expired customer is treated the same as a missing one.
                    if (row == null || (!string.IsNullOrEmpty(row["END_DD"].ToString()) && DateTime.Parse(row["END_DD"].ToString()) < DateTime.Today))
                    {
                        CMessageBox.Show(string.Format(ResourceHelper.ResourceManager["COMMON.HINT.CUSNO_NOTEXIST"]));
                        ctbcus_no.Text = "";
                        ctbcus_no.Focus();
                        return;
                    }
            }
        }
        }
        private void ctbcus_no_Enter(object sender, EventArgs e)
        {
            // Swaps the customer lookup window per program; for other codes the box keeps whatever
            // QueryWinID it already had.
            CTextBox4Button ctbox = (sender as CTextBox4Button);
            if (m_PGM == "DRPTASB")
            {
                ctbox.QueryWinID = "CUST1";
            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                ctbox.QueryWinID = "CUST2";
               

            }
        }

        //辦事處
        private void ctbcas_no_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbcas_no.Text, ctbcas_no.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbcas_no.Text))
                {
                    // Office and task are linked: a valid new office clears the task, since a task
                    // picked under the old office may not belong to the new one.
                    DataRow row = this.DataAssistant.LocalDataAssistant("CASN").IsExists(this, new object[] { ctbcas_no.Text });
                    if (row == null)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.NO_CASNO"]);
                        ctbcas_no.Text = "";
                        ctbcas_no.Focus();
                        return;
                    }
                    else
                    {
                        ctbtask_id.Text = "";
                    }

                }
                else
                {
                    // Emptying the office also locks the task box; ctbtask_id_Enter unlocks it
                    // again only once an office is present.
                    ctbtask_id.Text = "";
                    ctbtask_id.ReadOnly = true;
                }

            }
        }

        //專案代號
        private void ctbtask_id_Enter(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ctbcas_no.Text))
            {
                ctbtask_id.ReadOnly = false;
                // Limits the task lookup to tasks of the chosen office; the office code is
                // quote-escaped because it is placed in a string literal.
                ctbtask_id.RowFilter = "CAS_NO = '" + SqlText(ctbcas_no.Text) + "'";
            }
        }

        private void ctbtask_id_Leave(object sender, EventArgs e)
        {
            // Only a changed, non-blank task is checked: it must parse as an integer and then
            // exist in PHASE for the pair (task, office); a failure on either test empties the
            // box.
            if (ctbtask_id.Text != ctbtask_id.OldText && !string.IsNullOrEmpty(ctbtask_id.Text))
            {
                int taskId;
                if (!int.TryParse(ctbtask_id.Text, out taskId))
                {
                    CMessageBox.Show(string.Format("[{0}]{1}", ctbtask_id.Text, ResourceHelper.ResourceManager["ACC.ACCVHED.NOTASK"]));
                    ctbtask_id.Text = string.Empty;
                }
                else if (!this.DataAssistant.LocalDataAssistant("PHASE").IsExists(sender, new object[]{taskId,ctbcas_no.Text }, string.Format("[{0}]{1}", ctbtask_id.Text, ResourceHelper.ResourceManager["ACC.ACCVHED.NOTASK"])))
                {
                    ctbtask_id.Text = string.Empty;
                }
            }
        }

        #region 訂單編號、日期由、訂單編號、預交日期由
        private void ctbty_noB_Enter(object sender, EventArgs e)
        {
            if (m_PGM == "DRPTASB")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TYTA";
                if (cCheckBox1.Checked)
                {
                    // Show-all mode: any order line with a lost quantity above zero is offered.
                    ctbty_noB.SQLWhere = "ISNULL(TF_TY.QTY_LOST,0) > 0";
                }
                else
                {
                    // Default mode offers only lines with lost quantity still outstanding, e.g.
                    // lost 10, returned 4, returned-unshipped 6 leaves 0 and is hidden, but
                    // appears in show-all mode.
                    ctbty_noB.SQLWhere = "(ISNULL(TF_TY.QTY_LOST,0) - ISNULL(TF_TY.QTY_LOST_RTN,0) - ISNULL(TF_TY.QTY_LOST_RTN_UNSH,0)) > 0";
                }


            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "DRPTYTY";


                // The customer filter is applied only when a customer has been entered.
                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    ctbox.SQLWhere = "XBP.CUS_NO = '" + SqlText(ctbcus_no.Text) + "'";


                }

            }
            else if (m_PGM == "MRPFQC")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TYTP";
            }


        }

        /// <summary>
        /// Mirrors ctbty_noB_Enter for the "to" box; keep both handlers matching so the two ends of
        /// the range search the same set.
        /// </summary>
        private void ctbty_noE_Enter(object sender, EventArgs e)
        {
            if (m_PGM == "DRPTASB")
            {

                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TYTA";
                if (cCheckBox1.Checked)
                {
                    ctbty_noE.SQLWhere = "ISNULL(TF_TY.QTY_LOST,0) > 0";
                }
                else
                {
                    ctbty_noE.SQLWhere = "(ISNULL(TF_TY.QTY_LOST,0) - ISNULL(TF_TY.QTY_LOST_RTN,0) - ISNULL(TF_TY.QTY_LOST_RTN_UNSH,0)) > 0";
                }


            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "DRPTYTY";


                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    ctbox.SQLWhere = "XBP.CUS_NO = '" + SqlText(ctbcus_no.Text) + "'";


                }

            }
            else if (m_PGM == "MRPFQC")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TYTP";
            }


        }
        #endregion

        #region 訂單日期由、日期到

        private void ctbprd_noB_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbprd_noB.Text, ctbprd_noB.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbprd_noB.Text))
                {
                    // Checks the product code in PRDT; an unknown code is cleared and focus
                    // returned so the range never keeps a code that does not exist.
                    DataRow row = this.DataAssistant.LocalDataAssistant("PRDT").IsExists(this, new object[] { ctbprd_noB.Text });
                    if (row == null)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.PRDTNOTEXIST"]);
                        ctbprd_noB.Text = "";
                        ctbprd_noB.Focus();
                        return;
                    }
                }
            }
        }
        private void ctbprd_noE_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbprd_noE.Text, ctbprd_noE.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbprd_noE.Text))
                {
                    // Same product check as the "from" box, applied to the upper bound.
                    DataRow row = this.DataAssistant.LocalDataAssistant("PRDT").IsExists(this, new object[] { ctbprd_noE.Text });
                    if (row == null)
                    {
                        CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.PRDTNOTEXIST"]);
                        ctbprd_noE.Text = "";
                        ctbprd_noE.Focus();
                        return;
                    }
                }
            }
        }
        #endregion

        //出庫倉庫
        private void ctbdep_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button ctbox = (sender as CTextBox4Button);
            // Opens the multi-select warehouse picker seeded with the current text; the text
            // changes only when the picker returns Yes.
            using (CMultiSelectForm select = new CMultiSelectForm())
            {
                select.QueryWinID = "WH1";
                select.CreateByTextBox = true;
                select.ReturnValue = ctbox.Text;
                if (select.ShowDialog() == DialogResult.Yes)
                {
                    string dep = select.ReturnValue;
                    // In single-warehouse mode only the first of several picked codes is kept,
                    // e.g. "W1;W2" becomes "W1".
                    if (!string.IsNullOrEmpty(dep) && cbdeplst.SelectedIndex == 0)
                    {
                        string[] values = dep.Split(';');
                        if (values.Length > 0)
                        {
                            dep = values[0];
                        }
                    }
                    ctbox.Text = dep;
                }
            }
        }

        //出庫倉庫
        private void ctbdep_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbdep.Text, ctbdep.OldText) != 0)
            {
                // Each semicolon-separated code is checked on its own; empty pieces from "W1;;W2"
                // or a trailing ";" are skipped.
                string[] dep = ctbdep.Text.Split(';');
                foreach (string s in dep)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        DataRow row = this.DataAssistant.LocalDataAssistant("MY_WH").IsExists(this, new object[] { s });
                        // On an unknown code the previous text is restored; the loop does not
                        // stop, so each unknown code shows its own message.
                        if (row == null)
                        {
                            CMessageBox.Show(s + ResourceHelper.ResourceManager["COMMON.HINT.WHNOEXITST"]);
                            ctbdep.Text = ctbdep.OldText;
                            ctbdep.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the box contents and MultiSelect flag in line with the mode: switching to single
        /// mode trims the text to its first code, switching to list mode allows several.
        /// </summary>
        private void cbdeplst_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dep = ctbdep.Text;
            // With an empty box nothing changes, including the MultiSelect flag.
            if (dep.Length > 0)
            {
                if (cbdeplst.SelectedIndex == 0)
                {
                    string[] values = dep.Split(';');
                    if (values.Length > 0)
                    {
                        dep = values[0];
                    }
                    ctbdep.MultiSelect = false;
                }
                else
                {
                    ctbdep.MultiSelect = true;
                }
                ctbdep.Text = dep;
            }
        }

        //出貨單編號由
        private void ctbsa_noB_Enter(object sender, EventArgs e)
        {
            // Wired to both ctbsa_noB and ctbsa_noE, and acts on sender, so one handler serves
            // both ends of the bill range.
            if (m_PGM == "DRPTASB")
            {

            CTextBox4Button ctbox = (sender as CTextBox4Button);
            ctbox.QueryWinID = "MF_TYSA";
            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "DRPTYPO";
            }
        }

        //門市工令由
        private void ctbti_noB_Enter(object sender, EventArgs e)
        {
            if (m_PGM == "DRPTASB")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TISB";


                // Work orders are offered only if their order line (matched on TY_ID and TY_NO)
                // has a lost quantity; default mode also requires that line to have no MM_NO.
                if (cCheckBox1.Checked)
                {
                    ctbti_noB.SQLWhere = "Exists ( Select A.TY_NO from TF_TY A where (A.TY_ID=XBP.TY_ID)and(A.TY_NO=XBP.TY_NO) And (IsNull(A.QTY_LOST,0)>0))";
                }
                else
                {
                    ctbti_noB.SQLWhere = "Exists ( Select A.TY_NO from TF_TY A where (A.TY_ID=XBP.TY_ID)and(A.TY_NO=XBP.TY_NO) And (IsNull(A.QTY_LOST,0)>0) And ((isNull(A.MM_NO,'')='' )))" ; 
                }



            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "DRPTYTI";


                // Same optional customer restriction as the order-number boxes.
                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    ctbox.SQLWhere = "XBP.CUS_NO = '" + SqlText(ctbcus_no.Text) + "'";


                }

            }
            else if (m_PGM == "MRPFQC")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MRPFQCTI";

            }

        }

        //門市工令到
        private void ctbti_noE_Enter(object sender, EventArgs e)
        {
            // Mirrors ctbti_noB_Enter for the "to" box; change both together.
            if (m_PGM == "DRPTASB")
            {

                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MF_TISB";

                if (cCheckBox1.Checked)
                {
                    ctbti_noE.SQLWhere = "Exists ( Select A.TY_NO from TF_TY A where (A.TY_ID=XBP.TY_ID)and(A.TY_NO=XBP.TY_NO) And (IsNull(A.QTY_LOST,0)>0))";
                }
                else
                {
                    ctbti_noE.SQLWhere = "Exists ( Select A.TY_NO from TF_TY A where (A.TY_ID=XBP.TY_ID)and(A.TY_NO=XBP.TY_NO) And (IsNull(A.QTY_LOST,0)>0) And ((isNull(A.MM_NO,'')='' )))" ; 
                }
            }
            else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "DRPTYTI";


                if (!string.IsNullOrEmpty(ctbcus_no.Text))
                {
                    ctbox.SQLWhere = "XBP.CUS_NO = '" + SqlText(ctbcus_no.Text) + "'";


                }

            }
            else if (m_PGM == "MRPFQC")
            {
                CTextBox4Button ctbox = (sender as CTextBox4Button);
                ctbox.QueryWinID = "MRPFQCTI";
            }
        }

        //業務員代號由
        private void ctbsal_noB_Leave(object sender, EventArgs e)
        {
            //業務員代號
            if (string.Compare(ctbsal_noB.Text, ctbsal_noB.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbsal_noB.Text))
                {
                    // Checks the salesman in SALM and passes a message text to IsExists; unlike
                    // the customer and product boxes, the text is not cleared here.
                    this.DataAssistant.LocalDataAssistant("SALM").IsExists(this, new object[] { ctbsal_noB.Text }, ResourceHelper.ResourceManager["COMMON.HINT.MAN_NO_NOTEXIST,PARAM=" + ctbsal_noB.Text]);
                }
            }
        }


        //業務員代號基
        private void ctbsal_noE_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbsal_noE.Text, ctbsal_noE.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbsal_noE.Text))
                {
                    this.DataAssistant.LocalDataAssistant("SALM").IsExists(this, new object[] { ctbsal_noE.Text }, ResourceHelper.ResourceManager["COMMON.HINT.MAN_NO_NOTEXIST,PARAM=" + ctbsal_noE.Text]);
                }
            }
        }

        //批號代號由
        private void ctbbat_noB_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbbat_noB.Text, ctbbat_noB.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbbat_noB.Text))
                {
                    // Checks the batch code in BAT_NO, passing the not-found message to IsExists;
                    // the box is not cleared here.
                    this.DataAssistant.LocalDataAssistant("BAT_NO").IsExists(this, new object[] { ctbbat_noB.Text }, Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.BATNONOTEXIST"]);
                }
            }
        }

        //批號代號到
        private void ctbbat_noE_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbbat_noE.Text, ctbbat_noE.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbbat_noE.Text))
                {
                    this.DataAssistant.LocalDataAssistant("BAT_NO").IsExists(this, new object[] { ctbbat_noE.Text }, ResourceHelper.ResourceManager["COMMON.HINT.BATNONOTEXIST"]);
                }
            }
        }

        //專案代號由
        private void ctbidx_noB_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbidx_noB.Text, ctbidx_noB.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbidx_noB.Text))
                {
                    // Checks the index code in INDX; the result is not used to clear the box.
                    this.DataAssistant.LocalDataAssistant("INDX").IsExists(this, new object[] { ctbidx_noB.Text }, ResourceHelper.ResourceManager["MON.ME_ROLE.IDXNOEXIST"]);
                }
            }
        }

        //專案代號基
        private void ctbidx_noE_Leave(object sender, EventArgs e)
        {
            if (string.Compare(ctbidx_noE.Text, ctbidx_noE.OldText) != 0)
            {
                if (!string.IsNullOrEmpty(ctbidx_noE.Text))
                {
                    this.DataAssistant.LocalDataAssistant("INDX").IsExists(this, new object[] { ctbidx_noE.Text }, ResourceHelper.ResourceManager["MON.ME_ROLE.IDXNOEXIST"]);
                }
            }
        }

        #endregion

        #region 按鍵處理程序

        private void btnEnter_Click(object sender, EventArgs e)
        {
            // Each filled box adds one " AND" fragment; empty boxes add nothing, so an empty form
            // yields no field conditions.
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(ctbcus_no.Text))
            {
                // Fields on A, B and P must match the aliases in the caller's query.
                sb.Append(" AND A.CUS_NO = '" + SqlText(ctbcus_no.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbcas_no.Text))
            {
                sb.Append(" AND B.CAS_NO = '" + SqlText(ctbcas_no.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbtask_id.Text))
            {
                // The task id is compared as a quoted string even though ctbtask_id_Leave only
                // accepts integers.
                sb.Append(" AND B.TASK_ID = '" + SqlText(ctbtask_id.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbty_noB.Text))
            {
                // Code ranges are inclusive on both ends and use string comparison, so "10" sorts
                // before "9".
                sb.Append(" AND B.TY_NO >= '" + SqlText(ctbty_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbty_noE.Text))
            {
                sb.Append(" AND B.TY_NO <= '" + SqlText(ctbty_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(cdateB.Text))
            {
                // Start date is cut to midnight and end date to 23:59:59, so whole days are
                // included; ToShortDateString follows the current culture's date format.
                sb.Append(" AND A.TY_DD >= '" + Convert.ToDateTime(cdateB.Value).ToShortDateString() + " 00:00:00'");
            }
            if (!string.IsNullOrEmpty(cdateE.Text))
            {
                sb.Append(" AND A.TY_DD <= '" + Convert.ToDateTime(cdateE.Value).ToShortDateString() + " 23:59:59'");
            }
            //產品代號
            if (!string.IsNullOrEmpty(ctbprd_noB.Text))
            {
                sb.Append(" AND B.PRD_NO >= '" + SqlText(ctbprd_noB.Text) + "'");
            }

            if (!string.IsNullOrEmpty(ctbprd_noE.Text))
            {
                sb.Append(" AND B.PRD_NO <= '" + SqlText(ctbprd_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbdep.Text))
            {
                if (cbdeplst.SelectedIndex == 0)
                {
                    // Single mode: the code is a root and every warehouse in its tree from
                    // fn_GetwhTree matches.
                    sb.Append(string.Format(" AND B.WH IN (SELECT WH FROM fn_GetwhTree('{0}'))", SqlText(ctbdep.Text)));
                }
                else
                {
                    // List mode: escaping runs before the separators become "','", so the added
                    // quotes are not doubled; "W1;W2" yields B.WH IN ('W1','W2').
                    sb.Append(string.Format(" AND B.WH IN ('{0}')", SqlText(ctbdep.Text).Replace(";", "','")));
                }
            }

            if (!string.IsNullOrEmpty(ctbsa_noB.Text))
            {
                sb.Append(" AND B.BIL_NO >= '" + SqlText(ctbsa_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbsa_noE.Text))
            {
                sb.Append(" AND B.BIL_NO <= '" + SqlText(ctbsa_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbti_noB.Text))
            {
                sb.Append(" AND B.TI_NO >= '" + SqlText(ctbti_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbti_noE.Text))
            {
                sb.Append(" AND B.TI_NO <= '" + SqlText(ctbti_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbsal_noB.Text))
            {
                sb.Append(" AND A.SAL_NO >= '" + SqlText(ctbsal_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbsal_noE.Text))
            {
                sb.Append(" AND A.SAL_NO <= '" + SqlText(ctbsal_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbbat_noB.Text))
            {
                sb.Append(" AND B.BAT_NO >= '" + SqlText(ctbbat_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbbat_noE.Text))
            {
                sb.Append(" AND B.BAT_NO <= '" + SqlText(ctbbat_noE.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbidx_noB.Text))
            {
                sb.Append(" AND P.IDX1 >= '" + SqlText(ctbidx_noB.Text) + "'");
            }
            if (!string.IsNullOrEmpty(ctbidx_noE.Text))
            {
                sb.Append(" AND P.IDX1 <= '" + SqlText(ctbidx_noE.Text) + "'");
            }
            // Unchecked box means outstanding quantities only (quantity minus both return
            // columns); checked means raw quantities above zero.
            if (!cCheckBox1.Checked)
            {
                if (m_PGM == "DRPTASB")
                {
                    // DRPTASB: lost quantity must be non-zero and still outstanding after returns.
                    sb.Append(" AND (ISNULL(B.QTY_LOST,0) - ISNULL(B.QTY_LOST_RTN,0) - ISNULL(B.QTY_LOST_RTN_UNSH,0)) > 0 AND ISNULL(B.QTY_LOST,0) <> 0");
                }
                else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
                {
                    //最後一筆款式上拋作業條件
                    //prc_id = '1'    and ISNULL(QTY_OK,0) - ISNULL(QTY_OK_RTN,0) - ISNULL(QTY_OK_RTN_UNSH,0) > 0
                    //prc_id = '2'    and ISNULL(QTY_OK,0) - ISNULL(QTY_OK_RTN,0) - ISNULL(QTY_OK_RTN_UNSH,0) > 0
                    //prc_id = ''    and ISNULL(QTY_OK,0) - ISNULL(QTY_OK_RTN,0) - ISNULL(QTY_OK_RTN_UNSH,0) > 0 
                    //prc_id = '2'    and ISNULL(QTY_LOST,0) - ISNULL(QTY_LOST_RTN,0) - ISNULL(QTY_LOST_RTN_UNSH,0) > 0 
                    //prc_id = '4'    and ISNULL(QTY_OK,0) - ISNULL(QTY_OK_RTN,0) - ISNULL(QTY_OK_RTN_UNSH,0) > 0

                    sb.Append(" AND ((ISNULL(B.PRC_ID,'') = '' AND (ISNULL(B.QTY_OK,0) - ISNULL(B.QTY_OK_RTN,0) - ISNULL(B.QTY_OK_RTN_UNSH,0)) > 0) OR " + 
                        "(B.PRC_ID = '2' AND ((ISNULL(B.QTY_OK,0) - ISNULL(B.QTY_OK_RTN,0) - ISNULL(B.QTY_OK_RTN_UNSH,0)) > 0 OR (ISNULL(B.QTY_LOST,0) - ISNULL(B.QTY_LOST_RTN,0) - ISNULL(B.QTY_LOST_RTN_UNSH,0)) > 0)) OR " +
                        "((B.PRC_ID = '1' OR B.PRC_ID = '4') AND ((ISNULL(B.QTY_OK,0) - ISNULL(B.QTY_OK_RTN,0) - ISNULL(B.QTY_OK_RTN_UNSH,0)) > 0)))");

                }
                else if (m_PGM=="MRPFQC")
                { 
                    // MRPFQC: OK quantity must exceed both returns together, and the header's
                    // CLS_ID_OK must not be 'T'.
                    sb.Append("  AND (ISNULL(B.QTY_OK,0) > ISNULL(B.QTY_OK_RTN,0)+ISNULL(B.QTY_OK_RTN_UNSH,0) " +
                    "AND ISNULL(A.CLS_ID_OK,'') <> 'T')  ");
                }
                
                
            }
            else
            {
                // For MRPFQC the checked box adds no quantity rule, so every line in the other
                // ranges is returned.
                if (m_PGM == "DRPTASB")
                {
                    sb.Append(" AND ISNULL(B.QTY_LOST,0) > 0 ");
                }
                else if (m_PGM == "DRPTYPC" || m_PGM == "DRPTYZG")
                { 
                    // Same PRC_ID split as above but on raw quantities, ignoring returns.
                    sb.Append(" AND (1=1) AND ((ISNULL(B.PRC_ID,'') = '' AND ISNULL(B.QTY_OK,0) > 0) OR " +
                       "(B.PRC_ID = '2' AND (ISNULL(B.QTY_LOST,0) > 0 OR ISNULL(B.QTY_OK,0) > 0)) OR " +
                       "((B.PRC_ID = '1' OR B.PRC_ID = '4') AND ISNULL(B.QTY_OK,0) > 0))");  
                
                
                
                }
            
            }
            // Both results are stored before DialogResult is set, because setting it closes the
            // modal dialog and the caller reads them afterwards.
            ISShowAll = cCheckBox1.Checked;
            m_SqlWhere = sb.ToString();
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching SqlWhere or ISShowAll.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 元件設計程序

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on explicit disposal, then lets the
            // base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the controls, loads texts and sizes from resources and wires the
        /// handlers; ctbsa_noE shares ctbsa_noB_Enter, ctbtask_id starts read-only, and cdateE
        /// names cdateB as its range start.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVTASBSearch));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ctbdep = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbprd_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbprd_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbty_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbty_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbtask_id = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbcas_no = new Priratec.Windows.Forms.CTextBox4Button();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.cLabel8 = new Priratec.Windows.Forms.CLabel();
            this.cLabel9 = new Priratec.Windows.Forms.CLabel();
            this.cLabel10 = new Priratec.Windows.Forms.CLabel();
            this.cLabel11 = new Priratec.Windows.Forms.CLabel();
            this.cLabel12 = new Priratec.Windows.Forms.CLabel();
            this.cLabel13 = new Priratec.Windows.Forms.CLabel();
            this.ctbcus_no = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbsa_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbti_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbsal_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbbat_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbidx_noB = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbsa_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbti_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbsal_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbbat_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.ctbidx_noE = new Priratec.Windows.Forms.CTextBox4Button();
            this.cdateB = new Priratec.Windows.Forms.CDateTimePicker();
            this.cdateE = new Priratec.Windows.Forms.CDateTimePicker();
            this.cLabel14 = new Priratec.Windows.Forms.CLabel();
            this.cLabel15 = new Priratec.Windows.Forms.CLabel();
            this.cLabel16 = new Priratec.Windows.Forms.CLabel();
            this.cLabel17 = new Priratec.Windows.Forms.CLabel();
            this.cLabel18 = new Priratec.Windows.Forms.CLabel();
            this.cLabel19 = new Priratec.Windows.Forms.CLabel();
            this.cLabel20 = new Priratec.Windows.Forms.CLabel();
            this.cLabel21 = new Priratec.Windows.Forms.CLabel();
            this.cbdeplst = new Priratec.Windows.Forms.CComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cCheckBox1 = new Priratec.Windows.Forms.CCheckBox();
            this.btnEnter = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctbdep, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.ctbprd_noE, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.ctbprd_noB, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.ctbty_noE, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.ctbty_noB, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.ctbtask_id, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ctbcas_no, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cLabel8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabel9, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel10, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cLabel11, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cLabel12, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cLabel13, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.ctbcus_no, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctbsa_noB, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.ctbti_noB, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.ctbsal_noB, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.ctbbat_noB, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.ctbidx_noB, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.ctbsa_noE, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.ctbti_noE, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.ctbsal_noE, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.ctbbat_noE, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.ctbidx_noE, 3, 12);
            this.tableLayoutPanel1.Controls.Add(this.cdateB, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cdateE, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel14, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel15, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel16, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.cLabel17, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.cLabel18, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.cLabel19, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.cLabel20, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.cLabel21, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.cbdeplst, 1, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ctbdep
            // 
            this.ctbdep.BackColor = System.Drawing.SystemColors.Window;
            this.ctbdep.BilNo = null;
            this.ctbdep.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbdep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbdep.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbdep.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.SetColumnSpan(this.ctbdep, 3);
            this.ctbdep.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbdep.CustomLocalDataJoin = null;
            this.ctbdep.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbdep, "ctbdep");
            this.ctbdep.Name = "ctbdep";
            this.ctbdep.QueryWinID = "WH1";
            this.ctbdep.SearchCaseSensitive = false;
            this.ctbdep.TabStop = false;
            this.ctbdep.Leave += new System.EventHandler(this.ctbdep_Leave);
            this.ctbdep.ButtonClick += new System.EventHandler(this.ctbdep_ButtonClick);
            // 
            // ctbprd_noE
            // 
            this.ctbprd_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbprd_noE.BilNo = null;
            this.ctbprd_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbprd_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbprd_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbprd_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbprd_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbprd_noE.CustomLocalDataJoin = null;
            this.ctbprd_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbprd_noE, "ctbprd_noE");
            this.ctbprd_noE.Name = "ctbprd_noE";
            this.ctbprd_noE.QueryWinID = "PRDT_ALL";
            this.ctbprd_noE.SearchCaseSensitive = false;
            this.ctbprd_noE.TabStop = false;
            this.ctbprd_noE.Leave += new System.EventHandler(this.ctbprd_noE_Leave);
            // 
            // ctbprd_noB
            // 
            this.ctbprd_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbprd_noB.BilNo = null;
            this.ctbprd_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbprd_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbprd_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbprd_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbprd_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbprd_noB.CustomLocalDataJoin = null;
            this.ctbprd_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbprd_noB, "ctbprd_noB");
            this.ctbprd_noB.Name = "ctbprd_noB";
            this.ctbprd_noB.QueryWinID = "PRDT_ALL";
            this.ctbprd_noB.SearchCaseSensitive = false;
            this.ctbprd_noB.TabStop = false;
            this.ctbprd_noB.Leave += new System.EventHandler(this.ctbprd_noB_Leave);
            // 
            // ctbty_noE
            // 
            this.ctbty_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbty_noE.BilNo = null;
            this.ctbty_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbty_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbty_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbty_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbty_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbty_noE.CustomLocalDataJoin = null;
            this.ctbty_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbty_noE, "ctbty_noE");
            this.ctbty_noE.Name = "ctbty_noE";
            this.ctbty_noE.SearchCaseSensitive = false;
            this.ctbty_noE.TabStop = false;
            this.ctbty_noE.Enter += new System.EventHandler(this.ctbty_noE_Enter);
            // 
            // ctbty_noB
            // 
            this.ctbty_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbty_noB.BilNo = null;
            this.ctbty_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbty_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbty_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbty_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbty_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbty_noB.CustomLocalDataJoin = null;
            this.ctbty_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbty_noB, "ctbty_noB");
            this.ctbty_noB.Name = "ctbty_noB";
            this.ctbty_noB.SearchCaseSensitive = false;
            this.ctbty_noB.TabStop = false;
            this.ctbty_noB.Enter += new System.EventHandler(this.ctbty_noB_Enter);
            // 
            // ctbtask_id
            // 
            this.ctbtask_id.BackColor = System.Drawing.SystemColors.Window;
            this.ctbtask_id.BilNo = null;
            this.ctbtask_id.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbtask_id.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbtask_id.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbtask_id.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbtask_id.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbtask_id.CustomLocalDataJoin = null;
            this.ctbtask_id.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbtask_id, "ctbtask_id");
            this.ctbtask_id.Name = "ctbtask_id";
            this.ctbtask_id.QueryWinID = "SUP_TASK";
            this.ctbtask_id.ReadOnly = true;
            this.ctbtask_id.SearchCaseSensitive = false;
            this.ctbtask_id.TabStop = false;
            this.ctbtask_id.Enter += new System.EventHandler(this.ctbtask_id_Enter);
            this.ctbtask_id.Leave += new System.EventHandler(this.ctbtask_id_Leave);
            // 
            // ctbcas_no
            // 
            this.ctbcas_no.BackColor = System.Drawing.SystemColors.Window;
            this.ctbcas_no.BilNo = null;
            this.ctbcas_no.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbcas_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbcas_no.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbcas_no.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbcas_no.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbcas_no.CustomLocalDataJoin = null;
            this.ctbcas_no.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbcas_no, "ctbcas_no");
            this.ctbcas_no.Name = "ctbcas_no";
            this.ctbcas_no.QueryWinID = "MTNCASN1";
            this.ctbcas_no.SearchCaseSensitive = false;
            this.ctbcas_no.TabStop = false;
            this.ctbcas_no.Leave += new System.EventHandler(this.ctbcas_no_Leave);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // cLabel8
            // 
            resources.ApplyResources(this.cLabel8, "cLabel8");
            this.cLabel8.BorderColor = System.Drawing.Color.Empty;
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.UseCompatibleTextRendering = true;
            // 
            // cLabel9
            // 
            resources.ApplyResources(this.cLabel9, "cLabel9");
            this.cLabel9.BorderColor = System.Drawing.Color.Empty;
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.UseCompatibleTextRendering = true;
            // 
            // cLabel10
            // 
            resources.ApplyResources(this.cLabel10, "cLabel10");
            this.cLabel10.BorderColor = System.Drawing.Color.Empty;
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.UseCompatibleTextRendering = true;
            // 
            // cLabel11
            // 
            resources.ApplyResources(this.cLabel11, "cLabel11");
            this.cLabel11.BorderColor = System.Drawing.Color.Empty;
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.UseCompatibleTextRendering = true;
            // 
            // cLabel12
            // 
            resources.ApplyResources(this.cLabel12, "cLabel12");
            this.cLabel12.BorderColor = System.Drawing.Color.Empty;
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.UseCompatibleTextRendering = true;
            // 
            // cLabel13
            // 
            resources.ApplyResources(this.cLabel13, "cLabel13");
            this.cLabel13.BorderColor = System.Drawing.Color.Empty;
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.UseCompatibleTextRendering = true;
            // 
            // ctbcus_no
            // 
            this.ctbcus_no.BackColor = System.Drawing.SystemColors.Window;
            this.ctbcus_no.BilNo = null;
            this.ctbcus_no.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbcus_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbcus_no.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbcus_no.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbcus_no.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbcus_no.CustomLocalDataJoin = null;
            this.ctbcus_no.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbcus_no, "ctbcus_no");
            this.ctbcus_no.Name = "ctbcus_no";
            this.ctbcus_no.QueryWinID = "CUST1";
            this.ctbcus_no.SearchCaseSensitive = false;
            this.ctbcus_no.TabStop = false;
            this.ctbcus_no.Enter += new System.EventHandler(this.ctbcus_no_Enter);
            this.ctbcus_no.Leave += new System.EventHandler(this.ctbcus_no_Leave);
            // 
            // ctbsa_noB
            // 
            this.ctbsa_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbsa_noB.BilNo = null;
            this.ctbsa_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbsa_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbsa_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbsa_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbsa_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbsa_noB.CustomLocalDataJoin = null;
            this.ctbsa_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbsa_noB, "ctbsa_noB");
            this.ctbsa_noB.Name = "ctbsa_noB";
            this.ctbsa_noB.QueryWinID = "MF_TYSA";
            this.ctbsa_noB.SearchCaseSensitive = false;
            this.ctbsa_noB.TabStop = false;
            this.ctbsa_noB.Enter += new System.EventHandler(this.ctbsa_noB_Enter);
            // 
            // ctbti_noB
            // 
            this.ctbti_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbti_noB.BilNo = null;
            this.ctbti_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbti_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbti_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbti_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbti_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbti_noB.CustomLocalDataJoin = null;
            this.ctbti_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbti_noB, "ctbti_noB");
            this.ctbti_noB.Name = "ctbti_noB";
            this.ctbti_noB.SearchCaseSensitive = false;
            this.ctbti_noB.TabStop = false;
            this.ctbti_noB.Enter += new System.EventHandler(this.ctbti_noB_Enter);
            // 
            // ctbsal_noB
            // 
            this.ctbsal_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbsal_noB.BilNo = null;
            this.ctbsal_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbsal_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbsal_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbsal_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbsal_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbsal_noB.CustomLocalDataJoin = null;
            this.ctbsal_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbsal_noB, "ctbsal_noB");
            this.ctbsal_noB.Name = "ctbsal_noB";
            this.ctbsal_noB.QueryWinID = "SALM1";
            this.ctbsal_noB.SearchCaseSensitive = false;
            this.ctbsal_noB.TabStop = false;
            this.ctbsal_noB.Leave += new System.EventHandler(this.ctbsal_noB_Leave);
            // 
            // ctbbat_noB
            // 
            this.ctbbat_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbbat_noB.BilNo = null;
            this.ctbbat_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbbat_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbbat_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbbat_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbbat_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbbat_noB.CustomLocalDataJoin = null;
            this.ctbbat_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbbat_noB, "ctbbat_noB");
            this.ctbbat_noB.Name = "ctbbat_noB";
            this.ctbbat_noB.QueryWinID = "BAT_NO";
            this.ctbbat_noB.SearchCaseSensitive = false;
            this.ctbbat_noB.TabStop = false;
            this.ctbbat_noB.Leave += new System.EventHandler(this.ctbbat_noB_Leave);
            // 
            // ctbidx_noB
            // 
            this.ctbidx_noB.BackColor = System.Drawing.SystemColors.Window;
            this.ctbidx_noB.BilNo = null;
            this.ctbidx_noB.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbidx_noB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbidx_noB.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbidx_noB.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbidx_noB.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbidx_noB.CustomLocalDataJoin = null;
            this.ctbidx_noB.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbidx_noB, "ctbidx_noB");
            this.ctbidx_noB.Name = "ctbidx_noB";
            this.ctbidx_noB.QueryWinID = "INDX";
            this.ctbidx_noB.SearchCaseSensitive = false;
            this.ctbidx_noB.TabStop = false;
            this.ctbidx_noB.Leave += new System.EventHandler(this.ctbidx_noB_Leave);
            // 
            // ctbsa_noE
            // 
            this.ctbsa_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbsa_noE.BilNo = null;
            this.ctbsa_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbsa_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbsa_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbsa_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbsa_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbsa_noE.CustomLocalDataJoin = null;
            this.ctbsa_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbsa_noE, "ctbsa_noE");
            this.ctbsa_noE.Name = "ctbsa_noE";
            this.ctbsa_noE.QueryWinID = "MF_TYSA";
            this.ctbsa_noE.SearchCaseSensitive = false;
            this.ctbsa_noE.TabStop = false;
            this.ctbsa_noE.Enter += new System.EventHandler(this.ctbsa_noB_Enter);
            // 
            // ctbti_noE
            // 
            this.ctbti_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbti_noE.BilNo = null;
            this.ctbti_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbti_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbti_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbti_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbti_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbti_noE.CustomLocalDataJoin = null;
            this.ctbti_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbti_noE, "ctbti_noE");
            this.ctbti_noE.Name = "ctbti_noE";
            this.ctbti_noE.SearchCaseSensitive = false;
            this.ctbti_noE.TabStop = false;
            this.ctbti_noE.Enter += new System.EventHandler(this.ctbti_noE_Enter);
            // 
            // ctbsal_noE
            // 
            this.ctbsal_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbsal_noE.BilNo = null;
            this.ctbsal_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbsal_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbsal_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbsal_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbsal_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbsal_noE.CustomLocalDataJoin = null;
            this.ctbsal_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbsal_noE, "ctbsal_noE");
            this.ctbsal_noE.Name = "ctbsal_noE";
            this.ctbsal_noE.QueryWinID = "SALM1";
            this.ctbsal_noE.SearchCaseSensitive = false;
            this.ctbsal_noE.TabStop = false;
            this.ctbsal_noE.Leave += new System.EventHandler(this.ctbsal_noE_Leave);
            // 
            // ctbbat_noE
            // 
            this.ctbbat_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbbat_noE.BilNo = null;
            this.ctbbat_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbbat_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbbat_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbbat_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbbat_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbbat_noE.CustomLocalDataJoin = null;
            this.ctbbat_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbbat_noE, "ctbbat_noE");
            this.ctbbat_noE.Name = "ctbbat_noE";
            this.ctbbat_noE.QueryWinID = "BAT_NO";
            this.ctbbat_noE.SearchCaseSensitive = false;
            this.ctbbat_noE.TabStop = false;
            this.ctbbat_noE.Leave += new System.EventHandler(this.ctbbat_noE_Leave);
            // 
            // ctbidx_noE
            // 
            this.ctbidx_noE.BackColor = System.Drawing.SystemColors.Window;
            this.ctbidx_noE.BilNo = null;
            this.ctbidx_noE.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.None;
            this.ctbidx_noE.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctbidx_noE.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.ctbidx_noE.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ctbidx_noE.ConditionType = Priratec.Windows.Forms.EConditionType.None;
            this.ctbidx_noE.CustomLocalDataJoin = null;
            this.ctbidx_noE.CustomQueryWinItem = null;
            resources.ApplyResources(this.ctbidx_noE, "ctbidx_noE");
            this.ctbidx_noE.Name = "ctbidx_noE";
            this.ctbidx_noE.QueryWinID = "INDX";
            this.ctbidx_noE.SearchCaseSensitive = false;
            this.ctbidx_noE.TabStop = false;
            this.ctbidx_noE.Leave += new System.EventHandler(this.ctbidx_noE_Leave);
            // 
            // cdateB
            // 
            resources.ApplyResources(this.cdateB, "cdateB");
            this.cdateB.DataMember = "";
            this.cdateB.DateRangeStartID = "";
            this.cdateB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.cdateB.Name = "cdateB";
            this.cdateB.Value = new System.DateTime(2011, 4, 19, 0, 0, 0, 0);
            // 
            // cdateE
            // 
            resources.ApplyResources(this.cdateE, "cdateE");
            this.cdateE.DataMember = "";
            this.cdateE.DateRangeStartID = "cdateB";
            this.cdateE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.cdateE.Name = "cdateE";
            this.cdateE.Value = new System.DateTime(2011, 4, 19, 0, 0, 0, 0);
            // 
            // cLabel14
            // 
            resources.ApplyResources(this.cLabel14, "cLabel14");
            this.cLabel14.BorderColor = System.Drawing.Color.Empty;
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.UseCompatibleTextRendering = true;
            // 
            // cLabel15
            // 
            resources.ApplyResources(this.cLabel15, "cLabel15");
            this.cLabel15.BorderColor = System.Drawing.Color.Empty;
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.UseCompatibleTextRendering = true;
            // 
            // cLabel16
            // 
            resources.ApplyResources(this.cLabel16, "cLabel16");
            this.cLabel16.BorderColor = System.Drawing.Color.Empty;
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.UseCompatibleTextRendering = true;
            // 
            // cLabel17
            // 
            resources.ApplyResources(this.cLabel17, "cLabel17");
            this.cLabel17.BorderColor = System.Drawing.Color.Empty;
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.UseCompatibleTextRendering = true;
            // 
            // cLabel18
            // 
            resources.ApplyResources(this.cLabel18, "cLabel18");
            this.cLabel18.BorderColor = System.Drawing.Color.Empty;
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.UseCompatibleTextRendering = true;
            // 
            // cLabel19
            // 
            resources.ApplyResources(this.cLabel19, "cLabel19");
            this.cLabel19.BorderColor = System.Drawing.Color.Empty;
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.UseCompatibleTextRendering = true;
            // 
            // cLabel20
            // 
            resources.ApplyResources(this.cLabel20, "cLabel20");
            this.cLabel20.BorderColor = System.Drawing.Color.Empty;
            this.cLabel20.Name = "cLabel20";
            this.cLabel20.UseCompatibleTextRendering = true;
            // 
            // cLabel21
            // 
            resources.ApplyResources(this.cLabel21, "cLabel21");
            this.cLabel21.BorderColor = System.Drawing.Color.Empty;
            this.cLabel21.Name = "cLabel21";
            this.cLabel21.UseCompatibleTextRendering = true;
            // 
            // cbdeplst
            // 
            this.cbdeplst.FormattingEnabled = true;
            this.cbdeplst.Items.AddRange(new object[] {
            resources.GetString("cbdeplst.Items"),
            resources.GetString("cbdeplst.Items1")});
            resources.ApplyResources(this.cbdeplst, "cbdeplst");
            this.cbdeplst.Name = "cbdeplst";
            this.cbdeplst.SelectedIndexChanged += new System.EventHandler(this.cbdeplst_SelectedIndexChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cCheckBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnEnter, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cCheckBox1
            // 
            resources.ApplyResources(this.cCheckBox1, "cCheckBox1");
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.UseCompatibleTextRendering = true;
            this.cCheckBox1.UseVisualStyleBackColor = true;
            // 
            // btnEnter
            // 
            this.btnEnter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnEnter, "btnEnter");
            this.btnEnter.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // INVTASBSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "INVTASBSearch";
            this.Load += new System.EventHandler(this.INVTASBSearch_Load);
            this.panButton.ResumeLayout(false);
            this.panButton.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        private TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CLabel cLabel8;
        private CLabel cLabel9;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private CLabel cLabel12;
        private CLabel cLabel13;
        /// <summary>
        /// Holds one warehouse code or a semicolon list, depending on cbdeplst.
        /// </summary>
        private CTextBox4Button ctbdep;
        private CTextBox4Button ctbprd_noE;
        private CTextBox4Button ctbprd_noB;
        private CTextBox4Button ctbty_noE;
        private CTextBox4Button ctbty_noB;
        /// <summary>
        /// Read-only until an office is entered; tied to ctbcas_no through the office handlers.
        /// </summary>
        private CTextBox4Button ctbtask_id;
        private CTextBox4Button ctbcas_no;
        private CTextBox4Button ctbcus_no;
        private CTextBox4Button ctbsa_noB;
        private CTextBox4Button ctbti_noB;
        private CTextBox4Button ctbsal_noB;
        private CTextBox4Button ctbbat_noB;
        private CTextBox4Button ctbidx_noB;
        private CTextBox4Button ctbsa_noE;
        private CTextBox4Button ctbti_noE;
        private CTextBox4Button ctbsal_noE;
        private CTextBox4Button ctbbat_noE;
        private CTextBox4Button ctbidx_noE;
        private CDateTimePicker cdateB;
        private CDateTimePicker cdateE;
        private CLabel cLabel14;
        private CLabel cLabel15;
        private CLabel cLabel16;
        private CLabel cLabel17;
        private CLabel cLabel18;
        private CLabel cLabel19;
        private CLabel cLabel20;
        private CLabel cLabel21;
        /// <summary>
        /// Selects single-tree or list warehouse mode; btnEnter_Click, the picker and the Leave
        /// check all read its index.
        /// </summary>
        private CComboBox cbdeplst;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Show-all switch: changes lookup filters on Enter and the quantity rules in
        /// btnEnter_Click, and is returned as ISShowAll.
        /// </summary>
        private CCheckBox cCheckBox1;
        private CButtonXP btnEnter;
        private CButtonXP btnCancel;
        #endregion
    }
}
