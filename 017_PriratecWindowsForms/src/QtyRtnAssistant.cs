/*
 * Locks editing controls once rows of an edit table show returned quantities, and answers whether
 * a row's ordered quantity may be changed or the row deleted. SetQtyRtnModify records which fields
 * to check and unlocks controls it locked earlier. It then filters the body table of CommandKey's
 * EditDataSet; if any row has a positive sum of returned quantities, it marks the data set and
 * locks the given controls. The check methods read the fields saved by SetQtyRtnModify, so it must
 * run first. The methods come in a single-field form and a list form, in which QtyFieldList and
 * QtyRtnFieldsList are paired by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 數量退數助理
    /// </summary>
    public class QtyRtnAssistant
    {
        #region 固有属性
        /// <summary>
        /// Ordered-quantity column read by the single-field CheckQtyRtnModify.
        /// </summary>
        private string m_QtyField;
        /// <summary>
        /// 訂單數字段
        /// </summary>
        public string QtyField
        {
            get { return m_QtyField; }
            set { m_QtyField = value; }
        }

        /// <summary>
        /// Return-quantity columns whose values are summed. The single-field SetQtyRtnModify
        /// replaces this list with a copy of its argument.
        /// </summary>
        private List<string> m_QtyRtnFields = new List<string>();
        /// <summary>
        /// 退貨數相關字段
        /// </summary>
        public List<string> QtyRtnFields
        {
            get { return m_QtyRtnFields; }
            set { m_QtyRtnFields = value; }
        }

        /// <summary>
        /// Quantity columns for the list form; entry i pairs with QtyRtnFieldsList[i]. This starts
        /// null, so the list-form checks need the list-form SetQtyRtnModify, or this setter, to run
        /// first.
        /// </summary>
        private List<string> m_QtyFieldList;

        /// <summary>
        /// Qty分割字段
        /// </summary>
        public List<string> QtyFieldList
        {
            get { return m_QtyFieldList; }
            set { m_QtyFieldList = value; }
        }

        /// <summary>
        /// One group of return columns per entry of QtyFieldList. The list-form SetQtyRtnModify
        /// stores the caller's list itself, so later changes made by the caller show here.
        /// </summary>
        private List<List<string>> m_QtyRtnFieldsList = new List<List<string>>();
        /// <summary>
        /// 退貨數分割相關字段
        /// </summary>
        public List<List<string>> QtyRtnFieldsList
        {
            get { return m_QtyRtnFieldsList; }
            set { m_QtyRtnFieldsList = value; }
        }
        /// <summary>
        /// Holds whether the last evaluated filter matched any row; it keeps its old value when
        /// SetQtyRtnModify returns before filtering.
        /// </summary>
        private bool m_HasControlQtyRtn;
        /// <summary>
        /// CHBKEY
        /// </summary>
        public CHBKEY CommandKey
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Controls locked by SetQtyRtnReadOnly, keyed by Name, so the next SetQtyRtnModify can
        /// unlock them. Entries are never removed, so a control locked once is unlocked again by
        /// every later call.
        /// </summary>
        private Dictionary<string, Control> m_QtyRtnControls = new Dictionary<string, Control>();

        /// <summary>
        /// Supplies EditDataSet; while it is null, SetQtyRtnModify locks nothing and returns false.
        /// </summary>
        private CHBKEY _key;

        private DataAssistant m_Owner;
        #endregion

        #region 构造方法
        /// <summary>
        /// 數量退數助理
        /// </summary>
        /// <param name="owner">DataAssistant</param>
        public QtyRtnAssistant(DataAssistant owner)
        {
            m_Owner = owner;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 設定已退貨無法修改相關資料
        /// </summary>
        /// <param name="bodyTableName">身體表名稱</param>
        /// <param name="qtyField">訂單數字段</param>
        /// <param name="qtyRtnFields">退貨數字段組</param>
        /// <param name="ctrlList">無法修改的控件</param>
        public bool SetQtyRtnModify(string bodyTableName, string qtyField, string[] qtyRtnFields, List<Control> ctrlList)
        {
            // 判斷是否有此修改權力
            bool ret = false;

            // A null list returns false without recording fields or unlocking earlier controls.
            // Otherwise the list is copied to an array, and the array overload does the work.
            if (ctrlList != null)
            {
                Control[] ctrls = new Control[ctrlList.Count];

                for (int i = 0; i < ctrls.Length; i++)
                {
                    ctrls[i] = ctrlList[i];
                }
                ret = SetQtyRtnModify(bodyTableName, qtyField, qtyRtnFields, ctrls);
            }
            return ret;
        }

        /// <summary>
        /// 設定已退貨無法修改相關資料
        /// </summary>
        /// <param name="bodyTableName">身體表名稱</param>
        /// <param name="qtyField">訂單數字段</param>
        /// <param name="qtyRtnFields">退貨數字段組</param>
        /// <param name="ctrls">無法修改的控件</param>
        public bool SetQtyRtnModify(string bodyTableName, string qtyField, string[] qtyRtnFields, Control[] ctrls)
        {
            // 保存訂單數字段
            m_QtyField = qtyField;
            // 保存退貨數字段組
            m_QtyRtnFields = new List<string>();
            // The return-field array is copied, so later changes to the caller's array do not
            // affect the checks.
            foreach (string strQtyRtn in qtyRtnFields) m_QtyRtnFields.Add(strQtyRtn);

            // 還原之前設定的控件
            foreach (KeyValuePair<string, Control> qtyRtnControl in m_QtyRtnControls)
            {
                // Unlocks before evaluating, so controls stay editable when the new data has no
                // returns or the key is missing. Passing rollback also bypasses the early-return
                // guards in SetQtyRtnReadOnly.
                SetQtyRtnReadOnly(qtyRtnControl.Value, false, true);
            }

            // 判斷是否有此修改權力
            if (_key != null && _key.EditDataSet.ExtendedProperties["CAN_MODIFY"] != null)
            {
                // 取得編輯身體表
                DataTable dataBodyTable = _key.EditDataSet.Tables[bodyTableName];

                // 檢查退貨退量數量
                string checkText = "";
                // Builds a DataTable.Select filter that sums the return columns, treating nulls as
                // zero. For example, RTN_QTY and LOSS_QTY give
                // ISNULL(RTN_QTY,0)+ISNULL(LOSS_QTY,0)>0.
                foreach (string strQtyRtn in m_QtyRtnFields)
                {
                    if (!string.IsNullOrEmpty(checkText))
                    {
                        checkText += "+";
                    }
                    checkText += string.Format("ISNULL({0},0)",strQtyRtn);
                }
                checkText += ">0";

                // 如果退貨或退量不為NULL及都是零者
                DataRow[] drExist = dataBodyTable.Select(checkText);

                // 以有退貨或退量資料者不可重新退數, 除非解除
                if (m_HasControlQtyRtn = drExist.Length > 0)
                {
                    // 原始資料 KEY_QTY_RTN_MODIFY >> T
                    _key.EditDataSet.ExtendedProperties["QTY_RTN_MODIFY"] = "T";

                    // 設定檢查退數量的欄位為不可輸入
                    foreach (Control ctrl in ctrls)
                    {
                        // Controls that are already read-only or disabled are left alone and not
                        // recorded, so the later unlock does not free controls locked by other
                        // code.
                        SetQtyRtnReadOnly(ctrl, true, false);
                    }
                    return true;
                }
            }
            // Reached when nothing was locked. A QTY_RTN_MODIFY value set by an earlier call is
            // not reset here.
            return false;
        }

        /// <summary>
        /// 設定已退貨無法修改相關資料
        /// </summary>
        /// <param name="bodyTableName">身體表名稱</param>
        /// <param name="qtyFieldList">訂單數字段組</param>
        /// <param name="qtyRtnFieldsList">退貨數字段組列表</param>
        /// <param name="ctrls">無法修改的控件</param>
        public bool SetQtyRtnModify(string bodyTableName, string[] qtyFieldList, List<List<string>> qtyRtnFieldsList, Control[] ctrls)
        {
            // 保存訂單數字段
            m_QtyFieldList = new List<string>();
            foreach (string strQtyRtn in qtyFieldList) m_QtyFieldList.Add(strQtyRtn);
            // 保存退貨數字段組
            m_QtyRtnFieldsList = qtyRtnFieldsList;

            // 還原之前設定的控件
            foreach (KeyValuePair<string, Control> qtyRtnControl in m_QtyRtnControls)
            {
                SetQtyRtnReadOnly(qtyRtnControl.Value, false, true);
            }

            // 判斷是否有此修改權力
            if (_key != null && _key.EditDataSet.ExtendedProperties["CAN_MODIFY"] != null)
            {
                // 取得編輯身體表
                DataTable dataBodyTable = _key.EditDataSet.Tables[bodyTableName];

                // Groups are tested in order. The first group with any matching row locks the
                // controls and ends the method, and later groups are not evaluated.
                foreach (List<string> qtyRtnFields in m_QtyRtnFieldsList)
                {
                    // 檢查退貨退量數量
                    string checkText = "";

                    foreach (string strQtyRtn in qtyRtnFields)
                    {
                        if (!string.IsNullOrEmpty(checkText))
                        {
                            checkText += "+";
                        }
                        checkText += string.Format("ISNULL({0},0)",strQtyRtn);
                    }
                    checkText += ">0";

                    // 如果退貨或退量不為NULL及都是零者
                    DataRow[] drExist = dataBodyTable.Select(checkText);

                    // 以有退貨或退量資料者不可重新退數, 除非解除
                    if (m_HasControlQtyRtn = drExist.Length > 0)
                    {
                        // 原始資料 KEY_QTY_RTN_MODIFY >> T
                        _key.EditDataSet.ExtendedProperties["QTY_RTN_MODIFY"] = "T";

                        // 設定檢查退數量的欄位為不可輸入
                        foreach (Control ctrl in ctrls)
                        {
                            SetQtyRtnReadOnly(ctrl, true, false);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 檢查是否可修改數量
        /// </summary>
        /// <param name="dataRow">主表行</param>
        /// <param name="prdNoField">料號字段</param>
        /// <param name="unitField">單別字段</param>
        /// <returns>是否可修改</returns>
        public bool CheckQtyRtnModify(DataRow dataRow, string prdNoField, string unitField)
        {
            // 訂單數量
            decimal qty = 0;

            // An empty quantity cell leaves qty at zero, so any positive return total makes the
            // row unmodifiable.
            if (!string.IsNullOrEmpty(dataRow[m_QtyField].ToString()))
            {
                qty = Convert.ToDecimal(dataRow[m_QtyField]);

                #region 箱數處理
                string prdNo = dataRow[prdNoField].ToString();

                string unit = dataRow[unitField].ToString();

                // Looks the product up by prdNo in the local PRDT data. When the product is found
                // and the unit is 2 or 3, qty is multiplied by its PK2_QTY or PK3_QTY column
                // before the comparison. Any other unit, a missing product or an empty factor
                // leaves qty unscaled.
                DataAssistant PRDT_Helper = new DataAssistant();

                // 取得貨品檔
                DataRow drPRDT = PRDT_Helper.LocalDataAssistant("PRDT").Find(prdNo);

                if (drPRDT != null)
                {
                    // 2(大箱)
                    // 3(中箱)
                    // 4(小箱)
                    if (unit == "2" || unit == "3")
                    {
                        if (!string.IsNullOrEmpty(drPRDT["PK" + unit + "_QTY"].ToString()))
                        {
                            qty = qty * Convert.ToDecimal(drPRDT["PK" + unit + "_QTY"]);
                        }
                    }
                }
                #endregion
            }

            // 退貨量
            decimal qtyRtn = 0;

            foreach (string strQtyRtn in m_QtyRtnFields)
            {
                if (!string.IsNullOrEmpty(dataRow[strQtyRtn].ToString()))
                {
                    qtyRtn += Convert.ToDecimal(dataRow[strQtyRtn]);
                }
            }

            // For example, qty 3 with unit 2 and PK2_QTY 12 gives 36: returns of 40 yield false,
            // while returns of 30 or zero yield true.
            if (qtyRtn > 0 && qty < qtyRtn)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 檢查是否可修改數量
        /// </summary>
        /// <param name="dataRow">主表行</param>
        /// <param name="prdNoField">料號字段</param>
        /// <param name="unitField">單別字段</param>
        /// <returns>是否可修改</returns>
        public bool CheckQtyRtnModify(DataRow dataRow, string prdNoField, string unitField, string _qtyfil)
        {
            // A field not in QtyFieldList is always allowed. Otherwise its return group is taken
            // from the same index in QtyRtnFieldsList, and the check matches the single-field
            // overload.
            if (m_QtyFieldList.Contains(_qtyfil))
            {
                // 訂單數量
                decimal qty = 0;

                if (!string.IsNullOrEmpty(dataRow[_qtyfil].ToString()))
                {
                    qty = Convert.ToDecimal(dataRow[_qtyfil]);
                    #region 箱數處理
                    string prdNo = dataRow[prdNoField].ToString();

                    string unit = dataRow[unitField].ToString();

                    DataAssistant PRDT_Helper = new DataAssistant();

                    // 取得貨品檔
                    DataRow drPRDT = PRDT_Helper.LocalDataAssistant("PRDT").Find(prdNo);

                    if (drPRDT != null)
                    {
                        // 2(大箱)
                        // 3(中箱)
                        // 4(小箱)
                        if (unit == "2" || unit == "3")
                        {
                            if (!string.IsNullOrEmpty(drPRDT["PK" + unit + "_QTY"].ToString()))
                            {
                                qty = qty * Convert.ToDecimal(drPRDT["PK" + unit + "_QTY"]);
                            }
                        }
                    }
                    #endregion
                }

                // 退貨量
                decimal qtyRtn = 0;

                foreach (string strQtyRtn in m_QtyRtnFieldsList[m_QtyFieldList.IndexOf(_qtyfil)])
                {
                    if (!string.IsNullOrEmpty(dataRow[strQtyRtn].ToString()))
                    {
                        qtyRtn += Convert.ToDecimal(dataRow[strQtyRtn]);
                    }
                }
                if (qtyRtn > 0 && qty < qtyRtn)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 檢查是否可刪除資料行
        /// </summary>
        /// <param name="dataRow">資料行</param>
        /// <returns>是否可刪除</returns>
        public bool CheckQtyRtnDelete(DataRow dataRow)
        {
            // 退貨數量
            decimal qtyRtn = 0;

            // Any positive return total blocks deletion. Empty cells count as zero, and an empty
            // QtyRtnFields list always allows deletion.
            foreach (string strQtyRtn in m_QtyRtnFields)
            {
                if (!string.IsNullOrEmpty(dataRow[strQtyRtn].ToString()))
                {
                    qtyRtn += Convert.ToDecimal(dataRow[strQtyRtn]);
                }
            }

            // 可刪除
            if (qtyRtn > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 檢查是否可刪除資料行
        /// </summary>
        /// <param name="dataRow">資料行</param>
        /// <returns>是否可刪除</returns>
        public bool CheckQtyRtnDelete(DataRow dataRow, string _qtyfil)
        {
            // Fields outside QtyFieldList are always deletable; otherwise the paired return group
            // decides, as in the single-field overload.
            if (m_QtyFieldList.Contains(_qtyfil))
            {
                // 退貨數量
                decimal qtyRtn = 0;

                foreach (string strQtyRtn in m_QtyRtnFieldsList[m_QtyFieldList.IndexOf(_qtyfil)])
                {
                    if (!string.IsNullOrEmpty(dataRow[strQtyRtn].ToString()))
                    {
                        qtyRtn += Convert.ToDecimal(dataRow[strQtyRtn]);
                    }
                }

                // 可刪除
                if (qtyRtn > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 更改QtyRtnReadOnly屬性
        /// </summary>
        /// <param name="ctrl">修改ReadOnly屬性控件</param>
        /// <param name="readOnly">是否唯讀</param>
        /// <param name="rollback">解除原始設定</param>
        public void SetQtyRtnReadOnly(Control ctrl, bool readOnly, bool rollback)
        {
            // When rollback is false, a control that is already read-only or disabled is skipped
            // and not recorded; when it is true, readOnly is applied unconditionally. TextBox and
            // CTextBox4Button use ReadOnly, and the latter also toggles its Button; the other
            // handled types use Enabled = !readOnly.
            if (ctrl is TextBox)
            {
                // 判斷是否已為ReadOnly
                if ((ctrl as TextBox).ReadOnly && !rollback)
                {
                    return;
                }
                (ctrl as TextBox).ReadOnly = readOnly;
            }
            else if (ctrl is ComboBox)
            {
                // 判斷是否已為ReadOnly
                if (!(ctrl as ComboBox).Enabled && !rollback)
                {
                    return;
                }
                (ctrl as ComboBox).Enabled = !readOnly;
            }
            else if (ctrl is CTextBox4Button)
            {
                // 判斷是否已為ReadOnly
                if ((ctrl as CTextBox4Button).ReadOnly && !rollback)
                {
                    return;
                }
                (ctrl as CTextBox4Button).ReadOnly = readOnly;
                (ctrl as CTextBox4Button).Button.Enabled = !readOnly;
            }
            else if (ctrl is DateTimePicker)
            {
                // 判斷是否可用設定
                if (!(ctrl as DateTimePicker).Enabled && !rollback)
                {
                    return;
                }
                (ctrl as DateTimePicker).Enabled = !readOnly;
            }
            else if (ctrl is Button)
            {
                // 判斷是否可用設定
                if (!(ctrl as Button).Enabled && !rollback)
                {
                    return;
                }
                (ctrl as Button).Enabled = !readOnly;
            }
            else if (ctrl is CheckBox)
            {
                // 判斷是否可用設定
                if (!(ctrl as CheckBox).Enabled && !rollback)
                {
                    return;
                }
                (ctrl as CheckBox).Enabled = !readOnly;
            }
            else
            {
                // Other control types are neither changed nor recorded.
                return;
            }

            // Only locking calls record the control, and a repeated name keeps the control
            // registered first.
            if (!rollback)
            {
                if (!m_QtyRtnControls.ContainsKey(ctrl.Name))
                {
                    m_QtyRtnControls.Add(ctrl.Name, ctrl);
                }
            }
        }
        #endregion
    }
}
