/*
 * Shows a dialog where the user searches bills of materials by BOM number, product number or
 * product mark, lists the matching heads in a read-only grid, and shows the selected head's
 * structure as a checkable tree. Load builds the BOM lookup's validity filter from BillDate and
 * _bomType and can run the search at once when AutoPost is set. The search fills the grid and
 * hooks the head table's PositionChanged event, so each row change rebuilds the tree through
 * recursive remote queries. OK turns the checked tree lines into an OR-joined condition, fetches
 * the matching data into BomInfo and closes the dialog with DialogResult.OK. _bomType picks every
 * table name and should be "BOM" or "WBOM" before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms.Helpers;
using Priratec.RemotingManagement.Data;
using System.Data;
using Priratec.Global;
using Priratec.Design.Windows;

namespace Priratec.Windows.Forms
{
    public class MTNBomList : Priratec.Windows.Forms.CMDialogForm
    {
        #region Form Variables
        /// <summary>
        /// Set only by the OK button, with the data set fetched for the checked lines; read it
        /// through BomInfo after the dialog returns OK.
        /// </summary>
        PriratecDataSet _bomInfo = null;
        /// <summary>
        /// Compared against "BOM" and "WBOM" to pick the head table (MF_), the detail table (TF_)
        /// and the lookup window; only those two values are matched.
        /// </summary>
        private string _bomType;
        /// <summary>
        /// Joined with "\n" into the grid's DisplayFields on each refresh; null or empty leaves the
        /// grid's list blank.
        /// </summary>
        private string[] _displayFields;
        private string[] _hideFields;
        /// <summary>
        /// When true, Load runs the refresh itself, so a caller can prefill the search fields and
        /// have the grid filled on open.
        /// </summary>
        public bool AutoPost = false;

        #endregion

        #region Components

        private Priratec.Windows.Forms.CButtonXP btnCancel;
        private Priratec.Windows.Forms.CButtonXP btnOk;
        private Priratec.Windows.Forms.CPanel cPtop;
        private Priratec.Windows.Forms.CLabel cLabel1;
        private Priratec.Windows.Forms.CButtonXP btnRefresh;
        private Priratec.Windows.Forms.CTextBox4Button txtBomNo;
        private Priratec.Windows.Forms.CLabel cLabel2;
        private Priratec.Windows.Forms.CTextBox4Button txtPrdMark;
        private Priratec.Windows.Forms.CLabel cLabel3;
        private Priratec.Windows.Forms.CTextBox4Button txtPrdNo;
        private CPanel cPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CPanel cPtree;
        private CLine cLine2;
        private CGroupBox cGB2;
        private CTreeView cTreeView1;
        private CGroupBox cGroupBox1;
        private CDataGrid cDataGrid1;
        private CContextMenuStrip cmsCheck;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全不选ToolStripMenuItem;
        private System.ComponentModel.IContainer components;
        #endregion



        /// <summary>
        /// Formatted as yyyy-MM-dd into the BOM lookup filter in Load and sent as BILL_DD on
        /// refresh, so set it before the form loads.
        /// </summary>
        public System.DateTime BillDate = DateTime.Now;
        /// <summary>
        /// The base form receives pgm, the rights and the property helper. Fields such as BomType,
        /// BillDate and AutoPost are read in Load, so set them between construction and showing the
        /// form.
        /// </summary>
        public MTNBomList(string pgm,Priratec.Common.CommonVar.Rights.AdvanceRights formRights,Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper) : base(pgm, formRights, propertyHelper)
        {
            InitializeComponent();
        }


        #region set & get

        public Priratec.Common.CommonVar.PriratecDataSet BomInfo {
            get {
                return this._bomInfo;
            }
            set {
                this._bomInfo = value;
            }
        }

        /// <summary>
        /// BomNo, PrdNo and PrdMark read and write the search boxes directly, so setting them
        /// before showing the form prefills the search.
        /// </summary>
        public string BomNo {
            get {
                return txtBomNo.Text;
            }
            set {
                txtBomNo.Text = value;
            }
        }

        public string PrdNo {
            get {
                return txtPrdNo.Text;
            }
            set {
                txtPrdNo.Text = value;
            }
        }

        public string PrdMark {
            get {
                return txtPrdMark.Text;
            }
            set {
                txtPrdMark.Text = value;
            }
        }

        public string BomType {
            get {
                return this._bomType;
            }
            set {
                this._bomType = value;
            }
        }

        public string[] DisplayFields {
            get {
                return this._displayFields;
            }
            set {
                this._displayFields = value;
            }
        }

        public string[] HideFields {
            get {
                return this._hideFields;
            }
            set {
                this._hideFields = value;
            }
        }
        #endregion

        #region 递归绑定树形视图
        /// <summary>
        /// 递归绑定树形视图
        /// </summary>
        /// <param name="Parentnode"></param>
        /// <param name="bomNo"></param>
        private void BindTreeView(System.Windows.Forms.TreeNode Parentnode, string bomNo)
        {
            // Ends the recursion; BindTreeView is only called again for rows with a non-empty
            // ID_NO.
            if (string.IsNullOrEmpty(bomNo))
            {
                return;
            }
            string tableNM = "";
            Dictionary<string, object> pars = new Dictionary<string, object>();
            pars.Add("BOM_NO", bomNo);

            // Picks the detail table inside the returned data set; with any other type tableNM
            // stays empty.
            if (_bomType == "BOM")
            {
                tableNM = "TF_BOM";
            }
            else if (_bomType == "WBOM")
            {
                tableNM = "TF_WBOM";
            }
            pars.Add("GET_BOM_TREE", "");
            pars.Add("BOM_TYPE", _bomType);
            // One remote round trip per call, so a BOM with three sub-assemblies, none nested
            // further, costs four requests.
            using (PriratecDataSet dataset = CDataSetDataManager.GetDataSet("MTNWBOM.rem", pars))
            {
                // Emptiness is tested on the first table, but the rows are read from tableNM; each
                // row becomes one child node.
                if (dataset != null && dataset.Tables[0].Rows.Count > 0)
                {
                    TreeNode childrenNode;

                    foreach (DataRow row in dataset.Tables[tableNM].Rows)
                    {
                        childrenNode = new TreeNode();
                        childrenNode.Text = row["PRD_NAME"].ToString();
                        // Tag holds the line's ITM and Name its BOM_NO; GetAllTag pairs them as
                        // BOM_NO and ITM to identify one line of one BOM.
                        childrenNode.Tag = row["ITM"].ToString();
                        childrenNode.Name = row["BOM_NO"].ToString();

                        if (Parentnode == null)
                        {
                            cTreeView1.Nodes.Add(childrenNode);
                        }
                        else
                        {
                            Parentnode.Nodes.Add(childrenNode);
                        }

                        // A row with an ID_NO is a sub-assembly. Its Name becomes ID_NO and its
                        // own lines are loaded beneath it, so GetAllTag later pairs those children
                        // with the sub-BOM's number. Example: line ITM 2 of BOM "A" with ID_NO "B"
                        // gets Name "B", and its children come from BOM "B".
                        if (!string.IsNullOrEmpty(row["ID_NO"].ToString()))
                        {
                            childrenNode.Name = row["ID_NO"].ToString();
                            BindTreeView(childrenNode, row["ID_NO"].ToString());
                        }
                    }

                }
            }
        }
        #endregion

        #region MTNBomList_PositionChanged
        /// <summary>
        /// MTNBomList_PositionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MTNBomList_PositionChanged(object sender, EventArgs e)
        {
            // sender is the binding manager of the head table hooked in btnRefresh_Click; Current
            // is the newly selected head row.
            BindingManagerBase manager = sender as BindingManagerBase;
            DataRowView dataRow = (DataRowView)manager.Current;

            string prdNo = Convert.ToString(dataRow["PRD_NO"]);
            string bomNo = Convert.ToString(dataRow["BOM_NO"]);
            string prdName = Convert.ToString(dataRow["PRD_NAME"]);

            // The root's Tag holds the BOM number rather than an ITM; btnOk_Click reads it as the
            // BOM to query and walks only the root's children.
            TreeNode fristNode = new TreeNode();
            fristNode.Text = prdName;
            fristNode.Tag = bomNo;
            // Cleared first so the tree only ever shows the structure of one head.
            cTreeView1.Nodes.Clear();
            cTreeView1.Nodes.Add(fristNode);
            BindTreeView(fristNode, bomNo);
            cTreeView1.ExpandAll();
        }
        #endregion

        #region 获取所有标签
        /// <summary>
        /// 获取所有标签
        /// </summary>
        /// <param name="bomNo"></param>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private string GetAllTag(string bomNo, TreeNodeCollection nodes)
        {
            // Walks the nodes depth first. Each checked node adds "( BOM_NO ='x' AND ITM='y')",
            // and the pieces are joined with " OR ". Example: ITM 1 and 3 checked under BOM "A"
            // give "( BOM_NO ='A' AND ITM='1') OR ( BOM_NO ='A' AND ITM='3')".
            StringBuilder str = new StringBuilder();
            foreach(TreeNode o in nodes)
            {
                if (o!=null)
                {
                    if (o.Checked)
                    {
                        if (str.ToString().Length > 0)
                        {
                            str.Append(" OR ");
                        }
                        // Single quotes in both values are doubled so the text stays one SQL
                        // string literal.
                        str.Append("( BOM_NO ='" + Convert.ToString(bomNo).Replace("'", "''") + "' AND ITM='" + o.Tag.ToString().Replace("'", "''") + "')");
                    }
                    string childStr = "";
                    // A leaf's empty collection makes the recursive call return an empty string,
                    // which then adds nothing.
                    if (o.Nodes!=null && o.Nodes.Count>0)
	                {
                        // Children are paired with o.Name, which BindTreeView set to the
                        // sub-assembly's ID_NO.
                        childStr = GetAllTag(o.Name, o.Nodes);
	                }
                    else
	                {
                        childStr = GetAllTag(o.Name, o.Nodes);
	                }
                    // " OR " is added only when both sides have text, so the result never starts
                    // or ends with OR.
                    if (!string.IsNullOrEmpty(str.ToString()) && !string.IsNullOrEmpty(childStr))
                    {
                        str.Append(" OR ");
                    }
                    str.Append( childStr);
                    
                }
            }
            return str.ToString();
        }
        #endregion

        #region GetStandBomInfoForBomNo
        /// <summary>
        /// GetStandBomInfoForBomNo
        /// </summary>
        /// <param name="bomNo"></param>
        /// <returns></returns>
        private PriratecDataSet GetStandBomInfoForBomNo(string bomNo)
        {
            // Both BOM-info helpers send BOM_NO and a "T" flag to MTNMo.rem and differ only in the
            // flag's key; txtBomNo_Leave picks one by _bomType.
            Dictionary <String, Object> pars = new Dictionary<string,object>();
            pars["GET_BOM_INFO_BOM_NO"] = "T";
            pars["BOM_NO"] = bomNo;
            return CDataSetDataManager.GetDataSet("MTNMo.rem", pars);
        }
        #endregion

        #region GetWBomInfoForBomNo
        /// <summary>
        /// GetWBomInfoForBomNo
        /// </summary>
        /// <param name="bomNo"></param>
        /// <returns></returns>
        private PriratecDataSet GetWBomInfoForBomNo(string bomNo)
        {
            Dictionary<String, Object> pars = new Dictionary<string, object>();
            pars["GET_WBOM_INFO_BOM_NO"] = "T";
            pars["BOM_NO"] = bomNo;
            return CDataSetDataManager.GetDataSet("MTNMo.rem", pars);
        }
        #endregion

        #region btnRefresh 点击
        /// <summary>
        /// btnRefresh 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // At least one search box must have text; otherwise a resource hint is shown and
            // nothing is queried.
            if (!string.IsNullOrEmpty(txtBomNo.Text) || !string.IsNullOrEmpty(txtPrdNo.Text) || !string.IsNullOrEmpty(txtPrdMark.Text))
            {
                string tableNM = "";
                PriratecDataSet dataset = null;
                Dictionary<string, object> pars = new Dictionary<string, object>();
                pars.Add("BOM_NO", txtBomNo.Text);
                pars.Add("PRD_NO", txtPrdNo.Text);
                pars.Add("PRD_MARK", txtPrdMark.Text);
                pars.Add("BOM_TYPE", _bomType);
                pars.Add("GET_BOM_HEAD", "T");
                pars.Add("BILL_DD", BillDate.ToString("yyyy-MM-dd"));
                dataset = CDataSetDataManager.GetDataSet("MTNWBOM.rem", pars);

                // With no head rows only the hint is shown; the grid and tree keep their previous
                // contents.
                if (dataset.Tables[0].Rows.Count <= 0)
                {
                    CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["MTN.HINT.NOBOM"]);
                    return;
                }

                StringBuilder displayFields = new StringBuilder();
                StringBuilder hideFields = new StringBuilder();

                // Cleared first so a previous refresh's lists, or the designer's default
                // "BOM_NO\nNAME\nPRD_MARK\nPF_NO", don't survive when the arrays are null or
                // empty.
                this.cDataGrid1.DisplayFields = "";
                this.cDataGrid1.HideFields = "";
                if (this._displayFields != null && this._displayFields.Length > 0)
                {
                    foreach (string field in this._displayFields)
                    {
                        // The first field goes in bare and later ones with a leading "\n", so
                        // {"BOM_NO","NAME"} becomes "BOM_NO\nNAME".
                        if (string.IsNullOrEmpty(displayFields.ToString()))
                        {
                            displayFields.Append(field);
                        }
                        else
                        {
                            displayFields.Append("\n" + field);
                        }
                    }
                    this.cDataGrid1.DisplayFields = displayFields.ToString();
                }
                if (this._hideFields != null && this._hideFields.Length > 0)
                {
                    foreach (string field in this._hideFields)
                    {
                        if (string.IsNullOrEmpty(hideFields.ToString()))
                        {
                            hideFields.Append(field);
                        }
                        else
                        {
                            hideFields.Append("\n" + field);
                        }
                    }
                    this.cDataGrid1.HideFields = hideFields.ToString();
                }



                if (_bomType == "BOM")
                {
                    tableNM = "MF_BOM";
                }
                else if (_bomType == "WBOM")
                {
                    tableNM = "MF_WBOM";
                }
                // DataMember is set before RefreshDBGrid so the grid binds the head table that
                // matches _bomType.
                this.cDataGrid1.DataMember = tableNM;
                this.cDataGrid1.RefreshDBGrid(dataset);

                this.cDataGrid1.AllowDelete(false);
                this.cDataGrid1.AllowNew(false);
                this.cDataGrid1.AllowEdit(false);

                if (dataset.Tables[tableNM].Rows.Count > 0)
                {
                    // Each refresh returns a new data set, so the handler is attached to that data
                    // set's binding manager; from then on every row move in the grid rebuilds the
                    // tree.
                    this.BindingContext[dataset, tableNM].PositionChanged += new EventHandler(MTNBomList_PositionChanged);
                    // The tree is built for the first row here with the same steps as
                    // MTNBomList_PositionChanged, so it shows without the user moving the
                    // selection.
                    DataRowView dataRow = dataset.Tables[tableNM].DefaultView[0];

                    string prdNo = Convert.ToString(dataRow["PRD_NO"]);
                    string bomNo = Convert.ToString(dataRow["BOM_NO"]);
                    string prdName = Convert.ToString(dataRow["PRD_NAME"]);

                    TreeNode fristNode = new TreeNode();
                    fristNode.Text = prdName;
                    fristNode.Tag = bomNo;
                    cTreeView1.Nodes.Clear();
                    cTreeView1.Nodes.Add(fristNode);
                    BindTreeView(fristNode, bomNo);
                    cTreeView1.ExpandAll();
                }
            }
            else
            {
                CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.PRDNOMARKBOMISNULL"]);
            }
        }
        #endregion

        #region 取消 
        /// <summary>
        /// 取消 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 确定 
        /// <summary>
        /// 确定 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Needs a built tree; the root's Tag is the BOM number.
            if (cTreeView1.Nodes.Count>0)
            {
                string bomNo = Convert.ToString(cTreeView1.Nodes[0].Tag);
                // Only the root's children are walked, so the root's own check box does not affect
                // the query.
                string allItmstr = GetAllTag(bomNo, cTreeView1.Nodes[0].Nodes);
                // With nothing checked the string is empty and the dialog stays open without a
                // result.
                if (!string.IsNullOrEmpty(allItmstr))
                {
                    Dictionary<string, object> pars = new Dictionary<string, object>();
                    pars.Add("BOM_NO", bomNo);
                    pars.Add("BOM_TYPE", _bomType);
                    pars.Add("SQLWHERE", " AND " + allItmstr + " ");
                    pars.Add("GET_BOM_DS", "");

                    // BomInfo is replaced before DialogResult is set, so it is ready when the
                    // modal call returns OK.
                    BomInfo = CDataSetDataManager.GetDataSet("MTNWBOM.rem", pars);
                    DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion

        private void MTNBomList_Load(object sender, System.EventArgs e)
        {
            // Every value other than "WBOM", including null, gets the MF_BOM lookup.
            if (string.Compare(_bomType, "WBOM") == 0)
            {
                this.txtBomNo.QueryWinID = "MTNWBOM";
                // The same condition is used for the server query and the local filter: a BOM
                // qualifies when VALID_DD is on or before BillDate or null, and END_DD is on or
                // after it or null. A BOM whose VALID_DD falls after the bill date is left out.
                this.txtBomNo.SQLWhere = "(VALID_DD <='" + BillDate.ToString("yyyy-MM-dd") + "' OR VALID_DD IS NULL) AND (END_DD IS NULL OR END_DD >='" + BillDate.ToString("yyyy-MM-dd") + "')";
                this.txtBomNo.RowFilter = "(VALID_DD <='" + BillDate.ToString("yyyy-MM-dd") + "' OR VALID_DD IS NULL) AND (END_DD IS NULL OR END_DD >='" + BillDate.ToString("yyyy-MM-dd") + "')";
            }
            else
            {
                this.txtBomNo.QueryWinID = "MF_BOM";
                this.txtBomNo.SQLWhere = "(VALID_DD <='" + BillDate.ToString("yyyy-MM-dd") + "' OR VALID_DD IS NULL) AND (END_DD IS NULL OR END_DD >='" + BillDate.ToString("yyyy-MM-dd") + "')";
                this.txtBomNo.RowFilter = "(VALID_DD <='" + BillDate.ToString("yyyy-MM-dd") + "' OR VALID_DD IS NULL) AND (END_DD IS NULL OR END_DD >='" + BillDate.ToString("yyyy-MM-dd") + "')";
            }
            // The refresh runs only after the lookup filters are set.
            if (AutoPost)
            {
                this.btnRefresh_Click(this.btnRefresh, EventArgs.Empty);
            }
        }

        private void txtPrdMark_ButtonClick(object sender, EventArgs e)
        {
            string mob_id = "";
            // Looks up the product in the local PRDT data; its MOB_ID decides which picker opens.
            DataRow dr = this.DataAssistant.LocalDataAssistant("PRDT").Find(txtPrdNo.Text);
            if (dr != null)
            {
                mob_id = dr["MOB_ID"].ToString();
            }
            // With no MOB_ID, or no product found, the lookup settings are cleared and
            // CMPMarkInput allows free entry. The text box changes only when that dialog returns
            // OK.
            if (string.IsNullOrEmpty(mob_id))
            {
                this.txtPrdMark.QueryWinID = "";
                this.txtPrdMark.SQLWhere = "";
                this.txtPrdMark.RowFilter = "";
                using (CMPMarkInput input = new CMPMarkInput())
                {
                    input.PrdNo = txtPrdNo.Text;
                    input.PrdMark = txtPrdMark.Text;
                    if (input.ShowDialog() == DialogResult.OK)
                    {
                        this.txtPrdMark.Text = input.PrdMark;
                    }
                }
            }
            else
            {
                // With a MOB_ID, the PRD_MARK1 query window opens filtered to that MOB_ID, with
                // its quotes doubled.
                this.txtPrdMark.QueryWinID = "PRD_MARK1";
                this.txtPrdMark.SQLWhere = "MOB_ID='" + mob_id.Replace("'", "''") + "'";
                this.txtPrdMark.RowFilter = "MOB_ID='" + mob_id.Replace("'", "''") + "'";
                this.txtPrdMark.ShowQueryForm(true);
            }
        }

        private void txtPrdNo_FormatString(object sender, ConvertEventArgs e)
        {
            // Display formatting of the product number uses the NAME field of the local PRDT data.
            this.DataAssistant.LocalDataAssistant("PRDT").FormatString("NAME", e);
        }


        private void txtBomNo_Leave(object sender, EventArgs e)
        {
            // Acts only when the text differs from OldText; clearing the box returns without
            // touching the product fields.
            if (string.Compare(txtBomNo.Text, txtBomNo.OldText) != 0)
            {
                if (string.IsNullOrEmpty(txtBomNo.Text))
                {
                    return;
                }
                PriratecDataSet bomInfo = null;
                string tableNM = "";
                // Only "WBOM" and "BOM" are matched; any other type leaves bomInfo null, and
                // nothing is filled in.
                if (_bomType == "WBOM")
                {
                    tableNM = "MF_WBOM";
                    bomInfo = this.GetWBomInfoForBomNo(this.txtBomNo.Text);
                }
                else if (_bomType == "BOM")
                {
                    tableNM = "MF_BOM";
                    bomInfo = this.GetStandBomInfoForBomNo(this.txtBomNo.Text);
                }
                // The product number and mark come from the first head row returned.
                if (bomInfo != null && bomInfo.Tables.Contains(tableNM) && bomInfo.Tables[tableNM].Rows.Count > 0)
                {
                    this.txtPrdNo.Text = bomInfo.Tables[tableNM].Rows[0]["PRD_NO"].ToString();
                    this.txtPrdMark.Text = bomInfo.Tables[tableNM].Rows[0]["PRD_MARK"].ToString();
                }
            }
        }

        /// <summary>
        /// 全选
        /// </summary>    
        private void cmsCheck_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The items are told apart by position: index 0 checks and index 1 unchecks, so their
            // order in cmsCheck matters.
            if (((ContextMenuStrip)sender).Items[0] == e.ClickedItem) //选中
            {
                if (this.cTreeView1.SelectedNode != null)
                {
                    // Setting Checked also raises AfterCheck. The explicit calls then force the
                    // whole subtree and every ancestor, while AfterCheck alone checks a parent
                    // only when all its children are checked.
                    this.cTreeView1.SelectedNode.Checked = true;
                    setChildNodeCheckedState(this.cTreeView1.SelectedNode, true);
                    if (this.cTreeView1.SelectedNode.Parent != null)
                    {
                        setParentNodeCheckedState(this.cTreeView1.SelectedNode, true);
                    }
                }
            }
            else if (((ContextMenuStrip)sender).Items[1] == e.ClickedItem) //取消选中
            {
                if (this.cTreeView1.SelectedNode != null)
                {
                    this.cTreeView1.SelectedNode.Checked = false;
                    setChildNodeCheckedState(this.cTreeView1.SelectedNode, false);
                    if (this.cTreeView1.SelectedNode.Parent != null)
                    {
                        setParentNodeCheckedState(this.cTreeView1.SelectedNode, false);
                    }
                }
            }
        }

        private void cTreeView1_MouseDown(object sender, MouseEventArgs e)
        {

            // A right-click selects the node under the pointer so the menu acts on it. The menu is
            // attached to each such node unless its Name is "errorUrl".
            if (e.Button == MouseButtons.Right)
            {
                Point ClickPoing = new Point(e.X, e.Y);
                TreeNode theNode = cTreeView1.GetNodeAt(ClickPoing);
                if (theNode != null)
                {
                    cTreeView1.SelectedNode = theNode;
                    switch (theNode.Name)
                    {
                        case "errorUrl":
                            break;
                        default:
                            theNode.ContextMenuStrip = this.cmsCheck;
                            break;
                    }
                }
            }
        }

        private void setParentNodeCheckedState(TreeNode currNode, bool state)
        {
            // The caller must make sure currNode has a parent. The method climbs until the root is
            // set: a node two levels below the root sets its parent, then the root, then stops.
            TreeNode parentNode = currNode.Parent;
            parentNode.Checked = state;
            if (currNode.Parent.Parent != null)
            {
                setParentNodeCheckedState(currNode.Parent, state);
            }
        }

        private void setChildNodeCheckedState(TreeNode currNode, bool state)
        {
            // Depth first: every descendant gets the state, not only direct children.
            TreeNodeCollection nodes = currNode.Nodes;
            if (nodes.Count > 0)
            {
                foreach (TreeNode tn in nodes)
                {
                    tn.Checked = state;
                    setChildNodeCheckedState(tn, state);
                }
            }
        }

        #region 树形视图 全选相关函数
        /// <summary>
        /// 树形视图 全选相关函数
        /// </summary>
        System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// 鼠标移过事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cTreeView1_MouseEnter(object sender, EventArgs e)
        {
            // Shows the resource hint for 3000 ms each time the pointer enters the tree.
            this.tooltip.Show(ResourceCenter.ResourceManager["MTN.MTNBOM.TREEVIEWCHECKALL"], this.cTreeView1, 3000);
        }

        /// <summary>
        /// 树形视图 全选相关函数
        /// </summary>
        bool check = false;//全局属性

        /// <summary>
        /// 树形视图 全选相关函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cTreeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // check is set only at the end of setchild. Children changed inside setchild raise
            // AfterCheck while it is still false, so the cascade reaches every level. When
            // setparent then changes an ancestor, that ancestor's AfterCheck sees true and skips
            // setchild, so its other children keep their state. The flag is reset after each
            // handler.
            if (!check)
            {
                setchild(e.Node);
            }
            setparent(e.Node);
            check = false;

        }
        /// <summary>
        /// 树形视图 全选相关函数
        /// </summary>
        /// <param name="node"></param>
        private void setchild(TreeNode node)
        {
            foreach (TreeNode childnode in node.Nodes)
            {
                // Each assignment raises AfterCheck for that child, which carries the state
                // further down.
                childnode.Checked = node.Checked;
            }
            check = true;
        }
        /// <summary>
        /// 树形视图 全选相关函数
        /// </summary>
        /// <param name="node"></param>
        private void setparent(TreeNode node)
        {
            // Unchecking a node always unchecks its parent. Checking one checks the parent only
            // when every sibling, itself included, is checked. Example: with children A and B,
            // checking A alone leaves the parent as is, and checking B then checks it. The
            // parent's change raises AfterCheck again and continues upward.
            if (node.Parent != null)
            {
                if (node.Checked == true)
                {

                    foreach (TreeNode childnode in node.Parent.Nodes)
                    {
                        if (childnode.Checked != true)
                        {
                            return;
                        }
                    }
                }
                node.Parent.Checked = node.Checked;
            }
        }
        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires the handlers the class depends on: Load, the OK, Cancel
        /// and Refresh clicks, txtBomNo.Leave, txtPrdMark.ButtonClick, txtPrdNo.FormatString and
        /// the tree's AfterCheck, MouseDown and MouseEnter. It turns on the tree's CheckBoxes,
        /// which OK needs to find checked lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MTNBomList));
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.btnOk = new Priratec.Windows.Forms.CButtonXP();
            this.cPtop = new Priratec.Windows.Forms.CPanel();
            this.cGroupBox1 = new Priratec.Windows.Forms.CGroupBox();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdMark = new Priratec.Windows.Forms.CTextBox4Button();
            this.btnRefresh = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.txtPrdNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.txtBomNo = new Priratec.Windows.Forms.CTextBox4Button();
            this.cPtree = new Priratec.Windows.Forms.CPanel();
            this.cLine2 = new Priratec.Windows.Forms.CLine();
            this.cGB2 = new Priratec.Windows.Forms.CGroupBox();
            this.cTreeView1 = new Priratec.Windows.Forms.CTreeView();
            this.cmsCheck = new Priratec.Windows.Forms.CContextMenuStrip(this.components);
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全不选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panButton.SuspendLayout();
            this.panMain.SuspendLayout();
            this.cPtop.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPtree.SuspendLayout();
            this.cGB2.SuspendLayout();
            this.cmsCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // panButton
            // 
            this.panButton.Controls.Add(this.btnCancel);
            this.panButton.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panButton, "panButton");
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cPtree);
            this.panMain.Controls.Add(this.cPtop);
            resources.ApplyResources(this.panMain, "panMain");
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnOk.BtnStyle = Priratec.Windows.Forms.XPStyle.Default;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cPtop
            // 
            this.cPtop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPtop.Controls.Add(this.cGroupBox1);
            this.cPtop.Controls.Add(this.cPanel1);
            resources.ApplyResources(this.cPtop, "cPtop");
            this.cPtop.Name = "cPtop";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.cGroupBox1, "cGroupBox1");
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.TabStop = false;
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            this.cDataGrid1.DisplayFields = "BOM_NO\nNAME\nPRD_MARK\nPF_NO";
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.ResourceID = "MTN.MTNBOM";
            this.cDataGrid1.RowHeaderWidth = 44;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdMark, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPrdNo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtBomNo, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // txtPrdMark
            // 
            this.txtPrdMark.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdMark.BilNo = null;
            this.txtPrdMark.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoAction;
            this.txtPrdMark.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdMark.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdMark.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdMark.ConditionType = Priratec.Windows.Forms.EConditionType.Normal;
            this.txtPrdMark.CustomLocalDataJoin = null;
            this.txtPrdMark.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdMark, "txtPrdMark");
            this.txtPrdMark.Name = "txtPrdMark";
            this.txtPrdMark.SearchCaseSensitive = false;
            this.txtPrdMark.TabStop = false;
            this.txtPrdMark.ButtonClick += new System.EventHandler(this.txtPrdMark_ButtonClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // txtPrdNo
            // 
            this.txtPrdNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrdNo.BilNo = null;
            this.txtPrdNo.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoAction;
            this.txtPrdNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPrdNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtPrdNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPrdNo.ConditionType = Priratec.Windows.Forms.EConditionType.Normal;
            this.txtPrdNo.CustomLocalDataJoin = null;
            this.txtPrdNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtPrdNo, "txtPrdNo");
            this.txtPrdNo.Name = "txtPrdNo";
            this.txtPrdNo.QueryWinID = "PRDT2";
            this.txtPrdNo.SearchCaseSensitive = false;
            this.txtPrdNo.TabStop = false;
            this.txtPrdNo.FormatString += new System.Windows.Forms.ConvertEventHandler(this.txtPrdNo_FormatString);
            // 
            // txtBomNo
            // 
            this.txtBomNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtBomNo.BilNo = null;
            this.txtBomNo.BlankSearchType = Priratec.Windows.Forms.EBlankSearchType.NoAction;
            this.txtBomNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBomNo.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txtBomNo.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBomNo.ConditionType = Priratec.Windows.Forms.EConditionType.Normal;
            this.txtBomNo.CustomLocalDataJoin = null;
            this.txtBomNo.CustomQueryWinItem = null;
            resources.ApplyResources(this.txtBomNo, "txtBomNo");
            this.txtBomNo.Name = "txtBomNo";
            this.txtBomNo.SearchCaseSensitive = false;
            this.txtBomNo.TabStop = false;
            this.txtBomNo.Leave += new System.EventHandler(this.txtBomNo_Leave);
            // 
            // cPtree
            // 
            this.cPtree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPtree.Controls.Add(this.cLine2);
            this.cPtree.Controls.Add(this.cGB2);
            resources.ApplyResources(this.cPtree, "cPtree");
            this.cPtree.Name = "cPtree";
            // 
            // cLine2
            // 
            resources.ApplyResources(this.cLine2, "cLine2");
            this.cLine2.Name = "cLine2";
            // 
            // cGB2
            // 
            this.cGB2.Controls.Add(this.cTreeView1);
            resources.ApplyResources(this.cGB2, "cGB2");
            this.cGB2.Name = "cGB2";
            this.cGB2.TabStop = false;
            // 
            // cTreeView1
            // 
            this.cTreeView1.AutoRefresh = false;
            this.cTreeView1.CheckBoxes = true;
            this.cTreeView1.DataGrid = null;
            this.cTreeView1.DataMember = "";
            this.cTreeView1.DataSource = null;
            this.cTreeView1.DisplayField = "";
            this.cTreeView1.DisplayFormat = "";
            resources.ApplyResources(this.cTreeView1, "cTreeView1");
            this.cTreeView1.Name = "cTreeView1";
            this.cTreeView1.PKField = "";
            this.cTreeView1.RelationField = "";
            this.cTreeView1.RowFilter = "";
            this.cTreeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.cTreeView1_AfterCheck);
            this.cTreeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cTreeView1_MouseDown);
            this.cTreeView1.MouseEnter += new System.EventHandler(this.cTreeView1_MouseEnter);
            // 
            // cmsCheck
            // 
            this.cmsCheck.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.全选ToolStripMenuItem,
            this.全不选ToolStripMenuItem});
            this.cmsCheck.Name = "cmsCheck";
            resources.ApplyResources(this.cmsCheck, "cmsCheck");
            this.cmsCheck.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsCheck_ItemClicked);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            resources.ApplyResources(this.全选ToolStripMenuItem, "全选ToolStripMenuItem");
            // 
            // 全不选ToolStripMenuItem
            // 
            this.全不选ToolStripMenuItem.Name = "全不选ToolStripMenuItem";
            resources.ApplyResources(this.全不选ToolStripMenuItem, "全不选ToolStripMenuItem");
            // 
            // MTNBomList
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Name = "MTNBomList";
            this.Load += new System.EventHandler(this.MTNBomList_Load);
            this.Controls.SetChildIndex(this.panButton, 0);
            this.Controls.SetChildIndex(this.panMain, 0);
            this.panButton.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.cPtop.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cPtree.ResumeLayout(false);
            this.cGB2.ResumeLayout(false);
            this.cmsCheck.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
