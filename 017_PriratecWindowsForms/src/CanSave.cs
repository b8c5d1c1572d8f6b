/*
 * Keeps distinct string keys for unmet conditions: Set adds one, Clear removes it, and Count gives
 * how many remain.
 */
using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 可保存處理類
    /// 當所有數據滿足保存條件時才可保存
    /// </summary>
    public class CanSave
    {
        /// <summary>
        /// key 為檢查的某字段名
        /// 不滿足添加，滿足移除
        /// 單頭單身可同時使用
        /// </summary>
        private List<string> _canSave = new List<string>();
        /// <summary>
        /// Repeated Sets of one key store it once, so one Clear removes it.
        /// </summary>
        public void Set(string key)
        {
            if (!this._canSave.Contains(key))
                this._canSave.Add(key);
        }

        public void Clear(string key)
        {
            if (this._canSave.Contains(key))
                this._canSave.Remove(key);
        }

        public int Count
        {
            get { return this._canSave.Count; }
        }
    }
}
