/*
 * Reacts to commands written into InputParameters: each assignment dispatches on the value's
 * prefix. A value starting with LOCALDATA saves the listed local data items to local files again,
 * and one starting with CLEARCLIENTCACHE refreshes all local data through CLocalDataManager. Null,
 * blank or unrecognised values do nothing.
 */
using System;
using System.Windows.Forms;
using Priratec.Windows.Forms.TLGather;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class WebBackGround : UserControl
    {
        private string _inputParameters;

        public string InputParameters
        {
            get { return _inputParameters; }
            set
            {
                _inputParameters = value;
                // Dispatch runs on every assignment, even when the same text is assigned again, so
                // sending a command twice runs it twice.
                InputParameters_Changed();
            }
        }

        public WebBackGround()
        {
            InitializeComponent();
        }

        private void InputParameters_Changed()
        {
            if (_inputParameters != null && _inputParameters.Trim().Length > 0)
            {
                if (_inputParameters.StartsWith("LOCALDATA"))
                {
                    ReloadLocalData();
                }
                else if (_inputParameters.StartsWith("CLEARCLIENTCACHE"))
                {
                    ClearClientCache();
                }
            }
        }

        private void ClearClientCache()
        {
            CLocalDataManager.RefreshLocalData();
        }

        private void ReloadLocalData()
        {
            // Only the part after the first colon is used, so "LOCALDATA:CUST;CUR" gives
            // "CUST;CUR". The value must contain a colon.
            string[] lstCommand = _inputParameters.Split(':');
            string localDataID = lstCommand[1];//格式固定为LOCALDATA:CUST;CUR;CUR_INV

            string[] lstLD = localDataID.Split(';');

            LocalDataItem oLDItem;
            foreach (string ldID in lstLD)
            {
                // Empty IDs from doubled or trailing semicolons are skipped, and IDs for which
                // GetItem returns null are passed over without error.
                if (String.IsNullOrEmpty(ldID)) continue;
                oLDItem = LocalDataHelper.GetItem(ldID);
                if (oLDItem != null)
                {
                    CLocalDataManager.SaveLocalFile(oLDItem);
                }
            }
        }
    }
}
