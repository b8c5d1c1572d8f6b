using System;
using System.Text;
using System.Xml;

namespace Priratec.Common.CommonVar
{
	/// <summary>
	/// 權限相關的類別
	/// </summary>
	public class Rights
	{
		/// <summary>
		/// 判斷該程式在授權檔中是否為進階授權
		/// </summary>
		/// <param name="Path">Xml授權檔案路徑</param>
		/// <param name="PGM">程式代號</param>
		/// <returns>是否為進階授權</returns>
		public static bool IsAdvanceRights(string Path, String PGM)
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			xmldoc.Load(Path);
			XmlElement root = xmldoc.DocumentElement;
			XmlElement x = (XmlElement)root.SelectSingleNode("//*[@PGM='" + PGM + "']");

			if (x.HasAttribute("TYPE") && x.GetAttribute("TYPE") == "NORMAL")
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// 把查詢條件跟部門群組傳入以後，傳回進階授權
		/// </summary>
		/// <param name="query">查詢條件 PQADURP</param>
		/// <param name="deptSet">部門群組 部門群組代號</param>
		/// <returns>進階授權的Struct</returns>
		public static AdvanceRights GetAdvanceRights(string query, string deptSet)
		{
			//傳回權限
			AdvanceRights rVal;
			//部門群組
			string[] dSetNo = new string[0];
			//查詢
			switch (query.Substring(0, 1))
			{
				case "0": rVal.Query = RangeRightsType.All; break;
				case "1": rVal.Query = RangeRightsType.DeptSub; break;
				case "2": rVal.Query = RangeRightsType.Dept; break;
				case "3": rVal.Query = RangeRightsType.DeptSet; break;
				case "4": rVal.Query = RangeRightsType.UsrSub; break;
				case "5": rVal.Query = RangeRightsType.Usr; break;
				case "A": rVal.Query = RangeRightsType.DeptSub_DeptSet; break;
				case "B": rVal.Query = RangeRightsType.DeptSub_UsrSub; break;
				case "C": rVal.Query = RangeRightsType.Dept_DeptSet; break;
				case "D": rVal.Query = RangeRightsType.Dept_UsrSub; break;
				case "E": rVal.Query = RangeRightsType.DeptSet_UsrSub; break;
				case "F": rVal.Query = RangeRightsType.DeptSub_DeptSet_UsrSub; break;
				case "G": rVal.Query = RangeRightsType.Dept_DeptSet_UsrSub; break;
				case "H": rVal.Query = RangeRightsType.DeptSub_Usr; break;
				case "I": rVal.Query = RangeRightsType.Dept_Usr; break;
				case "J": rVal.Query = RangeRightsType.DeptSet_Usr; break;
				case "K": rVal.Query = RangeRightsType.DeptSub_DeptSet_Usr; break;
				case "L": rVal.Query = RangeRightsType.Dept_DeptSet_Usr; break;
				default: rVal.Query = RangeRightsType.None; break;
			}
			//新增
			switch (query.Substring(1, 1))
			{
				case "Y": rVal.Insert = true; break;
				default: rVal.Insert = false; break;
			}
			//修改
			switch (query.Substring(2, 1))
			{
				case "0": rVal.Update = RangeRightsType.All; break;
				case "1": rVal.Update = RangeRightsType.DeptSub; break;
				case "2": rVal.Update = RangeRightsType.Dept; break;
				case "3": rVal.Update = RangeRightsType.DeptSet; break;
				case "4": rVal.Update = RangeRightsType.UsrSub; break;
				case "5": rVal.Update = RangeRightsType.Usr; break;
				case "A": rVal.Update = RangeRightsType.DeptSub_DeptSet; break;
				case "B": rVal.Update = RangeRightsType.DeptSub_UsrSub; break;
				case "C": rVal.Update = RangeRightsType.Dept_DeptSet; break;
				case "D": rVal.Update = RangeRightsType.Dept_UsrSub; break;
				case "E": rVal.Update = RangeRightsType.DeptSet_UsrSub; break;
				case "F": rVal.Update = RangeRightsType.DeptSub_DeptSet_UsrSub; break;
				case "G": rVal.Update = RangeRightsType.Dept_DeptSet_UsrSub; break;
				case "H": rVal.Update = RangeRightsType.DeptSub_Usr; break;
				case "I": rVal.Update = RangeRightsType.Dept_Usr; break;
				case "J": rVal.Update = RangeRightsType.DeptSet_Usr; break;
				case "K": rVal.Update = RangeRightsType.DeptSub_DeptSet_Usr; break;
				case "L": rVal.Update = RangeRightsType.Dept_DeptSet_Usr; break;
				default: rVal.Update = RangeRightsType.None; break;
			}
			//刪除
			switch (query.Substring(3, 1))
			{
				case "0": rVal.Delete = RangeRightsType.All; break;
				case "1": rVal.Delete = RangeRightsType.DeptSub; break;
				case "2": rVal.Delete = RangeRightsType.Dept; break;
				case "3": rVal.Delete = RangeRightsType.DeptSet; break;
				case "4": rVal.Delete = RangeRightsType.UsrSub; break;
				case "5": rVal.Delete = RangeRightsType.Usr; break;
				case "A": rVal.Delete = RangeRightsType.DeptSub_DeptSet; break;
				case "B": rVal.Delete = RangeRightsType.DeptSub_UsrSub; break;
				case "C": rVal.Delete = RangeRightsType.Dept_DeptSet; break;
				case "D": rVal.Delete = RangeRightsType.Dept_UsrSub; break;
				case "E": rVal.Delete = RangeRightsType.DeptSet_UsrSub; break;
				case "F": rVal.Delete = RangeRightsType.DeptSub_DeptSet_UsrSub; break;
				case "G": rVal.Delete = RangeRightsType.Dept_DeptSet_UsrSub; break;
				case "H": rVal.Delete = RangeRightsType.DeptSub_Usr; break;
				case "I": rVal.Delete = RangeRightsType.Dept_Usr; break;
				case "J": rVal.Delete = RangeRightsType.DeptSet_Usr; break;
				case "K": rVal.Delete = RangeRightsType.DeptSub_DeptSet_Usr; break;
				case "L": rVal.Delete = RangeRightsType.Dept_DeptSet_Usr; break;
				default: rVal.Delete = RangeRightsType.None; break;
			}
			//列印
			switch (query.Substring(4, 1))
			{
				case "0": rVal.Print = RangeRightsType.All; break;
				case "1": rVal.Print = RangeRightsType.DeptSub; break;
				case "2": rVal.Print = RangeRightsType.Dept; break;
				case "3": rVal.Print = RangeRightsType.DeptSet; break;
				case "4": rVal.Print = RangeRightsType.UsrSub; break;
				case "5": rVal.Print = RangeRightsType.Usr; break;
				case "A": rVal.Print = RangeRightsType.DeptSub_DeptSet; break;
				case "B": rVal.Print = RangeRightsType.DeptSub_UsrSub; break;
				case "C": rVal.Print = RangeRightsType.Dept_DeptSet; break;
				case "D": rVal.Print = RangeRightsType.Dept_UsrSub; break;
				case "E": rVal.Print = RangeRightsType.DeptSet_UsrSub; break;
				case "F": rVal.Print = RangeRightsType.DeptSub_DeptSet_UsrSub; break;
				case "G": rVal.Print = RangeRightsType.Dept_DeptSet_UsrSub; break;
				case "H": rVal.Print = RangeRightsType.DeptSub_Usr; break;
				case "I": rVal.Print = RangeRightsType.Dept_Usr; break;
				case "J": rVal.Print = RangeRightsType.DeptSet_Usr; break;
				case "K": rVal.Print = RangeRightsType.DeptSub_DeptSet_Usr; break;
				case "L": rVal.Print = RangeRightsType.Dept_DeptSet_Usr; break;
				default: rVal.Print = RangeRightsType.None; break;
			}
			//基本資料
			switch (query.Substring(5, 1))
			{
				case "Y": rVal.Property = true; break;
				default: rVal.Property = false; break;
			}
			//數量
			switch (query.Substring(6, 1))
			{
				case "R": rVal.Amount = ReadWriteRightsType.Read; break;
				case "W": rVal.Amount = ReadWriteRightsType.Write; break;
				default: rVal.Amount = ReadWriteRightsType.None; break;
			}
			//成本
			switch (query.Substring(7, 1))
			{
				case "R": rVal.Cost = ReadWriteRightsType.Read; break;
				case "W": rVal.Cost = ReadWriteRightsType.Write; break;
				default: rVal.Cost = ReadWriteRightsType.None; break;
			}
			//鎖定
			switch (query.Substring(8, 1))
			{
				case "0": rVal.Lock = RangeRightsType.All; break;
				case "1": rVal.Lock = RangeRightsType.DeptSub; break;
				case "2": rVal.Lock = RangeRightsType.Dept; break;
				case "3": rVal.Lock = RangeRightsType.DeptSet; break;
				case "4": rVal.Lock = RangeRightsType.UsrSub; break;
				case "5": rVal.Lock = RangeRightsType.Usr; break;
				case "A": rVal.Lock = RangeRightsType.DeptSub_DeptSet; break;
				case "B": rVal.Lock = RangeRightsType.DeptSub_UsrSub; break;
				case "C": rVal.Lock = RangeRightsType.Dept_DeptSet; break;
				case "D": rVal.Lock = RangeRightsType.Dept_UsrSub; break;
				case "E": rVal.Lock = RangeRightsType.DeptSet_UsrSub; break;
				case "F": rVal.Lock = RangeRightsType.DeptSub_DeptSet_UsrSub; break;
				case "G": rVal.Lock = RangeRightsType.Dept_DeptSet_UsrSub; break;
				case "H": rVal.Lock = RangeRightsType.DeptSub_Usr; break;
				case "I": rVal.Lock = RangeRightsType.Dept_Usr; break;
				case "J": rVal.Lock = RangeRightsType.DeptSet_Usr; break;
				case "K": rVal.Lock = RangeRightsType.DeptSub_DeptSet_Usr; break;
				case "L": rVal.Lock = RangeRightsType.Dept_DeptSet_Usr; break;
				default: rVal.Lock = RangeRightsType.None; break;
			}
			//欄位顯示
			switch (query.Substring(9, 1))
			{
				case "Y": rVal.Field = true; break;
				default: rVal.Field = false; break;
			}
			//單價
			switch (query.Substring(10, 1))
			{
				case "R": rVal.UnitPrice = ReadWriteRightsType.Read; break;
				case "W": rVal.UnitPrice = ReadWriteRightsType.Write; break;

				default: rVal.UnitPrice = ReadWriteRightsType.None; break;
			}
			//數量
			switch (query.Substring(11, 1))
			{
				case "R": rVal.QTY = ReadWriteRightsType.Read; break;
				case "W": rVal.QTY = ReadWriteRightsType.Write; break;
				default: rVal.QTY = ReadWriteRightsType.None; break;
			}
			//匯出
			switch (query.Substring(12, 1))
			{
				case "Y": rVal.Export = true; break;
				default: rVal.Export = false; break;
			}
			//填入部門群組
			dSetNo = new string[0];
			if (!string.IsNullOrEmpty(deptSet))
			{
				dSetNo = deptSet.Split(',');
			}
			rVal.DeptSet = dSetNo;
			//回傳

			return rVal;
		}

		/// <summary>
		/// 與進階授權
		/// </summary>
		[Serializable]
		public struct AdvanceRights
		{
			/// <summary>
			/// 查詢 
			/// </summary>
			public RangeRightsType Query;
			/// <summary>
			/// 新增 
			/// </summary>
			public bool Insert;
			/// <summary>
			/// 修改 
			/// </summary>
			public RangeRightsType Update;
			/// <summary>
			/// 刪除 
			/// </summary>
			public RangeRightsType Delete;
			/// <summary>
			/// 列印 
			/// </summary>
			public RangeRightsType Print;
			/// <summary>
			/// 鎖定 
			/// </summary>
			public RangeRightsType Lock;
			/// <summary>
			/// 基本資料
			/// </summary>
			public bool Property;
			/// <summary>
			/// 數量
			/// </summary>
			public ReadWriteRightsType Amount;
			/// <summary>
			/// 成本
			/// </summary>
			public ReadWriteRightsType Cost;
			/// <summary>
			/// 欄位顯示 
			/// </summary>
			public bool Field;
			/// <summary>
			/// 單價
			/// </summary>
			public ReadWriteRightsType UnitPrice;
			/// <summary>
			/// 數量
			/// </summary>
			public ReadWriteRightsType QTY;
			/// <summary>
			/// 匯出
			/// </summary>
			public bool Export;

			/// <summary>
			/// 部門群組
			/// </summary>
			public string[] DeptSet;
		}

		/// <summary>
		/// 一般授權
		/// </summary>
		[Serializable]
		public struct NormalRights
		{
			/// <summary>
			/// 允許與否
			/// </summary>
			public bool Allow;
			/// <summary>
			/// 權限
			/// </summary>
			public RangeRightsType Range;
			/// <summary>
			/// 部門群組
			/// </summary>
			public string[] DeptSet;
		}

		/// <summary>
		/// 對象權限
		/// </summary>
		[Serializable]
		public enum RangeRightsType
		{
			/// <summary>
			/// 全部，傳回<b><u>0</u></b>
			/// </summary>
			All = 0,
			/// <summary>
			/// 部門及以下，傳回<b><u>1</u></b>
			/// </summary>
			DeptSub = 1,
			/// <summary>
			/// 部門，傳回<b><u>2</u></b>
			/// </summary>
			Dept = 2,
			/// <summary>
			/// 部門群組，傳回<b><u>3</u></b>
			/// </summary>
			DeptSet = 3,
			/// <summary>
			/// 使用者及以下，傳回<b><u>4</u></b>
			/// </summary>
			UsrSub = 4,
			/// <summary>
			/// 使用者，傳回<b><u>5</u></b>
			/// </summary>
			Usr = 5,
			/// <summary>
			/// 無，傳回<b><u>6</u></b>
			/// </summary>
			None = 6,
			/// <summary>
			/// 部門及以下 部門群組，傳回<b><u>7</u></b>
			/// </summary>
			DeptSub_DeptSet = 7,
			/// <summary>
			/// 部門及以下 使用者及以下，傳回<b><u>8</u></b>
			/// </summary>
			DeptSub_UsrSub = 8,
			/// <summary>
			/// 部門及以下 使用者，傳回<b><u>9</u></b>
			/// </summary>
			DeptSub_Usr = 9,
			/// <summary>
			/// 部門 部門群組，傳回<b><u>10</u></b>
			/// </summary>
			Dept_DeptSet = 10,
			/// <summary>
			/// 部門 使用者及以下，傳回<b><u>11</u></b>
			/// </summary>
			Dept_UsrSub = 11,
			/// <summary>
			/// 部門 使用者，傳回<b><u>12</u></b>
			/// </summary>
			Dept_Usr = 12,
			/// <summary>
			/// 部門群組 使用者及以下，傳回<b><u>13</u></b>
			/// </summary>
			DeptSet_UsrSub = 13,
			/// <summary>
			/// 部門群組 使用者，傳回<b><u>14</u></b>
			/// </summary>
			DeptSet_Usr = 14,
			/// <summary>
			/// 部門及以下 部門群組 使用者及以下，傳回<b><u>15</u></b>
			/// </summary>
			DeptSub_DeptSet_UsrSub = 15,
			/// <summary>
			/// 部門及以下 部門群組 使用者，傳回<b><u>16</u></b>
			/// </summary>
			DeptSub_DeptSet_Usr = 16,
			/// <summary>
			/// 部門 部門群組 使用者及以下，傳回<b><u>17</u></b>
			/// </summary>
			Dept_DeptSet_UsrSub = 17,
			/// <summary>
			/// 部門 部門群組 使用者，傳回<b><u>18</u></b>
			/// </summary>
			Dept_DeptSet_Usr = 18,
			// Other spellings the screens use for the same ranges.
			NoSee = None, Deny = None, 自己单据 = Usr,
			Forbid = None,
			BLANK = None,
		}

		/// <summary>
		/// 讀寫權限
		/// </summary>
		[Serializable]
		public enum ReadWriteRightsType
		{
			/// <summary>
			/// 讀取
			/// </summary>
			Read,
			/// <summary>
			/// 寫入
			/// </summary>
			Write,
			/// <summary>
			/// 無
			/// </summary>
			None,
			ReadOnly,
			ReadWrite,
			// Other spellings the screens use for the same rights.
			widely = Write, Query = ReadOnly, Readonly = ReadOnly,
			Hide = None, Hidden = None, NoSee = None, NoAccess = None, 不可读写 = None,
			Forbid = None
		}
		/// <summary>
		/// 取得權限WHERE語法
		/// </summary>
		/// <param name="rightsType">權限類型</param>
		/// <param name="deptSet">部門群組</param>
		/// <param name="tableName">表格或別名,null或空白表示沒有</param>
		/// <param name="colDep">部門欄位</param>
		/// <param name="colUsr">使用者欄位</param>
		/// <param name="Dep">部門</param>
		/// <param name="Usr">使用者</param>
		/// <returns>用於Where的限定式</returns>
		public static string GetRightsSQLWhere(RangeRightsType rightsType, string[] deptSet, string tableName, string colDep, string colUsr, string Dep, string Usr)
		{
			return GetRightsSQLWhere(rightsType, deptSet, tableName, "DEP", "USR", colDep, colUsr, Dep, Usr);
		}
		/// <summary>
		/// 取得權限WHERE語法
		/// </summary>
		/// <param name="rightsType">權限類型</param>
		/// <param name="deptSet">部門群組</param>
		/// <param name="tableName">表格或別名,null或空白表示沒有</param>
		/// <param name="colDep">部門欄位</param>
		/// <param name="colUsr">使用者欄位</param>
		/// <param name="Dep">部門</param>
		/// <param name="Usr">使用者</param>
		/// <param name="parentDep">登入者部門</param>
		/// <param name="parentUsr">登入者</param>
		/// <returns>用於Where的限定式</returns>
		public static string GetRightsSQLWhere(RangeRightsType rightsType, string[] deptSet, string tableName, string colDep, string colUsr, string Dep, string Usr, string parentDep, string parentUsr)
		{
			if (!string.IsNullOrEmpty(tableName)) tableName += ".";
			string nullMakeEqual = "";
			if (parentDep == parentUsr)
			{
				nullMakeEqual = string.Format(" or isnull({0}" + colDep + ",'')=''", tableName);
			}

			Dep = EscapeSqlValue(Dep);
			Usr = EscapeSqlValue(Usr);
			parentDep = EscapeSqlValue(parentDep);

			string nothardcore = " or {0}" + colUsr + "='" + Usr + "'";
			nothardcore = string.Format(nothardcore, tableName);
			StringBuilder rVal = new StringBuilder();
			switch (rightsType)
			{
				#region DeptSub
				case RangeRightsType.DeptSub:
					#region
					//權限：部門及以下
					//toSQL：" and (本部門編號='該筆資料部門編號' OR 本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號'))"
					//用本部門編號找尋是否在 該筆資料部門編號 的底下
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' OR {0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "') " + nothardcore, tableName) + nullMakeEqual + ")");
					#endregion
					break;
				case RangeRightsType.Dept:
					#region
					//權限：部門
					//toSQL：" And 本部門編號= '該筆資料部門編號' "
					//用本部門編號直接比對
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' " + nothardcore + ")", tableName));
					#endregion
					break;
				case RangeRightsType.DeptSet:
					#region
					//權限：部門群組
					//toSQL：" And 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號')) "
					//用本部門編號找尋是否在 該部門編號 的群組裡
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" and ({0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append(")) " + nothardcore + ")");
					}
					else
					{
						rVal.Append(" and (1<>1 " + nothardcore + ")");
					}
					#endregion
					break;
				#endregion
				#region UsrSub
				case RangeRightsType.UsrSub:
					#region
					//權限：使用者及以下
					//toSQL：" and (使用者='該筆資料使用者' OR 使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者')))"
					//用使用者找尋是否在 該筆資料使用者 的底下					
					rVal.Append(string.Format(" and ({0}" + colUsr + "='" + Usr + "' OR {0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "')) " + nothardcore + ")", tableName));
					#endregion
					break;
				case RangeRightsType.Usr:
					#region
					//權限：使用者
					//toSQL：" And 使用者= '該筆資料使用者' "
					//用使用者直接比對
					rVal.Append(string.Format(" and {0}" + colUsr + "='" + Usr + "'", tableName));
					#endregion
					break;
				#endregion
				#region Complex compare
				case RangeRightsType.DeptSub_DeptSet:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' OR 本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號'))"
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用本部門編號找尋是否在 該筆資料部門編號 的底下 或 在該部門組合號裡
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' OR {0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "')", tableName) + nullMakeEqual);
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append("  " + nothardcore + ")");
					#endregion
					break;
				case RangeRightsType.DeptSub_UsrSub:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' OR 本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號')"
					//toSQL：" or (使用者='該筆資料使用者' OR 使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者'))))"
					//用本部門編號找尋是否在 該筆資料部門編號 的底下 或 使用者找尋是否在 該筆資料使用者 的底下
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' OR {0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "')" + nullMakeEqual + " or ({0}" + colUsr + "='" + Usr + "' OR {0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "'))) " + nothardcore + ")", tableName));
					#endregion
					break;
				case RangeRightsType.DeptSub_Usr:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' OR 本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號')"
					//toSQL：" or 使用者='該筆資料使用者') "
					//用本部門編號找尋是否在 該筆資料部門編號 的底下 或 使用者相等
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' OR {0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "')" + nullMakeEqual + " or {0}" + colUsr + "='" + Usr + "' " + nothardcore + ")", tableName));
					#endregion
					break;

				case RangeRightsType.Dept_DeptSet:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' "
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用本部門編號相等 或 在該部門組合號裡
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "'", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(" " + nothardcore + ")");
					#endregion
					break;
				case RangeRightsType.Dept_UsrSub:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' "
					//toSQL：" or 使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者')))"
					//用本部門編號相等 或 使用者找尋是否在 該筆資料使用者 的底下
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' or {0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "')) " + nothardcore + ")", tableName));
					#endregion
					break;
				case RangeRightsType.Dept_Usr:
					#region
					//權限：合併判斷
					//toSQL：" and ((本部門編號='該筆資料部門編號' "
					//toSQL：" or 使用者='該筆資料使用者') "
					//用本部門編號相等 或 使用者相等
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' or {0}" + colUsr + "='" + Usr + "')", tableName));
					#endregion
					break;
				case RangeRightsType.DeptSet_UsrSub:
					#region
					//權限：合併判斷
					//toSQL：" and (使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者')) "
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號')))"
					//用 在該部門組合號裡 或 使用者找尋是否在 該筆資料使用者 的底下
					rVal.Append(string.Format(" and ({0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "'))", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				case RangeRightsType.DeptSet_Usr:
					#region
					//權限：合併判斷
					//toSQL：" and (使用者='該筆資料使用者' "
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號')))"
					//用 在該部門組合號裡 或 使用者相等
					rVal.Append(string.Format(" and ({0}" + colUsr + "='" + Usr + "'", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				case RangeRightsType.DeptSub_DeptSet_UsrSub:
					#region
					//權限：合併判斷
					//toSQL：" and (本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號') "
					//toSQL：" or 使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者'))"
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用底下部門 或 底下使用者 或 在該部門組合號裡
					rVal.Append(string.Format(" and ({0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "')" + nullMakeEqual + " or {0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "'))", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				case RangeRightsType.DeptSub_DeptSet_Usr:
					#region
					//權限：合併判斷
					//toSQL：" and (本部門編號 in (select DEP_DW from DEPT_CHK WHERE DEP_UP='該筆資料部門編號') "
					//toSQL：" or 使用者='該筆資料使用者'"
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用底下部門 或 使用者相等 或 在該部門組合號裡
					rVal.Append(string.Format(" and ({0}" + colDep + " in (select DEP_DW from DEPT_CHK WHERE DEP_UP='" + parentDep + "')" + nullMakeEqual + " or {0}" + colUsr + "='" + Usr + "'", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				case RangeRightsType.Dept_DeptSet_UsrSub:
					#region
					//權限：合併判斷
					//toSQL：" and (本部門編號='該筆資料部門編號' "
					//toSQL：" or 使用者 in (select USR from fn_GetDBUsrTree('該筆資料部門編號','該筆資料使用者'))"
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用在該部門組合號裡 或 本部門編號相等 或 使用者找尋是否在 該筆資料使用者 的底下
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' or {0}" + colUsr + " in (select USR from fn_GetDBUsrTree('" + Dep + "','" + Usr + "'))", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				case RangeRightsType.Dept_DeptSet_Usr:
					#region
					//權限：合併判斷
					//toSQL：" and (本部門編號='該筆資料部門編號' "
					//toSQL：" or 使用者='該筆資料使用者'"
					//toSQL：" or 本部門編號 in (select DEP from DEPRO_SET where DEPRO_NO in ('部門組合號'))) "
					//用在該部門組合號裡 或 本部門編號相等 或 使用者相等
					rVal.Append(string.Format(" and ({0}" + colDep + "='" + parentDep + "' or {0}" + colUsr + "='" + Usr + "'", tableName));
					if (deptSet.Length > 0)
					{
						rVal.Append(string.Format(" or {0}" + colDep + " in (select DEP from DEPRO_SET where DEPRO_NO in (", tableName));
						for (int i = 0; i < deptSet.Length; i++)
						{
							if (i > 0) rVal.Append(",");
							rVal.Append("'" + EscapeSqlValue(deptSet[i]) + "'");
						}
						rVal.Append("))");
					}
					rVal.Append(")");
					#endregion
					break;
				#endregion
				case RangeRightsType.None:
					#region
					//toSQL：" and 1<>1 "
					return " and 1<>1";
					#endregion
			}
			return rVal.ToString();
		}

		/// <summary>
		/// 將字串中的單引號跳脫，以便放入SQL字串常值
		/// </summary>
		/// <param name="value">原始值</param>
		/// <returns>跳脫後的值</returns>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

	}
}
