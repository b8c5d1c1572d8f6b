/*
 * Edits the sales area fields of the first row of the table named by Tablename inside Key's
 * EditDataSet. Load copies AREA_NO, SHOP_NAME, COT_ID, PROV_ID and CITY_ID into the text boxes,
 * and OK writes them back, storing DBNull for an empty COT, PROV or CITY. Choosing an area, by
 * typing and leaving the box or through its query window, fills the name and the three address
 * codes from the SALE_AREA lookup data. It also makes those four boxes editable only when the
 * area's CHK_DEFIN is "T". The COT, PROV and CITY boxes form a chain: changing a higher level
 * clears the lower ones, picking a lower level back-fills the higher ones, and each query window
 * is filtered by the level above it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    public partial class INVSaleArea : CMDialogForm
    {
        /// <summary>
        /// Supplies EditDataSet. It is null after the parameterless constructor, and then Load and
        /// OK skip all row transfer.
        /// </summary>
        private CBaseKEY Key;
        /// <summary>
        /// Customer number, used only in the area query filter. Only the two-argument constructor
        /// sets it.
        /// </summary>
        private string cusNo;
        private string tablename;
        /// <summary>
        /// Names the table whose row 0 is read and written. Neither constructor sets it, so the
        /// caller must assign it before the form loads or nothing is loaded or saved.
        /// </summary>
        public string Tablename
        {
            get { return tablename; }
            set { tablename = value; }
        }

        public INVSaleArea(CBaseKEY _key, string cusno)
        {
            InitializeComponent();
            this.Key = _key;
            cusNo = cusno;
        }

        /// <summary>
        /// Leaves Key and cusNo null. A null cusNo becomes "" through QuoteValue, so the area
        /// filter then matches only rows with an empty CUS_NO on that branch.
        /// </summary>
        public INVSaleArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in a RowFilter or
        /// SQLWhere; for example O'Neil becomes O''Neil. Null gives an empty string.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void INVSaleArea_Load(object sender, EventArgs e)
        {
            // All four dependent boxes start disabled and are re-enabled only when the saved
            // area's CHK_DEFIN is "T".
            txtAREA_NAME.Enabled = false;
            txtCOT.Enabled = false;
            txtPROV.Enabled = false;
            txtCITY.Enabled = false;
            if (!String.IsNullOrEmpty(Tablename) && Key != null && Key.EditDataSet.Tables.Count > 0 && Key.EditDataSet.Tables.Contains(Tablename) && Key.EditDataSet.Tables[Tablename].Rows.Count > 0)
            {
                DataRow R = Key.EditDataSet.Tables[Tablename].Rows[0];
                if (R.Table.Columns.Contains("AREA_NO"))
                {
                    txtAREA_NO.Text = R["AREA_NO"].ToString();
                    // Looks up the saved area code in the SALE_AREA local data. If no row is
                    // found, or CHK_DEFIN is anything but "T" (a DBNull prints as ""), the boxes
                    // stay disabled.
                    DataRow Ds = this.DataAssistant.LocalDataAssistant(("SALE_AREA")).Find(new object[] { txtAREA_NO.Text });
                    if(Ds!=null)
                    {
                        if(Ds["CHK_DEFIN"].ToString().Equals("T"))
                        {
                            txtAREA_NAME.Enabled = true;
                            txtCOT.Enabled = true;
                            txtPROV.Enabled = true;
                            txtCITY.Enabled = true;
                        }
                    }
                }
                // The name and address boxes are filled from the edited row rather than from the
                // area lookup, so values saved earlier are shown even if they differ from the
                // area's defaults.
                if (R.Table.Columns.Contains("SHOP_NAME"))
                {
                    txtAREA_NAME.Text = R["SHOP_NAME"].ToString();
                }
                if (R.Table.Columns.Contains("COT_ID"))
                {
                    txtCOT.Text = R["COT_ID"].ToString();
                }
                if (R.Table.Columns.Contains("PROV_ID"))
                {
                    txtPROV.Text = R["PROV_ID"].ToString();
                }
                if (R.Table.Columns.Contains("CITY_ID"))
                {
                    txtCITY.Text = R["CITY_ID"].ToString();
                }
            }
        }

        /// <summary>
        /// Hands the display conversion to the ADR_COT lookup's FormatString with the NAME column.
        /// The PROV and CITY handlers below do the same with their own tables.
        /// </summary>
        private void txtCOT_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("ADR_COT").FormatString("NAME", e);
        }

        private void txtPROV_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("ADR_PROV").FormatString("NAME", e);
        }

        private void txtCITY_FormatString(object sender, ConvertEventArgs e)
        {
            this.DataAssistant.LocalDataAssistant("ADR_CITY").FormatString("NAME", e);
        }

        /// <summary>
        /// Each column is written only if the table has it. AREA_NO and SHOP_NAME keep an empty
        /// string as is, while an empty COT, PROV or CITY becomes DBNull.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Tablename) && Key != null && Key.EditDataSet.Tables.Count > 0 && Key.EditDataSet.Tables.Contains(Tablename) && Key.EditDataSet.Tables[Tablename].Rows.Count > 0)
            {
                DataRow R = null;
                R = Key.EditDataSet.Tables[Tablename].Rows[0];
                if (R.Table.Columns.Contains("AREA_NO"))
                {
                    R["AREA_NO"] = this.txtAREA_NO.Text.ToString();
                }
                if (R.Table.Columns.Contains("SHOP_NAME"))
                {
                    R["SHOP_NAME"] = this.txtAREA_NAME.Text.ToString();
                }
                if (R.Table.Columns.Contains("COT_ID"))
                {
                    if (string.IsNullOrEmpty(txtCOT.Text))
                    {
                        R["COT_ID"] = DBNull.Value;
                    }
                    else
                    {
                        R["COT_ID"] = this.txtCOT.Text;
                    }
                }
                if (R.Table.Columns.Contains("PROV_ID"))
                {
                    if (string.IsNullOrEmpty(txtPROV.Text))
                    {
                        R["PROV_ID"] = DBNull.Value;
                    }
                    else
                    {
                        R["PROV_ID"] = this.txtPROV.Text;
                    }
                }
                if (R.Table.Columns.Contains("CITY_ID"))
                {
                    if (string.IsNullOrEmpty(txtCITY.Text))
                    {
                        R["CITY_ID"] = DBNull.Value;
                    }
                    else
                    {
                        R["CITY_ID"] = this.txtCITY.Text;
                    }
                }
            }
            // Set even when the guard fails and nothing was written, so callers get OK regardless.
            this.DialogResult = DialogResult.OK;
        }

        private void txtAREA_NO_Leave(object sender, EventArgs e)
        {
            // Acts only on a non-empty code that differs from OldText, so clearing the box or
            // leaving it unchanged does nothing.
            if (!string.IsNullOrEmpty(txtAREA_NO.Text) && txtAREA_NO.OldText != txtAREA_NO.Text)
            {
                DataRow Ds = this.DataAssistant.LocalDataAssistant(("SALE_AREA")).Find(new object[] { txtAREA_NO.Text });
                if (Ds != null)
                {
                    // Overwrites the code with the stored form and replaces the name and all three
                    // address codes with the area's values, discarding anything typed into them.
                    txtAREA_NO.Text = Ds["AREA_NO"].ToString();
                    txtAREA_NAME.Text = Ds["NAME"].ToString();
                    txtCOT.Text = Ds["COT_ID"].ToString();
                    txtPROV.Text = Ds["PROV_ID"].ToString();
                    txtCITY.Text = Ds["CITY_ID"].ToString();
                    // A DBNull CHK_DEFIN is treated like any value other than "T": the boxes are
                    // disabled.
                    if (!(Ds["CHK_DEFIN"] is DBNull))
                    {
                        if (!Ds["CHK_DEFIN"].ToString().Equals("T"))
                        {
                            txtAREA_NAME.Enabled = false;
                            txtCOT.Enabled = false;
                            txtPROV.Enabled = false;
                            txtCITY.Enabled = false;
                        }
                        else
                        {
                            txtAREA_NAME.Enabled = true;
                            txtCOT.Enabled = true;
                            txtPROV.Enabled = true;
                            txtCITY.Enabled = true;

                        }
                    }
                    else
                    {
                        txtAREA_NAME.Enabled = false;
                        txtCOT.Enabled = false;
                        txtPROV.Enabled = false;
                        txtCITY.Enabled = false;
                    }
                }
                else
                {
                    // An unknown code is reverted. For example, with OldText "A01" and typed "ZZZ"
                    // not found, the box returns to "A01" and an error message is shown.
                    txtAREA_NO.Text = txtAREA_NO.OldText;
                    CMessageBox.Show("销售区域代号不存在");
                }
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void txtAREA_NO_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button textBox = (CTextBox4Button)sender;
            // Keeps areas whose STOP_ID is not 'T' and that either have a CHK_DEFIN other than 'F'
            // (null counts as 'F') or a CUS_NO equal to this customer. With cusNo "C001", the last
            // test reads ISNULL(CUS_NO,'')='C001'.
            textBox.RowFilter = "ISNULL(STOP_ID,'F')<>'T' AND (ISNULL(CHK_DEFIN,'F')<>'F' OR ISNULL(CUS_NO,'')='" + QuoteValue(cusNo) + "')";
            textBox.ShowQueryForm(true);
        }

        private void txtCOT_Leave(object sender, EventArgs e)
        {
            if (txtCOT.Text != txtCOT.OldText)
            {
                // IsExists receives the sender and a message built from the typed text plus the
                // resource hint. If it reports a match and the text is non-empty, Find replaces
                // the text with the stored COT_ID.
                bool chk_exist = this.DataAssistant.LocalDataAssistant("ADR_COT").IsExists(sender, new object[] {
						txtCOT.Text												 
					}, string.Format("[{0}]{1}", txtCOT.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_COT"]));
                if (chk_exist && !string.IsNullOrEmpty(txtCOT.Text))
                {
                    DataRow ds = this.DataAssistant.LocalDataAssistant("ADR_COT").Find(txtCOT.Text);
                    if (ds != null)
                    {
                        txtCOT.Text = ds["COT_ID"].ToString();
                    }
                }
                // PROV and CITY are cleared whenever COT changed, valid or not, since they may
                // belong to the previous COT.
                txtCITY.Text = txtPROV.Text = "";

            }
        }

        /// <summary>
        /// A changed province back-fills COT from the province row and clears CITY; COT is left as
        /// it was if the province is not found.
        /// </summary>
        private void txtPROV_Leave(object sender, EventArgs e)
        {
            if (txtPROV.Text != txtPROV.OldText)
            {
                bool chk_exist = this.DataAssistant.LocalDataAssistant("ADR_PROV").IsExists(sender, new object[] {
						txtPROV.Text												 
					}, string.Format("[{0}]{1}", txtPROV.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_PROV"]));
                if (chk_exist && !string.IsNullOrEmpty(txtPROV.Text))
                {
                    DataRow ds = this.DataAssistant.LocalDataAssistant("ADR_PROV").Find(txtPROV.Text);
                    if (ds != null)
                    {
                        txtCOT.Text = ds["COT_ID"].ToString();
                        txtPROV.Text = ds["PROV_ID"].ToString();
                    }
                }
                txtCITY.Text = "";
            }
        }

        /// <summary>
        /// A changed city sets PROV from the city row and then COT from that province's row,
        /// keeping all three consistent; nothing is cleared here.
        /// </summary>
        private void txtCITY_Leave(object sender, EventArgs e)
        {
            if (txtCITY.Text != txtCITY.OldText)
            {
                bool chk_exist = this.DataAssistant.LocalDataAssistant("ADR_CITY").IsExists(sender, new object[]{
				txtCITY.Text												 
					}, string.Format("[{0}]{1}", txtCITY.Text, ResourceHelper.ResourceManager["COMMON.HINT.NO_CITY"]));
                if (chk_exist && !string.IsNullOrEmpty(txtCITY.Text))
                {
                    DataRow ds = this.DataAssistant.LocalDataAssistant("ADR_CITY").Find(txtCITY.Text);
                    if (ds != null)
                    {
                        txtPROV.Text = ds["PROV_ID"].ToString();
                        txtCITY.Text = ds["CITY_ID"].ToString();
                        // Uses the PROV value just written, not the one the user had.
                        ds = this.DataAssistant.LocalDataAssistant("ADR_PROV").Find(txtPROV.Text);
                        if (ds != null)
                        {
                            txtCOT.Text = ds["COT_ID"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restricts the province picker to the current COT through both RowFilter and SQLWhere.
        /// Both are reset on every click, so an empty COT lists all provinces instead of keeping an
        /// older filter.
        /// </summary>
        private void txtPROV_ButtonClick(object sender, EventArgs e)
        {
            txtPROV.QueryWinID = ("ADR_PROV");
            if (!string.IsNullOrEmpty(txtCOT.Text))
            {
                txtPROV.RowFilter = "COT_ID = '" + QuoteValue(txtCOT.Text) + "'";
                txtPROV.SQLWhere = " COT_ID = '" + QuoteValue(txtCOT.Text) + "'";
            }
            else
            {
                txtPROV.RowFilter = "";
                txtPROV.SQLWhere = "";
            }
            txtPROV.ShowQueryForm(true);
        }

        /// <summary>
        /// Same scheme as the province picker, filtering cities by the current PROV.
        /// </summary>
        private void txtCITY_ButtonClick(object sender, EventArgs e)
        {
            txtCITY.QueryWinID = ("ADR_CITY");
            if (!string.IsNullOrEmpty(txtPROV.Text))
            {
                txtCITY.RowFilter = " PROV_ID = '" + QuoteValue(txtPROV.Text) + "'";
                txtCITY.SQLWhere = " PROV_ID = '" + QuoteValue(txtPROV.Text) + "'";
            }
            else
            {
                txtCITY.RowFilter = "";
                txtCITY.SQLWhere = "";
            }
            txtCITY.ShowQueryForm(true);
        }

        /// <summary>
        /// Runs after the area query window loads data. It takes the first row of QueryWinDS and
        /// applies the same fill and enable rules as leaving the code box; an empty result leaves
        /// every box unchanged.
        /// </summary>
        private void txtAREA_NO_DataLoad(object sender, EventArgs e)
        {
            DataSet ds = ((CTextBox4Button)sender).QueryWinDS;
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow R = ds.Tables[0].Rows[0];
                txtAREA_NO.Text = R["AREA_NO"].ToString();
                txtAREA_NAME.Text = R["NAME"].ToString();
                txtCOT.Text = R["COT_ID"].ToString();
                txtPROV.Text = R["PROV_ID"].ToString();
                txtCITY.Text = R["CITY_ID"].ToString();
                if (!(R["CHK_DEFIN"] is DBNull))
                {
                    if (!R["CHK_DEFIN"].ToString().Equals("T"))
                    {
                        txtAREA_NAME.Enabled = false;
                        txtCOT.Enabled = false;
                        txtPROV.Enabled = false;
                        txtCITY.Enabled = false;
                    }
                    else
                    {
                        txtAREA_NAME.Enabled = true;
                        txtCOT.Enabled = true;
                        txtPROV.Enabled = true;
                        txtCITY.Enabled = true;
                    }
                }
                else
                {
                    txtAREA_NAME.Enabled = false;
                    txtCOT.Enabled = false;
                    txtPROV.Enabled = false;
                    txtCITY.Enabled = false;
                }
            }
        }
    }
}
