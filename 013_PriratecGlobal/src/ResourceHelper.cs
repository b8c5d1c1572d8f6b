using System;
using System.Data;
using System.Globalization;

using Priratec.Common.CommonVar;

namespace Priratec.Global
{
	/// <summary>
	/// 维护多语言资源文件的相关操作
	/// </summary>
	public static class ResourceHelper
	{
        private static DateTime _versionDate = DateTime.Now.AddYears(10);

		/// <summary>
		/// 界面资源文件的分隔符
		/// </summary>
		public const string Delimiter = ".";

		/// <summary>
		/// 加载资源文件到ResourceManager
		/// </summary>
		/// <param name="id">模块标识符</param>
		/// <param name="fileName">资源文件的路径</param>
		/// <param name="culture">语言</param>
		public static void LoadXML(string id, string fileName, CultureInfo culture)
		{
			ResourceHelper.LoadXML(id, fileName, "", culture);
		}

		/// <summary>
		/// 加载资源文件到ResourceManager
		/// </summary>
		/// <param name="id">模块标识符</param>
		/// <param name="fileName">资源文件的路径</param>
		/// <param name="parentid">父级模块标识符</param>
		/// <param name="culture">语言</param>
		public static void LoadXML(string id, string fileName, string parentid, CultureInfo culture)
		{
            ResourceCenter.LoadXML(id, fileName, parentid, culture);
		}

		/// <summary>
		/// 修改数据库中的多语言数据（主表数据）
		/// </summary>
		/// <param name="s">多语言数据</param>
		/// <returns>修改后的数据</returns>
		public static string UpdateDataForDB(string s)
		{
			return s;
		}

		/// <summary>
		/// 修改数据库中的多语言数据（明细表数据）
		/// </summary>
		/// <param name="ds">数据集</param>
		/// <param name="fields">需要修改的列名（为空则修改全部列的值）</param>
		public static void UpdateDataForDB(DataSet ds, string[] fields)
		{
		}

		/// <summary>
		/// 转化主表数据
		/// </summary>
		/// <param name="s">需要转化的数据</param>
		/// <returns>转化后的数据</returns>
		public static string UpdateDataForUI(string s)
		{
			return s;
		}

		/// <summary>
		/// 转化明细数据（显示到datagrid上的数据）
		/// </summary>
		/// <param name="ds">数据集</param>
		/// <param name="fields">需要修改的列名（为空则修改全部列的值）</param>
		/// <param name="isGrid">操作的是否为datagrid</param>
		public static void UpdateDataForUI(DataSet ds, string[] fields, bool isGrid)
		{
		}

		/// <summary>
		/// 单体文件发布日期
		/// </summary>
		public static DateTime VersionDate
		{
			get
			{
				return _versionDate;
			}
			set
			{
				_versionDate = value;
			}
		}

        /// <summary>
        /// 界面资源管理器
        /// </summary>
        public static ResourceCenter ResourceManager
        {
            get
            {
                return ResourceCenter.ResourceManager;
            }
        }
	}
}
