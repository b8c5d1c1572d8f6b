/*
 * Keeps ConditionType objects in a dictionary keyed by field name, where each name may appear only
 * once. Items can be fetched by name or by position in enumeration order. Count and CondtionValues
 * are recomputed on every read: CondtionValues gathers the current text of every condition's
 * controls into one dictionary keyed by control name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Priratec.Windows.Forms;
using Priratec.Common.Utility;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 保持ConditionType可重复性
    /// </summary>
    class ConditionTypeCollection
    {
        #region 属性
        /// <summary>
        /// A cached copy of the dictionary size, refreshed by Add, Clear and every read of Count.
        /// </summary>
        private int _count;

        private Dictionary<string, object> _conditionCollection;
        private Dictionary<string, string> _condtionValues;//保存输入条件内容

        public int Count
        {
            get
            {
                SetCount();
                return _count;
            }
        }
        public Dictionary<string, string> CondtionValues
        {
            get
            {
                // Rebuilt from the live controls on each read, so the result reflects the inputs
                // at the moment of reading.
                SaveCondtionValue();
                return _condtionValues;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 保持ConditionType可重复性
        /// </summary>
        public ConditionTypeCollection()
        {
            _conditionCollection = new Dictionary<string, object>();
        }
        #endregion
        #region 功能函数
        /// <summary>
        /// 添加查询条件项
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="conditionType"></param>
        public void Add(string fieldName, ConditionType conditionType)
        {
            // Dictionary.Add throws ArgumentException when the field name is already present.
            _conditionCollection.Add(fieldName, conditionType);
            SetCount();
        }
        /// <summary>
        /// 判断字段名是否存在
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool IsExists(string fieldName)
        {
            if (_conditionCollection == null) return false;
            return _conditionCollection.ContainsKey(fieldName);
        }

        private ConditionType GetConditionType(string fieldName)
        {
            return (ConditionType)_conditionCollection[fieldName];
        }
        /// <summary>
        /// 根据字段名称得到条件项对象
        /// </summary>
        /// <param name="fieldName">字段名称</param>
        /// <returns></returns>
        public ConditionType this[string fieldName]
        {
            get
            {
                // Returns null for an unknown name instead of letting the dictionary throw
                // KeyNotFoundException.
                if (!IsExists(fieldName))
                {
                    return null;
                }
                return GetConditionType(fieldName);
            }
        }
        /// <summary>
        /// 根据索引得到条件项对象
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public ConditionType this[int index]
        {
            get
            {
                // Walks the entries in enumeration order up to the index; an index equal to Count,
                // or a negative one, passes this check but finds no entry, so null is returned.
                if (index > _conditionCollection.Count)
                {
                    return null;
                }
                int i = 0;
                foreach (KeyValuePair<string, object> cotype in _conditionCollection)
                {
                    if (i == index)
                    {
                        return (ConditionType)cotype.Value;
                    }
                    i++;
                }
                return null;
            }
        }
        /// <summary>
        /// 清空集合
        /// </summary>
        public void Clear()
        {
            _conditionCollection.Clear();
            SetCount();
        }
        /// <summary>
        /// 计算集合数量
        /// </summary>
        public void SetCount()
        {
            _count = _conditionCollection.Count;
        }
        /// <summary>
        /// 保存输入的内容
        /// </summary>
        public void SaveCondtionValue()
        {
            if (_conditionCollection == null)
            {
                return;
            }
            // A new dictionary on each call, so values from removed conditions do not remain; a
            // control name shared by two conditions keeps the later one's value.
            _condtionValues = new Dictionary<string, string>();
            Dictionary<string, string> cDic;
            ConditionType ct;
            foreach (KeyValuePair<string, object> co in _conditionCollection)
            {
                cDic = (co.Value as ConditionType).GetCondtionValue();
                ct = co.Value as ConditionType;
                for (int i = 0; i < ct.ControlName.Length; i++)
                {
                    _condtionValues[ct.ControlName[i]] = cDic[ct.ControlName[i]];
                }
            }
        }
        #endregion

    }
}
