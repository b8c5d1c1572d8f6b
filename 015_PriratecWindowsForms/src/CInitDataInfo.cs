/*
 * Carries what a filter screen is set up with: its advanced rights, a key and table-name DataSet,
 * a value and translation DataSet and a program code.
 */
using Priratec.Common.CommonVar;
using System.Data;
namespace Priratec.Windows.Forms
{
	// Summary:
	//     初始化資料
	public struct CInitDataInfo
	{
		// Summary:
		//     權限
		public Rights.AdvanceRights FormRights;
		//
		// Summary:
		//     Key/TableName 資料
		public DataSet InitDataSource { get; set; }
		//
		// Summary:
		//     Value/Translate 資料
		public DataSet PropertyDataSource { get; set; }
		// Summary:
		//     程式單號
		public string PGM { get; set; }
		public override int GetHashCode()
		{
			return (base.GetHashCode());
		}
	}
}
