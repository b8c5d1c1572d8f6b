/*
 * Describes one filterable field by its name, source table, parent flag, link column to the parent
 * table and a table of child field names with their translations; Equals, == and != all compare
 * the same five members, so they always agree.
 */
using Priratec.Common.CommonVar;
using System.Collections;
namespace Priratec.Windows.Forms
{
	// Summary:
	//     欄位類別
	public struct CFilterFields
	{
		// Summary:
		//     是否為 Parents Table
		public bool IsParent { get; set; }
		//
		// Summary:
		//     欄位名稱
		public string NameFields { get; set; }
		//
		// Summary:
		//     欄位與 Parentst Table 關聯的欄位名稱
		public string RelationColumns { get; set; }
		//
		// Summary:
		//     資料來源(Table)
		public string TableName { get; set; }
		//
		// Summary:
		//     Child Table 欄位名稱與翻譯名稱可以有很多筆(翻譯只能有一筆)
		public Hashtable TitleFields { get; set; }

		public override bool Equals(object obj)
		{
			// Null, or a boxed value of any other type, is never equal.
			if (obj == null || (!(obj is CFilterFields)))
			{
				return false;
			}
			CFilterFields myStruct = (CFilterFields)obj;
			// Strings compare ordinally, so "Name" and "name" differ, while TitleFields compares
			// by reference, so two fields holding separate Hashtables with identical entries are
			// unequal.
			return (this.NameFields == myStruct.NameFields
				&& this.RelationColumns == myStruct.RelationColumns
				&& this.TableName == myStruct.TableName
				&& this.TitleFields == myStruct.TitleFields
				&& this.IsParent == myStruct.IsParent);
		}
		public static bool operator ==(CFilterFields value1, CFilterFields value2)
		{
			return (value1.NameFields == value2.NameFields 
				&& value1.RelationColumns == value2.RelationColumns 
				&& value1.TableName == value2.TableName 
				&& value1.TitleFields == value2.TitleFields
				&& value1.IsParent == value2.IsParent);
		}
		public static bool operator !=(CFilterFields value1, CFilterFields value2)
		{
			// Exact negation of ==: a single differing member, such as IsParent, makes this true.
			return (value1.NameFields != value2.NameFields 
				|| value1.RelationColumns != value2.RelationColumns 
				|| value1.TableName != value2.TableName 
				|| value1.TitleFields != value2.TitleFields
				|| value1.IsParent != value2.IsParent);
		}
		public override int GetHashCode()
		{
			return (base.GetHashCode());
		}
	}
}
