/*
 * Describes a parent-child link between two design tables through matching column arrays. It is
 * written as a begin and end tag pair holding the table names and comma-joined column names.
 * Setters use the shared pattern: build event args, let OnPropertyChanging replace the value,
 * store it, then call OnPropertyChanged. Clone copies only the name, and DesDataSet.Clone rebinds
 * the copy's tables and columns by name.
 */
namespace Priratec.Design.Data;

using System;
using System.ComponentModel;
using System.IO;
using System.Text;

public class DesDataRelation : DesObject
{
  private string m_RelationName;
  private DesDataTable m_ParentTable;
  private DesDataTable m_ChildTable;
  private DesDataColumn[] m_ParentColumns;
  private DesDataColumn[] m_ChildColumns;
  private DesDataSet m_DataSet;

  //建構函式啟始值
  public DesDataRelation() { }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected override void RenderBeginTag(TextWriter writer)
  {
    writer.WriteLine("<DesDataRelation " + this.RenderAttributes() + ">");
  }

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected override void RenderEndTag(TextWriter writer)
  {
    writer.WriteLine("</DesDataRelation>");
  }

  /// <summary>
  /// 設定控制項屬性。
  /// </summary>
  protected override string RenderAttributes()
  {
    StringBuilder strReturn = new StringBuilder();

    strReturn.Append(String.Format("RelationName=\"{0}\" ", m_RelationName));
    // Both tables and both column arrays are read here without checks, so they must be set before
    // the relation is rendered.
    strReturn.Append(String.Format("ParentTable=\"{0}\" ", m_ParentTable.TableName));
    strReturn.Append(String.Format("ChildTable=\"{0}\" ", m_ChildTable.TableName));

    StringBuilder tColumn = new StringBuilder();

    // Names are joined with commas and no spaces, so columns OrderId and LineNo give
    // ParentColumns="OrderId,LineNo"; an empty array gives an empty value.
    foreach (DesDataColumn column in m_ParentColumns)
    {
      if (tColumn.Length > 0) tColumn.Append(",");

      tColumn.Append(column.ColumnName);
    }

    strReturn.Append(String.Format("ParentColumns=\"{0}\" ", tColumn.ToString()));

    // A fresh builder keeps the child list from continuing the parent list.
    tColumn = new StringBuilder();

    foreach (DesDataColumn column in m_ChildColumns)
    {
      if (tColumn.Length > 0) tColumn.Append(",");

      tColumn.Append(column.ColumnName);
    }

    strReturn.Append(String.Format("ChildColumns=\"{0}\" ", tColumn.ToString()));
    strReturn.Append(base.RenderAttributes());

    return strReturn.ToString();
  }

  /// <summary>
  /// 繪製控制項。
  /// </summary>
  protected override void Render(TextWriter writer)
  {
    // The relation has no child content, so only the two tags are written.
    this.RenderBeginTag(writer);
    this.RenderEndTag(writer);
  }

  /// <summary>
  /// 取得控制項的ID字串。
  /// </summary>
  public override string ToString()
  {
    return String.Format("{0}", m_RelationName);
  }

  /// <summary>
  /// 取得一份全新的控制項物件複製本。
  /// </summary>
  public override DesObject Clone()
  {
    // Only RelationName is carried over; the table and column references stay null until the
    // caller fills them, as DesDataSet.Clone does when it points them at the copied tables.
    DesDataRelation aResult = new DesDataRelation();

    aResult.RelationName = this.m_RelationName;
    return aResult;
  }

  /// <summary>
  /// 取得或設定所屬的資料集。
  /// </summary>
  [Category("OnlineERP"), Browsable(false), DefaultValue(null)]
  public DesDataSet DataSet
  {
    get { return m_DataSet; }
    set
    {
      if (m_DataSet != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DataSet", value, m_DataSet, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_DataSet = (DesDataSet)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定控制項名稱。
  /// </summary>
  [DefaultValue(""), Browsable(true), Category("OnlineERP")]
  public string RelationName
  {
    get { return m_RelationName; }
    set
    {
      if (m_RelationName != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("RelationName", value, m_RelationName, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_RelationName = (string)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定母表的名稱。
  /// </summary>
  [Category("OnlineERP"), Browsable(true), DefaultValue(null)]
  public DesDataTable ParentTable
  {
    get { return m_ParentTable; }
    set
    {
      if (m_ParentTable != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ParentTable", value, m_ParentTable, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_ParentTable = (DesDataTable)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定子表的名稱。
  /// </summary>
  [Browsable(true), DefaultValue(null), Category("OnlineERP")]
  public DesDataTable ChildTable
  {
    get { return m_ChildTable; }
    set
    {
      if (m_ChildTable != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ChildTable", value, m_ChildTable, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_ChildTable = (DesDataTable)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定母表欄位。
  /// </summary>
  [DefaultValue(null), Browsable(true), Category("OnlineERP")]
  public DesDataColumn[] ParentColumns
  {
    get { return m_ParentColumns; }
    set
    {
      // The check compares array references, so assigning a different array with the same columns
      // still raises the change events, while changing elements inside the current array raises
      // none.
      if (m_ParentColumns != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ParentColumns", value, m_ParentColumns, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_ParentColumns = (DesDataColumn[])eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定子表欄位。
  /// </summary>
  [Category("OnlineERP"), Browsable(true), DefaultValue(null)]
  public DesDataColumn[] ChildColumns
  {
    get { return m_ChildColumns; }
    set
    {
      if (m_ChildColumns != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ChildColumns", value, m_ChildColumns, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_ChildColumns = (DesDataColumn[])eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }
}
