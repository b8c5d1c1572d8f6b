namespace Microsoft.ApplicationBlocks.ExceptionManagement
{    
    /// <summary>
    /// Publisher Mode (ON | OFF).
    /// </summary>
    public enum PublisherMode
    {
        Off=0, On=1
    }
}
