/*
 * Dialog for one row's PRD_NAME: the constructor copies the name into _prdName and the text box,
 * and only the OK handler writes the edited text back to both the row view and _prdName.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 修改单身货品名称: 显示列的 PRD_NAME, 确定后写回该列并留在 _prdName。
    /// </summary>
    public class CMNameEditor : CMDialogForm
    {
        private readonly DataRowView _rowView;
        private readonly CTextBox txtName = new CTextBox();
        private readonly CButtonXP btnOK = new CButtonXP();
        private readonly CButtonXP btnCancel = new CButtonXP();

        /// <summary>确定后的货品名称</summary>
        public string _prdName;

        public CMNameEditor(DataRowView rowView)
        {
            _rowView = rowView;
            _prdName = rowView["PRD_NAME"].ToString();
            Text = ResourceHelper.ResourceManager["SYS.PRDT.PRD_NAME"];
            ClientSize = new Size(360, 110);
            txtName.Text = _prdName;
            // DataColumn.MaxLength is -1 for an unlimited column, so the box then takes 32767, the
            // TextBox default.
            txtName.MaxLength = rowView.Row.Table.Columns["PRD_NAME"].MaxLength > 0 ? rowView.Row.Table.Columns["PRD_NAME"].MaxLength : 32767;
            txtName.Location = new Point(12, 16);
            txtName.Width = 330;
            panMain.Controls.Add(txtName);
            AddOkCancelButtons(btnOK, btnCancel, btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _prdName = txtName.Text;
            _rowView["PRD_NAME"] = _prdName;
            DialogResult = DialogResult.OK;
        }
    }
}
