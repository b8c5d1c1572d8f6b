/*
 * Runs a product stock query window on top of CMQwinEdit, where users filter products by
 * warehouse, category index, area, kind, spec, name and mark, then pick rows. OnLoad sets the
 * condition layout and the condition set (ReSetCondition) before the base load. InitCondition then
 * fills and wires each condition control, seeding values from Wh, CusNo and CurrentRow. On a
 * search, ButtonBeforeFind builds the SELECT, FROM and GROUP BY, and GetWhereStr adds one SQL
 * fragment per condition field, using flags that the checkbox handlers store. The warehouse and
 * area text boxes disable each other, and a non-empty area switches the query to per-product
 * totals. Grid refresh handlers style columns and apply RowFilter, and ButtonBeforeSelect adds a
 * QTY_RTN column chosen by the hidden return-type combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

using Priratec.Windows.Forms.Interface;



namespace Priratec.Windows.Forms
{
    /// <summary>
    /// Callers set Wh, CusNo, CurrentRow, RowFilter and the CHK_* flags. These are read when
    /// conditions are initialised, when a find runs and after a grid refresh, so they only affect
    /// those steps if set before them.
    /// </summary>
    public class CMQWinEditPrdt : CMQwinEdit
    {
        /// <summary>
        /// Subtree flags copied from the AREA_UP, WH_UP and IDX1_UP checkboxes by their
        /// CheckedChanged handlers. GetWhereStr reads them to widen an exact match into a match on
        /// the whole tree under the entered code.
        /// </summary>
        private bool m_AreaUp = false;
        private bool m_ChkWhUp = false;
        private bool m_ChkIdx1Up = false;
        private string m_Wh;
        /// <summary>
        /// Captured in InitCondition for the WH and AREA_NO fields. Each box's Leave handler uses
        /// the other's reference to blank and disable it, and ButtonBeforeFind reads the area box
        /// to choose the query shape.
        /// </summary>
        private CTextBox4Button m_textBoxWh;
        private CTextBox4Button m_textBoxArea;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the SelectedIndex (0 to 3) of the QTY_RTN combo, not its value column.
        /// ButtonBeforeSelect maps 1, 2 and 3 to a source column, and 0 adds nothing.
        /// </summary>
        int qtyRtn = 0;
        public int QtyRtn { get { return qtyRtn; } }
        /// <summary>
        /// A non-empty value prefills the WH condition box in InitCondition, but a WH or WH1 column
        /// in CurrentRow overwrites it.
        /// </summary>
        public string Wh
        {
            get { return m_Wh; }
            set { m_Wh = value; }
        }
        /// <summary>
        /// When non-empty, it limits the warehouse lookup to this CUS_NO and adds a WHERE clause
        /// that keeps only blank warehouses or MY_WH warehouses belonging to it.
        /// </summary>
        private string m_CusNo;
        public string CusNo
        {
            get { return m_CusNo; }
            set { m_CusNo = value; }
        }
        /// <summary>
        /// When true, ButtonBeforeFind keeps only products whose CHK_MTN / CHK_INSTALL is not 'F';
        /// a NULL is treated as 'F' and excluded.
        /// </summary>
        private bool m_CHK_MTN;
        private bool m_CHK_INSTALL;
        public bool CHK_MTN
        {
            get { return m_CHK_MTN; }
            set { m_CHK_MTN = value; }
        }
        public bool CHK_INSTALL
        {
            get { return m_CHK_INSTALL; }
            set { m_CHK_INSTALL = value; }
        }
        /// <summary>
        /// Defaults to true, which excludes products with STOP_PROD = 'T'. NULL counts as 'F' and
        /// stays in.
        /// </summary>
        public bool CHK_STOP_PROD { get { return m_CHK_STOP_PROD; } set { m_CHK_STOP_PROD = value; } }
        private bool m_CHK_STOP_PROD = true;
        /// <summary>
        /// Row whose WH (preferred) or WH1 column and PRD_NO column seed the WH and PRD_NO
        /// condition boxes; null leaves them alone.
        /// </summary>
        private DataRow m_CurrentRow;
        public DataRow CurrentRow{
            get{return m_CurrentRow;}
            set{m_CurrentRow= value;}
        }

        /// <summary>
        /// Write-only filter applied to the grid's DataView after each refresh; an empty string
        /// leaves the view unfiltered.
        /// </summary>
        private string _rowFilter = String.Empty;
        public string RowFilter
        {
            set
            {
                _rowFilter = value;
            }
        }

        /// <summary>
        /// ViewPGM uses the same "_CMQWINEDITPRDT" suffix that the grid setup uses after refresh,
        /// so view settings for this window are stored under one key per program.
        /// InitializeComponent runs first, so the designer values it assigns are in place before
        /// these lines.
        /// </summary>
        public CMQWinEditPrdt(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, CPropertyDataHelper propertyHelper)
            : base(pgm,formRights, propertyHelper)
        {
            InitializeComponent();

            this.ViewPGM = pgm + "_CMQWINEDITPRDT";
            this.Width = ScareDpiHelp.ChangToScaleByRato(660, 0.3F);
            Priratec.Common.CommonVar.ColumnWidthInfo.DeptWidthInfo deptColumnWidthInfo = CompHelper.Information.ColumnWidthInfo.DEPT;
            Name_length = deptColumnWidthInfo.NAME;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal; for example
        /// A'B becomes A''B. null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the base class's condition set as newline-separated entries. The field names it
        /// declares (WH, WH_UP, PRD_NO, IDX1, IDX1_UP, NAME, AREA_NO, KND, SPC, QTY_1, MRK) are the
        /// names InitCondition, GetWhereStr and the layout string test for, so renaming one means
        /// changing all of them.
        /// </summary>
        public void ReSetCondition()
        {
            string cl = "";
            cl += "P1.WH=Q#WH1@A";
            cl += "\n";
            cl += "P1.WH_UP=B#@C";
            cl += "\n";
            cl += "P1.PRD_NO=Q#PRDT2@C";
            cl += "\n";
            cl += "P.IDX1=Q#INDX@A";
            cl += "\n";
            cl += "P.IDX1_UP=B#@C";
            cl += "\n";
            cl += "P.NAME=T#@C";
            cl += "\n";

             cl += "A.AREA_NO=Q#AREA_ALL@A";
            cl += "\n";
            cl += "P.KND=C#@C";
            cl += "\n";
            cl += "P.SPC=T#@A";
            cl += "\n";
            cl += "QTY_1=B#@C";
            cl += "\n";
            cl += "P.MRK=Q#MARK@A";
            CondtionSet = cl;

            // ButtonBeforeFind sets the same table name again when it rebuilds the query body.
            this.CondtionBodyTableName = "PRDT1";

            // Replaces the column list the designer assigned in InitializeComponent. ROW_CHK comes
            // first as the selection checkbox column that the grid handlers lock and title.
            this.ConditionDisplay = "ROW_CHK";
            this.ConditionDisplay += "\n" + "PRD_NO";
            this.ConditionDisplay += "\n" + "NAME";
            this.ConditionDisplay += "\n" + "QTY_WH";
            this.ConditionDisplay += "\n" + "QTY";
            this.ConditionDisplay += "\n" + "SPC";
            this.ConditionDisplay += "\n" + "IDX1";
            this.ConditionDisplay += "\n" + "WH";
        }

        /// <summary>
        /// 面板加載
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Every layout property and the condition set are assigned before base.OnLoad, so they
            // are in place when the base load runs. In each cell entry the first two numbers stay
            // within rows 0 to 4 and columns 0 to 5, matching TLPanelRowCount and
            // TLPanelColumnCount.
            this.ConditonLayoutStyle = "TP";
            this.TLPanelColumnCount = 6;
            this.TLPanelRowCount = 5;
            this.ConditonLayoutXY = "LBLWH[0,0,1,1]#WH[0,1,1,1]#WH_UP[0,2,1,2]#LBLPRD_NO[0,4,1,1]#PRD_NO[0,5,1,1]";
            this.ConditonLayoutXY += "#LBLIDX1[1,0,1,1]#IDX1[1,1,1,1]#IDX1_UP[1,2,1,2]#LBLNAME[1,4,1,1]#NAME[1,5,1,1]";
            this.ConditonLayoutXY += "#LBLAREA_NO[2,0,1,1]#AREA_NO[2,1,1,1]#LBLKND[2,4,1,1]#KND[2,5,1,1]";
            this.ConditonLayoutXY += "#LBLSPC[3,0,1,1]#SPC[3,1,1,1]#QTY_1[3,2,1,2]#LBLQTY_RTN[3,4,1,1]#QTY_RTN[3,5,1,1]";
            this.ConditonLayoutXY += "#LBLMRK[4,0,1,1]#MRK[4,1,1,1]";

            this.ReSetCondition();

            base.OnLoad(e);
        }

        /// <summary>
        /// Overwrites the designer caption with the localised resource text when the form loads.
        /// </summary>
        private void CMQWinEditPrdt_Load(object sender, EventArgs e)
        {
            this.Text = ResourceHelper.ResourceManager["SYS.HINT.CMQWinEditPrdt"];
        }

        /// <summary>
        /// 重載
        /// </summary>
        /// <param name="conditionType"></param>
        public override void InitCondition(ConditionType conditionType)
        {
            // Keeps the area box so the warehouse Leave handler and ButtonBeforeFind can reach it,
            // and hooks its Leave handler for the mutual exclusion with the warehouse box.
            if (conditionType.FieldName == "AREA_NO")
            {
                Control[] control = conditionType.GetControl();

                if (control.Length > 0)
                {
                    CTextBox4Button textBox = control[0] as CTextBox4Button;
                    if (textBox != null)
                    {
                        m_textBoxArea = textBox;
                        textBox.Leave += new EventHandler(this._textBox_Leave);
                    }
                }
            }

            // The checkbox only feeds m_AreaUp; its own condition adds no SQL (see GetWhereStr).
            if (conditionType.FieldName == "AREA_UP")
            {
                Control[] control = conditionType.GetControl();

                if (control.Length > 0)
                {
                    CCheckBox chkAreaUp = control[0] as CCheckBox;
                    if (chkAreaUp != null)
                    {
                        chkAreaUp.CheckedChanged += new EventHandler(_chkAreaUp_CheckedChanged);
                    }
                }
            }

            if (conditionType.FieldName == "WH_UP")
            {
                Control[] control = conditionType.GetControl();

                if (control.Length > 0)
                {
                    CCheckBox chkWhUp = control[0] as CCheckBox;
                    if (chkWhUp != null)
                    {
                        chkWhUp.CheckedChanged += new EventHandler(_chkWhUp_CheckedChanged);
                    }
                }
            }
            if (conditionType.FieldName == "IDX1_UP")
            {
                Control[] control = conditionType.GetControl();

                if (control.Length > 0)
                {
                    CCheckBox chkIdx1Up = control[0] as CCheckBox;
                    if (chkIdx1Up != null)
                    {
                        chkIdx1Up.CheckedChanged += new EventHandler(_chkIdx1Up_CheckedChanged);
                    }
                }
            }
            // DropDownList stops free typing, so the chosen value is always one of the codes from
            // InitializeCombBox. The combo and the control after it are shifted right by 102
            // pixels.
            if (conditionType.FieldName == "KND")
            {
                Control[] control = conditionType.GetControl();
                if (control.Length > 0)
                {
                    CComboBox lstKND = control[0] as CComboBox;
                    if(lstKND != null)
                    {
                        lstKND.DropDownStyle =  ComboBoxStyle.DropDownList;
                        lstKND.DataSource = InitializeCombBox();
                        lstKND.DisplayMember = "col1" ;
                        lstKND.ValueMember = "col2" ;
                        lstKND.Left+= 102;
                        if(lstKND.Parent.GetNextControl(lstKND,false) != null)
                            lstKND.Parent.GetNextControl(lstKND,false).Left += 102;
                    }
                }
            }

            // Prefill order is Wh first, then CurrentRow's WH or WH1, so a row value wins over the
            // Wh property.
            if (conditionType.FieldName == "WH")
            {
                Control[] control = conditionType.GetControl();
                CTextBox4Button textBoxWH = control[0] as CTextBox4Button;
                if (textBoxWH != null)
                {
                    //庫位檢索[因原來的庫位為MY_WH所以沿用，實際上可以給輸入庫位檢索]-------
                    if(!String.IsNullOrEmpty(m_Wh))
                        textBoxWH.Text = m_Wh;
                    // SQLWhere and RowFilter both restrict the warehouse lookup to warehouses of
                    // this customer.
                    if (!String.IsNullOrEmpty(m_CusNo))
                    {
                        textBoxWH.SQLWhere = " CUS_NO='" + EscapeSql(m_CusNo) + "'";
                        textBoxWH.RowFilter = " CUS_NO='" + EscapeSql(m_CusNo) + "'";
                    }
                    // Puts focus on the warehouse box, and m_textBoxWh is stored before the Leave
                    // and Enter handlers are attached.
                    textBoxWH.Focus();
                    m_textBoxWh = textBoxWH;
                    textBoxWH.Leave += new EventHandler(this.txtWh_Leave);
                    textBoxWH.Enter += new EventHandler(this.txtWh_Enter);

                    //添加傳入初始值
                    if (m_CurrentRow != null && m_CurrentRow.Table.Columns.Contains("WH"))
                    {
                        textBoxWH.Text = m_CurrentRow["WH"].ToString();
                    }
                    else if (m_CurrentRow != null && m_CurrentRow.Table.Columns.Contains("WH1"))
                    {
                        textBoxWH.Text = m_CurrentRow["WH1"].ToString();
                    }

                    // When the BIL_WH_DETAIL setting is "F" the plain WH1 lookup is used,
                    // otherwise WH_DETAIL; txtWh_Enter repeats this choice each time the box gets
                    // focus.
                    if (CompHelper.Information.DRP_Prop["BIL_WH_DETAIL"].ToString() == "F")
                    {
                        textBoxWH.QueryWinID = "WH1";
                    }
                    else
                    {
                        textBoxWH.QueryWinID = "WH_DETAIL";
                    }
                }
            }

            // Seeds the product box from CurrentRow when it has a PRD_NO column. GetWhereStr still
            // writes its own LIKE clause for this field.
            if (conditionType.FieldName == "PRD_NO")
            {
                Control[] control = conditionType.GetControl();
                CTextBox4Button textBoxPRD_NO = control[0] as CTextBox4Button;
                if (textBoxPRD_NO != null)
                {
                    if (m_CurrentRow != null && m_CurrentRow.Table.Columns.Contains("PRD_NO"))
                    {
                        textBoxPRD_NO.Text = m_CurrentRow["PRD_NO"].ToString();
                    }
                    textBoxPRD_NO.ConditionType = EConditionType.Equal;
                }
            }

            // Fills the return-type combo with four localised rows whose value column is "1" to
            // "4". The handler stores SelectedIndex instead, so choosing the second row sets
            // qtyRtn to 1.
            if (conditionType.FieldName == "QTY_RTN")
            {
                Control[] control = conditionType.GetControl();

                if (control.Length > 0)
                {
                    CComboBox lstRtnType = control[0] as CComboBox;
                    if (lstRtnType != null)
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("col1");
                        dt.Columns.Add("col2");

                        dt.Rows.Add(new object[] { ResourceCenter.ResourceManager["SYS.PRDT1.QTY_RTN_TYPE1"], "1" });
                        dt.Rows.Add(new object[] { ResourceCenter.ResourceManager["SYS.PRDT1.QTY_RTN_TYPE2"], "2" });
                        dt.Rows.Add(new object[] { ResourceCenter.ResourceManager["SYS.PRDT1.QTY_RTN_TYPE3"], "3" });
                        dt.Rows.Add(new object[] { ResourceCenter.ResourceManager["SYS.PRDT1.QTY_RTN_TYPE4"], "4" });
                        lstRtnType.DataSource = dt;
                        lstRtnType.DisplayMember = "col1";
                        lstRtnType.ValueMember = "col2";
                        lstRtnType.DropDownStyle = ComboBoxStyle.DropDownList;
                        lstRtnType.SelectedIndexChanged += new EventHandler(_lstRtnType_SelectedIndexChanged);   
                        lstRtnType.Left += 38;
                        if (lstRtnType.Parent.GetNextControl(lstRtnType, false) != null)
                            lstRtnType.Parent.GetNextControl(lstRtnType, false).Left += 38;
                        // The combo is hidden, so qtyRtn changes only through SelectedIndexChanged
                        // events raised while it is bound or set from code.
                        lstRtnType.Visible =false;
                    }
                }
            }
        }
        /// <summary>
        /// Restores the condition values saved earlier by SaveConditonValue once the form is shown.
        /// </summary>
        public override void AfterShown()
        {
            DataAssistant.ControlDataAssistant.LoadControlData(true);
        }
        /// <summary>
        /// Stores the zero-based position, not the value; for example the fourth row gives 3.
        /// </summary>
        private void _lstRtnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            qtyRtn = ((ComboBox)sender).SelectedIndex;
        }
        /// <summary>
        /// A non-empty warehouse clears and disables the area box; an empty one enables it again.
        /// Only one of the two filters can then be set by the user.
        /// </summary>
        private void txtWh_Leave(object sender, EventArgs e)
        {
            if (m_textBoxArea != null)
            {
                if (String.IsNullOrEmpty(((CTextBox4Button)sender).Text))
                {
                    m_textBoxArea.Enabled = true;
                }
                else
                {
                    m_textBoxArea.Text = "";
                    m_textBoxArea.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Chooses the lookup window again on every entry, so the current BIL_WH_DETAIL value is
        /// used instead of the one read in InitCondition.
        /// </summary>
        private void txtWh_Enter(object sender, EventArgs e)
        {
            CTextBox4Button textBoxWh = sender as CTextBox4Button;
            if (CompHelper.Information.DRP_Prop["BIL_WH_DETAIL"].ToString() == "F")
            {
                textBoxWh.QueryWinID = "WH1";
            }
            else
            {
                textBoxWh.QueryWinID = "WH_DETAIL";
            }
        }
        /// <summary>
        /// Mirror of txtWh_Leave for the area box: a non-empty area clears and disables the
        /// warehouse box.
        /// </summary>
        private void _textBox_Leave(object sender, EventArgs e)
        {
            if (m_textBoxWh != null)
            {
                if (String.IsNullOrEmpty(((CTextBox4Button)sender).Text))
                {
                    m_textBoxWh.Enabled = true;
                }
                else
                {
                    m_textBoxWh.Text = "";
                    m_textBoxWh.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 類型數據源初始化
        /// </summary>
        private DataTable InitializeCombBox()
        {
            Dictionary<string, string> TWKnd = new Dictionary<string,string>();
            Dictionary<string, string> USKnd = new Dictionary<string,string>();
            Dictionary<string, string> CHSKnd = new Dictionary<string,string>();
            TWKnd.Add(" "," ");
            TWKnd.Add("1.商品","1");
            TWKnd.Add("2.制成品","2");
            TWKnd.Add("3.半成品","3");
            TWKnd.Add("4.原料","4");
            TWKnd.Add("5.物料","5");
            TWKnd.Add("6.下腳品","6");
            TWKnd.Add("7.包裝物","7");
            TWKnd.Add("A.人工","A");
            TWKnd.Add("B.費用","B");
            TWKnd.Add("C.外包","C");
            CHSKnd.Add(" ", " ");
            CHSKnd.Add("1.商品", "1");
            CHSKnd.Add("2.制成品", "2");
            CHSKnd.Add("3.半成品", "3");
            CHSKnd.Add("4.原料", "4");
            CHSKnd.Add("5.物料", "5");
            CHSKnd.Add("6.下脚品", "6");
            CHSKnd.Add("7.包装物", "7");
            CHSKnd.Add("A.人工", "A");
            CHSKnd.Add("B.费用", "B");
            CHSKnd.Add("C.外包", "C");
            USKnd.Add(" ", " ");
            USKnd.Add("1.Goods", "1");
            USKnd.Add("2.Finished Product", "2");
            USKnd.Add("3.Semi-finished Prodcuts", "3");
            USKnd.Add("4.Material", "4");
            USKnd.Add("5.Mateiral", "5");
            USKnd.Add("6.Mill Cull", "6");
            USKnd.Add("7.Package", "7");
            USKnd.Add("A.Labour Cost", "A");
            USKnd.Add("B.Expenses", "B");
            USKnd.Add("C.Contact-Out", "C");
            DataTable dt = new DataTable();
            dt.Columns.Add("col1");
            dt.Columns.Add("col2");
            if (Thread.CurrentThread.CurrentUICulture.ToString() == "zh-TW")
            {
                foreach (KeyValuePair<string, string> pair in TWKnd)
                {
                    DataRow dr = dt.NewRow();
                    dr["col1"] = pair.Key.ToString();
                    dr["col2"] = pair.Value.ToString();
                    dt.Rows.Add(dr);
                }
            }
            else if (Thread.CurrentThread.CurrentUICulture.ToString() == "en-US")
            {
                foreach (KeyValuePair<string, string> pair in USKnd)
                {
                    DataRow dr = dt.NewRow();
                    dr["col1"] = pair.Key.ToString();
                    dr["col2"] = pair.Value.ToString();
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> pair in CHSKnd)
                {
                    DataRow dr = dt.NewRow();
                    dr["col1"] = pair.Key.ToString();
                    dr["col2"] = pair.Value.ToString();
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
        /// <summary>
        /// Each CheckedChanged handler copies the checkbox state into its flag, which GetWhereStr
        /// reads on the next search.
        /// </summary>
        private void _chkIdx1Up_CheckedChanged(object sender, EventArgs e)
        {
            m_ChkIdx1Up = ((CCheckBox)sender).Checked;
        }

        private void _chkWhUp_CheckedChanged(object sender, EventArgs e)
        {
            m_ChkWhUp = ((CCheckBox)sender).Checked;
        }

        private void _chkAreaUp_CheckedChanged(object sender, EventArgs e)
        {
            m_AreaUp = ((CCheckBox)sender).Checked;
        }

        /// <summary>
        /// Returns true when it has set the fragment for the field, false otherwise, including when
        /// the control is not of the expected type. The WH, PRD_NO and MRK branches append to
        /// WhereStr with +=; the other branches overwrite it.
        /// </summary>
        public override bool GetWhereStr(ConditionType conditionType)
        {
            Control[] control = conditionType.GetControl();
            if (control.Length > 0)
            {
                // With text W1 and WH_UP checked this yields " AND (P1.WH = 'W1' OR P1.WH IN
                // (SELECT WH FROM dbo.fn_GetWhTree('W1')))". An empty box adds no warehouse match,
                // but the customer and permission clauses below still apply.
                if (conditionType.FieldName == "WH")
                {
                    CTextBox4Button textBoxWh = control[0] as CTextBox4Button;
                    if (textBoxWh != null)
                    {
                        if (!String.IsNullOrEmpty(textBoxWh.Text))
                        {
                            conditionType.WhereStr += " AND (P1.WH = '" + EscapeSql(textBoxWh.Text) + "'";
                            if (m_ChkWhUp)
                            {
                                conditionType.WhereStr += " OR P1.WH IN (SELECT WH FROM dbo.fn_GetWhTree('" + EscapeSql(textBoxWh.Text) + "'))";
                            }
                            conditionType.WhereStr += ")";
                        }
                        //不能隨意指定非自己買賣對象存放商品的庫位，否則商品不顯示
                        if (!String.IsNullOrEmpty(m_CusNo))
                        {
                            conditionType.WhereStr += " AND (P1.WH = '' OR P1.WH IN(SELECT WH FROM MY_WH WHERE CUS_NO='" + EscapeSql(m_CusNo) + "'))";
                        }
                        //審核控制庫位權限
                        if (CommonHelper.HasFxSpcPswd(LoginUserHelper.USERID, true))
                        {
                            conditionType.WhereStr += " AND (P1.WH = '' OR P1.WH IN (SELECT WH FROM dbo.fn_GetMy_Wh('" + EscapeSql(LoginUserHelper.USERID) + "')))";
                        }
                        return true;
                    }
                }

                // Unchecked IDX1_UP gives an exact match; checked adds the codes under it from
                // fn_GetSubIdxTree. An empty box leaves WhereStr as it was and still returns true.
                if (conditionType.FieldName == "IDX1")
                {
                    CTextBox4Button textBoxIdx1 = control[0] as CTextBox4Button;
                    if (textBoxIdx1 != null)
                    {
                        if (!String.IsNullOrEmpty(textBoxIdx1.Text))
                        {
                            if (m_ChkIdx1Up)
                            {
                                conditionType.WhereStr = " AND (P.IDX1 = '" + EscapeSql(textBoxIdx1.Text) + "' or P.IDX1 IN (SELECT IDX_NO FROM dbo.fn_GetSubIdxTree('" + EscapeSql(textBoxIdx1.Text) + "')))";
                            }
                            else
                            {
                                conditionType.WhereStr = " AND P.IDX1 = '" + EscapeSql(textBoxIdx1.Text) + "'";
                            }
                        }
                        return true;
                    }
                }

                // In subtree mode, semicolons split the text into a quoted list: "N1;N2" becomes
                // 'N1','N2', which fn_GetSubArea expands with "Y". Without subtree mode the whole
                // text, semicolons included, is compared as one code.
                if (conditionType.FieldName == "AREA_NO")
                {
                    CTextBox4Button textBoxArea = control[0] as CTextBox4Button;
                    if (textBoxArea != null)
                    {
                        if (!String.IsNullOrEmpty(textBoxArea.Text))
                        {
                            if (m_AreaUp)
                            {
                                conditionType.WhereStr = " AND A.AREA_NO IN (" + CommonHelper.fn_GetSubArea("'" + EscapeSql(textBoxArea.Text).Replace(";", "','") + "'", "Y") + ")";
                            }
                            else
                            {
                                conditionType.WhereStr = " AND A.AREA_NO = '" + EscapeSql(textBoxArea.Text) + "'";
                            }
                        }
                        return true;
                    }
                }

                // Checked means show every quantity; unchecked keeps only rows with P1.QTY > 0. It
                // returns true even when the control is not a checkbox.
                if (conditionType.FieldName == "QTY_1")
                {
                    CCheckBox chkQty1 = control[0] as CCheckBox;
                    if (chkQty1 != null)
                    {
                        if (chkQty1.Checked)
                        {
                            conditionType.WhereStr = " ";
                        }
                        else
                        {
                            conditionType.WhereStr = "  AND P1.QTY > 0";
                        }

                    }
                    return true;
                }

                // These checkboxes only steer the flags above, so their own fragment is a single
                // space and adds no filter.
                if (conditionType.FieldName == "WH_UP" || conditionType.FieldName == "IDX1_UP" || conditionType.FieldName == "AREA_UP")
                {
                    conditionType.WhereStr = " ";
                    return true;
                }
                // The blank first kind trims to empty text and so gives no filter; any other entry
                // filters on its code from col2.
                if( conditionType.FieldName == "KND")
                {
                    CComboBox KND = control[0] as CComboBox;
                    if(KND != null && KND.SelectedValue != null && !String.IsNullOrEmpty(KND.Text.Trim()))
                    {
                        conditionType.WhereStr = " AND P.KND='" + KND.SelectedValue+"'";
                    }
                    else
                    {
                        conditionType.WhereStr = " ";
                    }
                    return true;
                }
                // SPC is converted to VARCHAR(1000) and both sides are upper-cased, giving a
                // case-insensitive substring match. NAME uses an N-prefixed LIKE. An empty box
                // skips this branch, and because no later branch matches these names the method
                // returns false.
                if( conditionType.FieldName == "SPC" || conditionType.FieldName == "NAME")
                {
                    CTextBox textBox = control[0] as CTextBox;
                    if(textBox != null && !String.IsNullOrEmpty(textBox.Text))
                    {
                       
                        if(conditionType.FieldName == "SPC")
                            conditionType.WhereStr = " AND UPPER(CONVERT(VARCHAR(1000),P.SPC)) LIKE N'%" + EscapeSql(textBox.Text.ToUpper()) + "%'";
                        else
                            conditionType.WhereStr = " AND P.NAME LIKE  N'%" + EscapeSql(textBox.Text)+"%'";
                        return true;
                    }
                }
                // Matches any product number containing the text, then adds the per-user product
                // restriction from fn_GetPRDT when the special-password setting applies.
                if (conditionType.FieldName == "PRD_NO")
                {
                    CTextBox4Button txtPrdt = control[0] as CTextBox4Button;
                    if (txtPrdt != null)
                    {
                        if (!String.IsNullOrEmpty(txtPrdt.Text))
                        {
                            conditionType.WhereStr += " AND P1.PRD_NO LIKE '%"+EscapeSql(txtPrdt.Text)+"%'"; 
                        }
                        //審核控制商品品項權限
                        if (CommonHelper.HasFxSpcPswd(LoginUserHelper.USERID, true))
                        {
                            conditionType.WhereStr += "  AND (P1.PRD_NO='' OR P1.PRD_NO IN (SELECT PRD_NO FROM dbo.fn_GetPRDT('" + EscapeSql(LoginUserHelper.USERID) + "')))";
                        }
                        return true;
                    }
                }
                // The return-type condition only drives qtyRtn, so it contributes a clause that is
                // always true.
                if(conditionType.FieldName == "QTY_RTN")
                {
                    conditionType.WhereStr = " AND 1=1";
                    return true;
                }
                //添加商品類別
                if (conditionType.FieldName == "MRK")
                {
                    CTextBox4Button txtMark = control[0] as CTextBox4Button;
                    if (txtMark != null)
                    {
                        if (!String.IsNullOrEmpty(txtMark.Text))
                        {
                            conditionType.WhereStr += " AND P.MRK = '" + EscapeSql(txtMark.Text) + "'";
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The casts assume the query returned PRD_NO, SPC, WH and IDX1 columns; only ROW_CHK is
        /// checked for presence. The WH column is hidden when an area is entered, because the
        /// grouped query in ButtonBeforeFind returns '' for WH.
        /// </summary>
        private void CMQWinEditPrdt_OnDataGridAfterRefresh(object sender, CDataGrid dataGrid)
        {
            ViewHelper.SetupDataGrid(this.PGM + "_CMQWINEDITPRDT", dataGrid);
            PMarkHelper.SetPMarkColumnStyleForGrid(dataGrid);
            if (dataGrid.DBGridTableStyle.GridColumnStyles["ROW_CHK"] != null)
            {
                CGridBoolColumn clDet0 = (CGridBoolColumn)dataGrid.DBGridTableStyle.GridColumnStyles["ROW_CHK"];
                clDet0.HeaderText = ResourceHelper.ResourceManager["SYS.PROMO.SELECT"];//全選
                clDet0.Lock = true;
                clDet0.Width = 40;
            }
            CGridTextBoxColumn clDet = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["PRD_NO"];
            clDet.Lock = true;
            clDet.Width = 80;
            clDet.FormatText += new FormatTextEventHandler(_dcPrdNo_FormatText);
            dataGrid.DBGridTableStyle.GridColumnStyles["NAME"].Width = 80;
            CGridTextBoxColumn clDet3 = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["SPC"];
            clDet3.Lock = true;
            clDet3.Width = 80;
            CGridTextBoxColumn clDet5 = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["WH"];
            clDet5.FormatText += new FormatTextEventHandler(_upwhColumnStyle_FormatText);
            if (m_textBoxArea != null && !String.IsNullOrEmpty(m_textBoxArea.Text))
            {
                clDet5.Visible = false;
            }
            else
            {
                clDet5.Lock = true;
                clDet5.Width = 70;
            }

            CGridTextBoxColumn clDet7 = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["IDX1"];
            clDet7.Lock = true;
            clDet7.Width = 70;
            //数量列允许修改
            ((DataSet)dataGrid.DataSource).Tables[0].Columns["QTY"].ReadOnly = false;
            dataGrid.DBGridTableStyle.GridColumnStyles["QTY"].ReadOnly = false;
        }

        /// <summary>
        /// Adds the PMark grid fields when the base asks for custom fields.
        /// </summary>
        private void CMQWinEditPrdt_OnDataGridLoadCustomFields(object sender, CDataGrid dataGrid)
        {
            PMarkHelper.CreateFieldsForGrid(dataGrid);
        }

        /// <summary>
        /// Creates the PMark data on the first table before binding, so the PMark column style set
        /// after refresh has data to show.
        /// </summary>
        private void CMQWinEditPrdt_OnBeforeBindData(PriratecDataSet ds)
        {
            PMarkHelper.CreatePMark(ds.Tables[0]);
        }

        private void _dcPrdNo_FormatText(object sender, FormatTextArgs e)
        {

        }


        /// <summary>
        /// The filter is applied through the grid's CurrencyManager, so it acts on the DataView the
        /// grid shows, not on the DataTable. The UP_WH and DFU_UT formatters are then attached, and
        /// the base refresh runs last.
        /// </summary>
        public override void DataGrid_AfterRefresh(object sender, EventArgs e)
        {
            CDataGrid dataGrid = sender as CDataGrid;

            if(!String.IsNullOrEmpty(_rowFilter))
            {
                CurrencyManager cmr = (CurrencyManager)BindingContext[dataGrid.DataSource, dataGrid.DataMember] as CurrencyManager;

                if (cmr != null)
                {
                    DataView dv = (DataView)cmr.List as DataView;
                    if (dv != null)
                    {
                        dv.RowFilter = _rowFilter;
                    }
                }            
            }

            CGridTextBoxColumn clUpWh = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["UP_WH"];
            clUpWh.FormatText += new FormatTextEventHandler(_upwhColumnStyle_FormatText);

            if (dataGrid.DBGridTableStyle.GridColumnStyles["DFU_UT"] != null)
            {
                CGridTextBoxColumn cl = (CGridTextBoxColumn)dataGrid.DBGridTableStyle.GridColumnStyles["DFU_UT"];
                cl.FormatText += new FormatTextEventHandler(dcDfuUt_FormatText);
            }

            base.DataGrid_AfterRefresh(sender, e);
        }

        /// <summary>
        /// Maps the stored unit choice to a PRDT column: "1" gives UT, "2" gives PK2_UT, anything
        /// else gives PK3_UT. The text is looked up by the row's PRD_NO and is skipped when the
        /// table has no PRD_NO column.
        /// </summary>
        private void dcDfuUt_FormatText(object sender, FormatTextArgs e)
        {
            if (e.Current.Row.Table.Columns.Contains("PRD_NO"))
            {
                LocalDataAssistant localDataAssistant = DataAssistant.LocalDataAssistant("PRDT");

                localDataAssistant.FormatText(new object[] { e.Current["PRD_NO"].ToString() }, e.ValueMember.ToString() == "1" ? "UT" : e.ValueMember.ToString() == "2" ? "PK2_UT" : "PK3_UT", e);
            }
        }

        /// <summary>
        /// Shows the MY_WH NAME for the warehouse code; it is used for both the WH and UP_WH
        /// columns.
        /// </summary>
        private void _upwhColumnStyle_FormatText(object sender, FormatTextArgs e)
        {
            DataAssistant.LocalDataAssistant("MY_WH").FormatText("NAME", e);
        }

        /// <summary>
        /// Builds the full query before the search. The WHERE starts as "WHERE 1 = 1" so every
        /// later clause can begin with AND. A non-empty area gives one row per product, mark and
        /// batch summed over warehouses; otherwise each stock row is listed with its warehouse.
        /// GroupBy is cleared first so the per-warehouse query has none.
        /// </summary>
        public override bool ButtonBeforeFind()
        {
            ConditionGroupBy = "";
            string str_Where = "WHERE 1 = 1";

            //增加按維護/安裝追溯性篩選商品資料
            if (CHK_MTN)
            {
                str_Where += " AND ISNULL(P.CHK_MTN,'F') <> 'F' ";
            }
            if (CHK_INSTALL)
            {
                str_Where += " AND ISNULL(P.CHK_INSTALL,'F') <> 'F' ";
            }
            // 默認值為true => 停用的商品不參與查詢
            if (CHK_STOP_PROD) 
            {
                str_Where += " AND ISNULL(P.STOP_PROD,'F')<>'T'";
            }
            // Lets the helper append its clauses for aliases P and M, both of which are joined in
            // either query shape.
            CommonHelper.SetGroupSqlWhere("P", true, ref str_Where);
            CommonHelper.SetGroupSqlWhere("M", true, ref str_Where);

            //加要扣除的庫存
            string subSQL = "";
            CompanyInfo compInfo = CompHelper.Information.CompanyInfo;
            // Each token in the semicolon list adds one term, in this fixed order and not in list
            // order. For example "Q2;SW" gives "+ISNULL(P1.QTY_Q2_YL,0)-ISNULL(P1.QTY_SW,0)".
            // Tokens must match exactly, so "q2" or " Q2" is ignored.
            if (!String.IsNullOrEmpty(compInfo.KCQTYQL_BIL))
            {
                List<string> quantitySubList = new List<string>(compInfo.KCQTYQL_BIL.Split(';'));
                if (quantitySubList.Contains("Q2"))
                {
                    subSQL += "+ISNULL(P1.QTY_Q2_YL,0)";
                }
                if (quantitySubList.Contains("Q3"))
                {
                    subSQL += "-ISNULL(P1.QTY_Q3,0)";
                }
                if (quantitySubList.Contains("SQC"))
                {
                    subSQL += "-ISNULL(P1.QTY_SQC,0)";
                }
                if (quantitySubList.Contains("SQR"))
                {
                    subSQL += "+ISNULL(P1.QTY_SQR,0)";
                }
                if (quantitySubList.Contains("SW"))
                {
                    subSQL += "-ISNULL(P1.QTY_SW,0)";
                }
                if (quantitySubList.Contains("WS"))
                {
                    subSQL += "-ISNULL(P1.QTY_WS_KC,0)";
                }
                if (quantitySubList.Contains("WX"))
                {
                    subSQL += "+ISNULL(P1.QTY_WX,0)";
                }
            }

            string sql_strWh;
            // Only this branch joins CUST and AREA, so the A.AREA_NO clause from GetWhereStr
            // resolves only here. That clause is produced only when the area text is non-empty,
            // which is the same test.
            if (!String.IsNullOrEmpty(m_textBoxArea.Text))
            {
                sql_strWh = " ";
                SystemInfo systemInfo = CompHelper.Information.SystemInfo;
                // Example with DEP_CHK on, QTY 10, BRW 2, ON_PRC 3, ON_WAY 1, LRN 1, ON_RSV 4,
                // ON_ODR 2 and no extra terms: available QTY_WH_KY = 10+2+3+1-1-4-2 = 9 and
                // on-hand QTY_WH_XY = 10+2-1 = 11. With DEP_CHK off the same row gives 8 and 10.
                if (systemInfo.DEP_CHK)
                {
                    //可用、現有
                    sql_strWh = "SUM(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)+ISNULL(P1.QTY_ON_PRC,0)+ISNULL(P1.QTY_ON_WAY,0)-ISNULL(P1.QTY_LRN,0)-ISNULL(P1.QTY_ON_RSV,0)-ISNULL(P1.QTY_ON_ODR,0)" + subSQL + ")  AS QTY_WH_KY";
                    sql_strWh += ",SUM(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)-ISNULL(P1.QTY_LRN,0)) AS QTY_WH_XY";
                }
                else
                {
                    //可用、現有
                    sql_strWh = "SUM(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_ON_PRC,0)+ISNULL(P1.QTY_ON_WAY,0)-ISNULL(P1.QTY_ON_RSV,0)-ISNULL(P1.QTY_ON_ODR,0)" + subSQL + ")  AS QTY_WH_KY";
                    sql_strWh += ",SUM(ISNULL(P1.QTY,0)) AS QTY_WH_XY";
                }
                this.ConditionBody = "SELECT 0.0 AS UPR , P1.PRD_NO,MAX(P.NAME)[@NCHAR_PRDT:P.PRD_NO] AS NAME,P.BAR_CODE, MAX(P.DFU_UT) AS DFU_UT, P1.PRD_MARK, MAX(CONVERT(VARCHAR(1000),ISNULL(P.SPC,''))) AS SPC, SUM(P1.QTY) AS QTY_WH,1 AS QTY,P1.BAT_NO," + sql_strWh + ", MAX(P.IDX1) AS IDX1, '' AS WH ,'' AS UP_WH,P.CHK_TAX, MAX(P.PAK_NW) AS PAK_NW,MAX(P.PAK_UNIT) AS PAK_UNIT,MAX(P.PAK_WEIGHT_UNIT) AS PAK_WEIGHT_UNIT,P.VALID_DAYS,(SELECT TOP 1 PRDT.REM FROM PRDT WHERE PRDT.PRD_NO=P1.PRD_NO) AS REM,(SELECT NAME FROM MARK WHERE MARK_NO = MAX(P.MRK)),P.WC_MONTH,P.CHK_ADD_WC AS MRK,P1.VALID_DD FROM \n";
                // P1 merges PRDT1 rows, which have a blank batch, with BAT_REC1 rows whose
                // quantity is QTY_IN minus QTY_OUT. For example, in 5 and out 2 gives 3.
                this.ConditionBody += "(SELECT PRD_NO,PRD_MARK,WH,QTY,QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,QTY_Q2_YL,QTY_Q3,QTY_SQC,QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,'' AS BAT_NO,'' AS VALID_DD FROM PRDT1 UNION ALL ";
                this.ConditionBody += "SELECT PRD_NO,PRD_MARK,WH,(ISNULL(QTY_IN,0) - ISNULL(QTY_OUT,0)) AS QTY,QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,QTY_Q2_YL,QTY_Q3,QTY_SQC,QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,BAT_NO,VALID_DD FROM BAT_REC1) P1 \n";
                this.ConditionBody += "JOIN \nPRDT P with(nolock) \nON P.PRD_NO = P1.PRD_NO \n";
                this.ConditionBody += " LEFT JOIN MY_WH M ON P1.WH=M.WH \n";
                this.ConditionBody += " LEFT JOIN CUST C ON M.CUS_NO=C.CUS_NO \n LEFT JOIN AREA A ON C.CUS_ARE=A.AREA_NO LEFT JOIN MARK MK ON MK.MARK_NO = P.MRK \n";
                this.ConditionWhere = str_Where;
                //存在销售商品数量欄位的批量作業，預設跟批號一起分組，例如銷售出貨單。不存在銷售商品數量欄位的批量作業，預設不跟批號一起分組，例如輸入出貨單。
                this.ConditionGroupBy = "P1.PRD_NO,P1.PRD_MARK,P.BAR_CODE,P.VALID_DAYS,P1.BAT_NO,P.WC_MONTH,P.CHK_ADD_WC,P.CHK_TAX,P1.VALID_DD ";
                this.ConditionOrderBy = "P1.PRD_NO,P1.PRD_MARK";
                this.CondtionBodyTableName = "PRDT1";
            }
            else
            {
                // Same two formulas as above, but without SUM, so they are computed for each
                // source row; UP_WH is read from MY_WH for that row's warehouse.
                string sql_strWh1 = " ";
                SystemInfo systemInfo = CompHelper.Information.SystemInfo;
                if (systemInfo.DEP_CHK)
                {
                    //可用、現有RowValue
                    sql_strWh1 = "(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)+ISNULL(P1.QTY_ON_PRC,0)+ISNULL(P1.QTY_ON_WAY,0)-ISNULL(P1.QTY_LRN,0)-ISNULL(P1.QTY_ON_RSV,0)-ISNULL(P1.QTY_ON_ODR,0)" + subSQL + ")  AS QTY_WH_KY";
                    sql_strWh1 += ",(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_BRW,0)-ISNULL(P1.QTY_LRN,0))  AS QTY_WH_XY";
                }
                else
                {
                    //可用、現有RowValue
                    sql_strWh1 = "(ISNULL(P1.QTY,0)+ISNULL(P1.QTY_ON_PRC,0)+ISNULL(P1.QTY_ON_WAY,0)-ISNULL(P1.QTY_ON_RSV,0)-ISNULL(P1.QTY_ON_ODR,0)" + subSQL + ")  AS QTY_WH_KY";
                    sql_strWh1 += ",(ISNULL(P1.QTY,0))  AS QTY_WH_XY";
                }

                this.ConditionBody = "SELECT  0.0  AS UPR ,P1.PRD_NO,P.NAME[@NCHAR_PRDT:P.PRD_NO,NAME], P.DFU_UT,P.BAR_CODE, P1.PRD_MARK, P.SPC, ISNULL(P1.QTY,0) AS QTY_WH,1 AS QTY,P1.BAT_NO," + sql_strWh1 + ", P.IDX1, P1.WH,(SELECT TOP 1 UP_WH FROM MY_WH WHERE WH = P1.WH) AS UP_WH,P.PAK_NW,P.PAK_UNIT,P.PAK_WEIGHT_UNIT,P.VALID_DAYS,P.REM,MK.NAME AS MK_NAME,P.WC_MONTH,P.CHK_ADD_WC AS MRK,P1.VALID_DD,P.CHK_TAX FROM \n";
                this.ConditionBody += "(SELECT PRD_NO,PRD_MARK,WH,QTY,QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,QTY_Q2_YL,QTY_Q3,QTY_SQC,QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,'' AS BAT_NO,'' AS VALID_DD FROM PRDT1 UNION ALL ";
                this.ConditionBody += "SELECT PRD_NO,PRD_MARK,WH,(ISNULL(QTY_IN,0) - ISNULL(QTY_OUT,0)) AS QTY,QTY_BRW,QTY_ON_PRC,QTY_ON_WAY,QTY_LRN,QTY_ON_RSV,QTY_ON_ODR,QTY_Q2_YL,QTY_Q3,QTY_SQC,QTY_SQR,QTY_SW,QTY_WS_KC,QTY_WX,BAT_NO,VALID_DD FROM BAT_REC1) P1 \n";
                this.ConditionBody += "JOIN \nPRDT P with(nolock) \nON P.PRD_NO = P1.PRD_NO \n";
                this.ConditionBody += "LEFT JOIN MY_WH M ON P1.WH=M.WH \n";
                this.ConditionBody += "LEFT JOIN MARK MK ON MK.MARK_NO = P.MRK \n";
                this.ConditionWhere = str_Where;
                this.ConditionOrderBy = "P1.WH,P1.PRD_NO,P1.PRD_MARK,P1.BAT_NO";
                this.CondtionBodyTableName = "PRDT1";
            }
            return true;
        }


        /// <summary>
        /// Adds QTY_RTN as an expression column on the table of the selected rows: qtyRtn 1 copies
        /// QTY_WH, 2 copies QTY_WH_KY, 3 copies QTY_WH_XY, and 0 adds nothing. An empty selection
        /// skips this and goes straight to the base.
        /// </summary>
        public override string ButtonBeforeSelect(DataRow[] drSelect)
        {
            if (drSelect.Length > 0)
            {
                DataTable dtData = drSelect[0].Table;
                if (qtyRtn == 1)
                {
                    dtData.Columns.Add("QTY_RTN", typeof(decimal), "QTY_WH");
                }
                else if (qtyRtn == 2)
                {
                    dtData.Columns.Add("QTY_RTN", typeof(decimal), "QTY_WH_KY");
                }
                else if (qtyRtn == 3)
                {
                    dtData.Columns.Add("QTY_RTN", typeof(decimal), "QTY_WH_XY");
                }
            }

            return base.ButtonBeforeSelect(drSelect);
        }


        /// <summary>
        /// Created on first use by ButtonBeforeSaveCndValue and released in Dispose.
        /// </summary>
        private CContextMenuStrip m_mnCondition;

        /// <summary>
        /// Shows a one-item menu at the mouse; the item saves the current condition values, which
        /// AfterShown loads on the next opening.
        /// </summary>
        public override string ButtonBeforeSaveCndValue()
        {
            if (m_mnCondition == null)
            {
                m_mnCondition = new CContextMenuStrip();
                m_mnCondition.Items.Add(ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], null, new EventHandler(this.SaveConditonValue));
            }
            m_mnCondition.Show(MousePosition);

            return base.ButtonBeforeSaveCndValue();
        }

        private void SaveConditonValue(object sender, EventArgs e)
        {
            DataAssistant.ControlDataAssistant.SaveControlData(true);
        }

        /// <summary>
        /// In multi-select mode only ROW_CHK is editable. QTY is always enabled afterwards, and
        /// this later assignment overrides the first rule for that column.
        /// </summary>
        protected override void cDataGrid1_EnableRow(object sender, GridEnableEventArgs e)
        {
            if (this.MutiSelect && e.ColumnName != "ROW_CHK")
            {
                e.EnableCellValue = false;
            }

            //由於數量列使用表達式格式化的結果為1，導致用戶無法輸入正確數量，這裡允許修改正確數量,而不截取數量
            if (e.ColumnName == "QTY")
            {
                e.EnableCellValue = true;
            }
        }

        /// <summary>
        /// Disposes the lazily built context menu as well as the designer container, then lets the
        /// base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_mnCondition != null))
            {
                m_mnCondition.Dispose();
                m_mnCondition = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Its ConditionDisplay is replaced by ReSetCondition during OnLoad, and
        /// its Text by the Load handler. The three grid events it wires drive the custom fields,
        /// PMark data and column styling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlTopCondition
            // 
            this.pnlTopCondition.Size = new System.Drawing.Size(396, 93);
            // 
            // CMQWinEditPrdt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ButtonAddVisiable = false;
            this.ButtonEditVisiable = false;
            this.ButtonSaveCndVisiable = true;
            this.CkbResourceID = "";
            this.ClientSize = new System.Drawing.Size(534, 388);
            this.ConditionDisplay = "PRD_NO\nNAME\nPRD_MARK\nWH_QTY\nQTY\nSPC\nIDX1\nWH";
            this.Name = "CMQWinEditPrdt";
            this.ResourceID = "SYS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "库位商品查询";
            this.Load += new System.EventHandler(this.CMQWinEditPrdt_Load);
            this.OnDataGridAfterRefresh += new Priratec.Windows.Forms.CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdt_OnDataGridAfterRefresh);
            this.OnDataGridLoadCustomFields += new Priratec.Windows.Forms.CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdt_OnDataGridLoadCustomFields);
            this.OnBeforeBindData += new Priratec.Windows.Forms.CMQwinEdit.QwinEditEventHandler(this.CMQWinEditPrdt_OnBeforeBindData);
            this.ResumeLayout(false);
        }

    }
}
