/*
 * Shows a print preview of the given bills and records a sign-off for them. Init stores the
 * context and asks CommonHelper.GetPrintDoc for a table of report documents in view mode. Preview
 * then loads the document keyed by BilNos into the viewer, so BilNos must be set before Init for
 * anything to appear. OK sends the sign request and sets DialogResult to OK only when the reply
 * starts with "T".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.RemotingManagement.Data;
using Priratec.Global;
using DataDynamics.ActiveReports.Document;
using System.Collections;
using Priratec.RemotingManagement;

namespace Priratec.Windows.Forms
{
    public partial class INVTISignPreview : CMForm
    {
        private Hashtable _htRpt;
        private DataTable sDataTable;

        private string m_appUrl;
        public string AppUrl
        {
            get { return m_appUrl; }
            set { m_appUrl = value; }
        }

        private string m_paras;
        public string Paras
        {
            get { return m_paras; }
            set { m_paras = value; }
        }
        private string m_BilNos;
        public string BilNos
        {
            get { return m_BilNos; }
            set { m_BilNos = value; }
        }
        private string m_SignType;
        public string SignType
        {
            get { return m_SignType; }
            set { m_SignType = value; }
        }

        private string sPgm = "";
        private string sModId = "";
        private string sLanguage = "";

        public INVTISignPreview()
        {
            InitializeComponent();
        }

        public void Init(string Pgm, string modId, string language, DataTable dt, bool isMerge)
        {
            sPgm = Pgm;
            sModId = modId;
            sLanguage = language;
            sDataTable = dt;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("BIL_NO", dt);
            dic.Add("ISVIEW", "T");
            // isMerge.ToString() gives "True" or "False", so this passes "T" or "F".
            dic.Add("ISMERGE", isMerge.ToString().ToUpper().Substring(0, 1));
            _htRpt = CommonHelper.GetPrintDoc(dt, Pgm, modId, sLanguage, dic);

            Preview();
        }

        public void Preview()
        {
            try
            {
                // If there is no entry for BilNos, the viewer keeps its empty designer document. A
                // null BilNos makes the Hashtable indexer throw, which the empty catch swallows.
                if (_htRpt != null && _htRpt[BilNos] != null)
                {
                    DataDynamics.ActiveReports.Document.Document rpt = (DataDynamics.ActiveReports.Document.Document)_htRpt[BilNos];
                    this.viewer1.Document = rpt;
                }
            }
            catch { }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, object> ht = new Dictionary<string, object>();
                // The current user id fills both SH_USR and USR for the "DrpTI.rem" call.
                ht["PDA_TI_SIGN"] = "T";
                ht["SH_USR"] = Priratec.Global.LoginUserHelper.USERID;
                ht["USR"] = Priratec.Global.LoginUserHelper.USERID;
                ht["BIL_NOS"] = this.BilNos;
                ht["SIGN_TYPE"] = this.SignType;

                string rtnConfirm = CStringDataManager.GetString("DrpTI.rem", ht);
                // A leading "T" marks success and the rest is the message, so "TDone" shows
                // "Done". Any other reply is shown whole and the form stays open.
                if (rtnConfirm.StartsWith("T"))
                {
                    CMessageBox.Show(rtnConfirm.Remove(0, 1));
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    CMessageBox.Show(rtnConfirm);
                    return;
                }

            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, and leaves DialogResult
                // unchanged.
                CMessageBox.Show(ex.ToString());
            }
        }
    }
}
