/*
 * Opens a second copy of this form as a modal editor for the chosen report style, then refreshes
 * the user report lists when that editor reports a change.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 列印報表
    /// 傳入資料(data)，格式設定(style)，報表格式(templet)，合計計算(subtotal)
    /// </summary>
    public partial class CMRptPrinter1 : CMForm
    {
        #region 列印功能切換

        /// <summary>
        /// 設定按鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStyleModify_Click(object sender, System.EventArgs e)
        {
          // The editor gets the same data sets, column styles, print info and sort settings, and
          // the using block disposes it once ShowDialog returns.
          using (CMRptPrinter1 Frm = new CMRptPrinter1(_reportDataSet, _subTotalDataSet, _columnStypeCollection, _printDocInfo,
                _ownerUserControl, this._dataMember, this._sortColumns, _pgm, _typeId))
          {
            // The separator entry "------------" becomes an empty report number.
            Frm.EditReportNo = this.lstRpt.SelectedValue.ToString() == "------------" ? "" : this.lstRpt.SelectedValue.ToString();
            Frm.ShowDialog(this);
            if (Frm.HasChange)
            {
              // SetUserRpt runs before lstRpt1 is given the editor's selected value.
              SetUserRpt();
              this.lstRpt1.SelectedValue = Frm.SelectedValue;
            }
          }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
