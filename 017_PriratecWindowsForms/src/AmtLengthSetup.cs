/*
 * Keeps a screen's local-currency amount columns and its edit data set in step with the decimal
 * count stored in the AMT_LENGTH row of the PSWD_PROP table. The constructor hooks the key's Load,
 * PropertyDataLoad and AfterDataBind events and the grid's AfterRefresh event. Load and
 * PropertyDataLoad make sure the property data set holds a value, falling back to the system
 * POI_AMT setting. AfterDataBind and AfterRefresh then call SetAmtnLenght to apply that value to
 * the data set or to the grid. Whether the first edit row carries a currency value decides between
 * the POI_WBA and POI_AMT formats.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Interface;
using Priratec.Windows.Forms;
using Priratec.Common.CommonHelper;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 本地货币小数位设置
    /// （包括：CHB設定、WBA使用實價、Grid样式本地货币的格式、Dataset的小数位数的赋值）
    /// </summary>
    /// <remarks>
    /// 用于有外币的業務操作界面
    /// </remarks>
    public sealed class AmtLengthSetup
    {
        /// <summary>
        /// Source of InitDataSet, PropertyDataSet, EditDataSet and DataMember; SetAmtnLenght and
        /// GetAmtFormatString read it without a null check, so it must be set before they run.
        /// </summary>
        private CHBKEY m_Key;
        private CDataGrid m_Grid;
        /// <summary>
        /// Grid column that gets the POI_WBA or POI_AMT format in the first pass of SetAmtnLenght;
        /// the two-argument constructor sets it to "AMT".
        /// </summary>
        private string m_AmtField;
        /// <summary>
        /// Column of the first edit row whose non-empty value switches formats to the POI_WBA
        /// variants; the two-argument constructor sets it to "CUR_ID".
        /// </summary>
        private string m_CurIDField;

        /// <summary>
        /// Split on ',' only and compared exactly with column names, so "AMT1, AMT2" would fail to
        /// match " AMT2" because of the space.
        /// </summary>
        private string m_OtherAmtFields; //其它需要一同设置格式的栏位

        /// <summary>
        /// 其它需要一同设置格式的栏位
        /// 用逗号间隔各字段名
        /// </summary>
        public string OtherAmtFields
        {
            get { return m_OtherAmtFields; }
            set { m_OtherAmtFields = value; }
        }

        public AmtLengthSetup(CHBKEY chbKey, CDataGrid grid)
            : this(chbKey, grid, "AMT", "CUR_ID")
        { 
        }

        public AmtLengthSetup(CHBKEY chbKey, CDataGrid grid, string amtField, string curId)
        {
            this.m_Grid = grid;

            m_AmtField = amtField;

            this.m_Key = chbKey;
            this.m_CurIDField = curId;
            // Runs last so that all fields are set before any hooked event can call back into this
            // instance.
            this.Initialize();
        }
        private void Initialize()
        {
            if (m_Key != null)
            {
                // Each handler is removed before it is added, so this instance's handler is
                // attached only once to the event.
                m_Key.Load -= new EventHandler(m_Key_Load);
                m_Key.Load += new EventHandler(m_Key_Load);

                m_Key.PropertyDataLoad -= new System.EventHandler(m_Key_PropertyDataLoad);
                m_Key.PropertyDataLoad += new System.EventHandler(m_Key_PropertyDataLoad);

                m_Key.PropertyDataSave -= new System.EventHandler(m_Key_PropertyDataSave);
                m_Key.PropertyDataSave += new System.EventHandler(m_Key_PropertyDataSave);

                m_Key.AfterDataBind -= new CKeyEventHandler(m_Key_AfterDataBind);
                m_Key.AfterDataBind += new CKeyEventHandler(m_Key_AfterDataBind);
            }
            if (m_Grid != null)
            {
                m_Grid.AfterRefresh -= new EventHandler(m_Grid_AfterRefresh);
                m_Grid.AfterRefresh += new EventHandler(m_Grid_AfterRefresh);
            }
        }

        /// <summary>
        /// If the initial settings have no AMT_LENGTH row, or it is empty, the property data set
        /// row is seeded with the system POI_AMT count; an existing value is left alone.
        /// </summary>
        void m_Key_Load(object sender, EventArgs e)
        {
            if (m_Key.InitDataSet != null)
            {
                if (m_Key.InitDataSet.Tables.Contains("PSWD_PROP"))
                {
                    DataRow[] rows = m_Key.InitDataSet.Tables["PSWD_PROP"].Select("FLD_NAME='AMT_LENGTH'");
                    if (rows.Length <= 0 ||
                        string.IsNullOrEmpty(rows[0]["FLD_VALUE"].ToString()))
                    {
                        // This step assumes PropertyDataSet has a PSWD_PROP table, because only
                        // InitDataSet is checked for one.
                        rows = m_Key.PropertyDataSet.Tables["PSWD_PROP"].Select("FLD_NAME='AMT_LENGTH'");
                        if (rows.Length > 0)
                        {
                            rows[0]["FLD_VALUE"] = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After binding, only the data set decimals are changed; grid formats wait for the grid's
        /// AfterRefresh.
        /// </summary>
        void m_Key_AfterDataBind(object sender, CKeyEventArgs e)
        {
            this.SetAmtnLenght(false, true);
        }

        void m_Grid_AfterRefresh(object sender, EventArgs e)
        {
            this.SetAmtnLenght(true, false);
        }

        void m_Key_PropertyDataSave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The sender must be a CPropertyForm, or the cast throws; the combo box is filled only
        /// while its DataSource is null, so the work runs once per form.
        /// </summary>
        void m_Key_PropertyDataLoad(object sender, EventArgs e)
        {
            CPropertyForm form = (CPropertyForm)sender;
            CComboBox b=form["AMT_LENGTH"] as CComboBox;
            if (b != null)
            {
                if (b.DataSource == null)
                {
                    DataTable table = new DataTable();
                    table.Columns.Add("value");
                    table.Columns.Add("display");
                    // One row per allowed count, from 0 up to POI_AMT; with POI_AMT 2 the values
                    // are 0, 1 and 2, and each display starts with its position, so value 0 reads
                    // "1.".
                    for (int i = 0; i <=Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT; i++)
                    {
                        table.Rows.Add(new object[] { i, string.Format("{0}.{1}{2}{3}", (i + 1), ResourceCenter.ResourceManager["SYS.HINT.XIAOSHU"], i, ResourceCenter.ResourceManager["SYS.SETPARAM.BIT"]) });
                    }
                    table.AcceptChanges();
                    b.DisplayMember = "display";
                    b.ValueMember = "value";
                    b.DataSource = table;

                    DataRow[] rows = m_Key.PropertyDataSet.Tables["PSWD_PROP"].Select("FLD_NAME='AMT_LENGTH'");
                    DataRow[] pswdProp;
                    if (rows.Length > 0)
                    {
                        // The saved value in InitDataSet wins over the system default;
                        // AcceptChanges keeps the copied value from showing up as a user edit.
                        pswdProp = m_Key.InitDataSet.Tables["PSWD_PROP"].Select("FLD_NAME='AMT_LENGTH'");
                        if (pswdProp.Length <= 0 ||
                            string.IsNullOrEmpty(pswdProp[0]["FLD_VALUE"].ToString()))
                        {
                            rows[0]["FLD_VALUE"] = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT;
                        }
                        else
                        {
                            rows[0]["FLD_VALUE"] = pswdProp[0]["FLD_VALUE"];
                            rows[0].AcceptChanges();
                        }
                    }
                    // Pushes the prepared property values into the form's controls, including the
                    // new combo box.
                    form.SetControlsValue(m_Key.PropertyDataSet);
                }
            }
        }

        /// <summary>
        /// 设定，使用库币档数（同时，formatGrid和formatDataSet都设置为true）
        /// </summary>
        public void SetAmtnLenght()
        {
            this.SetAmtnLenght(true, true);
        }

        /// <summary>
        /// 设定
        /// </summary>
        /// <param name="formatGrid">是否要设置grid的格式</param>
        /// <param name="formatDataSet">是否修改編輯資料集中小数位数</param>
        public void SetAmtnLenght(bool formatGrid, bool formatDataSet)
        {
            // True when the first row of the DataMember table has a non-empty currency field; an
            // empty table or a missing column leaves it false.
            bool poiWbaAsAmt = false;
            if (m_Key.EditDataSet.Tables[m_Key.DataMember].Rows.Count > 0 &&
                    !string.IsNullOrEmpty(this.m_CurIDField) && 
                    m_Key.EditDataSet.Tables[m_Key.DataMember].Columns.Contains(this.m_CurIDField))
            {
                poiWbaAsAmt = m_Key.EditDataSet.Tables[m_Key.DataMember].Rows[0].RowState != DataRowState.Deleted &&
                                !string.IsNullOrEmpty(m_Key.EditDataSet.Tables[m_Key.DataMember].Rows[0][this.m_CurIDField].ToString());
            }

            #region 库币档数

            string amt_length = "";
            DataRow[] rows = m_Key.PropertyDataSet.Tables["PSWD_PROP"].Select("FLD_NAME='AMT_LENGTH'");
            if (rows.Length > 0)
            {
                amt_length = rows[0]["FLD_VALUE"].ToString();
                // A stored value above the system limit is cut down to it; for example 6 with
                // POI_AMT 4 becomes "4". A non-numeric value makes Convert.ToInt16 throw.
                if (Convert.ToInt16(amt_length) > Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT)
                {
                    amt_length = Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT.ToString();
                }
            }
            #endregion

            if (formatGrid)
            {
                List<string> otherAmtFields = null;
                if (!string.IsNullOrEmpty(this.m_OtherAmtFields))
                {
                    otherAmtFields = new List<string>(m_OtherAmtFields.Split(','));
                }
                // First pass: the amount field and the OtherAmtFields columns get the POI_WBA
                // format when a currency is set, otherwise the POI_AMT format.
                foreach (DataGridColumnStyle st in m_Grid.DBGridTableStyle.GridColumnStyles)
                {
                    if (st is CGridTextBoxColumn)
                    {
                        CGridTextBoxColumn tc = st as CGridTextBoxColumn;
                        string fieldname = tc.ColumnName;
                        if (fieldname.CompareTo(this.m_AmtField) == 0 || 
                                (otherAmtFields != null && otherAmtFields.Contains(fieldname)))
                        {
                            tc.Format = poiWbaAsAmt ? Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA_FORMAT : Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT_FORMAT;
                        }
                    }
                }

                // Second pass, only when AMT_LENGTH was found: every column whose name starts with
                // "AMT" gets the AMT_LENGTH format.
                if (!string.IsNullOrEmpty(amt_length))
                {
                    foreach (DataGridColumnStyle st in m_Grid.DBGridTableStyle.GridColumnStyles)
                    {
                        if (st is CGridTextBoxColumn)
                        {
                            CGridTextBoxColumn tc = st as CGridTextBoxColumn;
                            string fieldname = tc.ColumnName;
                            //以AMT开头的栏位，都按库币档数设置格式
                            //使用实价时，AMT及其它指定栏位保留上面设置的格式
                            if (fieldname.IndexOf("AMT") == 0)
                            {
                                // With a currency set, AMT keeps its POI_WBA format while AMT_TAX
                                // still gets the AMT_LENGTH format; without one, all "AMT" columns
                                // get it. OtherAmtFields columns not starting with "AMT" keep
                                // their first-pass format.
                                if (!fieldname.Equals(this.m_AmtField) && (otherAmtFields == null || !otherAmtFields.Contains(fieldname)) || !poiWbaAsAmt)
                                {
                                    tc.Format = DecimalDigitsInfo.GetFormatString(CommonHelper.Convert2Int(amt_length), Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.CHK_POI_AMT);
                                }
                            }
                        }
                    }
                }
            }

            if (formatDataSet)
            {
                // DecimalDigitsStr holds five ';'-separated parts, and any other count leaves it
                // unchanged; the first part becomes AMT_LENGTH and the fifth becomes POI_WBA or
                // AMT_LENGTH. For example "2;4;2;2;2" with AMT_LENGTH 3 and no currency gives
                // "3;4;2;2;3".
                PriratecDataSet sDataset = m_Key.EditDataSet as PriratecDataSet;
                string[] strDecimal = sDataset.DecimalDigitsStr.Split(';');
                if (strDecimal.Length == 5)
                {
                    // With no AMT_LENGTH row, the data set falls back to the system POI_AMT count.
                    if (string.IsNullOrEmpty(amt_length))
                    {
                        amt_length = Convert.ToString(Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT);
                    }

                    if (poiWbaAsAmt)
                    {
                        sDataset.DecimalDigitsStr = string.Format(
                            "{0};{1};{2};{3};{4}",
                            amt_length,
                            strDecimal[1],
                            strDecimal[2],
                            strDecimal[3],
                            Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA);
                    }
                    else
                    {
                        sDataset.DecimalDigitsStr=string.Format(
                            "{0};{1};{2};{3};{4}",
                            amt_length,
                            strDecimal[1],
                            strDecimal[2],
                            strDecimal[3],
                            amt_length);
                    }
                }
            }
        }

        /// <summary>
        /// 是否要获取带实际价格的格式串
        /// </summary>
        /// <returns></returns>
        public string GetAmtFormatString()
        {
            // Returns a composite format such as "{0:F4}" when POI_WBA is 4 and the first row has
            // a currency. Like SetAmtnLenght, it skips a deleted first row, because reading a
            // field of a deleted DataRow throws. It ignores AMT_LENGTH.
            bool poiWbaAsAmt = false;
            if (m_Key.EditDataSet.Tables[m_Key.DataMember].Rows.Count > 0 &&
                    !string.IsNullOrEmpty(this.m_CurIDField) &&
                    m_Key.EditDataSet.Tables[m_Key.DataMember].Columns.Contains(this.m_CurIDField))
            {
                poiWbaAsAmt = m_Key.EditDataSet.Tables[m_Key.DataMember].Columns.Contains(this.m_CurIDField) &&
                                m_Key.EditDataSet.Tables[m_Key.DataMember].Rows[0].RowState != DataRowState.Deleted &&
                                !string.IsNullOrEmpty(m_Key.EditDataSet.Tables[m_Key.DataMember].Rows[0][this.m_CurIDField].ToString());
            }
            return poiWbaAsAmt
                ? "{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_WBA + "}"
                : "{0:F" + Priratec.Global.CompHelper.Information.DecimalDigitsInfo.System.POI_AMT + "}";
        }
    }
}
