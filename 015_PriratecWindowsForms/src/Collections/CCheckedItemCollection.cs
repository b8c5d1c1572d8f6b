/*
 * Wraps an ArrayList of CCheckedItem objects behind the IList interface, and adds typed lookups by
 * position, by display text and by stored value. The typed indexers return null instead of
 * throwing when nothing matches. The IList members mostly pass straight through to the ArrayList.
 * Add, Insert and Remove cast their argument to CCheckedItem, so an object of another type fails
 * with a cast exception before reaching the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 选中的项目集合
	/// </summary>
	public class CCheckedItemCollection : IList
	{
		ArrayList m_arrayList;

		public CCheckedItemCollection()
		{	
			m_arrayList=new ArrayList();
		}

		/// <summary>
		/// 索引器
		/// </summary>
		public CCheckedItem this[int index] 
		{
            set
            {
                // Out-of-range writes are dropped silently rather than throwing.
                if (index >= 0 && index < m_arrayList.Count)
                {
                    m_arrayList[index] = value;
                }
            }
            get
            {	
				if(index>=0&&index<m_arrayList.Count)
				{
					return (CCheckedItem)m_arrayList[index];
				}
				else
				{
					return null;
				}
            }
		}

		/// <summary>
		/// 索引器
		/// </summary>
		public CCheckedItem this[string text] 
		{
			get
			{	
				if(m_arrayList!=null && m_arrayList.Count>0)
				{
					for(int i=0;i<m_arrayList.Count;i++)
					{
						// Returns the first item whose text equals the argument; items with null
						// text are skipped, so a null argument never matches.
						if( ((CCheckedItem)m_arrayList[i]).Text!=null && ((CCheckedItem)m_arrayList[i]).Text.Equals(text))
						{
							return (CCheckedItem)m_arrayList[i];
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// 索引器
		/// </summary>
		public CCheckedItem this[object value] 
		{
			get
			{	
				if(m_arrayList!=null && m_arrayList.Count>0)
				{
					for(int i=0;i<m_arrayList.Count;i++)
					{
						// Matching uses the stored value's Equals, so boxed values match by value:
						// an item holding the int 5 is found by passing 5.
						if( ((CCheckedItem)m_arrayList[i]).Value!=null && ((CCheckedItem)m_arrayList[i]).Value.Equals(value))
						{
							return (CCheckedItem)m_arrayList[i];
						}
					}
				}
				return null;
			}
		}

		#region IList 成员

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				if (index < m_arrayList.Count)
				{
					return m_arrayList[index];
				}
				return null;
			}
			set
			{
				if (index < m_arrayList.Count)
				{
					m_arrayList[index] = value;
				}
			}
		}

		public void RemoveAt(int index)
		{
			m_arrayList.RemoveAt(index);
		}

		public void Insert(int index, object value)
		{
			m_arrayList.Insert(index,(CCheckedItem)value);
		}

		public void Remove(object value)
		{
			m_arrayList.Remove((CCheckedItem)value);
		}

		public bool Contains(object value)
		{
			return m_arrayList.Contains(value);
		}

		public void Clear()
		{
			m_arrayList.Clear();
		}

		public int IndexOf(object index)
		{
			return m_arrayList.IndexOf(index);
		}

		/// <summary>
		/// 根据文本获取索引；多个相同时返回第一个找到的索引
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public int IndexOf(string text)
		{
			int iIndex = -1;
			for (int i = 0; i <m_arrayList.Count; i++)
			{
				// Calls Equals on the argument, so it must not be null. A string argument picks
				// this overload over IndexOf(object), which searches by item reference instead.
				if (text.Equals(this[i].Text))
				{
					iIndex = i;
					break;
				}
			}
			return iIndex;
		}

		public int Add(object value)
		{
			return m_arrayList.Add((CCheckedItem)value);
		}

		#endregion

		#region ICollection 成员

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get 
			{
				return m_arrayList.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			m_arrayList.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				// The collection itself serves as the lock object.
				return this;
			}
		}

		#endregion

		#region IEnumerable 成员

		public IEnumerator GetEnumerator()
		{
			return m_arrayList.GetEnumerator();		
		}

		#endregion
	}
}
