using Priratec.Design.Data;

namespace Priratec.Design.Controls
{
    /// <summary>
    /// Des数据源接口
    /// </summary>
    public interface IDesDataSourceControl
    {
        /// <summary>
        /// Des数据集
        /// </summary>
        DesDataSet DataSource { get; set;}
    }
}
