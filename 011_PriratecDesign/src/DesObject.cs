/*
 * Base of the design model's objects. It raises events around property changes, writes itself as
 * XML through overridable begin-tag and end-tag steps, and copies itself by reflection. It also
 * serves the property window through ICustomTypeDescriptor, wrapping every property in a
 * DesPropertyDescriptor fed by GetPropertiesInfo. Subclasses supply the tags and may extend
 * Render, RenderAttributes, Clone and GetPropertiesInfo.
 */
namespace Priratec.Design;

using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Priratec.Design.UI;

/// <summary>
/// 設計模型中所有物件的基底：屬性改變事件、XML呈現、複製與屬性視窗用的型別描述。
/// </summary>
public abstract class DesObject : ICustomTypeDescriptor
{
  /// <summary>
  /// Backing field of Virtual. RenderAttributes reads it directly.
  /// </summary>
  private bool m_Virtual;

  /// <summary>
  /// 屬性即將改變時發生。
  /// </summary>
  public event DesPropertyEventHandler PropertyChanging;

  /// <summary>
  /// 屬性改變後發生。
  /// </summary>
  public event DesPropertyEventHandler PropertyChanged;

  /// <summary>
  /// 取得或設定是否為設計時新增（非畫面原有）的物件。
  /// </summary>
  [Browsable(false), Category("OnlineERP"), DefaultValue(false)]
  public bool Virtual
  {
    get { return m_Virtual; }
    set
    {
      // Setting the same value raises no events.
      if (m_Virtual != value)
      {
        // The event args carry both the requested value and the present one, so PropertyChanging
        // handlers can see the change.
        DesPropertyEventArgs eventArgs = new DesPropertyEventArgs("Virtual", value, m_Virtual, typeof(bool));
        this.OnPropertyChanging(eventArgs);
        // The stored value is CurrentValue as the PropertyChanging handlers left it, so a handler
        // can replace the requested value before it is kept.
        m_Virtual = (bool)eventArgs.CurrentValue;
        this.OnPropertyChanged(eventArgs);
      }
    }
  }

  /// <summary>
  /// 屬性即將改變；處理常式可修改 CurrentValue。
  /// </summary>
  protected virtual void OnPropertyChanging(DesPropertyEventArgs eventArgs)
  {
    if (PropertyChanging != null) PropertyChanging(this, eventArgs);
  }

  /// <summary>
  /// 屬性改變後。
  /// </summary>
  protected virtual void OnPropertyChanged(DesPropertyEventArgs eventArgs)
  {
    if (PropertyChanged != null) PropertyChanged(this, eventArgs);
  }

  /// <summary>
  /// 將物件以XML寫出。
  /// </summary>
  public void RenderControl(TextWriter writer)
  {
    // Public entry point; the actual output comes from the virtual Render.
    this.Render(writer);
  }

  /// <summary>
  /// 繪製控制項（預設為開始與結束標籤）。
  /// </summary>
  protected virtual void Render(TextWriter writer)
  {
    // Begin tag first, then end tag. An override can write content between these two calls.
    this.RenderBeginTag(writer);
    this.RenderEndTag(writer);
  }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected abstract void RenderBeginTag(TextWriter writer);

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected abstract void RenderEndTag(TextWriter writer);

  /// <summary>
  /// 設定控制項屬性（基底只寫出 Virtual）。
  /// </summary>
  protected virtual string RenderAttributes()
  {
    // Gives Virtual="True" when the object is virtual and an empty string otherwise, so a
    // non-virtual object adds no attribute.
    return m_Virtual ? "Virtual=\"True\"" : "";
  }

  /// <summary>
  /// 建立同型別的新物件並複製可讀寫的公開屬性；集合由子類別自行複製。
  /// </summary>
  public virtual DesObject Clone()
  {
    // Passing true allows a non-public parameterless constructor to be used.
    DesObject result = (DesObject)Activator.CreateInstance(this.GetType(), true);
    foreach (PropertyInfo info in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
    {
      // Copies only non-indexed properties with a public getter and setter. GetSetMethod() without
      // arguments returns only a public setter. Reference-typed values are assigned as they are,
      // so the clone shares those objects.
      if (info.CanRead && info.CanWrite && info.GetIndexParameters().Length == 0
          && info.GetSetMethod() != null && info.DeclaringType != typeof(object))
      {
        info.SetValue(result, info.GetValue(this, null), null);
      }
    }
    return result;
  }

  /// <summary>
  /// 傳回屬性視窗所需的物件資訊。
  /// </summary>
  protected virtual DesControlPropertiesInfo GetPropertiesInfo()
  {
    // Defaults used by the property window; subclasses override to change Movable and Resizable.
    DesControlPropertiesInfo info = new DesControlPropertiesInfo();
    info.Object = this;
    info.Movable = true;
    info.Resizable = true;
    return info;
  }

  #region ICustomTypeDescriptor

  /// <summary>
  /// Each member passes true so TypeDescriptor reads the type's own metadata rather than calling
  /// back into this descriptor, which would recurse.
  /// </summary>
  AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
  string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
  string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
  TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
  EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
  PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
  object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
  EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
  EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
  object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }

  PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
  {
    // The unfiltered request reuses the filtered one with no attribute filter.
    return ((ICustomTypeDescriptor)this).GetProperties(null);
  }

  /// <summary>
  /// 以 DesPropertyDescriptor 包裝各屬性（顯示名稱與唯讀規則）。
  /// </summary>
  PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
  {
    // The info is built once per request and shared by every wrapped descriptor.
    PropertyDescriptorCollection source = TypeDescriptor.GetProperties(this, attributes, true);
    DesControlPropertiesInfo info = this.GetPropertiesInfo();
    PropertyDescriptor[] result = new PropertyDescriptor[source.Count];
    for (int i = 0; i < source.Count; i++)
    {
      // Each property keeps its order and is wrapped, so display names and read-only rules come
      // from DesPropertyDescriptor.
      result[i] = new DesPropertyDescriptor(source[i], info);
    }
    return new PropertyDescriptorCollection(result);
  }

  #endregion
}
