/*
 * Shows the open document lines behind one of nine quantity kinds for a single warehouse, product,
 * mark and batch, and returns the document id and number of the line the user double-clicks. The
 * caller sets WH, Prdt_NO, Prdt_Mark, Bat_NO and DType first; Load copies them into read-only text
 * boxes, builds the search condition list and runs a first query. GetSql picks an SQL template by
 * DType and fills it with those filters plus the user's search clause, and FindData loads the
 * result into cReportKEY1's EditDataSet under the grid's DataMember. SetFields and
 * cdg_AfterRefresh choose columns and headers for the same DType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;
using System.Data;

namespace Priratec.Windows.Forms
{
    public partial class CMWhPrdtDetail : CMForm
    {
        /// <summary>
        /// Selects which SQL template, search field list, display columns and header texts the form
        /// uses; every switch in this class has a case for each of the nine values. The numbers are
        /// given explicitly, so a value cast from an int keeps its meaning even if members are
        /// reordered.
        /// </summary>
        public enum DetailType
        {
            QTY_ON_PRC = 0,
            QTY_ON_RSV = 1,
            QTY_ON_WAY = 2,
            QTY_ON_ODR = 3,
            QTY_RK = 4,
            QTY_CK = 5,
            QTY_ZG = 6,
            QTY_SA = 7,
            QTY_SQ = 8,
        }
        /// <summary>
        /// Column names shown in the report grid, filled by SetFields for the current DType and
        /// handed to cReportKEY1 as one newline-separated string in KeyLoad; it stays null until
        /// SetFields runs.
        /// </summary>
        private string[] displayFieldsStr;
        /// <summary>
        /// Sort entries for the report, passed through KeyLoad in the same newline-joined form;
        /// every case of SetFields sets a single entry on BIL_NO.
        /// </summary>
        private string[] sortColumnsStr;
        private string[] hideFields;
        /// <summary>
        /// Warehouse code supplied by the caller before Load. InitFrm copies it into txtWH, and
        /// GetSql reads the text box, not this property, when it fills the warehouse slot {0} of
        /// whSql and prdtSql.
        /// </summary>
        public string WH { set; get; }
        /// <summary>
        /// Display text for the warehouse; txtWH_FormatString hands it back as the formatted value
        /// of txtWH.
        /// </summary>
        public string WH_Name { set; get; }
        /// <summary>
        /// Product code from the caller; through txtPrd_NO it becomes placeholder {1} of the filter
        /// snippets, which compare it with PRD_NO or MRP_NO depending on the snippet.
        /// </summary>
        public string Prdt_NO { set; get; }
        /// <summary>
        /// Product name returned by txtPrd_NO_FormatString as the formatted value of txtPrd_NO.
        /// </summary>
        public string Prdt_Name { set; get; }
        /// <summary>
        /// Product mark; InitFrm puts it in txtPMark and GetSql compares it with PRD_MARK through
        /// placeholder {2} of the filter snippets.
        /// </summary>
        public string Prdt_Mark { set; get; }
        /// <summary>
        /// Batch number; used through txtBat_NO as placeholder {3}, which only restricts products
        /// whose PRDT.CHK_BAT is T, since the snippets keep any row whose product has another
        /// CHK_BAT value. The QTY_RK snippets have no {3}, so there the batch plays no part.
        /// </summary>
        public string Bat_NO { set; get; }
        /// <summary>
        /// Quantity kind chosen by the caller; the getter is private so only this form reads it. It
        /// must be set before Load, because InitConditionStrLst, GetSql, SetFields and
        /// cdg_AfterRefresh all switch on it.
        /// </summary>
        public DetailType DType { private get; set; }
        /// <summary>
        /// Output read by the caller: the BIL_ID of the row the user double-clicked, written only
        /// by Editor_DoubleClick; it stays null if the form closes any other way.
        /// </summary>
        public string BIL_ID { private set; get; }
        /// <summary>
        /// Output: the BIL_NO of that same row, set together with BIL_ID just before DialogResult
        /// becomes OK.
        /// </summary>
        public string BIL_NO { private set; get; }
        /// <summary>
        /// Searchable columns for the current DType, in the order shown in the SEARCH_FIELD combo.
        /// GetSql uses the combo's selected index directly as the list index, so the list and the
        /// combo text must come from the same sequence. FieldValue is an SQL expression on the
        /// outer alias A of each template, and IsDateFmt switches GetSql to date comparison.
        /// </summary>
        private List<SearchField> searchFieldLst=new List<SearchField>();
        /// <summary>
        /// Copy of the most recent query result, kept so _ccb_SelectedIndexChanged can re-filter
        /// rows locally without querying again; FindData replaces it after every load that ran a
        /// statement.
        /// </summary>
        private PriratecDataSet allDs = new PriratecDataSet();
        /// <summary>
        /// Stores the program code on both the form (ViewPGM) and the report key control (Pgm) and
        /// passes the rights object to cReportKEY1.
        /// </summary>
        public CMWhPrdtDetail(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
        {
            // Must come first: cReportKEY1 only exists after InitializeComponent creates it, and
            // the assignments below would hit a null field otherwise.
            InitializeComponent();
            this.ViewPGM = pgm;
            this.cReportKEY1.FormRights = formRights;
            cReportKEY1.Pgm = pgm;
        }
        #region Events
        /// <summary>
        /// Runs the startup sequence in a fixed order: the text boxes first, because GetSql reads
        /// its filters from them; then the search field list, because GetSql indexes it even on the
        /// first query; then the first load.
        /// </summary>
        private void CMWhPrdtDetail_Load(object sender, EventArgs e)
        {
            InitFrm();
            InitConditionStrLst();
            // isFirst true makes GetSql ignore any search text and makes FindData add the result
            // table to EditDataSet instead of merging into it.
            FindData(true);
        }
        /// <summary>
        /// Supplies the column list and sort order to the report control; SetFields runs here
        /// because the arrays are only filled there.
        /// </summary>
        private void cReportKEY1_KeyLoad(CReportKEY sender, ReportEventArgs e)
        {
            SetFields();
            // Joins with line feeds, so a two-item array BIL_NO, QTY becomes BIL_NO, a line feed,
            // then QTY.
            e.DisplayFields = string.Join("\n", displayFieldsStr);
            e.SortColumns = string.Join("\n", sortColumnsStr);
        }
        /// <summary>
        /// Regenerates the report: FindData reloads with the current search conditions, then
        /// PMarkHelper works on the grid table in EditDataSet.
        /// </summary>
        private void cReportKEY1_MakeReport(CReportKEY sender, ReportEventArgs e)
        {
            // Reload comes first so the mark step below runs on rows matching the current
            // conditions.
            this.FindData();
            // Uses cdg.DataMember as the table name so it works on the same table FindData filled.
            PMarkHelper.CreatePMarkForReport(sender.EditDataSet.Tables[cdg.DataMember]);
        }
        /// <summary>
        /// Replaces the default printing with a CMRptPrinter dialog that receives the exported
        /// rows, the subtotal set, the grid's column styles, the print settings, the table name,
        /// and the sort and selection values carried by the event.
        /// </summary>
        private void cReportKEY1_CustomPrint(CReportKEY sender, ReportEventArgs e)
        {
            CMRptPrinter dlg = new CMRptPrinter(e.ExportDataSet, cReportKEY1.SubtotalDataSet, cdg.ColumnStylesInfo, e.PrintDocInfo, new CUserControl(),cdg.DataMember, e.SortColumns, this.PGM, e.SelectTypeValue);
            // Modal: the handler returns only after the printer dialog closes.
            dlg.ShowDialog();
        }
        /// <summary>
        /// Called when the condition form opens; InitConditionFrm resets its controls.
        /// </summary>
        private void cReportKEY1_ConditionFormLoad(CReportKEY sender, ReportEventArgs e)
        {
            this.InitConditionFrm();
        }
        /// <summary>
        /// Any condition change runs a full requery with the current search field, value, case
        /// option and match rule.
        /// </summary>
        private void cReportKEY1_ConditionValueChanged(CReportKEY sender, ReportEventArgs e)
        {
            FindData();
        }
        /// <summary>
        /// Runs after the grid rebinds. It styles the mark column, hooks the BIL_NO cell editor's
        /// double-click so a row can be chosen, and then replaces the column headers with resource
        /// texts chosen for the current DType.
        /// </summary>
        private void cdg_AfterRefresh(object sender, EventArgs e)
        {
            PMarkHelper.SetPMarkColumnStyleForGrid(cdg);
            // The cast assumes the BIL_NO column style is a CGridTextBoxColumn; its Editor is the
            // control that receives the double-click.
            CGridTextBoxColumn col = (CGridTextBoxColumn)cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"];
            // Double-clicking a BIL_NO cell returns that row to the caller through
            // Editor_DoubleClick.
            col.Editor.DoubleClick += new System.EventHandler(Editor_DoubleClick);
            // Each case labels columns its own SQL template produces, with texts looked up in
            // ResourceCenter by key. The same key can label different columns in different kinds;
            // for example INV.TF_CK.QTY_PS labels QTY_PS in QTY_ON_ODR but QTY_PC in QTY_ZG.
            switch (DType)
            {
                // QTY_ON_PRC labels QTY, QTY_OLD and QTY_FIN separately, because its template
                // computes the remaining, original and finished parts of each document as three
                // columns.
                case DetailType.QTY_ON_PRC:
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_SC.OS_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_OLD"].HeaderText = ResourceCenter.ResourceManager["MRP.TF_MM0.QTY_MO"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_FIN"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_MO.QTY_FIN"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ON_PRC"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["END_DD"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_MO.END_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["STA_DD"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_MO.STA_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["SO_NO"].HeaderText = ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.ADVRECEIVE.CUS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["MON.TF_MON.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["DEP_NAME"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_MM.DEP_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_OS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["NEED_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.NEED_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    cdg.DBGridTableStyle.GridColumnStyles["OPN_DD"].HeaderText = ResourceCenter.ResourceManager["MRP.TF_CS.OPN_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["ZT_ID"].HeaderText = ResourceCenter.ResourceManager["INV.POSBarExport.STATES"];
                    cdg.DBGridTableStyle.GridColumnStyles["EST_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"];
                    break;
                // QTY_ON_RSV adds SPC, QTY_RSV, QTY_RTN, MRP_NO, MRP_NAME and MO_NO_ADD, all
                // produced by its template; MRP_NO reuses the MNU.MF_MO.PRD_NAME label.
                case DetailType.QTY_ON_RSV:
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_SC.OS_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["SPC"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.SPC"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_RSV"].HeaderText = ResourceCenter.ResourceManager["MRP.TF_MO.QTY_RSV"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_RTN"].HeaderText = ResourceCenter.ResourceManager["MRP.MRPAG.QTY_RTN"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ON_RSV"];
                    cdg.DBGridTableStyle.GridColumnStyles["SO_NO"].HeaderText = ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"];
                    cdg.DBGridTableStyle.GridColumnStyles["STA_DD"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_MO.STA_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["MRP_NO"].HeaderText = ResourceCenter.ResourceManager["MNU.MF_MO.PRD_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["MRP_NAME"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_MO.MRP_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_OS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["NEED_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.NEED_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.ADVRECEIVE.CUS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["MON.TF_MON.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["DEP_NAME"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_MM.DEP_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["MO_NO_ADD"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_MO.MO_NO_ADD"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    cdg.DBGridTableStyle.GridColumnStyles["OPN_DD"].HeaderText = ResourceCenter.ResourceManager["MRP.TF_CS.OPN_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["ZT_ID"].HeaderText = ResourceCenter.ResourceManager["INV.POSBarExport.STATES"];
                    cdg.DBGridTableStyle.GridColumnStyles["EST_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"];
                    break;
                // QTY_ON_ODR and QTY_ON_WAY share most labels because both templates read MF_POS
                // and TF_POS; they differ in the date, number and QTY keys.
                case DetailType.QTY_ON_ODR:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_POS.ORDER_OS_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_POS.OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["INV.REP_PRDT1.QTY_ON_ODR"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_MAIN"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.QTY"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PRE"].HeaderText = ResourceCenter.ResourceManager["INV.DRPFHJH.QTY_PRE"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PS"].HeaderText = ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"];
                    cdg.DBGridTableStyle.GridColumnStyles["DIS_CNT"].HeaderText = ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["TAX"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"];
                    cdg.DBGridTableStyle.GridColumnStyles["EST_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_OS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    break;
                // QTY_CK labels AMTN_NET with the same key other kinds use for AMTN.
                case DetailType.QTY_CK:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_CK.CK_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_CK.CK_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.QTY"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"];
                    cdg.DBGridTableStyle.GridColumnStyles["DIS_CNT"].HeaderText = ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN_NET"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["TAX"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    break;
                // QTY_SQ labels QTY_PO, which only its template returns, and reuses
                // MRP.MF_POS.OS_NO for SO_NO.
                case DetailType.QTY_SQ:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.MF_SQ.SQ_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.MF_SQ.SQ_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_SQ.CUS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["EST_DD"].HeaderText = ResourceCenter.ResourceManager["INV.MF_SQ.EST_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.QTY_SQ"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_MAIN"].HeaderText = ResourceCenter.ResourceManager["SYS.BAT_REC1.QTY"];//库存
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PO"].HeaderText = ResourceCenter.ResourceManager["COMMON.HINT.YCGL"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["SO_NO"].HeaderText = ResourceCenter.ResourceManager["MRP.MF_POS.OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    break;
                // QTY_ZG shows QTY_RTN and QTY_PC next to QTY_MAIN, the parts its template
                // subtracts from the line quantity to get QTY, plus PRODU_DD.
                case DetailType.QTY_ZG:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_ZG.ZG_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_ZG.ZG_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_BIL.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ZG"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_MAIN"].HeaderText = ResourceCenter.ResourceManager["SYS.BAT_REC1.QTY"];//库存
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_RTN"].HeaderText = ResourceCenter.ResourceManager["MRP.MRPAG.QTY_RTN"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PC"].HeaderText = ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"];
                    cdg.DBGridTableStyle.GridColumnStyles["DIS_CNT"].HeaderText = ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN_NET"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["TAX"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"];
                    cdg.DBGridTableStyle.GridColumnStyles["PRODU_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1_DAY.PRODU_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    break;
                // QTY_SA has the same columns as QTY_CK with different date, number and customer
                // labels.
                case DetailType.QTY_SA:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.MF_PSS.LBLPS_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.MF_PSS.LBLPS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_PSS.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_PSS.QTY"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"];
                    cdg.DBGridTableStyle.GridColumnStyles["DIS_CNT"].HeaderText = ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN_NET"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["TAX"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    break;
                // QTY_RK has no REM, UP or amount columns; PO_NO and PRODU_DD come from TF_TI in
                // its template.
                case DetailType.QTY_RK:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_PSS.RK_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_PSS.RK_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_PSS.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["MTN.MF_PSS.QTY"];
                    cdg.DBGridTableStyle.GridColumnStyles["PO_NO"].HeaderText = ResourceCenter.ResourceManager["INV.MF_PSS.PO_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["PRODU_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1_DAY.PRODU_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    break;
                // QTY_ON_WAY adds BIL_ID1 and QT_NO, which its template fills only for lines whose
                // own BIL_ID is JH or SO.
                case DetailType.QTY_ON_WAY:
                    cdg.DBGridTableStyle.GridColumnStyles["ITM"].HeaderText = ResourceCenter.ResourceManager["INV.TF_MO.ITM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_DD"].HeaderText = ResourceCenter.ResourceManager["INV.TF_POS.PO_OS_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_SQ.PO_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_NAME"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"];
                    cdg.DBGridTableStyle.GridColumnStyles["WH"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT1.WH"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY"].HeaderText = ResourceCenter.ResourceManager["INV.PRDT1.QTY_ON_WAY"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_MAIN"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.QTY"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PRE"].HeaderText =ResourceCenter.ResourceManager["INV.DRPFHJH.QTY_PRE"];
                    cdg.DBGridTableStyle.GridColumnStyles["QTY_PS"].HeaderText = ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"];
                    cdg.DBGridTableStyle.GridColumnStyles["UP"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"];
                    cdg.DBGridTableStyle.GridColumnStyles["DIS_CNT"].HeaderText = ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"];
                    cdg.DBGridTableStyle.GridColumnStyles["AMTN"].HeaderText = ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"];
                    cdg.DBGridTableStyle.GridColumnStyles["TAX"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"];
                    cdg.DBGridTableStyle.GridColumnStyles["EST_DD"].HeaderText = ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"];
                    cdg.DBGridTableStyle.GridColumnStyles["CUS_OS_NO"].HeaderText = ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID"].HeaderText = ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["REM"].HeaderText = ResourceCenter.ResourceManager["SYS.PRDT.REM"];
                    cdg.DBGridTableStyle.GridColumnStyles["BIL_ID1"].HeaderText = ResourceCenter.ResourceManager["INV.MF_POS.BIL_ID"];
                    cdg.DBGridTableStyle.GridColumnStyles["QT_NO"].HeaderText = ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"];
                    break;
                // Any other kind keeps the headers the grid already has.
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the current grid row to the caller: it reads the row through the form's
        /// BindingContext for the grid's data source and member, copies its BIL_ID and BIL_NO into
        /// the output properties, and sets DialogResult to OK, which closes a form shown with
        /// ShowDialog.
        /// </summary>
        private void Editor_DoubleClick(object sender, EventArgs e)
        {
            // The current position of this binding is taken as the chosen row.
            DataRowView crv = (DataRowView)this.BindingContext[cdg.DataSource, cdg.DataMember].Current;
            BIL_ID = crv["BIL_ID"].ToString();
            BIL_NO = crv["BIL_NO"].ToString();
            // Set after both properties so the caller finds them filled when ShowDialog returns
            // OK.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Filters the already loaded rows by document type for QTY_ON_WAY without querying again.
        /// It binds the grid to a fresh copy of allDs, so an earlier filter does not stack with the
        /// new one, and then sets a RowFilter on that copy's view.
        /// </summary>
        private void _ccb_SelectedIndexChanged(object sender, EventArgs e)
        {
            CComboBox ccb = sender as CComboBox;
            // Copying keeps allDs unfiltered, so switching back to the first item shows every row
            // again.
            PriratecDataSet sds = allDs.Copy();
            // Clearing DataSource and blanking DataMember before setting it back to BIL_LST resets
            // the grid's binding before RefreshDBGrid binds the copy.
            cdg.DataSource = null;
            cdg.DataMember = "";
            cdg.DataMember = "BIL_LST";
            // The grid is now bound to the copy, so the filter set next acts on the copy and never
            // on allDs.
            this.cdg.RefreshDBGrid(sds);
            // Index 0 is the first item and applies no filter. Index 1 keeps rows whose BIL_ID is
            // PO or PR, which are the three MF_POS branches of the QTY_ON_WAY template; index 2
            // keeps every other row, such as the MF_IC branch. The filter goes on the DataView
            // behind the current row of the copy's binding.
            if (ccb.SelectedIndex == 1)
            {
                ((DataRowView)this.BindingContext[sds, cdg.DataMember].Current).DataView.RowFilter = "BIL_ID IN ('PO','PR')";
            }
            else if (ccb.SelectedIndex == 2)
            {
                ((DataRowView)this.BindingContext[sds, cdg.DataMember].Current).DataView.RowFilter = "BIL_ID NOT IN ('PO','PR')";
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Resets the condition form each time it opens: the search value is blanked, and for
        /// QTY_ON_WAY the document-type combo goes back to its first item and gets its change
        /// handler.
        /// </summary>
        private void InitConditionFrm()
        {
            if (DType == DetailType.QTY_ON_WAY)
            {
                // SEARCH_BIL_TYPE exists only for QTY_ON_WAY, because InitConditionStrLst adds
                // that line only in that case.
                CComboBox _ccb = cReportKEY1.GetConditionCtrl("SEARCH_BIL_TYPE") as CComboBox;
                // On the first opening the handler is not attached yet, so this reset does not
                // re-filter; on later openings the handler from before is attached and may run.
                _ccb.SelectedIndex = 0;
                // Removing before adding keeps exactly one subscription, however many times the
                // condition form is opened.
                _ccb.SelectedIndexChanged -= new EventHandler(_ccb_SelectedIndexChanged);
                _ccb.SelectedIndexChanged += new EventHandler(_ccb_SelectedIndexChanged);
               }
            // Blanking SEARCH_VALUE lets each opening of the condition form start with no search
            // text.
            CTextBox txtValue = cReportKEY1.GetConditionCtrl("SEARCH_VALUE") as CTextBox;
            txtValue.Text = "";
        }
        /// <summary>
        /// Builds the condition definition text for cReportKEY1 and, in the same pass, fills
        /// searchFieldLst for the current DType. Each line holds key, control type, caption,
        /// semicolon-separated items and then three more comma-separated values, and lines are
        /// separated by line feeds. The SEARCH_FIELD items are the FieldName texts in list order,
        /// so the combo's index N maps to searchFieldLst[N]. Every kind then gets the same
        /// SEARCH_VALUE, SEARCH_TYPE and SEARCH_MATCH lines.
        /// </summary>
        private void InitConditionStrLst()
        {
            // One builder collects every condition line; its text is assigned to
            // ConditionStringList only at the end.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            switch (DType)
            {
                #region--生产在制/库存在制--
                // Each FieldName gets a running number prefix and a resource caption; the number
                // is display text only, since GetSql uses the list position. IsDateFmt is true for
                // BIL_DD, END_DD, STA_DD, NEED_DD, OPN_DD and EST_DD.
                case DetailType.QTY_ON_PRC:
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID", FieldName = "2." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_NO"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "4." + ResourceCenter.ResourceManager["SYS.MF_POS_SC.OS_DD"], IsDateFmt = true });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_OLD", FieldName = "5." + ResourceCenter.ResourceManager["MRP.TF_MM0.QTY_MO"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_FIN", FieldName = "6." + ResourceCenter.ResourceManager["MTN.MF_MO.QTY_FIN"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "7." + ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ON_PRC"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "8." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.END_DD", FieldName = "9." + ResourceCenter.ResourceManager["MTN.MF_MO.END_DD"], IsDateFmt = true });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.STA_DD", FieldName = "10." + ResourceCenter.ResourceManager["MTN.MF_MO.STA_DD"], IsDateFmt = true });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.SO_NO", FieldName = "11." + ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NO", FieldName = "12." + ResourceCenter.ResourceManager["INV.ADVRECEIVE.CUS_NO"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "13." + ResourceCenter.ResourceManager["MON.TF_MON.CUS_NAME"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.DEP_NAME", FieldName = "14." + ResourceCenter.ResourceManager["MRP.MF_MM.DEP_NAME"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_OS_NO", FieldName = "15." + ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.NEED_DD", FieldName = "16." + ResourceCenter.ResourceManager["INV.TF_MO.NEED_DD"], IsDateFmt = true });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "17." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.OPN_DD", FieldName = "18." + ResourceCenter.ResourceManager["MRP.TF_CS.OPN_DD"], IsDateFmt = true });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.ZT_ID", FieldName = "19." + ResourceCenter.ResourceManager["INV.POSBarExport.STATES"], IsDateFmt = false });
                     searchFieldLst.Add(new SearchField() { FieldValue = "A.EST_DD", FieldName = "20." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"], IsDateFmt = true });

                    // Starts the SEARCH_FIELD line; the field names follow as its items.
                    sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                    // Joins the names with semicolons and no trailing separator; for three names
                    // 1.a, 2.b and 3.c the items read 1.a;2.b;3.c.
                    for (int i = 0; i < searchFieldLst.Count; i++)
                    {
                        if (i < searchFieldLst.Count - 1)
                        {
                            sb.Append(searchFieldLst[i].FieldName + ";");
                        }
                        else
                        {
                            sb.Append(searchFieldLst[i].FieldName);
                        }
                    }
                    sb.Append(",0,,");
                    break;
                #endregion
                #region--生产预约/库存预约--
                // QTY_ON_RSV offers 23 fields; the date-typed ones are BIL_DD, STA_DD, NEED_DD,
                // OPN_DD and EST_DD.
                case DetailType.QTY_ON_RSV:
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID", FieldName = "2." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "4." + ResourceCenter.ResourceManager["SYS.MF_POS_SC.OS_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.SPC", FieldName = "6." + ResourceCenter.ResourceManager["SYS.PRDT.SPC"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_RSV", FieldName = "7." + ResourceCenter.ResourceManager["MRP.TF_MO.QTY_RSV"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_RTN", FieldName = "8." + ResourceCenter.ResourceManager["MRP.MRPAG.QTY_RTN"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "9." + ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ON_RSV"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.SO_NO", FieldName = "10." + ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.STA_DD", FieldName = "11." + ResourceCenter.ResourceManager["MTN.MF_MO.STA_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.MRP_NO", FieldName = "12." + ResourceCenter.ResourceManager["MNU.MF_MO.PRD_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.MRP_NAME", FieldName = "13." + ResourceCenter.ResourceManager["MRP.MF_MO.MRP_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_OS_NO", FieldName = "14." + ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.NEED_DD", FieldName = "15." + ResourceCenter.ResourceManager["INV.TF_MO.NEED_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NO", FieldName = "16." + ResourceCenter.ResourceManager["INV.ADVRECEIVE.CUS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "17." + ResourceCenter.ResourceManager["MON.TF_MON.CUS_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.DEP_NAME", FieldName = "18." + ResourceCenter.ResourceManager["MRP.MF_MM.DEP_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.MO_NO_ADD", FieldName = "19." + ResourceCenter.ResourceManager["MRP.MF_MO.MO_NO_ADD"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "20." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.OPN_DD", FieldName = "21." + ResourceCenter.ResourceManager["MRP.TF_CS.OPN_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.ZT_ID", FieldName = "22." + ResourceCenter.ResourceManager["INV.POSBarExport.STATES"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.EST_DD", FieldName = "23." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"], IsDateFmt = true });

                    sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                    for (int i = 0; i < searchFieldLst.Count; i++)
                    {
                        if (i < searchFieldLst.Count - 1)
                        {
                            sb.Append(searchFieldLst[i].FieldName + ";");
                        }
                        else
                        {
                            sb.Append(searchFieldLst[i].FieldName);
                        }
                    }
                    sb.Append(",0,,");
                    break;
                #endregion
                #region--销售在单--
                // QTY_ON_ODR offers 17 fields with BIL_DD and EST_DD as dates; the order differs
                // from displayFieldsStr, so positions here must not be matched against the grid
                // columns.
                case DetailType.QTY_ON_ODR:
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.TF_POS.ORDER_OS_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["MRP.MF_POS.OS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["INV.REP_PRDT1.QTY_ON_ODR"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_MAIN", FieldName = "7." + ResourceCenter.ResourceManager["INV.MF_POS.QTY"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PRE", FieldName = "8." + ResourceCenter.ResourceManager["INV.DRPFHJH.QTY_PRE"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PS", FieldName = "9." + ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "10." + ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.DIS_CNT", FieldName = "11." + ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN", FieldName = "12." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.TAX", FieldName = "13." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.EST_DD", FieldName = "14." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_OS_NO", FieldName = "15." + ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID", FieldName = "16." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "17." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });

                    sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                    for (int i = 0; i < searchFieldLst.Count; i++)
                    {
                        if (i < searchFieldLst.Count - 1)
                        {
                            sb.Append(searchFieldLst[i].FieldName + ";");
                        }
                        else
                        {
                            sb.Append(searchFieldLst[i].FieldName);
                        }
                    }
                    sb.Append(",0,,");
                    break;
                #endregion
                #region--直方销出在单--
                // QTY_CK has 11 fields and only BIL_DD is date-typed.
                case DetailType.QTY_CK:
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.TF_CK.CK_DD"], IsDateFmt = true });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.TF_CK.CK_NO"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["INV.MF_POS.QTY"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "7." + ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.DIS_CNT", FieldName = "8." + ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN_NET", FieldName = "9." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.TAX", FieldName = "10." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "11." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });

                      sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                      for (int i = 0; i < searchFieldLst.Count; i++)
                      {
                          if (i < searchFieldLst.Count - 1)
                          {
                              sb.Append(searchFieldLst[i].FieldName + ";");
                          }
                          else
                          {
                              sb.Append(searchFieldLst[i].FieldName);
                          }
                      }
                      sb.Append(",0,,");
                      break;
                #endregion
                #region--报价--
                // QTY_SQ has 13 fields with BIL_DD and EST_DD as dates; QTY_MAIN and QTY_PO search
                // the line quantity and the part its template subtracts to get QTY.
                case DetailType.QTY_SQ:
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.MF_SQ.SQ_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.MF_SQ.SQ_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_SQ.CUS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.EST_DD", FieldName = "6." + ResourceCenter.ResourceManager["INV.MF_SQ.EST_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "7." + ResourceCenter.ResourceManager["SYS.PRDT1.QTY_SQ"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_MAIN", FieldName = "8." + ResourceCenter.ResourceManager["SYS.BAT_REC1.QTY"], IsDateFmt = false });//库存
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PO", FieldName = "9." + ResourceCenter.ResourceManager["COMMON.HINT.YCGL"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "10." + ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN", FieldName = "11." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.SO_NO", FieldName = "12." + ResourceCenter.ResourceManager["MRP.MF_POS.OS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "13." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });

                    sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                    for (int i = 0; i < searchFieldLst.Count; i++)
                    {
                        if (i < searchFieldLst.Count - 1)
                        {
                            sb.Append(searchFieldLst[i].FieldName + ";");
                        }
                        else
                        {
                            sb.Append(searchFieldLst[i].FieldName);
                        }
                    }
                    sb.Append(",0,,");
                    break;
                #endregion
                #region--直方退回在单--
                // QTY_ZG has 15 fields, with BIL_DD and PRODU_DD as dates.
                case DetailType.QTY_ZG:
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.TF_ZG.ZG_DD"], IsDateFmt = true });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.TF_ZG.ZG_NO"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_BIL.CUS_NAME"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["SYS.PRDT1.QTY_ZG"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_MAIN", FieldName = "7." + ResourceCenter.ResourceManager["SYS.BAT_REC1.QTY"], IsDateFmt = false });//库存
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_RTN", FieldName = "8." + ResourceCenter.ResourceManager["MRP.MRPAG.QTY_RTN"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PC", FieldName = "9." + ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "10." + ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.DIS_CNT", FieldName = "11." + ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN_NET", FieldName = "12." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.TAX", FieldName = "13." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.PRODU_DD", FieldName = "14." + ResourceCenter.ResourceManager["SYS.PRDT1_DAY.PRODU_DD"], IsDateFmt = true });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "15." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });

                      sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                      for (int i = 0; i < searchFieldLst.Count; i++)
                      {
                          if (i < searchFieldLst.Count - 1)
                          {
                              sb.Append(searchFieldLst[i].FieldName + ";");
                          }
                          else
                          {
                              sb.Append(searchFieldLst[i].FieldName);
                          }
                      }
                      sb.Append(",0,,");
                      break;
                #endregion
                #region--销售发货在单--
                // QTY_SA has 11 fields and only BIL_DD is a date.
                case DetailType.QTY_SA:
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.MF_PSS.LBLPS_DD"], IsDateFmt = true });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.MF_PSS.LBLPS_NO"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_PSS.CUS_NAME"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["MTN.MF_PSS.QTY"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "7." + ResourceCenter.ResourceManager["INV.TF_SQ1.V_UP_QS"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.DIS_CNT", FieldName = "8." + ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN_NET", FieldName = "9." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.TAX", FieldName = "10." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "11." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });

                      sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                      for (int i = 0; i < searchFieldLst.Count; i++)
                      {
                          if (i < searchFieldLst.Count - 1)
                          {
                              sb.Append(searchFieldLst[i].FieldName + ";");
                          }
                          else
                          {
                              sb.Append(searchFieldLst[i].FieldName);
                          }
                      }
                      sb.Append(",0,,");
                      break;
                #endregion
                #region--委外入库在单--
                // QTY_RK has 8 fields and only BIL_DD is a date; A.BIL_ID here is the outer column
                // the template takes from TF_TI's TI_ID.
                case DetailType.QTY_RK:
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.TF_PSS.RK_DD"], IsDateFmt = true });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.TF_PSS.RK_NO"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_PSS.CUS_NAME"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["MTN.MF_PSS.QTY"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.PO_NO", FieldName = "7." + ResourceCenter.ResourceManager["INV.MF_PSS.PO_NO"], IsDateFmt = false });
                      searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID", FieldName = "8." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"], IsDateFmt = false });

                      sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                      for (int i = 0; i < searchFieldLst.Count; i++)
                      {
                          if (i < searchFieldLst.Count - 1)
                          {
                              sb.Append(searchFieldLst[i].FieldName + ";");
                          }
                          else
                          {
                              sb.Append(searchFieldLst[i].FieldName);
                          }
                      }
                      sb.Append(",0,,");
                      break;
                #endregion
                #region--采购在途/调拨在途--
                // QTY_ON_WAY is the only kind with an extra condition line before SEARCH_FIELD.
                case DetailType.QTY_ON_WAY:
                    // The three items of SEARCH_BIL_TYPE become combo indexes 0, 1 and 2, which
                    // _ccb_SelectedIndexChanged treats as no filter, PO or PR only, and everything
                    // else.
                    sb.Append("SEARCH_BIL_TYPE,CComboBox,单据过滤,1.全部;2.采购在途;3.调拨在途,0,,");
                    // The line feed separates this line from the SEARCH_FIELD line; the other
                    // kinds start with SEARCH_FIELD directly.
                    sb.Append("\n");
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.ITM", FieldName = "1." + ResourceCenter.ResourceManager["INV.TF_MO.ITM"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_DD", FieldName = "2." + ResourceCenter.ResourceManager["INV.TF_POS.PO_OS_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_NO", FieldName = "3." + ResourceCenter.ResourceManager["INV.TF_SQ.PO_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_NAME", FieldName = "4." + ResourceCenter.ResourceManager["INV.MF_POS.CUS_NAME"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.WH", FieldName = "5." + ResourceCenter.ResourceManager["SYS.PRDT1.WH"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY", FieldName = "6." + ResourceCenter.ResourceManager["INV.PRDT1.QTY_ON_WAY"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_MAIN", FieldName = "7." + ResourceCenter.ResourceManager["INV.MF_POS.QTY"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PRE", FieldName = "8." + ResourceCenter.ResourceManager["INV.DRPFHJH.QTY_PRE"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QTY_PS", FieldName = "9." + ResourceCenter.ResourceManager["INV.TF_CK.QTY_PS"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.UP", FieldName = "10." + ResourceCenter.ResourceManager["SYS.PRDT_CUS1.UP"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.DIS_CNT", FieldName = "11." + ResourceCenter.ResourceManager["SYS.UPPOS_DEF.DIS_CNT1"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.AMTN", FieldName = "12." + ResourceCenter.ResourceManager["INV.REP_POSDAY.AMTN_ORG"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.TAX", FieldName = "13." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.TAX"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.EST_DD", FieldName = "14." + ResourceCenter.ResourceManager["SYS.MF_POS_OT.EST_DD"], IsDateFmt = true });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.CUS_OS_NO", FieldName = "15." + ResourceCenter.ResourceManager["INV.TF_QTS.CUS_OS_NO"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID", FieldName = "16." + ResourceCenter.ResourceManager["SYS.DATA_HIS.BIL_ID"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.REM", FieldName = "17." + ResourceCenter.ResourceManager["SYS.PRDT.REM"], IsDateFmt = false });
                    // BIL_ID1 and QT_NO are searchable only here because only the QTY_ON_WAY
                    // template produces them.
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.BIL_ID1", FieldName = "18." + ResourceCenter.ResourceManager["INV.MF_POS.BIL_ID"], IsDateFmt = false });
                    searchFieldLst.Add(new SearchField() { FieldValue = "A.QT_NO", FieldName = "19." + ResourceCenter.ResourceManager["INV.PRDT1BILL.PLANBILNO"], IsDateFmt = false });

                    sb.Append("SEARCH_FIELD,CComboBox,栏位,");
                    for (int i = 0; i < searchFieldLst.Count; i++)
                    {
                        if (i < searchFieldLst.Count - 1)
                        {
                            sb.Append(searchFieldLst[i].FieldName + ";");
                        }
                        else
                        {
                            sb.Append(searchFieldLst[i].FieldName);
                        }
                    }
                    sb.Append(",0,,");
                    break;
                #endregion
                // For any other kind no SEARCH_FIELD line is added and searchFieldLst stays empty.
                default:
                    break;
            }
            // Separates the kind-specific lines from the three common lines that follow.
            sb.Append("\n");
            // Free-text search value; GetSql doubles its single quotes before placing it in SQL.
            sb.Append("SEARCH_VALUE,CTextBox,查找值,,,,");
            sb.Append("\n");
            // When this check box gives the value T, GetSql compares text as is; otherwise it
            // wraps both sides in upper case.
            sb.Append("SEARCH_TYPE,CCheckBox,大小写相关,,,,");
            sb.Append("\n");
            // The three items map to GetSql's strMatch 0 equality, 1 prefix LIKE and 2 contains
            // LIKE.
            sb.Append("SEARCH_MATCH,CComboBox,匹配规则,1.完全匹配;2.从头部匹配;3.任意部分匹配,2,,");

            // Assigned once, after every line is in place.
            cReportKEY1.ConditionStringList = sb.ToString();
        }
        /// <summary>
        /// Copies the caller's values into the read-only header boxes; these boxes, not the
        /// properties, are the source of the filters in GetSql.
        /// </summary>
        private void InitFrm()
        {
            this.txtWH.Text = this.WH;
            this.txtPrd_NO.Text = this.Prdt_NO;
            this.txtPMark.Text = this.Prdt_Mark;
            this.txtBat_NO.Text = this.Bat_NO;
        }
        /// <summary>
        /// Reloads the grid table. It empties the current rows, asks GetSql for the statement, and
        /// if one comes back loads it through CReportDataManager with the table name passed as
        /// TABLENAME. On the first call the loaded table is added to EditDataSet; later calls merge
        /// into the existing table. If GetSql returns an empty string, as after a bad date, the
        /// rows stay cleared and nothing is loaded.
        /// </summary>
        private void FindData(bool isFirst=false)
        {
            // The table only exists after the first load, so the check avoids a missing-table
            // lookup on the first call.
            if (cReportKEY1.EditDataSet.Tables.Contains(cdg.DataMember))
            {
                // Rows are removed before the query so a merge cannot leave rows from an earlier
                // search behind.
                cReportKEY1.EditDataSet.Tables[cdg.DataMember].Rows.Clear();
            }
            // Holds only the table name entry, hence the capacity of 1.
            Dictionary<string, object> oPara = new Dictionary<string, object>(1);
            // Passed to the load call as TABLENAME; the code below expects the returned set to
            // hold a table with this same name.
            oPara["TABLENAME"] = cdg.DataMember;
            string strWhere = "";
            int limitnum = 0;
            if (!string.IsNullOrEmpty(XmlConfig.AppSettings["RecordLimit"].ToString()))
            {
                limitnum = Convert.ToInt32(XmlConfig.AppSettings["RecordLimit"]);
            }

            PriratecDataSet dsRecord = new PriratecDataSet();
            // isFirst is forwarded so the first query ignores any search value.
            strWhere = GetSql(isFirst);
            if (!string.IsNullOrEmpty(strWhere))
            {
                // The statement is passed with the name Report.rem to CReportDataManager.Load, and
                // the result is cast to PriratecDataSet.
                dsRecord = (PriratecDataSet)Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", strWhere, oPara);
                // Stores a copy for the document-type filter, so later filtering of the grid copy
                // never changes it.
                allDs = dsRecord.Copy();
                if (isFirst)
                {
                    // The table is copied because a DataTable can belong to only one DataSet and
                    // dsRecord already owns it; after adding, the method returns without merging.
                    cReportKEY1.EditDataSet.Tables.Add(dsRecord.Tables[cdg.DataMember].Copy());
                    return;
                }
                // preserveChanges false lets incoming values replace those in matching existing
                // rows, and AddWithKey adds missing columns together with primary key information.
                cReportKEY1.EditDataSet.Merge(dsRecord, false, System.Data.MissingSchemaAction.AddWithKey);
            }
        }
        /// <summary>
        /// Builds the full SQL for the current DType. It reads the search conditions from
        /// cReportKEY1, picks the kind's template and its two filter snippets, formats the snippets
        /// with the header text boxes, and formats the template with whSql as {0}, prdtSql as {1}
        /// and the search clause as {2}. It returns an empty string when a date-typed field gets a
        /// value that does not parse as a date.
        /// </summary>
        private string GetSql(bool isFrist = false)
        {
            string strWhere = string.Empty;
            string strClause = string.Empty;
            string fieldValue = string.Empty;
            string prdtSql = string.Empty;
            string whSql = string.Empty;
            string strValue = string.Empty;
            string caseType = string.Empty;
            int strMatch = 0;
            int strField = 0;

            // Each property is read only when present; a missing value keeps the default, so a
            // missing SEARCH_FIELD means index 0 and a missing SEARCH_MATCH means exact match.
            if (cReportKEY1.GetProperty("SEARCH_VALUE") != null)
            {
                // Single quotes are doubled so a value such as O'B stays inside the SQL literal as
                // O''B.
                strValue = cReportKEY1.GetProperty("SEARCH_VALUE").ToString().Replace("'", "''");
            }
            if (cReportKEY1.GetProperty("SEARCH_TYPE") != null)
            {
                caseType = cReportKEY1.GetProperty("SEARCH_TYPE").ToString();
            }
            if (cReportKEY1.GetProperty("SEARCH_MATCH") != null)
            {
                // SEARCH_MATCH goes through Convert.ToInt32, so the property must hold something
                // that converts to an int.
                strMatch = Convert.ToInt32(cReportKEY1.GetProperty("SEARCH_MATCH"));
            }
            if (cReportKEY1.GetProperty("SEARCH_FIELD") != null)
            {
                // The SEARCH_FIELD value is the selected combo index and is used directly as a
                // searchFieldLst index.
                strField = Convert.ToInt32(cReportKEY1.GetProperty("SEARCH_FIELD"));
            }
            // Evaluated even when isFrist is true, so searchFieldLst must hold at least strField +
            // 1 entries before any query, which is why Load builds it before the first FindData.
            // Example: picking the third item in QTY_ON_PRC gives index 2 and the expression
            // A.BIL_NO.
            fieldValue =this.searchFieldLst[strField].FieldValue;

            // Decides below whether the value must parse as a date and be compared as yyyy-MM-dd
            // text.
            bool isDateFmt = this.searchFieldLst[strField].IsDateFmt;
            DateTime dt;
            
            #region--SQL模板--
            // Each case sets three strings: whSql and prdtSql hold filter snippets with
            // placeholders {0} warehouse, {1} product, {2} mark and {3} batch, and strClause is
            // the statement with slots {0}, {1} and {2}. Every template wraps its rows in SELECT
            // A.* FROM (...) A WHERE ISNULL(A.QTY,0)<>0 {2}, so the search clause always works on
            // the outer alias A. Literal braces in a template would be read by string.Format as
            // placeholders, so any added brace must be doubled.
            switch (DType)
            {
                #region--生产在制/库存在制--
                // QTY_ON_PRC unions four sources: MF_MO and MF_TW headers filtered by whSql on
                // MRP_NO, and TF_MO_FCP and TF_TW_FCP lines filtered by prdtSql on PRD_NO. Each
                // reads only documents with a non-empty CHK_MAN, CLOSE_ID other than T and a
                // positive remaining quantity.
                case DetailType.QTY_ON_PRC:
                    // Both snippets end with a batch test: a row passes when the product's CHK_BAT
                    // is not T, and otherwise only when its BAT_NO, with null read as empty,
                    // equals the batch text.
                    whSql = " AND (A.WH ='{0}') AND (A.MRP_NO='{1}') AND (A.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(A.BAT_NO,'')='{3}'))";
                    prdtSql = " AND (A.WH ='{0}') AND (A.PRD_NO='{1}') AND (A.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(A.BAT_NO,'')='{3}'))";

                    // Quantities are multiplied by a factor: PRDT.PK2_QTY for UNIT 2, PK3_QTY for
                    // UNIT 3, and 1 for any other unit or a zero or null factor. Example for an
                    // MF_MO row with QTY 100, QTY_FIN 30, QTY_LOST 5, UNIT 2 and PK2_QTY 12: QTY =
                    // (100-30-5)*12 = 780, QTY_FIN = (30+5)*12 = 420, QTY_OLD = 1200. ZT_ID is 4
                    // when CLOSE_ID is T, else 3 when ZT_ID is T, 2 when CF_ID is T, otherwise 1.
                    strClause = "SELECT A.* FROM (SELECT 'MO' AS BIL_ID,A.MO_NO AS BIL_NO,0 AS ITM, A.MO_DD AS BIL_DD,A.WH,\r\n " +
                                    "            QTY= ((ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0)-ISNULL(A.QTY_LOST,0))*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "            QTY_FIN=((ISNULL(A.QTY_FIN,0)+ISNULL(A.QTY_LOST,0))*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "            A.END_DD,A.STA_DD,A.SO_NO,QTY_OLD=(ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),A.CUS_NO,CT.NAME AS CUS_NAME,D.NAME AS DEP_NAME,A.CUS_OS_NO,A.NEED_DD \r\n" +
                                    "            ,REM=CAST(A.REM AS VARCHAR(255)),A.OPN_DD,ZT_ID=(CASE WHEN A.CLOSE_ID='T' THEN '4' WHEN A.ZT_ID='T' THEN '3' WHEN A.CF_ID='T' THEN '2' ELSE '1' END ) \r\n" +
                                    "            ,EST_DD=DBO.FN_GETEST_DDFROMSO(A.SO_NO,A.EST_ITM) \r\n" +
                                    "            FROM MF_MO A LEFT OUTER JOIN DEPT D ON A.DEP=D.DEP LEFT OUTER JOIN CUST CT ON CT.CUS_NO=A.CUS_NO \r\n" +
                                    "            ,PRDT C WHERE ((A.CLOSE_ID<>'T') OR (A.CLOSE_ID IS NULL)) AND (A.MRP_NO=C.PRD_NO)\r\n " +
                                    "             AND(ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0)-ISNULL(A.QTY_LOST,0))>0 \r\n " +
                                    "             AND (ISNULL(A.CHK_MAN,'')<>'') {0}\r\n" +
                                    "             UNION  ALL \r\n" +
                                    "            SELECT 'TW' AS BIL_ID, A.TW_NO AS BIL_NO,0 AS ITM,A.TW_DD AS BIL_DD,A.WH,\r\n " +
                                    "             QTY=((ISNULL(A.QTY,0)-ISNULL(A.QTY_RTN,0)-ISNULL(A.QTY_LOST,0) )*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)) ,\r\n " +
                                    "             QTY_FIN=((ISNULL(A.QTY_RTN,0)+ISNULL(A.QTY_LOST,0)) *(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "             A.EST_DD AS END_DD,A.STA_DD AS STA_DD,A.SO_NO,QTY_OLD=(ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),A.CUS_NO,D.NAME AS CUS_NAME,DEP_NAME='',A.CUS_OS_NO,NEED_DD=A.EST_DD \r\n" +
                                    "            ,REM=CAST(A.REM AS VARCHAR(255)),NULL AS OPN_DD,ZT_ID=(CASE WHEN A.CLOSE_ID='T' THEN '4' WHEN A.ZT_ID='T' THEN '3' WHEN A.CF_ID='T' THEN '2' ELSE '1' END ) \r\n" +
                                    "            ,EST_DD=DBO.FN_GETEST_DDFROMSO(A.SO_NO,A.EST_ITM) \r\n" +
                                    "            FROM MF_TW A LEFT OUTER JOIN CUST D ON A.CUS_NO=D.CUS_NO \r\n" +
                                    "            ,PRDT C  WHERE ((A.CLOSE_ID<>'T') OR (A.CLOSE_ID IS NULL) ) AND ((A.MO_NO='') OR (A.MO_NO IS NULL)) AND (A.MRP_NO=C.PRD_NO) " +
                                    "             AND(ISNULL(A.QTY,0)-ISNULL(A.QTY_RTN,0)-ISNULL(A.QTY_LOST,0))>0 \r\n " +
                                    "             AND (ISNULL(A.CHK_MAN,'')<>'') {0}\r\n" +
                                    "             UNION  ALL \r\n" +
                                    "            SELECT 'MO' AS BIL_ID,A.MO_NO AS BIL_NO,A.ITM, H.MO_DD AS BIL_DD,A.WH,\r\n " +
                                    "             QTY= ((ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0))*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "             QTY_FIN=(ISNULL(A.QTY_FIN,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "             H.END_DD,H.STA_DD,H.SO_NO,QTY_OLD=(ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),CUS_NO='',CUS_NAME='',D.NAME AS DEP_NAME,H.CUS_OS_NO,H.NEED_DD \r\n" +
                                    "            ,REM=CAST(A.REM AS VARCHAR(255)),H.OPN_DD,ZT_ID=(CASE WHEN H.CLOSE_ID='T' THEN '4' WHEN H.ZT_ID='T' THEN '3' WHEN H.CF_ID='T' THEN '2' ELSE '1' END ) \r\n" +
                                    "            ,EST_DD=DBO.FN_GETEST_DDFROMSO(H.SO_NO,H.EST_ITM) \r\n" +
                                    "            FROM TF_MO_FCP A LEFT OUTER JOIN MF_MO H ON H.MO_NO=A.MO_NO LEFT OUTER JOIN DEPT D ON H.DEP=D.DEP \r\n" +
                                    "            ,PRDT C WHERE ((H.CLOSE_ID<>'T') OR (H.CLOSE_ID IS NULL)  ) AND (A.PRD_NO=C.PRD_NO) AND (ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0)>0) " +
                                    "             AND (ISNULL(H.CHK_MAN,'')<>'') {1}\r\n" +
                                    "             UNION  ALL \r\n" +
                                    "            SELECT 'TW' AS BIL_ID,A.TW_NO AS BIL_NO,A.ITM, H.TW_DD AS BIL_DD,A.WH,\r\n " +
                                    "             QTY= ((ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0))*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "             QTY_FIN=(ISNULL(A.QTY_FIN,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                    "             H.EST_DD AS END_DD,H.STA_DD,H.SO_NO,QTY_OLD=(ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN A.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),CUS_NO='',CUS_NAME='',D.NAME AS DEP_NAME,H.CUS_OS_NO,NEED_DD=NULL \r\n" +
                                    "            ,REM=CAST(A.REM AS VARCHAR(255)),OPN_DD=NULL,ZT_ID=(CASE WHEN H.CLOSE_ID='T' THEN '4' WHEN H.ZT_ID='T' THEN '3' WHEN H.CF_ID='T' THEN '2' ELSE '1' END ) \r\n" +
                                    "            ,EST_DD=DBO.FN_GETEST_DDFROMSO(H.SO_NO,H.EST_ITM) \r\n" +
                                    "            FROM TF_TW_FCP A LEFT OUTER JOIN MF_TW H ON H.TW_NO=A.TW_NO LEFT OUTER JOIN DEPT D ON H.DEP=D.DEP \r\n" +
                                    "            ,PRDT C WHERE ((H.CLOSE_ID<>'T') OR (H.CLOSE_ID IS NULL)  ) AND (A.PRD_NO=C.PRD_NO) AND (ISNULL(A.QTY,0)-ISNULL(A.QTY_FIN,0)>0) " +
                                    "             AND (ISNULL(H.CHK_MAN,'')<>'') {1}\r\n" +
                                    "            ) A WHERE ISNULL(A.QTY,0)<>0 {2}";
                    break;
                #endregion
                #region--生产预约/库存预约--
                // QTY_ON_RSV unions TF_MO lines of MF_MO documents and TF_TW lines of MF_TW
                // documents whose MO_NO is empty; both branches filter through prdtSql on
                // B.PRD_NO.
                case DetailType.QTY_ON_RSV:
                      whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                                " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                      prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                                " OR (ISNULL(B.BAT_NO,'')='{3}'))";

                              // For a TF_MO line QTY_RTN is B.QTY floored at 0, and QTY is QTY_RSV
                              // plus QTY_LOST minus that, all times the factor. Example with
                              // QTY_RSV 50, QTY_LOST 2, QTY 20 and factor 1: QTY_RTN 20 and QTY
                              // 32; if B.QTY were -5 it would count as 0, giving QTY 52. The TF_TW
                              // branch uses B.QTY as QTY_RSV and subtracts QTY_RTN floored at 0.
                              strClause = "SELECT A.* FROM (SELECT 'MO' AS BIL_ID,A.MO_NO AS BIL_NO,0 AS ITM,\r\n " +
                                        "                             A.MO_DD AS BIL_DD,B.WH,\r\n " +
                                        "                             SPC=CAST(P.SPC AS VARCHAR(2000)),\r\n " +
                                        "                             QTY_RSV=(ISNULL(B.QTY_RSV,0)+ISNULL(B.QTY_LOST,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END) ,\r\n " +
                                        "                             QTY_RTN=((CASE WHEN ISNULL(B.QTY,0)<0 THEN 0 ELSE ISNULL(B.QTY,0) END) )* (CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END),\r\n " +
                                        "                             QTY=((ISNULL(B.QTY_RSV,0)+ISNULL(B.QTY_LOST,0)-(CASE WHEN ISNULL(B.QTY,0)<0 THEN 0 ELSE ISNULL(B.QTY,0) END) ))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END) ,\r\n " +
                                        "                             A.SO_NO,A.STA_DD,A.MRP_NO,MRP_NAME=P.NAME,A.CUS_OS_NO,A.NEED_DD,A.CUS_NO,CT.NAME AS CUS_NAME,D.NAME AS DEP_NAME,A.MO_NO_ADD \r\n" +
                                        "                             ,B.REM,A.OPN_DD,ZT_ID=(CASE WHEN A.CLOSE_ID='T' THEN '4' WHEN A.ZT_ID='T' THEN '3' WHEN A.CF_ID='T' THEN '2' ELSE '1' END ) \r\n" +
                                        "                             ,EST_DD=DBO.FN_GETEST_DDFROMSO(A.SO_NO,A.EST_ITM) \r\n" +
                                        "                             FROM MF_MO A LEFT OUTER JOIN PRDT P ON P.PRD_NO=A.MRP_NO LEFT OUTER JOIN CUST CT ON CT.CUS_NO=A.CUS_NO LEFT OUTER JOIN DEPT D ON A.DEP=D.DEP,TF_MO B,PRDT C \r\n" +
                                        "                             WHERE (A.MO_NO=B.MO_NO) AND (B.PRD_NO=C.PRD_NO )\r\n " +
                                        "                             AND (ISNULL(B.QTY_RSV,0)+ISNULL(B.QTY_LOST,0)-ISNULL(B.QTY,0)>0)\r\n " +
                                        "                             AND (A.MO_NO<>'')AND (A.MO_NO IS NOT NULL)\r\n " +
                                        "                             AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.CLOSE_ID,'')<>'T') {1}\r\n" +
                                        "                             UNION ALL\r\n " +
                                        "                             SELECT 'TW' AS BIL_ID,A.TW_NO AS BIL_NO,0 AS ITM,\r\n " +
                                        "                             A.TW_DD AS BIL_DD,B.WH,\r\n " +
                                        "                             SPC=CAST(P.SPC AS VARCHAR(2000)),\r\n " +
                                        "                             QTY_RSV=ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END),\r\n " +
                                        "                             QTY_RTN=((CASE WHEN ISNULL(B.QTY_RTN,0)<0 THEN 0 ELSE ISNULL(B.QTY_RTN,0) END))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END),\r\n " +
                                        "                             QTY=(ISNULL(B.QTY,0)-(CASE WHEN ISNULL(B.QTY_RTN,0)<0 THEN 0 ELSE ISNULL(B.QTY_RTN,0) END))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END),\r\n " +
                                        "                             A.SO_NO,A.STA_DD,A.MRP_NO,MRP_NAME=P.NAME,A.CUS_OS_NO,A.EST_DD AS NEED_DD,A.CUS_NO,CT.NAME AS CUS_NAME,D.NAME AS DEP_NAME,MO_NO_ADD='' \r\n" +
                                        "                             ,B.REM,M.OPN_DD,ZT_ID=(CASE WHEN (A.MO_NO<>'') AND (M.CLOSE_ID='T')  THEN '4' WHEN  (A.MO_NO<>'') AND (M.ZT_ID='T') THEN '3' WHEN  (A.MO_NO<>'') AND (M.CF_ID='T') THEN '2' WHEN  (A.MO_NO<>'') THEN '1' " +
                                        "                             WHEN (ISNULL(A.MO_NO,'')='') AND (A.CLOSE_ID='T')  THEN '4' WHEN (ISNULL(A.MO_NO,'')='') AND (A.ZT_ID='T') THEN '3' WHEN  (ISNULL(A.MO_NO,'')='') AND (A.CF_ID='T') THEN '2'  ELSE '1' END ) \r\n" +
                                        "                             ,EST_DD=DBO.FN_GETEST_DDFROMSO(A.SO_NO,A.EST_ITM) \r\n" +
                                        "                             FROM MF_TW A LEFT OUTER JOIN MF_MO M ON M.MO_NO=A.MO_NO LEFT OUTER JOIN PRDT P ON P.PRD_NO=A.MRP_NO LEFT OUTER JOIN CUST CT ON CT.CUS_NO=A.CUS_NO LEFT OUTER JOIN DEPT D ON A.DEP=D.DEP,TF_TW B,PRDT C  WHERE (A.TW_NO=B.TW_NO) AND (B.PRD_NO=C.PRD_NO ) \r\n" +
                                        "                             AND (ISNULL(B.QTY,0)-ISNULL(B.QTY_RTN,0)>0)\r\n " +
                                        "                             AND (A.TW_NO<>'')AND (A.TW_NO IS NOT NULL)\r\n " +
                                        "                             AND (A.CHK_MAN<>'') AND (A.CHK_MAN IS NOT NULL)\r\n " +
                                        "                             AND ((A.CLOSE_ID<>'T') OR (A.CLOSE_ID IS NULL))\r\n " +
                                        "                             AND(ISNULL(A.MO_NO,'')='')\r\n " +
                                        "                             AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.CLOSE_ID,'')<>'T') {1}\r\n" +
                                        "                             ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--销售在单--
                // QTY_ON_ODR lists SO lines from documents with a non-empty CHK_MAN that are
                // neither closed by CLS_ID nor cancelled, and adds SR lines without a QT_NO as
                // negative quantities.
                case DetailType.QTY_ON_ODR:
                    whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                         " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                          " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    // For SO lines QTY is QTY minus QTY_PS, QTY_PRE and QTY_IC, kept only when
                    // that is nonzero and QTY minus QTY_PS and QTY_IC is positive; for example 10,
                    // 3, 2 and 1 give 4. UP is divided by the same factor the quantities are
                    // multiplied by, so quantity times price stays the same: 10 units of UNIT 2
                    // with PK2_QTY 12 and UP 120 give QTY 120 and UP 10.
                    strClause = "SELECT A.* FROM (SELECT A.OS_DD AS BIL_DD,A.OS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                                "                                QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' \r\n " +
                                "                                AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                "                                QTY_MAIN=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                "                                QTY_PRE=(ISNULL(B.QTY_PRE,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                "                                QTY_PS=(ISNULL(B.QTY_PS,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                "                                B.DIS_CNT,B.AMTN,B.TAX,B.EST_DD, B.CUS_OS_NO, A.OS_ID AS BIL_ID \r\n " +
                                "                                 ,B.REM \r\n" +
                                "                                FROM MF_POS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_POS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                "                                WHERE B.OS_ID=A.OS_ID AND B.OS_NO=A.OS_NO \r\n " +
                                "                                 AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.CLS_ID,'')<>'T')\r\n " +
                                "                                 AND (ISNULL(A.CANCEL_ID,'')<>'T') \r\n " +
                                "                                 AND ( (ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))<>0) \r\n " +
                                "                                 AND ( (ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_IC,0))>0) \r\n " +
                                "                                AND A.OS_ID='SO' {1}\r\n" +
                                "                                UNION  ALL\r\n " +
                                "                                SELECT A.OS_DD AS BIL_DD,A.OS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n" +
                                "                                QTY=((-1)*ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=((-1)*ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_PRE=0,QTY_PS=0,\r\n " +
                                "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n" +
                                "                                B.DIS_CNT,B.AMTN,B.TAX,B.EST_DD, B.CUS_OS_NO, A.OS_ID AS BIL_ID \r\n " +
                                "                                 ,B.REM \r\n" +
                                "                                FROM MF_POS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_POS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                "                                WHERE B.OS_ID=A.OS_ID AND B.OS_NO=A.OS_NO \r\n " +
                                "                                 AND (ISNULL(A.CHK_MAN,'')<>'')  {1}\r\n" +
                                "                                 AND (B.OS_ID='SR') AND (ISNULL(B.QT_NO,'')='') AND (ISNULL(B.QTY,0)<>0) \r\n" +
                                "                                ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--直方销出在单--
                // QTY_CK reads MF_CK documents with CK_ID CK, a non-empty CHK_MAN, SA_CLS_ID other
                // than T and OS_ID other than SA, keeping lines whose QTY minus QTY_PS, QTY_PRE
                // and QTY_IC is positive; BIL_ID is always the literal CK.
                case DetailType.QTY_CK:
                    whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    strClause = "SELECT A.* FROM (SELECT A.CK_DD AS BIL_DD,A.CK_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                                  "                            QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                            UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN_NET,B.TAX, 'CK' AS BIL_ID \r\n " +
                                  "                            ,B.REM \r\n" +
                                  "                            FROM MF_CK A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_CK B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                  "                            WHERE A.CK_ID='CK' AND B.CK_ID=A.CK_ID AND B.CK_NO=A.CK_NO AND ISNULL(B.QTY,0)<>0 \r\n " +
                                  "                            AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.SA_CLS_ID,'')<>'T') {1}\r\n" +
                                  "                            AND (ISNULL(A.OS_ID,'')<>'SA') AND ((ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))>0) \r\n" +
                                  "                            ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--报价--
                // QTY_SQ keeps TF_SQ lines whose QTY minus QTY_PO is above zero, from documents
                // with a non-empty CHK_MAN that are neither cancelled nor closed by CLS_ID.
                // CUS_NAME takes the line customer's name and falls back to the header customer's
                // when that name is empty or missing.
                case DetailType.QTY_SQ:
                    whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                         " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                          " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    // Example: a line of 30 with QTY_PO 12 and factor 1 shows QTY 18, QTY_MAIN 30
                    // and QTY_PO 12.
                    strClause = "SELECT A.* FROM ( SELECT A.SQ_DD AS BIL_DD,A.SQ_NO AS BIL_NO,B.ITM,CUS_NAME=(CASE WHEN ISNULL(GB.NAME,'')='' THEN GA.NAME ELSE GB.NAME END),B.WH,B.EST_DD,\r\n " +
                                  "                                QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_PO,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_PO=(ISNULL(B.QTY_PO,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.AMTN,'SQ' AS BIL_ID,B.SO_NO  \r\n " +
                                  "                                ,B.REM \r\n" +
                                  "                                FROM MF_SQ A LEFT OUTER JOIN CUST GA ON GA.CUS_NO=A.CUS_NO,  TF_SQ B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO  LEFT OUTER JOIN CUST GB ON GB.CUS_NO=B.CUS_NO \r\n" +
                                  "                                WHERE B.SQ_NO=A.SQ_NO AND ISNULL(B.QTY,0)<>0 \r\n " +
                                  "                                AND (ISNULL(A.CANCEL_ID,'')<>'T') \r\n " +
                                  "                                AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.CLS_ID,'')<>'T') {1}\r\n" +
                                  "                                AND ((ISNULL(B.QTY,0)-ISNULL(B.QTY_PO,0))>0) \r\n " +
                                  "                                ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--直方退回在单--
                // QTY_ZG has two branches: ZG documents give QTY minus QTY_PC and QTY_RTN, and ZB
                // or ZR documents give the negated line quantity with QTY_RTN and QTY_PC set to 0.
                case DetailType.QTY_ZG:
                    whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                      " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    // A ZB line is included only when no TF_PSS line carries the same OTH_ITM, and
                    // a ZR line only when its OS_ID and OS_NO are both empty. Example for a ZG
                    // line with QTY 40, QTY_PC 10, QTY_RTN 5 and factor 1: QTY 25 and QTY_MAIN 40;
                    // a ZR line of 8 gives QTY and QTY_MAIN of -8.
                    strClause = "SELECT A.* FROM (SELECT A.ZG_DD AS BIL_DD,A.ZG_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                                  "                                QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_PC,0)-ISNULL(B.QTY_RTN,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                QTY_MAIN=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                QTY_RTN=(ISNULL(B.QTY_RTN,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                QTY_PC=(ISNULL(B.QTY_PC,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN_NET,B.TAX,B.PRODU_DD,A.ZG_ID AS BIL_ID \r\n " +
                                  "                                ,B.REM \r\n" +
                                  "                                FROM MF_ZG A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_ZG B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                  "                                WHERE A.ZG_ID='ZG' AND B.ZG_ID=A.ZG_ID AND B.ZG_NO=A.ZG_NO AND ISNULL(B.QTY,0)<>0 \r\n " +
                                  "                                AND (ISNULL(A.CHK_MAN,'')<>'') {1}\r\n" +
                                  "                                AND  (ISNULL(A.CLS_ID,'')<>'T') \r\n " +
                                  "                                UNION ALL \r\n" +
                                  "                                SELECT A.ZG_DD AS BIL_DD,A.ZG_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                                  "                                QTY=(-1)*(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=((-1)*ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_RTN=0,QTY_PC=0,\r\n " +
                                  "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN_NET,B.TAX,B.PRODU_DD,A.ZG_ID AS BIL_ID \r\n " +
                                  "                                ,B.REM \r\n" +
                                  "                                FROM MF_ZG A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_ZG B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                  "                                WHERE ((B.ZG_ID='ZB') OR (B.ZG_ID='ZR')) AND B.ZG_ID=A.ZG_ID AND B.ZG_NO=A.ZG_NO AND ISNULL(B.QTY,0)<>0 \r\n " +
                                  "                                AND (ISNULL(A.CHK_MAN,'')<>'') {1}\r\n" +
                                  "                                AND (((B.ZG_ID='ZB') AND NOT EXISTS (SELECT MF_PSS.PS_NO FROM MF_PSS MF_PSS,TF_PSS TF_PSS " +
                                  "                                       LEFT JOIN MF_ZG MF_ZG ON MF_ZG.ZG_ID='ZG' AND MF_ZG.ZG_ID=TF_PSS.OS_ID " +
                                  "                                       AND MF_ZG.ZG_NO=TF_PSS.OS_NO " +
                                  "                                       WHERE TF_PSS.PS_ID=MF_PSS.PS_ID AND MF_PSS.PS_NO=TF_PSS.PS_NO " +
                                  "                                       AND TF_PSS.OTH_ITM=B.OTH_ITM ))  OR ((B.ZG_ID='ZR') AND ISNULL(B.OS_ID,'')='' AND ISNULL(B.OS_NO,'')='')) \r\n " +
                                  "                                ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--销售发货在单--
                // QTY_SA reads TF_PSS lines of MF_PSS documents with PS_ID SA and nonzero QTY; QTY
                // is the whole line quantity times the factor with nothing subtracted, and UP is
                // divided by the factor.
                case DetailType.QTY_SA:
                      whSql = " AND (B.WH ='{0}') AND (B.MRP_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                       " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                      prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                         " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                    // BIL_ID comes from the header PS_ID, so every row here carries SA.
                    strClause = "SELECT A.* FROM (SELECT A.PS_DD AS BIL_DD,A.PS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                                  "                                QTY=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                                  "                                UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN_NET,B.TAX, A.PS_ID AS BIL_ID \r\n " +
                                  "                                ,B.REM \r\n" +
                                  "                                FROM MF_PSS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_PSS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                                  "                                WHERE A.PS_ID='SA' AND B.PS_ID=A.PS_ID AND B.PS_NO=A.PS_NO AND ISNULL(B.QTY,0)<>0 \r\n " +
                                  "                                AND (ISNULL(A.CHK_MAN,'')='') {1}\r\n" +
                                  "                                ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n";
                    break;
                #endregion
                #region--委外入库在单--
                // QTY_RK builds its rows in the temporary table #TMPRK_ECE: positive outstanding
                // quantities per TF_TI line of TI, T6 and T7 documents, negative quantities from
                // TF_TY and MF_TY pairing TY with TI, TP with T6 and TO with T7, and negative
                // quantities from MF_QC pairing QP, QM and QT the same way. A final insert sums
                // these per key into FLAG T rows, and only those reach the result. Its snippets
                // have no {3}, so the batch text plays no part here.
                case DetailType.QTY_RK:
                    // Both snippets use alias A, which in every insert below is TF_TI; only
                    // prdtSql, slot {1}, appears in the template.
                    whSql = " AND (A.WH ='{0}') AND (A.MRP_NO='{1}') AND (A.PRD_MARK='{2}')";
                    prdtSql = " AND (A.WH ='{0}') AND (A.PRD_NO='{1}') AND (A.PRD_MARK='{2}')";
                    // The table is dropped if present before creation and again at the end. The
                    // positive insert sums, per TF_TI line, QTY minus QTY_PS times the factor,
                    // rounded to 2 places per row. Negative rows are built only for documents
                    // already holding a positive row, through the EXISTS check, and each is capped
                    // at the source line quantity: for a line of 100, counted quantities of 30 and
                    // 10 give -40 and a net of 60, while a count of 120 gives -100 and a net of 0,
                    // which the outer filter drops.
                    strClause = "IF OBJECT_ID(N'TEMPDB..#TMPRK_ECE' , N'U') IS NOT NULL DROP TABLE #TMPRK_ECE \r\n" +
                           "CREATE TABLE #TMPRK_ECE(FLAG VARCHAR(1) COLLATE DATABASE_DEFAULT NULL ,CHK_MAN_TAG VARCHAR(1) COLLATE DATABASE_DEFAULT NOT NULL ,\r\n" +
                           "TI_ID VARCHAR(2) COLLATE DATABASE_DEFAULT NOT NULL ,TI_NO VARCHAR(20) COLLATE DATABASE_DEFAULT NOT NULL ,PRE_ITM INT NOT NULL ,\r\n" +
                           "BAT_NO VARCHAR(40) COLLATE DATABASE_DEFAULT NOT NULL ,PRD_NO VARCHAR(30) COLLATE DATABASE_DEFAULT NOT NULL ,\r\n" +
                           "WH VARCHAR(12) COLLATE DATABASE_DEFAULT NOT NULL ,PRD_MARK VARCHAR(100) COLLATE DATABASE_DEFAULT NOT NULL ,QTY NUMERIC(22 ,8) NULL)" +
                           "\r\n\r\nINSERT INTO #TMPRK_ECE(CHK_MAN_TAG,TI_ID,TI_NO,PRE_ITM,BAT_NO,PRD_NO,WH,PRD_MARK,QTY)\r\n" +
                           "SELECT '1' CHK_MAN_TAG,A.TI_ID,A.TI_NO,A.PRE_ITM,BAT_NO=(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,'') WH,ISNULL(A.PRD_MARK,'') PRD_MARK,\r\n" +
                           "SUM(ROUND(ISNULL(ISNULL(A.QTY,0)-ISNULL(A.QTY_PS,0),0)*(CASE WHEN (A.UNIT='2')AND(ISNULL(C.PK2_QTY,0)<>0) THEN C.PK2_QTY WHEN (A.UNIT='3')AND(ISNULL(C.PK3_QTY,0)<>0) THEN C.PK3_QTY ELSE 1 END),2)) AS QTY " +
                           "\r\nFROM MF_TI B,TF_TI A, PRDT  C \r\n" +
                           "WHERE (A.TI_ID=B.TI_ID)AND(A.TI_NO=B.TI_NO)AND(A.PRD_NO=C.PRD_NO) AND(A.TI_ID='TI' OR A.TI_ID='T6' OR A.TI_ID='T7') AND (ISNULL(B.BACK_ID,'')<>'TI')  \r\n" +
                           "AND (NOT EXISTS(SELECT MF_TW.MO_NO FROM MF_TW WHERE A.TI_ID='T7' AND MF_TW.TW_NO=A.BIL_NO AND ISNULL(MF_TW.MO_NO,'')<>''))" +
                           " \r\n" +
                           "AND(ISNULL(B.CHK_MAN,'')<>'') {1}\r\n" +
                           "GROUP BY A.TI_ID,A.TI_NO,A.PRE_ITM,(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,'')\r\n" +
                           " \r\n" +
                           "INSERT INTO #TMPRK_ECE(CHK_MAN_TAG,TI_ID,TI_NO,PRE_ITM,BAT_NO,PRD_NO,WH,PRD_MARK,QTY)\r\n" +
                           "SELECT '1',A.TI_ID,A.TI_NO,A.PRE_ITM,BAT_NO=(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,''),\r\n" +
                           "(-1)*ISNULL(SUM(CASE WHEN ((CASE WHEN ISNULL(H.CLS_ID_OK,'')='T' THEN ISNULL(B.QTY_OK,0) ELSE ISNULL(B.QTY_OK_RTN,0) END)+\r\n" +
                           "(CASE WHEN ISNULL(H.CLS_ID_LOST,'')='T' AND (ISNULL(B.PRC_ID,'')<>'4') THEN ISNULL(B.QTY_LOST,0) ELSE ISNULL(QTY_LOST_RTN,0) END))*(CASE WHEN B.UNIT='2' THEN C.PK2_QTY WHEN B.UNIT='3' THEN C.PK3_QTY ELSE 1 END)>= \r\n" +
                           "ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' THEN C.PK2_QTY WHEN A.UNIT='3' THEN C.PK3_QTY ELSE 1 END) THEN \r\n" +
                           "ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' THEN C.PK2_QTY WHEN A.UNIT='3' THEN C.PK3_QTY ELSE 1 END) ELSE ((CASE WHEN ISNULL(H.CLS_ID_OK,'')='T' THEN ISNULL(B.QTY_OK,0) ELSE ISNULL(B.QTY_OK_RTN,0) END)+\r\n" +
                           "(CASE WHEN ISNULL(H.CLS_ID_LOST,'')='T' AND (ISNULL(B.PRC_ID,'')<>'4') THEN ISNULL(B.QTY_LOST,0) ELSE ISNULL(QTY_LOST_RTN,0) END))*(CASE WHEN B.UNIT='2' THEN C.PK2_QTY WHEN B.UNIT='3' THEN C.PK3_QTY ELSE 1 END) END),0)\r\n " +
                           "FROM TF_TY B LEFT OUTER JOIN MF_TY H ON H.TY_NO=B.TY_NO AND H.TY_ID=B.TY_ID \r\n" +
                           ",TF_TI A LEFT OUTER JOIN  PRDT  C ON A.PRD_NO=C.PRD_NO \r\n" +
                           "WHERE  (B.TI_NO=A.TI_NO) AND (A.PRE_ITM=B.TI_ITM) AND EXISTS(\r\n" +
                           "SELECT #TMPRK_ECE.TI_NO FROM #TMPRK_ECE WHERE #TMPRK_ECE.TI_ID=A.TI_ID AND #TMPRK_ECE.TI_NO=A.TI_NO)  \r\n" +
                           "AND ((B.TY_ID='TY' AND A.TI_ID='TI') OR (B.TY_ID='TP' AND A.TI_ID='T6') OR (B.TY_ID='TO' AND A.TI_ID='T7')) \r\n" +
                           "AND (ISNULL(H.CHK_MAN,'')<>'') {1}\r\n" +
                           "AND ((A.TI_ID<>'T7') OR EXISTS(SELECT B.MRP_NO FROM MF_TW B WHERE B.TW_NO=A.BIL_NO AND ISNULL(B.MO_NO,'')='')) \r\n" +
                           "GROUP BY A.TI_ID,A.TI_NO,A.PRE_ITM,(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,'') " +
                           " \r\n " +
                           "INSERT INTO #TMPRK_ECE(CHK_MAN_TAG,TI_ID,TI_NO,PRE_ITM,BAT_NO,PRD_NO,WH,PRD_MARK,QTY)\r\n" +
                           "SELECT '1',A.TI_ID,A.TI_NO,A.PRE_ITM,BAT_NO=(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,''),\r\n" +
                           "(-1)*ISNULL(SUM(CASE WHEN ((CASE WHEN ISNULL(B.CLS_ID_OK,'')='T' THEN ISNULL(B.QTY_OK,0) ELSE ISNULL(B.QTY_OK_RTN,0) END)+\r\n" +
                           "(CASE WHEN ISNULL(B.CLS_ID_LOST,'')='T' THEN ISNULL(B.QTY_ER1,0)+ISNULL(B.QTY_ER2,0)+ISNULL(B.QTY_ER3,0)+ISNULL(B.QTY_ER5,0) ELSE ISNULL(B.QTY_ER1_RTN,0)+ISNULL(B.QTY_ER2_RTN,0)+ISNULL(B.QTY_ER3_RTN,0)+ISNULL(B.QTY_ER5_RTN,0) END))*(CASE WHEN B.UNIT='2' THEN C.PK2_QTY WHEN B.UNIT='3' THEN C.PK3_QTY ELSE 1 END)>= \r\n" +
                           "ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' THEN C.PK2_QTY WHEN A.UNIT='3' THEN C.PK3_QTY ELSE 1 END) THEN \r\n" +
                           "ISNULL(A.QTY,0)*(CASE WHEN A.UNIT='2' THEN C.PK2_QTY WHEN A.UNIT='3' THEN C.PK3_QTY ELSE 1 END) ELSE ((CASE WHEN ISNULL(B.CLS_ID_OK,'')='T' THEN ISNULL(B.QTY_OK,0) ELSE ISNULL(B.QTY_OK_RTN,0) END)+\r\n" +
                           "(CASE WHEN ISNULL(B.CLS_ID_LOST,'')='T' THEN ISNULL(B.QTY_ER1,0)+ISNULL(B.QTY_ER2,0)+ISNULL(B.QTY_ER3,0)+ISNULL(B.QTY_ER5,0) ELSE ISNULL(B.QTY_ER1_RTN,0)+ISNULL(B.QTY_ER2_RTN,0)+ISNULL(B.QTY_ER3_RTN,0)+ISNULL(B.QTY_ER5_RTN,0) END))*(CASE WHEN B.UNIT='2' THEN C.PK2_QTY WHEN B.UNIT='3' THEN C.PK3_QTY ELSE 1 END) END),0)" +
                           "\r\nFROM MF_QC B,TF_TI A LEFT OUTER JOIN  PRDT  C ON A.PRD_NO=C.PRD_NO \r\n" +
                           "WHERE  (B.TI_NO=A.TI_NO) AND (A.PRE_ITM=B.TI_ITM) AND EXISTS(\r\n" +
                           "SELECT #TMPRK_ECE.TI_NO FROM #TMPRK_ECE WHERE #TMPRK_ECE.TI_ID=A.TI_ID AND #TMPRK_ECE.TI_NO=A.TI_NO)  \r\n" +
                           "AND ((B.QC_ID='QP' AND A.TI_ID='TI') OR (B.QC_ID='QM' AND A.TI_ID='T6') OR (B.QC_ID='QT' AND A.TI_ID='T7')) \r\n" +
                           "AND (ISNULL(B.CHK_MAN,'')<>'') {1}\r\n" +
                           "AND ((A.TI_ID<>'T7') OR EXISTS(SELECT B.MRP_NO FROM MF_TW B WHERE B.TW_NO=A.BIL_NO AND ISNULL(B.MO_NO,'')='')) \r\n" +
                           "GROUP BY A.TI_ID,A.TI_NO,A.PRE_ITM,(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,'')\r\n" +
                           " \r\n" +
                           "INSERT INTO #TMPRK_ECE(FLAG,CHK_MAN_TAG,TI_ID,TI_NO,PRE_ITM,BAT_NO,PRD_NO,WH,PRD_MARK,QTY)\r\n" +
                           "SELECT FLAG='T',A.CHK_MAN_TAG,A.TI_ID,A.TI_NO,A.PRE_ITM,BAT_NO=(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,''),\r\n" +
                           "QTY=SUM(ISNULL(A.QTY,0)) \r\n" +
                           "FROM #TMPRK_ECE A LEFT OUTER JOIN  PRDT  C ON A.PRD_NO=C.PRD_NO \r\n" +
                           "GROUP BY A.CHK_MAN_TAG,A.TI_ID,A.TI_NO,A.PRE_ITM,(CASE WHEN (ISNULL(A.BAT_NO,'')<>'')AND(ISNULL(C.CHK_BAT,'')='T') THEN A.BAT_NO ELSE '' END),A.PRD_NO,ISNULL(A.WH,''),ISNULL(A.PRD_MARK,'') " +
                           " \r\n " +
                           "SELECT A.* FROM (SELECT H.TI_DD AS BIL_DD,H.TI_NO AS BIL_NO,B.ITM,C.NAME AS CUS_NAME,A.WH,A.QTY,PO_NO=B.BIL_NO,B.PRODU_DD,B.TI_ID AS BIL_ID,PO_ID=B.BIL_ID \r\n " +
                           "FROM #TMPRK_ECE A LEFT OUTER JOIN TF_TI B ON A.TI_ID=B.TI_ID AND A.TI_NO=B.TI_NO AND B.PRE_ITM=A.PRE_ITM \r\n " +
                                                     "LEFT OUTER JOIN MF_TI H ON H.TI_ID=B.TI_ID AND H.TI_NO=B.TI_NO LEFT OUTER JOIN CUST C ON C.CUS_NO=H.CUS_NO \r\n " +
                           "WHERE (ISNULL(FLAG,'')='T') AND (ISNULL(A.QTY,0)<>0) ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n" +
                           "IF OBJECT_ID(N'TEMPDB..#TMPRK_ECE', N'U') IS NOT NULL DROP TABLE #TMPRK_ECE\r\n";
                    break;
                #endregion
                #region--采购在途/调拨在途--
                // QTY_ON_WAY unions four sources: open PO lines with a positive remainder; PR
                // lines without a QT_NO as negatives; PO lines whose OTH_ID is TI, traced through
                // TF_TI back to an originating PO line and shown negatively under that PO's number
                // and date; and lines of MF_IC documents with CFM_SW T, giving QTY minus QTY_CFM
                // and QTY_LOST.
                case DetailType.QTY_ON_WAY:
                    // whSql tests WH2 and BAT_NO2 and is placed, as {0}, only in the MF_IC branch,
                    // which also reports B.WH2 as WH; the three MF_POS branches use prdtSql on WH
                    // and BAT_NO.
                    whSql = " AND (B.WH2 ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                               " OR (ISNULL(B.BAT_NO2,'')='{3}'))";
                    prdtSql = " AND (B.WH ='{0}') AND (B.PRD_NO='{1}') AND (B.PRD_MARK='{2}') AND ((ISNULL(C.CHK_BAT,'')<>'T') " +
                                              " OR (ISNULL(B.BAT_NO,'')='{3}'))";
                                              
                    // BIL_ID1 and QT_NO carry the line's BIL_ID and QT_NO only when that BIL_ID is
                    // JH or SO, otherwise empty strings, and the MF_IC branch always gives empty
                    // strings. BIL_ID is PO or PR in the three MF_POS branches and IC_ID in the
                    // MF_IC branch, which is what _ccb_SelectedIndexChanged filters on.
                    strClause = "\r\n" +
                        "                            SELECT A.* FROM (SELECT A.OS_DD AS BIL_DD,A.OS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n " +
                        "                            QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                        "                            QTY_MAIN=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                        "                            QTY_PRE=(ISNULL(B.QTY_PRE,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                        "                            QTY_PS=(ISNULL(B.QTY_PS,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),\r\n " +
                        "                            UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN,B.TAX,B.EST_DD, B.CUS_OS_NO, A.OS_ID AS BIL_ID \r\n " +
                        "                            ,B.REM \r\n" +
                        "                            ,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.BIL_ID ELSE '' END ) AS BIL_ID1,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.QT_NO ELSE '' END ) AS QT_NO \r\n" +
                        "                            FROM MF_POS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,TF_POS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                        "                            WHERE B.OS_ID=A.OS_ID AND B.OS_NO=A.OS_NO \r\n " +
                        "                            AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.CLS_ID,'')<>'T') {1}\r\n" +
                        "                            AND (ISNULL(A.CANCEL_ID,'')<>'T') \r\n " +
                        "                            AND ( (ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_PRE,0)-ISNULL(B.QTY_IC,0))<>0) \r\n " +
                        "                            AND ( (ISNULL(B.QTY,0)-ISNULL(B.QTY_PS,0)-ISNULL(B.QTY_IC,0))>0) \r\n " +
                        "                            AND A.OS_ID='PO' \r\n" +
                        "                            UNION  ALL\r\n " +
                        "                            SELECT A.OS_DD AS BIL_DD,A.OS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n" +
                        "                            QTY=((-1)*ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=((-1)*ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_PRE=0,QTY_PS=0,\r\n " +
                        "                            UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN,B.TAX,B.EST_DD, B.CUS_OS_NO, A.OS_ID AS BIL_ID \r\n " +
                        "                            ,B.REM \r\n" +
                        "                            ,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.BIL_ID ELSE '' END ) AS BIL_ID1,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.QT_NO ELSE '' END ) AS QT_NO \r\n" +
                        "                            FROM MF_POS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,\r\n" +
                        "TF_POS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                        "                            WHERE B.OS_ID=A.OS_ID AND B.OS_NO=A.OS_NO \r\n " +
                        "                            AND (ISNULL(A.CHK_MAN,'')<>'') {1}\r\n" +
                        "                            AND (ISNULL(A.CANCEL_ID,'')<>'T') \r\n " +
                        "                            AND (B.OS_ID='PR') AND (ISNULL(B.QT_NO,'')='') AND (ISNULL(B.QTY,0)<>0) \r\n" +
                        "                            UNION  ALL\r\n " +
                        "                            SELECT F.OS_DD AS BIL_DD,E.OS_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH, \r\n" +
                        "                            QTY=(-1)*(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=(-1)*(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_PRE=0,QTY_PS=0,\r\n " +
                        "                            UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),B.DIS_CNT,B.AMTN,B.TAX,B.EST_DD, B.CUS_OS_NO, A.OS_ID AS BIL_ID \r\n " +
                        "                            ,B.REM \r\n" +
                        "                            ,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.BIL_ID ELSE '' END ) AS BIL_ID1,( CASE WHEN (B.BIL_ID='JH') OR (B.BIL_ID='SO') THEN B.QT_NO ELSE '' END ) AS QT_NO \r\n" +
                        "                            FROM MF_POS A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO,\r\n" +
                        "TF_POS B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                        "                            LEFT OUTER JOIN TF_TI J ON J.TI_ID=B.OTH_ID AND J.TI_NO=B.OTH_NO AND J.PRE_ITM=B.OTH_ITM \r\n " +
                        "                            LEFT OUTER JOIN TF_POS E ON E.OS_ID='PO' AND E.OS_ID=J.BIL_ID AND E.OS_NO=J.BIL_NO AND E.EST_ITM=J.EST_ITM \r\n" +
                        "                            LEFT OUTER JOIN MF_POS F ON F.OS_ID='PO' AND E.OS_ID=F.OS_ID AND E.OS_NO=F.OS_NO \r\n " +
                        "                            WHERE (A.OS_ID=B.OS_ID)AND(A.OS_NO=B.OS_NO) \r\n" +
                        "                            AND (ISNULL(A.CHK_MAN,'')<>'') {1}\r\n" +
                        "                            AND (ISNULL(A.CANCEL_ID,'')<>'T') \r\n " +
                        "                            AND (B.OS_ID='PO') AND (B.OTH_ID='TI') AND (ISNULL(B.OTH_NO,'')<>'') AND (ISNULL(A.CLS_ID,'')<>'T' AND ISNULL(F.CLS_ID,'')<>'T')\r\n " +
                        "                            AND ISNULL(J.BIL_NO,'')<>'' AND ISNULL(E.PRD_NO,'')<>'' \r\n" +
                        "                            UNION  ALL\r\n " +
                        "                            SELECT A.IC_DD AS BIL_DD,A.IC_NO AS BIL_NO,B.ITM,G.NAME AS CUS_NAME,B.WH2 AS WH, \r\n " +
                        "                            QTY=((ISNULL(B.QTY,0)-ISNULL(B.QTY_CFM,0)-ISNULL(B.QTY_LOST,0))*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_MAIN=(ISNULL(B.QTY,0)*(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),QTY_PRE=0,QTY_PS=0,\r\n " +
                        "                            UP=(ISNULL(B.UP,0)/(CASE WHEN B.UNIT='2' AND ISNULL(C.PK2_QTY,0)<>0 THEN C.PK2_QTY WHEN B.UNIT='3' AND ISNULL(C.PK3_QTY,0)<>0 THEN C.PK3_QTY ELSE 1 END)),0 AS DIS_CNT,B.AMTN_NET AS AMTN,0 AS TAX,B.EST_DD, '' AS CUS_OS_NO, A.IC_ID AS BIL_ID \r\n " +
                        "                            ,B.REM \r\n" +
                        "                            ,'' AS BIL_ID1,'' AS QT_NO \r\n" +
                        "                            FROM MF_IC A LEFT OUTER JOIN CUST G ON G.CUS_NO=A.CUS_NO2,\r\n" +
                        "TF_IC B LEFT OUTER JOIN PRDT C ON C.PRD_NO=B.PRD_NO \r\n" +
                        "                            WHERE (B.IC_ID=A.IC_ID) AND (B.IC_NO=A.IC_NO) AND (A.CFM_SW='T') \r\n" +
                        "                            AND (ISNULL(A.CHK_MAN,'')<>'')  AND (ISNULL(A.IZ_CLS_ID,'')<>'T') {0}\r\n" +
                        "                            AND ((ISNULL(B.QTY,0)-ISNULL(B.QTY_CFM,0)-ISNULL(B.QTY_LOST,0))<>0) \r\n " +
                        "                            ) A WHERE ISNULL(A.QTY,0)<>0 {2}\r\n                                ";
                    break;
                #endregion
                default:
                    
                    break;
            }
            #endregion
            // The search clause is built only when there is a search value and this is not the
            // first load; otherwise slot {2} gets an empty string and the query returns every row
            // the header filters allow.
            if (!string.IsNullOrEmpty(strValue) && !isFrist)
            {
                // A date field whose text does not parse shows a message asking for a date value
                // and returns an empty string, which FindData treats as no query.
                if (isDateFmt && !DateTime.TryParse(strValue, out dt))
                {
                    CMessageBox.Show("请输入日期格式查询条件！");
                    return "";
                }
                // The second TryParse repeats the parse to get the date value for the rewrite.
                if (isDateFmt && DateTime.TryParse(strValue, out dt))
                {
                    // CONVERT style 120 gives yyyy-mm-dd hh:mi:ss and VARCHAR(10) keeps only the
                    // date part, so the column compares as the same yyyy-MM-dd text the value is
                    // turned into below, and the time of day is ignored.
                    fieldValue = "CONVERT(VARCHAR(10)," + fieldValue + ",120)";
                    strValue = dt.ToString("yyyy-MM-dd");
                }
                // Case-sensitive branch: the expression and the value are compared unchanged.
                if (caseType == "T")
                {
                    if (strMatch == 0)
                    {
                        // strMatch 0 gives equality, for example AND A.BIL_NO='X1'.
                        strWhere = " AND " + fieldValue + "='" + strValue + "'";
                    }
                    else if (strMatch == 1)
                    {
                        // strMatch 1 gives a prefix match, with % after the value.
                        strWhere = " AND " + fieldValue + " LIKE '" + strValue + "%'";
                    }
                    else if (strMatch == 2)
                    {
                        // strMatch 2 matches the value anywhere, with % on both sides. Any other
                        // strMatch leaves strWhere empty, so no search filter is applied.
                        strWhere = " AND " + fieldValue + " LIKE '%" + strValue + "%'";
                    }
                }
                else
                {
                    // Case-insensitive branch: UPPER is applied to the column in SQL and ToUpper
                    // to the value in C#.
                    if (strMatch == 0)
                    {
                        strWhere = " AND UPPER(" + fieldValue + ")='" + strValue.ToUpper() + "'";
                    }
                    else if (strMatch == 1)
                    {
                        // Example: value ab on A.BIL_NO gives AND UPPER(A.BIL_NO) LIKE 'AB%'.
                        strWhere = " AND UPPER(" + fieldValue + ") LIKE '" + strValue.ToUpper() + "%'";
                    }
                    else if (strMatch == 2)
                    {
                        strWhere = " AND UPPER(" + fieldValue + ") LIKE '%" + strValue.ToUpper() + "%'";
                    }
                }
            }
            // The four header texts fill the snippet in the order warehouse, product, mark, batch,
            // each with single quotes doubled; a snippet without one of these placeholders simply
            // ignores that argument.
            prdtSql = string.Format(prdtSql, this.txtWH.Text.Replace("'", "''"), this.txtPrd_NO.Text.Replace("'", "''"), this.txtPMark.Text.Replace("'", "''"), this.txtBat_NO.Text.Replace("'", "''"));
            // whSql gets the same four values; the two snippets differ only in which columns they
            // compare.
            whSql = string.Format(whSql, this.txtWH.Text.Replace("'", "''"), this.txtPrd_NO.Text.Replace("'", "''"), this.txtPMark.Text.Replace("'", "''"), this.txtBat_NO.Text.Replace("'", "''"));
            // Final substitution: {0} becomes whSql, {1} prdtSql and {2} the search clause,
            // wherever and however often the template places them.
            strClause = string.Format(strClause, whSql, prdtSql, strWhere);
    
            // An empty string here, from the date check above, makes FindData skip the load.
            return strClause;
        }
        /// <summary>
        /// Fills displayFieldsStr and sortColumnsStr for the current DType and is called from
        /// KeyLoad. Every case sorts by BIL_NO with the same entry, and each display list names
        /// only columns that the kind's template returns.
        /// </summary>
        private void SetFields()
        {
            switch (DType)
            {
                case DetailType.QTY_ON_PRC:
                    displayFieldsStr = new string[] {  "BIL_ID", "BIL_NO", "BIL_DD", "WH", "QTY", "QTY_FIN", "END_DD", 
                                                                "STA_DD", "SO_NO", "QTY_OLD", "CUS_NO", "CUS_NAME", "DEP_NAME", 
                                                                    "CUS_OS_NO", "NEED_DD", "REM", "OPN_DD", "ZT_ID","EST_DD" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_ON_RSV:
                    displayFieldsStr = new string[] { "BIL_ID", "BIL_NO", "BIL_DD", "WH", "SPC", "QTY_RSV", "QTY_RTN", "QTY", 
                                                                "SO_NO", "STA_DD", "MRP_NO", "MRP_NAME", "CUS_OS_NO", "NEED_DD", 
                                                                    "CUS_NO","CUS_NAME","DEP_NAME", "MO_NO_ADD", "REM", "OPN_DD", "ZT_ID", "EST_DD" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_ON_ODR:
                    displayFieldsStr = new string[] {  "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "QTY_MAIN", "QTY_PRE", 
                                                                "QTY_PS", "UP", "DIS_CNT", "AMTN", "TAX", "EST_DD", 
                                                                    "CUS_OS_NO", "BIL_ID" ,"REM"};
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_CK:
                    displayFieldsStr = new string[] {  "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "UP", "DIS_CNT", 
                                                                "AMTN_NET", "TAX", "BIL_ID","REM" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_SQ:
                    displayFieldsStr = new string[] { "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "EST_DD", "QTY", "QTY_MAIN",
                                                                 "QTY_PO", "UP", "AMTN", "BIL_ID", "SO_NO", "REM"};
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_ZG:
                    displayFieldsStr = new string[] {  "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "QTY_MAIN", "QTY_RTN", "QTY_PC", "UP", "DIS_CNT", 
                                                                "AMTN_NET", "TAX", "PRODU_DD", "BIL_ID","REM" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_SA:
                    displayFieldsStr = new string[] { "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "UP", "DIS_CNT", 
                                                                "AMTN_NET", "TAX", "BIL_ID","REM" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_RK:
                    displayFieldsStr = new string[] { "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "PO_NO", "PRODU_DD", "BIL_ID" };
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                case DetailType.QTY_ON_WAY:
                    displayFieldsStr = new string[] {  "BIL_DD", "BIL_NO", "CUS_NAME", "WH", "QTY", "QTY_MAIN", "QTY_PRE", 
                                                                "QTY_PS", "UP", "DIS_CNT", "AMTN", "TAX", "EST_DD", 
                                                                    "CUS_OS_NO", "BIL_ID", "REM","BIL_ID1", "QT_NO"};
                    sortColumnsStr = new string[] { "BIL_NO|A" };
                    break;
                // Any other kind leaves both arrays as they were, which is null if nothing set
                // them before.
                default:
                    return;
            }
        }
        /// <summary>
        /// Hooked to txtWH.FormatString in the designer; it supplies WH_Name as the converted value
        /// in place of the incoming e.Value.
        /// </summary>
        private void txtWH_FormatString(object sender, ConvertEventArgs e)
        {
            e.Value = this.WH_Name;
        }
        /// <summary>
        /// Same pattern for txtPrd_NO, supplying Prdt_Name; txtPMark and txtBat_NO have no such
        /// handler.
        /// </summary>
        private void txtPrd_NO_FormatString(object sender, ConvertEventArgs e)
        {
            e.Value = this.Prdt_Name;
        }
        #endregion
    }
}
