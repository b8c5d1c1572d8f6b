using System.Globalization;

namespace Priratec.Net
{
	/// <summary>
	/// Settings the download dialogs read: the language in lower case ("zh-cn", "zh-tw", "en-us")
	/// and the product name ("WMS" picks the WMS backgrounds of SingleDownLoadDialog20).
	/// </summary>
	public static class StaticHelper
	{
		private static string _language = CultureInfo.CurrentUICulture.Name.ToLower();
		private static string _productName = string.Empty;

		public static string Language
		{
			get { return _language; }
			set { _language = value == null ? string.Empty : value.ToLower(); }
		}

		public static string ProductName
		{
			get { return _productName; }
			set { _productName = value; }
		}
	}
}
