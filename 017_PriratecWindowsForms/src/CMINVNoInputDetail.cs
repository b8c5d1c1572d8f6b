/*
 * A modal dialog that spreads amounts from source order lines (AttrZR_Data, filled by Set_ZR_Data)
 * over one bill's invoice detail rows, keeps each invoice's remaining balance in the FP_ columns,
 * and hands the results back through public fields. On load, BindGrid fetches a two-table data set
 * (table 0 holds totals, table 1 the invoice rows the grid edits). It then reloads this bill's
 * saved amounts with UpdateINV_NO, sets the amounts other bills recorded with UpdateGridZRD1/2/3,
 * and recomputes balances with ComputePFYE. The compute button reruns one FP_TYPE-specific
 * distribution (UpdateFP_TYPE1, 2 or 3), and edits in the BC_ columns recompute balances and the
 * footer totals kept by Count_BC_ZR_AMT. Saving turns the grid rows into ZRFP detail rows and one
 * INV_NO header per invoice, both held in memory in Result_ZRFP and Result_INV_NO. AttrType picks
 * the bill prefix, ZRFP table and key columns used throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Design;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Design.Controls;
using Priratec.Design.Windows;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// The small switch helpers GetBil_ID, GetZRFP_TabName, GetZRFP_ID and GetZRFP_NO derive the
    /// bill id, ZRFP table name and key columns from AttrType. AttrType must therefore hold one of
    /// "1" to "6" before the form loads. Any other value makes those helpers return empty strings,
    /// and the SQL built from them then names an empty table or column.
    /// </summary>
    public class CMINVNoInputDetail : CMForm, IDesDesign
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private CPanel cPanel1;
        /// <summary>
        /// Despite its prefix this is a button. Its Click event runs txt_Count_Click, which
        /// recomputes the whole distribution.
        /// </summary>
        private CButtonXP txt_Count;
        /// <summary>
        /// Read-only. Load copies AttrBil_NO into it, and its Text is then used as this bill's
        /// number in ZRFP queries, in printing and in the rows built on save.
        /// </summary>
        private CTextBox txt_bil_NO;
        private CLabel cLabel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CCmdButton cCmdButton1;
        /// <summary>
        /// Bound to the data set from BindGrid, with DataMember set to table 1. That table holds
        /// the invoice detail rows that every calculation in this form edits in place.
        /// </summary>
        private CDataGrid cDataGrid1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Label label2;
        /// <summary>
        /// txt_AMTN, txt_AMTN_NET and txt_TAX show AMTN, AMTN_NET and TAX from the first master
        /// row, set in BindGrid. Delete clears them.
        /// </summary>
        private TextBox txt_AMTN;
        /// <summary>
        /// Written only by Count_BC_ZR_AMT. Save reads its Text back as the total to confirm and
        /// rejects zero, so the footer must be refreshed after the last grid change.
        /// </summary>
        private TextBox txt_BC_ZRAMT;
        private Label label3;
        private TextBox txt_AMTN_NET;
        private Label label4;
        private TextBox txt_BC_AMTN_NET;
        private Label label5;
        private TextBox txt_TAX;
        private Label label6;
        private TextBox txt_BC_TAX;
        private TableLayoutPanel tableLayoutPanel3;
        private CPanel cPanel4;
        private CPanel cPanel5;
        /// <summary>
        /// Source lines to distribute: SO_ID, SO_NO, SO_ITM and SO_AMT, plus QTY, QTY1, UP and
        /// UP_QTY1, built by Set_ZR_Data. UpdateFP_TYPE1 replaces it with one summed row per
        /// SO_ID/SO_NO. After a type 1 or 4 computation, the per-item rows are gone for the rest of
        /// the dialog's life.
        /// </summary>
        private DataTable AttrZR_Data;

        /// <summary>
        /// Result_BCZR_AMT, Result_BC_AMTN_NET and Result_BC_TAX are set only by a successful save,
        /// from the rounded footer totals. Otherwise they stay zero.
        /// </summary>
        public decimal Result_BCZR_AMT = 0.0M;

        public decimal Result_BC_AMTN_NET = 0.0M;

        public decimal Result_BC_TAX = 0.0M;

        /// <summary>
        /// Rows of INV_NO that the 作废 command loaded and marked for cancellation in memory. Save
        /// reuses them to put CANCEL_DD, TAX_ID2, CANCEL_REM and PRJ_NO on the matching invoice
        /// header rows.
        /// </summary>
        public DataTable ResultInvalid;

        /// <summary>
        /// If the caller supplies a set whose table 0 has rows, GetTwInvoice returns it instead of
        /// running the stored procedure. BindGrid skips its recalculation block whenever this is
        /// non-null. Compute and delete reset it to null so the next bind queries the database
        /// again.
        /// </summary>
        public PriratecDataSet InitFP;

        /// <summary>
        /// The grid's data set, detail rows included, as it stood when save succeeded.
        /// </summary>
        public PriratecDataSet ResultFP;

        /// <summary>
        /// One INV_NO header row per distinct invoice in the grid, built on save from the INV_NO
        /// table's schema.
        /// </summary>
        public DataTable Result_INV_NO = null;

        /// <summary>
        /// One row per grid row for the ZRFP table chosen by AttrType, built on save from that
        /// table's schema.
        /// </summary>
        public DataTable Result_ZRFP = null;

        /// <summary>
        /// Bill kind, "1" to "6". GetBil_ID maps it to a bill prefix, GetZRFP_TabName to a table,
        /// and GetZRFP_ID/GetZRFP_NO to key columns.
        /// </summary>
        public string AttrType { get; set; }

        /// <summary>
        /// Number of the bill being edited. It is shown in txt_bil_NO and, together with GetBil_ID,
        /// forms the key of this bill's rows in the ZRFP table (IsSaveZR, UpdateINV_NO).
        /// </summary>
        public string AttrBil_NO { get; set; }

        /// <summary>
        /// Passed, with quotes doubled, as the only argument of the SP_GetTwInvoiceBy stored
        /// procedure in GetTwInvoice.
        /// </summary>
        public string AttrOS_NO { get; set; }

        /// <summary>
        /// Copied into CUS_NO on every invoice header row that save builds.
        /// </summary>
        public string AttrCUS_NO { get; set; }

        /// <summary>
        /// Designer path: builds the controls only and leaves the base form's rights as they are.
        /// </summary>
        public CMINVNoInputDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands pgm, formRights and propertyHelper to the base form, then assigns a fixed rights
        /// object to FormRights. The rights this form ends up with are therefore the ones built
        /// here, not the formRights argument.
        /// </summary>
        public CMINVNoInputDetail(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
          : base(pgm, formRights, propertyHelper)
        {
            Priratec.Common.CommonVar.Rights.AdvanceRights advanceRights = new Priratec.Common.CommonVar.Rights.AdvanceRights();
            // Amount, Cost, QTY and UnitPrice get 不可读写. Delete, Lock, Print, Query and Update get
            // the 自己单据 range. Export, Field, Insert and Property are set to true.
            advanceRights.Amount =  Priratec.Common.CommonVar.Rights.ReadWriteRightsType.不可读写;
            advanceRights.Cost =  Priratec.Common.CommonVar.Rights.ReadWriteRightsType.不可读写;
            advanceRights.Delete =  Priratec.Common.CommonVar.Rights.RangeRightsType.自己单据;
            advanceRights.Export = true;
            advanceRights.Field = true;
            advanceRights.Insert = true;
            advanceRights.Lock =  Priratec.Common.CommonVar.Rights.RangeRightsType.自己单据;
            advanceRights.Print =  Priratec.Common.CommonVar.Rights.RangeRightsType.自己单据;
            advanceRights.Property = true;
            advanceRights.QTY =  Priratec.Common.CommonVar.Rights.ReadWriteRightsType.不可读写;
            advanceRights.Query =  Priratec.Common.CommonVar.Rights.RangeRightsType.自己单据;
            advanceRights.UnitPrice =  Priratec.Common.CommonVar.Rights.ReadWriteRightsType.不可读写;
            advanceRights.Update =  Priratec.Common.CommonVar.Rights.RangeRightsType.自己单据;
            base.FormRights = advanceRights;
            // Builds the same control tree as the designer constructor, after the rights have been
            // replaced.
            InitializeComponent();
        }

      /// <summary>
      /// Routes shortcut keys to the handler the command bar uses: F4 delete, F7 print, F8 save, F9
      /// cancel-invoice, Escape close. Handled keys return true so the base form does not process
      /// them again; every other key goes to the base implementation.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData)
      {
        switch (keyData)
        {
          case Keys.F4:
            cCmdButton1_CmdButton(this, new CCmdButtonEventArgs(ECmdButtonEventType.删除));
            break;

          case Keys.F7:
            cCmdButton1_CmdButton(this, new CCmdButtonEventArgs(ECmdButtonEventType.打印));
            break;

          case Keys.F8:
            cCmdButton1_CmdButton(this, new CCmdButtonEventArgs(ECmdButtonEventType.存档));
            break;

          case Keys.F9:
            // F9 checks the cancel button's state, which cDataGrid1_MouseClick enables only for an
            // invoice whose header is not marked D. The other keys call the handler whatever the
            // buttons' state.
            if (cCmdButton1.btnInvalid.Enabled)
              cCmdButton1_CmdButton(this, new CCmdButtonEventArgs(ECmdButtonEventType.作废));
            break;

          case Keys.Escape:
            cCmdButton1_CmdButton(this, new CCmdButtonEventArgs(ECmdButtonEventType.关闭));
            break;

          default:
            return base.ProcessDialogKey(keyData);
        }
        return true;
      }

      /// <summary>
      /// Runs once when the form loads. AttrBil_NO, AttrType and AttrOS_NO must already be set,
      /// because BindGrid queries with them at once. AttrZR_Data is needed too when the detail type
      /// is 3.
      /// </summary>
      private void CMINVNoInputDetail_Load(object sender, EventArgs e)
        {
            txt_bil_NO.Text = AttrBil_NO;
            // Cancellation stays off until a grid click finds a non-cancelled invoice header for
            // the selected row.
            cCmdButton1.btnInvalid.Enabled = false;
            // Only the caption changes; the button still raises the 存档 event, which the command
            // handler treats as save.
            cCmdButton1.btnSave.Text = "  确认";
            // The returned set is not needed here, since BindGrid binds the grid itself.
            BindGrid();
        }

        /// <summary>
        /// Recomputes the whole distribution from scratch, but only while this bill has no rows in
        /// its ZRFP table. Once IsSaveZR is true the click does nothing, and saved amounts can be
        /// changed only by editing cells.
        /// </summary>
        private void txt_Count_Click(object sender, EventArgs e)
        {
            // AttrZR_Data stays null until Set_ZR_Data runs, so a dialog without source lines
            // shows a message instead of distributing.
            if (AttrZR_Data == null || AttrZR_Data.Rows.Count == 0)
            {
                CMessageBox.Show("来源单没有数据，无法计算折让金额！");
                return;
            }

            // IsSaveZR runs a count query each time it is read.
            if (!IsSaveZR)
            {
                // Clearing InitFP makes GetTwInvoice run the stored procedure again, and lets
                // BindGrid's reload block run. The distribution therefore starts from database
                // values, not from a caller-supplied set.
                this.InitFP = null;
                // Before the UpdateFP_TYPE methods zero BC_ZRAMT and redistribute, BindGrid
                // reapplies earlier-recorded YZRAMT values and rebinds the grid.
                PriratecDataSet tmp_ZRD = BindGrid();
                if (tmp_ZRD == null)
                {
                    return;
                }
                DataTable tmp_FP = tmp_ZRD.Tables[1];
                if (tmp_FP.Rows.Count == 0)
                {
                    return;
                }
                // The CurrentRows filter leaves out rows deleted in the grid, so a table holding
                // only deleted rows counts as empty.
                DataRow[] drCheck = tmp_FP.Select("", "", DataViewRowState.CurrentRows);
                if (drCheck.Length == 0)
                {
                    CMessageBox.Show("当前表身没有数据，无法删除！");
                    return;
                }
                // The system PS1_TAX value is written into TAX_RTO of every row the distribution
                // touches.
                decimal ps_tax = CompHelper.Information.SystemInfo.PS1_TAX;
                // The FP_TYPE of the first detail row decides the algorithm for the whole table.
                string FP_TYPE = tmp_FP.Rows[0]["FP_TYPE"].ToString();
                // All three are called, but each returns at once unless FP_TYPE matches its own
                // case ("1"/"4", "2" or "3"). At most one of them changes the table.
                UpdateFP_TYPE1(tmp_FP, FP_TYPE, ps_tax);
                UpdateFP_TYPE2(tmp_FP, FP_TYPE, ps_tax);
                UpdateFP_TYPE3(tmp_FP, FP_TYPE, ps_tax);
                // The footer is summed from the set bound to the grid, which is the set BindGrid
                // just bound and the UpdateFP_TYPE methods edited.
                Count_BC_ZR_AMT();
                DataGridShow(tmp_ZRD);
            }
        }

        /// <summary>
        /// Distribution for FP_TYPE "1" and "4", keyed by PS_ID/PS_NO. Each source order's SO_AMT
        /// is poured into its detail rows in table order, and each row is capped by what its KPAMT
        /// still allows after YZRAMT. A second pass sets every row's UP to its BC_ZRAMT and zeroes
        /// the balance columns of rows that are fully used.
        /// </summary>
        private void UpdateFP_TYPE1(DataTable TF_PSS, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "1" || FP_TYPE == "4")
            {
                // Clears the previous pass, so the per-order BC_ZRAMT sums read below start at
                // zero.
                for (int i = 0, l = TF_PSS.Rows.Count; i < l; i++)
                {
                    TF_PSS.Rows[i]["BC_ZRAMT"] = "0";
                    TF_PSS.Rows[i]["BC_AMTN_NET"] = "0";
                    TF_PSS.Rows[i]["BC_TAX"] = "0";
                }
                string SO_ID = string.Empty;
                string SO_NO = string.Empty;
                decimal pcdValue = 0.00000000M;
                // POI_TAX is the number of decimal places used for every rounding in the
                // distribution methods.
                int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                // Collapses the source to one row per SO_ID/SO_NO, with summed SO_AMT, QTY 1 and
                // UP 0. For example, lines of 60 and 40 on the same order become one row of 100.
                // GetZrTab builds the same shape without replacing the field.
                DataTable dtAttrZR_Data = AttrZR_Data.Clone();
                DataTable dtZR = AttrZR_Data.DefaultView.ToTable(true, new string[] { "SO_ID", "SO_NO" });
                for (int i = 0; i < dtZR.Rows.Count; i++)
                {
                    DataRow[] drs = AttrZR_Data.Select("SO_ID='" + dtZR.Rows[i]["SO_ID"] + "' and SO_NO='" + dtZR.Rows[i]["SO_NO"] + "'");
                    DataTable dt = dtAttrZR_Data.Clone();
                    foreach (DataRow dr in drs)//添加明细
                    {
                        dt.Rows.Add(dr.ItemArray);
                    }
                    DataRow drnew = dtAttrZR_Data.NewRow();
                    drnew["SO_ID"] = dtZR.Rows[i]["SO_ID"].ToString();
                    drnew["SO_NO"] = dtZR.Rows[i]["SO_NO"].ToString();
                    drnew["SO_AMT"] = dt.Compute("SUM(SO_AMT)", "");
                    drnew["QTY"] = "1";
                    drnew["QTY1"] = DBNull.Value;
                    drnew["UP"] = "0";
                    drnew["UP_QTY1"] = DBNull.Value;
                    dtAttrZR_Data.Rows.Add(drnew);
                }
                // From here on AttrZR_Data is the collapsed table. Later calls to GetZrTab and
                // UpdateGridFPYE, and any second computation, read this version.
                AttrZR_Data.Clear();
                AttrZR_Data = dtAttrZR_Data.Copy();
                decimal nSO_AMT = 0.00000000M;
                DataRow[] drList_AttrZR_Data = AttrZR_Data.Select();
                DataRow[] drSelect = null;
                object drCompute = null;
                decimal nBC_ZRAMT_TOT = 0.00000000M;
                decimal nBC_ZRAMT_YZRAMT_TOT = 0.00000000M;
                decimal curPS_AMT = 0.00000000M;
                decimal restAMT = 0.00000000M;
                for (int i = 0, l = drList_AttrZR_Data.Length; i < l; i++)
                {
                    SO_ID = drList_AttrZR_Data[i]["SO_ID"].ToString();
                    SO_NO = drList_AttrZR_Data[i]["SO_NO"].ToString();
                    // nSO_AMT is the part of the order still to place. It is reduced as rows are
                    // filled.
                    nSO_AMT = decimal.Round(CommonHelper.Convert2Decimal(drList_AttrZR_Data[i]["SO_AMT"].ToString()), POI_TAX);
                    curPS_AMT = decimal.Round(CommonHelper.Convert2Decimal(drList_AttrZR_Data[i]["SO_AMT"].ToString()), POI_TAX);
                    drSelect = TF_PSS.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                    for (int j = 0, lj = drSelect.Length; j < lj; j++)
                    {
                        // The sum of BC_ZRAMT already placed in this order's rows, read again for
                        // each row because earlier iterations write into the same table. Two-row
                        // trace: with SO_AMT 100, row one with KPAMT 60 gets 60. On row two the
                        // sum is 60, nSO_AMT drops to 40, and with KPAMT 80 the row gets 40.
                        drCompute = TF_PSS.Compute("SUM(BC_ZRAMT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                        nBC_ZRAMT_TOT = decimal.Round(CommonHelper.Convert2Decimal(drCompute), POI_TAX);
                        if (nBC_ZRAMT_TOT > 0)
                        {
                            nSO_AMT -= nBC_ZRAMT_TOT;
                        }
                        pcdValue = CommonHelper.Convert2Decimal(drSelect[j]["KPAMT"]);
                        nBC_ZRAMT_YZRAMT_TOT = CommonHelper.Convert2Decimal(drSelect[j]["YZRAMT"]);
                        // Row with no earlier recorded amount: it takes its whole KPAMT when the
                        // remainder exceeds it, otherwise the remainder if that is positive. A
                        // remainder of zero or less leaves the row at zero.
                        if (nBC_ZRAMT_YZRAMT_TOT == 0)
                        {
                            if (nSO_AMT > pcdValue)
                            {
                                drSelect[j]["UP"] = pcdValue;
                                drSelect[j]["BC_ZRAMT"] = pcdValue;
                                drSelect[j]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drSelect[j], UFChangeMode.AMT);
                            }
                            else if (nSO_AMT > 0)
                            {
                                drSelect[j]["UP"] = nSO_AMT;
                                drSelect[j]["BC_ZRAMT"] = nSO_AMT;
                                drSelect[j]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drSelect[j], UFChangeMode.AMT);
                            }
                        }
                        else
                        {
                            // Row with an earlier recorded amount: only KPAMT - YZRAMT is still
                            // open, and it is written only if positive. Example: KPAMT 100 and
                            // YZRAMT 30 with a remainder of 200 give 70.
                            if (nSO_AMT > pcdValue)
                            {
                                restAMT = pcdValue - nBC_ZRAMT_YZRAMT_TOT;
                                if (restAMT > 0)
                                {
                                    drSelect[j]["UP"] = restAMT;
                                    drSelect[j]["BC_ZRAMT"] = restAMT;
                                    drSelect[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drSelect[j], UFChangeMode.AMT);
                                }
                            }
                            else
                            {
                                // With a remainder no larger than KPAMT, the row takes the open
                                // amount when the remainder covers it, otherwise the remainder.
                                // Example: KPAMT 100, YZRAMT 30 and a remainder of 50 give 50,
                                // because 50 is less than 70.
                                restAMT = pcdValue - nBC_ZRAMT_YZRAMT_TOT;
                                if (nSO_AMT >= restAMT && restAMT > 0)
                                {
                                    drSelect[j]["UP"] = restAMT;
                                    drSelect[j]["BC_ZRAMT"] = restAMT;
                                    drSelect[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drSelect[j], UFChangeMode.AMT);
                                }
                                else
                                {
                                    drSelect[j]["UP"] = nSO_AMT;
                                    drSelect[j]["BC_ZRAMT"] = nSO_AMT;
                                    drSelect[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drSelect[j], UFChangeMode.AMT);
                                }
                            }
                        }
                    }
                }
                // Second pass over every row: UP is reset to the placed amount, the row is
                // recalculated, and rows whose KPAMT equals BC_ZRAMT + YZRAMT get zero FP_YE,
                // FP_AMTN_NET and FP_TAX.
                DataRow[] userows = TF_PSS.Select();
                List<bool> listTakesSame = new List<bool>();
                decimal ps_amt = 0.00000000M;
                for (int i = 0, l = userows.Length; i < l; i++)
                {
                    pcdValue = CommonHelper.Convert2Decimal(userows[i]["KPAMT"].ToString());
                    nBC_ZRAMT_YZRAMT_TOT = CommonHelper.Convert2Decimal(userows[i]["YZRAMT"].ToString());
                    ps_amt = CommonHelper.Convert2Decimal(userows[i]["BC_ZRAMT"]);
                    userows[i]["UP"] = ps_amt;
                    userows[i]["BC_ZRAMT"] = ps_amt;
                    userows[i]["TAX_RTO"] = ps_tax;
                    CalculateAMTN(userows[i], UFChangeMode.AMT);
                    // Exact decimal equality. For example, KPAMT 100, YZRAMT 30 and BC_ZRAMT 70
                    // mark the row as used up.
                    if (pcdValue == (ps_amt + nBC_ZRAMT_YZRAMT_TOT))
                    {
                        userows[i]["FP_YE"] = "0";
                        userows[i]["FP_AMTN_NET"] = "0";
                        userows[i]["FP_TAX"] = "0";
                        listTakesSame.Add(true);
                    }
                    else
                    {
                        if (ps_amt > 0)
                        {
                            listTakesSame.Add(false);
                        }
                    }
                }
                // Invoice balances are recomputed only if some row received an amount without
                // using up its KPAMT. Rows still at zero BC_ZRAMT add nothing to the list.
                if (listTakesSame.Count > 0 && listTakesSame.Contains(false))
                {
                    ComputePFYE(TF_PSS, POI_TAX);
                }
            }
        }

        /// <summary>
        /// Distribution for FP_TYPE "2", keyed by PS_ID/PS_NO over the per-order sums from
        /// GetZrTab. An order whose rows share one invoice is capped by that invoice's FP_AMT, by
        /// earlier ZRFP totals and by FP_YE. An order spread over several invoices is capped by
        /// KPAMT_IT. After each row, the FP_ balance of every row of its invoice is recalculated,
        /// and a final pass tops up orders left short when their invoice balance can take the rest.
        /// </summary>
        private void UpdateFP_TYPE2(DataTable TF_PSS, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "2")
            {
                for (int i = 0, l = TF_PSS.Rows.Count; i < l; i++)
                {
                    TF_PSS.Rows[i]["BC_ZRAMT"] = "0";
                    TF_PSS.Rows[i]["BC_AMTN_NET"] = "0";
                    TF_PSS.Rows[i]["BC_TAX"] = "0";
                }
                string SO_ID = string.Empty;
                string SO_NO = string.Empty;
                decimal pcdValue = 0.00000000M;
                decimal curFP_YE = 0.00000000M;
                decimal pcdValue_Date = 0.00000000M;
                int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                string sINV_NO = string.Empty;
                DataTable drNewTF_PSS = AttrZR_Data.Copy();
                // One row per SO_ID/SO_NO with summed SO_AMT. AttrZR_Data itself is not changed
                // here.
                DataTable drZR = this.GetZrTab();
                decimal nSO_AMT = 0.00000000M;
                decimal curPS_AMT = 0.00000000M;
                DataRow[] drList_AttrZR_Data = drZR.Select();
                DataRow[] drInvNo = null;
                object drCompute = null;
                decimal nBC_ZRAMT_TOT = 0.00000000M;
                decimal totalYZRAMT = 0.00000000M;
                decimal group1 = 0.00000000M;
                int INV_NO_LEN = 0;
                // dicFin holds one flag per source order index. The flag is false for an order
                // mapped to a single invoice with no earlier ZRFP total, and true for an order
                // spanning several invoices or one whose row found an earlier total. If every flag
                // ends true, the method returns before the balance and top-up passes.
                Dictionary<string, bool> dicFin = new Dictionary<string, bool>();
                for (int i = 0, li = drList_AttrZR_Data.Length; i < li; i++)
                {
                    SO_ID = drList_AttrZR_Data[i]["SO_ID"].ToString();
                    SO_NO = drList_AttrZR_Data[i]["SO_NO"].ToString();
                    nSO_AMT = decimal.Round(CommonHelper.Convert2Decimal(drList_AttrZR_Data[i]["SO_AMT"].ToString()), POI_TAX);
                    curPS_AMT = decimal.Round(CommonHelper.Convert2Decimal(drList_AttrZR_Data[i]["SO_AMT"].ToString()), POI_TAX);
                    drInvNo = TF_PSS.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                    int drInvNoLen = drInvNo.Length;
                    // Number of distinct INV_NO values among this order's rows. An order with no
                    // rows gives 0, and then neither branch below runs.
                    INV_NO_LEN = GetINVNOLen(drInvNo);
                    if (INV_NO_LEN == 1)
                    {
                        if (!dicFin.ContainsKey(i.ToString()))
                        {
                            dicFin.Add(i.ToString(), false);
                        }
                        for (int j = 0; j < drInvNoLen; j++)
                        {
                            // In this loop, group1 holds FP_AMT, curFP_YE holds FP_YE, pcdValue
                            // holds KPAMT_IT and pcdValue_Date holds YZRAMT.
                            group1 = CommonHelper.Convert2Decimal(drInvNo[j]["FP_AMT"]);
                            curFP_YE = CommonHelper.Convert2Decimal(drInvNo[j]["FP_YE"]);
                            pcdValue = CommonHelper.Convert2Decimal(drInvNo[j]["KPAMT_IT"]);
                            pcdValue_Date = CommonHelper.Convert2Decimal(drInvNo[j]["YZRAMT"]);
                            drCompute = TF_PSS.Compute("SUM(BC_ZRAMT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            nBC_ZRAMT_TOT = decimal.Round(CommonHelper.Convert2Decimal(drCompute), POI_TAX);
                            // Unlike type 1, the remainder is rebuilt from the original SO_AMT
                            // each time. For example, SO_AMT 100 with 60 already placed gives 40.
                            if (nBC_ZRAMT_TOT > 0)
                            {
                                nSO_AMT = curPS_AMT - nBC_ZRAMT_TOT;
                            }
                            // When the row carries no YZRAMT, the ZRFP table is asked directly for
                            // amounts any bill recorded against this order and invoice.
                            if (pcdValue_Date == 0)
                            {
                                sINV_NO = drInvNo[j]["INV_NO"].ToString();
                                totalYZRAMT = GetYZRAMT(SO_ID, SO_NO, sINV_NO);
                                if (totalYZRAMT == 0)
                                {
                                    // With no earlier total, a remainder of at least FP_AMT is cut
                                    // to KPAMT_IT, and a positive remainder above FP_YE is then
                                    // cut to FP_YE. Example: remainder 500, FP_AMT 300, KPAMT_IT
                                    // 250 and FP_YE 200 give first 250, then 200.
                                    if (nSO_AMT >= group1)
                                    {
                                        nSO_AMT = pcdValue;
                                    }
                                    if (nSO_AMT > 0 && nSO_AMT > curFP_YE)
                                    {
                                        nSO_AMT = curFP_YE;
                                    }
                                    drInvNo[j]["UP"] = nSO_AMT;
                                    drInvNo[j]["BC_ZRAMT"] = nSO_AMT;
                                    drInvNo[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drInvNo[j], UFChangeMode.AMT);
                                }
                                else
                                {
                                    // With an earlier total T, the row is capped at FP_AMT - T.
                                    // For example, FP_AMT 300, T 120 and remainder 200 give 180.
                                    // Only a positive result is written, and the order's flag
                                    // becomes true.
                                    group1 = decimal.Round(CommonHelper.Convert2Decimal(drInvNo[j]["FP_AMT"].ToString()), POI_TAX);
                                    if (nSO_AMT > group1 - totalYZRAMT)
                                    {
                                        nSO_AMT = group1 - totalYZRAMT;
                                    }
                                    if (nSO_AMT > 0)
                                    {
                                        drInvNo[j]["UP"] = nSO_AMT;
                                        drInvNo[j]["BC_ZRAMT"] = nSO_AMT;
                                        drInvNo[j]["TAX_RTO"] = ps_tax;
                                        CalculateAMTN(drInvNo[j], UFChangeMode.AMT);
                                    }
                                    if (!dicFin.ContainsKey(i.ToString()))
                                    {
                                        dicFin.Add(i.ToString(), true);
                                    }
                                    else
                                    {
                                        dicFin[i.ToString()] = true;
                                    }
                                }
                            }
                            else
                            {
                                // A row that already carries YZRAMT is filled only while its FP_YE
                                // is positive, and never with more than FP_YE.
                                if (curFP_YE > 0)
                                {
                                    if (nSO_AMT > 0 && nSO_AMT > curFP_YE)
                                    {
                                        nSO_AMT = curFP_YE;
                                    }
                                    drInvNo[j]["UP"] = nSO_AMT;
                                    drInvNo[j]["BC_ZRAMT"] = nSO_AMT;
                                    drInvNo[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drInvNo[j], UFChangeMode.AMT);
                                }
                            }
                            // Balance refresh for this row's invoice: every row of that INV_NO
                            // gets FP_YE = KPAMT - YZRAMT - (sum of BC_ZRAMT over the invoice).
                            // For example, KPAMT 300, YZRAMT 50 and 180 placed give 70.
                            DataRow[] drINVNOs = TF_PSS.Select("INV_NO='" + drInvNo[j]["INV_NO"].ToString() + "'");
                            decimal BC_ZRAMT_UP = 0.00000000M;
                            decimal FP_YE = 0.00000000M;
                            decimal YZRAMT = 0.00000000M;
                            object compute_BC_ZRAMT = TF_PSS.Compute("sum(BC_ZRAMT)", string.Concat("INV_NO='", drInvNo[j]["INV_NO"].ToString(), "'"));
                            totalYZRAMT = CommonHelper.Convert2Decimal(compute_BC_ZRAMT);
                            for (int zr = 0, lzr = drINVNOs.Length; zr < lzr; zr++)
                            {
                                YZRAMT = CommonHelper.Convert2Decimal(drINVNOs[zr]["KPAMT"]);
                                FP_YE = CommonHelper.Convert2Decimal(drINVNOs[zr]["YZRAMT"]);
                                BC_ZRAMT_UP = YZRAMT - FP_YE - totalYZRAMT;
                                drINVNOs[zr]["UP"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["FP_YE"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["TAX_RTO"] = ps_tax;
                                // The shared helper is pointed at the FP_YE, FP_AMTN_NET and
                                // FP_TAX columns while UP holds the new balance. Afterwards UP is
                                // set to the order's remainder.
                                CommonHelper.RecalcuAmt(drINVNOs[zr], "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1", "FP_YE", "FP_AMTN_NET", "FP_TAX", "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT", "1", 1, 1, UFChangeMode.AMT, string.Empty);
                                drINVNOs[zr]["UP"] = nSO_AMT;
                            }
                        }
                    }
                    // Order spread over several invoices: its flag is forced true, and each row is
                    // filled up to its KPAMT_IT. A row that already carries YZRAMT is filled up to
                    // its FP_YE.
                    if (INV_NO_LEN > 1)
                    {
                        if (!dicFin.ContainsKey(i.ToString()))
                        {
                            dicFin.Add(i.ToString(), true);
                        }
                        else
                        {
                            dicFin[i.ToString()] = true;
                        }
                        object AMTN_SUM = null;
                        for (int j = 0; j < drInvNoLen; j++)
                        {
                            AMTN_SUM = TF_PSS.Compute("SUM(KPAMT_IT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            decimal.Round(CommonHelper.Convert2Decimal(AMTN_SUM), POI_TAX);
                            curFP_YE = CommonHelper.Convert2Decimal(drInvNo[j]["FP_YE"]);
                            pcdValue = CommonHelper.Convert2Decimal(drInvNo[j]["KPAMT_IT"]);
                            pcdValue_Date = CommonHelper.Convert2Decimal(drInvNo[j]["YZRAMT"]);
                            drCompute = TF_PSS.Compute("SUM(BC_ZRAMT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            nBC_ZRAMT_TOT = decimal.Round(CommonHelper.Convert2Decimal(drCompute), POI_TAX);
                            if (nBC_ZRAMT_TOT > 0)
                            {
                                nSO_AMT = curPS_AMT - nBC_ZRAMT_TOT;
                            }
                            if (pcdValue_Date == 0)
                            {
                                // For example, a remainder of 150 with KPAMT_IT 100 gives this row
                                // 100, and the next row then sees 50.
                                if (nSO_AMT >= pcdValue)
                                {
                                    nSO_AMT = pcdValue;
                                }
                                drInvNo[j]["UP"] = nSO_AMT;
                                drInvNo[j]["BC_ZRAMT"] = nSO_AMT;
                                drInvNo[j]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drInvNo[j], UFChangeMode.AMT);
                            }
                            else
                            {
                                // Rows with YZRAMT are filled only while FP_YE is positive and
                                // YZRAMT does not exceed KPAMT_IT.
                                if (curFP_YE > 0 && pcdValue_Date <= pcdValue)
                                {
                                    if (nSO_AMT > 0 && nSO_AMT > curFP_YE && curFP_YE > 0)
                                    {
                                        nSO_AMT = curFP_YE;
                                    }
                                    drInvNo[j]["UP"] = nSO_AMT;
                                    drInvNo[j]["BC_ZRAMT"] = nSO_AMT;
                                    drInvNo[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drInvNo[j], UFChangeMode.AMT);
                                }
                            }
                            /****以上业务单相关****/

                            /****下面的发票余额相关****/
                            DataRow[] drINVNOs = TF_PSS.Select("INV_NO='" + drInvNo[j]["INV_NO"].ToString() + "'");
                            decimal BC_ZRAMT_UP = 0.00000000M;
                            decimal FP_YE = 0.00000000M;
                            decimal YZRAMT = 0.00000000M;
                            object compute_BC_ZRAMT = TF_PSS.Compute("sum(BC_ZRAMT)", string.Concat("INV_NO='", drInvNo[j]["INV_NO"].ToString(), "'"));
                            totalYZRAMT = CommonHelper.Convert2Decimal(compute_BC_ZRAMT);
                            for (int zr = 0, lzr = drINVNOs.Length; zr < lzr; zr++)
                            {
                                YZRAMT = CommonHelper.Convert2Decimal(drINVNOs[zr]["KPAMT"]);
                                FP_YE = CommonHelper.Convert2Decimal(drINVNOs[zr]["YZRAMT"]);
                                BC_ZRAMT_UP = YZRAMT - FP_YE - totalYZRAMT;
                                drINVNOs[zr]["UP"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["FP_YE"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["TAX_RTO"] = ps_tax;
                                CommonHelper.RecalcuAmt(drINVNOs[zr], "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1", "FP_YE", "FP_AMTN_NET", "FP_TAX", "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT", "1", 1, 1, UFChangeMode.AMT, string.Empty);
                                drINVNOs[zr]["UP"] = nSO_AMT;
                            }
                        }
                    }
                }
                // ret ends true only if dicFin has entries and every flag is true. The first false
                // flag stops the scan.
                bool ret = false;
                foreach (KeyValuePair<string, bool> item in dicFin)
                {
                    if (item.Value)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
                if (ret)
                {
                    return;
                }
                decimal cur_pss_amt = 0.00000000M;
                DataRow[] userows = TF_PSS.Select();
                List<bool> listTakesSame = new List<bool>();
                for (int i = 0, l = userows.Length; i < l; i++)
                {
                    pcdValue = CommonHelper.Convert2Decimal(userows[i]["KPAMT_IT"].ToString());
                    pcdValue_Date = CommonHelper.Convert2Decimal(userows[i]["YZRAMT"].ToString());
                    cur_pss_amt = CommonHelper.Convert2Decimal(userows[i]["BC_ZRAMT"]);
                    // A fully used row (KPAMT_IT equal to BC_ZRAMT + YZRAMT) gets zero balances
                    // and adds true. A row with a positive but partial amount adds false.
                    if (pcdValue == (cur_pss_amt + pcdValue_Date))
                    {
                        userows[i]["FP_YE"] = "0";
                        userows[i]["FP_AMTN_NET"] = "0";
                        userows[i]["FP_TAX"] = "0";
                        listTakesSame.Add(true);
                    }
                    else
                    {
                        if (cur_pss_amt > 0)
                        {
                            listTakesSame.Add(false);
                        }
                    }
                }
                // With no partly used row there is nothing to rebalance, so the method returns and
                // the top-up pass is skipped too.
                if (listTakesSame.Count > 0 && listTakesSame.Contains(false))
                {
                    ComputePFYE(TF_PSS, POI_TAX);
                }
                else
                {
                    return;
                }
                // Top-up pass: for each order, the amount it still lacks is compared with the
                // FP_YE on the first row of its MINV_NO group. When the shortfall fits, it is
                // added to the order's first detail row.
                DataRow[] drListZrReader = drZR.Select();
                DataTable dtTfpss = this.GetTfpssTab(TF_PSS);
                decimal nSO_AMTZR = 0.00000000M;
                decimal nBC_YZR_PS = 0.00000000M;
                bool flag = false;
                decimal baseSoAmt = 0.00000000M;
                DataRow[] drList = null;
                decimal sum = 0.00000000M;
                for (int i = 0, l = drListZrReader.Length; i < l; i++)
                {
                    SO_ID = drListZrReader[i]["SO_ID"].ToString();
                    SO_NO = drListZrReader[i]["SO_NO"].ToString();
                    nSO_AMTZR = decimal.Round(CommonHelper.Convert2Decimal(drListZrReader[i]["SO_AMT"]), POI_TAX);
                    DataRow[] callResult = dtTfpss.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                    if (callResult.Length > 0)
                    {
                        nBC_YZR_PS = CommonHelper.Convert2Decimal(callResult[0]["BC_ZRAMT"]);
                        // For example, SO_AMT 100 with 90 placed leaves baseSoAmt 10. An FP_YE of
                        // 15 on the MINV_NO group then lets the first row grow by 10.
                        baseSoAmt = nSO_AMTZR - nBC_YZR_PS;
                        drList = TF_PSS.Select("MINV_NO='" + callResult[0]["MINV_NO"] + "'");
                        if (drList.Length > 0)
                        {
                            sum = CommonHelper.Convert2Decimal(drList[0]["FP_YE"]);
                        }
                        // All four conditions must hold: the shortfall fits the balance and is not
                        // negative, the order already holds some amount, and its SO_AMT is
                        // positive.
                        if (sum >= baseSoAmt && baseSoAmt >= 0 && nBC_YZR_PS > 0 && nSO_AMTZR > 0)
                        {
                            drList = TF_PSS.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            if (drList.Length > 0)
                            {
                                pcdValue = CommonHelper.Convert2Decimal(drList[0]["BC_ZRAMT"]) + baseSoAmt;
                                drList[0]["UP"] = pcdValue;
                                drList[0]["BC_ZRAMT"] = pcdValue;
                                drList[0]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drList[0], UFChangeMode.AMT);
                            }
                            flag = true;
                        }
                    }
                }
                // Balances are recomputed once more only if some order was topped up.
                if (flag)
                {
                    ComputePFYE(TF_PSS, POI_TAX);
                }
            }
        }

        /// <summary>
        /// Counts distinct INV_NO strings in the rows. For example, A, A, B gives 2 and an empty
        /// array gives 0. Blank values count as one invoice.
        /// </summary>
        private int GetINVNOLen(DataRow[] drPSS)
        {
            string INVNO = string.Empty;
            List<string> uniqueList = new List<string>();
            for (int i = 0, l = drPSS.Length; i < l; i++)
            {
                INVNO = drPSS[i]["INV_NO"].ToString();
                if (!uniqueList.Contains(INVNO))
                {
                    uniqueList.Add(INVNO);
                }
            }
            return uniqueList.Count;
        }

        /// <summary>
        /// Used for FP_TYPE "3". Keeps only detail rows whose PS_NO and SO_ITM match a source line,
        /// in source-line order. A detail row matched by two source lines is copied twice, and
        /// unmatched rows are dropped. The result has the input's schema and TableName, with new
        /// copies of the rows.
        /// </summary>
        private DataTable UpdateFP_TYPE3_ITM(DataTable TF_PSS)
        {
            DataTable dtNew = TF_PSS.Clone();
            DataRow[] drs = null;
            string PS_NO = string.Empty;
            string PS_ITM = string.Empty;
            DataRow[] drAzr = AttrZR_Data.Select();
            for (int i = 0, li = drAzr.Length; i < li; i++)
            {
                PS_NO = drAzr[i]["SO_NO"].ToString();
                PS_ITM = drAzr[i]["SO_ITM"].ToString();
                drs = TF_PSS.Select("PS_NO='" + PS_NO + "' AND SO_ITM='" + PS_ITM + "'");
                for (int j = 0, lj = drs.Length; j < lj; j++)
                {
                    dtNew.Rows.Add(drs[j].ItemArray);
                }
            }
            return dtNew;
        }

        /// <summary>
        /// Distribution for FP_TYPE "3", the per-item form of UpdateFP_TYPE2. It walks AttrZR_Data
        /// row by row and matches detail rows on PS_ID, PS_NO and SO_ITM, so each item's SO_AMT is
        /// placed separately. The single-invoice, multi-invoice, balance and top-up steps follow
        /// the type 2 rules, except where noted below.
        /// </summary>
        private void UpdateFP_TYPE3(DataTable TF_PSS, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "3")
            {
                for (int i = 0, l = TF_PSS.Rows.Count; i < l; i++)
                {
                    TF_PSS.Rows[i]["BC_ZRAMT"] = "0";
                    TF_PSS.Rows[i]["BC_AMTN_NET"] = "0";
                    TF_PSS.Rows[i]["BC_TAX"] = "0";
                }
                decimal nSO_AMT = 0.000000M;
                decimal curPS_AMT = 0.00000000M;
                decimal pcdValue = 0.00000000M;
                decimal curFP_YE = 0.00000000M;
                int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                string SO_ID = string.Empty;
                string SO_NO = string.Empty;
                int SO_ITM = 0;
                DataRow[] drList_PSS = null;
                SystemInfo obj_SystemInfo = Priratec.Global.CompHelper.Information.SystemInfo;
                decimal ps_taxRto = obj_SystemInfo.PS1_TAX;
                object drCompute = null;
                decimal nBC_ZRAMT_TOT = 0.00000000M;
                decimal pcdValue_Date = 0.00000000M;
                string sINV_NO = string.Empty;
                Dictionary<string, decimal> info = new Dictionary<string, decimal>();
                decimal group1 = 0.00000000M;
                Dictionary<string, bool> dicFin = new Dictionary<string, bool>();
                for (int i = 0, l = AttrZR_Data.Rows.Count; i < l; i++)
                {
                    SO_ID = AttrZR_Data.Rows[i]["SO_ID"].ToString();
                    SO_NO = AttrZR_Data.Rows[i]["SO_NO"].ToString();
                    SO_ITM = CommonHelper.Convert2Int(AttrZR_Data.Rows[i]["SO_ITM"].ToString());
                    nSO_AMT = decimal.Round(CommonHelper.Convert2Decimal(AttrZR_Data.Rows[i]["SO_AMT"].ToString()), POI_TAX);
                    curPS_AMT = decimal.Round(CommonHelper.Convert2Decimal(AttrZR_Data.Rows[i]["SO_AMT"].ToString()), POI_TAX);
                    drList_PSS = TF_PSS.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "' and SO_ITM='" + SO_ITM + "'");
                    int drInvNoLen = drList_PSS.Length;
                    int INV_NO_LEN = GetINVNOLen(drList_PSS);
                    if (INV_NO_LEN == 1)
                    {
                        if (!dicFin.ContainsKey(i.ToString()))
                        {
                            dicFin.Add(i.ToString(), false);
                        }
                        for (int j = 0; j < drInvNoLen; j++)
                        {
                            // In this loop, pcdValue_Date holds YZRAMT, curFP_YE holds FP_YE and
                            // pcdValue holds KPAMT_IT, each rounded to POI_TAX places.
                            pcdValue_Date = decimal.Round(CommonHelper.Convert2Decimal(drList_PSS[j]["YZRAMT"].ToString()), POI_TAX);
                            curFP_YE = decimal.Round(CommonHelper.Convert2Decimal(drList_PSS[j]["FP_YE"].ToString()), POI_TAX);
                            pcdValue = decimal.Round(CommonHelper.Convert2Decimal(drList_PSS[j]["KPAMT_IT"].ToString()), POI_TAX);
                            drCompute = TF_PSS.Compute("SUM(BC_ZRAMT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "' and SO_ITM='" + SO_ITM + "' ");
                            nBC_ZRAMT_TOT = decimal.Round(CommonHelper.Convert2Decimal(drCompute), POI_TAX);
                            if (nBC_ZRAMT_TOT > 0)
                            {
                                nSO_AMT = curPS_AMT - nBC_ZRAMT_TOT;
                            }
                            if (pcdValue_Date == 0)
                            {
                                sINV_NO = drList_PSS[j]["INV_NO"].ToString();
                                decimal totalYZR_Per_INVNO = GetYZRAMT(SO_ID, SO_NO, sINV_NO);
                                if (totalYZR_Per_INVNO == 0)
                                {
                                    // With no earlier total, the row is capped at KPAMT_IT only,
                                    // not also at FP_YE as in type 2, and only a positive amount
                                    // is written.
                                    if (nSO_AMT > pcdValue)
                                    {
                                        nSO_AMT = pcdValue;
                                    }
                                    if (nSO_AMT > 0)
                                    {
                                        drList_PSS[j]["UP"] = nSO_AMT;
                                        drList_PSS[j]["BC_ZRAMT"] = nSO_AMT;
                                        drList_PSS[j]["TAX_RTO"] = ps_tax;
                                        CalculateAMTN(drList_PSS[j], UFChangeMode.AMT);
                                    }
                                }
                                else
                                {
                                    // With an earlier total T, the cap is FP_AMT - T as in type 2,
                                    // and the item's flag becomes true.
                                    group1 = decimal.Round(CommonHelper.Convert2Decimal(drList_PSS[j]["FP_AMT"].ToString()), POI_TAX);
                                    if (nSO_AMT > group1 - totalYZR_Per_INVNO)
                                    {
                                        nSO_AMT = group1 - totalYZR_Per_INVNO;
                                    }
                                    if (nSO_AMT > 0)
                                    {
                                        drList_PSS[j]["UP"] = nSO_AMT;
                                        drList_PSS[j]["BC_ZRAMT"] = nSO_AMT;
                                        drList_PSS[j]["TAX_RTO"] = ps_tax;
                                        CalculateAMTN(drList_PSS[j], UFChangeMode.AMT);
                                    }
                                    if (!dicFin.ContainsKey(i.ToString()))
                                    {
                                        dicFin.Add(i.ToString(), true);
                                    }
                                    else
                                    {
                                        dicFin[i.ToString()] = true;
                                    }
                                }
                            }
                            else
                            {
                                // A row that already carries YZRAMT is filled only while FP_YE is
                                // positive, and never with more than FP_YE.
                                if (curFP_YE > 0)
                                {
                                    if (nSO_AMT > 0 && nSO_AMT > curFP_YE)
                                    {
                                        nSO_AMT = curFP_YE;
                                    }
                                    drList_PSS[j]["UP"] = nSO_AMT;
                                    drList_PSS[j]["BC_ZRAMT"] = nSO_AMT;
                                    drList_PSS[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drList_PSS[j], UFChangeMode.AMT);
                                }
                            }
                            // Same invoice-wide balance refresh as in type 2: every row of the
                            // invoice gets FP_YE = KPAMT - YZRAMT - (sum of BC_ZRAMT over the
                            // invoice).
                            DataRow[] drINVNOs = TF_PSS.Select("INV_NO='" + drList_PSS[j]["INV_NO"].ToString() + "'");
                            decimal BC_ZRAMT_UP = 0.00000000M;
                            decimal KPAMT = 0.00000000M;
                            decimal YZRAMT = 0.00000000M;
                            object compute_BC_ZRAMT = TF_PSS.Compute("sum(BC_ZRAMT)", string.Concat("INV_NO='", drList_PSS[j]["INV_NO"].ToString(), "'"));
                            nBC_ZRAMT_TOT = CommonHelper.Convert2Decimal(compute_BC_ZRAMT);
                            for (int zr = 0, lzr = drINVNOs.Length; zr < lzr; zr++)
                            {
                                KPAMT = CommonHelper.Convert2Decimal(drINVNOs[zr]["KPAMT"]);
                                YZRAMT = CommonHelper.Convert2Decimal(drINVNOs[zr]["YZRAMT"]);
                                BC_ZRAMT_UP = KPAMT - YZRAMT - nBC_ZRAMT_TOT;
                                drINVNOs[zr]["UP"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["FP_YE"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["TAX_RTO"] = ps_tax;
                                CommonHelper.RecalcuAmt(drINVNOs[zr], "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1", "FP_YE", "FP_AMTN_NET", "FP_TAX", "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT", "1", 1, 1, UFChangeMode.AMT, string.Empty);
                                drINVNOs[zr]["UP"] = nSO_AMT;
                            }
                        }
                    }
                    if (INV_NO_LEN > 1)
                    {
                        if (!dicFin.ContainsKey(i.ToString()))
                        {
                            dicFin.Add(i.ToString(), true);
                        }
                        else
                        {
                            dicFin[i.ToString()] = true;
                        }
                        object AMTN_SUM = null;
                        for (int j = 0; j < drInvNoLen; j++)
                        {
                            AMTN_SUM = TF_PSS.Compute("SUM(KPAMT_IT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            decimal.Round(CommonHelper.Convert2Decimal(AMTN_SUM), POI_TAX);
                            curFP_YE = CommonHelper.Convert2Decimal(drList_PSS[j]["FP_YE"]);
                            pcdValue = CommonHelper.Convert2Decimal(drList_PSS[j]["KPAMT_IT"]);
                            pcdValue_Date = CommonHelper.Convert2Decimal(drList_PSS[j]["YZRAMT"]);
                            // In the multi-invoice branch, the placed sum covers the whole order
                            // (PS_ID/PS_NO), not just this SO_ITM.
                            drCompute = TF_PSS.Compute("SUM(BC_ZRAMT)", "PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            nBC_ZRAMT_TOT = decimal.Round(CommonHelper.Convert2Decimal(drCompute), POI_TAX);
                            if (nBC_ZRAMT_TOT > 0)
                            {
                                nSO_AMT = curPS_AMT - nBC_ZRAMT_TOT;
                            }
                            if (pcdValue_Date == 0)
                            {
                                if (nSO_AMT >= pcdValue)
                                {
                                    nSO_AMT = pcdValue;
                                }
                                // Here the FP_YE cap also applies to rows without YZRAMT, which
                                // the type 2 multi-invoice branch does not do.
                                if (nSO_AMT > 0 && nSO_AMT > curFP_YE && curFP_YE > 0)
                                {
                                    nSO_AMT = curFP_YE;
                                }
                                drList_PSS[j]["UP"] = nSO_AMT;
                                drList_PSS[j]["BC_ZRAMT"] = nSO_AMT;
                                drList_PSS[j]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drList_PSS[j], UFChangeMode.AMT);
                            }
                            else
                            {
                                if (curFP_YE > 0 && pcdValue_Date <= pcdValue)
                                {
                                    if (nSO_AMT > 0 && nSO_AMT > curFP_YE && curFP_YE > 0)
                                    {
                                        nSO_AMT = curFP_YE;
                                    }
                                    drList_PSS[j]["UP"] = nSO_AMT;
                                    drList_PSS[j]["BC_ZRAMT"] = nSO_AMT;
                                    drList_PSS[j]["TAX_RTO"] = ps_tax;
                                    CalculateAMTN(drList_PSS[j], UFChangeMode.AMT);
                                }
                            }
                            DataRow[] drINVNOs = TF_PSS.Select("INV_NO='" + drList_PSS[j]["INV_NO"].ToString() + "'");
                            decimal BC_ZRAMT_UP = 0.00000000M;
                            decimal FP_YE = 0.00000000M;
                            decimal YZRAMT = 0.00000000M;
                            object compute_BC_ZRAMT = TF_PSS.Compute("sum(BC_ZRAMT)", string.Concat("INV_NO='", drList_PSS[j]["INV_NO"].ToString(), "'"));
                            nBC_ZRAMT_TOT = CommonHelper.Convert2Decimal(compute_BC_ZRAMT);
                            for (int zr = 0, lzr = drINVNOs.Length; zr < lzr; zr++)
                            {
                                YZRAMT = CommonHelper.Convert2Decimal(drINVNOs[zr]["KPAMT"]);
                                FP_YE = CommonHelper.Convert2Decimal(drINVNOs[zr]["YZRAMT"]);
                                BC_ZRAMT_UP = YZRAMT - FP_YE - nBC_ZRAMT_TOT;
                                drINVNOs[zr]["UP"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["FP_YE"] = BC_ZRAMT_UP;
                                drINVNOs[zr]["TAX_RTO"] = ps_tax;
                                CommonHelper.RecalcuAmt(drINVNOs[zr], "PRD_NO", "QTY", "QTY1", "UP", "UP_QTY1", "FP_YE", "FP_AMTN_NET", "FP_TAX", "TAX_RTO", "DIS_CNT", "AMT_DIS_CNT", "1", 1, 1, UFChangeMode.AMT, string.Empty);
                                drINVNOs[zr]["UP"] = nSO_AMT;
                            }
                        }
                    }
                }
                bool ret = false;
                foreach (KeyValuePair<string, bool> item in dicFin)
                {
                    if (item.Value)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
                if (ret)
                {
                    return;
                }
                decimal cur_pss_amt = 0.00000000M;
                drList_PSS = TF_PSS.Select();
                List<bool> listTakesSame = new List<bool>();
                for (int i = 0, l = drList_PSS.Length; i < l; i++)
                {
                    // This pass compares against KPAMT, whereas type 2 uses KPAMT_IT.
                    pcdValue = CommonHelper.Convert2Decimal(drList_PSS[i]["KPAMT"].ToString());
                    pcdValue_Date = CommonHelper.Convert2Decimal(drList_PSS[i]["YZRAMT"].ToString());
                    cur_pss_amt = CommonHelper.Convert2Decimal(drList_PSS[i]["BC_ZRAMT"]);
                    if (pcdValue == (cur_pss_amt + pcdValue_Date))
                    {
                        drList_PSS[i]["FP_YE"] = "0";
                        drList_PSS[i]["FP_AMTN_NET"] = "0";
                        drList_PSS[i]["FP_TAX"] = "0";
                        listTakesSame.Add(true);
                    }
                    else
                    {
                        if (cur_pss_amt > 0)
                        {
                            listTakesSame.Add(false);
                        }
                    }
                }
                // Unlike type 2, there is no return here when nothing is partly used: the top-up
                // pass runs in every case.
                if (listTakesSame.Count > 0 && listTakesSame.Contains(false))
                {
                    ComputePFYE(TF_PSS, POI_TAX);
                }
                // The top-up uses the per-order sums from GetZrTab, so shortfalls are judged per
                // order even though amounts were placed per item.
                DataTable oldDTSO_AMT = GetZrTab();
                DataRow[] drs = oldDTSO_AMT.Select();
                DataTable dtRNew_TFPss = GetTfpssTab(TF_PSS);
                decimal SO_AMTZR = 0.000000M;
                decimal YZR_PS = 0.000000M;
                decimal salediff = 0.000000M;
                DataRow[] drXX = null;
                decimal drXXDiff = 0.00000000M;
                decimal drXXAMT = 0.000000M;
                DataRow[] drTFPss = null;
                bool hasIssu = false;
                for (int i = 0, li = drs.Length; i < li; i++)
                {
                    SO_ID = drs[i]["SO_ID"].ToString();
                    SO_NO = drs[i]["SO_NO"].ToString();
                    SO_AMTZR = decimal.Round(CommonHelper.Convert2Decimal(drs[i]["SO_AMT"]), POI_TAX);
                    drXX = dtRNew_TFPss.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                    if (drXX.Length > 0)
                    {
                        YZR_PS = CommonHelper.Convert2Decimal(drXX[0]["BC_ZRAMT"]);
                        salediff = SO_AMTZR - YZR_PS;
                        drTFPss = TF_PSS.Select("MINV_NO='" + drXX[0]["MINV_NO"] + "'");
                        if (drTFPss.Length > 0)
                        {
                            drXXDiff = CommonHelper.Convert2Decimal(drTFPss[0]["FP_YE"]);
                        }
                        if (salediff <= drXXDiff && salediff >= 0 && YZR_PS > 0 && SO_AMTZR > 0)
                        {
                            drList_PSS = TF_PSS.Select("PS_ID='" + SO_ID + "' and  PS_NO='" + SO_NO + "'");
                            if (drList_PSS.Length > 0)
                            {
                                drXXAMT = CommonHelper.Convert2Decimal(drList_PSS[0]["BC_ZRAMT"]) + salediff;
                                drList_PSS[0]["UP"] = drXXAMT;
                                drList_PSS[0]["BC_ZRAMT"] = drXXAMT;
                                drList_PSS[0]["TAX_RTO"] = ps_tax;
                                CalculateAMTN(drList_PSS[0], UFChangeMode.AMT);
                            }
                            hasIssu = true;
                        }
                    }
                }
                if (hasIssu)
                {
                    ComputePFYE(TF_PSS, POI_TAX);
                }
            }
        }

        /// <summary>
        /// Recomputes a detail row after UP/BC_ZRAMT change. The shared helper gets the row with
        /// BC_ZRAMT, BC_AMTN_NET and BC_TAX as its three target columns, TAX_RTO as rate column and
        /// the given mode. AMTN_SALE is then set to QTY × UP_SALE.
        /// </summary>
        private void CalculateAMTN(DataRow dr, UFChangeMode mode)
        {
            decimal rto = 1;
            decimal priceStd = 0.0000000M;
            decimal qtyStd = 0;
            // Deleted or detached rows cannot be read or written this way, so they are skipped.
            if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
            {
                return;
            }
            CommonHelper.RecalcuAmt
              (
              dr,
              "PRD_NO",
              "QTY",
              "QTY1",
              "UP",
              "UP_QTY1",
              "BC_ZRAMT",
              "BC_AMTN_NET",
              "BC_TAX",
              "TAX_RTO",
              "DIS_CNT",
              "AMT_DIS_CNT",
              "1",
              rto,
              1,
              mode,
              string.Empty
              );
            // A blank UP_SALE or QTY counts as 0. For example, QTY 2 and UP_SALE 12.5 give 25,
            // while a blank UP_SALE gives 0.
            if (!string.IsNullOrEmpty(dr["UP_SALE"].ToString().Trim()))
            {
                priceStd = Convert.ToDecimal(dr["UP_SALE"]);
            }
            if (!string.IsNullOrEmpty(dr["QTY"].ToString().Trim()))
            {
                qtyStd = Convert.ToDecimal(dr["QTY"]);
            }
            dr["AMTN_SALE"] = qtyStd * priceStd;
        }

        /// <summary>
        /// Same as CalculateAMTN, but with YZRAMT, YZRAMTN_NET and YZRTAX as targets.
        /// UpdateGridZRD1/2/3 call it after setting UP and YZRAMT to the earlier recorded amount.
        /// </summary>
        private void CalculateAMTByYZR(DataRow dr, UFChangeMode mode)
        {
            decimal rto = 1;
            decimal priceStd = 0.0000000M;
            decimal qtyStd = 0;
            if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
            {
                return;
            }
            CommonHelper.RecalcuAmt
              (
              dr,
              "PRD_NO",
              "QTY",
              "QTY1",
              "UP",
              "UP_QTY1",
              "YZRAMT",
              "YZRAMTN_NET",
              "YZRTAX",
              "TAX_RTO",
              "DIS_CNT",
              "AMT_DIS_CNT",
              "1",
              rto,
              1,
              mode,
              string.Empty
              );
            if (!string.IsNullOrEmpty(dr["UP_SALE"].ToString().Trim()))
            {
                priceStd = Convert.ToDecimal(dr["UP_SALE"]);
            }
            if (!string.IsNullOrEmpty(dr["QTY"].ToString().Trim()))
            {
                qtyStd = Convert.ToDecimal(dr["QTY"]);
            }
            dr["AMTN_SALE"] = qtyStd * priceStd;
        }

        /// <summary>
        /// Single handler for the command bar and for ProcessDialogKey. It tells print, close,
        /// delete, cancel-invoice (作废) and save (存档) apart by EventType.
        /// </summary>
        private void cCmdButton1_CmdButton(object sender, CCmdButtonEventArgs e)
        {
            if (e.EventType == ECmdButtonEventType.打印)
            {
                // Opens the print manager for this bill's number under the DRPSB key and waits for
                // it to close.
                CMPrintMng pForm = new CMPrintMng("DRPSB", txt_bil_NO.Text);
                pForm.ShowDialog();
            }
            else if (e.EventType ==  ECmdButtonEventType.关闭)
            {
                // Setting DialogResult on a modal form closes it. No leaves every Result_ field as
                // it was.
                DialogResult = DialogResult.No;
            }
            else if (e.EventType == ECmdButtonEventType.删除)
            {
                // Delete removes the current grid row after confirmation, clears all six footer
                // boxes, disables cancellation, drops InitFP and closes the dialog with Cancel.
                PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
                if (tmp_ZRD == null)
                {
                    return;
                }
                DataTable tmp_FP = tmp_ZRD.Tables[1];
                if (tmp_FP == null)
                {
                    return;
                }
                DataRow[] drCheck = tmp_FP.Select("", "", DataViewRowState.CurrentRows);
                if (drCheck.Length == 0)
                {
                    CMessageBox.Show("当前表身没有数据，无法删除！", "提示");
                    return;
                }
                // Confirmation text comes from resource keys. Any answer other than Yes ends the
                // command.
                if (CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.ALERTDELETEETE"],
               ResourceCenter.ResourceManager["SYS.SETPARA.SELECT_2"], MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                // Current row of the grid's binding, looked up with the same data source and
                // member the grid uses.
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                if (drv == null)
                {
                    return;
                }
                // Deleting through the row view marks the detail row as deleted, so the
                // CurrentRows filters used elsewhere no longer return it.
                drv.Delete();
                (cDataGrid1.DataSource as PriratecDataSet).Tables[0].AcceptChanges();
                txt_AMTN.Text = string.Empty;
                txt_AMTN_NET.Text = string.Empty;
                txt_TAX.Text = string.Empty;
                txt_BC_ZRAMT.Text = string.Empty;
                txt_BC_AMTN_NET.Text = string.Empty;
                txt_BC_TAX.Text = string.Empty;
                cCmdButton1.btnInvalid.Enabled = false;
                InitFP = null;
                // This path closes with Cancel, so Result_INV_NO and Result_ZRFP are not filled by
                // it.
                DialogResult = DialogResult.Cancel;
            }
            else if (e.EventType == ECmdButtonEventType.作废)
            {
                // Marks the selected invoice for cancellation. The user enters both fields in
                // CMInvNoCancel, then the INV_NO rows of that invoice are loaded, changed in
                // memory and kept in ResultInvalid.
                PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
                if (tmp_ZRD == null)
                {
                    return;
                }
                DataTable tmp_FP = tmp_ZRD.Tables[1];
                if (tmp_FP == null)
                {
                    return;
                }
                DataRow[] drCheck = tmp_FP.Select("", "", DataViewRowState.CurrentRows);
                if (drCheck.Length == 0)
                {
                    CMessageBox.Show("当前表身没有数据，无法作废！");
                    return;
                }
                string PrjNo = string.Empty;
                string CanCelRem = string.Empty;
                // The sub-dialog is disposed afterwards. If it is not confirmed, both strings stay
                // empty and the checks below end the command.
                using (CMInvNoCancel cmForm = new CMInvNoCancel())
                {
                    if (cmForm.ShowDialog() == DialogResult.OK)
                    {
                        PrjNo = cmForm.txtPrjNo.Text;
                        CanCelRem = cmForm.txtCanCelRem.Text;
                    }
                }
                // Both the project number and the reason must be non-blank after trimming.
                if (PrjNo.Trim().Length == 0)
                {
                    return;
                }
                if (CanCelRem.Trim().Length == 0)
                {
                    return;
                }
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                if (drv == null)
                {
                    return;
                }
                // The row's INV_NO goes into the INV_NO filter and its MINV_NO into BIL_NO, with
                // BIL_ID fixed to 'LO'. This is the same lookup cDataGrid1_MouseClick uses.
                string BIL_NO = drv["INV_NO"].ToString();
                string INV_NO = drv["MINV_NO"].ToString();
                string sql = "SELECT * FROM INV_NO WHERE INV_NO='" + SqlValue(BIL_NO) + "' AND BIL_ID='LO' AND BIL_NO='" + SqlValue(INV_NO) + "'";
                PriratecDataSet ds = GetDataSet(sql, new string[] { "INV_NO" });
                DataRow[] dr = ds.Tables["INV_NO"].Select();
                foreach (DataRow drInvNo in dr)
                {
                    // The date is stored as yyyy-MM-dd text. TAX_ID2 D is the value that
                    // cDataGrid1_MouseClick and the static invoice lookups treat as cancelled.
                    drInvNo["CANCEL_DD"] = DateTime.Now.ToString("yyyy-MM-dd");
                    drInvNo["TAX_ID2"] = "D";
                    drInvNo["CANCEL_REM"] = CanCelRem;
                    drInvNo["PRJ_NO"] = PrjNo;
                }
                // Replaces any earlier selection, so only one invoice's cancellation is held at a
                // time.
                this.ResultInvalid = ds.Tables["INV_NO"];
            }
            else if (e.EventType == ECmdButtonEventType.存档)
            {
                // Save validates the rows and totals, then fills ResultFP, the three Result_
                // totals, Result_ZRFP and Result_INV_NO, and closes with OK.
                PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
                if (tmp_ZRD == null)
                {
                    return;
                }
                DataTable tmp_FP = tmp_ZRD.Tables[1];
                if (tmp_FP == null)
                {
                    return;
                }
                DataRow[] drCheck = tmp_FP.Select("", "", DataViewRowState.CurrentRows);
                if (drCheck.Length == 0)
                {
                    CMessageBox.Show("当前表身没有数据，无法删除！");
                    return;
                }
                // Copy of the non-deleted rows. ImportRow keeps values and row states, so the copy
                // can be summed without touching the grid.
                DataTable tf_pss_zrd = ToDataTable(drCheck);
                // This check reads the footer total, not the grid, so it depends on
                // Count_BC_ZR_AMT having run after the last change.
                decimal BCZR_AMT = CommonHelper.Convert2Decimal(txt_BC_ZRAMT.Text);
                if (BCZR_AMT == 0)
                {
                    CMessageBox.Show("折让金额，必须大于零！");
                    return;
                }
                // Uses distinct INV_NO/FP_YE pairs, so each invoice balance counts once even when
                // it repeats on several rows. For example, two rows of invoice A with FP_YE 40 and
                // one row of B with -50 sum to -10, which blocks the save.
                DataTable dtINV_Res = tf_pss_zrd.DefaultView.ToTable(true, new string[] { "INV_NO", "FP_YE" });
                object obj_res = dtINV_Res.Compute("sum(FP_YE)", "");
                if (CommonHelper.Convert2Decimal(obj_res) < 0)
                {
                    CMessageBox.Show("发票余额，必须大于零！");
                    return;
                }
                // Every row needs INV_YM, and the loop stops at the first blank one.
                bool Is_YM = true; bool Is_MethD = true;
                for (int j = 0; j < drCheck.Length; j++)
                {
                    if (drCheck[j]["INV_YM"].ToString().Trim().Length == 0)
                    {
                        Is_YM = false;
                        break;
                    }
                    if (drCheck[j]["METH_ID"].ToString().Trim().Length == 0)
                    {
                        Is_MethD = false;
                    }
                }
                if (!Is_YM)
                {
                    CMessageBox.Show("申报期别，必须输入！");
                    return;
                }
                ResultFP = tmp_ZRD;
                Result_BCZR_AMT = CommonHelper.Convert2Decimal(txt_BC_ZRAMT.Text);
                Result_BC_AMTN_NET = CommonHelper.Convert2Decimal(txt_BC_AMTN_NET.Text);
                Result_BC_TAX = CommonHelper.Convert2Decimal(txt_BC_TAX.Text);
                // 1<>1 is never true, so both result sets are empty tables that carry only the
                // INV_NO and ZRFP schemas. The second table's name follows AttrType.
                string sql = "SELECT * FROM INV_NO WHERE 1<>1;select * from " + GetZRFP_TabName() + " where 1<>1 ";
                PriratecDataSet ds = this.GetDataSet(sql, new string[] { "INV_NO", GetZRFP_TabName() });
                DataTable dtINV = ds.Tables["INV_NO"];
                this.Result_ZRFP = ds.Tables[GetZRFP_TabName()];
                List<string> list_fpnoCount = new List<string>();
                string INV_NO = string.Empty;
                decimal group1 = 0.0000000M;
                decimal group2 = 0.0000000M;
                int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                for (int j = 0; j < tf_pss_zrd.Rows.Count; j++)
                {
                    // One ZRFP row per grid row, with ITM numbered from 1. The bill key goes into
                    // PS_ID/PS_NO for AttrType 1 to 4 and into TB_ID/TB_NO for 5 and 6.
                    DataRow drZr = Result_ZRFP.NewRow();
                    if (AttrType == "1" || AttrType == "2" || AttrType == "3" || AttrType == "4")
                    {
                        drZr["PS_ID"] = GetBil_ID();
                        drZr["PS_NO"] = txt_bil_NO.Text;//注意,之前出问题单头明细单号不对应,导致删除成功依然保留残数!
                    }
                    else if (AttrType == "5" || AttrType == "6")
                    {
                        drZr["TB_ID"] = GetBil_ID();
                        drZr["TB_NO"] = txt_bil_NO.Text;//注意,之前出问题单头明细单号不对应,导致删除成功依然保留残数!
                    }
                    drZr["ITM"] = j + 1;
                    drZr["INV_NO"] = tf_pss_zrd.Rows[j]["INV_NO"].ToString();
                    // The grid row's PRE_ITM goes to BIL_ITM and its INV_ITM goes to PRE_ITM.
                    // UpdateINV_NO relies on the second mapping when it matches saved rows back on
                    // INV_ITM = PRE_ITM.
                    drZr["BIL_ITM"] = tf_pss_zrd.Rows[j]["PRE_ITM"].ToString();
                    drZr["BIL_ID"] = tf_pss_zrd.Rows[j]["PS_ID"].ToString();
                    drZr["BIL_NO"] = tf_pss_zrd.Rows[j]["PS_NO"].ToString();
                    drZr["PRE_ITM"] = tf_pss_zrd.Rows[j]["INV_ITM"].ToString();
                    drZr["INV_BIL_ID"] = tf_pss_zrd.Rows[j]["INV_BIL_ID"].ToString();
                    drZr["INV_BIL_NO"] = tf_pss_zrd.Rows[j]["INV_BIL_NO"].ToString();
                    // Only AMTN_NET and TAX are stored. UpdateINV_NO rebuilds BC_ZRAMT as their
                    // sum when the bill is opened again.
                    drZr["AMTN_NET"] = tf_pss_zrd.Rows[j]["BC_AMTN_NET"].ToString();
                    drZr["TAX"] = tf_pss_zrd.Rows[j]["BC_TAX"].ToString();
                    Result_ZRFP.Rows.Add(drZr);
                }
                // Builds one INV_NO header per distinct invoice, taking the descriptive fields
                // from the first grid row of that invoice.
                for (int j = 0; j < tf_pss_zrd.Rows.Count; j++)
                {
                    INV_NO = tf_pss_zrd.Rows[j]["INV_NO"].ToString();
                    if (!list_fpnoCount.Contains(INV_NO))
                    {
                        list_fpnoCount.Add(INV_NO);
                        //重新计算发票头
                        if (ResultInvalid != null && ResultInvalid.Rows.Count > 0 && ResultInvalid.Select("INV_NO='" + INV_NO + "'").Length > 0)//##非否定式##
                        {
                            //发票作废需求用修改过的数据。
                            DataRow[] drInvs = ResultInvalid.Select("INV_NO='" + INV_NO + "'");
                            if (drInvs.Length > 0)
                            {
                                DataRow drZr = dtINV.NewRow();
                                drZr["CANCEL_DD"] = DateTime.Now.ToString("yyyy-MM-dd");
                                drZr["TAX_ID2"] = "D";
                                drZr["CANCEL_REM"] = drInvs[0]["CANCEL_REM"].ToString();
                                drZr["PRJ_NO"] = drInvs[0]["PRJ_NO"].ToString();

                                drZr["BIL_ID"] = GetBil_ID();
                                drZr["BIL_NO"] = txt_bil_NO.Text;
                                // AMT and TAX are the invoice's BC_AMTN_NET and BC_TAX sums,
                                // rounded to POI_TAX places. For example, net rows of 95.238 and
                                // 47.619 at 2 places give 142.86.
                                object compute_AMT = tf_pss_zrd.Compute("sum(BC_AMTN_NET)", string.Concat("INV_NO='", INV_NO, "'"));
                                object compute_TAX = tf_pss_zrd.Compute("sum(BC_TAX)", string.Concat("INV_NO='", INV_NO, "'"));
                                group1 = decimal.Round(CommonHelper.Convert2Decimal(compute_AMT.ToString()), POI_TAX);
                                group2 = decimal.Round(CommonHelper.Convert2Decimal(compute_TAX.ToString()), POI_TAX);
                                drZr["INV_NO"] = INV_NO;
                                drZr["AMT"] = group1;
                                drZr["TAX"] = group2;
                                drZr["INV_ID"] = tf_pss_zrd.Rows[j]["INV_ID"].ToString();
                                // INV_DD is set to the current time from CommonHelper.GetTimeNow.
                                drZr["INV_DD"] = CommonHelper.GetTimeNow();
                                drZr["INV_YM"] = tf_pss_zrd.Rows[j]["INV_YM"].ToString();
                                drZr["TAX_ID1"] = tf_pss_zrd.Rows[j]["TAX_ID1"].ToString();
                                drZr["Tax_ID2"] = tf_pss_zrd.Rows[j]["Tax_ID2"].ToString();
                                drZr["METH_ID"] = tf_pss_zrd.Rows[j]["METH_ID"].ToString();
                                drZr["REM"] = tf_pss_zrd.Rows[j]["REM"].ToString();
                                drZr["UNI_NO_BUY"] = tf_pss_zrd.Rows[j]["UNI_NO_BUY"].ToString();
                                drZr["TITLE_BUY"] = tf_pss_zrd.Rows[j]["TITLE_BUY"].ToString();
                                drZr["SAL_ADR"] = tf_pss_zrd.Rows[j]["SAL_ADR"].ToString();
                                drZr["UNI_NO_PAY"] = tf_pss_zrd.Rows[j]["UNI_NO_PAY"].ToString();
                                drZr["TITLE_PAY"] = tf_pss_zrd.Rows[j]["TITLE_PAY"].ToString();
                                // TRACK_ID is the first two characters of INV_NO, so an invoice
                                // number shorter than two characters throws here.
                                drZr["TRACK_ID"] = INV_NO.Substring(0, 2);
                                drZr["CUS_NO"] = AttrCUS_NO;
                                // CHK_CODE comes from the shared check-code helper applied to the
                                // invoice number.
                                drZr["CHK_CODE"] = CommonHelper.CalcCheckCode(INV_NO);
                                drZr["METH_ID"] = tf_pss_zrd.Rows[j]["METH_ID"].ToString();
                                // USR and DEP come from the logged-in user.
                                drZr["USR"] = LoginUserHelper.USERID;
                                drZr["DEP"] = LoginUserHelper.DEP;
                                dtINV.Rows.Add(drZr);
                            }
                        }
                        else
                        {
                            DataRow drZr = dtINV.NewRow();
                            drZr["BIL_ID"] = GetBil_ID();
                            drZr["BIL_NO"] = txt_bil_NO.Text;
                            object compute_AMT = tf_pss_zrd.Compute("sum(BC_AMTN_NET)", string.Concat("INV_NO='", INV_NO, "'"));
                            object compute_TAX = tf_pss_zrd.Compute("sum(BC_TAX)", string.Concat("INV_NO='", INV_NO, "'"));
                            group1 = decimal.Round(CommonHelper.Convert2Decimal(compute_AMT.ToString()), POI_TAX);
                            group2 = decimal.Round(CommonHelper.Convert2Decimal(compute_TAX.ToString()), POI_TAX);
                            drZr["INV_NO"] = INV_NO;
                            drZr["AMT"] = group1;
                            drZr["TAX"] = group2;
                            drZr["INV_ID"] = tf_pss_zrd.Rows[j]["INV_ID"].ToString();
                            drZr["INV_DD"] = CommonHelper.GetTimeNow();
                            drZr["INV_YM"] = tf_pss_zrd.Rows[j]["INV_YM"].ToString();
                            drZr["TAX_ID1"] = tf_pss_zrd.Rows[j]["TAX_ID1"].ToString();
                            drZr["Tax_ID2"] = tf_pss_zrd.Rows[j]["Tax_ID2"].ToString();
                            drZr["METH_ID"] = tf_pss_zrd.Rows[j]["METH_ID"].ToString();
                            drZr["REM"] = tf_pss_zrd.Rows[j]["REM"].ToString();
                            drZr["UNI_NO_BUY"] = tf_pss_zrd.Rows[j]["UNI_NO_BUY"].ToString();
                            drZr["TITLE_BUY"] = tf_pss_zrd.Rows[j]["TITLE_BUY"].ToString();
                            drZr["SAL_ADR"] = tf_pss_zrd.Rows[j]["SAL_ADR"].ToString();
                            drZr["UNI_NO_PAY"] = tf_pss_zrd.Rows[j]["UNI_NO_PAY"].ToString();
                            drZr["TITLE_PAY"] = tf_pss_zrd.Rows[j]["TITLE_PAY"].ToString();
                            drZr["TRACK_ID"] = INV_NO.Substring(0, 2);
                            drZr["CUS_NO"] = AttrCUS_NO;
                            drZr["CHK_CODE"] = CommonHelper.CalcCheckCode(INV_NO);
                            drZr["METH_ID"] = tf_pss_zrd.Rows[j]["METH_ID"].ToString();
                            drZr["USR"] = LoginUserHelper.USERID;
                            drZr["DEP"] = LoginUserHelper.DEP;
                            dtINV.Rows.Add(drZr);
                        }
                    }
                }

                Result_INV_NO = dtINV; //返回发票头档的修改数据，以便不要修改主界面数据源。
                // OK is the only outcome that fills Result_INV_NO and Result_ZRFP, so callers can
                // read them only after OK.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Copies rows into a new table with the source schema. Null or empty input returns null;
        /// save never passes that, because it checks the row count first.
        /// </summary>
        private DataTable ToDataTable(DataRow[] rows)
        {
            if (rows == null || rows.Length == 0) return null;
            DataTable tmp = rows[0].Table.Clone();  // 复制DataRow的表结构  
            foreach (DataRow row in rows)
                tmp.ImportRow(row);  // 将DataRow添加到DataTable中  
            return tmp;
        }

        /// <summary>
        /// Runs on the grid's AfterRefresh event. It locks the informational columns, recomputes
        /// balances through UpdateGridFPYE, hooks ExitCell on the three editable BC_ columns and
        /// refreshes the footer.
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            SetColumnReadOnly("DateTime", cDataGrid1, "INV_DD");
            // SetColumnReadOnly skips names that are not in the table style, so the list can
            // include hidden fields.
            SetColumnReadOnly("TextBox", cDataGrid1, "FP_YE", "FP_TAX", "FP_AMTN_NET", "PS_NO", "PRE_ITM", "MINV_NO", "INV_NO", "INV_ID", "INV_BOOK", "TAX_ID1", "TAX_ID2", "FP_AMT", "KPAMT", "AMT", "TAX", "YZRAMT", "YZRAMTN_NET", "YZRTAX", "DEP", "UNI_NO_BUY", "TITLE_BUY", "SAL_ADR", "UNI_NO_PAY", "TITLE_PAY", "METH_ID");
            UpdateGridFPYE();
            CGridTextBoxColumn grid_BC_ZRAMT = cDataGrid1.DBGridTableStyle.GridColumnStyles["BC_ZRAMT"] as CGridTextBoxColumn;
            grid_BC_ZRAMT.ExitCell += new ColumnEventHandler(BC_ZRAMT_ExitCell);
            CGridTextBoxColumn grid_BC_AMTN_NET = cDataGrid1.DBGridTableStyle.GridColumnStyles["BC_AMTN_NET"] as CGridTextBoxColumn;
            grid_BC_AMTN_NET.ExitCell += new ColumnEventHandler(BC_AMTN_NET_ExitCell);
            CGridTextBoxColumn grid_BC_TAX = cDataGrid1.DBGridTableStyle.GridColumnStyles["BC_TAX"] as CGridTextBoxColumn;
            grid_BC_TAX.ExitCell += new ColumnEventHandler(BC_TAX_ExitCell);
            Count_BC_ZR_AMT();
        }

        /// <summary>
        /// After a BC_ZRAMT edit, negative input is rejected and the old value restored. An amount
        /// equal to the row's FP_YE copies FP_YE, FP_AMTN_NET and FP_TAX straight into the BC_
        /// columns. Any other amount is recalculated through CalculateAMTN. Balances and footer
        /// totals are refreshed afterwards.
        /// </summary>
        private void BC_ZRAMT_ExitCell(object sender, CColumnEventArgs e)
        {
            // Values are compared as text, so changing 10 to 10.00 still counts as an edit.
            if (e.EnterValue.ToString() != e.ExitValue.ToString())
            {
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                if (drv == null)
                {
                    return;
                }
                decimal inputValue = CommonHelper.Convert2Decimal(e.ExitValue.ToString());
                if (inputValue < 0)
                {
                    CMessageBox.Show("本次折让金额，不允许小于零！");
                    drv["BC_ZRAMT"] = e.EnterValue;
                    return;
                }
                decimal currValue = CommonHelper.Convert2Decimal(drv["FP_YE"]);
                // Taking exactly the open balance copies FP_AMTN_NET and FP_TAX as they are
                // instead of deriving them again. For example, FP_YE 105 with FP_AMTN_NET 100 and
                // FP_TAX 5 gives BC_ values of 105, 100 and 5.
                if (inputValue == currValue)
                {
                    drv["BC_ZRAMT"] = drv["FP_YE"];
                    drv["BC_AMTN_NET"] = drv["FP_AMTN_NET"];
                    drv["BC_TAX"] = drv["FP_TAX"];
                }
                else
                {
                    DataRow dtList = drv.Row;
                    dtList["UP"] = inputValue;
                    dtList["BC_ZRAMT"] = inputValue;
                    CalculateAMTN(dtList, UFChangeMode.AMT);
                }
                PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
                if (tmp_ZRD == null)
                {
                    return;
                }
                DataTable dtTFPss = tmp_ZRD.Tables[1];
                int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
                // ComputePFYE runs on every edit. UpdateGridFPYE may then run it again when every
                // order maps to a single invoice.
                ComputePFYE(dtTFPss, POI_TAX);
                UpdateGridFPYE();
                Count_BC_ZR_AMT();
            }
        }

        /// <summary>
        /// A BC_TAX edit is not carried into BC_ZRAMT or BC_AMTN_NET. Negative input is restored,
        /// then balances and totals are refreshed.
        /// </summary>
        private void BC_TAX_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() == e.ExitValue.ToString())
            {
                return;
            }
            decimal inputValue = CommonHelper.Convert2Decimal(e.ExitValue.ToString());
            if (inputValue < 0)
            {
                CMessageBox.Show("本次税额，不允许小于零！");
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                if (drv == null)
                {
                    return;
                }
                drv["BC_TAX"] = e.EnterValue;
            }
            UpdateGridFPYE();
            Count_BC_ZR_AMT();
        }

        /// <summary>
        /// Same as BC_TAX_ExitCell, for BC_AMTN_NET: a typed net amount stays as entered, and only
        /// negatives are reverted.
        /// </summary>
        private void BC_AMTN_NET_ExitCell(object sender, CColumnEventArgs e)
        {
            if (e.EnterValue.ToString() == e.ExitValue.ToString())
            {
                return;
            }
            CGridTextBoxColumn c = sender as CGridTextBoxColumn;
            decimal inputValue = CommonHelper.Convert2Decimal(e.ExitValue.ToString());
            if (inputValue < 0)
            {
                CMessageBox.Show("本次未税金额，不允许小于零！");
                DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
                if (drv == null)
                {
                    return;
                }
                drv["BC_AMTN_NET"] = e.EnterValue;
            }
            UpdateGridFPYE();
            Count_BC_ZR_AMT();
        }

        /// <summary>
        /// Enables cancellation only when the row's invoice has an INV_NO header (BIL_ID 'LO',
        /// BIL_NO = MINV_NO) that is not marked D. Every other case, including no header, disables
        /// it. Each click runs one query.
        /// </summary>
        private void cDataGrid1_MouseClick(object sender, MouseEventArgs e)
        {
            PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
            if (tmp_ZRD == null)
            {
                return;
            }
            int rCount = tmp_ZRD.Tables[1].Rows.Count;
            if (rCount == 0)
            {
                return;
            }
            DataRowView drv = (DataRowView)this.BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].Current;
            if (drv == null)
            {
                return;
            }
            string INV_NO = drv["INV_NO"].ToString();
            string MINV_NO = drv["MINV_NO"].ToString();
            string sql = "SELECT TAX_ID2 FROM INV_NO WHERE INV_NO = '" + SqlValue(INV_NO) + "' AND BIL_ID = 'LO' AND BIL_NO = '" + SqlValue(MINV_NO) + "'";
            PriratecDataSet tmp_DS = GetDataSet(sql);
            if (tmp_DS != null && tmp_DS.Tables[0].Rows.Count > 0)
            {
                string TAX_ID2 = tmp_DS.Tables[0].Rows[0]["TAX_ID2"].ToString();
                if (TAX_ID2 == "D")//D为作废标志
                {
                    cCmdButton1.btnInvalid.Enabled = false;
                }
                else
                {
                    cCmdButton1.btnInvalid.Enabled = true;
                }
            }
            else
            {
                cCmdButton1.btnInvalid.Enabled = false;
            }
        }

        /// <summary>
        /// Sum of AMTN_NET + TAX already stored in the AttrType's ZRFP table for one order and
        /// invoice, across all bills. ISNULL makes missing parts count as 0.
        /// </summary>
        private decimal GetYZRAMT(string BIL_ID, string BIL_NO, string INV_NO)
        {
            decimal currValue = 0.00000000M;
            string sql = "select sum(ISNULL(AMTN_NET, 0) + ISNULL(TAX, 0)) from " + GetZRFP_TabName() + " " +
                         " where BIL_ID = '" + SqlValue(BIL_ID) + "' and BIL_NO = '" + SqlValue(BIL_NO) + "' and INV_NO = '" + SqlValue(INV_NO) + "'";
            string val = CommonHelper.GetString(sql);
            currValue = CommonHelper.Convert2Decimal(val);
            return currValue;
        }

        /// <summary>
        /// Doubles single quotes for SQL string literals; for example, AB'C becomes AB''C. Null
        /// becomes an empty string.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        private PriratecDataSet newDataSet(PriratecDataSet ds)
        {
            PriratecDataSet ds_new = new PriratecDataSet();
            for (int i = 0, l = ds.Tables.Count; i < l; i++)
            {
                ds_new.Tables.Add(ds.Tables[i].Copy());
            }
            return ds_new;
        }

        private DataTable newDataTable(DataTable dt)
        {
            DataTable ds_new = new DataTable();
            ds_new = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ds_new.Rows.Add(dt.Rows[i].ItemArray);
            }
            return ds_new;
        }

        private void ComputePFYEByPSID(DataTable TF_PSS, int poi_tax)
        {
            string PS_ID = string.Empty;
            string PS_NO = string.Empty;
            object obj = null;
            decimal pcdValue = 0.00000000M;
            decimal pcdValue_Date = 0.00000000M;
            decimal curFP_YE = 0.00000000M;
            DataRow[] userows = TF_PSS.Select();
            decimal curAMTN = 0.00000000M;
            decimal pcdAMT = 0.00000000M;
            decimal curTAX = 0.0000000M;
            decimal pcdTAX = 0.000000M;
            for (int i = 0, l = userows.Length; i < l; i++)
            {
                PS_ID = TF_PSS.Rows[i]["PS_ID"].ToString();
                PS_NO = TF_PSS.Rows[i]["PS_NO"].ToString();
                obj = TF_PSS.Compute("sum(KPAMT)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                pcdValue = CommonHelper.Convert2Decimal(obj.ToString());
                obj = TF_PSS.Compute("sum(YZRAMT)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                pcdValue_Date = CommonHelper.Convert2Decimal(obj.ToString());
                obj = TF_PSS.Compute("sum(BC_ZRAMT)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                curFP_YE = CommonHelper.Convert2Decimal(obj.ToString());
                curFP_YE = decimal.Round((pcdValue - pcdValue_Date - curFP_YE), poi_tax);
                if (CommonHelper.Convert2Int(curFP_YE) == 0)
                {
                    userows[i]["FP_YE"] = "0";
                    userows[i]["FP_AMTN_NET"] = "0";
                    userows[i]["FP_TAX"] = "0";
                }
                else
                {
                    userows[i]["FP_YE"] = curFP_YE;
                    obj = TF_PSS.Compute("sum(AMT)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    pcdAMT = CommonHelper.Convert2Decimal(obj);
                    obj = TF_PSS.Compute("sum(YZRAMTN_NET)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    pcdValue_Date = CommonHelper.Convert2Decimal(obj);
                    obj = TF_PSS.Compute("sum(BC_AMTN_NET)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    curAMTN = CommonHelper.Convert2Decimal(obj);
                    userows[i]["FP_AMTN_NET"] = decimal.Round((pcdAMT - pcdValue_Date - curAMTN), poi_tax);
                    obj = TF_PSS.Compute("sum(TAX)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    pcdTAX = CommonHelper.Convert2Decimal(obj);
                    obj = TF_PSS.Compute("sum(YZRTAX)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    pcdValue_Date = CommonHelper.Convert2Decimal(obj);
                    obj = TF_PSS.Compute("sum(BC_TAX)", "PS_ID='" + PS_ID + "' and PS_NO='" + PS_NO + "'");
                    curTAX = CommonHelper.Convert2Decimal(obj);
                    userows[i]["FP_TAX"] = decimal.Round((pcdTAX - pcdValue_Date - curTAX), poi_tax);
                }
            }
        }

        /// <summary>
        /// Recomputes invoice balances on every detail row. For a row of invoice N: FP_YE = FP_AMT
        /// - (average YZRAMT over N's rows) - (sum of BC_ZRAMT over N's rows), rounded to poi_tax
        /// places. A balance whose integer conversion is 0 zeroes FP_YE, FP_AMTN_NET and FP_TAX. A
        /// positive balance also sets the net and tax parts.
        /// </summary>
        private void ComputePFYE(DataTable TF_PSS, int poi_tax)
        {
            object obj = null;
            object objBC = null;
            string INV_NO = string.Empty;
            decimal pcdValue = 0.00000000M;
            decimal pcdValue_Date = 0.00000000M;
            decimal curFP_YE = 0.00000000M;
            decimal curBC_ZRAMT = 0.00000000M;
            decimal curAMTN = 0.00000000M;
            DataRow[] userows = TF_PSS.Select();
            decimal pcdAMT = 0.00000000M;
            decimal curTAX = 0.00000000M;
            decimal pcdTAX = 0.00000000M;
            // Distinct INV_NO/YZRAMT/YZRAMTN_NET/YZRTAX tuples. Rows of one invoice that carry the
            // same earlier amounts are therefore subtracted once, not once per row.
            DataTable dtP2 = TF_PSS.DefaultView.ToTable(true, new string[] { "INV_NO", "YZRAMT", "YZRAMTN_NET", "YZRTAX" });
            decimal BC_ZRAMT = 0.0000000M;
            for (int i = 0, l = userows.Length; i < l; i++)
            {
                INV_NO = userows[i]["INV_NO"].ToString();
                BC_ZRAMT = decimal.Round(CommonHelper.Convert2Decimal(userows[i]["BC_ZRAMT"].ToString()), poi_tax);
                pcdValue = decimal.Round(CommonHelper.Convert2Decimal(userows[i]["FP_AMT"].ToString()), poi_tax);
                obj = TF_PSS.Compute("avg(YZRAMT)", "INV_NO='" + INV_NO + "'");
                objBC = TF_PSS.Compute("sum(BC_ZRAMT)", "INV_NO='" + INV_NO + "'");
                pcdValue_Date = CommonHelper.Convert2Decimal(obj.ToString());
                curBC_ZRAMT = CommonHelper.Convert2Decimal(objBC.ToString());
                // For example, FP_AMT 1000, YZRAMT 200 on both of the invoice's rows (average
                // 200), and BC_ZRAMT of 300 and 100 give FP_YE 400 on each row.
                curFP_YE = decimal.Round(pcdValue - pcdValue_Date - curBC_ZRAMT, poi_tax);
                if (CommonHelper.Convert2Int(curFP_YE) == 0)//发票余额为零
                {
                    userows[i]["FP_YE"] = "0";
                    userows[i]["FP_AMTN_NET"] = "0";
                    userows[i]["FP_TAX"] = "0";
                }
                else if (curFP_YE > 0)
                {
                    // Net and tax start from this row's own AMT and TAX, while the subtracted sums
                    // cover the whole invoice.
                    pcdAMT = decimal.Round(CommonHelper.Convert2Decimal(userows[i]["AMT"].ToString()), poi_tax);
                    pcdTAX = decimal.Round(CommonHelper.Convert2Decimal(userows[i]["TAX"].ToString()), poi_tax);
                    userows[i]["FP_YE"] = curFP_YE;
                    obj = dtP2.Compute("sum(YZRAMTN_NET)", "INV_NO='" + INV_NO + "'");
                    objBC = TF_PSS.Compute("sum(BC_AMTN_NET)", "INV_NO='" + INV_NO + "'");
                    pcdValue_Date = CommonHelper.Convert2Decimal(obj.ToString());
                    curAMTN = CommonHelper.Convert2Decimal(objBC.ToString());
                    userows[i]["FP_AMTN_NET"] = decimal.Round(pcdAMT - pcdValue_Date - curAMTN, poi_tax);
                    obj = dtP2.Compute("sum(YZRTAX)", "INV_NO='" + INV_NO + "'");
                    objBC = TF_PSS.Compute("sum(BC_TAX)", "INV_NO='" + INV_NO + "'");
                    pcdValue_Date = CommonHelper.Convert2Decimal(obj.ToString());
                    curTAX = CommonHelper.Convert2Decimal(objBC.ToString());
                    userows[i]["FP_TAX"] = decimal.Round(pcdTAX - pcdValue_Date - curTAX, poi_tax);
                }
            }
        }

        /// <summary>
        /// Without changing AttrZR_Data, builds one row per SO_ID/SO_NO with summed SO_AMT, QTY 1,
        /// UP 0 and null QTY1/UP_QTY1. For example, lines of 60 and 40 on one order give 100. All
        /// other columns stay null.
        /// </summary>
        private DataTable GetZrTab()
        {
            DataTable zrtab = AttrZR_Data.Clone();
            DataTable dtZR = AttrZR_Data.DefaultView.ToTable(true, new string[] { "SO_ID", "SO_NO" });
            DataRow[] drsZR;
            DataRow drZRZero;
            DataTable dtAttrZR_Data;

            for (int zz = 0; zz < dtZR.Rows.Count; zz++)
            {
                drsZR = AttrZR_Data.Select("SO_ID='" + dtZR.Rows[zz]["SO_ID"] + "' and SO_NO='" + dtZR.Rows[zz]["SO_NO"] + "'");
                dtAttrZR_Data = zrtab.Clone();
                foreach (DataRow dr in drsZR)//添加明细
                {
                    dtAttrZR_Data.Rows.Add(dr.ItemArray);
                }
                drZRZero = zrtab.NewRow();
                drZRZero["SO_ID"] = dtZR.Rows[zz]["SO_ID"].ToString();
                drZRZero["SO_NO"] = dtZR.Rows[zz]["SO_NO"].ToString();
                drZRZero["SO_AMT"] = dtAttrZR_Data.Compute("SUM(SO_AMT)", "");
                drZRZero["QTY"] = "1";
                drZRZero["QTY1"] = DBNull.Value;
                drZRZero["UP"] = "0";
                drZRZero["UP_QTY1"] = DBNull.Value;
                zrtab.Rows.Add(drZRZero);
            }
            return zrtab;
        }

        /// <summary>
        /// One row per distinct PS_ID/PS_NO/MINV_NO, with BC_ZRAMT summed over all rows of that
        /// PS_ID/PS_NO. MINV_NO is not part of the sum filter, so an order under two MINV_NO values
        /// gets two rows with the same total.
        /// </summary>
        private DataTable GetTfpssTab(DataTable TF_PSS)
        {
            DataTable TF_PSS_DT = TF_PSS.Clone();
            DataTable dtNew;
            DataRow[] drSelect;
            DataRow drPSS;
            DataTable dtOldTFPss = TF_PSS.DefaultView.ToTable(true, new string[] { "PS_ID", "PS_NO", "MINV_NO" });
            for (int i = 0; i < dtOldTFPss.Rows.Count; i++)
            {
                drSelect = TF_PSS.Select("PS_ID='" + dtOldTFPss.Rows[i]["PS_ID"] + "' and PS_NO='" + dtOldTFPss.Rows[i]["PS_NO"] + "'");
                dtNew = TF_PSS_DT.Clone();
                foreach (DataRow dr in drSelect)//添加明细
                {
                    dtNew.Rows.Add(dr.ItemArray);
                }
                drPSS = TF_PSS_DT.NewRow();
                drPSS["PS_ID"] = dtOldTFPss.Rows[i]["PS_ID"].ToString();
                drPSS["PS_NO"] = dtOldTFPss.Rows[i]["PS_NO"].ToString();
                drPSS["MINV_NO"] = dtOldTFPss.Rows[i]["MINV_NO"].ToString();
                drPSS["BC_ZRAMT"] = dtNew.Compute("SUM(BC_ZRAMT)", "");
                TF_PSS_DT.Rows.Add(drPSS);
            }
            return TF_PSS_DT;
        }

        /// <summary>
        /// Loads and binds the invoice data. It returns the set unbound when either table is
        /// missing or empty. Otherwise it shows the master totals and narrows type 3 details. When
        /// InitFP is null, it rebuilds the BC_ and YZRAMT columns from the database before binding.
        /// </summary>
        private PriratecDataSet BindGrid()
        {
            PriratecDataSet tmp_ZRD = null;
            tmp_ZRD = GetTwInvoice();
            if (tmp_ZRD != null)
            {
                DataTable tmp_ZRD_Master = tmp_ZRD.Tables[0];
                DataTable tmp_ZRD_Detail = tmp_ZRD.Tables[1];
                if (tmp_ZRD_Master == null)
                {
                    return tmp_ZRD;
                }
                if (tmp_ZRD_Detail == null)
                {
                    return tmp_ZRD;
                }
                if (tmp_ZRD_Master.Rows.Count == 0)//没有相关单据明细
                {
                    return tmp_ZRD;
                }
                if (tmp_ZRD_Detail.Rows.Count == 0)//已经全折让
                {
                    return tmp_ZRD;
                }
                if (tmp_ZRD != null && tmp_ZRD_Master != null && tmp_ZRD_Master.Rows.Count > 0)
                {
                    txt_AMTN.Text = tmp_ZRD_Master.Rows[0]["AMTN"].ToString();
                    txt_AMTN_NET.Text = tmp_ZRD_Master.Rows[0]["AMTN_NET"].ToString();
                    txt_TAX.Text = tmp_ZRD_Master.Rows[0]["TAX"].ToString();
                }
                // The FP_TYPE of the first detail row drives the rest of the load.
                string FP_TYPE = tmp_ZRD_Detail.Rows[0]["FP_TYPE"].ToString();
                if (FP_TYPE == "3")
                {
                    // The narrowed table replaces table 1, and AcceptChanges clears row states, so
                    // the grid starts with unmodified rows. The clone keeps the original
                    // TableName, which DataGridShow uses as DataMember.
                    tmp_ZRD_Detail = UpdateFP_TYPE3_ITM(tmp_ZRD_Detail);
                    tmp_ZRD.Tables.RemoveAt(1);
                    tmp_ZRD.Tables.Add(tmp_ZRD_Detail);
                    tmp_ZRD.AcceptChanges();
                }
                if (this.InitFP == null)
                {
                    // Order matters here. UpdateINV_NO first puts this bill's saved amounts into
                    // the BC_ columns. UpdateGridZRD1/2/3 then set YZRAMT to what other bills
                    // recorded. Only after that are balances computed from both.
                    UpdateINV_NO(tmp_ZRD_Detail);
                    decimal ps_tax = CompHelper.Information.SystemInfo.PS1_TAX;
                    UpdateGridZRD1(tmp_ZRD_Detail, FP_TYPE, ps_tax);
                    UpdateGridZRD2(tmp_ZRD_Detail, FP_TYPE, ps_tax);
                    UpdateGridZRD3(tmp_ZRD_Detail, FP_TYPE, ps_tax);
                    DataGridShow(tmp_ZRD);
                    UpdateGridFPYEByInit();
                    // Footer totals are shown at load only when this bill already has saved rows.
                    if (IsSaveZR)
                    {
                        if (tmp_ZRD_Detail != null && tmp_ZRD_Detail.Rows.Count > 0)
                        {
                            Count_BC_ZR_AMT();
                        }
                    }
                }
                // Binds again so the grid shows the final values. This also runs when InitFP
                // supplied the data.
                DataGridShow(tmp_ZRD);
            }
            return tmp_ZRD;
        }

        /// <summary>
        /// Binds table 1 of the set to the grid under the COMMON.INV resource id. Edits and deletes
        /// are allowed; adding new rows is not.
        /// </summary>
        private void DataGridShow(PriratecDataSet ds)
        {
            DataTable tmp_Detail = ds.Tables[1];
            cDataGrid1.DataMember = tmp_Detail.TableName;
            cDataGrid1.ResourceID = "COMMON.INV";
            cDataGrid1.RefreshDBGrid(ds);
            cDataGrid1.AllowDelete(true);
            cDataGrid1.AllowEdit(true);
            cDataGrid1.AllowNew(false);
        }

        /// <summary>
        /// Returns InitFP when its table 0 has rows. Otherwise it runs SP_GetTwInvoiceBy followed
        /// by the bill prefix, with AttrOS_NO as argument; for example, AttrType "3" calls
        /// SP_GetTwInvoiceByPB.
        /// </summary>
        private PriratecDataSet GetTwInvoice()
        {
            if (this.InitFP != null)
            {
                if (this.InitFP.Tables[0].Rows.Count > 0)
                {
                    return this.InitFP;
                }
            }
            PriratecDataSet tmp_ZRD = null;
            string sql = "exec SP_GetTwInvoiceBy" + GetBil_ID() + " '" + SqlValue(AttrOS_NO) + "'";
            tmp_ZRD = GetDataSet(sql);
            return tmp_ZRD;
        }

        /// <summary>
        /// Maps AttrType to the bill prefix: 1 SB, 2 SD, 3 PB, 4 PD, 5 TC, 6 DT. Any other value
        /// gives an empty string.
        /// </summary>
        private string GetBil_ID()
        {
            string tmp_BIL_ID = string.Empty;
            switch (AttrType)
            {
                case "1": tmp_BIL_ID = "SB"; break;
                case "2": tmp_BIL_ID = "SD"; break;
                case "3": tmp_BIL_ID = "PB"; break;
                case "4": tmp_BIL_ID = "PD"; break;
                case "5": tmp_BIL_ID = "TC"; break;
                case "6": tmp_BIL_ID = "DT"; break;
            }
            return tmp_BIL_ID;
        }

        /// <summary>
        /// Maps AttrType to its ZRFP table: 1 and 2 to TF_PSS_ZRFP, 3 and 4 to TF_PSS_ZRFP1, 5 and
        /// 6 to TF_TB_ZRFP.
        /// </summary>
        private string GetZRFP_TabName()
        {
            string tmp_TabName = string.Empty;
            switch (AttrType)
            {
                case "1": case "2": tmp_TabName = "TF_PSS_ZRFP"; break;
                case "3": case "4": tmp_TabName = "TF_PSS_ZRFP1"; break;
                case "5": tmp_TabName = "TF_TB_ZRFP"; break;
                case "6": tmp_TabName = "TF_TB_ZRFP"; break;
            }
            return tmp_TabName;
        }

        /// <summary>
        /// Bill-id column of that table: PS_ID for types 1 to 4, TB_ID for 5 and 6.
        /// </summary>
        private string GetZRFP_ID()
        {
            string tmp_TabName = string.Empty;
            switch (AttrType)
            {
                case "1": case "2": tmp_TabName = "PS_ID"; break;
                case "3": case "4": tmp_TabName = "PS_ID"; break;
                case "5": tmp_TabName = "TB_ID"; break;
                case "6": tmp_TabName = "TB_ID"; break;
            }
            return tmp_TabName;
        }

        /// <summary>
        /// Bill-number column of that table: PS_NO for types 1 to 4, TB_NO for 5 and 6.
        /// </summary>
        private string GetZRFP_NO()
        {
            string tmp_TabName = string.Empty;
            switch (AttrType)
            {
                case "1": case "2": tmp_TabName = "PS_NO"; break;
                case "3": case "4": tmp_TabName = "PS_NO"; break;
                case "5": tmp_TabName = "TB_NO"; break;
                case "6": tmp_TabName = "TB_NO"; break;
            }
            return tmp_TabName;
        }

        public void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus)
        {
        }

        /// <summary>
        /// For FP_TYPE 1 or 4, sets each detail row's YZRAMT to what the ZRFP table holds for its
        /// invoice and PS_ID/PS_NO from other bills. It then derives the YZ net and tax columns
        /// through CalculateAMTByYZR.
        /// </summary>
        private void UpdateGridZRD1(DataTable tf_pss, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "1" || FP_TYPE == "4")
            {
                DataTable dt = tf_pss;
                if (dt == null)
                {
                    return;
                }
                string PS_ID = string.Empty;
                string PS_NO = string.Empty;
                string INV_NO = string.Empty;
                decimal pcdValue_Nsa = 0.00000000M;
                decimal pcdValue_Date = 0.00000000M;
                string SQL = string.Empty;
                PriratecDataSet ds = null;
                string _TabName = GetZRFP_TabName();
                string _NO = GetZRFP_NO();
                Dictionary<string, decimal> ZR_FPINFO = new Dictionary<string, decimal>();
                for (int i = 0, l = dt.Rows.Count; i < l; i++)
                {
                    PS_ID = dt.Rows[i]["PS_ID"].ToString();
                    PS_NO = dt.Rows[i]["PS_NO"].ToString();
                    INV_NO = dt.Rows[i]["INV_NO"].ToString();
                    // One batch of three queries: whether this bill has a row for the invoice and
                    // order, the total recorded by all bills, and the total recorded by this bill.
                    SQL = "select 1 from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  BIL_ID='" + SqlValue(PS_ID) + "' and BIL_NO ='" + SqlValue(PS_NO) + "';";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where INV_NO='" + SqlValue(INV_NO) + "' and  BIL_ID='" + SqlValue(PS_ID) + "' and BIL_NO ='" + SqlValue(PS_NO) + "';";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  BIL_ID='" + SqlValue(PS_ID) + "' and BIL_NO ='" + SqlValue(PS_NO) + "';";
                    ds = GetDataSet(SQL);
                    // If this bill has no row, YZRAMT is the full total. Otherwise this bill's own
                    // share is removed, because UpdateINV_NO shows it in BC_ZRAMT. For example, a
                    // total of 300 with 100 from this bill gives YZRAMT 200.
                    if (ds != null && ds.Tables[0].Rows.Count == 0)
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                    else
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        if (!ZR_FPINFO.ContainsKey(INV_NO))
                        {
                            pcdValue_Date = CommonHelper.Convert2Decimal(ds.Tables[2].Rows[0][0]);
                            pcdValue_Nsa -= pcdValue_Date;
                            ZR_FPINFO.Add(INV_NO, pcdValue_Nsa);
                        }
                        else
                        {
                            pcdValue_Date = CommonHelper.Convert2Decimal(ds.Tables[2].Rows[0][0]);
                            pcdValue_Nsa -= pcdValue_Date;
                            ZR_FPINFO[INV_NO] = pcdValue_Nsa;
                        }
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                }
            }
        }

        /// <summary>
        /// FP_TYPE 2 version. It uses the same three queries and rule, keyed by INV_NO and
        /// INV_BIL_ID/INV_BIL_NO instead of PS_ID/PS_NO.
        /// </summary>
        private void UpdateGridZRD2(DataTable tf_pss, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "2")
            {
                DataTable dt = tf_pss;
                if (dt == null)
                {
                    return;
                }
                string INV_BIL_ID = string.Empty;
                string INV_BIL_NO = string.Empty;
                string INV_NO = string.Empty;
                decimal pcdValue_Nsa = 0.00000000M;
                decimal pcdValue_Date = 0.00000000M;
                string SQL = string.Empty;
                PriratecDataSet ds = null;
                string _TabName = GetZRFP_TabName();
                string _NO = GetZRFP_NO();
                Dictionary<string, decimal> ZR_FPINFO = new Dictionary<string, decimal>();
                for (int i = 0, l = dt.Rows.Count; i < l; i++)
                {
                    INV_NO = dt.Rows[i]["INV_NO"].ToString();
                    INV_BIL_ID = dt.Rows[i]["INV_BIL_ID"].ToString();
                    INV_BIL_NO = dt.Rows[i]["INV_BIL_NO"].ToString();
                    SQL = "select 1 from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "';";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "';";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "';";
                    ds = GetDataSet(SQL);
                    if (ds != null && ds.Tables[0].Rows.Count == 0)
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                    else
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        pcdValue_Date = CommonHelper.Convert2Decimal(ds.Tables[2].Rows[0][0]);
                        pcdValue_Nsa -= pcdValue_Date;
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                }
            }
        }

        /// <summary>
        /// FP_TYPE 3 version, keyed like type 2 by INV_NO and INV_BIL_ID/INV_BIL_NO.
        /// </summary>
        private void UpdateGridZRD3(DataTable tf_pss, string FP_TYPE, decimal ps_tax)
        {
            if (FP_TYPE == "3")
            {
                DataTable dt = tf_pss;
                if (dt == null)
                {
                    return;
                }
                string PS_ID = string.Empty;
                string PS_NO = string.Empty;
                string INV_BIL_ID = string.Empty;
                string INV_BIL_NO = string.Empty;
                string INV_NO = string.Empty;
                decimal pcdValue_Nsa = 0.00000000M;
                decimal pcdValue_Date = 0.00000000M;
                string SQL = string.Empty;
                PriratecDataSet ds = null;
                string _TabName = GetZRFP_TabName();
                string _NO = GetZRFP_NO();
                Dictionary<string, decimal> ZR_FPINFO = new Dictionary<string, decimal>();
                for (int i = 0, l = dt.Rows.Count; i < l; i++)
                {
                    PS_ID = dt.Rows[i]["PS_ID"].ToString();
                    PS_NO = dt.Rows[i]["PS_NO"].ToString();
                    INV_NO = dt.Rows[i]["INV_NO"].ToString();
                    INV_BIL_ID = dt.Rows[i]["INV_BIL_ID"].ToString();
                    INV_BIL_NO = dt.Rows[i]["INV_BIL_NO"].ToString();
                    SQL = "select 1 from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "'";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "'";
                    SQL += "select sum(ISNULL(AMTN_NET,0)+ISNULL(TAX,0)) from " + _TabName + "  where " + _NO + "='" + SqlValue(txt_bil_NO.Text) + "' and INV_NO='" + SqlValue(INV_NO) + "' and  INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' and INV_BIL_NO ='" + SqlValue(INV_BIL_NO) + "'";
                    ds = GetDataSet(SQL);
                    if (ds != null && ds.Tables[0].Rows.Count == 0)
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                    else
                    {
                        pcdValue_Nsa = CommonHelper.Convert2Decimal(ds.Tables[1].Rows[0][0]);
                        pcdValue_Date = CommonHelper.Convert2Decimal(ds.Tables[2].Rows[0][0]);
                        pcdValue_Nsa -= pcdValue_Date;
                        dt.Rows[i]["QTY"] = "1";
                        dt.Rows[i]["UP"] = pcdValue_Nsa;
                        dt.Rows[i]["YZRAMT"] = pcdValue_Nsa;
                        dt.Rows[i]["TAX_RTO"] = ps_tax;
                        DataRow drZR = dt.Rows[i];
                        CalculateAMTByYZR(drZR, UFChangeMode.AMT);
                    }
                }
            }
        }

        /// <summary>
        /// True when the AttrType's ZRFP table already holds any row for this bill. It is queried
        /// again on every read, and any count other than "0" counts as saved.
        /// </summary>
        private bool IsSaveZR
        {
            get
            {
                string _TabName = GetZRFP_TabName();
                string _ID = GetZRFP_ID();
                string _NO = GetZRFP_NO();
                // AttrBil_NO is quote-escaped, while the prefix from GetBil_ID is one of the fixed
                // values in its switch.
                string SQL = "select count(*) from " + _TabName + "  where " + _ID + "='" + GetBil_ID() + "' and " + _NO + " ='" + SqlValue(AttrBil_NO) + "'";
                string val = CommonHelper.GetString(SQL);
                if (val == "0")
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Loads this bill's saved ZRFP rows and writes each one back onto its detail row:
        /// BC_AMTN_NET and BC_TAX as stored, and BC_ZRAMT and UP as their sum. For example, 95.24
        /// and 4.76 give 100.
        /// </summary>
        private void UpdateINV_NO(DataTable tf_pss)
        {
            if (tf_pss == null)
            {
                return;
            }
            string _TabName = GetZRFP_TabName();
            string _ID = GetZRFP_ID();
            string _NO = GetZRFP_NO();
            string SQL = "select * from " + _TabName + "  where " + _ID + "='" + GetBil_ID() + "' and " + _NO + " ='" + SqlValue(AttrBil_NO) + "'";
            PriratecDataSet ds = GetDataSet(SQL);
            DataTable dtZRD = ds.Tables[0];
            if (dtZRD == null || dtZRD.Rows.Count == 0)
            {
                return;
            }
            string PS_ID = string.Empty;
            string PS_NO = string.Empty;
            string INV_NO = string.Empty;
            string INV_BIL_ID = string.Empty;
            string INV_BIL_NO = string.Empty;
            string PRE_ITM = string.Empty;
            DataRow[] drsZRD_master = dtZRD.Select();
            DataRow[] userows = null;
            decimal thiszr = 0.00000000M;
            for (int i = 0, l = drsZRD_master.Length; i < l; i++)
            {
                // For types 5 and 6, the saved row's bill columns are TB_ID/TB_NO instead of
                // PS_ID/PS_NO.
                if (AttrType == "5" || AttrType == "6")
                {
                    PS_ID = drsZRD_master[i]["TB_ID"].ToString();
                    PS_NO = drsZRD_master[i]["TB_NO"].ToString();
                }
                else
                {
                    PS_ID = drsZRD_master[i]["PS_ID"].ToString();
                    PS_NO = drsZRD_master[i]["PS_NO"].ToString();
                }
                INV_NO = drsZRD_master[i]["INV_NO"].ToString();
                string BIL_ITM = drsZRD_master[i]["BIL_ITM"].ToString();
                INV_BIL_ID = drsZRD_master[i]["INV_BIL_ID"].ToString();
                INV_BIL_NO = drsZRD_master[i]["INV_BIL_NO"].ToString();
                PRE_ITM = drsZRD_master[i]["PRE_ITM"].ToString();
                if (AttrType == "1" || AttrType == "2" || AttrType == "3" || AttrType == "4")
                {
                    // Matches on INV_NO, INV_BIL_ID, INV_BIL_NO and INV_ITM equal to the saved
                    // PRE_ITM. Only the first match is written.
                    userows = tf_pss.Select("INV_NO='" + INV_NO + "' and INV_BIL_ID = '" + INV_BIL_ID + "'  and INV_BIL_NO = '" + INV_BIL_NO + "'  and INV_ITM = '" + PRE_ITM + "'");
                }
                else if (AttrType == "5" || AttrType == "6")
                {
                    userows = tf_pss.Select(" INV_NO='" + INV_NO + "' and INV_BIL_ID = '" + INV_BIL_ID + "'  and INV_BIL_NO = '" + INV_BIL_NO + "'  and INV_ITM = '" + PRE_ITM + "'");
                }
                if (userows != null && userows.Length > 0)
                {
                    userows[0]["BC_AMTN_NET"] = drsZRD_master[i]["AMTN_NET"];
                    userows[0]["BC_TAX"] = drsZRD_master[i]["TAX"];
                    thiszr = CommonHelper.Convert2Decimal(drsZRD_master[i]["AMTN_NET"]) + CommonHelper.Convert2Decimal(drsZRD_master[i]["TAX"]);
                    userows[0]["BC_ZRAMT"] = thiszr;
                    userows[0]["UP"] = thiszr;
                }
            }
        }

        /// <summary>
        /// Builds AttrZR_Data from the caller's tables. oldData supplies the schema, and each
        /// newData row whose SO_NO and SO_ITM exist in oldData becomes a source line, with SO_AMT
        /// taken from newData's AMT. It has to run before the form loads, because BindGrid (for
        /// type 3), UpdateGridFPYE and the compute button read AttrZR_Data.
        /// </summary>
        public void Set_ZR_Data(DataTable newData, DataTable oldData)
        {
            string OS_ID = string.Empty;
            string OS_NO = string.Empty;
            int SO_ITM = 0;
            decimal amt = 0.00000000M;
            AttrZR_Data = new DataTable("ZR_AMT");
            AttrZR_Data = oldData.Clone();
            // QTY and QTY1 are added only when newData has them. UP and UP_QTY1 are always added,
            // typed as decimal.
            if ((newData.Columns.Contains("QTY") && !AttrZR_Data.Columns.Contains("QTY")))
                AttrZR_Data.Columns.Add("QTY", typeof(decimal));
            if ((newData.Columns.Contains("QTY1") && !AttrZR_Data.Columns.Contains("QTY1")))
                AttrZR_Data.Columns.Add("QTY1", typeof(decimal));
            if (!AttrZR_Data.Columns.Contains("UP"))
                AttrZR_Data.Columns.Add("UP", typeof(decimal));
            if (!AttrZR_Data.Columns.Contains("UP_QTY1"))
                AttrZR_Data.Columns.Add("UP_QTY1", typeof(decimal));
            DataRow[] drOldData = null;
            DataRow dr = null;
            for (int i = 0, l = newData.Rows.Count; i < l; i++)
            {
                // Types 5 and 6 use the fixed SO_ID TB and take the number from TB_NO. Other types
                // read OS_ID/OS_NO.
                if (AttrType == "5" || AttrType == "6")
                {
                    OS_ID = "TB";
                    OS_NO = newData.Rows[i]["TB_NO"].ToString();
                }
                else
                {
                    OS_ID = newData.Rows[i]["OS_ID"].ToString();
                    OS_NO = newData.Rows[i]["OS_NO"].ToString();
                }

                SO_ITM = CommonHelper.Convert2Int(newData.Rows[i]["SO_ITM"].ToString());
                amt = CommonHelper.Convert2Decimal(newData.Rows[i]["AMT"].ToString());
                // Rows of newData with no SO_NO/SO_ITM match in oldData are dropped.
                drOldData = oldData.Select("SO_NO='" + OS_NO + "' and SO_ITM='" + SO_ITM + "'");
                if (drOldData.Length > 0)
                {
                    dr = AttrZR_Data.NewRow();
                    dr["SO_ID"] = OS_ID;
                    dr["SO_NO"] = OS_NO;
                    dr["SO_ITM"] = SO_ITM;
                    dr["SO_AMT"] = amt;
                    dr["QTY"] = newData.Rows[i]["QTY"];
                    dr["QTY1"] = newData.Rows[i]["QTY1"];
                    // For type 6, UP and UP_QTY1 stay null.
                    if (AttrType != "6")//##非否定式##
                    {
                        dr["UP"] = newData.Rows[i]["UP"];
                        dr["UP_QTY1"] = newData.Rows[i]["UP_QTY1"];
                    }
                    AttrZR_Data.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Runs raw SQL through the remoting query service, passed under the SQLSTRING key.
        /// </summary>
        private PriratecDataSet GetDataSet(string sql)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("SQLSTRING", sql);
            return CDataSetDataManager.GetDataSet("Query_Service.rem", param);
        }

        /// <summary>
        /// Runs the query, renames the result tables in order to the given names, and accepts
        /// changes so every row starts unchanged. Passing more names than tables makes the indexer
        /// throw.
        /// </summary>
        private PriratecDataSet GetDataSet(string sql, string[] tableName)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("SQLSTRING", sql);
            PriratecDataSet dataSet = CDataSetDataManager.GetDataSet("Query_Service.rem", param);
            for (int i = 0; i < tableName.Length; i++)
            {
                dataSet.Tables[i].TableName = tableName[i];
            }
            dataSet.AcceptChanges();
            return dataSet;
        }

        /// <summary>
        /// Sums BC_ZRAMT, BC_AMTN_NET and BC_TAX over every row of table 1 and writes the totals,
        /// rounded to POI_TAX places, into the footer. For example, rows of 60 and 40 show 100. A
        /// missing data set or an empty table leaves the footer unchanged.
        /// </summary>
        private void Count_BC_ZR_AMT()
        {
            PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
            if (tmp_ZRD == null)
            {
                return;
            }
            int ip = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
            DataTable tmp_FP = tmp_ZRD.Tables[1];
            if (tmp_FP.Rows.Count == 0)
            {
                return;
            }
            decimal tmp_curr_zr_amt = 0.0M;
            decimal tmp_curr_zr_amt_net = 0.0M;
            decimal tmp_curr_zr_tax = 0.0M;
            for (int i = 0; i < tmp_FP.Rows.Count; i++)
            {
                tmp_curr_zr_amt += CommonHelper.Convert2Decimal(tmp_FP.Rows[i]["BC_ZRAMT"].ToString());
                tmp_curr_zr_amt_net += CommonHelper.Convert2Decimal(tmp_FP.Rows[i]["BC_AMTN_NET"].ToString());
                tmp_curr_zr_tax += CommonHelper.Convert2Decimal(tmp_FP.Rows[i]["BC_TAX"].ToString());
            }
            // Math.Round on a decimal rounds halves to even, so 2.345 at 2 places shows 2.34.
            txt_BC_ZRAMT.Text = Math.Round(tmp_curr_zr_amt, ip).ToString();
            txt_BC_AMTN_NET.Text = Math.Round(tmp_curr_zr_amt_net, ip).ToString();
            txt_BC_TAX.Text = Math.Round(tmp_curr_zr_tax, ip).ToString();
        }

        /// <summary>
        /// Recomputes balances after an edit, but only when each source order maps to at most one
        /// invoice and FP_TYPE is 1, 2 or 3. For type 4, the balances are left as they are.
        /// </summary>
        private void UpdateGridFPYE()
        {
            PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
            if (tmp_ZRD == null)
            {
                return;
            }
            int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
            DataTable tmp_FP = tmp_ZRD.Tables[1];
            if (tmp_FP.Rows.Count == 0)
            {
                return;
            }
            DataTable dt = GetZrTab();
            DataRow[] drs = dt.Select();
            DataRow[] drInvNo = null;
            string ps_ID = string.Empty;
            string ps_NO = string.Empty;
            int INV_NO_LEN = 0;
            bool IsCount = false;
            //检查当前单据是否，分次开票 是的单据 不涉及发票折让 开票额 计算，一行 请不要计算！
            for (int i = 0, l = drs.Length; i < l; i++)
            {
                ps_ID = drs[i]["SO_ID"].ToString();
                ps_NO = drs[i]["SO_NO"].ToString();
                drInvNo = tmp_FP.Select("PS_ID='" + ps_ID + "' and  PS_NO='" + ps_NO + "'");
                INV_NO_LEN = GetINVNOLen(drInvNo);
                // A single order spread over several invoices cancels the recomputation for the
                // whole table.
                if (INV_NO_LEN > 1)
                {
                    IsCount = true;
                }
            }
            if (IsCount)
            {
                return;
            }
            string FP_TYPE = string.Empty;
            FP_TYPE = tmp_FP.Rows[0]["FP_TYPE"].ToString();
            if (FP_TYPE == "1" || FP_TYPE == "2" || FP_TYPE == "3")//##非否定式##开票额 计算
            {
                ComputePFYE(tmp_FP, POI_TAX);
            }
        }

        /// <summary>
        /// Used at load. It recomputes balances whenever detail rows exist, whatever the FP_TYPE
        /// and however orders map to invoices.
        /// </summary>
        private void UpdateGridFPYEByInit()//##非否定式 未修发票余额
        {
            //开票额 算法
            PriratecDataSet tmp_ZRD = cDataGrid1.DataSource as PriratecDataSet;
            if (tmp_ZRD == null)
            {
                return;
            }
            int POI_TAX = CompHelper.Information.DecimalDigitsInfo.System.POI_TAX;
            DataTable tmp_FP = tmp_ZRD.Tables[1];
            if (tmp_FP.Rows.Count == 0)
            {
                return;
            }
            DataTable dt = GetZrTab();
            DataRow[] drs = dt.Select();
            string FP_TYPE = string.Empty;
            FP_TYPE = tmp_FP.Rows[0]["FP_TYPE"].ToString();
            {
                ComputePFYE(tmp_FP, POI_TAX);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the named grid columns. columnType picks the column class, TextBox or
        /// DateTime, and names that are missing or of another class are skipped. The cDataGrid1
        /// parameter hides the field of the same name.
        /// </summary>
        private void SetColumnReadOnly(string columnType, CDataGrid cDataGrid1, params string[] readonlyColumns)
        {
            switch (columnType)
            {
                case "TextBox":
                    for (int i = 0; i < readonlyColumns.Length; ++i)
                    {
                        CGridTextBoxColumn cGridColumn = cDataGrid1.DBGridTableStyle.GridColumnStyles[readonlyColumns[i]] as CGridTextBoxColumn;
                        if (cGridColumn != null)
                        {
                            cGridColumn.ReadOnly = true;
                        }
                    }
                    break;

                case "DateTime":
                    for (int i = 0; i < readonlyColumns.Length; ++i)
                    {
                        CGridDateTimeColumn cGridColumn = cDataGrid1.DBGridTableStyle.GridColumnStyles[readonlyColumns[i]] as CGridDateTimeColumn;
                        if (cGridColumn != null)
                        {
                            cGridColumn.ReadOnly = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a four-row table holding the bill number and compute button, the detail
        /// grid, two rows of totals, and the command bar. It wires txt_Count.Click, the grid's
        /// AfterRefresh and MouseClick, the command bar's CmdButton and the form's Load. The grid's
        /// DisplayFields and HideFields lists decide which detail columns appear.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cPanel1 = new CPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txt_bil_NO = new CTextBox();
            this.txt_Count = new CButtonXP();
            this.cLabel1 = new CLabel();
            this.cPanel2 = new CPanel();
            this.cDataGrid1 = new CDataGrid();
            this.cPanel3 = new CPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_AMTN = new System.Windows.Forms.TextBox();
            this.txt_BC_ZRAMT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_AMTN_NET = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_BC_AMTN_NET = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_TAX = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_BC_TAX = new System.Windows.Forms.TextBox();
            this.cPanel4 = new CPanel();
            this.cCmdButton1 = new CCmdButton();
            this.cPanel5 = new CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cPanel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cPanel4, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(953, 491);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel3);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(13, 8);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 0);
            this.cPanel1.Size = new System.Drawing.Size(927, 37);
            this.cPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableLayoutPanel3.Controls.Add(this.txt_bil_NO, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.txt_Count, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(10, 5);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(907, 32);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // txt_bil_NO
            // 
            this.txt_bil_NO.BackColor = System.Drawing.SystemColors.Control;
            this.txt_bil_NO.BorderColor = System.Drawing.Color.Empty;
            this.txt_bil_NO.FormatNullText = true;
            this.txt_bil_NO.Location = new System.Drawing.Point(103, 3);
            this.txt_bil_NO.Name = "txt_bil_NO";
            this.txt_bil_NO.ReadOnly = true;
            this.txt_bil_NO.Size = new System.Drawing.Size(100, 21);
            this.txt_bil_NO.TabIndex = 1;
            // 
            // txt_Count
            // 
            this.txt_Count.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.txt_Count.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txt_Count.Location = new System.Drawing.Point(789, 3);
            this.txt_Count.Name = "txt_Count";
            this.txt_Count.Size = new System.Drawing.Size(115, 26);
            this.txt_Count.TabIndex = 2;
            this.txt_Count.Text = "计算本次折让金额";
            this.txt_Count.UseVisualStyleBackColor = true;
            this.txt_Count.Click += new System.EventHandler(this.txt_Count_Click);
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Location = new System.Drawing.Point(35, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(62, 32);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "单据号码";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.cDataGrid1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(13, 51);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(927, 337);
            this.cPanel2.TabIndex = 1;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoColumnWidth = true;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisplayFields = "PS_NO\nPRE_ITM\nMINV_NO\nINV_NO\nINV_ID\nINV_BOOK\nINV_DD\nINV_YM\nTAX_ID1\nKPAMT\nYZR" +
    "AMT\nFP_YE\nBC_ZRAMT\nBC_AMTN_NET\nBC_TAX\nREM";
            this.cDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.HideFields = "FP_TYPE\nROWNUM\nPS_ID\nSO_ITM\nPRD_NO\nQTY\nQTY1\nUP\nUP_QTY1\nAMTN_NET\nTAX_RTO\n" +
    "DIS_CNT\nAMT_DIS_CNT\nUP_SALE\nAMTN_SALE\nINV_BIL_ID\nINV_BIL_NO\nINV_ITM\nSAL_ADR\nF" +
    "P_AMT\nKPAMT_IT";
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.cDataGrid1.Margin = new System.Windows.Forms.Padding(0);
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "COMMON.INV";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.Size = new System.Drawing.Size(927, 337);
            this.cDataGrid1.TabIndex = 0;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            this.cDataGrid1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cDataGrid1_MouseClick);
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel3.Controls.Add(this.tableLayoutPanel2);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel3.Location = new System.Drawing.Point(13, 394);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(927, 56);
            this.cPanel3.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txt_AMTN, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_BC_ZRAMT, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_AMTN_NET, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txt_BC_AMTN_NET, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.label5, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txt_TAX, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.txt_BC_TAX, 5, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(927, 56);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "单据金额";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "本次折让金额";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // txt_AMTN
            // 
            this.txt_AMTN.Location = new System.Drawing.Point(103, 3);
            this.txt_AMTN.Name = "txt_AMTN";
            this.txt_AMTN.ReadOnly = true;
            this.txt_AMTN.Size = new System.Drawing.Size(100, 21);
            this.txt_AMTN.TabIndex = 1;
            // 
            // txt_BC_ZRAMT
            // 
            this.txt_BC_ZRAMT.Location = new System.Drawing.Point(103, 31);
            this.txt_BC_ZRAMT.Name = "txt_BC_ZRAMT";
            this.txt_BC_ZRAMT.ReadOnly = true;
            this.txt_BC_ZRAMT.Size = new System.Drawing.Size(100, 21);
            this.txt_BC_ZRAMT.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(350, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "未税金额";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.UseCompatibleTextRendering = true;
            // 
            // txt_AMTN_NET
            // 
            this.txt_AMTN_NET.Location = new System.Drawing.Point(412, 3);
            this.txt_AMTN_NET.Name = "txt_AMTN_NET";
            this.txt_AMTN_NET.ReadOnly = true;
            this.txt_AMTN_NET.Size = new System.Drawing.Size(100, 21);
            this.txt_AMTN_NET.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(350, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 28);
            this.label4.TabIndex = 0;
            this.label4.Text = "本次未税";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.UseCompatibleTextRendering = true;
            // 
            // txt_BC_AMTN_NET
            // 
            this.txt_BC_AMTN_NET.Location = new System.Drawing.Point(412, 31);
            this.txt_BC_AMTN_NET.Name = "txt_BC_AMTN_NET";
            this.txt_BC_AMTN_NET.ReadOnly = true;
            this.txt_BC_AMTN_NET.Size = new System.Drawing.Size(100, 21);
            this.txt_BC_AMTN_NET.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(685, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 28);
            this.label5.TabIndex = 0;
            this.label5.Text = "税额";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.UseCompatibleTextRendering = true;
            // 
            // txt_TAX
            // 
            this.txt_TAX.Location = new System.Drawing.Point(721, 3);
            this.txt_TAX.Name = "txt_TAX";
            this.txt_TAX.ReadOnly = true;
            this.txt_TAX.Size = new System.Drawing.Size(100, 21);
            this.txt_TAX.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(659, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "本次税额";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.UseCompatibleTextRendering = true;
            // 
            // txt_BC_TAX
            // 
            this.txt_BC_TAX.Location = new System.Drawing.Point(721, 31);
            this.txt_BC_TAX.Name = "txt_BC_TAX";
            this.txt_BC_TAX.ReadOnly = true;
            this.txt_BC_TAX.Size = new System.Drawing.Size(100, 21);
            this.txt_BC_TAX.TabIndex = 2;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel4.Controls.Add(this.cCmdButton1);
            this.cPanel4.Controls.Add(this.cPanel5);
            this.cPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel4.Location = new System.Drawing.Point(10, 453);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(933, 33);
            this.cPanel4.TabIndex = 3;
            // 
            // cCmdButton1
            // 
            this.cCmdButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cCmdButton1.btnAddVisible = false;
            this.cCmdButton1.btnAssistVisible = false;
            this.cCmdButton1.btnAuditVisible = false;
            this.cCmdButton1.btnCloseVisible = true;
            this.cCmdButton1.btnCopyVisible = false;
            this.cCmdButton1.btnCustom2Visible = false;
            this.cCmdButton1.btnCustomVisible = false;
            this.cCmdButton1.btnDelVisible = true;
            this.cCmdButton1.btnExportVisible = false;
            this.cCmdButton1.btnFindVisible = false;
            this.cCmdButton1.btnHelpVisible = false;
            this.cCmdButton1.btnImportVisible = false;
            this.cCmdButton1.btnInvalidType = EInvalidType.SO;
            this.cCmdButton1.btnInvalidVisible = true;
            this.cCmdButton1.btnPrintVisible = true;
            this.cCmdButton1.btnPropertyVisible = false;
            this.cCmdButton1.btnSaveVisible = true;
            this.cCmdButton1.btnSaveWarringText = "";
            this.cCmdButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.cCmdButton1.Location = new System.Drawing.Point(541, 0);
            this.cCmdButton1.Name = "cCmdButton1";
            this.cCmdButton1.Size = new System.Drawing.Size(392, 33);
            this.cCmdButton1.TabIndex = 3;
            this.cCmdButton1.CmdButton += new CmdButtonEventHandler(this.cCmdButton1_CmdButton);
            // 
            // cPanel5
            // 
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.cPanel5.Location = new System.Drawing.Point(0, 0);
            this.cPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(300, 33);
            this.cPanel5.TabIndex = 0;
            // 
            // CMINVNoInputDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(953, 491);
            this.Controls.Add(this.tableLayoutPanel1);
            this.InitializeFieldDesign = false;
            this.Name = "CMINVNoInputDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.CMINVNoInputDetail_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// IDesDesign member: converts this form into a design-view container.
        /// </summary>
        public DesContainerControl GetDesignView()
        {
            return DesManagement.ConvertFromWindows(this);
        }

        /// <summary>
        /// IDesDesign member: the form is its own container.
        /// </summary>
        public System.Windows.Forms.Control GetContainer()
        {
            return this;
        }

        #region ## non-allowance specific ##

        /// <summary>
        /// Removes from the given table every row matching SO_ID, SO_NO and SO_ITM. A null or empty
        /// table is left alone. Matching rows are collected first and then removed, so the loop
        /// walks a fixed array.
        /// </summary>
        public static void AttrZR_DataByDelete(DataTable AttrZR_Data, string SO_ID, string SO_NO, string SO_ITM)
        {
            if (AttrZR_Data == null)
            {
                return;
            }
            if (AttrZR_Data.Rows.Count == 0)
            {
                return;
            }
            DataRow[] dr = AttrZR_Data.Select("SO_ID='" + SO_ID + "' and SO_NO='" + SO_NO + "' and SO_ITM = '" + SO_ITM + "'");
            for (int i = 0, l = dr.Length; i < l; i++)
            {
                AttrZR_Data.Rows.Remove(dr[i]);
            }
        }

        /// <summary>
        /// Joins distinct SO_NO values with commas in first-seen order; for example, SO1, SO2, SO1
        /// gives "SO1,SO2". A null table gives an empty string.
        /// </summary>
        public static string GetFP_OS_NO(DataTable AttrZR_Data)
        {
            string OS_NO = string.Empty;
            if (AttrZR_Data == null)
            {
                return OS_NO;
            }
            List<string> uniqueList = new List<string>();
            for (int i = 0; i < AttrZR_Data.Rows.Count; i++)
            {
                if (!uniqueList.Contains(AttrZR_Data.Rows[i]["SO_NO"].ToString()))
                {
                    uniqueList.Add(AttrZR_Data.Rows[i]["SO_NO"].ToString());
                }
            }
            OS_NO = string.Join(",", uniqueList.ToArray());
            return OS_NO;
        }

        /// <summary>
        /// True when TF_PSS_ZRFP holds rows for the invoice number, or, when that argument is
        /// empty, for the invoice bill number. Both empty gives false without a query. Both
        /// arguments must be non-null.
        /// </summary>
        public static bool GetZrdIsSaveByXX(string INV_BIL_NO, string INV_NO)
        {
            bool result = false;
            string INV_BIL_ID = string.Empty;
            string sql = string.Empty;
            if (INV_BIL_NO.Length > 0)
            {
                // The bill id is taken as the first two characters of INV_BIL_NO.
                INV_BIL_ID = INV_BIL_NO.Substring(0, 2);
                sql = "SELECT COUNT(0) FROM TF_PSS_ZRFP " +
                             "where INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' AND INV_BIL_NO='" + SqlValue(INV_BIL_NO) + "' ";
            }
            if (INV_NO.Length > 0)
            {
                // A non-empty INV_NO replaces the bill-number query, so INV_NO wins when both are
                // given.
                sql = "SELECT count(0) FROM TF_PSS_ZRFP " +
                       "where INV_NO='" + SqlValue(INV_NO) + "' ";
            }
            if (sql.Length > 0)
            {
                // The prefix returns 0 when sysobjects has no user table named TF_PSS_ZRFP, so
                // such a database answers false instead of raising an error.
                sql = "if not exists (select * from sysobjects where name='TF_PSS_ZRFP' AND xtype='U')\r\n            BEGIN\r\n             SELECT 0; return;\r\n            end  " + sql;
                string val = CommonHelper.GetString(sql);
                result = CommonHelper.Convert2Int(val) > 0;
            }
            return result;
        }

        /// <summary>
        /// True when more than one INV_NO row with this number has INV_ID 32 or 39. An empty INV_NO
        /// gives false without a query.
        /// </summary>
        public static bool GetIsSaveByXX(string INV_BIL_NO, string INV_NO)
        {
            bool result = false;
            string sql = string.Empty;
            if (INV_NO.Length > 0)
            {
                sql = "SELECT count(0) FROM INV_NO " +
                       "where INV_NO='" + SqlValue(INV_NO) + "' AND INV_ID IN ('32','39')";
            }
            if (sql.Length > 0)
            {
                string val = CommonHelper.GetString(sql);
                // The count must be above 1, so a single matching row gives false.
                result = CommonHelper.Convert2Int(val) > 1;
            }
            return result;
        }

        /// <summary>
        /// Same as GetZrdIsSaveByXX, against TF_PSS_ZRFP1.
        /// </summary>
        public static bool GetZrdIsSaveByJX(string INV_BIL_NO, string INV_NO)
        {
            bool result = false;
            string INV_BIL_ID = string.Empty;
            string sql = string.Empty;
            if (INV_BIL_NO.Length > 0)
            {
                INV_BIL_ID = INV_BIL_NO.Substring(0, 2);
                sql = "SELECT COUNT(0) FROM TF_PSS_ZRFP1 " +
                             "where INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' AND INV_BIL_NO='" + SqlValue(INV_BIL_NO) + "' ";
            }
            if (INV_NO.Length > 0)
            {
                sql = "SELECT count(0) FROM TF_PSS_ZRFP1 " +
                       "where INV_NO='" + SqlValue(INV_NO) + "' ";
            }
            if (sql.Length > 0)
            {
                sql = "if not exists (select * from sysobjects where name='TF_PSS_ZRFP1' AND xtype='U')\r\n            BEGIN\r\n             SELECT 0; return;\r\n            end  " + sql;
                string val = CommonHelper.GetString(sql);
                result = CommonHelper.Convert2Int(val) > 0;
            }
            return result;
        }

        /// <summary>
        /// Same as GetZrdIsSaveByXX, against TF_TB_ZRFP.
        /// </summary>
        public static bool GetZrdIsSaveByTG(string INV_BIL_NO, string INV_NO)
        {
            bool result = false;
            string INV_BIL_ID = string.Empty;
            string sql = string.Empty;
            if (INV_BIL_NO.Length > 0)
            {
                INV_BIL_ID = INV_BIL_NO.Substring(0, 2);
                sql = "SELECT COUNT(0) FROM TF_TB_ZRFP " +//##非否定式##
                             "where INV_BIL_ID='" + SqlValue(INV_BIL_ID) + "' AND INV_BIL_NO='" + SqlValue(INV_BIL_NO) + "' ";
            }
            if (INV_NO.Length > 0)
            {
                sql = "SELECT count(0) FROM TF_TB_ZRFP " +//##非否定式##
                       "where INV_NO='" + SqlValue(INV_NO) + "' ";
            }
            if (sql.Length > 0)
            {
                sql = "if not exists (select * from sysobjects where name='TF_TB_ZRFP' AND xtype='U')\r\n            BEGIN\r\n             SELECT 0; return;\r\n            end  " + sql;
                string val = CommonHelper.GetString(sql);
                result = CommonHelper.Convert2Int(val) > 0;
            }
            return result;
        }

        /// <summary>
        /// Finds the first invoice number linked to the given bill numbers through TF_MON1, TF_MON,
        /// TF_LS and MF_LS. The first two characters of OS_NO pick the source: SA uses MF_PSS with
        /// RP_ID 1, PC uses MF_PSS with RP_ID 2, and TB uses MF_TB/TB_NO with RP_ID 2. Any other
        /// prefix keeps MF_PSS with RP_ID 1 and no PS_ID filter. OS_NO must be at least two
        /// characters long.
        /// </summary>
        public static string GetInvnoByDJ(string OS_NO)
        {
            string OS_ID = OS_NO.Substring(0, 2);
            string BIL_TABLE = "MF_PSS";
            string BIL_NO = "PS_NO";
            string rPID = "1";
            if (OS_ID == "SA")
            {
                rPID = "1";
            }
            if (OS_ID == "PC")
            {
                rPID = "2";
            }
            if (OS_ID == "TB")
            {
                rPID = "2";
                BIL_TABLE = "MF_TB";
                BIL_NO = "TB_NO";
            }
            string sql = string.Empty;
            // CHARINDEX(m.<no>, OS_NO) > 0 keeps bills whose number appears anywhere in OS_NO, so
            // a comma-joined list matches each bill in it. Only bills with AMTN_IRP above 0
            // qualify, and invoices whose Tax_ID2 is D are not joined.
            sql = "SELECT TOP 1 i.INV_NO FROM " + BIL_TABLE + " m " +
                        "inner JOIN TF_MON1 m1 on m.RP_NO=m1.RP_NO " +
                        "inner JOIN TF_MON m0 on m0.RP_NO=m1.IRP_NO " +
                        "LEFT JOIN TF_LS t ON m0.RP_NO=t.OS_NO " +
                        "LEFT JOIN MF_LS mt ON mt.LS_NO=t.LS_NO " +
                        "LEFT JOIN INV_NO i on i.BIL_NO=mt.LS_NO and isnull(i.Tax_ID2,0) !='D' " +
                        "where m.AMTN_IRP>0 AND m1.RP_ID=" + rPID + " AND CHARINDEX(m." + BIL_NO + ",'" + SqlValue(OS_NO) + "')>0";
            // Only the SA and PC prefixes add a PS_ID filter.
            if (OS_ID == "SA" || OS_ID == "PC")
            {
                sql += " AND m.PS_ID='" + OS_ID + "' ";
            }
            return CommonHelper.GetString(sql);
        }

        /// <summary>
        /// Invoice number for a bill through TF_LZ. The first query links on the bill number alone;
        /// the second also requires PRE_ITM = EST_ITM. Each returns at most one non-null INV_NO not
        /// marked D, and the two are combined with UNION ALL before CommonHelper.GetString reads
        /// the result.
        /// </summary>
        public static string GetInvnoByXX(string PS_NO)
        {
            string sql = "select TOP 1 i.INV_NO\r\n            from MF_PSS m\r\n            inner JOIN TF_PSS t on m.PS_ID=t.PS_ID and m.PS_NO=t.PS_NO\t\r\n            left JOIN TF_LZ lz on lz.CK_NO=t.PS_NO  \r\n            left JOIN INV_NO i on lz.LZ_ID=i.BIL_ID and lz.LZ_NO=i.BIL_NO and isnull(i.Tax_ID2,0) !='D'\r\n            WHERE CHARINDEX(t.PS_NO,'" + SqlValue(PS_NO) + "')>0 AND i.INV_NO IS NOT null\r\n            union ALL \r\n            select top 1 i.INV_NO \r\n            from MF_PSS m\r\n            inner JOIN TF_PSS t on m.PS_ID=t.PS_ID and m.PS_NO=t.PS_NO\r\n            left JOIN TF_LZ lz on lz.CK_NO=t.PS_NO and t.PRE_ITM=lz.EST_ITM\r\n            left JOIN INV_NO i on lz.LZ_ID=i.BIL_ID and lz.LZ_NO=i.BIL_NO and isnull(i.Tax_ID2,0) !='D'\r\n            WHERE CHARINDEX(lz.CK_NO,'" + SqlValue(PS_NO) + "')>0 AND i.INV_NO IS NOT null ";
            return CommonHelper.GetString(sql);
        }

        /// <summary>
        /// Same lookup through TF_LZ1, using inner joins, so only bills that have a link row and an
        /// invoice not marked D produce a value.
        /// </summary>
        public static string GetInvnoByJX(string PS_NO)
        {
            string sql = "select TOP 1 i.INV_NO\r\n            from MF_PSS m\r\n            inner JOIN TF_PSS t on m.PS_ID=t.PS_ID and m.PS_NO=t.PS_NO\r\n            inner JOIN TF_LZ1 lz on lz.PS_NO=t.PS_NO\r\n            inner JOIN INV_NO i on lz.LZ_ID=i.BIL_ID and lz.LZ_NO=i.BIL_NO and isnull(i.Tax_ID2,0) !='D'\r\n            WHERE CHARINDEX(t.PS_NO,'" + SqlValue(PS_NO) + "')>0 \r\n            union ALL \r\n            select top 1 i.INV_NO\r\n            from MF_PSS m\r\n            inner JOIN TF_PSS t on m.PS_ID=t.PS_ID and m.PS_NO=t.PS_NO\r\n            inner JOIN TF_LZ1 lz on lz.PS_NO=t.PS_NO and t.PRE_ITM=lz.EST_ITM\r\n            inner JOIN INV_NO i on lz.LZ_ID=i.BIL_ID and lz.LZ_NO=i.BIL_NO and isnull(i.Tax_ID2,0) !='D'\t\r\n            WHERE CHARINDEX(lz.PS_NO,'" + SqlValue(PS_NO) + "')>0 ";
            return CommonHelper.GetString(sql);
        }

        #endregion

        #region initialize value
        private PriratecDataSet InitDataSet
        {
            get;
            set;
        }
        #endregion
    }
}
