/*
 * Validates a sales channel entered in a text box, then asks the user to confirm a price update.
 * Only after confirmation does it set the dialog result to OK and store the trimmed channel in
 * SAL_WAY for the caller to read.
 */
using System;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class TELRAVAN_PriceUpdate : CMForm
    {
        private string _sal_way;
        /// <summary>
        /// Stays null unless the user confirms, so callers should read it only after an OK result.
        /// </summary>
        public string SAL_WAY
        {
            get { return _sal_way;}
            set { _sal_way = value; }
        }
         
        public TELRAVAN_PriceUpdate()
        {
            InitializeComponent();
        }
      

        private void btnOK_Click(object sender, EventArgs e)
        {
            #region 防呆
            if(txt_salway.Text.Trim() == "")
            {
                CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYEMPTY"]);
                return;
            }

            // If the MARKET_CHL lookup fails, the handler returns and the dialog stays open.
            if (!this.DataAssistant.LocalDataAssistant("MARKET_CHL").IsExists(sender, new object[] { txt_salway.Text.Trim() }, ResourceHelper.ResourceManager["SYS.HINT.SAL_WAYEMPTY"]))
            {
                return;
            }

            if (CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.PRICE_UPDATE_ASK"], "", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The modal form closes only after this handler returns, so SAL_WAY is set before
                // the caller can read it.
                DialogResult = DialogResult.OK;
                SAL_WAY = txt_salway.Text.Trim();
            }
            else
            {
                return;
            }
            #endregion
        }

        

    }
}
