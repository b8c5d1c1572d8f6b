// Stand-in for the Interop.SHDocVw COM library: the browser interface (IWebBrowser2) with the one
// member its callers read, bound through IDispatch so it works on the real browser object.
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
    {
        /// <summary>The browser's automation object (DISPID 200).</summary>
        object Application { [DispId(200)] get; }
    }

    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface WebBrowser : IWebBrowser2
    {
    }
}
