/*
 * Carries one property change: the property's name and type, the value before the change and the
 * value being set. CurrentValue is writable, so a changing handler can replace the value the
 * setter will store. OriginalValue is read-only and is the value DesHistory.Undo writes back.
 */
namespace Priratec.Design;

using System;

/// <summary>
/// 屬性設定改變事件中所帶的資料。
/// </summary>
public class DesPropertyEventArgs : System.EventArgs
{
  private string m_Name;
  private Type m_Type;
  private Object m_Current;
  private Object m_Original;

  /// <summary>
  /// 取得或設定啟始值。
  /// </summary>
  public DesPropertyEventArgs(string propertyName, object currentValue, object originalValue, Type propertyType)
  {
    // In the parameter list the new value comes before the old value.
    m_Name = propertyName;
    m_Current = currentValue;
    m_Original = originalValue;
    m_Type = propertyType;
  }

  /// <summary>
  /// 設定新值的屬性名稱。
  /// </summary>
  public string PropertyName
  {
    get { return m_Name; }
  }

  /// <summary>
  /// 設定新值的屬性類型。
  /// </summary>
  public Type PropertyType
  {
    get { return m_Type; }
  }

  /// <summary>
  /// 設定值改變後的值。
  /// </summary>
  public object CurrentValue
  {
    get { return m_Current; }
    set { m_Current = value; }
  }

  /// <summary>
  /// 設定值改變前的值。
  /// </summary>
  public object OriginalValue
  {
    get { return m_Original; }
  }
}
