/*
 * Builds a tree from one DataTable of a DataSet. Each row's relation field holds its parent's key,
 * and a null or empty value marks a root. The tree's selection is kept in step with the table's
 * BindingContext CurrencyManager in both directions. DataBind checks the settings, builds the
 * nodes on the first call or every call with AutoRefresh, then hooks PositionChanged and selects
 * the current row's node. Selecting a node moves the CurrencyManager position and, optionally, the
 * linked DataGrid highlight. Each node's Tag holds its key, and all lookups compare it as text.
 * ModifyNode and AddNode patch single rows without a rebuild.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using System.ComponentModel;
    using System.Drawing.Design;

    /// <summary>
    /// 使用TreeView显示Table之间父子关系
    /// 显示字段需要用[\n]做分隔符，格式字符串需要用{n}做替换符,如:
    /// DisplayField = "PartNo\nPartName"
    /// DisplayFormat = "{0}:{1}"
    /// 用PartNo做主键 key; 关连key可以是自己,也可以父表中指示下级的的上级键值,如ParentDept,ParentPart就是例子
    /// 当为ROOT时候为空或Null
    /// </summary>
    [
    DesignTimeVisible(true),
    ToolboxBitmap(typeof(TreeView)),
    ToolboxItem(true)
    ]

    public class CTreeView : TreeView
    {
        /// <summary>
        /// Set only through DataSource. DataBind reports an error and OnAfterSelect returns early
        /// while it is null.
        /// </summary>
        private DataSet dsDataSource;
        /// <summary>
        /// An extra DataColumn expression ANDed, in parentheses, into every Select in
        /// BuildTreeView. It must parse as a valid expression on the table.
        /// </summary>
        private string strRowFilter = string.Empty;
        /// <summary>
        /// When true, every DataBind call rebuilds the whole tree. When false, only the first call
        /// builds and later calls just resync the selection.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("TreeView自动更新")
        ]
        public bool AutoRefresh
        {
            get { return _autoRefresh; }
            set { _autoRefresh = value; }
        }
        private bool _autoRefresh = false;
        private string strDataMember="";
        private string strPKField="";
        private string strRelationField="";
        private string strDisplayField="";
        public int _oldPosition = -1;
        private string strDisplayFormat="";
        /// <summary>
        /// A composite format applied to the display field values in order, such as "{0}:{1}". When
        /// it is empty, the values are joined with '-'. A placeholder beyond the field count makes
        /// string.Format throw.
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("TreeView的文本显示格式")
        ]
        public string DisplayFormat
        {
            get { return strDisplayFormat; }
            set { strDisplayFormat = value; }
        }
        #region 与TreeView关联的DataGrid名称
        /// <summary>
        /// Optional grid whose highlighted row OnAfterSelect moves along with the CurrencyManager
        /// position.
        /// </summary>
        private System.Windows.Forms.DataGrid _DataGrid;
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("与TreeView关联的DataGrid名称")
        ]
        public System.Windows.Forms.DataGrid DataGrid
        {
            get
            {
                return _DataGrid;
            }
            set
            {
                _DataGrid = value;
            }
        }
        #endregion
        /// <summary>
        /// 指定Table名
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("数据成员(格式为: 主表名)")
        ]
        public string DataMember
        {
            get { return strDataMember; }
            set { strDataMember = value; }
        }


        /// <summary>
        /// TreeView绑定中的主键字段名
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("主键字段名")
        ]
        public string PKField
        {
            get { return strPKField; }
            set { strPKField = value; }
        }

        /// <summary>
        /// TreeView绑定中的关连字段名
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("关联字段名")
        ]
        public string RelationField
        {
            get { return strRelationField; }
            set { strRelationField = value; }
        }

        /// <summary>
        /// TreeView绑定中的显示字段名
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("显示字段名"),
        Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(UITypeEditor))
        ]
        public string DisplayField
        {
            get { return strDisplayField; }
            // Normalizes Windows line breaks from the multi-line editor so BuildDisplayField can
            // split on '\n' alone; "PartNo\r\nPartName" becomes "PartNo\nPartName". Null becomes
            // empty, which DataBind rejects.
            set { strDisplayField = value == null ? string.Empty : value.Replace("\r\n", "\n"); }
        }

        /// <summary>
        ///要显示的记录的过滤字符串
        /// </summary>
        [
        Browsable(true),
        Category("OnlineERP"),
        Description("过滤条件")
        ]
        public string RowFilter
        {
            get { return strRowFilter; }
            set { strRowFilter = value; }
        }



        /// <summary>
        /// Hidden from the grid and set in code. Assigning it only stores the DataSet; nothing
        /// happens until DataBind runs.
        /// </summary>
        [Browsable(false), Category("OnlineERP"), Description("数据源")]
        public DataSet DataSource
        {
            get
            {
                return dsDataSource;
            }
            set
            {
                dsDataSource = value;
            }
        }

        /// <summary>
        /// True until the first successful build. After that, a DataBind without AutoRefresh never
        /// picks up added or removed rows; ModifyNode and AddNode can patch single rows instead.
        /// </summary>
        private bool isBuild = true;

        public CTreeView()
        {
        }


        // Fills the Treeview
        /// <summary>
        /// TreeView绑定,绑定后,树型显示的值为DataSource.Table[strDataMember]需要有的四个字段:
        /// strDisplayField 在TreeView显示的字段名,
        /// strPKField主键字段名,
        /// strRelationField,关系字段名,
        /// 可以自己引用自己
        ///  ex;  TreeView1.DisplayField = "DeptName";
        ///TreeView1.PKField = "Dept"
        /// TreeView1.RelationField = "ParentDept";
        /// TreeView1.DataMember = "Department";
        /// TreeView1.DataSource = dsMain;
        /// TreeView1.DisplayFormat = "{0}";
        /// TreeView1.DataBind();
        /// 其为 Department 表中 DeptName,Dept,ParentDept 三项.
        /// 
        /// </summary>
        public void DataBind()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Any missing setting shows an error and leaves the existing nodes as they are.
            if (dsDataSource == null || string.IsNullOrEmpty(strDataMember) || string.IsNullOrEmpty(strDisplayField) || string.IsNullOrEmpty(strPKField) || string.IsNullOrEmpty(strRelationField))
            {
                CMessageBox.Show("Error In CTreeView.DataBind().");
            }
            else if (dsDataSource.Tables.Count > 0)
            {
                // An unknown table name does nothing at all, not even clearing the tree.
                if (dsDataSource.Tables.Contains(this.strDataMember))
                {
                    if (_autoRefresh)
                        isBuild = true;
                    if (isBuild)
                    {
                        // The tree is cleared, then rebuilt under BeginUpdate. The depth counter
                        // starts at zero for the root pass, and ExpandAll opens every level
                        // afterwards.
                        this.Nodes.Clear();
                        this.BeginUpdate();
                        int count = 0;
                        BuildTreeView(null, ref count);
                        this.EndUpdate();
                        this.ExpandAll();
                        isBuild = false;
                    }
                    // Runs on every valid call, whether or not a build happened, so the selection
                    // follows the current row.
                    TreeView_Refresh();//记录变化时只刷新主数据表
                }
            }
            else
            {
                // A DataSet with no tables empties the tree.
                this.Nodes.Clear();
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void TreeView_Refresh()
        {
            // Indexing BindingContext by the DataSet and table name gives the same CurrencyManager
            // that OnAfterSelect uses, so both directions of sync share one position.
            System.Windows.Forms.CurrencyManager _CurrencyManager = (System.Windows.Forms.CurrencyManager)this.BindingContext[dsDataSource, this.strDataMember];
            if (_CurrencyManager != null)
            {
                // Removing before adding keeps exactly one subscription, even though DataBind may
                // run many times.
                _CurrencyManager.PositionChanged -= new EventHandler(this.TreeView_Refresh_PositionChanged);
                _CurrencyManager.PositionChanged += new EventHandler(this.TreeView_Refresh_PositionChanged);
                if (_CurrencyManager.Position > -1)
                {
                    DataRowView dr = (DataRowView)_CurrencyManager.Current;
                    // Position -1 means the list is empty. Otherwise the current row's key is
                    // matched to a node, and a null match clears the selection. With unique keys,
                    // the resulting AfterSelect finds the same row and leaves the position alone.
                    this.SelectedNode = SelectNode(dr[PKField].ToString());
                }
            }
        }
        private void TreeView_Refresh_PositionChanged(object sender, System.EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)sender;
            if (cm.Position > -1)
            {
                DataRowView drv = (DataRowView)cm.Current;
                string selectedNode = drv[this.PKField].ToString();
                TreeNode tn = this.SelectNode(selectedNode);
                if (tn != null)
                {
                    // Assigns only when the node isn't already selected. This avoids a redundant
                    // AfterSelect that would set the position again.
                    if (!tn.IsSelected)
                    {
                        this.SelectedNode = tn;
                    }
                }
            }
        }
        private void BuildTreeView(TreeNode tn, ref int iCount)
        {
            DataTable dt = dsDataSource.Tables[strDataMember];
            DataRow[] drs = null;
            string dv = "1=1";//筛选条件
            if (!string.IsNullOrEmpty(strRowFilter))//工单编号*物料+日期列表增加了一个筛选条件
            {
                // With RowFilter "Status='A'", children are selected by "(Status='A') AND (...)".
                // A parent row outside the filter takes its whole subtree out of the tree.
                dv = "(" + strRowFilter + ")";
            }

            // Root rows have a null or empty relation value. Child rows must match the parent
            // node's Tag with single quotes doubled, so O'Neil becomes 'O''Neil'.
            if (tn == null)
            {
                drs = dt.Select(dv + " AND (" + this.strRelationField + " IS NULL OR " + this.strRelationField + " = '')");//"1=1"为了防止有没有where的标准sql条件存在
            }
            else
            {
                drs = dt.Select(dv + " AND (" + this.strRelationField + " = '" + tn.Tag.ToString().Replace("'", "''") + "')");
            }
            if (drs != null && drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    string strPK = dr[this.strPKField].ToString();
                    TreeNode node = new TreeNode(this.BuildDisplayField(dr));
                    // Tag keeps the raw key object; every lookup compares it through ToString.
                    node.Tag = dr[this.strPKField];
                    // A node recurses only if some filtered row names it as parent, so leaves skip
                    // the call. iCount rises before each recursive call and falls after it, so it
                    // tracks the current nesting depth, not the total node count. Past 1000 levels
                    // a message is shown, and that node and its remaining siblings are skipped.
                    if (dt.Select(dv + " AND (" + this.strRelationField + " = '" + strPK.Replace("'", "''") + "')").Length > 0)
                    {
                        iCount = iCount + 1;
                        if (iCount > 1000)
                        {
                            System.Windows.Forms.MessageBox.Show("CTreeView.BuildTreeView的递归层数超过1000，请检查相关数据");
                            break;
                        }
                        BuildTreeView(node, ref iCount);
                        iCount = iCount - 1;
                    }
                    // Children are attached to a node before the node itself is added to its
                    // parent or to the root collection.
                    if (tn == null)
                        this.Nodes.Add(node);
                    else
                        tn.Nodes.Add(node);
                }
            }
        }


        /// <summary>
        /// 点击时高亮显示,并关联数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // The highlight colors set here are reset in OnBeforeSelect when the selection moves
            // on.
            base.OnAfterSelect(e);
            e.Node.BackColor = SystemColors.ActiveCaption;
            e.Node.ForeColor = Color.White;
            if (dsDataSource == null || string.IsNullOrEmpty(strDataMember))
                return;
            System.Windows.Forms.CurrencyManager _CurrencyManager = (System.Windows.Forms.CurrencyManager)this.BindingContext[dsDataSource, strDataMember];
            if (_CurrencyManager != null)
            {
                int currentPosition = _CurrencyManager.Position;
                // A linear scan finds the first row in the bound view whose key text equals the
                // node's Tag text. selectPosition stays -1 when no row matches.
                DataView dv = (DataView)_CurrencyManager.List;
                int selectPosition = -1;
                for (int index = 0; index < dv.Count; index++)
                {
                    if (dv[index][this.strPKField].ToString().Equals(e.Node.Tag.ToString()))
                    {
                        selectPosition = index;
                        break;
                    }
                }
                // Only a changed position is pushed. The PositionChanged handler that then fires
                // finds this node already selected and does not reselect. The grid's old row is
                // unselected before the new one is selected.
                if (selectPosition != currentPosition)
                {
                    if (DataGrid != null)
                    {
                        DataGrid.UnSelect(currentPosition);
                        DataGrid.Select(selectPosition);
                    }
                    _CurrencyManager.Position = selectPosition;
                }
            }
        }
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Resets the outgoing node's colors before the base raises BeforeSelect.
            if (this.SelectedNode != null)
            {
                this.SelectedNode.BackColor = System.Drawing.Color.Transparent;
                this.SelectedNode.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            base.OnBeforeSelect(e);
        }
        /// <summary>
        /// 取的Node指定的PK值的节点
        /// </summary>
        /// <param name="PKFieldValue">主键字段值的索引</param>
        /// <returns>返回指定节点</returns>
        public TreeNode SelectNode(string PKFieldValue)
        {
            // Depth-first search in node order that returns the first node whose Tag text equals
            // the value, or null. FindNode does the same search below a single node.
            TreeNode tn = null;
            foreach (TreeNode mytn in this.Nodes)
            {
                if (mytn.Tag.ToString().Equals(PKFieldValue))
                {
                    tn = mytn;
                }
                else if (mytn.Nodes.Count > 0)
                {
                    tn = FindNode(mytn, PKFieldValue);
                }
                if (tn != null)
                    break;
            }
            return tn;
        }

        private TreeNode FindNode(TreeNode node, string PKFieldValue)
        {
            TreeNode tn = null;
            foreach (TreeNode mytn in node.Nodes)
            {
                if (mytn.Tag.ToString().Equals(PKFieldValue))
                {
                    tn = mytn;
                }
                else if (mytn.Nodes.Count > 0)
                {
                    tn = FindNode(mytn, PKFieldValue);
                }
                if (tn != null)
                    break;
            }
            return tn;
        }
        /// <summary>
        /// 修改当前节点,同时也自动检测修改项,是删除还是增加还是换位置
        /// </summary>
        /// <param name="tn">树型节点</param>
        /// <param name="dr"></param>
        public void ModifyNode(TreeNode tn, DataRow dr)
        {
            string strRelation = "";
            // A null or empty relation means the row belongs at the root.
            if (dr[this.strRelationField] != DBNull.Value && dr[this.strRelationField].ToString().Length > 0)
            {
                strRelation = dr[this.strRelationField].ToString();
            }
            // Key and text are refreshed before any move, so the node shows the new values whether
            // or not it changes parent.
            tn.Tag = dr[this.strPKField];
            tn.Text = this.BuildDisplayField(dr);

            TreeNode tnSelect = null;
            //对比当前节点,只改变值
            //更改树型位置

            if (strRelation.Length > 0)
            {
                // A node under a different parent moves under the node keyed by the new relation;
                // a ParentDept changed from "A" to "B" moves it under the node tagged "B". If no
                // such node exists, it stays where it is. A root node gains a parent the same way.
                if (tn.Parent != null && !tn.Parent.Tag.ToString().Equals(strRelation))
                {
                    tnSelect = SelectNode(strRelation);
                    if (tnSelect != null)
                    {
                        this.Nodes.Remove(tn);
                        tnSelect.Nodes.Add(tn);
                        return;
                    }
                }
                else if (tn.Parent == null)
                {
                    tnSelect = SelectNode(strRelation);
                    if (tnSelect != null)
                    {
                        this.Nodes.Remove(tn);
                        tnSelect.Nodes.Add(tn);
                        return;
                    }
                }
            }
            else
            {
                // An empty relation moves a child node to the end of the root list. The selection
                // is cleared first, and redraw is suspended around the move.
                if (tn.Parent != null)
                {
                    this.SelectedNode = null;
                    this.BeginUpdate();
                    this.Nodes.Remove(tn);
                    this.Nodes.Add(tn);
                    this.EndUpdate();
                }
            }

        }
        /// <summary>
        /// 添加节点
        /// </summary>
        /// <param name="dr"></param>
        public void AddNode(DataRow dr)
        {
            string strRelationValue = "";
            // DBNull gives an empty string here, so null and empty relations both add the node at
            // the root.
            if (dr[this.strRelationField].ToString().Length > 0)
            {
                strRelationValue = dr[this.strRelationField].ToString();
            }
            TreeNode node = new TreeNode(this.BuildDisplayField(dr));
            node.Tag = dr[this.strPKField];
            //找位置
            if (strRelationValue.Length > 0)
            {
                // When no node carries the parent key, the new node is not added anywhere.
                TreeNode tn = this.SelectNode(strRelationValue);
                if (tn != null)
                {
                    tn.Nodes.Add(node);
                    return;
                }
            }
            else
            {
                this.Nodes.Add(node);
                return;
            }
        }



        /// <summary>
        /// 创建结点显示
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string BuildDisplayField(DataRow dr)
        {
            // Field names are split on '\n', and each value goes into para in order. A fallback
            // joins the values with '-': PartNo P01 and PartName Bolt give "P01-Bolt", or
            // "P01:Bolt" with format "{0}:{1}". An empty first value means the next value gets no
            // leading dash.
            string[] DisplayFieldArray = this.strDisplayField.Split('\n');

            int DisplayFieldArrayLength = DisplayFieldArray.Length;
            string[] para = new string[DisplayFieldArrayLength];
            StringBuilder TempDisplayField = new StringBuilder();
            for (int i = 0; i < DisplayFieldArrayLength; i++)
            {
                para[i] = dr[DisplayFieldArray[i]].ToString();
                if (TempDisplayField.Length == 0)
                {
                    TempDisplayField.Append(para[i]);
                }
                else
                {
                    TempDisplayField.Append("-" + para[i]);
                }
            }
            if (!string.IsNullOrEmpty(this.strDisplayFormat))
            {
                return string.Format(this.strDisplayFormat, para);
            }
            return TempDisplayField.ToString();
        }
    }
}
