/*
 * A dialog that lists the products linked to one customer part number so the user can pick one.
 * The caller sets CUS_NO, SUP_PRD_NO and optionally IsByArea before showing it. OnLoad queries the
 * remote query service and fills the list, tagging each item with its result row. OK or a
 * double-click takes the selected row, adds any product-table columns it lacks from the local PRDT
 * table, and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 客户料号对应多个货品时选择货品: 按“客户+客户料号”(IsByArea 时按“客户地区+客户料号”)列出客户匹配产品档的货品, 确定后 DrPrd 为所选行(带货品档栏位)。
    /// </summary>
    public class CMBarcodeCust : CMDialogForm
    {
        private readonly ListView lvPrdt = new ListView();
        private readonly CButtonXP btnOK = new CButtonXP();
        private readonly CButtonXP btnCancel = new CButtonXP();
        /// <summary>
        /// It starts as an empty array, so it is never null before OnLoad runs.
        /// </summary>
        private DataRow[] _rows = new DataRow[0];

        public string CUS_NO = "";
        public string SUP_PRD_NO = "";
        public bool IsByArea;

        /// <summary>确定后所选的货品</summary>
        public DataRow DrPrd;

        public CMBarcodeCust()
        {
            ClientSize = new Size(520, 300);
            lvPrdt.View = View.Details;
            lvPrdt.FullRowSelect = true;
            lvPrdt.MultiSelect = false;
            lvPrdt.HideSelection = false;
            lvPrdt.Dock = DockStyle.Fill;
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.PRD_NO"], 110);
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.NAME"], 160);
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.PRD_MARK"], 100);
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.SPC"], 120);
            // A double-click runs the same handler as OK, including its check for an empty
            // selection.
            lvPrdt.DoubleClick += btnOK_Click;
            panMain.Controls.Add(lvPrdt);
            AddOkCancelButtons(btnOK, btnCancel, btnOK_Click);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = CUS_NO + " / " + SUP_PRD_NO;
            // The same statements CommonHelper.ResultDataRow's caller ran to find these products.
            string sql = @"select C.PRD_MARK,p.UT,p.PK2_UT,p.PK3_UT,p.BAR_CODE,p.UPR,p.MRK,p.IDX1,p.UPR,p.VALID_DAYS,p.PRD_NO,c.SUP_PRD_NO,c.SUP_PRD_MARK,c.SUP_PRD_NAME,p.SPC,p.REM,p.NAME,p.WH,p.DFU_UT,p.BAR_CODE,p.CHK_RTN FROM PRDT as p ";
            // IsByArea matches on the customer's area instead of the customer itself. Both
            // branches keep only products that have not been marked unused and customer links that
            // have not been stopped.
            if (IsByArea)
                sql += @"INNER JOIN PRDT_CUS1 as c ON p.PRD_NO=c.PRD_NO and c.AREA_NO in(SELECT CUS_ARE FROM CUST where CUS_NO='" + CUS_NO.Replace("'", "''") + @"')
                where c.SUP_PRD_NO='" + SUP_PRD_NO.Replace("'", "''") + "' and (p.NOUSE_DD is NULL or p.NOUSE_DD > GETDATE()) and (c.STOP_DD IS NULL OR c.STOP_DD>GETDATE()) ";
            else
                sql += @"INNER JOIN PRDT_CUS1 as c ON p.PRD_NO=c.PRD_NO 
                where c.CUS_NO='" + CUS_NO.Replace("'", "''") + "' and c.SUP_PRD_NO='" + SUP_PRD_NO.Replace("'", "''") + "' and (p.NOUSE_DD is NULL or p.NOUSE_DD > GETDATE()) and (c.STOP_DD IS NULL OR c.STOP_DD>GETDATE()) ";
            // Tables[0] is read without a check, so the query service has to return at least one
            // table.
            _rows = CDataSetDataManager.GetDataSet("Query_Service.rem", new Dictionary<string, object>() { { "SQLSTRING", sql } }).Tables[0].Select();
            foreach (DataRow row in _rows)
            {
                ListViewItem item = new ListViewItem(new string[] { row["PRD_NO"].ToString(), row["NAME"].ToString(), row["PRD_MARK"].ToString(), row["SPC"].ToString() });
                item.Tag = row;
                lvPrdt.Items.Add(item);
            }
            // The first product is preselected so that Enter accepts it at once.
            if (lvPrdt.Items.Count > 0)
                lvPrdt.Items[0].Selected = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvPrdt.SelectedItems.Count == 0)
                return;
            DrPrd = (DataRow)lvPrdt.SelectedItems[0].Tag;
            // The local PRDT row is looked up by PRD_NO. When none is found, the selected row
            // keeps only the columns the query returned.
            DataRow prdtDr = DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { DrPrd["PRD_NO"] });
            if (prdtDr != null)
            {
                foreach (DataColumn col in prdtDr.Table.Columns)
                {
                    // Only columns the query did not return are added, so query values such as
                    // PRD_MARK win over product-table values. Adding a column changes the whole
                    // result table, which every listed row shares.
                    if (!DrPrd.Table.Columns.Contains(col.ColumnName))
                    {
                        DrPrd.Table.Columns.Add(col.ColumnName, col.DataType);
                        DrPrd[col.ColumnName] = prdtDr[col.ColumnName];
                    }
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
