/*
 * Fills a CheckedListBox from a DataSet table or a DataView and keeps a parallel
 * CCheckedItemCollection that pairs each row's display text and value with its position. Each
 * DataBind clears both lists, then adds one entry to each per row in the same order, so an index
 * from CheckedIndices selects the matching row in ListItems. CheckedListItems reads the checked
 * rows back through that alignment. DataMember, DisplayField and ValueField must be set before
 * binding, because DataBind quietly does nothing when the table or either column is missing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true), ToolboxBitmap(typeof(CheckedListBox)), ToolboxItem(true)]
    public class CCheckedListBox : CheckedListBox
    {
        private string dataMember = string.Empty;//来源(表或试图名)
        private string displayMember = string.Empty;//显示内容字段
        private string valueMember = string.Empty;//标识内容字段
        /// <summary>
        /// Index-aligned with the base Items collection; only DataBind fills it, so items added to
        /// Items directly have no entry here.
        /// </summary>
        private CCheckedItemCollection listItems;
        /// <summary>
        /// Check state given to every item that DataBind adds.
        /// </summary>
        private CheckState defauleCheckState = CheckState.Unchecked;

        public CCheckedListBox()
        {
            // CheckOnClick lets a single click toggle an item, instead of requiring one click to
            // select and a second to check.
            this.CheckOnClick = true;
            this.ThreeDCheckBoxes = true;
            listItems = new CCheckedItemCollection();
        }

        #region 属性
        [DefaultValue(CheckState.Unchecked), Browsable(true), Category("OnlineERP"), Description("默认状态")]
        public CheckState DefauleCheckState
        {
            get { return defauleCheckState; }
            set { defauleCheckState = value; }
        }

        [DefaultValue(""), Browsable(true), Category("OnlineERP"), Description("表名")]
        public string DataMember
        {
            get
            {
                return dataMember;
            }
            set
            {
                dataMember = value;
            }
        }

        [DefaultValue(""), Browsable(true), Category("OnlineERP"), Description("显示内容字段")]
        public string DisplayField
        {
            get
            {
                return displayMember;
            }
            set
            {
                displayMember = value;
            }
        }

        [DefaultValue(""), Browsable(true), Category("OnlineERP"), Description("数据内容字段")]
        public string ValueField
        {
            get
            {
                return valueMember;
            }
            set
            {
                valueMember = value;
            }
        }
        
        [Description("选中内容集")] 
        [Category("OnlineERP")]
        [Browsable(false)]
        public CCheckedItemCollection ListItems
        {
            get { return  listItems; }
        } 

        [Description("选中内容集")]
        [Category("OnlineERP")]
        [Browsable(false)]
        public CCheckedItemCollection CheckedListItems
        {
            get
            {
                // Returns null rather than an empty collection when there are no bound items or
                // nothing is checked, so callers must test for null.
                if (listItems.Count > 0 && CheckedItems != null && CheckedItems.Count > 0 && CheckedIndices!=null && CheckedIndices.Count > 0)
                {
                    CCheckedItemCollection _CheckeditemCollection = new CCheckedItemCollection();
                    for (int i = 0; i < CheckedIndices.Count; i++)
                    {
                        // Builds a new CCheckedItem for each checked index, carrying the Index,
                        // Text and Value of the aligned ListItems entry.
                        _CheckeditemCollection.Add(new CCheckedItem(listItems[CheckedIndices[i]].Index, listItems[CheckedIndices[i]].Text, listItems[CheckedIndices[i]].Value));
                    }
                    return _CheckeditemCollection;
                    
                }
                return null;
            }
        }

        #endregion

        #region 公共方法
        public void DataBind(DataSet dataSource)
        {
            // The table must exist by exact name and contain both columns. If any check fails,
            // neither list is cleared and the previous items remain.
            if (dataSource != null
                && dataSource.Tables.Count > 0
                && dataSource.Tables.Contains(dataMember)
                && dataSource.Tables[dataMember].Columns.Contains(displayMember)
                && dataSource.Tables[dataMember].Columns.Contains(valueMember))
            {
                this.listItems.Clear();
                Items.Clear();
                // Indexes start at 0 and follow row order, matching each row's position in Items.
                int index = 0;
                foreach (DataRow dr in dataSource.Tables[dataMember].Rows)
                {
                    this.listItems.Add(new CCheckedItem(index++, dr[displayMember].ToString(), dr[valueMember]));
                    this.Items.Add(dr[displayMember].ToString(), defauleCheckState);
                }
            }
        }

        public void DataBind(DataView dataView)
        {
            if (dataView != null
                && dataView.Table.TableName.Contains(dataMember) 
                && dataView.Table.Columns.Contains(displayMember)
                && dataView.Table.Columns.Contains(valueMember))
            {
                this.listItems.Clear();
                Items.Clear();
                int index = 0;
                foreach (DataRowView dr in dataView)
                {
                    this.listItems.Add(new CCheckedItem(index++, dr[displayMember].ToString(), dr[valueMember]));
                    this.Items.Add(dr[displayMember].ToString(), defauleCheckState);
                }
            }
        }
        #endregion
    }
}
