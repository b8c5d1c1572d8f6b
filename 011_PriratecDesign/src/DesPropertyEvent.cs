namespace Priratec.Design
{
    #region Delegates

    /// <summary>
    /// Des属性事件委托
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evnetArgs"></param>
    public delegate void DesPropertyEventHandler(object sender, DesPropertyEventArgs evnetArgs);
    #endregion

}
