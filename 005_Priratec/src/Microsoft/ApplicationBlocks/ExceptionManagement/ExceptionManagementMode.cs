namespace Microsoft.ApplicationBlocks.ExceptionManagement
{    
    /// <summary>
    /// Exception Management Mode (ON | OFF).
    /// </summary>
    public enum ExceptionManagementMode
    {
        Off=0, On=1
    }
}
