/*
 * Holds the facts about one screen field for the field designer: its table and name, its control,
 * its label and the controls on its row, its span, and its order and text before and after design.
 * The two check methods compare names without regard to case, with the table checked before the
 * field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 画面上一个栏位(控件或表身列)的资讯, 供栏位设计使用。
    /// </summary>
    public class FieldInfo
    {
        /// <summary>
        /// The list is created once and the property returns this same instance, so callers add
        /// related controls to it directly.
        /// </summary>
        private List<Control> _relationControls = new List<Control>();

        /// <summary>栏位名</summary>
        public string FieldName { get; set; }

        /// <summary>表名</summary>
        public string TableName { get; set; }

        /// <summary>栏位类别: "" 页签, "1" 表头, "2" 起为各表身</summary>
        public string FieldFlag { get; set; }

        /// <summary>表头或表身</summary>
        public EFieldTableType FieldTableType { get; set; }

        /// <summary>栏位所在群组(TableLayoutPanel)代号</summary>
        public string FieldGroupId { get; set; }

        /// <summary>栏位所在群组名称</summary>
        public string FieldGroupName { get; set; }

        /// <summary>栏位的控件</summary>
        public Control FieldControl { get; set; }

        /// <summary>栏位前的标签控件</summary>
        public Control FieldLabel { get; set; }

        /// <summary>与栏位同列的相关控件</summary>
        public List<Control> RelationControls
        {
            // There is no setter, so the list can be filled but never swapped for another.
            get { return _relationControls; }
        }

        /// <summary>控件所占栏数</summary>
        public int FieldControlColSpan { get; set; }

        /// <summary>控件所占行数</summary>
        public int FieldControlRowSpan { get; set; }

        /// <summary>画面原有的顺序</summary>
        public int FieldOriginaIndex { get; set; }

        /// <summary>设计后的顺序</summary>
        public int FieldIndex { get; set; }

        /// <summary>设计为停用</summary>
        public bool StopId { get; set; }

        /// <summary>画面原有的文字</summary>
        public string FieldOriginalText { get; set; }

        /// <summary>
        /// 栏位名相同(不分大小写)
        /// </summary>
        public bool CheckFieldName(string fieldName)
        {
            // Ordinal, case-insensitive: "qty" matches "QTY", two null names match, and null does
            // not match "".
            return string.Equals(FieldName, fieldName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 表名与栏位名都相同(不分大小写)
        /// </summary>
        public bool CheckTableFieldName(string tableName, string fieldName)
        {
            // The table name must match as well, so the same field name in another table returns
            // false.
            return string.Equals(TableName, tableName, StringComparison.OrdinalIgnoreCase) && CheckFieldName(fieldName);
        }
    }
}
