/*
 * A month calendar that adds only a DataMember string for the designer and keeps the standard
 * calendar behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// CMonthCalendar 继承于 MonthCalendar.
	/// </summary>
	/// <remarks>
	/// 继承自基类MonthCalendar,主要派生类实现了DataMember属性，以便于绑定数据源。
	/// 加入DataMember属性主要是因为在设计时有时需要将MonthCalendar与表或者字段绑定。
	/// </remarks>
	[ToolboxBitmap(typeof(MonthCalendar)),ToolboxItem(true),DesignTimeVisible(true)]
	public class CMonthCalendar : System.Windows.Forms.MonthCalendar
	{

		#region Private field
		/// <summary>数据源的绑定成员</summary>
		/// <remarks>
		/// 数据成员包括表名和字段名,以"关系名.字段名"的形式存在.
		/// </remarks>
		private string _dataMember=string.Empty;
		#endregion

		#region Public Property

		/// <summary>
		/// The control never reads this value; it keeps whatever the designer or a caller assigns,
		/// null included, and shows it in the property grid's OnlineERP category.
		/// </summary>
		[Browsable(true), DefaultValue(""), Category("OnlineERP"), Description("数据成员(格式为: 关系名.字段名)")]
		public string DataMember
		{
			get
			{
				return this._dataMember;
			}
			set
			{
				this._dataMember=value;
			}
		}

		#endregion
		/// <summary>
		///CMonthCalendar 的构造函数
		/// </summary>
		/// <remarks>
		/// 调用基类MonthCalendar的构造函数
		/// </remarks>

		public CMonthCalendar():base()
		{

		}
	}
}
