namespace Priratec.Windows.Forms
{
	/// <summary>
	/// 表示一对显示文本和值。
	/// </summary>
	internal sealed class NameValuePair
	{
		// 显示文本
		string m_sText;

		// 值
		string m_sValue;

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="text">显示文本</param>
		/// <param name="value">值</param>
		public NameValuePair(string text, string value)
		{
			m_sText = text;
			m_sValue = value;
		}

		/// <summary>
		/// 获取值。
		/// </summary>
		public string GetValue()
		{
			return m_sValue;
		}

		/// <summary>
		/// 获取显示文本。
		/// </summary>
		public string GetText()
		{
			return m_sText;
		}
	}
}
