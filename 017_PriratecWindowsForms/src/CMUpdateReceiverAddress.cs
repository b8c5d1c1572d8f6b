/*
 * Loads one document's receiver row and lets the user edit its address through cascading country,
 * province, city and county lookups, then sends the edited address back to the server. Load picks
 * the remote data source from bilId, copies the contact fields from the first receiver row, and
 * resolves the stored county id through the local ADR_COUN table. That fills the upper levels and
 * removes the joined region names from the address text. The Enter and Leave handlers narrow each
 * child lookup's filter to its nearest filled parent and blank the children when a parent changes.
 * btnOK_Click requires a county and reports the save result through DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Common.Utility;
using System.Collections.Generic;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    public partial class CMUpdateReceiverAddress : CMForm
    {
        /// <summary>
        /// DataSet returned by the load in CMUpdateReceiverAddress_Load; btnOK_Click only submits
        /// when its first table has at least one row.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet ds;
        private string bilId = string.Empty;
        private string bilNo = string.Empty;
        private string pgm1 = string.Empty;
        /// <summary>
        /// Copied to btnOK.Enabled at the end of Load; the short constructors leave it true.
        /// </summary>
        private bool isSave = true;

        /// <summary>
        /// Region names are cached here by Load and txtCoun_Leave and sent on save. They carry a
        /// trailing ';' when the address text used ';' separators, which btnOK_Click trims.
        /// </summary>
        private string provName = string.Empty;
        private string cityName = string.Empty;
        private string counName = string.Empty;

        public CMUpdateReceiverAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the last three arguments are kept: they identify the document to load and the
        /// program code stored into the DataSet.
        /// </summary>
        public CMUpdateReceiverAddress(String pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper, string _bilId, string _bilNo, string _pgm1)
        {
            InitializeComponent();

            bilId = _bilId;
            bilNo = _bilNo;
            pgm1 = _pgm1;
        }

        public CMUpdateReceiverAddress(String pgm, AdvanceRights formRights, CPropertyDataHelper propertyHelper, string _bilId, string _bilNo, string _pgm1, bool _isSave)
        {
            InitializeComponent();

            bilId = _bilId;
            bilNo = _bilNo;
            pgm1 = _pgm1;
            isSave = _isSave;
        }


        /// <summary>
        /// A blank county aborts the save with a message. With no loaded rows the service is not
        /// called, dsReturn stays null and the result is Retry.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCoun.Text))
            {
                CMessageBox.Show("请先选择地址！");
                return;
            }

            PriratecDataSet dsReturn = null;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                Dictionary<string, object> _parms = new Dictionary<string, object>();
                _parms["UPDATEADR"] = "T";
                _parms["BILID"] = bilId;
                _parms["BILNO"] = bilNo;
                _parms["txtSdConName"] = txtSdConName.Text;
                _parms["txtShTelNo"] = txtShTelNo.Text;
                _parms["txtShCellNo"] = txtShCellNo.Text;
                // Strips the separator added in Load or txtCoun_Leave, e.g. "X;" becomes "X".
                _parms["provName"] = provName.TrimEnd(';');
                _parms["cityName"] = cityName.TrimEnd(';');
                _parms["counName"] = counName.TrimEnd(';');
                _parms["txtShAdr"] = txtShAdr.Text;
                _parms["txtShZip"] = txtShZip.Text;
                _parms["txtCoun"] = txtCoun.Text;

                // The UPDATEADR flag and the document keys go to the service together with the
                // DataSet loaded in Load.
                dsReturn = CDataSetDataManager.UpdateDataSet("TaoBao.rem", ds,_parms);
            }
            // A returned DataSet without an ERROR extended property counts as success. Setting
            // DialogResult closes a form shown with ShowDialog, so both outcomes end the dialog.
            if (dsReturn != null && !dsReturn.ExtendedProperties.Contains("ERROR"))
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Retry; //保存失败
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// bilId chooses the remote service, the parameter key names and the receiver table: "SA"
        /// and "CK" have their own, and any other value is treated as the OS document type. Only
        /// the first receiver row is read.
        /// </summary>
        private void CMUpdateReceiverAddress_Load(object sender, EventArgs e)
        {
            Dictionary<string, object> _parms = new Dictionary<string, object>();
            _parms["PGM"] = pgm1;

            DataRow newRow = null;

            if (bilId == "SA")
            {
                _parms["PS_ID"] = bilId;
                _parms["PS_NO"] = bilNo;
                ds = CHBDataManager.Load("DrpSA.rem", _parms, false);
                if (ds.Tables.Contains("TF_PSS_RCV") && ds.Tables["TF_PSS_RCV"].Rows.Count > 0)
                {
                    newRow = ds.Tables["TF_PSS_RCV"].Rows[0];
                }
            }
            else if (bilId == "CK")
            {
                _parms["CK_ID"] = bilId;
                _parms["CK_NO"] = bilNo;
                ds = CHBDataManager.Load("DrpCK.rem", _parms,false);
                if (ds.Tables.Contains("TF_CK_RCV") && ds.Tables["TF_CK_RCV"].Rows.Count > 0)
                {
                    newRow = ds.Tables["TF_CK_RCV"].Rows[0];
                }
            }
            else
            {
                _parms["OS_ID"] = bilId;
                _parms["OS_NO"] = bilNo;
                ds = CHBDataManager.Load("DRPSO.rem", _parms,false);
                if (ds.Tables.Contains("TF_POS_RCV") && ds.Tables["TF_POS_RCV"].Rows.Count > 0)
                {
                    newRow = ds.Tables["TF_POS_RCV"].Rows[0];
                }
            }

            // Without a receiver row the fields stay blank, but the program code and the
            // save-button state are still applied so the dialog can be used.
            if (newRow == null)
            {
                this.ds.ExtendedProperties["PGM"] = pgm1;
                this.btnOK.Enabled = isSave;
                return;
            }

            txtShZip.Text = newRow["ZIP"].ToString();
            txtShCellNo.Text = newRow["CELL_NO"].ToString();
            txtShTelNo.Text = newRow["TEL_NO"].ToString();
            txtSdConName.Text = newRow["CON_MAN"].ToString();
            txtShAdr.Text = newRow["ADR"].ToString();

            // The county id alone restores the whole chain, because an ADR_COUN row carries
            // COT_ID, PROV_ID and CITY_ID alongside its own id.
            if (!string.IsNullOrEmpty(newRow["COUN_ID"].ToString()))
            {
                DataRow rowCoun = DataAssistant.LocalDataAssistant("ADR_COUN").Find(newRow["COUN_ID"].ToString());
                if (rowCoun != null)
                {
                    txtCot.Text = rowCoun["COT_ID"].ToString();
                    txtProv.Text = rowCoun["PROV_ID"].ToString();
                    txtCity.Text = rowCoun["CITY_ID"].ToString();
                    txtCoun.Text = rowCoun["COUN_ID"].ToString();

                    // Stored addresses may begin with the names joined by ';' or with no
                    // separator. The names are cached in the matching form, and that prefix is
                    // removed from the text so only the street part stays editable. For example,
                    // "P;C;N;Road 5" becomes "Road 5", with provName "P;".
                    if (txtShAdr.Text.Contains(";"))
                    {
                        provName = rowCoun["PROV"].ToString() + ";";
                        cityName = rowCoun["CITY"].ToString()+ ";";
                        counName = rowCoun["NAME"].ToString()+ ";";
                        txtShAdr.Text = txtShAdr.Text.Replace(provName + cityName + counName, "");
                    }
                    else
                    {
                        provName = rowCoun["PROV"].ToString();
                        cityName = rowCoun["CITY"].ToString();
                        counName = rowCoun["NAME"].ToString();
                        txtShAdr.Text = txtShAdr.Text.Replace(provName + cityName + counName, "");
                    }
                }
            }
            this.ds.ExtendedProperties["PGM"] = pgm1;
            this.btnOK.Enabled = isSave;
        }

        /// <summary>
        /// The four FormatString handlers each hand the conversion to their level's local data
        /// helper with the NAME column.
        /// </summary>
        private void txtCot_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("ADR_COT").FormatString("NAME", e);
        }

        private void txtProv_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("ADR_PROV").FormatString("NAME", e);
        }

        private void txtCity_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("ADR_CITY").FormatString("NAME", e);
        }

        private void txtCoun_FormatString(object sender, ConvertEventArgs e)
        {
            DataAssistant.LocalDataAssistant("ADR_COUN").FormatString("NAME", e);
        }

        /// <summary>
        /// Doubles single quotes so a code can sit inside the quoted filter strings below; for
        /// example, O'K becomes O''K. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs only when the text differs from OldText. The province filter is narrowed to the
        /// country only if the code passes IsExists and is non-empty. Any change blanks province,
        /// city and county, so no child from another country survives.
        /// </summary>
        private void txtCot_Leave(object sender, EventArgs e)
        {
            if (txtCot.Text != txtCot.OldText)
            {
                bool bl_Result = DataAssistant.LocalDataAssistant("ADR_COT").IsExists(sender, new object[] { txtCot.Text }, string.Format("[{0}]{1}", txtCot.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COT"]));

                if (bl_Result == true)
                {
                    if (string.IsNullOrEmpty(txtCot.Text) == false)
                    {
                        txtProv.QueryWinID = "ADR_PROV";
                        txtProv.RowFilter = " COT_ID='" + EscapeSqlValue(txtCot.Text) + "'";
                        txtProv.SQLWhere = " COT_ID='" + EscapeSqlValue(txtCot.Text) + "'";
                    }
                }
                txtProv.Text = txtCity.Text = txtCoun.Text = "";
            }
        }

        /// <summary>
        /// Find by the typed text, then write back the row's PROV_ID, so the box holds the id
        /// column of whatever row matched.
        /// </summary>
        private void txtProv_Leave(object sender, EventArgs e)
        {
            if (txtProv.Text != txtProv.OldText)
            {
                bool bl_Result = DataAssistant.LocalDataAssistant("ADR_PROV").IsExists(sender, new object[] { txtProv.Text }, string.Format("[{0}]{1}", txtProv.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_PROV"]));
                if (bl_Result == true)
                {
                    if (string.IsNullOrEmpty(txtProv.Text) == false)
                    {
                        DataRow rowProv = DataAssistant.LocalDataAssistant("ADR_PROV").Find(txtProv.Text);
                        if (rowProv != null)
                        {
                            txtProv.Text = rowProv["PROV_ID"].ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(txtProv.Text) == false)
                    {
                        txtCity.QueryWinID = "ADR_CITY";
                        txtCity.RowFilter = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                        txtCity.SQLWhere = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                    }
                }
                // Changing the province always blanks the city and county, even when the new value
                // failed IsExists.
                txtCity.Text = txtCoun.Text = "";
            }
        }

        /// <summary>
        /// Besides filtering the county, this walks upward: the city row supplies PROV_ID, and that
        /// province row supplies COT_ID for the hidden country box.
        /// </summary>
        private void txtCity_Leave(object sender, EventArgs e)
        {
            if (txtCity.Text != txtCity.OldText)
            {
                bool bl_Result = DataAssistant.LocalDataAssistant("ADR_CITY").IsExists(sender, new object[] { txtCity.Text }, string.Format("[{0}]{1}", txtCity.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_CITY"]));
                if (bl_Result == true)
                {
                    if (string.IsNullOrEmpty(txtCity.Text) == false)
                    {
                        DataRow rowCity = DataAssistant.LocalDataAssistant("ADR_CITY").Find(txtCity.Text);
                        if (rowCity != null)
                        {
                            txtProv.Text = rowCity["PROV_ID"].ToString();
                            txtCity.Text = rowCity["CITY_ID"].ToString();

                            rowCity = DataAssistant.LocalDataAssistant("ADR_PROV").Find(txtProv.Text);
                            if (rowCity != null)
                            {
                                txtCot.Text = rowCity["COT_ID"].ToString();
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(txtCity.Text) == false)
                    {
                        txtCoun.QueryWinID = "ADR_COUN";
                        txtCoun.RowFilter = " CITY_ID = '" + EscapeSqlValue(txtCity.Text) + "'";
                        txtCoun.SQLWhere = " CITY_ID = '" + EscapeSqlValue(txtCity.Text) + "'";
                    }
                }
                // Only the county is blanked; the province and country just set from the city row
                // stay.
                txtCoun.Text = "";
            }
        }

        /// <summary>
        /// Fills province and city from the county row but leaves txtCot alone. It refreshes the
        /// cached names used by btnOK_Click and removes them from the address text, with the same
        /// ';' handling as Load. Nothing is cleared here.
        /// </summary>
        private void txtCoun_Leave(object sender, EventArgs e)
        {
            if (txtCoun.Text != txtCoun.OldText)
            {
                bool bl_Result = DataAssistant.LocalDataAssistant("ADR_COUN").IsExists(sender, new object[] { txtCoun.Text }, string.Format("[{0}]{1}", txtCoun.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COUN"]));

                if (bl_Result == true)
                {
                    if (string.IsNullOrEmpty(txtCoun.Text) == false)
                    {
                        DataRow rowCoun = DataAssistant.LocalDataAssistant("ADR_COUN").Find(txtCoun.Text);
                        if (rowCoun != null)
                        {
                            txtProv.Text = rowCoun["PROV_ID"].ToString();
                            txtCity.Text = rowCoun["CITY_ID"].ToString();
                            txtCoun.Text = rowCoun["COUN_ID"].ToString();

                            if (txtShAdr.Text.Contains(";"))
                            {
                                provName = rowCoun["PROV"].ToString() + ";";
                                cityName = rowCoun["CITY"].ToString() + ";";
                                counName = rowCoun["NAME"].ToString() + ";";
                                txtShAdr.Text = txtShAdr.Text.Replace(provName + cityName + counName, "");
                            }
                            else
                            {
                                provName = rowCoun["PROV"].ToString();
                                cityName = rowCoun["CITY"].ToString();
                                counName = rowCoun["NAME"].ToString();
                                txtShAdr.Text = txtShAdr.Text.Replace(provName + cityName + counName, "");
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// On entry, the province list is limited to the current country if one is set; otherwise
        /// the existing filter is kept.
        /// </summary>
        private void txtProv_Enter(object sender, EventArgs e)
        {
            bool bl_Result = DataAssistant.LocalDataAssistant("ADR_PROV").IsExists(sender, new object[] { txtProv.Text }, string.Format("[{0}]{1}", txtProv.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_PROV"]));
            if (bl_Result == true)
            {
                if (string.IsNullOrEmpty(txtCot.Text) == false)
                {
                    txtProv.QueryWinID = "ADR_PROV";
                    txtProv.RowFilter = " COT_ID='" + EscapeSqlValue(txtCot.Text) + "'";
                    txtProv.SQLWhere = " COT_ID='" + EscapeSqlValue(txtCot.Text) + "'";
                }
            }
        }

        /// <summary>
        /// The filter uses the nearest filled parent: the province if set, else the country. The
        /// country-only case switches to the ADR_CITY1 query window, which the Leave handlers set
        /// back to ADR_CITY.
        /// </summary>
        private void txtCity_Enter(object sender, EventArgs e)
        {
            bool bl_Result = DataAssistant.LocalDataAssistant("ADR_CITY").IsExists(sender, new object[] { txtCity.Text }, string.Format("[{0}]{1}", txtCity.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_CITY"]));

            if (bl_Result == true)
            {
                if (string.IsNullOrEmpty(txtProv.Text) == false)
                {
                    txtCity.QueryWinID = "ADR_CITY";
                    txtCity.RowFilter = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                    txtCity.SQLWhere = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                }
                else if (string.IsNullOrEmpty(txtCot.Text) == false)
                {
                    txtCity.QueryWinID = "ADR_CITY1";
                    txtCity.RowFilter = " COT_ID = '" + EscapeSqlValue(txtCot.Text) + "'";
                    txtCity.SQLWhere = " COT_ID = '" + EscapeSqlValue(txtCot.Text) + "'";
                }
            }
        }

        /// <summary>
        /// Same fallback for the county: city, then province, then country. The query window stays
        /// ADR_COUN in every branch.
        /// </summary>
        private void txtCoun_Enter(object sender, EventArgs e)
        {
            bool bl_Result = DataAssistant.LocalDataAssistant("ADR_COUN").IsExists(sender, new object[] { txtCoun.Text }, string.Format("[{0}]{1}", txtCoun.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COUN"]));
            if (bl_Result == true)
            {
                if (string.IsNullOrEmpty(txtCity.Text) == false)
                {
                    txtCoun.QueryWinID = "ADR_COUN";
                    txtCoun.RowFilter = " CITY_ID = '" + EscapeSqlValue(txtCity.Text) + "'";
                    txtCoun.SQLWhere = " CITY_ID = '" + EscapeSqlValue(txtCity.Text) + "'";
                }
                else if (string.IsNullOrEmpty(txtProv.Text) == false)
                {
                    txtCoun.QueryWinID = "ADR_COUN";
                    txtCoun.RowFilter = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                    txtCoun.SQLWhere = " PROV_ID = '" + EscapeSqlValue(txtProv.Text) + "'";
                }
                else if (string.IsNullOrEmpty(txtCot.Text) == false)
                {
                    txtCoun.QueryWinID = "ADR_COUN";
                    txtCoun.RowFilter = " COT_ID = '" + EscapeSqlValue(txtCot.Text) + "'";
                    txtCoun.SQLWhere = " COT_ID = '" + EscapeSqlValue(txtCot.Text) + "'";
                }
            }
        }

        /// <summary>
        /// Each of the four lookup KeyPress handlers shares the same integer-only input rule.
        /// </summary>
        private void txtCot_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyInputInt(sender, e);
        }

        private void txtProv_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyInputInt(sender, e);
        }

        private void txtCity_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyInputInt(sender, e);
        }

        private void txtCoun_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyInputInt(sender, e);
        }

        /// <summary>
        /// Accepts a key only if the current text with the key appended still parses as an int.
        /// "12" plus '3' gives "123", which is accepted; "12" plus 'a' fails and the key is
        /// dropped.
        /// </summary>
        private void OnlyInputInt(object sender, KeyPressEventArgs e)
        {
            // A space is turned into '\0', which is not above ' ', so it skips the parse check
            // below and is simply swallowed.
            if (e.KeyChar == ' ')
            {
                e.KeyChar = '\0';
            }

            // A leading minus is let through without parsing, because "-" alone would fail
            // int.Parse.
            if (e.KeyChar == '-' && ((CTextBox4Button)sender).Text.Length == 0)
            {
                return;
            }

            // Control keys such as backspace are at or below ' ' and pass untouched.
            if (e.KeyChar > ' ')
            {
                try
                {
                    // Overflow is rejected too: "2147483647" plus '0' throws in int.Parse, so the
                    // key is cancelled.
                    int iTest = int.Parse(((CTextBox4Button)sender).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }

        }
    }
}
