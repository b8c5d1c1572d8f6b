using System.Collections.Specialized;
using System.Xml;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
    /// <summary>
    /// IExceptionXmlPublisher interface is implemented to extend Exception Management Application Block
    /// to publish exception information as XML through different channels.
    /// <remarks>
    /// Any publisher implementing this interface can be added to Exception Management Application Block seamlessly.
    /// </remarks>
    /// </summary>
    public interface IExceptionXmlPublisher
    {
        void Publish(XmlDocument exceptionInfo, NameValueCollection configSettings);
    }
}
