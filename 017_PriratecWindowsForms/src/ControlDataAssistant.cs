/*
 * Captures the current values of input controls under a form or user control into one delimited
 * string of name=value entries, and later parses such a string back and applies it to controls
 * with matching names. SaveControlData and LoadControlData hand the string to a property data
 * helper under a key derived from the owner's name. The ByMemory pair returns or accepts the
 * string directly, without any helper. GetControlValue and SetControlValue walk the control tree
 * recursively with matching type dispatch. Both skip any control whose name is in Dict, so the
 * same exclusions apply in both directions.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 控件數據助理
    /// </summary>
    public class ControlDataAssistant
    {
        #region 固有属性
        /// <summary>
        /// Store that receives and persists the serialized string. It is picked in the constructors
        /// and stays null when the owner's host is neither a CMForm nor a CUserControl; in that
        /// case SaveControlData and LoadControlData do nothing.
        /// </summary>
        private Priratec.Windows.Forms.Helpers.CPropertyDataHelper _propertyDataHelper;

        /// <summary>
        /// Format for the default storage key: an owner named frmOrder yields the key CV_frmOrder,
        /// used when no saveKey is passed.
        /// </summary>
        private const string CTRL_VALUE_KEY = "CV_{0}";

        /// <summary>
        /// Separator written in front of every entry. A saved string therefore begins with it, and
        /// splitting yields an empty first piece that the parsers skip.
        /// </summary>
        private const char CTRL_VALUE_KEY_SPLIT_CHAR = '\u000B';

        /// <summary>
        /// Supplies, through its Owner, the root control whose tree is saved and loaded and whose
        /// Name forms the default key.
        /// </summary>
        private DataAssistant m_Owner;

        private bool withPGM;
        /// <summary>
        /// 保存时需要包含程式
        /// </summary>
        public bool WithPGM
        {
            get { return withPGM; }
            set { withPGM = value; }
        }

        /// <summary>
        /// Names of controls to leave out of both saving and loading; a listed container is skipped
        /// together with all its children. Setting this to null turns the exclusion off, and every
        /// control is processed.
        /// </summary>
        private Dictionary<string, object> _dict = new Dictionary<string, object>();
        /// <summary>
        /// 字典1
        /// </summary>
        public Dictionary<string, object> Dict
        {
            get { return _dict; }
            set { _dict = value; }
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 数据助理控件
        /// </summary>
        /// <param name="owner">数据助理</param>
        public ControlDataAssistant(DataAssistant owner)
        {
            // The helper comes from the owner's host: a CMForm or CUserControl host shares its own
            // PropertyDataHelper, and any other host leaves the helper null.
            m_Owner = owner;
            if (m_Owner.Owner is CMForm)
            {
                _propertyDataHelper = (m_Owner.Owner as CMForm).PropertyDataHelper;
            }
            else if (m_Owner.Owner is CUserControl)
            {
                _propertyDataHelper = (m_Owner.Owner as CUserControl).PropertyDataHelper;
            }
        }

        /// <summary>
        /// 数据助理控件
        /// </summary>
        /// <param name="owner">数据助理</param>
        public ControlDataAssistant(CUserControl owner)
        {
            // Uses the user control's own DataAssistant, so the root tree and default key come
            // from that assistant's Owner.
            m_Owner = owner.DataAssistant;

            // A CReportKEY key control takes priority as the store; otherwise the user control's
            // own helper is used.
            if (owner.KeyControl != null && owner.KeyControl is CReportKEY)
            {
                _propertyDataHelper = (owner.KeyControl as CReportKEY).PropertyDataHelper;
            }
            else
            {
                _propertyDataHelper = owner.PropertyDataHelper;
            }
        }
        #endregion

        #region IO操作方法
        /// <summary>
        /// 保存控件數據
        /// </summary>
        /// <param name="withPGM">設定時必須程式名稱</param>
        /// <param name="saveKey">(非必要指定)保存KEY值, 不給值將會預設用Control名稱</param>
        public void SaveControlData(bool withPGM, string saveKey = null)
        {
            //如果保存数据的容器不为空
            if (_propertyDataHelper != null)
            {
                // Builds the full string before touching the store. For example, a TextBox txtNo
                // holding A01 and a checked CheckBox chkAll give
                // separator+txtNo=A01+separator+chkAll=T.
                StringBuilder newControlValueString = new StringBuilder();
                // 取得Control的值
                GetControlValue(m_Owner.Owner, newControlValueString);

                // A non-empty saveKey overrides the CV_ key, so one owner can keep several saved
                // sets. LoadControlData must be given the same key and the same withPGM choice to
                // find the data.
                string keyStr = string.IsNullOrEmpty(saveKey) ? string.Format(ControlDataAssistant.CTRL_VALUE_KEY, m_Owner.Owner.Name) : saveKey;
                // 取得指定的資料
                if (!withPGM)
                {
                    _propertyDataHelper.SetNonPGMPropertyData(keyStr, newControlValueString.ToString());
                }
                else
                {
                    // Both branches only set the value in the helper; the SavePropertyData call
                    // after them is what persists it. LoadControlData reads it back with the
                    // getter that matches the same withPGM choice.
                    _propertyDataHelper.SetPropertyData(keyStr, newControlValueString.ToString());
                }
                //保存当前属性
                _propertyDataHelper.SavePropertyData();
            }
        }

        /// <summary>
        /// 载入控件數據
        /// </summary>
        /// <param name="withPGM">設定時必須程式名稱</param>
        /// <param name="saveKey">(非必要指定)保存KEY值, 不給值將會預設用Control名稱</param>
        public void LoadControlData(bool withPGM, string saveKey = null)
        {
            //如果保存数据的容器不为空
            if (_propertyDataHelper != null)
            {
                // 設定控件數據
                string keyStr= string.IsNullOrEmpty(saveKey) ? string.Format(ControlDataAssistant.CTRL_VALUE_KEY, m_Owner.Owner.Name) : saveKey;

                // Convert.ToString turns a missing (null) value into an empty string, so a key
                // that was never saved leaves all controls unchanged.
                string controlValueString = "";
                // 取得指定的資料
                if (!withPGM)
                {
                    controlValueString = Convert.ToString(_propertyDataHelper.GetNonPGMPropertyData(keyStr));
                }
                else
                {
                    controlValueString = Convert.ToString(_propertyDataHelper.GetPropertyData(keyStr));
                }

                if (!string.IsNullOrEmpty(controlValueString))
                {
                    Dictionary<string, string> controlValueDictionary = new Dictionary<string, string>();

                    // Each piece is one name=value entry; empty pieces, such as the one before the
                    // leading separator, are ignored.
                    foreach (string controlKeyValueString in controlValueString.Split
                        ((char)ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR))
                    {
                        if (!string.IsNullOrEmpty(controlKeyValueString))
                        {
                            // Only the first '=' splits name from value, so a value that contains
                            // '=' is kept whole. An entry is dropped when '=' is its first
                            // character (empty name) or its last (empty value); for example,
                            // txtNo= is ignored and that TextBox keeps its current text.
                            int indexOfEqual = controlKeyValueString.IndexOf('=');
                            // 左邊表示控件的名稱
                            if (indexOfEqual > 0 && indexOfEqual < controlKeyValueString.Length - 1)
                            {
                                string controlNameString = controlKeyValueString.Substring(0, indexOfEqual);
                                // 右邊為控件的值
                                string controlValueValueString =
                                    controlKeyValueString.Substring(indexOfEqual + 1);

                                // Indexer assignment means a name repeated in the string keeps its
                                // last value instead of throwing.
                                controlValueDictionary[controlNameString] = controlValueValueString;
                            }
                        }
                    }
                    // Values are applied only to controls found in the tree; dictionary names with
                    // no matching control are ignored.
                    SetControlValue(m_Owner.Owner, controlValueDictionary);
                }
            }
        }

        /// <summary>
        /// Mirror of GetControlValue: it dispatches on control type and reads the same keys that
        /// the matching Get branch writes. Controls with no entry keep their current value.
        /// </summary>
        private void SetControlValue(Control parent, Dictionary<string, string> controlValueDictionary)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // 判定是否存在,只做存在的動作
                if (Dict == null || !Dict.ContainsKey(ctrl.Name))
                {
                    // FilterControl and DateFilter store several properties under the control name
                    // plus a suffix; for example, fltPrd becomes fltPrdStartText and
                    // fltPrdEndText. They are tested before the generic types and are not recursed
                    // into.
                    if (ctrl is Priratec.Windows.Forms.FilterControl)
                    {
                        Priratec.Windows.Forms.FilterControl filterControl = ctrl as Priratec.Windows.Forms.FilterControl;

                        if (controlValueDictionary.ContainsKey(ctrl.Name + "MulVisible"))
                        {
                            // Booleans are saved as T or F; anything other than T loads as false.
                            filterControl.MulVisible = (controlValueDictionary[ctrl.Name + "MulVisible"] == "T");
                        }
                        if (controlValueDictionary.ContainsKey(ctrl.Name + "StartText"))
                        {
                            filterControl.StartText = controlValueDictionary[ctrl.Name + "StartText"];
                        }
                        if (controlValueDictionary.ContainsKey(ctrl.Name + "EndText"))
                        {
                            filterControl.EndText = controlValueDictionary[ctrl.Name + "EndText"];
                        }
                        if (controlValueDictionary.ContainsKey(ctrl.Name + "MulText"))
                        {
                            filterControl.MulText = controlValueDictionary[ctrl.Name + "MulText"];
                        }
                    }
                    else if (ctrl is Priratec.Windows.Forms.DateFilter)
                    {
                        Priratec.Windows.Forms.DateFilter dateFilter = ctrl as Priratec.Windows.Forms.DateFilter;

                        if (controlValueDictionary.ContainsKey(ctrl.Name + "StartDateText"))
                        {
                            dateFilter.StartDateText = controlValueDictionary[ctrl.Name + "StartDateText"];
                        }
                        if (controlValueDictionary.ContainsKey(ctrl.Name + "EndDateText"))
                        {
                            dateFilter.EndDateText = controlValueDictionary[ctrl.Name + "EndDateText"];
                        }
                    }
                    else if (ctrl is TextBox)
                    {
                        if (controlValueDictionary.ContainsKey(ctrl.Name))
                        {
                            (ctrl as TextBox).Text = controlValueDictionary[ctrl.Name];
                        }
                    }
                    else if (ctrl is CTextBox4Button)
                    {
                        if (controlValueDictionary.ContainsKey(ctrl.Name))
                        {
                            (ctrl as CTextBox4Button).Text = controlValueDictionary[ctrl.Name];
                        }
                    }
                    else if (ctrl is CheckBox)
                    {
                        if (controlValueDictionary.ContainsKey(ctrl.Name))
                        {
                            (ctrl as CheckBox).Checked = (controlValueDictionary[ctrl.Name] == "T");
                        }
                    }
                    else if (ctrl is ComboBox)
                    {
                        // A ComboBox named lstBill is never restored. The saved value is a
                        // SelectedIndex, and an index that is not below the current item count is
                        // ignored, so a list with fewer items than at save time keeps its
                        // selection. A saved -1 clears the selection.
                        if (controlValueDictionary.ContainsKey(ctrl.Name) && ctrl.Name != "lstBill")
                        {
                            int selectedIndex = Convert.ToInt32(controlValueDictionary[ctrl.Name]);
                            if (selectedIndex < (ctrl as ComboBox).Items.Count)
                            {
                                (ctrl as ComboBox).SelectedIndex = selectedIndex;
                            }
                        }
                    }
                    else if (ctrl is DateTimePicker)
                    {
                        // tag 屬性為 _REPORT_CONDI_ 者不載入
                        if (controlValueDictionary.ContainsKey(ctrl.Name) && (ctrl.Tag == null || (ctrl.Tag.ToString() != "_REPORT_CONDI_")))
                        {
                            (ctrl as DateTimePicker).Text = controlValueDictionary[ctrl.Name];
                        }
                    }
                    else if (ctrl is CDateTimeTextBox)
                    {
                        if (controlValueDictionary.ContainsKey(ctrl.Name))
                        {
                            (ctrl as CDateTimeTextBox).Text = controlValueDictionary[ctrl.Name];
                        }
                    }
                    else if (ctrl is RadioButton)
                    {
                        if (controlValueDictionary.ContainsKey(ctrl.Name))
                        {
                            (ctrl as RadioButton).Checked = (controlValueDictionary[ctrl.Name] == "T");
                        }
                    }
                    else
                    {
                        // Any other type is treated as a possible container and searched for
                        // children.
                        Type ctrlType = ctrl.GetType();

                        // These types are excluded from recursion: those whose direct base class
                        // is CDataGrid or CAssistantForm, and the exact types CDBKEY, CHBKEY,
                        // CReportKEY and CMImageShow. The BaseType test looks only one level up,
                        // so a class two levels below CDataGrid is still recursed into.
                        // GetControlValue uses the identical list, so both directions see the same
                        // controls.
                        if (ctrlType.BaseType != typeof(CDataGrid) &&
                            ctrlType.BaseType != typeof(CAssistantForm) &&
                            ctrlType != typeof(CDBKEY) &&
                            ctrlType != typeof(CHBKEY) &&
                            ctrlType != typeof(CReportKEY) &&
                            ctrlType != typeof(CMImageShow))
                        {
                            // Only controls that have children are descended into.
                            if (ctrl.Controls.Count > 0)
                            {
                                SetControlValue(ctrl, controlValueDictionary);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one separator-prefixed entry per recognised control into the shared builder,
        /// visiting parent's tree depth first in Controls order, so nested controls join the same
        /// flat string.
        /// </summary>
        private void GetControlValue(Control parent, StringBuilder controlValueString)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // 判定是否存在,只做存在的動作
                if (Dict == null || !Dict.ContainsKey(ctrl.Name))
                {
                    if (ctrl is Priratec.Windows.Forms.FilterControl)
                    {
                        Priratec.Windows.Forms.FilterControl filterControl = ctrl as Priratec.Windows.Forms.FilterControl;

                        // MulVisible is always written, while each text property is written only
                        // when non-empty. On load, a missing text entry leaves the current text as
                        // it is rather than clearing it.
                        controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                            "MulVisible=" + (filterControl.MulVisible? "T" : "F"));
                        if (!string.IsNullOrEmpty(filterControl.StartText))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                                "StartText=" + filterControl.StartText);
                        }
                        if (!string.IsNullOrEmpty(filterControl.EndText))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                                "EndText=" + filterControl.EndText);
                        }
                        if (!string.IsNullOrEmpty(filterControl.MulText))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                                "MulText=" + filterControl.MulText);
                        }
                    }
                    else if (ctrl is Priratec.Windows.Forms.DateFilter)
                    {
                        Priratec.Windows.Forms.DateFilter dateFilter = ctrl as Priratec.Windows.Forms.DateFilter;

                        if (!string.IsNullOrEmpty(dateFilter.StartDateText))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                                "StartDateText=" + dateFilter.StartDateText);
                        }
                        if (!string.IsNullOrEmpty(dateFilter.EndDateText))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name +
                                "EndDateText=" + dateFilter.EndDateText);
                        }
                    }
                    else if (ctrl is TextBox)
                    {
                        TextBox textBox = ctrl as TextBox;

                        if (!string.IsNullOrEmpty(textBox.Text))
                        {
                            // Empty text is not saved, so restoring never blanks a TextBox that
                            // currently has text.
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" + (ctrl as TextBox).Text);
                        }
                    }
                    else if (ctrl is CTextBox4Button)
                    {
                        CTextBox4Button textBox = ctrl as CTextBox4Button;

                        if (!string.IsNullOrEmpty(textBox.Text))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" + (ctrl as CTextBox4Button).Text);
                        }
                    }
                    else if (ctrl is CheckBox)
                    {
                        // Checked.ToString() gives True or False, and its first letter yields the
                        // T or F that SetControlValue compares against.
                        controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" +
                            (ctrl as CheckBox).Checked.ToString().Substring(0, 1));
                    }
                    else if (ctrl is ComboBox)
                    {
                        // Saves the index, not the text; no selection is written as -1.
                        controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" +
                            (ctrl as ComboBox).SelectedIndex);
                    }
                    else if (ctrl is CDateTimeTextBox)
                    {
                        // CDateTimeTextBox text is written even when empty, producing an entry
                        // such as dtFrom= that the parser then discards. Here it is tested before
                        // DateTimePicker, while SetControlValue tests DateTimePicker first.
                        controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" +
                            (ctrl as CDateTimeTextBox).Text);
                    }
                    else if (ctrl is DateTimePicker)
                    {
                        DateTimePicker dateTimePicker = ctrl as DateTimePicker;

                        if (!string.IsNullOrEmpty(dateTimePicker.Text))
                        {
                            controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" +
                                (ctrl as DateTimePicker).Text);
                        }
                    }
                    else if (ctrl is RadioButton)
                    {
                        RadioButton radioButton = ctrl as RadioButton;

                        // Every RadioButton in a group is written separately, so on load each one
                        // gets its own state back.
                        controlValueString.Append(ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR + ctrl.Name + "=" +
                            radioButton.Checked.ToString().Substring(0, 1));
                    }
                    else
                    {
                        Type ctrlType = ctrl.GetType();

                        if (ctrlType.BaseType != typeof(CDataGrid) &&
                            ctrlType.BaseType != typeof(CAssistantForm) &&
                            ctrlType != typeof(CDBKEY) &&
                            ctrlType != typeof(CHBKEY) &&
                            ctrlType != typeof(CReportKEY) &&
                            ctrlType != typeof(CMImageShow))
                        {
                            // The same builder is passed down, so entries from nested containers
                            // land in one flat string with no path information; names must be
                            // distinct across the whole tree to restore correctly.
                            if (ctrl.Controls.Count > 0)
                            {
                                GetControlValue(ctrl, controlValueString);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 載入指定控件數據
        /// </summary>
        /// <param name="conditionStr">條件字串</param>
        /// <param name="ctrl">控件</param>
        public void LoadControlDataByMemory(string conditionStr, Control ctrl)
        {
            // Parses a string produced by SaveControlDataByMemory exactly as LoadControlData does,
            // but applies it to the given control's tree without any store.
            string controlValueString = conditionStr;

            if (!string.IsNullOrEmpty(controlValueString))
            {
                Dictionary<string, string> controlValueDictionary = new Dictionary<string, string>();

                foreach (string controlKeyValueString in controlValueString.Split(
                    (char)ControlDataAssistant.CTRL_VALUE_KEY_SPLIT_CHAR))
                {
                    if (!string.IsNullOrEmpty(controlKeyValueString))
                    {
                        int indexOfEqual = controlKeyValueString.IndexOf('=');
                        // 左邊表示控件的名稱
                        if (indexOfEqual > 0 && indexOfEqual < controlKeyValueString.Length - 1)
                        {
                            string controlNameString = controlKeyValueString.Substring(0, indexOfEqual);
                            // 右邊為控件的值
                            string controlValueValueString =
                                controlKeyValueString.Substring(indexOfEqual + 1);
                            controlValueDictionary[controlNameString] = controlValueValueString;
                        }
                    }
                }
                // Dict exclusions still apply here.
                SetControlValue(ctrl, controlValueDictionary);
            }
        }

        /// <summary>
        /// 儲存指定控件數據
        /// </summary>
        /// <param name="ctrl">控件</param>
        /// <returns>儲存字串</returns>
        public StringBuilder SaveControlDataByMemory(Control ctrl)
        {
            // No store is read or written. The builder itself is returned; callers pass its
            // ToString() to LoadControlDataByMemory to restore the values.
            StringBuilder newControlValueString = new StringBuilder();
            // 取得Control的值
            GetControlValue(ctrl, newControlValueString);
            return newControlValueString;
        }
        #endregion
    }
}
