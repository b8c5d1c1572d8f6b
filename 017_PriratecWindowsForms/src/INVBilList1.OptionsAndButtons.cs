using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Design;
using static Priratec.Common.CommonVar.Rights;

namespace Priratec.Windows.Forms
{
    // The caller-set options the other pieces read, and the handlers the designer wires: OK returns the
    // ticked lines, Cancel returns none; the grid keeps SEL in step with the ticked rows.
    public partial class INVBilList1 : CMForm, IDesDesign
    {
        #region 属性
        /// <summary>Source document type (SO, PO, CK, QC …): chooses the query.</summary>
        public string Bil_ID { get { return _bil_ID; } set { _bil_ID = value; } }
        /// <summary>Program that opened the picker.</summary>
        public string CallPGM { get; set; }
        /// <summary>Document-number column of the source lines.</summary>
        public string CntBilNoFld { get { return _bilNoFld; } set { _bilNoFld = value; } }
        /// <summary>Feature-number (PRD_MARK) column of the source lines.</summary>
        public string MarkFld { get { return _markFld; } set { _markFld = value; } }
        public string SourceID { get { return _sourceId; } set { _sourceId = value; } }
        public object CustomData { get { return _cusomData; } set { _cusomData = value; } }
        public string SQLWhereByBil { get { return _sqlWhereByBil; } set { _sqlWhereByBil = value; } }
        public string CusNo { get { return _cusNo; } set { _cusNo = value; } }
        public string DepNo { get { return _depNo; } set { _depNo = value; } }
        public string WhNo { get { return _whNo; } set { _whNo = value; } }
        public string SalNo { get { return _salNo; } set { _salNo = value; } }
        /// <summary>Query window of the customer box.</summary>
        public string CustFilt { get { return cusFile; } set { cusFile = value; } }
        public string CustRowFilter { get { return rowFilter; } set { rowFilter = value; } }
        public string CustManufacturerFilt { get { return custManufacturerFilt; } set { custManufacturerFilt = value; } }
        public bool ShowCust { get { return _showCust; } set { _showCust = value; } }
        public bool ShowWh { get { return _showWh; } set { _showWh = value; } }
        public bool ShowSal { get { return _showSal; } set { _showSal = value; } }
        public bool ShowDep { get { return _showDep; } set { _showDep = value; } }
        public bool ShowWhOut { get { return m_showWhOut; } set { m_showWhOut = value; } }
        public bool ShowWhIn { get { return m_showWhIn; } set { m_showWhIn = value; } }
        /// <summary>After OK: the ticked source lines (table named as the grid's data member).</summary>
        public DataSet ContentData { get { return _cntDs; } }
        #endregion

        /// <summary>Keeps the ticked lines (SEL = T) and closes with OK.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_cntDs.Tables.Count == 0 || !_cntDs.Tables.Contains(_dataMember))
                return;
            cDataGrid1_Leave(cDataGrid1, EventArgs.Empty);
            BindingContext[cDataGrid1.DataSource, _dataMember].EndCurrentEdit();
            DataTable tbl = _cntDs.Tables[_dataMember];
            if (tbl.Select("ISNULL(SEL,'F') = 'T'").Length == 0)
                return;
            foreach (DataRow dr in tbl.Select("ISNULL(SEL,'F') <> 'T'"))
                dr.Delete();
            tbl.AcceptChanges();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>Only the tick and the quantity to copy can be edited.</summary>
        private void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            e.EnableCellValue = e.ColumnName == "SEL" || (e.ColumnName == "QTY" && FormRights.QTY != ReadWriteRightsType.None);
        }

        private void cDataGrid1_BeforeRefresh(object sender, EventArgs e)
        {
            cDataGrid1.ShowRowHeaderCheckBox = IsShowCheckBox;
        }

        /// <summary>Ticks in the grid the rows whose SEL is T.</summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            if (cDataGrid1.DataSource == null || string.IsNullOrEmpty(_dataMember)) return;
            DataView dv = (DataView)((CurrencyManager)BindingContext[cDataGrid1.DataSource, _dataMember]).List;
            if (!dv.Table.Columns.Contains("SEL")) return;
            for (int i = 0; i < dv.Count; i++)
                if (Convert.ToString(dv[i]["SEL"]) == "T")
                    cDataGrid1.Select(i);
        }

        /// <summary>Copy quantity on: the lines take back their open quantity; off: quantity 0.</summary>
        private void chkCopyQty_CheckedChanged(object sender, EventArgs e)
        {
            if (_cntDs.Tables.Count == 0 || !_cntDs.Tables.Contains(_dataMember)) return;
            DataTable tbl = _cntDs.Tables[_dataMember];
            if (!tbl.Columns.Contains("QTY") || !tbl.Columns.Contains("BIL_OLD_QTY")) return;
            foreach (DataRow dr in tbl.Rows)
                if (dr.RowState != DataRowState.Deleted)
                    dr["QTY"] = chkCopyQty.Checked ? dr["BIL_OLD_QTY"] : (object)0;
            NeedExit = false;
        }
    }
}
