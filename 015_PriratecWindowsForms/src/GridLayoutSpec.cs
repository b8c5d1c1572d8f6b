/*
 * Holds four key/value string pairs and converts them to and from one line of text. In that text,
 * pairs are joined by '|' and each key is joined to its value by '#'. Every field starts empty and
 * the setters ignore null, so no field is ever null.
 */
using System;
using System.Text;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 以“键#值|键#值|键#值|键#值”的格式保存四组设置。
	/// </summary>
	internal sealed class GridLayoutSpec
	{
		string m_sItem1Key;
		string m_sItem2Key;
		string m_sItem3Key;
		string m_sItem4Key;
		string m_sItem1Value;
		string m_sItem2Value;
		string m_sItem3Value;
		string m_sItem4Value;

		/// <summary>
		/// 构造函数。
		/// </summary>
		public GridLayoutSpec()
		{
			m_sItem1Key = string.Empty;
			m_sItem2Key = string.Empty;
			m_sItem3Key = string.Empty;
			m_sItem4Key = string.Empty;
			m_sItem1Value = string.Empty;
			m_sItem2Value = string.Empty;
			m_sItem3Value = string.Empty;
			m_sItem4Value = string.Empty;
		}

		public string GetItem1Key()
		{
			return m_sItem1Key;
		}

		public void SetItem1Key(string value)
		{
			if (value != null)
			{
				m_sItem1Key = value;
			}
		}

		public string GetItem2Key()
		{
			return m_sItem2Key;
		}

		public void SetItem2Key(string value)
		{
			if (value != null)
			{
				m_sItem2Key = value;
			}
		}

		public string GetItem3Key()
		{
			return m_sItem3Key;
		}

		public void SetItem3Key(string value)
		{
			if (value != null)
			{
				m_sItem3Key = value;
			}
		}

		public string GetItem1Value()
		{
			return m_sItem1Value;
		}

		public void SetItem1Value(string value)
		{
			if (value != null)
			{
				m_sItem1Value = value;
			}
		}

		public string GetItem2Value()
		{
			return m_sItem2Value;
		}

		public void SetItem2Value(string value)
		{
			if (value != null)
			{
				m_sItem2Value = value;
			}
		}

		public string GetItem3Value()
		{
			return m_sItem3Value;
		}

		public void SetItem3Value(string value)
		{
			if (value != null)
			{
				m_sItem3Value = value;
			}
		}

		/// <summary>
		/// 从文本中读取四组设置。
		/// </summary>
		/// <param name="text">格式为“键#值|键#值|键#值|键#值”的文本</param>
		public void Parse(string text)
		{
			if (text != null && text.Length > 0)
			{
				string[] items = text.Split('|');
				// Anything other than exactly four segments leaves all pairs unchanged; e.g.
				// "a#1|b#2|c#3" changes nothing.
				if (items != null && items.Length == 4)
				{
					for (int i = 0; i < items.Length; i++)
					{
						string[] pair = items[i].Split('#');
						// A segment that does not split into exactly two parts is skipped and
						// keeps its previous pair, so a key or value containing '#' or '|' will
						// not read back.
						if (pair != null && pair.Length == 2)
						{
							switch (i)
							{
								case 0:
									m_sItem1Key = pair[0];
									m_sItem1Value = pair[1];
									break;
								case 1:
									m_sItem2Key = pair[0];
									m_sItem2Value = pair[1];
									break;
								case 2:
									m_sItem3Key = pair[0];
									m_sItem3Value = pair[1];
									break;
								case 3:
									m_sItem4Key = pair[0];
									m_sItem4Value = pair[1];
									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 把四组设置写成文本。
		/// </summary>
		/// <returns>格式为“键#值|键#值|键#值|键#值”的文本</returns>
		public string Serialize()
		{
			StringBuilder builder = new StringBuilder();
			// Example: keys a, b, c, d with values 1, 2, 3, 4 give "a#1|b#2|c#3|d#4", which Parse
			// reads back into the same pairs; with every field empty the result is "#|#|#|#".
			builder.Append(m_sItem1Key + "#" + m_sItem1Value + "|");
			builder.Append(m_sItem2Key + "#" + m_sItem2Value + "|");
			builder.Append(m_sItem3Key + "#" + m_sItem3Value + "|");
			builder.Append(m_sItem4Key + "#" + m_sItem4Value);
			return builder.ToString();
		}
	}
}
