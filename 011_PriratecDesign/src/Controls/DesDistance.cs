/*
 * Measures the offset from a fixed start point to an end point and replays that offset on other
 * points. The constructor fixes the start. Calculate takes an end point and stores the absolute X
 * and Y distances, the straight-line length and an angle. It also classifies the move into one of
 * eight compass directions, or Zone when nothing moved; Y grows downward, so a smaller Y counts as
 * North. CalculatePoint then shifts any point by the stored distances in that direction. Calculate
 * must run first: until then Direction is Zone and points come back unchanged.
 */
namespace Priratec.Design.Controls;

using System;
using System.Drawing;

/// <summary>
/// 設計過程用來表示距離的物件。
/// </summary>
public class DesDistance
{
  /// <summary>
  /// 表示方向的關係。
  /// </summary>
  public enum EDirection
  {
    /// <summary>
    /// 指向北方。
    /// </summary>
    North,

    /// <summary>
    /// 指向南方。
    /// </summary>
    South,

    /// <summary>
    /// 指向東方。
    /// </summary>
    East,

    /// <summary>
    /// 指向西方。
    /// </summary>
    West,

    /// <summary>
    /// 指向東北方。
    /// </summary>
    NorthEast,

    /// <summary>
    /// 指向西北方。
    /// </summary>
    NorthWest,

    /// <summary>
    /// 指向東南方。
    /// </summary>
    SouthEast,

    /// <summary>
    /// 指向西南方。
    /// </summary>
    SouthWest,

    /// <summary>
    /// 無。
    /// </summary>
    Zone
  }

  private Point m_StartPoint;
  private Point m_EndPoint;
  private float m_Length;
  private float m_LengthX;
  private float m_LengthY;
  private double m_Corner;
  /// <summary>
  /// Zone is both the starting value and the result for a zero offset; CalculatePoint has no case
  /// for it, so it moves nothing.
  /// </summary>
  private DesDistance.EDirection m_Direction = DesDistance.EDirection.Zone;

  /// <summary>
  /// 建構函式，設定起點。
  /// </summary>
  public DesDistance(System.Drawing.Point startPoint)
  {
    m_StartPoint = startPoint;
  }

  /// <summary>
  /// 取得起點。
  /// </summary>
  public System.Drawing.Point StartPoint
  {
    get { return m_StartPoint; }
  }

  /// <summary>
  /// 取得終點。
  /// </summary>
  public System.Drawing.Point EndPoint
  {
    get { return m_EndPoint; }
  }

  /// <summary>
  /// 取得方向。
  /// </summary>
  public DesDistance.EDirection Direction
  {
    get { return m_Direction; }
  }

  /// <summary>
  /// 取得長度。
  /// </summary>
  public float Length
  {
    get { return m_Length; }
  }

  /// <summary>
  /// 取得X長度。
  /// </summary>
  public float LengthX
  {
    get { return m_LengthX; }
  }

  /// <summary>
  /// 取得Y長度。
  /// </summary>
  public float LengthY
  {
    get { return m_LengthY; }
  }

  /// <summary>
  /// 取得角度。
  /// </summary>
  public double Corner
  {
    get { return m_Corner; }
  }

  /// <summary>
  /// 設定終點。
  /// </summary>
  public void Calculate(System.Drawing.Point endPoint)
  {
    m_EndPoint = endPoint;

    // Point equality compares both coordinates, so this branch covers only a zero move and clears
    // every stored measure.
    if (endPoint.Equals(m_StartPoint))
    {
      m_Length = 0;
      m_LengthX = 0;
      m_LengthY = 0;
      m_Corner = 0;
      m_Direction = DesDistance.EDirection.Zone;
    }
    else if (endPoint.X.Equals(m_StartPoint.X))
    {
      // A purely vertical move: the length is just the Y distance, e.g. start (5,10) to end (5,4)
      // gives Length = LengthY = 6 and North.
      m_Length = m_LengthY = System.Math.Abs(endPoint.Y - m_StartPoint.Y);
      m_LengthX = 0;
      m_Corner = 0;

      if (endPoint.Y < m_StartPoint.Y)
      {
        m_Direction = DesDistance.EDirection.North;
      }
      else
      {
        m_Direction = DesDistance.EDirection.South;
      }
    }
    else if (endPoint.Y.Equals(m_StartPoint.Y))
    {
      m_LengthY = 0;
      // A purely horizontal move: the length is the X distance, and a larger end X means East.
      m_Length = m_LengthX = System.Math.Abs(endPoint.X - m_StartPoint.X);
      m_Corner = Math.PI / 2;

      if (endPoint.X > m_StartPoint.X)
      {
        m_Direction = DesDistance.EDirection.East;
      }
      else
      {
        m_Direction = DesDistance.EDirection.West;
      }
    }
    else
    {
      m_LengthX = System.Math.Abs(endPoint.X - m_StartPoint.X);
      m_LengthY = System.Math.Abs(endPoint.Y - m_StartPoint.Y);
      // The numerator is start.Y minus end.Y, so an upward move gives a positive angle; neither
      // axis difference is zero here, so the division and the sine below are nonzero. Example:
      // start (10,10) to end (13,6) gives LengthX 3, LengthY 4, Corner = atan(4/3) ≈ 0.927 and
      // Length = |4 / sin(0.927)| = 4 / 0.8 = 5.
      m_Corner = System.Math.Atan((double)(m_StartPoint.Y - endPoint.Y) / (double)(endPoint.X - m_StartPoint.X));
      m_Length = System.Math.Abs((float)(m_LengthY / System.Math.Sin(m_Corner)));

      // The signs of the two differences choose the diagonal; the example above, with a smaller Y
      // and a larger X, is NorthEast.
      if (endPoint.Y < m_StartPoint.Y)
      {
        if (endPoint.X > m_StartPoint.X)
        {
          m_Direction = DesDistance.EDirection.NorthEast;
        }
        else
        {
          m_Direction = DesDistance.EDirection.NorthWest;
        }
      }
      else
      {
        if (endPoint.X > m_StartPoint.X)
        {
          m_Direction = DesDistance.EDirection.SouthEast;
        }
        else
        {
          m_Direction = DesDistance.EDirection.SouthWest;
        }
      }
    }
  }

  /// <summary>
  /// 將一個點往計算出來的方向加上計算出來的距離。
  /// </summary>
  public System.Drawing.Point CalculatePoint(System.Drawing.Point point)
  {
    // Each case subtracts for North or West and adds for South or East, mirroring how Calculate
    // read the signs, so after the example above CalculatePoint((0,0)) returns (3,-4).
    switch (m_Direction)
    {
      case DesDistance.EDirection.North:
        point.Y -= (int)m_LengthY;
        break;

      case DesDistance.EDirection.South:
        point.Y += (int)m_LengthY;
        break;

      case DesDistance.EDirection.East:
        point.X += (int)m_LengthX;
        break;

      case DesDistance.EDirection.West:
        point.X -= (int)m_LengthX;
        break;

      case DesDistance.EDirection.NorthEast:
        point.Y -= (int)m_LengthY;
        point.X += (int)m_LengthX;
        break;

      case DesDistance.EDirection.NorthWest:
        point.Y -= (int)m_LengthY;
        point.X -= (int)m_LengthX;
        break;

      case DesDistance.EDirection.SouthEast:
        point.Y += (int)m_LengthY;
        point.X += (int)m_LengthX;
        break;

      case DesDistance.EDirection.SouthWest:
        point.Y += (int)m_LengthY;
        point.X -= (int)m_LengthX;
        break;
    }

    // Point is a struct, so the caller's variable is untouched and the shifted copy is returned.
    return point;
  }
}
