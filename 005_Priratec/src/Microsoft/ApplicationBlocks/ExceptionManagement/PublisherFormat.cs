namespace Microsoft.ApplicationBlocks.ExceptionManagement
{    
    /// <summary>
    /// Publisher Format (Exception (i.e. ToString()) | XML).
    /// </summary>
    public enum PublisherFormat
    {
        Exception=0, Xml=1
    }
}
