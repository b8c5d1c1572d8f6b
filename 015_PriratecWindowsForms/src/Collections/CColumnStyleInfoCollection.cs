/*
 * Keeps CColumnStyleInfo objects in the base class list and mirrors them in a hashtable from
 * column name to list position, so lookups by name avoid a scan. Each member that changes the list
 * also updates the hashtable, either by setting one entry or by renumbering all of them.
 * GetDisplayList, GetPrimaryKeyList and Copy build new collections through Add, so their name
 * tables are filled too.
 */
using System;
using System.Collections;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 列样式信息集合
	/// </summary>
	public class CColumnStyleInfoCollection : CCollectionWithEvents
	{
		/// <summary>
		/// 構造函式
		/// </summary>
		public CColumnStyleInfoCollection()
		{
			m_Hash=new Hashtable();
		}

		/// <summary>
		/// The key is ColumnName as read when the item was added or the table was rebuilt; since
		/// ColumnName follows an attached column's MappingName, a later name change is not seen
		/// until the next rebuild.
		/// </summary>
		private Hashtable m_Hash;

		#region CollectionBase的實作函式
		/// <summary>
		/// 索引器。
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public CColumnStyleInfo this[int index]
		{
			get
			{
				if(index>=0&&index<List.Count)
				{
					return (CColumnStyleInfo)List[index];
				}
				return null;
			}
		}


		/// <summary>
		/// 索引器。
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public CColumnStyleInfo this[string columnName]
		{
			get
			{
				// The stored index is range-checked before use, so an out-of-date entry yields
				// null rather than an exception.
				if(m_Hash!=null&&m_Hash.Count>0&&m_Hash.ContainsKey(columnName))
				{
					int index=(int)m_Hash[columnName];
					if(index>=0&&index<List.Count)
					{
						return (CColumnStyleInfo)List[index];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// 移除列。	
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			// The name entry goes first, then every remaining position is rewritten because later
			// items shift down by one; e.g. removing index 1 of A,B,C leaves A→0 and C→1.
			m_Hash.Remove(((CColumnStyleInfo)List[index]).ColumnName);
			List.RemoveAt(index);
			for(int i=0;i<List.Count;i++)
			{
				m_Hash[((CColumnStyleInfo)List[i]).ColumnName]=i;
			}
		}

		/// <summary>
		/// 插入列。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, CColumnStyleInfo value)
		{
			List.Insert(index, value);
			// Rebuilt from scratch because insertion shifts every later item up by one.
			m_Hash.Clear();
			for(int i=0;i<List.Count;i++)
			{
				m_Hash[((CColumnStyleInfo)List[i]).ColumnName]=i;
			}
		}

		/// <summary>
		/// 移除列。
		/// </summary>
		/// <param name="value"></param>
		public void Remove(CColumnStyleInfo value)
		{
			m_Hash.Remove(value.ColumnName);
			List.Remove(value);
			for(int i=0;i<List.Count;i++)
			{
				m_Hash[((CColumnStyleInfo)List[i]).ColumnName]=i;
			}
		}

		/// <summary>
		/// 是否包含指定的列。
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(CColumnStyleInfo value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// 是否包含指定的列。
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public bool Contains(string columnName)
		{
			return m_Hash.ContainsKey(columnName);
		}

		/// <summary>
		/// 清除所有列。
		/// </summary>
		public void Clear()
		{
			m_Hash.Clear();
			List.Clear();
		}

		/// <summary>
		/// 获取指定的列的索引
		/// </summary>
		/// <param name="columnStyleInfo"></param>
		/// <returns></returns>
		public int IndexOf(CColumnStyleInfo columnStyleInfo)
		{
			return List.IndexOf(columnStyleInfo);
		}

		/// <summary>
		/// 获取指定的列名的索引
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public int IndexOf(string columnName)
		{
			object index=m_Hash[columnName];
			// The hashtable returns null for a missing key, which maps to -1.
			return index==null?-1:(int)index;
		}

		/// <summary>
		/// 添加列。
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(CColumnStyleInfo value)
		{
			int  index=List.Add(value);
			// With a duplicate column name, the table points at the newest item, so name lookups
			// return the last one added.
			m_Hash[value.ColumnName]=index;
			return index;
		}
		#endregion

		/// <summary>
		/// 获取显示列
		/// </summary>
		/// <returns></returns>
		public CColumnStyleInfoCollection GetDisplayList()
		{
			CColumnStyleInfoCollection p_list=new CColumnStyleInfoCollection();
			for(int i=0;i<List.Count;i++)
			{
				CColumnStyleInfo stInfo=(CColumnStyleInfo)List[i];

                // 当列数据信息已经失效时，不取
                if (!stInfo.IsValid)
                {
                    continue;
                }

				// Only valid columns in state Show or Hide_ShowColumn are kept, in their original
				// order.
				if(stInfo.ColumnState==EColumnState.Show||stInfo.ColumnState==EColumnState.Hide_ShowColumn)
				{
					p_list.Add(stInfo);
				}
			}
			return p_list;
		}

		/// <summary>
		/// 获取主键
		/// </summary>
		/// <returns></returns>
		public CColumnStyleInfoCollection GetPrimaryKeyList()
		{
			CColumnStyleInfoCollection p_list=new CColumnStyleInfoCollection();
			for(int i=0;i<List.Count;i++)
			{
				CColumnStyleInfo stInfo=(CColumnStyleInfo)List[i];
				if(stInfo.IsPrimaryKey)
				{
					p_list.Add(stInfo);
				}
			}
			return p_list;
		}

		/// <summary>
		/// 取消所有列的冻结
		/// </summary>
		public void ClearFrozenColumn()
		{
			for(int i=0;i<List.Count;i++)
			{
				CColumnStyleInfo stInfo=(CColumnStyleInfo)List[i];
				if(stInfo.ColumnStyle!=null)
				{
					stInfo.ColumnStyle.Frozen = false;
				}
			}
		}

		/// <summary>
		/// 拷贝
		/// </summary>
		/// <returns></returns>
		public CColumnStyleInfoCollection Copy()
		{
			CColumnStyleInfoCollection list=new CColumnStyleInfoCollection();
			for(int i=0;i<List.Count;i++)
			{
				CColumnStyleInfo info=(CColumnStyleInfo)List[i];
				// The same info objects are added, so the copy shares them with this collection
				// and a change made through either is seen by both.
				list.Add(info);
			}
			return list;
		}
	}
}
