/*
 * Abstract base of design-model controls that holds name, text, position relative to Parent, size,
 * visibility, enablement, dock and extended content, and writes them as an XML element named "Des"
 * plus the tag key. Most setters go through SetValue, which ignores equal values and raises
 * OnPropertyChanging and OnPropertyChanged, where a handler may replace the value through
 * CurrentValue; Width and Height then call OnResize with the old size. Initialize sets geometry
 * without any events, for loading a layout. Screen positions come from GetScreen and PointToScreen
 * calling each other up the Parent chain, and subclasses draw by overriding Paint, using
 * PaintVisible for the hatch overlay.
 */
namespace Priratec.Design.Controls;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

/// <summary>
/// 設計模型中的控制項：名稱、文字、位置（相對於 Parent）、大小、可見、致能、停靠。
/// </summary>
public abstract class DesControl : DesObject
{
  /// <summary>
  /// Tag suffix, e.g. "AuditPicture" gives the element &lt;DesAuditPicture ...&gt;.
  /// </summary>
  private string m_TagKey;
  private string m_Name;
  private string m_Text;
  private int m_Left;
  private int m_Top;
  private int m_Width;
  private int m_Height;
  private bool m_Visible = true;
  private bool m_Enabled = true;
  private DockStyle m_Dock = DockStyle.None;
  /// <summary>
  /// Set directly without events and never written to the XML; used only for painting.
  /// </summary>
  private Color m_BackColor = SystemColors.Control;
  private string m_ExtendedContent;
  /// <summary>
  /// Set directly without events; null marks a top-level control whose Location is already a screen
  /// position.
  /// </summary>
  private DesControl m_Parent;

  /// <summary>
  /// 建構函式，tagKey 為 XML 標籤名稱去掉 "Des"。
  /// </summary>
  protected DesControl(string tagKey)
  {
    m_TagKey = tagKey;
  }

  /// <summary>
  /// 取得或設定控制項名稱。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue("")]
  public virtual string Name
  {
    get { return m_Name; }
    set { SetValue("Name", ref m_Name, value); }
  }

  /// <summary>
  /// 取得或設定控制項文字。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue("")]
  public virtual string Text
  {
    get { return m_Text; }
    set { SetValue("Text", ref m_Text, value); }
  }

  /// <summary>
  /// 取得或設定左邊距離（相對於 Parent）。
  /// </summary>
  [Browsable(true), Category("OnlineERP")]
  public virtual int Left
  {
    get { return m_Left; }
    set { SetValue("Left", ref m_Left, value); }
  }

  /// <summary>
  /// 取得或設定上方距離（相對於 Parent）。
  /// </summary>
  [Browsable(true), Category("OnlineERP")]
  public virtual int Top
  {
    get { return m_Top; }
    set { SetValue("Top", ref m_Top, value); }
  }

  /// <summary>
  /// 取得或設定寬度。
  /// </summary>
  [Browsable(true), Category("OnlineERP")]
  public virtual int Width
  {
    get { return m_Width; }
    set
    {
      // The size is taken before SetValue so OnResize gets the old size; OnResize runs only when
      // the width really changed.
      Size original = this.Size;
      if (SetValue("Width", ref m_Width, value)) OnResize(original, EDirectionStyle.Horizontal);
    }
  }

  /// <summary>
  /// 取得或設定高度。
  /// </summary>
  [Browsable(true), Category("OnlineERP")]
  public virtual int Height
  {
    get { return m_Height; }
    set
    {
      Size original = this.Size;
      if (SetValue("Height", ref m_Height, value)) OnResize(original, EDirectionStyle.Vertical);
    }
  }

  /// <summary>
  /// 取得或設定是否可見。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue(true)]
  public virtual bool Visible
  {
    get { return m_Visible; }
    set { SetValue("Visible", ref m_Visible, value); }
  }

  /// <summary>
  /// 取得或設定是否致能。
  /// </summary>
  [Browsable(true), Category("OnlineERP"), DefaultValue(true)]
  public virtual bool Enabled
  {
    get { return m_Enabled; }
    set { SetValue("Enabled", ref m_Enabled, value); }
  }

  /// <summary>
  /// 取得或設定停靠方式。
  /// </summary>
  [Browsable(false), Category("OnlineERP"), DefaultValue(DockStyle.None)]
  public DockStyle Dock
  {
    get { return m_Dock; }
    set { SetValue("Dock", ref m_Dock, value); }
  }

  /// <summary>
  /// 取得或設定背景色（繪製用）。
  /// </summary>
  [Browsable(false)]
  public Color BackColor
  {
    get { return m_BackColor; }
    set { m_BackColor = value; }
  }

  /// <summary>
  /// 取得或設定擴充內容（原樣存入XML）。
  /// </summary>
  [Browsable(false), Category("OnlineERP"), DefaultValue("")]
  public string ExtendedContent
  {
    get { return m_ExtendedContent; }
    set { SetValue("ExtendedContent", ref m_ExtendedContent, value); }
  }

  /// <summary>
  /// 取得或設定父控制項。
  /// </summary>
  [Browsable(false)]
  public DesControl Parent
  {
    get { return m_Parent; }
    set { m_Parent = value; }
  }

  /// <summary>
  /// 取得位置（相對於 Parent）。
  /// </summary>
  [Browsable(false)]
  public Point Location
  {
    get { return new Point(m_Left, m_Top); }
  }

  /// <summary>
  /// 取得大小。
  /// </summary>
  [Browsable(false)]
  public Size Size
  {
    get { return new Size(m_Width, m_Height); }
  }

  /// <summary>
  /// 不觸發事件地設定位置與大小（讀入版面時使用）。
  /// </summary>
  public void Initialize(Point location, Size size)
  {
    // Writes the fields directly, so no property events and no OnResize are raised.
    m_Left = location.X;
    m_Top = location.Y;
    m_Width = size.Width;
    m_Height = size.Height;
  }

  /// <summary>
  /// 取得控制項在設計畫面上的位置（逐層加上 Parent 的位置）。
  /// </summary>
  public Point GetScreen()
  {
    // A control without Parent returns its own Location; otherwise the Parent's PointToScreen
    // converts it.
    return (m_Parent == null) ? this.Location : m_Parent.PointToScreen(this.Location);
  }

  /// <summary>
  /// 將相對於本控制項 Parent 的座標轉為設計畫面座標。
  /// </summary>
  public Point PointToScreen(Point point)
  {
    // A control without Parent returns the point unchanged.
    if (m_Parent == null) return point;
    Point origin = m_Parent.GetScreen();
    return new Point(origin.X + point.X, origin.Y + point.Y);
  }

  /// <summary>
  /// 在設計畫面上繪製控制項。
  /// </summary>
  public virtual void Paint(DesPaintEventArgs eventArgs)
  {
  }

  /// <summary>
  /// 對不可見或未致能的控制項加上斜線標記。
  /// </summary>
  protected void PaintVisible(Graphics graphics)
  {
    // Draws nothing for a visible, enabled control. A hidden control gets red hatching even when
    // also disabled; a visible but disabled one gets GrayText. Alpha 96 lets the control show
    // through.
    if (m_Visible && m_Enabled) return;
    Point point = GetScreen();
    Color color = m_Visible ? SystemColors.GrayText : Color.Red;
    using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(96, color), Color.Transparent))
    {
      graphics.FillRectangle(brush, new Rectangle(point.X, point.Y, m_Width, m_Height));
    }
  }

  /// <summary>
  /// 大小改變後（originalSize 為改變前大小）。
  /// </summary>
  protected virtual void OnResize(Size originalSize, EDirectionStyle direction)
  {
  }

  /// <summary>
  /// 位置改變後（originalPoint 為改變前位置）。
  /// </summary>
  protected virtual void OnRelocation(Point originalPoint, EDirectionStyle direction)
  {
  }

  /// <summary>
  /// 繪製控制項的開始標籤。
  /// </summary>
  protected override void RenderBeginTag(TextWriter writer)
  {
    // Writes one line, e.g. <DesLabel Name="lbl1" Left="0" ...>, with the attributes from
    // RenderAttributes.
    writer.WriteLine("<Des" + m_TagKey + " " + this.RenderAttributes() + ">");
  }

  /// <summary>
  /// 繪製控制項的結束標籤。
  /// </summary>
  protected override void RenderEndTag(TextWriter writer)
  {
    writer.WriteLine("</Des" + m_TagKey + ">");
  }

  /// <summary>
  /// 設定控制項屬性：名稱、文字、位置、大小，以及非預設的可見、致能、停靠與擴充內容。
  /// </summary>
  protected override string RenderAttributes()
  {
    StringBuilder sb = new StringBuilder();
    // HtmlEncode escapes quotes, "<" and "&" inside attribute values; Name is always written, and
    // a null name gives Name="".
    sb.AppendFormat("Name=\"{0}\"", HttpUtility.HtmlEncode(m_Name));
    // A null Text is left out, but an empty Text is written as Text="".
    if (m_Text != null) sb.AppendFormat(" Text=\"{0}\"", HttpUtility.HtmlEncode(m_Text));
    sb.AppendFormat(" Left=\"{0}\" Top=\"{1}\" Width=\"{2}\" Height=\"{3}\"", m_Left, m_Top, m_Width, m_Height);
    // Only values that differ from the defaults are written, e.g. a disabled control docked Fill
    // adds Enabled="False" Dock="Fill"; a missing attribute means true, None or empty.
    if (!m_Visible) sb.Append(" Visible=\"False\"");
    if (!m_Enabled) sb.Append(" Enabled=\"False\"");
    if (m_Dock != DockStyle.None) sb.AppendFormat(" Dock=\"{0}\"", m_Dock);
    if (!string.IsNullOrEmpty(m_ExtendedContent)) sb.AppendFormat(" ExtendedContent=\"{0}\"", HttpUtility.HtmlEncode(m_ExtendedContent));
    // Base attributes follow after one space, and only when there are any.
    string baseAttributes = base.RenderAttributes();
    if (baseAttributes.Length > 0) sb.Append(" ").Append(baseAttributes);
    return sb.ToString();
  }

  /// <summary>
  /// 以控制項名稱表示。
  /// </summary>
  public override string ToString()
  {
    return m_Name;
  }

  //設定屬性值並觸發改變事件；值有改變時傳回 true。
  private bool SetValue<T>(string propertyName, ref T field, T value)
  {
    // object.Equals also handles nulls; setting Width to 100 when it is already 100 returns false
    // with no events and no OnResize.
    if (object.Equals(field, value)) return false;
    DesPropertyEventArgs eventArgs = new DesPropertyEventArgs(propertyName, value, field, typeof(T));
    this.OnPropertyChanging(eventArgs);
    // The field takes the event's CurrentValue after OnPropertyChanging, so a handler can replace
    // the value; it must still cast to T.
    field = (T)eventArgs.CurrentValue;
    this.OnPropertyChanged(eventArgs);
    return true;
  }
}
