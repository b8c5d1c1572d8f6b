/*
 * A dialog that lists every product matching a barcode so the user can pick one. The constructor
 * fills the list at once from two local tables: products whose own BAR_CODE matches, and barcode
 * records that map the code to a product plus a mark. Each entry is tagged with its product row
 * and mark. OK returns that row, copied with PRD_MARK set when the mark is not empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 条码对应多个货品时选择货品: 列出货品档(BAR_CODE)与条码附档(PRDT_BARCODE)中该条码的货品, 确定后 DrPrdt 为所选货品(有特征时带 PRD_MARK)。
    /// </summary>
    public class CMBarcodePrdt : CMDialogForm
    {
        private readonly ListView lvPrdt = new ListView();
        private readonly CButtonXP btnOK = new CButtonXP();
        private readonly CButtonXP btnCancel = new CButtonXP();

        /// <summary>确定后所选的货品</summary>
        public DataRow DrPrdt;

        public CMBarcodePrdt(string bar_Code) : this(bar_Code, null)
        {
        }

        public CMBarcodePrdt(string bar_Code, string doc_no)
        {
            // doc_no only adds to the title and plays no part in the lookup.
            Text = ResourceHelper.ResourceManager["SYS.PRDT.BAR_CODE"] + ":" + bar_Code + (string.IsNullOrEmpty(doc_no) ? "" : "  " + doc_no);
            ClientSize = new Size(480, 300);
            lvPrdt.View = View.Details;
            lvPrdt.FullRowSelect = true;
            lvPrdt.MultiSelect = false;
            lvPrdt.HideSelection = false;
            lvPrdt.Dock = DockStyle.Fill;
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.PRD_NO"], 120);
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.NAME"], 180);
            lvPrdt.Columns.Add(ResourceHelper.ResourceManager["SYS.PRDT.PRD_MARK"], 120);
            lvPrdt.DoubleClick += btnOK_Click;
            panMain.Controls.Add(lvPrdt);
            AddOkCancelButtons(btnOK, btnCancel, btnOK_Click);
            LoadItems(bar_Code);
        }

        private void LoadItems(string bar_Code)
        {
            LocalDataAssistant prdt = DataAssistant.LocalDataAssistant("PRDT");
            string filter = "BAR_CODE = '" + bar_Code.Replace("'", "''") + "'";
            List<string> keys = new List<string>();
            foreach (DataRow row in prdt.Select(filter))
                AddItem(keys, row, "");
            foreach (DataRow row in DataAssistant.LocalDataAssistant("PRDT_BARCODE").Select(filter))
            {
                // Barcode records whose product is not in the local PRDT table are skipped.
                DataRow prdRow = prdt.Find(new object[] { row["PRD_NO"] });
                if (prdRow != null)
                    AddItem(keys, prdRow, row["PRD_MARK"].ToString());
            }
            if (lvPrdt.Items.Count > 0)
                lvPrdt.Items[0].Selected = true;
        }

        private void AddItem(List<string> keys, DataRow prdRow, string prdMark)
        {
            // PRD_NO and the mark joined by ^ form the duplicate key. Product P1 found both in
            // PRDT and in PRDT_BARCODE with an empty mark gives "P1^" twice and is listed once.
            string key = prdRow["PRD_NO"] + "^" + prdMark;
            if (keys.Contains(key))
                return;
            keys.Add(key);
            ListViewItem item = new ListViewItem(new string[] { prdRow["PRD_NO"].ToString(), prdRow["NAME"].ToString(), prdMark });
            item.Tag = new object[] { prdRow, prdMark };
            lvPrdt.Items.Add(item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvPrdt.SelectedItems.Count == 0)
                return;
            object[] tag = (object[])lvPrdt.SelectedItems[0].Tag;
            DrPrdt = (DataRow)tag[0];
            string prdMark = (string)tag[1];
            if (prdMark.Length > 0)
            {
                // The row is imported into a cloned table so the mark can be written without
                // changing the cached product row.
                DataTable dt = DrPrdt.Table.Clone();
                if (!dt.Columns.Contains("PRD_MARK"))
                    dt.Columns.Add("PRD_MARK");
                dt.ImportRow(DrPrdt);
                DrPrdt = dt.Rows[0];
                DrPrdt["PRD_MARK"] = prdMark;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
