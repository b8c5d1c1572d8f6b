/*
 * Shows the rows of one table or relation path of a DataSet as a details list and keeps it in step
 * with single-row changes. DataBind resolves the list through the BindingContext, rebuilds the
 * columns from DisplayFields with captions from the column Caption or the resource manager, and
 * fills one item per row, tagged with its primary key values. Position changes along a relation
 * path call DataBind again, so a child list follows its parent's current row. AddItem, ModifyItem
 * and DeleteItem find items by comparing a row's key string with item tags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    [System.Drawing.ToolboxBitmap(typeof(ListView))]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.ToolboxItem(true)]
    public class CListView : ListView
    {
        /// <summary>
        /// Pixels added to a caption's measured width before the minimum is applied.
        /// </summary>
        private const int COL_ADDWIDTH = 20;
        /// <summary>
        /// Lower bound for a computed column width: a caption measuring 45 pixels gives max(100, 45
        /// + 20) = 100, and one measuring 150 gives 170.
        /// </summary>
        private const int COL_MINWIDTH = 100;
        /// <summary>
        /// Indexes of the items selected at the last mouse down, joined by semicolons such as
        /// "0;2", or empty when none were selected.
        /// </summary>
        private string ItemIndex = "";
        private DataSet _dataSource;
        /// <summary>
        /// Column widths keyed by field name; a width is measured the first time a field is bound
        /// and then reused on every later DataBind, even if its caption changes.
        /// </summary>
        private Hashtable _colWidth;

        /// <summary>
        /// One field name per line; each line becomes one column, in order, wherever the text is
        /// split on '\n'.
        /// </summary>
        protected string _displayFields = "";
        [Category("OnlineERP"), Browsable(true), Description("显示字段(多行编辑)"),
        Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public string DisplayFields
        {
            get
            {
                return _displayFields;
            }
            set
            {
                // Windows line breaks become '\n' so the split yields names without a trailing
                // '\r'; null becomes empty.
                _displayFields = value != null ? value.Replace("\r\n", "\n") : string.Empty;
            }
        }
        /// <summary>
        /// A table name, or a table followed by relation names separated by dots, resolved against
        /// DataSource.
        /// </summary>
        private string _dataMember;
        [Browsable(true), Description("数据成员名称(表名)"), Category("OnlineERP")]
        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                _dataMember = value;
            }
        }
        [Category("OnlineERP"), Description("资源名称"), Browsable(true)]
        public string ResourceID
        {
            get
            {
                return _resourceID;
            }
            set
            {
                // The value is stored only after passing through CConvertHelper.DecorateString,
                // and DataBind prefixes that stored form to field names to build caption resource
                // keys.
                _resourceID = CConvertHelper.DecorateString(value);
            }
        }
        [Description("数据源"), Category("OnlineERP"), Browsable(true)]
        public DataSet DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }
        protected string _hideFields = "";
        [Browsable(true), Category("OnlineERP"), Description("不显示字段(多行编辑)"),
        Editor("Priratec.Windows.Forms.MultiLineTextEditor", typeof(System.Drawing.Design.UITypeEditor))]
        public string HideFields
        {
            get
            {
                return _hideFields;
            }
            set
            {
                _hideFields = value != null ? value.Replace("\r\n", "\n") : string.Empty;
            }
        }
        /// <summary>
        /// -1 means no image; an item gets this index only when it points at an existing image in
        /// SmallImageList.
        /// </summary>
        private int _defaultImageIndex = -1;
        [Browsable(true), Category("OnlineERP"), Description("默认图片索引号")]
        public int DefaultImageIndex
        {
            get
            {
                return _defaultImageIndex;
            }
            set
            {
                _defaultImageIndex = value;
            }
        }
        private string _resourceID = "";
        /// <summary>
        /// Details view is needed because columns and sub items only show in that view.
        /// </summary>
        public CListView()
            : base()
        {
            this.FullRowSelect = true;
            this.View = View.Details;
            this.Activation = ItemActivation.TwoClick;
            _colWidth = new Hashtable();
        }        

        /// <summary>
        /// Rebuilds every column and item from the current list of DataMember. It does nothing in
        /// design mode or unless DataMember, DisplayFields and a data set with at least one table
        /// are all present.
        /// </summary>
        public void DataBind()
        {
            if (!this.DesignMode && !string.IsNullOrEmpty(DataMember) && !string.IsNullOrEmpty(DisplayFields) && _dataSource != null && _dataSource.Tables.Count > 0)
            {
                CurrencyManager cm = (CurrencyManager)this.BindingContext[_dataSource, DataMember];
                if (cm != null)
                {
                    this.BeginUpdate();
                    // The list is cast to DataView, so DataMember must name a table or relation
                    // path inside the data set.
                    DataView dv = (DataView)cm.List;
                    string it = DataMember;
                    // For a path such as A.R1.R2, each prefix A, A.R1 and A.R1.R2 gets a
                    // PositionChanged handler; removing before adding keeps repeated DataBind
                    // calls from stacking handlers.
                    string[] ds = it.Split('.');
                    if (ds.Length > 1)
                    {
                        StringBuilder tm = new StringBuilder();
                        for (int i = 0; i < ds.Length; i++)
                        {
                            if (tm.Length > 0)
                            {
                                tm.Append(".");
                            }
                            tm.Append(ds[i]);
                            this.BindingContext[_dataSource, tm.ToString()].PositionChanged -= new EventHandler(Tb_PositionChanged);
                            this.BindingContext[_dataSource, tm.ToString()].PositionChanged += new EventHandler(Tb_PositionChanged);
                        }
                    }
                    string[] s = DisplayFields.Split('\n');
                    // A DisplayFields of only whitespace counts as no columns; otherwise every
                    // line, even an empty one, counts.
                    int columnCount = string.IsNullOrEmpty(DisplayFields.Trim()) ? 0 : s.Length;
                    Graphics grph = this.CreateGraphics();
                    if (columnCount > 0)
                    {
                        ColumnHeader[] ch = new ColumnHeader[columnCount];
                        for (int i = 0; i < columnCount; i++)
                        {
                            // Resource key for this field: ResourceID "Orders" with field "QTY"
                            // gives "Orders.QTY".
                            string rid = ResourceID + "." + s[i];
                            string cap = s[i];
                            // A field missing from the table has no Caption. A Caption wins when
                            // it is non-empty and differs from the field name, which DataColumn
                            // uses as its default caption.
                            if (dv.Table.Columns.Contains(s[i]) && dv.Table.Columns[s[i]].Caption != null && dv.Table.Columns[s[i]].Caption.Length > 0 && !dv.Table.Columns[s[i]].Caption.Equals(s[i]))
                            {
                                cap = dv.Table.Columns[s[i]].Caption;
                            }
                            else
                            {
                                string resStr = null;
                                if (ResourceHelper.ResourceManager != null)
                                {
                                    resStr = ResourceHelper.ResourceManager[rid, false];
                                }
                                // A resource string replaces the field name only when it is
                                // non-empty and is not the key itself.
                                if (resStr != null && resStr.Length > 0 && !resStr.Equals(rid))
                                {
                                    cap = resStr;
                                }
                            }

                            int colWidth; 
                            if (_colWidth.ContainsKey(s[i]))
                                colWidth = (int)_colWidth[s[i]];
                            else
                            {
                                colWidth = Math.Max(COL_MINWIDTH, Convert.ToInt32(grph.MeasureString(cap, this.Font).Width + COL_ADDWIDTH));
                                _colWidth[s[i]] = colWidth;
                            }

                            ch[i] = new ColumnHeader();
                            ch[i].Text = cap;
                            ch[i].Width = colWidth;
                        }
                        // Columns and items are replaced wholesale, so anything added outside
                        // DataBind is dropped.
                        this.Columns.Clear();
                        this.Columns.AddRange(ch);
                        this.Items.Clear();
                        if (dv.Count > 0)
                        {
                            foreach (DataRowView dr in dv)
                            {
                                ListViewItem.ListViewSubItem[] subs = new ListViewItem.ListViewSubItem[columnCount];
                                for (int i = 0; i < columnCount; i++)
                                {
                                    subs[i] = new ListViewItem.ListViewSubItem();
                                    // A field missing from the table leaves an empty sub item,
                                    // keeping sub items aligned with the columns.
                                    if (dv.Table.Columns.Contains(s[i]))
                                    {
                                        subs[i].Text = dr[s[i]].ToString();
                                    }
                                }
                                int imageIndex = -1;
                                if (this.SmallImageList != null)
                                {
                                    if (this.SmallImageList.Images != null && this.SmallImageList.Images.Count > 0 && DefaultImageIndex >= 0 && DefaultImageIndex < this.SmallImageList.Images.Count && this.SmallImageList.Images[DefaultImageIndex] != null)
                                    {
                                        imageIndex = DefaultImageIndex;
                                    }
                                    else
                                    {
                                        imageIndex = -1;
                                    }
                                }
                                ListViewItem lvi = new ListViewItem(subs, imageIndex);
                                StringBuilder tag = new StringBuilder();
                                // The tag joins the row's primary key values with a newline, such
                                // as 7 and A on two lines, or stays empty when the table has no
                                // primary key.
                                foreach (DataColumn dc in dv.Table.PrimaryKey)
                                {
                                    if (tag.Length > 0)
                                    {
                                        tag.Append("\n");
                                    }
                                    tag.Append(dr[dc.ColumnName].ToString());
                                }
                                lvi.Tag = tag.ToString();
                                this.Items.Add(lvi);
                            }
                        }
                    }
                    grph.Dispose();
                    // Stretches the last column to fill the spare width inside the
                    // BeginUpdate/EndUpdate pair, so the list repaints once.
                    ChangeLastColumnWidth();
                    this.EndUpdate();
                }
            }
        }
        public void DataBind(DataSet dataSource)
        {
            _dataSource = dataSource;
            DataBind();
        }
        /// <summary>
        /// A new current row higher up the relation path changes the rows of this view, so the
        /// whole list is rebuilt.
        /// </summary>
        private void Tb_PositionChanged(object sender, EventArgs e)
        {
            DataBind();
        }
        /// <summary>
        /// Widens the last display column by the gap between the summed column widths and the
        /// control's width; it never shrinks a column.
        /// </summary>
        protected virtual void ChangeLastColumnWidth()
        {
            if (this.Columns == null || this.Columns.Count <= 0)
            {
                return;
            }
            string[] s = DisplayFields.Split('\n');
            int columnCount = string.IsNullOrEmpty(DisplayFields.Trim()) ? 0 : s.Length;
            int colWidth = 0;
            for (int i = 0; i < columnCount; i++)
            {
                colWidth += this.Columns[i].Width;
            }
            // Example: columns of 100 and 120 in a control 300 wide leave a gap of 80, so the last
            // column becomes 200.
            if (colWidth < this.Size.Width)
            {
                if (columnCount - 1 >= 0 && this.Columns[columnCount - 1] != null)
                {
                    this.Columns[columnCount - 1].Width += this.Size.Width - colWidth;
                }
            }


        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                ItemIndex = "";
                for (int k = 0; k < this.SelectedItems.Count; k++)
                {
                    if (!string.IsNullOrEmpty(ItemIndex))
                    {
                        ItemIndex += ";";
                    }
                    ItemIndex += this.SelectedItems[k].Index.ToString();
                }
            }
            else
            {
                ItemIndex = "";
            }
        }
        /// <summary>
        /// When the click left nothing selected but ItemIndex holds indexes from mouse down, each
        /// recorded index is passed to SetSelected.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.SelectedItems == null || this.SelectedItems.Count <= 0)
            {
                if (!string.IsNullOrEmpty(ItemIndex))
                {
                    string[] itarr = ItemIndex.Split(';');
                    foreach (string a in itarr)
                    {
                        SetSelected(Convert.ToInt32(a));
                    }
                }
            }

        }
        public void SetSelected(int index)
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                this.Items[index].Selected = false;
            }
            if (index >= 0 && index < this.Items.Count && this.Items[index] != null)
            {
                this.Items[index].Selected = true;
            }

        }
        /// <summary>
        /// The row's primary key values joined with a newline, as DataBind tags its items: a key
        /// of 7 and A gives 7 and A on two lines.
        /// </summary>
        private static string RowKey(DataRow dr)
        {
            StringBuilder pk = new StringBuilder();
            foreach (DataColumn dc in dr.Table.PrimaryKey)
            {
                if (pk.Length > 0)
                {
                    pk.Append("\n");
                }
                pk.Append(dr[dc.ColumnName].ToString());
            }
            return pk.ToString();
        }
        /// <summary>
        /// Updates the item whose tag equals the row's key string, or appends a new one, and
        /// returns its index; returns -1 when nothing matches and DisplayFields has no lines.
        /// </summary>
        public int AddItem(DataRow dr)
        {
            int resIndex = -1;
            string pk = RowKey(dr);
            for (int i = 0; i < this.Items.Count; i++)
            {
                // Every item must carry a Tag, because ToString is called on it.
                string tag = this.Items[i].Tag.ToString();
                if (tag == pk)
                {
                    resIndex = i;
                    break;
                }
            }
            //Modify
            if (resIndex >= 0)
            {
                ModifyItem(resIndex, dr);
            }
            else
            {
                this.BeginUpdate();
                string[] s = DisplayFields.Split('\n');
                int columnCount = string.IsNullOrEmpty(DisplayFields.Trim()) ? 0 : s.Length;
                ListViewItem.ListViewSubItem[] subs = new ListViewItem.ListViewSubItem[columnCount];
                if (columnCount > 0)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        subs[i] = new ListViewItem.ListViewSubItem();
                        // Fields are looked up here by their upper-cased name, while DataBind uses
                        // the name as written.
                        if (dr.Table.Columns.Contains(s[i].ToUpper()))
                        {
                            subs[i].Text = dr[s[i].ToUpper()].ToString();
                        }
                    }
                    int imageIndex;
                    if (this.SmallImageList != null && this.SmallImageList.Images != null && this.SmallImageList.Images.Count > 0 && DefaultImageIndex >= 0 && DefaultImageIndex < this.SmallImageList.Images.Count && this.SmallImageList.Images[DefaultImageIndex] != null)
                    {
                        imageIndex = DefaultImageIndex;
                    }
                    else
                    {
                        imageIndex = -1;
                    }
                    ListViewItem lvi = new ListViewItem(subs, imageIndex);
                    lvi.Tag = pk;
                    resIndex = this.Items.Count;
                    this.Items.Add(lvi);
                }
                this.EndUpdate();
            }
            return resIndex;
        }
        /// <summary>
        /// Finds the item whose tag equals the row's key string and updates it; if no item matches,
        /// nothing changes.
        /// </summary>
        public void ModifyItem(DataRow dr)
        {
            string pk = RowKey(dr);
            {
                int resIndex = -1;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    string tag = this.Items[i].Tag.ToString();
                    if (tag == pk)
                    {
                        resIndex = i;
                        break;
                    }
                }
                if (resIndex >= 0)
                {
                    ModifyItem(resIndex, dr);
                }
            }
        }
        /// <summary>
        /// Rewrites the sub item text of each display field found in the row's table and resets the
        /// tag; an index outside Items is ignored.
        /// </summary>
        public void ModifyItem(int index, DataRow dr)
        {
            if (index >= 0 && index < this.Items.Count)
            {
                ListViewItem lvi = this.Items[index];
                string[] s = DisplayFields.Split('\n');
                int columnCount = string.IsNullOrEmpty(DisplayFields.Trim()) ? 0 : s.Length;
                this.BeginUpdate();
                if (columnCount > 0)
                {
                    for (int i = 0; i < columnCount; i++)
                    {
                        if (dr.Table.Columns.Contains(s[i].ToUpper()))
                        {
                            // Sub item i must already exist, which holds for items built by this
                            // class with one sub item per display field.
                            lvi.SubItems[i].Text = dr[s[i].ToUpper()].ToString();
                        }
                    }
                }
                string pk = RowKey(dr);
                // Rebuilding the tag from the row's current values keeps the item findable after
                // its key columns change.
                lvi.Tag = pk;
                this.EndUpdate();
            }
        }
        /// <summary>
        /// The index goes straight to Items.RemoveAt, so it must lie within 0 to Items.Count - 1.
        /// </summary>
        public void DeleteItem(int index)
        {
            this.Items.RemoveAt(index);
        }
        /// <summary>
        /// Removes the first item whose tag equals the row's key string; nothing
        /// happens when none matches.
        /// </summary>
        public void DeleteItem(DataRow dr)
        {
            string pk = RowKey(dr);
            {
                int resIndex = -1;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    string tag = this.Items[i].Tag.ToString();
                    if (tag == pk)
                    {
                        resIndex = i;
                        break;
                    }
                }
                if (resIndex >= 0)
                {
                    DeleteItem(resIndex);
                }
            }
        }

    }
}
