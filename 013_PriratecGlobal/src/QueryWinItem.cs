/*
 * Describes one query window entry: its ID, source type and data source, the page and hidden
 * fields, the locate field, resource and editor settings, and its child tables, quick filters and
 * tree information. The constructor sets empty defaults. ChildTables and QuickFilters are get-only
 * collections that are created up front, while DataSource, LocateField and TreeInfo stay null
 * until assigned.
 */
using Priratec.Common.CommonVar;
namespace Priratec.Global
{
    public class QueryWinItem
    {
        private string _id;
        private ESourceType _sourceType;
        /// <summary>
        /// Typed as the interface, so it can hold a SqlDataSource or any other IDataSource.
        /// </summary>
        private IDataSource _datasource;
        private string _pageFields;
        private string _hideFields;
        private LocateField _locatefield;
        private string _bilnoField;
        private string _resourceid;
        private string _editorpgm;
        private bool _editorisdialog;
        private ChildTableCollection _childTables;
        private QuickFilterCollection _quickFilters;
        private TreeInfo _tree;


        /// <summary>
        /// SourceType starts as Sql, strings start empty, EditorIsDialog starts false, and both
        /// collections are created so they are never null.
        /// </summary>
        public QueryWinItem()
        {
            this._id = string.Empty;
            _sourceType = ESourceType.Sql;
            _pageFields = string.Empty;
            _hideFields = string.Empty;
            _resourceid = string.Empty;
            _editorpgm = string.Empty;
            _bilnoField = string.Empty;
            _childTables = new ChildTableCollection();
            _quickFilters = new QuickFilterCollection();
        }

        /// <summary>
        /// 必需
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// 单据数据源类型:必需
        /// </summary>
        public ESourceType SourceType
        {
            get { return _sourceType; }
            set { _sourceType = value; }
        }

        /// <summary>
        /// 单据数据源:必需
        /// </summary>
        public IDataSource DataSource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }

        /// <summary>
        /// 单据定位的字段
        /// </summary>
        public LocateField LocateField
        {
            get { return _locatefield; }
            set { _locatefield = value; }
        }

         
        /// <summary>
        /// 临时单号
        /// </summary>
        public string BilNoField
        {
            get { return _bilnoField; }
            set { _bilnoField = value; }
        }

        /// <summary>
        /// 分页传回时，要传回的字段
        /// </summary>
        public string PageFields
        {
            get { return _pageFields; }
            set { _pageFields = value; }
        }


        /// <summary>
        /// 本地读出过程中要隐藏的栏位
        /// </summary>
        public string HideFields
        {
            get { return _hideFields; }
            set { _hideFields = value; }
        }

        /// <summary>
        /// 单据对应资源ID
        /// </summary>
        public string ResourceID
        {
            get { return _resourceid; }
            set { _resourceid = value; }
        }



        /// <summary>
        /// 显示单据时应执行的命令
        /// </summary>
        public string EditorPGM
        {
            get { return _editorpgm; }
            set { _editorpgm = value; }
        }

        /// <summary>
        /// 编辑类单据是否模态窗口弹出
        /// </summary>
        public bool EditorIsDialog
        {
            get { return _editorisdialog; }
            set { _editorisdialog = value; }
        }

        /// <summary>
        /// Get-only, so entries are added to this instance rather than replaced with a new
        /// collection.
        /// </summary>
        public  ChildTableCollection ChildTables
        {
            get { return _childTables; }
        }

        public QuickFilterCollection QuickFilters
        {
            get { return _quickFilters; }
        }

        /// <summary>
        /// Nothing assigns this in the constructor, so it is null until set.
        /// </summary>
        public  TreeInfo TreeInfo
        {
            get { return _tree; }
            set { _tree = value; }
        }
    }
}
