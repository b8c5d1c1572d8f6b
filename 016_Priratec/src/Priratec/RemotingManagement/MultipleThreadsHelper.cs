/*
 * Exposes RemotingFactory's internal MultipleThreads flag to code outside RemotingAccess, which
 * turns locking of the factory's object cache on or off.
 */
namespace Priratec.RemotingManagement
{
    /// <summary>
    /// 管理并发远程访问之多线程支持
    /// </summary>
    public static class MultipleThreadsHelper
    {
        /// <summary>
        /// 是否允许远程对象中方法的多线程调用[目前只支持RemotingData远程对象中方法调用是否启用多线程]
        /// </summary>
        public static bool EnableMultipleThreads
        {
            get
            {
                return RemotingAccess.RemotingFactory.MultipleThreads;
            }
            set
            {
                RemotingAccess.RemotingFactory.MultipleThreads = value;
            }
        }
    }
}
