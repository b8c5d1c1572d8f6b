namespace Priratec.Design.Controls;

/// <summary>
/// 不含子控制項的單一控制項（文字框、按鈕、標籤等）的基底。
/// </summary>
public abstract class DesIndividualControl : DesControl
{
  /// <summary>
  /// 建構函式，tagKey 為 XML 標籤名稱去掉 "Des"。
  /// </summary>
  protected DesIndividualControl(string tagKey)
    : base(tagKey)
  {
  }
}
