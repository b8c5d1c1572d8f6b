/*
 * Parses one condition definition of the form field=kind#window@find into a table prefix, field
 * name, control kind, lookup window ID and single or range mode. From the field name it derives
 * the control names (the field itself, or B_ and E_ versions for a range) and the label name. At
 * run time it finds those controls by name anywhere under the parent control, reads and writes
 * their values as strings, and turns them into an " AND ..." SQL fragment in MakeWhereStr. Check
 * boxes are read as T/F, combo boxes as their selected index, dates as yyyy-MM-dd, and single
 * quotes are doubled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 单个查询条件，用于单据类型的查询窗口
    /// </summary>
    public class ConditionType
    {
        //enum
        /// <summary>
        /// 查询条件的类型
        /// </summary>
        public enum FindType
        {
            /// <summary>
            /// Chosen from the text after @: B gives FTDoubleFind, C gives FTSingleFindNoWarp, and
            /// any other text gives FTSingleFind.
            /// </summary>
            FTSingleFind,//单个输入项
            FTDoubleFind,//区间
            FTSingleFindNoWarp//单个选择项,用于combox时限制选项下拉区域的宽度，否则combox的下拉区域的宽度会非常宽
        };

        public enum QueryWinIDType
        {
            /// <summary>
            /// Chosen from the letter between = and #: B gives a check box, C a combo box, Q a text
            /// box with a button, D a date picker, G the custom date box, and T or any other letter
            /// a plain text box.
            /// </summary>
            QWTCTextBox, //录入项
            QWTCCheckBox,//checkbox选择项
            QWTCComboBox,//下拉选择项
            QWTQTCTextBox4Button,//基本信息（例如客户选择框）
            QWTCDateTimePicker,//日期控件
            QWTCDateTimeTextBox//自定义日期控件
        }; 
        #region 字段
        /// <summary>
        /// Root of the recursive name search; controls are looked up again on each access rather
        /// than cached.
        /// </summary>
        private Control _parentControl;

        /// <summary>
        /// Parsed once in the constructor; an empty string leaves every other field at its default.
        /// </summary>
        private string _ConditionTypeStr = "";
        private string _fieldTableName = "";//字段的表
        private string _fieldName = "";//字段名
        private string _queryWinID = "";
        private QueryWinIDType _queryWinIDType;
        private FindType _findType;

        private string _lblName = "";
        /// <summary>
        /// Holds one name for a single condition and two (begin, end) for a range; stays null when
        /// the definition string is empty.
        /// </summary>
        private string[] _controlName;
        /// <summary>
        /// Empty means either that nothing has been built yet or that the inputs were blank; the
        /// WhereStr getter treats both the same.
        /// </summary>
        private string _whereStr = "";

        /// <summary>
        /// When false, MakeWhereStr returns at once, so a fragment assigned through WhereStr is
        /// used exactly as given.
        /// </summary>
        private bool _isAtuoMakeWhere = true;
        /// <summary>
        /// Compared case-insensitively with LIKE and BETWEEN; any other value, including the
        /// default "=", falls through to the equality or range logic.
        /// </summary>
        private string _operation = "=";

        #endregion

        #region 属性
        /// <summary>
        /// 查询条件字段的表名称，用于拼写where语句
        /// </summary>
        public string FieldTableName
        {
            get
            {
                return _fieldTableName;
            }
            set
            {
                _fieldTableName = value;
            }
        }
        /// <summary>
        /// 查询条件字段名，用于拼写where语句
        /// </summary>
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                _fieldName = value;
            }
        }

        /// <summary>
        /// 查询条件输入框的选择窗口ID，用于查询输入框中有选择框的控件，例如客户
        /// </summary>
        public string QueryWinID
        {
            get
            {
                return _queryWinID;
            }
            set
            {
                _queryWinID = value;
            }
        }
        /// <summary>
        /// 查询条件输入窗口的类型，例如单据类型的查询窗口中有文本框，下拉选择框（QWTCComboBox），选择框（QWTCCheckBox），有选择窗口的文本框
        /// </summary>
        public QueryWinIDType CTQueryWinIDType
        {
            get
            {
                return _queryWinIDType;
            }
            set
            {
                _queryWinIDType = value;
            }
        }
        /// <summary>
        /// 查询条件输入项的类型，例如单个输入或者区间
        /// </summary>
        public FindType CTFindType
        {
            get
            {
                return _findType;
            }
            set
            {
                _findType = value;
            }
        }
        /// <summary>
        /// 查询条件输入区对象的控件名称
        /// </summary>
        public string[] ControlName
        {
            get
            {
                return _controlName;
            }
            set
            {
                _controlName = value;
            }
        }
        /// <summary>
        /// 查询条件输入区对象的标签Label名
        /// </summary>
        public string LabelName
        {
            get
            {
                return _lblName;
            }
            set
            {
                _lblName = value;
            }
        }
        /// <summary>
        /// 查询条件的where语句，如果已经赋值则直观使用，isAtuoMakeWhere=false，否则就动态生成
        /// </summary>
        public string WhereStr
        {
            get
            {
                // Builds on first read; a fragment that comes out empty because of blank input is
                // rebuilt on every read, while a non-empty one is returned again until
                // MakeWhereStr is called or the property is cleared.
                if (_whereStr.Length == 0)
                {
                    MakeWhereStr();
                }
                return _whereStr;
            }
            set
            {
                _whereStr = value;
            }
        }
        /// <summary>
        /// 是否自动生成where语句，如果为False，则该属性不会变
        /// </summary>
        public bool IsAtuoMakeWhere
        {
            get
            {
                return _isAtuoMakeWhere;
            }
            set
            {
                _isAtuoMakeWhere = value;
            }
        }
        /// <summary>
        /// 操作符，用于builder where语句，=,like BETWEEN
        /// </summary>
        public string Operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 查询条件类
        /// </summary>
        /// <param name="parentControl">包含查询条件控件的最外层容器控件</param>
        /// <param name="ConditionTypeStr">查询条件的设置字符串，例如A.CUS_NO=Q#MF_CUST1@A</param>
        public ConditionType(Control parentControl, string ConditionTypeStr)
        {
            _ConditionTypeStr = ConditionTypeStr;
            _parentControl = parentControl;
            SetConditionType();
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 设置查询条件类型
        /// </summary>
        private void SetConditionType()
        {
            // The parse below assumes '=', '#' and '@' appear in that order, since each Substring
            // is measured between their first occurrences.
            if (_ConditionTypeStr.Length > 0)
            {
                string strTemp = "";
                // For "A.WC_NO=Q#MF_WC1@B" the text before '=' is "A.WC_NO", giving table "A" and
                // field "WC_NO"; "CUS_NEXT=B#@A" has no dot, so the field is "CUS_NEXT" and the
                // table stays empty.
                strTemp = _ConditionTypeStr.Substring(0, _ConditionTypeStr.IndexOf("="));
                if (strTemp.IndexOf(".") >= 0)
                {
                    FieldTableName = strTemp.Substring(0, strTemp.IndexOf("."));
                    FieldName = strTemp.Substring(strTemp.IndexOf(".") + 1, strTemp.Length - strTemp.IndexOf(".") - 1);
                }
                else
                {
                    FieldName = strTemp;
                }

                // Extracts the text between '=' and '#', which is "Q" in the example.
                strTemp = _ConditionTypeStr.Substring(_ConditionTypeStr.IndexOf("=") + 1, _ConditionTypeStr.IndexOf("#") - _ConditionTypeStr.IndexOf("=") - 1);
                if (strTemp == "B")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCCheckBox;
                }
                else if (strTemp == "C")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCComboBox;
                }
                else if (strTemp == "Q")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTQTCTextBox4Button;
                }
                else if (strTemp == "D")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCDateTimePicker;

                }
                else if (strTemp == "G")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCDateTimeTextBox;
                }
                else if (strTemp == "T")
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCTextBox;
                }
                else
                {
                    CTQueryWinIDType = QueryWinIDType.QWTCTextBox;
                }

                // Extracts the text between '#' and '@', which is "MF_WC1" in the example; it is
                // empty in "CUS_NEXT=B#@A".
                QueryWinID = _ConditionTypeStr.Substring(_ConditionTypeStr.IndexOf("#") + 1, _ConditionTypeStr.IndexOf("@") - _ConditionTypeStr.IndexOf("#") - 1);
                // Extracts everything after '@', which is "B" in the example, so the condition is
                // a range.
                string strFindType = _ConditionTypeStr.Substring(_ConditionTypeStr.IndexOf("@") + 1, _ConditionTypeStr.Length - _ConditionTypeStr.IndexOf("@") - 1);
                switch (strFindType)
                {
                    case "B":
                        CTFindType = FindType.FTDoubleFind;
                        break;
                    case "C":
                        CTFindType = FindType.FTSingleFindNoWarp;
                        break;
                    default:
                        CTFindType = FindType.FTSingleFind;
                        break;
                }

                // Runs last because both names are derived from FieldName and CTFindType, which
                // are set above.
                _controlName = GetControlName();
                _lblName = GetLabelName();
            }
        }
        /// <summary>
        /// 根据输入对象得到控件名
        /// </summary>
        /// <returns></returns>
        private string[] GetControlName()
        {
            string[] strs = null;
            // A range field WC_NO yields "B_WC_NO" and "E_WC_NO"; the table prefix is never part
            // of a control name.
            if (CTFindType == FindType.FTDoubleFind)
            {
                strs = new string[2];
                strs[0] = "B_" + _fieldName;
                strs[1] = "E_" + _fieldName;
            }
            else
            {
                strs = new string[1];
                strs[0] = _fieldName;
            }
            return strs;
        }
        /// <summary>
        /// 得到标签Label的名称
        /// </summary>
        /// <returns></returns>
        private string GetLabelName()
        {
            // CUS_NO gives "LBLCUS_NO"; dots are removed in case the field name contains any.
            return "LBL" + _fieldName.Replace(".", "");
        }
        /// <summary>
        /// 根据名称查找控件
        /// </summary>
        /// <param name="findName"></param>
        /// <param name="parentControl"></param>
        /// <returns></returns>
        private Control FindControl(string findName, Control parentControl)
        {
            // Searches depth first: each child's own name is checked, and if nothing has been
            // found yet, that child's subtree is searched. The result is null when no control
            // under the parent has the name.
            Control requestControl = null;
            for (int i = 0; i < parentControl.Controls.Count; i++)
            {
                if (parentControl.Controls[i].Name == findName)
                {
                    requestControl = parentControl.Controls[i];
                    break;
                }

                if (requestControl == null)
                {
                    requestControl = FindControl(findName, parentControl.Controls[i]);
                }
            }

            return requestControl;
        }
        /// <summary>
        /// 得到查询条件的区域内对象
        /// </summary>
        /// <returns></returns>
        public Control[] GetControl()
        {
            // The result has the same order and length as _controlName; a slot is null where no
            // control was found.
            Control[] controls = new Control[_controlName.Length];
            for (int i = 0; i < _controlName.Length; i++)
            {
                controls[i] = FindControl(_controlName[i], _parentControl);
            }
            return controls;
        }
        /// <summary>
        /// 查找指定控件名的控件
        /// </summary>
        /// <param name="controlName"></param>
        /// <returns></returns>
        private Control GetControl(string controlName)
        {
            Control control = null;
            control = FindControl(controlName, _parentControl);
            return control;
        }
        /// <summary>
        /// 得到控件的值
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private string GetControlValue(Control control)
        {
            // Check boxes give "T" or "F" (the first letter of True/False), combo boxes give
            // SelectedIndex as text ("-1" when nothing is selected), date controls give
            // yyyy-MM-dd, and text boxes give their raw text. A null or unlisted control gives "".
            // The order of the type tests decides which branch a control takes if it matches
            // several.
            string strValue = "";
            if (control is CCheckBox)
            {
                strValue = ((control as CCheckBox) as CheckBox).Checked.ToString().Substring(0, 1);
            }
            else if (control is CComboBox)
            {
                strValue = ((control as CComboBox) as ComboBox).SelectedIndex.ToString();
            }
            else if (control is CTextBox4Button)
            {
                strValue = (control as CTextBox4Button).Text;
            }
            else if (control is CDateTimeTextBox)
            {
                strValue = (control as CDateTimeTextBox).Text;
                if (!((string.IsNullOrEmpty(strValue))))
                {
                    // Convert.ToDateTime parses with the current culture and throws
                    // FormatException on text it cannot parse.
                    DateTime dateValue = Convert.ToDateTime(strValue);
                    strValue = dateValue.ToString("yyyy-MM-dd");
                }
            }
            else if (control is CDateTimePicker)
            {
                strValue = Convert.ToDateTime((control as CDateTimePicker).Value).ToString("yyyy-MM-dd");
            }
            else if (control is CTextBox)
            {
                strValue = (control as CTextBox).Text;
            }
            return strValue;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles quotes so a value stays inside an N'...' literal, so that it's becomes
            // it''s; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 得到查询输入对象区域的值,用DIC来存储键值对
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCondtionValue()
        {
            // Null only when the definition string was empty and no control names were derived.
            if (_controlName == null) return null;
            Control control = null;
            Dictionary<string, string> stmpValues = new Dictionary<string, string>();
            for (int i = 0; i < _controlName.Length; i++)
            {
                control = GetControl(_controlName[i]);
                // Keyed by control name, such as B_WC_NO and E_WC_NO for a range; assigning
                // through the indexer lets a repeated name overwrite the earlier value.
                stmpValues[_controlName[i]] = GetControlValue(control);
            }

            return stmpValues;
        }
        /// <summary>
        /// 生成条件的查询的where语句
        /// </summary>
        public void MakeWhereStr()
        {
            if (!_isAtuoMakeWhere)
            {
                return;
            }
            string value = "";
            string fieldTableName = "";
            // Reset first so an earlier fragment cannot remain when the current inputs produce
            // none.
            _whereStr = "";

            if (!string.IsNullOrEmpty(_fieldTableName))
            {
                fieldTableName = _fieldTableName + ".";
            }
            // 文本框为int类型的字段转型为varchar时发生错误，对CNT_NO字段单独转型
            if (_fieldName == "CNT_NO" || _fieldName.Contains("CONVERT"))
            {
                // Rewrites _fieldName itself and moves the table prefix inside, so table A gives
                // "CONVERT(VARCHAR, A.CNT_NO)" and the prefix is then dropped. A field already
                // holding CONVERT goes through here again on the next call and comes out as the
                // same text.
                if (!string.IsNullOrEmpty(fieldTableName))
                {
                    _fieldName = "CONVERT(VARCHAR, " + fieldTableName + "CNT_NO)";
                    fieldTableName = "";
                }
                else
                {
                    _fieldName = "CONVERT(VARCHAR, CNT_NO)";
                }
            }
            //地区组别的查询添加
            if (_fieldName == "COMP_NO")//组别的下拉列表
            {
                // COMP_NO produces no SQL fragment; the selected item's Value goes into
                // BilCompHelper instead (empty when nothing is selected), and _whereStr stays
                // empty. SelectedItem is cast directly to ComboBoxItem.
                CComboBox tempCom = GetControl(_controlName[0]) as CComboBox;
                
                ComboBoxItem tempval = (ComboBoxItem)tempCom.SelectedItem;
                BilCompHelper.BIl_COMP_NO = tempval == null ? "" : Convert.ToString(tempval.Value);
                return;
            }

            // Uses only the first control; a blank value adds nothing. Otherwise "AB" on A.PRD_NO
            // gives " AND A.PRD_NO LIKE N'%AB%' ".
            if (Operation.ToUpper() == "LIKE")
            {
                value = "";
                if (_controlName.Length > 0)
                {
                    value = GetControlValue(GetControl(_controlName[0]));

                    if (!string.IsNullOrEmpty(value))
                    {
                        _whereStr = " AND " + fieldTableName + _fieldName + " LIKE N'%" + SqlText(value) + "%' ";
                    }
                }
                return;
            }

            // Blank values are not skipped in this branch. With two controls the bounds come from
            // the first and second control; with one control, both bounds come from that same
            // control, so the result is an equality written as a BETWEEN.
            if (Operation.ToUpper() == "BETWEEN")
            {
                value = "";
                if (_findType == FindType.FTDoubleFind && _controlName.Length > 1)
                {
                    _whereStr = " AND " + fieldTableName + _fieldName + " BETWEEN N'" + SqlText(GetControlValue(GetControl(_controlName[0]))) + "'  " +
                        " AND N'" + SqlText(GetControlValue(GetControl(_controlName[1]))) + "'";
                    return;
                }
                else if (_controlName.Length > 1)
                {
                    _whereStr = " AND " + fieldTableName + _fieldName + " BETWEEN N'" + SqlText(GetControlValue(GetControl(_controlName[0]))) + "'  "+ 
                        " AND N'" + SqlText(GetControlValue(GetControl(_controlName[1]))) + "'";
                    return;
                }
                else
                {
                    _whereStr = " AND " + fieldTableName + _fieldName + " BETWEEN N'" + SqlText(GetControlValue(GetControl(_controlName[0]))) + "'  "+
                        " AND N'" + SqlText(GetControlValue(GetControl(_controlName[0]))) + "'";
                }
                return;
            }

            // Each bound is added only when its value is non-blank, so either end may be left
            // open. Date bounds get 00:00:00 and 23:59:59 so the whole end days are included; for
            // example, begin W1 and a blank end on A.WC_NO give " AND A.WC_NO >=N'W1' ".
            if (_findType == FindType.FTDoubleFind && _controlName.Length > 1)
            {
                value = GetControlValue(GetControl(_controlName[0]));
                if (!string.IsNullOrEmpty(value))
                {
                    if (GetControl(_controlName[0]) is CDateTimeTextBox ||
                        GetControl(_controlName[0]) is CDateTimePicker)
                    {
                        _whereStr += " AND " + fieldTableName + _fieldName + " >=N'" + SqlText(value) + " 00:00:00' ";
                    }
                    else
                    {
                        _whereStr += " AND " + fieldTableName + _fieldName + " >=N'" + SqlText(value) + "' ";
                    }
                }

                value = GetControlValue(GetControl(_controlName[1]));
                if (!string.IsNullOrEmpty(value))
                {
                    if (GetControl(_controlName[1]) is CDateTimeTextBox ||
                       GetControl(_controlName[1]) is CDateTimePicker)
                    {
                        _whereStr += " AND " + fieldTableName + _fieldName + "<=N'" + SqlText(value) + " 23:59:59'";
                    }
                    else
                    {
                        _whereStr += " AND " + fieldTableName + _fieldName + "<=N'" + SqlText(value) + "'";
                    }
                }
                return;
            }
            else
            {
                // Text values become an exact match; "C01" on A.CUS_NO gives " AND A.CUS_NO
                // =N'C01' ", the form CMQwinEditWc searches for. Date values compare
                // CONVERT(...,120), whose first ten characters are yyyy-mm-dd in SQL Server, which
                // matches the format GetControlValue produces.
                value = GetControlValue(GetControl(_controlName[0]));
                if (!string.IsNullOrEmpty(value))
                {
                    if (GetControl(_controlName[0]) is CDateTimeTextBox ||
                        GetControl(_controlName[0]) is CDateTimePicker)
                    {
                        _whereStr = " AND CONVERT(VARCHAR(10)," + fieldTableName + _fieldName + ",120) =N'" + SqlText(value) + "' ";
                    }
                    else
                    {
                        _whereStr = " AND " + fieldTableName + _fieldName + " =N'" + SqlText(value) + "' ";
                    }
                }
            }
            return;

        }
        /// <summary>
        /// The reverse of GetControlValue: "T" ticks a check box and any other value clears it. A
        /// combo box takes a numeric index, with empty meaning -1 (no selection), and
        /// Convert.ToInt16 throws on non-numeric text. An empty value blanks a date text box, but
        /// it sets a date picker to the current time because the picker always holds a date. A name
        /// that matches no control changes nothing.
        /// </summary>
        public void SetValue(string controlName, string value)
        {
            Control control = GetControl(controlName);
            if (control is CCheckBox)
            {
                if (value == "T")
                {
                    ((control as CCheckBox) as CheckBox).Checked = true;
                }
                else
                {
                    ((control as CCheckBox) as CheckBox).Checked = false;
                }
            }
            else if (control is CComboBox)
            {
                int intValue = -1;
                if (string.IsNullOrEmpty(value))
                {
                    intValue = -1;
                }
                else
                {
                    intValue = Convert.ToInt16(value);
                }
                ((control as CComboBox) as ComboBox).SelectedIndex = intValue;
            }
            else if (control is CTextBox4Button)
            {
                (control as CTextBox4Button).Text = value;
            }
            else if (control is CDateTimeTextBox)
            {
                DateTime dateValue = DateTime.Now;
                if (!string.IsNullOrEmpty(value))
                {
                    dateValue = Convert.ToDateTime(value);
                    (control as CDateTimeTextBox).Value = dateValue;
                }
                else
                {
                    (control as CDateTimeTextBox).Text = "";
                }
            }
            else if (control is CDateTimePicker)
            {
                DateTime dateValue = DateTime.Now;
                if (!string.IsNullOrEmpty(value))
                {
                    dateValue = Convert.ToDateTime(value);
                }
                (control as CDateTimePicker).Value = dateValue;
            }
            else if (control is CTextBox)
            {
                (control as CTextBox).Text = value;
            }
        }
        /// <summary>
        /// Reads through the same name search and string conversion as GetCondtionValue, so
        /// "T"/"F", indexes and yyyy-MM-dd come back as described there.
        /// </summary>
        public string GetValue(string controlName)
        {
            Control control = GetControl(controlName);

            return GetControlValue(control);
        }
        /// <summary>
        /// 清除该查询条件的内容
        /// </summary>
        public void Clear()
        {
            // Passing "" through SetValue blanks text boxes, clears check boxes, sets combo boxes
            // to -1 and sets date pickers to the current time.
            for (int i = 0; i < ControlName.Length; i++)
            {
                SetValue(ControlName[i], "");
            }
        }
        #endregion
    }
}
