using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 页集合
	/// </summary>
	[Serializable]
	public sealed class CAssistantFormCollection : CCollectionWithEvents
	{
        private Dictionary<string, int> m_HashTable = new Dictionary<string, int>();
        /// <summary>
        /// 添加一项
        /// </summary>
        /// <param name="value">项</param>
        /// <returns>添加的项</returns>
        public CAssistantForm Add(CAssistantForm value) {
            // 将此值添加到 CAssistantFormCollection 实例的末尾。
            int index = this.List.Add(value);
            this.m_HashTable[value.Name] = index;
            // 返回添加进去的对象
            return value;
        }
        /// <summary>
        /// 向集合添加列数组。
        /// </summary>
        /// <param name="values">数据项集合</param>
        public void AddRange(CAssistantForm[] values) {
            // 遍历传入值集合
            for(int i = 0; i < values.Length; i++) {
                // 使用 Add(CAssistantForm) 方法添加项
                this.Add(values[i]);
            }
        }
        /// <summary>
        /// 移除指定的数据列
        /// </summary>
        /// <param name="value">要移除的数据项</param>
        public void Remove(CAssistantForm value) {
            // 移除指定的项。
            this.List.Remove(value);

            // 重构 Hashtable
            this.m_HashTable.Clear();
            for (int i = 0; i < this.List.Count; i++) {
                this.m_HashTable[(this.List[i] as CAssistantForm).Name] = i;
            }
        }
        /// <summary>
        /// 根据指定索引插入一项数据。
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="value">要插入的项</param>
        public void Insert(int index, CAssistantForm value) {
            // 使用指定的类型化 CAssistantForm 实例。
            this.List.Insert(index, value);

            // 重构 Hashtable
            this.m_HashTable.Clear();
            for (int i = 0; i < this.List.Count; i++) {
                this.m_HashTable[(this.List[i] as CAssistantForm).Name] = i;
            }
        }
        /// <summary>
        /// 确定 CAssistantFormCollection 是否包含特定的 CAssistantForm 实例。
        /// </summary>
        /// <param name="value">要在 CAssistantFormCollection 中定位的对象</param>
        /// <returns>如果找到 true，否则为 false</returns>
        public bool Contains(CAssistantForm value) {
            // 如果 value 在该集合中，则为 true；否则为 false。
            return this.List.Contains(value);
        }
        /// <summary>
        /// 确定 CAssistantFormCollection 是否包含特定的 CAssistantForm 实例。
        /// </summary>
        /// <param name="name">要在 CAssistantFormCollection 中定位的对象名称</param>
        /// <returns>如果找到 true，否则为 false</returns>
        public bool Contains(string name) {
            // 如果 value 在该集合中，则为 true；否则为 false。
            return this.m_HashTable.ContainsKey(name);
        }
        /// <summary>
        /// 返回指定索引处的 CAssistantForm。
        /// </summary>
        public CAssistantForm this[int index] {
            get {
                // 返回 index 处的元素。
                return (CAssistantForm)this.List[index];
            }
        }
        /// <summary>
        /// 返回指定 Name 处的 CAssistantForm。
        /// </summary>
        /// <param name="name">要查找的辅助窗体名称</param>
        public CAssistantForm this[string name] {
            get {
                if (this.m_HashTable.ContainsKey(name)) {
                    return (CAssistantForm)this.List[this.m_HashTable[name]];
                } else {
                    return null;
                }
            }
        }
        /// <summary>
        /// 搜索 CAssistantForm 并返回它从零开始的索引。
        /// </summary>
        /// <param name="value">要定位在 CAssistantFormCollection 中的对象</param>
        /// <returns>如果找到 value，则为 CAssistantFormCollection 开始处的从零开始的索引；否则为 -1</returns>
        public int IndexOf(CAssistantForm value) {
            // 如果找到 value，则为第一个匹配项的从零开始的索引；否则为 -1。
            return this.List.IndexOf(value);
        }
    }
}
