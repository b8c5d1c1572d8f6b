using System;

namespace Priratec.Windows.Forms.Collections
{
	/// <summary>
	/// 选中的项
	/// </summary>
	public class CCheckedItem
	{
		public CCheckedItem() {}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="index">索引</param>
		/// <param name="text">要显示的文本</param>
		/// <param name="value">对应的值</param>
		public CCheckedItem(int index, string text, object value)
		{
			this.index=index;
			this.text=text;
			this.value=value;
		}

		/// <summary>
		/// 索引
		/// </summary>
		public int Index
		{
			get{return this.index;}
			set{this.index=value;}
		}
		int index;

		/// <summary>
		/// 文本
		/// </summary>
		public string Text
		{
			get{return this.text;}
			set{this.text=value;}
		}
		string text;

		/// <summary>
		/// 值
		/// </summary>
		public object Value
		{
			get{return this.value;}
			set{this.value=value;}
		}
		object value;
	}
}
