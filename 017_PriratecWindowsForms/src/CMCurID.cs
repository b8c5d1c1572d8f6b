namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 币别栏位: 绑定 DataMember 的开窗文字框, 栏位设计以它找出画面上的币别栏位。
    /// </summary>
    public class CMCurID : CTextBox4Button
    {
    }
}
