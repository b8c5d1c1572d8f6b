/*
 * Describes one table column at design time and writes it out as a tag with attributes. Every
 * property setter follows one pattern. It skips an unchanged value, builds event args with the new
 * and old values and calls OnPropertyChanging, which may replace the new value. It then stores
 * whatever CurrentValue holds and calls OnPropertyChanged. Through these overrides, setting
 * PrimaryKey or AutoIncrement turns AllowDBNull off, and later attempts to turn it on are replaced
 * by false. AutoIncrement also forces DataType to Integer.
 */
namespace Priratec.Design.Data;

using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;

public class DesDataColumn : DesObject
{
  private string m_ColumnName;
  private DesDataType m_DataType;
  /// <summary>
  /// The default length of 50 is written out only for String columns.
  /// </summary>
  private int m_MaxLength = 50;
  private string m_Caption;
  private bool m_PrimaryKey;
  private bool m_AllowDBNull = true;
  private bool m_AutoIncrement;
  private int m_AutoIncrementSeed;
  /// <summary>
  /// The step starts at 1 and the seed at 0; both are written only when AutoIncrement is on.
  /// </summary>
  private int m_AutoIncrementStep = 1;
  private DesDataTable m_Table;

  /// <summary>
  /// 建構函式啟始值。
  /// </summary>
  public DesDataColumn() { }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected override void RenderBeginTag(TextWriter writer)
  {
    // The begin tag carries all attributes; Render writes no child content between it and the end
    // tag.
    writer.WriteLine("<DesDataColumn " + this.RenderAttributes() + ">");
  }

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected override void RenderEndTag(TextWriter writer)
  {
    writer.WriteLine("</DesDataColumn>");
  }

  /// <summary>
  /// 設定控制項屬性。
  /// </summary>
  protected override string RenderAttributes()
  {
    StringBuilder tResult = new StringBuilder();

    // Attributes come out as name="value" pairs in a fixed order, each followed by a space;
    // optional ones are skipped when their condition is off.
    tResult.Append(String.Format("ColumnName=\"{0}\" ", m_ColumnName));
    // The caption goes through HtmlEncode, which escapes quotes, ampersands and angle brackets
    // inside the attribute value.
    tResult.Append(String.Format("Caption=\"{0}\" ", HttpUtility.HtmlEncode(m_Caption)));
    tResult.Append(String.Format("DataType=\"{0}\" ", m_DataType.ToString()));

    // Example: a String column Id with caption Code and PrimaryKey on yields ColumnName="Id"
    // Caption="Code" DataType="String" MaxLength="50" PrimaryKey="True", then the base attributes;
    // AllowDBNull is absent because the primary key turned it off.
    if (m_DataType == DesDataType.String)
    {
      tResult.Append(String.Format("MaxLength=\"{0}\" ", m_MaxLength.ToString()));
    }

    if (m_PrimaryKey)
    {
      tResult.Append(String.Format("PrimaryKey=\"{0}\" ", m_PrimaryKey.ToString()));
    }

    // bool.ToString gives "True" and false flags are left out entirely, so in this output an
    // absent flag stands for false.
    if (m_AllowDBNull)
    {
      tResult.Append(String.Format("AllowDBNull=\"{0}\" ", m_AllowDBNull.ToString()));
    }

    if (m_AutoIncrement)
    {
      tResult.Append(String.Format("AutoIncrement=\"{0}\" ", m_AutoIncrement.ToString()));
      tResult.Append(String.Format("AutoIncrementSeed=\"{0}\" ", m_AutoIncrementSeed.ToString()));
      tResult.Append(String.Format("AutoIncrementStep=\"{0}\" ", m_AutoIncrementStep.ToString()));
    }

    // Base attributes are appended last, after the column's own.
    tResult.Append(base.RenderAttributes());

    return tResult.ToString();
  }

  /// <summary>
  /// 繪製控制項。
  /// </summary>
  protected override void Render(TextWriter writer)
  {
    RenderBeginTag(writer);
    RenderEndTag(writer);
  }

  /// <summary>
  /// 取得控制項的ID字串。
  /// </summary>
  public override string ToString()
  {
    // Shows as "Name (Caption)", e.g. "Id (Code)".
    return String.Format("{0} ({1})", m_ColumnName, m_Caption);
  }

  /// <summary>
  /// 當屬性即將改變時。
  /// </summary>
  protected override void OnPropertyChanging(DesPropertyEventArgs eventArgs)
  {
    // This runs before the field is written, so replacing CurrentValue here changes what the
    // setter stores. Example: on a primary key column, setting AllowDBNull = true ends up storing
    // false.
    if (eventArgs.PropertyName.Equals("AllowDBNull"))
    {
      if (m_PrimaryKey || m_AutoIncrement)
      {
        eventArgs.CurrentValue = false;
      }
    }
    else if (eventArgs.PropertyName.Equals("DataType"))
    {
      if (m_AutoIncrement)
      {
        // While AutoIncrement is on, any requested data type is replaced with Integer.
        eventArgs.CurrentValue = DesDataType.Integer;
      }
    }

    base.OnPropertyChanging(eventArgs);
  }

  /// <summary>
  /// 當屬性改變後。
  /// </summary>
  protected override void OnPropertyChanged(DesPropertyEventArgs eventArgs)
  {
    // This runs after the field is written. Turning AutoIncrement or PrimaryKey on writes the
    // dependent fields directly, bypassing their setters, so no change events are created for
    // AllowDBNull or DataType.
    if (eventArgs.PropertyName.Equals("AutoIncrement"))
    {
      // Turning the flag off leaves AllowDBNull and DataType as they were.
      if ((bool)eventArgs.CurrentValue)
      {
        m_AllowDBNull = false;
        m_DataType = DesDataType.Integer;
      }
    }
    else if (eventArgs.PropertyName.Equals("PrimaryKey"))
    {
      if ((bool)eventArgs.CurrentValue)
      {
        m_AllowDBNull = false;
      }
    }

    base.OnPropertyChanged(eventArgs);
  }

  /// <summary>
  /// 取得或設定資料表。
  /// </summary>
  [Category("OnlineERP"), Browsable(false)]
  public DesDataTable Table
  {
    get { return m_Table; }
    set
    {
      if (m_Table != value)
      {
        // The column collections set this when the column is added or inserted and clear it on
        // removal.
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Table", value, m_Table, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_Table = (DesDataTable)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定欄位名稱。
  /// </summary>
  [Category("OnlineERP"), Browsable(true), DefaultValue("")]
  public string ColumnName
  {
    get { return m_ColumnName; }
    set
    {
      // Strings compare by value here, so assigning the same name again raises no events.
      if (m_ColumnName != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("ColumnName", value, m_ColumnName, typeof(string));
        this.OnPropertyChanging(eventArgs);
        m_ColumnName = (string)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定資料型態。
  /// </summary>
  [DefaultValue(DesDataType.String), Category("OnlineERP"), Browsable(true)]
  public DesDataType DataType
  {
    get { return m_DataType; }
    set
    {
      if (m_DataType != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("DataType", value, m_DataType, typeof(DesDataType));
        this.OnPropertyChanging(eventArgs);
        m_DataType = (DesDataType)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定欄位最大長度。
  /// </summary>
  [DefaultValue(50), Category("OnlineERP"), Browsable(true)]
  public int MaxLength
  {
    get { return m_MaxLength; }
    set
    {
      if (m_MaxLength != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("MaxLength", value, m_MaxLength, typeof(int));
        this.OnPropertyChanging(eventArgs);
        m_MaxLength = (int)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定欄位標題。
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
  /// 取得或設定是否為主鍵欄位。
  /// </summary>
  [DefaultValue(false), Browsable(true), Category("OnlineERP")]
  public bool PrimaryKey
  {
    get { return m_PrimaryKey; }
    set
    {
      if (m_PrimaryKey != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("PrimaryKey", value, m_PrimaryKey, typeof(bool));
        this.OnPropertyChanging(eventArgs);
        m_PrimaryKey = (bool)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定是否允許為空值。
  /// </summary>
  [Category("OnlineERP"), DefaultValue(true), Browsable(true)]
  public bool AllowDBNull
  {
    get { return m_AllowDBNull; }
    set
    {
      if (m_AllowDBNull != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("AllowDBNull", value, m_AllowDBNull, typeof(bool));
        this.OnPropertyChanging(eventArgs);
        m_AllowDBNull = (bool)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定是否為自動加一編號欄位。
  /// </summary>
  [DefaultValue(false), Category("OnlineERP"), Browsable(true)]
  public bool AutoIncrement
  {
    get { return m_AutoIncrement; }
    set
    {
      if (m_AutoIncrement != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("AutoIncrement", value, m_AutoIncrement, typeof(bool));
        this.OnPropertyChanging(eventArgs);
        m_AutoIncrement = (bool)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定自動編號啟始值。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue(0)]
  public int AutoIncrementSeed
  {
    get { return m_AutoIncrementSeed; }
    set
    {
      if (m_AutoIncrementSeed != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("AutoIncrementSeed", value, m_AutoIncrementSeed, typeof(int));
        this.OnPropertyChanging(eventArgs);
        m_AutoIncrementSeed = (int)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 取得或設定自動編號加一的數值。
  /// </summary>
  [Category("OnlineERP"), Browsable(true), DefaultValue(1)]
  public int AutoIncrementStep
  {
    get { return m_AutoIncrementStep; }
    set
    {
      if (m_AutoIncrementStep != value)
      {
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("AutoIncrementStep", value, m_AutoIncrementStep, typeof(int));
        this.OnPropertyChanging(eventArgs);
        m_AutoIncrementStep = (int)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }
}
