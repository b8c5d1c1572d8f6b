/*
 * COM interop declarations for the OnlineVerify type library. OnlineVerify and ShowPWD each join a
 * control interface with its event interface, and their CoClass attribute lets C# write new
 * OnlineVerify() to create an OnlineVerifyClass, likewise ShowPWD with ShowPWDClass. The two event
 * interfaces expose the controls' COM events as .NET events.
 */
namespace OnlineVerify
{
    using System.Runtime.InteropServices;

    // Coclass interfaces and event interfaces of the OnlineVerify type library, as the type-library
    // importer lays them out beside IVerifyOCX and IShowPWD.
    [ComImport]
    [Guid("8B375711-1F1D-4099-B33D-D197C1C41A47")]
    [CoClass(typeof(OnlineVerifyClass))]
    public interface OnlineVerify : IVerifyOCX, IVerifyOCXEvents_Event
    {
    }

    [ComImport]
    [Guid("8B4F5AF3-4EC8-4F24-A68B-F9D0DA041149")]
    [CoClass(typeof(ShowPWDClass))]
    public interface ShowPWD : IShowPWD, IShowPWDEvents_Event
    {
    }

    /// <summary>
    /// TypeLibType 16 is the hidden flag, and ComVisible(false) keeps this managed-only event view
    /// out of anything exported to COM.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(16)]
    public interface IVerifyOCXEvents_Event
    {
        event IVerifyOCXEvents_OnActivateEventHandler OnActivate;
        event IVerifyOCXEvents_OnClickEventHandler OnClick;
        event IVerifyOCXEvents_OnCreateEventHandler OnCreate;
        event IVerifyOCXEvents_OnDblClickEventHandler OnDblClick;
        event IVerifyOCXEvents_OnDestroyEventHandler OnDestroy;
        event IVerifyOCXEvents_OnDeactivateEventHandler OnDeactivate;
        event IVerifyOCXEvents_OnKeyPressEventHandler OnKeyPress;
        event IVerifyOCXEvents_OnPaintEventHandler OnPaint;
        /// <summary>
        /// OnChangePWD is the one event the verify control has beyond the eight it shares with
        /// ShowPWD.
        /// </summary>
        event IVerifyOCXEvents_OnChangePWDEventHandler OnChangePWD;
    }

    [ComVisible(false)]
    [TypeLibType(16)]
    public interface IShowPWDEvents_Event
    {
        event IShowPWDEvents_OnActivateEventHandler OnActivate;
        event IShowPWDEvents_OnClickEventHandler OnClick;
        event IShowPWDEvents_OnCreateEventHandler OnCreate;
        event IShowPWDEvents_OnDblClickEventHandler OnDblClick;
        event IShowPWDEvents_OnDestroyEventHandler OnDestroy;
        event IShowPWDEvents_OnDeactivateEventHandler OnDeactivate;
        event IShowPWDEvents_OnKeyPressEventHandler OnKeyPress;
        event IShowPWDEvents_OnPaintEventHandler OnPaint;
    }
}
