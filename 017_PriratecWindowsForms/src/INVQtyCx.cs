/*
 * Shows one data row's bill number, product number and quantity read-only, and lets the user edit
 * a write-back quantity. The caller sets CxDr and PGM before showing the form. Load fills the
 * fields from the row. OK copies the edited value back into the same row and returns
 * DialogResult.OK. The IDesDesign members expose the form to the design view.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Priratec.Design;
using Priratec.Design.Controls;
using Priratec.Design.Windows;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 已交冲销
    /// </summary>
    public partial class INVQtyCx : CMForm, IDesDesign
    {
        /// <summary>
        /// 将WXD99的数据传到此窗的变量
        /// </summary>
        private DataRow _cxdr = null;
        /// <summary>
        /// 将WXD99的数据传到此窗的变量
        /// </summary>
        public DataRow CxDr
        {
            get { return _cxdr; }
            set { _cxdr = value; }
        }
        /// <summary>
        /// PGM picks the row columns. "DRPCK" uses QTY_OS and "DRPSA" uses QTY_PS. Any other value
        /// leaves the default field values on load, and OK writes nothing.
        /// </summary>
        private string _pgm = "";
        public string PGM
        {
            get { return _pgm; }
            set { _pgm = value; }
        }

        /// <summary>
        /// default
        /// </summary>
        public INVQtyCx()
        {
            InitializeComponent();
        }
        private void INVQtyCx_Load(object sender, EventArgs e)
        {
            // Every field is reset first, so with no row the dialog shows blanks and zero
            // quantities.
            txtBillNo.Text = "";
            txtPrdNo.Text = "";
            txtUnQty.Text = "0";
            txtCxQty.Text = "0";
            lblPrdName.Text = "";
            lblUnit.Text = "";

            if (_cxdr != null)
            {
                lblPrdName.Text = _cxdr["PRD_NAME"].ToString();
                // Widens the form so long product names fit. For example, a 300-pixel label gives
                // a form width of 520.
                if (lblPrdName.Width >= 250)
                    this.Width = 220 + lblPrdName.Width;

                //---單位
                string prdno = _cxdr["PRD_NO"].ToString();
                string unit = _cxdr["UNIT"].ToString();
                // Looks up the product in local PRDT data by PRD_NO so the row's UNIT code can be
                // shown as a unit name.
                DataRow drprdt = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { prdno });
                if (drprdt != null && drprdt.Table.Columns.Contains("UT") && drprdt.Table.Columns.Contains("PK2_UT") && drprdt.Table.Columns.Contains("PK3_UT"))
                {
                    // Codes "1", "2" and "3" read UT, PK2_UT and PK3_UT. If the lookup fails or a
                    // column is absent, the unit stays blank from the reset.
                    if (unit == "1") lblUnit.Text = drprdt["UT"].ToString();
                    else if (unit == "2") lblUnit.Text = drprdt["PK2_UT"].ToString();
                    else if (unit == "3") lblUnit.Text = drprdt["PK3_UT"].ToString();
                    else lblUnit.Text = "";
                }

                // Both programs show QTY as the read-only quantity and differ only in which column
                // fills the editable box.
                if (_pgm == "DRPCK")
                {
                    txtBillNo.Text = _cxdr["OS_NO"].ToString();
                    txtPrdNo.Text = _cxdr["PRD_NO"].ToString();
                    txtUnQty.Text = _cxdr["QTY"].ToString();
                    txtCxQty.Text = _cxdr["QTY_OS"].ToString();
                }
                if (_pgm == "DRPSA")
                {
                    txtBillNo.Text = _cxdr["OS_NO"].ToString();
                    txtPrdNo.Text = _cxdr["PRD_NO"].ToString();
                    txtUnQty.Text = _cxdr["QTY"].ToString();
                    txtCxQty.Text = _cxdr["QTY_PS"].ToString();
                }
            }
        }
        private void btnXpOK_Click(object sender, EventArgs e)
        {
            // Empty text skips the write-back, yet the dialog still returns OK. The text is stored
            // as a string, so the DataRow column type handles conversion.
            if (!string.IsNullOrEmpty(txtCxQty.Text))
            {
                if (_pgm == "DRPSA")
                {
                    _cxdr["QTY_PS"] = txtCxQty.Text;
                }
                else if (_pgm == "DRPCK")
                {
                    _cxdr["QTY_OS"] = txtCxQty.Text;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnXpCancel_Click(object sender, EventArgs e)
        {
            // The Cancel button also carries DialogResult.Cancel, so the modal dialog ends as
            // Cancel.
            this.Close();
        }
        #region Implementation interface member

        /// <summary>
        /// IDesDesign 成员
        /// </summary>
        /// <returns>DesContainerControl</returns>
        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            return DesManagement.ConvertFromWindows(this);
        }

        /// <summary>
        /// <see cref="IDesDesign.GetContainer"/>
        /// </summary>
        /// <returns>Control</returns>
        public Control GetContainer()
        {
            return this;
        }


        /// <summary>
        /// <see cref="IDesDesign.CustomDesignView"/>
        /// </summary>
        /// <param name="desContainer">DesContainerControl</param>
        /// <param name="actionStatus">EActionStatus</param>
        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, EActionStatus actionStatus)
        {

        }
        #endregion
    }
}
