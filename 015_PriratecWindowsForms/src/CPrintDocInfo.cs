using System;
using System.Drawing;
using System.Drawing.Printing;
using Priratec.Common;
using Priratec.Windows.Forms;

namespace Priratec.Windows.Forms
{	
	/// <summary>
	/// 存储打印相关的各种信息。
	/// </summary>
	public sealed class CPrintDocInfo
	{
		// 公司
		string m_sCompany;

		// 标题
		string m_sCaption;

		// 打印时间
		DateTime m_dtPrintDate;

		// 输出字段
		CPrintDocument.PrintField[] m_PrintFields;

		// 表头信息
		CPrintDocument.PrintParamater[] m_PrintHeaders;

		// 表尾信息
		CPrintDocument.PrintParamater[] m_PrintTails;

		bool m_bLadderView;

		// 排序字段
		string m_sSortColumns;

		// 合计字段
		string m_sSubTotalColumns;

		// 是否允许清空空值的连续性列
		bool m_bClearNullData;

		// 公司的字体
		Font m_CompanyFont;

		// 标题的字体
		Font m_CaptionFont;

		// 内容的字体
		Font m_ContentFont;

		// 表尾的字体
		Font m_TailFont;

		// 从第几列打印（从0开始）
		int m_iStartIndex = 0;

		/// <summary>
		/// 表头的字体。
		/// </summary>
		public Font CaptionFont
		{
			get { return m_CaptionFont; }
			set { m_CaptionFont = value; }
		}

		/// <summary>
		/// 公司的字体。
		/// </summary>
		public Font CompanyFont
		{
			get { return m_CompanyFont; }
			set { m_CompanyFont = value; }
		}

		/// <summary>
		/// 内容的字体。
		/// </summary>
		public Font ContentFont
		{
			get { return m_ContentFont; }
			set { m_ContentFont = value; }
		}

		/// <summary>
		/// 表尾的字体。
		/// </summary>
		public Font TailFont
		{
			get { return m_TailFont; }
			set { m_TailFont = value; }
		}		

		/// <summary>
		/// 从第几列开始打印。
		/// </summary>
		public int StartIndex
		{
			get { return m_iStartIndex; }
			set { m_iStartIndex = value; }
		}

		/// <summary>
		/// 打印时是否除去不合并的列上重复的数据。
		/// </summary>
		public bool LadderView
		{
			get { return m_bLadderView; }
			set { m_bLadderView = value; }
		}

		/// <summary>
		/// 是否允许清空空值的连续性列。
		/// </summary>
		public bool ClearNullData
		{
			get { return m_bClearNullData; }
			set { m_bClearNullData = value; }
		}

		/// <summary>
		/// 根据指定的columns进行排序（column之间用逗号隔开）
		/// </summary>
		public string SortColumns
		{
			get { return m_sSortColumns; }
			set { m_sSortColumns = value; }
		}

		/// <summary>
		/// 对哪些字段进行合计（array，用逗号隔开）。
		/// </summary>
		public string SubTotalColumns
		{
			get { return m_sSubTotalColumns; }
			set { m_sSubTotalColumns = value; }
		}

		/// <summary>
		/// 获取或设置打印时间（显示在第一页表头，日期在公司的后面）。
		/// </summary>
		public DateTime PrintDate
		{
			get { return m_dtPrintDate; }
			set { m_dtPrintDate = value; }
		}

		/// <summary>
		/// 获取或设置公司（显示在第一页表头）。
		/// </summary>
		public string Company
		{
			get { return m_sCompany; }
			set { m_sCompany = value; }
		}

		/// <summary>
		/// 获取或设置打印的标题（显示在第一页表头）。
		/// </summary>
		public string Caption
		{
			get { return m_sCaption; }
			set { m_sCaption = value; }
		}

		/// <summary>
		/// 获取或设置要打印的字段。
		/// </summary>
		public CPrintDocument.PrintField[] PrintFields
		{
			get { return m_PrintFields; }
			set { m_PrintFields = value; }
		}

		/// <summary>
		/// 获取或设置表头信息。
		/// </summary>
		public CPrintDocument.PrintParamater[] PrintHeaders
		{
			get { return m_PrintHeaders; }
			set { m_PrintHeaders = value; }
		}

		/// <summary>
		/// 获取或设置表尾信息。
		/// </summary>
		public CPrintDocument.PrintParamater[] PrintTails
		{
			get { return m_PrintTails; }
			set { m_PrintTails = value; }
		}
		
	}
}
