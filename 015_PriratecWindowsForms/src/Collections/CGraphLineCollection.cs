using System;
using Priratec.Windows.Forms.Collections;

namespace Priratec.Windows.Forms.Collections
{	
	/// <summary>
	/// 图片窗体用集合。
	/// </summary>
	[Serializable]
	public sealed class CGraphLineCollection : CCollectionWithEvents
	{
        /// <summary>
        /// 添加一项
        /// </summary>
        /// <param name="value">项</param>
        /// <returns>添加的项</returns>
        public CGraphLine Add(CGraphLine value) {
            // 将此值添加到 CGraphLineCollection 实例的末尾。
            this.List.Add(value);
            // 返回添加进去的对象
            return value;
        }
        /// <summary>
        /// 向集合添加列数组。
        /// </summary>
        /// <param name="values">数据项集合</param>
        public void AddRange(CGraphLine[] values) {
            // 遍历传入值集合
            for(int i = 0; i < values.Length; i++) {
                // 使用 Add(CGraphLine) 方法添加项
                this.Add(values[i]);
            }
        }
        /// <summary>
        /// 移除指定的数据列
        /// </summary>
        /// <param name="value">要移除的数据项</param>
        public void Remove(CGraphLine value) {
            // 移除指定的项。
            this.List.Remove(value);
        }
        /// <summary>
        /// 根据指定索引插入一项数据。
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="value">要插入的项</param>
        public void Insert(int index, CGraphLine value) {
            // 使用指定的类型化 CGraphLine 实例。
            this.List.Insert(index, value);
        }
        /// <summary>
        /// 确定 CGraphLineCollection 是否包含特定的 CGraphLine 实例。
        /// </summary>
        /// <param name="value">要在 CGraphLineCollection 中定位的对象</param>
        /// <returns>如果找到 true，否则为 false</returns>
        public bool Contains(CGraphLine value) {
            // 如果 value 在该集合中，则为 true；否则为 false。
            return this.List.Contains(value);
        }
        /// <summary>
        /// 返回指定索引处的 CGraphLine。
        /// </summary>
        public CGraphLine this[int index] {
            get {
                // 返回 index 处的元素。
                return (CGraphLine)this.List[index];
            }
        }
        /// <summary>
        /// 搜索 CGraphLine 并返回它从零开始的索引。
        /// </summary>
        /// <param name="value">要定位在 CGraphLineCollection 中的对象</param>
        /// <returns>如果找到 value，则为 CGraphLineCollection 开始处的从零开始的索引；否则为 -1</returns>
        public int IndexOf(CGraphLine value) {
            // 如果找到 value，则为第一个匹配项的从零开始的索引；否则为 -1。
            return this.List.IndexOf(value);
        }
    }
}
