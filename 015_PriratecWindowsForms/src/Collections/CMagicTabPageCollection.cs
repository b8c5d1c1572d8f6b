using System;
using System.Collections.Generic;

namespace Priratec.Windows.Forms.Collections
{
    public class CMagicTabPageCollection : CCollectionWithEvents
    {
        /// <summary>
        /// 添加一项
        /// </summary>
        /// <param name="value">项</param>
        /// <returns>添加的项</returns>
        public CMagicTabPage Add(CMagicTabPage value) {
            // 将此值添加到 CMagicTabPageCollection 实例的末尾。
            this.List.Add(value);
            // 返回添加进去的对象
            return value;
        }
        /// <summary>
        /// 向集合添加列数组。
        /// </summary>
        /// <param name="values">数据项集合</param>
        public void AddRange(CMagicTabPage[] values) {
            // 遍历传入值集合
            foreach(CMagicTabPage item in values) {
                // 使用 Add(CMagicTabPage) 方法添加项
                this.Add(item);
            }
        }
        /// <summary>
        /// 移除指定的数据列
        /// </summary>
        /// <param name="value">要移除的数据项</param>
        public void Remove(CMagicTabPage value) {
            // 移除指定的项。
            this.List.Remove(value);
        }
        /// <summary>
        /// 根据指定索引插入一项数据。
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="value">要插入的项</param>
        public void Insert(int index, CMagicTabPage value) {
            // 使用指定的类型化 CMagicTabPage 实例。
            this.List.Insert(index, value);
        }
        /// <summary>
        /// 确定 CMagicTabPageCollection 是否包含特定的 CMagicTabPage 实例。
        /// </summary>
        /// <param name="value">要在 CMagicTabPageCollection 中定位的对象</param>
        /// <returns>如果找到 true，否则为 false</returns>
        public bool Contains(CMagicTabPage value) {
            // 如果 value 在该集合中，则为 true；否则为 false。
            return this.List.Contains(value);
        }
        /// <summary>
        /// 返回指定索引处的 CMagicTabPage。
        /// </summary>
        public CMagicTabPage this[int index] {
            get {
                // 返回 index 处的元素。
                return (CMagicTabPage)this.List[index];
            }
        }
        /// <summary>
        /// 返回指定Title的 CMagicTabPage。
        /// </summary>
        public CMagicTabPage this[string title] {
            get {
                // 遍历所有项
                foreach(CMagicTabPage page in this.List) {
                    // 判断是否相等
                    if (page.Title == title) {
                        // 满足条件
                        return page;
                    }
                }
                // 不满足条件，返回null
                return null;
            }
        }
        /// <summary>
        /// 搜索 CMagicTabPage 并返回它从零开始的索引。
        /// </summary>
        /// <param name="value">要定位在 CMagicTabPageCollection 中的对象</param>
        /// <returns>如果找到 value，则为 CMagicTabPageCollection 开始处的从零开始的索引；否则为 -1</returns>
        public int IndexOf(CMagicTabPage value) {
            // 如果找到 value，则为第一个匹配项的从零开始的索引；否则为 -1。
            return this.List.IndexOf(value);
        }
    }
}
