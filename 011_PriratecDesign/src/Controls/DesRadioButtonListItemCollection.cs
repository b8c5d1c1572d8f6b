using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Priratec.Design.Controls
{
    public class DesRadioButtonListItemCollection : CollectionBase
	{
        /// <summary>
        /// 添加列项
        /// </summary>
        /// <param name="value">列项</param>
        /// <returns>返回列项</returns>
        public DesRadioButtonListItem Add(DesRadioButtonListItem value)
		{
			this.List.Add(value);
			return value;
		}

        /// <summary>
        /// 添加列项范围
        /// </summary>
        /// <param name="values"></param>
        public void AddRange(DesRadioButtonListItem[] values)
        {
            foreach (DesRadioButtonListItem item in values)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// 移除列项
        /// </summary>
        /// <param name="value">列项</param>
        public void Remove(DesRadioButtonListItem value)
		{
			this.List.Remove(value);
		}

        /// <summary>
        /// 插入列项
        /// </summary>
        /// <param name="index">列项索引</param>
        /// <param name="value">插入列项</param>
        public void Insert(int index, DesRadioButtonListItem value)
		{
			this.List.Insert(index, value);
		}

        /// <summary>
        /// 列项中包含列项
        /// </summary>
        /// <param name="value">列项</param>
        /// <returns>包含</returns>
        public bool Contains(DesRadioButtonListItem value)
		{
			return this.List.Contains(value);
		}

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>对应的列项，如果不存在对应值则返回null</returns>
        public DesRadioButtonListItem this[int index]
		{
			get
			{
				return List[index] as DesRadioButtonListItem;
			}
		}

        /// <summary>
        /// 获取列项索引
        /// </summary>
        /// <param name="value">列项</param>
        /// <returns>索引</returns>
        public int IndexOf(DesRadioButtonListItem value)
		{
			return List.IndexOf(value);
		}
	}
	
}
