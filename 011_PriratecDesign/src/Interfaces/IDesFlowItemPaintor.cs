using Priratec.Design.Controls;

namespace Priratec.Design.Interfaces
{
    /// <summary>
    /// 流程画板接口
    /// </summary>
    public interface IDesFlowItemPaintor
    {
        /// <summary>
        /// 流程画板绘制流程线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void PaintDesFlowLink(object sender, DesPaintEventArgs args);

        /// <summary>
        /// 流程画板绘制流程菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void PaintDesFlowMenu(object sender, DesPaintEventArgs args);
    }
}
