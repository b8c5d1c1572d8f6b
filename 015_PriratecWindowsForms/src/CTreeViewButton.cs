using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public enum ETreeViewExpandState
    {
        CollapseAll = 0,
        TreeViewExpandLevel1 = 1,
        TreeViewExpandLevel2 = 2,
        TreeViewExpandLevel3 = 3,
        ExpandAll = 4
    }

    public enum ETreeViewButtonEventType
    {
        Expand,
        Refresh,
        Save,
        TreeViewButtonSaveOption = Save,
        After_TreeView_Toggle_Height = Expand
    }

    public class CTreeViewButtonEventArgs : EventArgs
    {
        private readonly ETreeViewButtonEventType _eventType;
        private readonly Control _button;

        public CTreeViewButtonEventArgs(ETreeViewButtonEventType eventType, Control button)
        {
            _eventType = eventType;
            _button = button;
        }

        public ETreeViewButtonEventType EventType { get { return _eventType; } }

        /// <summary>The button clicked (menus open under it).</summary>
        public Control Button { get { return _button; } }
    }

    public delegate void CTreeViewButtonEventHandler(object sender, CTreeViewButtonEventArgs e);

    /// <summary>Button bar over a tree view: expand levels, refresh, save layout.</summary>
    public class CTreeViewButton : UserControl
    {
        private TreeView _treeView;
        private Control _treeViewContainer;
        private ETreeViewExpandState _expandState = ETreeViewExpandState.CollapseAll;
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel();
        private readonly Button _btnRefresh;
        private readonly Button _btnSave;

        public event CTreeViewButtonEventHandler TreeViewButton;

        public CTreeViewButton()
        {
            _panel.Dock = DockStyle.Fill;
            _panel.WrapContents = false;
            AddButton("-", ETreeViewExpandState.CollapseAll);
            AddButton("1", ETreeViewExpandState.TreeViewExpandLevel1);
            AddButton("2", ETreeViewExpandState.TreeViewExpandLevel2);
            AddButton("3", ETreeViewExpandState.TreeViewExpandLevel3);
            AddButton("+", ETreeViewExpandState.ExpandAll);
            _btnRefresh = NewButton("R");
            _btnRefresh.Click += delegate { Raise(ETreeViewButtonEventType.Refresh, _btnRefresh); };
            _btnSave = NewButton("S");
            _btnSave.Click += delegate { Raise(ETreeViewButtonEventType.Save, _btnSave); };
            Controls.Add(_panel);
            Height = 26;
        }

        private Button NewButton(string text)
        {
            Button b = new Button();
            b.Text = text;
            b.Size = new Size(24, 22);
            b.Margin = new Padding(1);
            b.FlatStyle = FlatStyle.Flat;
            _panel.Controls.Add(b);
            return b;
        }

        private void AddButton(string text, ETreeViewExpandState state)
        {
            Button b = NewButton(text);
            b.Click += delegate
            {
                ExpandTreeView(state);
                Raise(ETreeViewButtonEventType.Expand, b);
            };
        }

        private void Raise(ETreeViewButtonEventType type, Control button)
        {
            if (TreeViewButton != null)
                TreeViewButton(this, new CTreeViewButtonEventArgs(type, button));
        }

        [Category("OnlineERP")]
        public TreeView TreeView { get { return _treeView; } set { _treeView = value; } }

        [Category("OnlineERP")]
        public Control TreeViewContainer { get { return _treeViewContainer; } set { _treeViewContainer = value; } }

        [Browsable(false)]
        public ETreeViewExpandState ExpandState { get { return _expandState; } }

        [Category("OnlineERP"), DefaultValue(true)]
        public bool RefreshButtonVisble { get { return _btnRefresh.Visible; } set { _btnRefresh.Visible = value; } }

        [Category("OnlineERP"), DefaultValue(true)]
        public bool SaveButtonVisble { get { return _btnSave.Visible; } set { _btnSave.Visible = value; } }

        /// <summary>Expands the tree to the given level (CollapseAll shows the roots only).</summary>
        public void ExpandTreeView(ETreeViewExpandState state)
        {
            _expandState = state;
            if (_treeView == null)
                return;
            _treeView.BeginUpdate();
            try
            {
                if (state == ETreeViewExpandState.ExpandAll)
                    _treeView.ExpandAll();
                else
                {
                    _treeView.CollapseAll();
                    foreach (TreeNode node in _treeView.Nodes)
                        ExpandToLevel(node, 1, (int)state);
                }
            }
            finally
            {
                _treeView.EndUpdate();
            }
        }

        private static void ExpandToLevel(TreeNode node, int level, int maxLevel)
        {
            if (level > maxLevel)
                return;
            node.Expand();
            foreach (TreeNode child in node.Nodes)
                ExpandToLevel(child, level + 1, maxLevel);
        }
    }
}
