/*
 * The main window's menu model. LoopGetMenuItems turns each menu XML node into a CMenuStripItem
 * (key = ID, else PGM) and nests the children in ChildItems; CMMain keeps one collection per module
 * and finds a program by key anywhere in it (Contains / indexer search the whole tree).
 * CMenuStripManager lays the visible items of one collection into the MenuStrip and raises
 * MenuClick for a clicked leaf.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 菜單點擊事件
    /// </summary>
    public delegate bool MenuStripEventHandler(CMenuStripItem menuStripItem);

    /// <summary>
    /// 菜單項
    /// </summary>
    public class CMenuStripItem
    {
        private readonly CMenuStripItemCollection _childItems;

        public CMenuStripItem(string id)
        {
            ID = id;
            Text = string.Empty;
            PGM = string.Empty;
            Tag = string.Empty;
            AssemblyName = string.Empty;
            ClassName = string.Empty;
            Visible = true;
            _childItems = new CMenuStripItemCollection(this);
        }

        public string ID { get; private set; }
        public string Text { get; set; }
        public string PGM { get; set; }
        public string Tag { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// The item whose ChildItems holds this one; null at the top level.
        /// </summary>
        public CMenuStripItem PrevMenuStripItem { get; internal set; }

        public CMenuStripItemCollection ChildItems
        {
            get { return _childItems; }
        }
    }

    /// <summary>
    /// Builds a MenuStrip from a CMenuStripItemCollection.
    /// </summary>
    public class CMenuStripManager : Component
    {
        public event MenuStripEventHandler MenuClick;

        public CMenuStripItemCollection MenuStripItems { get; set; }

        /// <summary>
        /// Replaces the strip's items with the visible items of MenuStripItems; top-level texts get
        /// foreColor. "-" becomes a separator.
        /// </summary>
        public void BuildMenuStrip(MenuStrip menuStrip, Color foreColor)
        {
            menuStrip.SuspendLayout();
            menuStrip.Items.Clear();
            if (MenuStripItems != null)
            {
                foreach (CMenuStripItem item in MenuStripItems)
                {
                    ToolStripItem tsi = CreateItem(item);
                    if (tsi == null)
                        continue;
                    tsi.ForeColor = foreColor;
                    menuStrip.Items.Add(tsi);
                }
            }
            menuStrip.ResumeLayout();
        }

        private ToolStripItem CreateItem(CMenuStripItem item)
        {
            if (!item.Visible)
                return null;
            if (item.Text == "-")
                return new ToolStripSeparator();
            ToolStripMenuItem tsmi = new ToolStripMenuItem(item.Text);
            tsmi.Name = item.ID;
            tsmi.Tag = item;
            foreach (CMenuStripItem child in item.ChildItems)
            {
                ToolStripItem sub = CreateItem(child);
                if (sub != null)
                    tsmi.DropDownItems.Add(sub);
            }
            if (tsmi.DropDownItems.Count == 0)
                tsmi.Click += MenuItem_Click;
            return tsmi;
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            CMenuStripItem item = (CMenuStripItem)((ToolStripItem)sender).Tag;
            if (MenuClick != null)
                MenuClick(item);
        }
    }
}

namespace Priratec.Windows.Forms.Collections
{
    /// <summary>
    /// 菜單項集合
    /// </summary>
    public class CMenuStripItemCollection : CollectionBase
    {
        private readonly CMenuStripItem _owner;

        public CMenuStripItemCollection()
        {
        }

        internal CMenuStripItemCollection(CMenuStripItem owner)
        {
            _owner = owner;
        }

        public CMenuStripItem this[int index]
        {
            get { return (CMenuStripItem)List[index]; }
        }

        /// <summary>
        /// The first item with this key at any depth, searched in menu order; null when absent.
        /// </summary>
        public CMenuStripItem this[string id]
        {
            get
            {
                foreach (CMenuStripItem item in List)
                {
                    if (item.ID == id)
                        return item;
                    CMenuStripItem found = item.ChildItems[id];
                    if (found != null)
                        return found;
                }
                return null;
            }
        }

        public int Add(CMenuStripItem item)
        {
            item.PrevMenuStripItem = _owner;
            return List.Add(item);
        }

        public void Remove(CMenuStripItem item)
        {
            List.Remove(item);
        }

        public bool Contains(string id)
        {
            return this[id] != null;
        }
    }
}
