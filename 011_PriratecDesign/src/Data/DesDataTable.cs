/*
 * Describes one design table: a name, a caption and an owned column collection whose members point
 * back to the table. Render writes the table tag with its columns nested inside in list order.
 * Clone relies on the base clone, then adds a clone of each column through the collection so the
 * copies point at the new table. PrimaryKey is derived on each read from the columns' own
 * PrimaryKey flags.
 */
namespace Priratec.Design.Data;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;

public class DesDataTable : DesObject
{
  private string m_TableName;
  private string m_Caption;
  private DesDataColumnCollection m_Columns;
  private DesDataSet m_DataSet;

  /// <summary>
  /// 建構函式啟始值。
  /// </summary>
  public DesDataTable()
  {
    // The collection is given this table so that Add and Insert can set each column's Table.
    m_Columns = new DesDataColumnCollection(this);
  }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected override void RenderBeginTag(TextWriter writer)
  {
    writer.WriteLine("<DesDataTable " + this.RenderAttributes() + ">");
  }

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected override void RenderEndTag(TextWriter writer)
  {
    writer.WriteLine("</DesDataTable>");
  }

  /// <summary>
  /// 設定控制項屬性。
  /// </summary>
  protected override string RenderAttributes()
  {
    StringBuilder strReturn = new StringBuilder();

    strReturn.Append(String.Format("TableName=\"{0}\" ", m_TableName));
    // The caption is HTML-encoded, so quotes and angle brackets stay inside the attribute value.
    strReturn.Append(String.Format("Caption=\"{0}\" ", HttpUtility.HtmlEncode(m_Caption)));
    strReturn.Append(base.RenderAttributes());

    return strReturn.ToString();
  }

  /// <summary>
  /// 繪製控制項。
  /// </summary>
  protected override void Render(TextWriter writer)
  {
    RenderBeginTag(writer);

    // Each column renders its own begin and end tags, nested between this table's tags.
    if (m_Columns.Count > 0)
    {
      foreach (DesDataColumn tColumn in m_Columns)
      {
        tColumn.RenderControl(writer);
      }
    }

    RenderEndTag(writer);
  }

  /// <summary>
  /// 取得控制項的ID字串。
  /// </summary>
  public override string ToString()
  {
    return String.Format("{0} ({1})", m_TableName, m_Caption);
  }

  /// <summary>
  /// 複製出一份全新的控制項物件。
  /// </summary>
  public override DesObject Clone()
  {
    DesDataTable aReturn = base.Clone() as DesDataTable;

    // Columns are cloned one by one and added through Columns.Add, which sets each copy's Table to
    // the new table.
    foreach (DesDataColumn aColumn in m_Columns)
    {
      aReturn.Columns.Add(aColumn.Clone() as DesDataColumn);
    }

    return aReturn;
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
  /// 取得或設定表格名稱。
  /// </summary>
  [Category("OnlineERP"), DefaultValue(""), Browsable(true)]
  public string TableName
  {
    get { return m_TableName; }
    set
    {
      if (m_TableName != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("TableName", value, m_TableName, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_TableName = (string)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定表格標題。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue("")]
  public string Caption
  {
    get { return m_Caption; }
    set
    {
      if (m_Caption != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Caption", value, m_Caption, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_Caption = (string)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得欄位。
  /// </summary>
  [Category("OnlineERP"), Browsable(true)]
  public DesDataColumnCollection Columns
  {
    get { return m_Columns; }
  }

  /// <summary>
  /// 取得主鍵欄位陣列。
  /// </summary>
  [Browsable(false), Category("OnlineERP")]
  public DesDataColumn[] PrimaryKey
  {
    get
    {
      List<DesDataColumn> tList = new List<DesDataColumn>();

      // The scan follows column order, so a key made of Id then Code comes back as [Id, Code].
      foreach (DesDataColumn table in m_Columns)
      {
        if (table.PrimaryKey) tList.Add(table);
      }

      if (tList.Count > 0)
      {
        DesDataColumn[] result = new DesDataColumn[tList.Count];

        tList.CopyTo(result);

        return result;
      }

      // With no key columns the result is null, not an empty array, so callers must check for
      // null.
      return null;
    }
  }
}
