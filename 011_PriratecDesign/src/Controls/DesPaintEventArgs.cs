/*
 * Carries what a design control needs while painting: the drawing surface, a font that handlers
 * may replace, flags for drawing disabled and hidden controls, and an IsFinished flag that starts
 * false.
 */
namespace Priratec.Design.Controls;

using System;
using System.Drawing;

/// <summary>
/// 在繪圖時使用的物件。
/// </summary>
public class DesPaintEventArgs : System.EventArgs
{
  private Graphics m_Graphics;
  private Font m_Font;
  private bool m_IsFinished;
  /// <summary>
  /// Both show flags start true, so disabled and hidden controls are drawn unless a caller turns
  /// them off.
  /// </summary>
  private bool m_ShowDisable = true;
  private bool m_ShowInvisible = true;

  /// <summary>
  /// 建構函式啟始值。
  /// </summary>
  public DesPaintEventArgs(Graphics graphics, Font font)
  {
    m_Graphics = graphics;
    m_Font = font;
  }

  /// <summary>
  /// 取得或設定字型。
  /// </summary>
  public Font Font
  {
    get { return m_Font; }
    set { m_Font = value; }
  }

  /// <summary>
  /// 取得或設定是否應該要繪製未致能的控制項。
  /// </summary>
  public bool ShowDisable
  {
    get { return m_ShowDisable; }
    set { m_ShowDisable = value; }
  }

  /// <summary>
  /// 取得或設定是否應該要繪製未顯示的控制項。
  /// </summary>
  public bool ShowInvisible
  {
    get { return m_ShowInvisible; }
    set { m_ShowInvisible = value; }
  }

  /// <summary>
  /// 取得繪製時所使用的GDI+繪圖圖面。
  /// </summary>
  public System.Drawing.Graphics Graphics
  {
    get { return m_Graphics; }
  }

  /// <summary>
  /// 取得或設定是否結束繪製。
  /// </summary>
  public bool IsFinished
  {
    get { return m_IsFinished; }
    set { m_IsFinished = value; }
  }
}
