/*
 * Root of the design data model: it owns the table and relation collections, both created with
 * this set as their owner, and the table collection sets each added table's DataSet to it. Render
 * writes the set's tag with all tables first and then all relations, each through its own
 * RenderControl. Clone builds a new set with cloned tables, then rebinds cloned relations to those
 * tables and their columns by name.
 */
namespace Priratec.Design.Data;

using System.ComponentModel;
using System.IO;

public class DesDataSet : DesObject
{
  private DesDataTableCollection m_Tables;
  private DesDataRelationCollection m_Relations;

  /// <summary>
  /// 建構函式啟始化。
  /// </summary>
  public DesDataSet()
  {
    m_Tables = new DesDataTableCollection(this);
    m_Relations = new DesDataRelationCollection(this);
  }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected override void RenderBeginTag(TextWriter writer)
  {
    writer.WriteLine("<DesDataSet " + this.RenderAttributes() + ">");
  }

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected override void RenderEndTag(TextWriter writer)
  {
    writer.WriteLine("</DesDataSet>");
  }

  /// <summary>
  /// 設定控制項屬性。
  /// </summary>
  protected override string RenderAttributes()
  {
    // The set itself has no attributes, so its begin tag holds only the element name.
    return "";
  }

  /// <summary>
  /// 繪製控制項。
  /// </summary>
  protected override void Render(TextWriter writer)
  {
    RenderBeginTag(writer);

    if (m_Tables.Count > 0)
    {
      foreach (DesDataTable tTable in m_Tables)
      {
        tTable.RenderControl(writer);
      }
    }

    if (m_Relations.Count > 0)
    {
      foreach (DesDataRelation tRelation in m_Relations)
      {
        tRelation.RenderControl(writer);
      }
    }

    RenderEndTag(writer);
  }

  /// <summary>
  /// 取得一個全新的DesDataSet控制項。
  /// </summary>
  public override DesObject Clone()
  {
    DesDataSet aResult = new DesDataSet();

    // Tables are copied first because the relation loop below looks them up by name in the new
    // set.
    foreach (DesDataTable aTable in m_Tables)
    {
      aResult.Tables.Add(aTable.Clone() as DesDataTable);
    }

    foreach (DesDataRelation aRelation in m_Relations)
    {
      DesDataRelation aNew = aRelation.Clone() as DesDataRelation;

      // Lookups go by TableName and ColumnName; if two tables share a name the first one wins, and
      // a name with no match leaves null in the copy.
      aNew.ParentTable = aResult.Tables[aRelation.ParentTable.TableName];
      aNew.ChildTable = aResult.Tables[aRelation.ChildTable.TableName];

      DesDataColumn[] tParent = new DesDataColumn[aRelation.ParentColumns.Length];

      for (int iCount = 0; iCount < aRelation.ParentColumns.Length; iCount++)
      {
        tParent[iCount] = aNew.ParentTable.Columns[aRelation.ParentColumns[iCount].ColumnName];
      }

      aNew.ParentColumns = tParent;

      DesDataColumn[] tChild = new DesDataColumn[aRelation.ChildColumns.Length];

      for (int iCount = 0; iCount < aRelation.ChildColumns.Length; iCount++)
      {
        tChild[iCount] = aNew.ChildTable.Columns[aRelation.ChildColumns[iCount].ColumnName];
      }

      aNew.ChildColumns = tChild;

      aResult.Relations.Add(aNew);
    }

    return aResult;
  }

  /// <summary>
  /// 取得資料表。
  /// </summary>
  [Category("OnlineERP"), Browsable(true)]
  public DesDataTableCollection Tables
  {
    get { return m_Tables; }
  }

  /// <summary>
  /// 取得關係。
  /// </summary>
  [Browsable(true), Category("OnlineERP")]
  public DesDataRelationCollection Relations
  {
    get { return m_Relations; }
  }
}
