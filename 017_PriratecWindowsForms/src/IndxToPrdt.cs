/*
 * Builds a product-picking dialog whose category rows are created at load time from the depth of
 * the INDX tree, which is read once through a recursive query and cached in Dt. The level pickers
 * are named txtINDX1 to txtINDXn, and the lookup helpers find them by that name, so each level's
 * choices are limited by the nearest filled level above it. Search turns the deepest filled level
 * and all its descendants, the code list, and the name and specification patterns into one filter
 * expression over the local PRDT data. It then merges the matches into a dataset whose extra
 * SEL_ID column holds 'T' or 'F' per row. Confirm joins the PRD_NO values of the 'T' rows with ';'
 * into ReturnString, and closing saves the inputs into CntIndx2PrdtStr, which Load restores from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class IndxToPrdt : CMForm, Priratec.Design.IDesDesign
    {
        /// <summary>
        /// Cached result of the category-tree query, filled on first read of Dt and reused for the
        /// form's lifetime.
        /// </summary>
        DataTable dt;
        private string returnString = "";
        /// <summary>
        /// Serialized control values: read in Load to restore inputs and replaced in FormClosing.
        /// </summary>
        System.Text.StringBuilder m_CntIndx2PrdtStr = new System.Text.StringBuilder();
        public IndxToPrdt()
        {
            InitializeComponent();
            cDataGrid1.DataMember = "PRDT";
            cDataGrid1.DisplayFields = "SEL_ID\nPRD_NO\nNAME\nSPC\nSNM\nWH\nFORMULA\nCHK_TAX\nNAME_PY\nQUOTE_UT1\nQUOTE_UT2\nQUOTE_UT3\nIDX1\nKND\nDFU_UT\nUT\nUT1\nPK2_UT\nPK2_QTY\nPK3_UT\nPK3_QTY\nSPC_TAX\nCHK_NUM\nCHK_BAT\nVALID_DAYS\nBAR_CODE\nNOUSE_DD,MOB_ID\nCHK_MTN\nNAME_ENG\nMRK\nSUP1\nREM\nMTN_LTIME\nCHK_INSTALL\nCHK_RTN\nPAK_UNIT\nPAK_EXC\nPAK_NW\nPAK_WEIGHT_UNIT\nPAK_GW\nPAK_MEAST\nPAK_MEAST_UNIT\nWEIGHT\nUPR\nUPR_LEVEL1\nUPR_LEVEL4\nRTO_EP\nTPL_NO\nUP_MIN\nBZ_DATA\nNEED_DAYS\nUT_TIME\nTIME_UNIT\nQTY_LOW\nBOM_ID\nCST_ADD\nRB_RATE\nTW_ID\nUBPR\nNEED_DD\nSTART_DD\nRENRAFEN_DAYS\nSAL_NO\nQTY_MIN\nSUP2\nRTO_ID\nDZ_DD\nQTY_LOST_FIX\nWC_MONTH\nCHK_ADD_WC\nML_UT\nTL_ID\nWH_LC\nPRD_POI\nABC\nOLD_CODE\nRTO_MM\nTB_NUMIDS\nUP_SAL\nDEP\nSTOP_PROD\nUSE_PRDMARK\nCHK_FREE\nCHK_WG\nDEPRO_NO\nCHK_BAR\nXN_NO\nMADE_NO,RTO_PC\nS_CODE";
            if (Global.CompHelper.Information.SYS_Unicode)
            {
                // The surrounding "\n" means only the standalone NAME entry is swapped, leaving
                // NAME_PY and NAME_ENG untouched.
                cDataGrid1.DisplayFields = cDataGrid1.DisplayFields.Replace("\nNAME\n", "\nNCHAR_PRD_NAME\n");
            }
            // First read of Cdbkey builds the schema with the SEL_ID column, which must exist
            // before its column style is looked up on the next line.
            cDataGrid1.RefreshDBGrid(Cdbkey.EditDataSet);
            cDataGrid1.DBGridTableStyle.GridColumnStyles["SEL_ID"].HeaderText = Global.ResourceHelper.ResourceManager["INV.TF_TI.SLT"];
        }
        #region IDesDesign 成员

        /// <summary>
        /// IDesDesign members hand the form itself to the design layer; CustomDesignView adds
        /// nothing.
        /// </summary>
        public Priratec.Design.Controls.DesContainerControl GetDesignView()
        {
            return Priratec.Design.Windows.DesManagement.ConvertFromWindows(this);
        }

        public Control GetContainer()
        {
            return this;
        }

        public void CustomDesignView(Priratec.Design.Controls.DesContainerControl desContainer, Priratec.Design.EActionStatus actionStatus)
        {

        }

        #endregion
        /// <summary>
        /// 回传值
        /// </summary>
        public string ReturnString
        {
            set
            {
                returnString = value;
            }
            get
            {
                return returnString;
            }
        }
        /// <summary>
        /// Assigning this before the form loads restores those values; after closing it holds the
        /// values the user left.
        /// </summary>
        public StringBuilder CntIndx2PrdtStr
        {
            set
            {
                m_CntIndx2PrdtStr = value;
            }
            get
            {
                return m_CntIndx2PrdtStr;
            }
        }

        CDBKEY cdbkey;
        public CDBKEY Cdbkey
        {
            get
            {
                if (cdbkey == null)
                {
                    cdbkey = new CDBKEY();
                    // Only the schema of the local PRDT data is used; Clone copies structure
                    // without rows, so the grid starts empty.
                    System.Data.DataSet temp = DataAssistant.LocalDataAssistant("PRDT").FillSchema(true);
                    if (temp != null && temp.Tables.Count > 0 && temp.Tables.Contains("PRDT"))
                    {
                        cdbkey.EditDataSet = temp.Clone();
                        cdbkey.EditDataSet.Tables[0].Columns.Add("SEL_ID", typeof(string));
                        // New rows start unchecked; every selection test in this class compares
                        // SEL_ID with the exact strings "T" and "F".
                        cdbkey.EditDataSet.Tables[0].Columns["SEL_ID"].DefaultValue = "F";
                    }
                }
                return cdbkey;
            }
        }
        public System.Data.DataTable Dt
        {
            get
            {
                if (dt == null)
                {
                    dt = new System.Data.DataTable();
                    // Rows with a null or empty IDX_UP are the roots at LOCALATION 0, and each
                    // recursive step adds their children one level deeper. A final sentinel row
                    // ('-1','-1','-1') carries MAX(LOCALATION) for Load, and text_ButtonClick
                    // filters it out with IDX_UP<>'-1'. NAME falls back to IDX_NO when empty.
                    string g_strsql = @" WITH INDXS( IDX_NO,NAME,IDX_UP,LOCALATION)  AS ( SELECT  IDX_NO,NAME,IDX_UP,0 AS LOCALATION FROM INDX WHERE  ISNULL(IDX_UP,'') =''  UNION ALL  SELECT  A.IDX_NO,A.NAME,A.IDX_UP,LOCALATION+1 FROM INDXS B  , INDX A  WHERE  A.IDX_UP=B.IDX_NO )  SELECT IDX_NO,ISNULL(NAME,IDX_NO) AS NAME,IDX_UP,LOCALATION FROM INDXS  UNION ALL  SELECT '-1' AS IDX_NO,'-1' AS NAME,'-1' AS IDX_UP,MAX(LOCALATION) FROM INDXS";
                    System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
                    dic["TABLENAME"] = "INDX";
                    Priratec.Common.CommonVar.PriratecDataSet del = Priratec.RemotingManagement.Data.CReportDataManager.Load("Report.rem", g_strsql, dic);
                    dt = del.Tables[0];
                }
                return dt;
            }
        }
        private void IndxToPrdt_Load(object sender, EventArgs e)
        {
            DataRow[] drs = Dt.Select("IDX_NO='-1' AND NAME='-1' AND IDX_UP='-1'");
            if (drs.Length > 0)
            {
                // Example: a tree whose deepest node sits at LOCALATION 3 gives idxNumber 3, so
                // pickers for levels 1 to 3 are built; the roots at level 0 get no picker. Without
                // a sentinel row idxNumber stays 0 and no pickers are built.
                idxNumber = Convert.ToInt32(drs[0]["LOCALATION"]);
            }
            setControl(idxNumber);
            // Combo defaults are set before the restore so saved choices are not overwritten; the
            // restore runs after setControl so the generated txtINDX boxes exist to receive
            // values.
            cbMARK.SelectedIndex = cbNAME.SelectedIndex = 0;
            DataAssistant.ControlDataAssistant.LoadControlDataByMemory(Convert.ToString(m_CntIndx2PrdtStr), this);
            // Hooked only after the restore, so restoring inputs does not trigger selection
            // recounts.
            Cdbkey.EditDataSet.Tables["PRDT"].ColumnChanged += new DataColumnChangeEventHandler(IndxToPrdt_ColumnChanged);
            txtSEL.Text = "";
            txtSUM.Text = "";
            ckTotal.Checked = false;
        }
        void IndxToPrdt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Skipped while the select-all toggle is rewriting every row; that handler recounts
            // once at its end.
            if (!isChecked)
            {
                // Commits the grid's pending edit on the current row so the count below reflects
                // it.
                BindingContext[cDataGrid1.DataSource, cDataGrid1.DataMember].EndCurrentEdit();
                txtSEL.Text = Cdbkey.EditDataSet.Tables["PRDT"].Select("SEL_ID='T'").Length.ToString();
            }
        }
        /// <summary>
        /// Deepest LOCALATION in the tree; sets how many level rows setControl builds and where
        /// FindIndx starts scanning.
        /// </summary>
        int idxNumber;
        /// <summary>
        /// 依据中类的层级数动态生成多层级的选择菜单
        /// </summary>
        private void setControl(int idxNumber)
        {
            // Rows are created from the deepest level down to level 1. The txtINDX{i} names are
            // load-bearing: text_ButtonClick, getString and FindIndx parse or search for them.
            for (int i = idxNumber; i > 0; i--)
            {
                CLabel label = new CLabel();
                label.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
                label.AutoSize = true;
                label.BorderColor = System.Drawing.Color.Empty;
                label.DataMember = null;
                label.ImeMode = ImeMode.NoControl;
                label.Location = new System.Drawing.Point(3, 1);
                label.Margin = new Padding(3, 1, 3, 0);
                label.Name = "cLabel6" + i;
                label.Size = new System.Drawing.Size(150, 20);
                label.Text = string.Format("       第{0,2} 级",i);
                label.TextAlign = ContentAlignment.MiddleRight;
                label.UseCompatibleTextRendering = true;
                CTextBox4Button ctxt4Bt = new CTextBox4Button();
                ctxt4Bt.BackColor = System.Drawing.SystemColors.Window;
                ctxt4Bt.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.ShowSearchWinForm;
                ctxt4Bt.ButtonBackColor = System.Drawing.Color.IndianRed;
                ctxt4Bt.ButtonForeColor = System.Drawing.SystemColors.ControlText;
                ctxt4Bt.ConditionType = EConditionType.LIKE_R;
                ctxt4Bt.CustomQueryWinItem = null;
                ctxt4Bt.Location = new System.Drawing.Point(52, 1);
                ctxt4Bt.Margin = new Padding(3, 1, 3, 0);
                ctxt4Bt.Name = string.Format("txtINDX{0}",i);
                ctxt4Bt.SearchCaseSensitive = false;
                ctxt4Bt.Size = new System.Drawing.Size(278, 20);
                ctxt4Bt.TabStop = false;
                ctxt4Bt.ButtonClick += new EventHandler(text_ButtonClick);
                TableLayoutPanel table = new TableLayoutPanel();
                table.ColumnCount = 3;
                table.ColumnStyles.Add(new ColumnStyle());
                table.ColumnStyles.Add(new ColumnStyle());
                table.ColumnStyles.Add(new ColumnStyle());
                table.Dock = DockStyle.Fill;
                table.Location = new System.Drawing.Point(0, 0);
                table.Name = string.Format("table{0}",i);
                table.RowCount = 2;
                table.RowStyles.Add(new RowStyle());
                table.RowStyles.Add(new RowStyle());
                table.Size = new System.Drawing.Size(341, 25);
                CPanel cpanel = new CPanel();
                cpanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
                cpanel.Location = new System.Drawing.Point(21, 25);
                cpanel.Name = string.Format("Planel{0}",i);
                cpanel.Size = new System.Drawing.Size(341,25);
                cpanel.Dock = DockStyle.Top;
                table.Controls.Add(label, 0, 0);
                table.Controls.Add(ctxt4Bt, 1, 0);
                cpanel.Controls.Add(table);
                cPanel9.Controls.Add(cpanel);
            }
        }
        /// <summary>
        /// 中类选择按钮事件，非第一级时依上级节点过滤
        /// </summary>
        void text_ButtonClick(object sender, EventArgs e)
        {
            CTextBox4Button poiTxt = (CTextBox4Button)sender;
            using (CMultiSelectForm cm= new CMultiSelectForm())
            {
                DataView dv = Dt.DefaultView;
            // "txtINDX" is seven characters, so Substring(7) yields the level, e.g. "txtINDX3"
            // gives 3.
            int locationIndex = Convert.ToInt32(poiTxt.Name.Substring(7));
            string strFilter =string.Format("LOCALATION='{0}' AND  IDX_UP<>'-1'", locationIndex);
            if (poiTxt.Name != "txtINDX1")
            {
                    // For level 2 and below, choices are limited to children of the parent
                    // selection; an empty result leaves the level unrestricted.
                    string checkIndx = getString(poiTxt.Name, true, locationIndex - 1);
                    if (!string.IsNullOrEmpty(checkIndx))
                    {
                        strFilter += string.Format(" AND IDX_UP IN('{0}')", checkIndx);
                    }
                }
                // The filter stays on the shared DefaultView, but Dt.Select elsewhere works on the
                // table and ignores it; ToTable snapshots only the matching rows.
                dv.RowFilter = strFilter;
                cm.DataSource = dv.ToTable();
                cm.DisplayFields = new string[] { "IDX_NO", "NAME" };
                cm.SelectField = "IDX_NO";
                cm.ReturnValue = poiTxt.Text;
                // Only a Yes result replaces the text; any other result keeps the previous codes.
                if (cm.ShowDialog() == DialogResult.Yes)
                {
                    string strCodes = cm.ReturnValue;
                    poiTxt.Text = strCodes;
                }
            }
        }
        /// <summary>
        /// 获取本级的上级节点编号
        /// </summary>
        /// <param Name="name">控件名称</param>
        /// <param Name="isbool">是否查找同级节点</param>
        /// <param Name="location">当前层级</param>
        /// <returns>string</returns>
        private string getString(string name, bool isbool, int location)
        {
            // isbool is true only for the first call, meaning the level directly above; recursion
            // passes false when that level is empty.
            int ctrName = Convert.ToInt32(name.Substring(7));
            // Level 1 looks for txtINDX0, which never exists, so it returns "".
            Control[] ctr = cPanel9.Controls.Find(string.Format("txtINDX{0}",ctrName - 1), true);
            if (ctr.Length > 0)
            {
                CTextBox4Button nameCon = ctr[0] as CTextBox4Button;
                if (nameCon != null)
                {
                    if (string.IsNullOrEmpty(nameCon.Text))
                    {
                        // An empty parent is skipped by walking one level higher. Example: for
                        // level 3 with level 2 empty and level 1 = "A;B", this reaches txtINDX1
                        // with isbool false.
                        return getString(nameCon.Name, false, location);
                    }
                    if (isbool)
                    {
                        // Turns "A;B" into "A','B", ready to sit inside IN('...').
                        return nameCon.Text.Replace(";", "','");
                    }
                    // When a level was skipped, the codes at the requested location are collected
                    // downward from the nearest filled ancestor level.
                    return getlistIndx(nameCon.Text.Replace(";", "','"), location);
                }
            }
            return "";
        }
        /// <summary>
        /// 递归查找控件中值的集合
        /// </summary>
        /// <param Name="bigControl">大控件名称</param>
        /// <returns>string ;隔开</returns>
        private string GetIndx(Control bigControl)
        {
            // Both callers only test the result for emptiness, so stray separators from empty
            // nested containers do not matter.
            string listSitle = "";
            CTextBox4Button ctxt;
            foreach (Control control in bigControl.Controls)
            {
                if (control is CTextBox4Button)
                {
                    ctxt = control as CTextBox4Button;
                    if (!string.IsNullOrEmpty(ctxt.Text))
                    {
                        if (listSitle.Length > 0)
                        {
                            listSitle += ";" + ctxt.Text;
                        }
                        else
                        {
                            listSitle = ctxt.Text;
                        }
                    }
                }
                else if (control.HasChildren)
                {
                    if (listSitle.Length > 0)
                    {
                        listSitle += ";" + GetIndx(control);
                    }
                    else
                    {
                        listSitle = GetIndx(control);
                    }
                }
            }
            return listSitle;
        }
        /// <summary>
        /// 品号添加事件 部分
        /// </summary>
        private void txtPRD_NO_ButtonClick(object sender, EventArgs e)
        {
            // Opening the code picker requires at least one category level to be filled.
            string indx = GetIndx(cPanel9);
            if (string.IsNullOrEmpty(indx))
            {
                CMessageBox.Show("至少输入一个中类条件");
                return;
            }
            CMultiSelectForm cm = null;
            CTextBox4Button poiTxt = sender as CTextBox4Button;
            if (cm == null)
            {
                cm = new CMultiSelectForm();
                cm.QueryWinID = "PRDT_ALL";
                // Only products whose IDX1 equals one of the deepest filled codes are offered;
                // descendants of those codes are not included here, unlike in the search.
                cm.RowFilter =string.Format("IDX1 IN('{0}')", FindIndx().Replace(";", "','"));
                cm.DisplayFields = new string[] { "PRD_NO", "NAME" };
                cm.DisplayFormat = "{0}---{1}";
                cm.CreateByTextBox = true;
                cm.ReturnValue = poiTxt.Text;
            }
            else
            {
                cm.Refresh();
            }
            if (cm.ShowDialog() == DialogResult.Yes)
            {
                string strCodes = cm.ReturnValue;
                poiTxt.Text = strCodes;
            }
            cm.Dispose();
        }
        /// <summary>
        /// 获取当前选中中类类的中类编号
        /// </summary>
        /// <returns>中类编号</returns>
        private string FindIndx()
        {
            // Scans from the deepest level upward and returns the first non-empty text, still
            // ';'-separated.
            for (int i = idxNumber; i > 0; i--)
            {
                Control[] ctr = cPanel9.Controls.Find(string.Format("txtINDX{0}",i), true);
                if (ctr.Length > 0)
                {
                    CTextBox4Button nameCon = ctr[0] as CTextBox4Button;
                    if (nameCon != null)
                    {
                        if (!string.IsNullOrEmpty(nameCon.Text))
                        {
                            return nameCon.Text;
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// 品号部分的搜寻方法,核心搜寻方法
        /// </summary>
        private void cButtonXP4_Click(object sender, EventArgs e)
        {
            // Each search replaces the grid contents and resets the selection count and select-all
            // box.
            Cdbkey.EditDataSet.Tables["PRDT"].Clear();
            txtSEL.Text = "0";
            ckTotal.Checked = false;
            // "1=1" lets every optional condition be appended uniformly with " AND ".
            StringBuilder builder = new StringBuilder("1=1");
            string indx = GetIndx(cPanel9);
            if (!string.IsNullOrEmpty(indx))
            {
                // Example: deepest selection "A" with child C and grandchild E gives IDX1
                // IN('A','C','E').
                builder.Append(string.Format(" AND IDX1 IN('{0}')", getlistIndx(FindIndx().Replace(";", "','"))));
            }
            if (!string.IsNullOrEmpty(txtPRD_NO.Text))
            {
                // Quotes are doubled before splitting, so "P1;P'2" becomes IN('P1','P''2') in the
                // filter expression.
                builder.Append(string.Format(" AND PRD_NO IN('{0}')", txtPRD_NO.Text.Replace("'", "''").Replace(";", "','")));
            }
            if (!string.IsNullOrEmpty(txtPRD_NAME.Text))
            {
                string strType = Global.CompHelper.Information.SYS_Unicode ? "NCHAR_PRD_NAME" : "NAME";
                string prdName = txtPRD_NAME.Text.Replace("'", "''");
                // Match modes by index: 0 contains, 1 starts with, 2 ends with; with no selection
                // (-1) no name condition is added. Example: "bolt" in mode 1 gives LIKE('bolt%').
                if (cbNAME.SelectedIndex == 0)
                {
                    builder.Append(string.Format(" AND " + strType + " LIKE('%{0}%')", prdName));
                }
                else if (cbNAME.SelectedIndex == 1)
                {
                    builder.Append(string.Format(" AND " + strType + " LIKE('{0}%')", prdName));
                }
                else if (cbNAME.SelectedIndex == 2)
                {
                    builder.Append(string.Format(" AND " + strType + " LIKE('%{0}')", prdName));
                }
            }
            if (!string.IsNullOrEmpty(txtPRD_MARK.Text))
            {
                string prdMark = txtPRD_MARK.Text.Replace("'", "''");
                if (cbMARK.SelectedIndex == 0)
                {
                    builder.Append(string.Format(" AND SPC LIKE('%{0}%')", prdMark));
                }
                else if (cbMARK.SelectedIndex == 1)
                {
                    builder.Append(string.Format(" AND SPC LIKE('{0}%')", prdMark));
                }
                else if (cbMARK.SelectedIndex == 2)
                {
                    builder.Append(string.Format(" AND SPC LIKE('%{0}')", prdMark));
                }
            }

            DataRow[] drs = DataAssistant.LocalDataAssistant("PRDT").Select(builder.ToString());
            // Shows the number of matches, not the number of selected rows.
            txtSUM.Text = drs.Length.ToString();
            if (drs.Length > 0)
            {
                // CopyToDataTable throws on an empty row array, hence the length check.
                Cdbkey.EditDataSet.Tables["PRDT"].Merge(drs.CopyToDataTable(), false, MissingSchemaAction.AddWithKey);
            }
            // Leaves the loaded rows in the Unchanged state.
            Cdbkey.EditDataSet.AcceptChanges();
        }
        /// <summary>
        /// 品号确定
        /// </summary>
        private void cButtonXP6_Click(object sender, EventArgs e)
        {
            StringBuilder strRetrun = new StringBuilder();//回传内容
            foreach (DataRow dr in Cdbkey.EditDataSet.Tables["PRDT"].Rows)
            {
                // Rows with an empty PRD_NO are skipped even when checked; nothing selected yields
                // an empty ReturnString.
                if (dr["SEL_ID"].ToString() == "T" && !string.IsNullOrEmpty(dr["PRD_NO"].ToString()))
                {
                    if (strRetrun.Length>0)
                        strRetrun.Append(";" + dr["PRD_NO"]);
                    else
                        strRetrun.Append(dr["PRD_NO"]);
                }
            }
            ReturnString = strRetrun.ToString();
            // Setting DialogResult closes the modal dialog, which runs FormClosing and saves the
            // inputs.
            base.DialogResult = DialogResult.OK;
        }
       
        /// <summary>
        /// 全选或取消全选
        /// </summary>
        private void ckCHK_CRD_CheckedChanged(object sender, EventArgs e)
        {
            isChecked = true;
            // Both the flag and the unhook keep the per-row handler from recounting once per
            // assigned row.
            Cdbkey.EditDataSet.Tables["PRDT"].ColumnChanged -= new DataColumnChangeEventHandler(IndxToPrdt_ColumnChanged);
            Cdbkey.EditDataSet.AcceptChanges();
            string str = ckTotal.Checked ? "T" : "F";
            foreach (DataRow row in Cdbkey.EditDataSet.Tables["PRDT"].Rows)
            {
                row["SEL_ID"] = str;
            }
            BindingContext[Cdbkey.EditDataSet, cDataGrid1.DataMember].EndCurrentEdit();
            // One count after the loop replaces the per-row recounting suppressed above.
            txtSEL.Text = Cdbkey.EditDataSet.Tables["PRDT"].Select("SEL_ID='T'").Length.ToString();
            Cdbkey.EditDataSet.Tables["PRDT"].ColumnChanged += new DataColumnChangeEventHandler(IndxToPrdt_ColumnChanged);
            isChecked = false;
        }

        /// <summary>
        /// 依据上层节点递归查询指定层级的节点编号，提供给getString方法
        /// </summary>
        /// <param Name="indx">上层查询节点编号</param>
        /// <returns>string 分开显示</returns>
        private string getlistIndx(string indx,int location)
        {
            StringBuilder strBui = new StringBuilder();
            // An empty start is replaced by a fixed code, and the target depth is forced to 1.
            if (string.IsNullOrEmpty(indx))
            {
                indx = "00000000000000000000";
                location = 1;
            }
            // indx may already hold several codes joined by "','", producing IN ('A','B').
            DataRow[] drs = Dt.Select(string.Format("IDX_UP IN ('{0}')",indx));
            foreach (DataRow dr in drs)
            {
                if (!string.IsNullOrEmpty(dr["IDX_NO"].ToString()))
                {
                    // Children at the target depth are collected; shallower ones are descended
                    // into with the same target depth.
                    if (Convert.ToInt32(dr["LOCALATION"]) == location)
                    {
                        if (strBui.Length > 0)
                        {
                            strBui.Append("','" + dr["IDX_NO"]);
                        }
                        else
                        {
                            strBui.Append(dr["IDX_NO"]);
                        }
                    }
                    else
                    {
                        string subIndx = getlistIndx(dr["IDX_NO"].ToString(),location);
                        if (subIndx.Length > 0)
                            strBui.Append(strBui.Length > 0 ? "','" + subIndx : subIndx);
                    }
                }
            }
            return strBui.ToString();
        }
        /// <summary>
        /// 递归查找本节点及所有下层节点编号
        /// </summary>
        /// <param Name="indx">节点编号</param>
        /// <returns>string　将结果返回</returns>
        private string getlistIndx(string indx)
        {
            // The start codes are always part of the result, followed by every descendant.
            // Example: "A" with child C, and C with child E, gives "A','C','E".
            StringBuilder strBui = new StringBuilder(indx);
            DataRow[] drs = Dt.Select(string.Format("IDX_UP IN ('{0}')",indx));
            foreach (DataRow dr in drs)
            {
                if (!string.IsNullOrEmpty(dr["IDX_NO"].ToString()))
                {
                    strBui.Append("','" + getlistIndx(dr["IDX_NO"].ToString()));
                }
            }
            return strBui.ToString();
        }
        /// <summary>
        /// 取消方法添加事件
        /// </summary>
        private void cButtonXP2_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The Cancel button closes the dialog through the DialogResult set on it, leaving
        /// ReturnString unchanged.
        /// </summary>
        private void IndxToPrdt_CloseForm(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 窗体关闭时将控件里面的值保存到memory对象里面
        /// </summary>
        private void IndxToPrdt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including cancel, so the inputs are saved whether or not a
            // selection was confirmed.
            m_CntIndx2PrdtStr = DataAssistant.ControlDataAssistant.SaveControlDataByMemory(this);
        }


        /// <summary>
        /// True only while the select-all handler rewrites SEL_ID.
        /// </summary>
        bool isChecked;
    }
}
