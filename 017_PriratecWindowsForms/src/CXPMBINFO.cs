/*
 * Hosts an item details panel in an assistant form and forwards every data and setting property to
 * it, so all state lives in the panel rather than in the form. The constructor hands the panel the
 * key and the confirm button; callers then fill in rows, date, number and flags, and price lookup
 * handlers attach directly to the panel's event. Confirming hides the form only when the panel
 * accepts the input.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
     public  partial class  CXPMBINFO : CAssistantForm
    {
        CHBKEY CHBKEY1;
        /// <summary>
        /// InitializeComponent must run first because it creates the panel; assigning the key or
        /// the button before it would hit a null field.
        /// </summary>
        public CXPMBINFO(CHBKEY key)
        {
            InitializeComponent();
            CHBKEY1 = key;
            cxpmbinfoBase1.CHBKEY1 = CHBKEY1;
            cxpmbinfoBase1.SetButton(cButtonXP1);
        }

        public DataRow SourceDr
        {
            set
            {
                cxpmbinfoBase1.SourceDr = value;
            }
            get
            {
                return cxpmbinfoBase1.SourceDr;
            }
        }


        public DataTable SourceDt
        {
            set
            {
                cxpmbinfoBase1.SourceDt = value;
            }
            get
            {
                return cxpmbinfoBase1.SourceDt;
            }
        }
        /// <summary>
        /// There is no setter, so callers can read the panel's header row through the form but
        /// cannot replace it.
        /// </summary>
        public DataRow DrHead
        {
            
            get
            {
                return cxpmbinfoBase1 .DrHead;
            }
        }

        public string YH_NO
        {
            set
            {
                cxpmbinfoBase1.YH_NO = value;
            }
            get
            {
                return cxpmbinfoBase1.YH_NO;
            }
        }

        public DateTime BIL_DD
        {
            set
            {
                cxpmbinfoBase1.BIL_DD = value;
            }
            get
            {
                return cxpmbinfoBase1.BIL_DD;
            }
        }


        public DataTable Tf_dyh_xp
        {
            set
            {
                cxpmbinfoBase1.Tf_dyh_xp = value;
            }
            get
            {
                return cxpmbinfoBase1.Tf_dyh_xp;
            }
        }


        public bool IsAdd
        {
            set
            {
                cxpmbinfoBase1.IsAdd = value;
            }
            get
            {
                return cxpmbinfoBase1.IsAdd;
            }
        }

        public string ItmField
        {
            set
            {
                cxpmbinfoBase1.ItmField = value;
            }
            get
            {
                return cxpmbinfoBase1.ItmField;
            }
        }

        public string Msg
        {
            set
            {
                cxpmbinfoBase1.Msg = value;
            }
            get
            {
                return cxpmbinfoBase1.Msg;
            }
        }
        public string OnlyCanEditQty
        {
            set
            {
                cxpmbinfoBase1.OnlyCanEditQty = value;
            }
            get
            {
                return cxpmbinfoBase1.OnlyCanEditQty;
            }
        }

        
        public delegate void GetpriceEventHandle(DataRow dr, string xpm_id);
        /// <summary>
        /// The add and remove accessors pass handlers straight to the panel's event, so this form
        /// keeps no subscriber list and the panel alone decides when handlers run.
        /// </summary>
        public event GetpriceEventHandle OnGetPrice
        {
            add
            {
                cxpmbinfoBase1.OnGetPrice += value;
            }
            remove
            {
                cxpmbinfoBase1.OnGetPrice -= value;
            }
        }

        private void CXPMBINFO_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When OK_Click returns false, the form stays visible so the user can correct the input.
        /// Setting Visible instead of closing leaves the form and its panel state available to the
        /// caller.
        /// </summary>
        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            if (cxpmbinfoBase1.OK_Click())
                this.Visible = false;            
        }

        public void RefreshInfo()
        {
            cxpmbinfoBase1.RefreshInfo();
        }


        public void KEYADD()
        {
            cxpmbinfoBase1.KEYADD();
        }
    }
}
