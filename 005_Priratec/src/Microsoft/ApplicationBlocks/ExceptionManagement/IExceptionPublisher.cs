using System;
using System.Collections.Specialized;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{    
    /// <summary>
    /// IExceptionPublisher interface is implemented to extend Exception Management Application Block
    /// to publish exceptions through different channels.
    /// <remarks>
    /// Any publisher implementing this interface can be added to Exception Management Application Block seamlessly.
    /// </remarks>
    /// </summary>
    public interface IExceptionPublisher
    {
        void Publish(Exception exception, NameValueCollection additionalInfo, NameValueCollection configSettings);
    }
}
