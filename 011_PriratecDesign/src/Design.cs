using System.Windows.Forms;
using Priratec.Design.Controls;

namespace Priratec.Design
{
    /// <summary>
    /// Design 动作类型
    /// </summary>
    public enum EActionStatus
    {
        /// <summary>
        /// 应用
        /// </summary>
        Apply,

        /// <summary>
        /// 创建资源
        /// </summary>
        Create,

        /// <summary>
        /// 初始化（套用已存的设计视图）
        /// </summary>
        Init,

        /// <summary>
        /// 设计（产生默认设计视图）
        /// </summary>
        Design,
    }

    /// <summary>
    /// Des设计API
    /// </summary>
    public interface IDesDesign
    {
        /// <summary>
        /// 获取设计视图
        /// </summary>
        /// <returns>资源容器</returns>
        DesContainerControl GetDesignView();

        /// <summary>
        /// 获取容器
        /// </summary>
        /// <returns></returns>
        Control GetContainer();

        /// <summary>
        /// 定制化设计窗口
        /// </summary>
        /// <param name="desContainer">Des容器</param>
        /// <param name="actionStatus">Design动作类型</param>
        void CustomDesignView(DesContainerControl desContainer, EActionStatus actionStatus);
    }
}
