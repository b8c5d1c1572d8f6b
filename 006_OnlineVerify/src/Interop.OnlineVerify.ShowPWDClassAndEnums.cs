/*
 * Declares the .NET view of a COM control class and three enums from its type library; calls on
 * the class are forwarded by the runtime to the underlying COM object rather than run as managed
 * code.
 */
namespace OnlineVerify
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, creating an instance asks COM for the object registered under this class
    /// GUID.
    /// </summary>
    [ComImport]
    [Guid("EDF54103-78ED-4073-BC26-4C884304C317")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("OnlineVerify.IShowPWDEvents\0\0")]
    public class ShowPWDClass : IShowPWD, ShowPWD, IShowPWDEvents_Event
    {
        /// <summary>
        /// DispId -512 is the standard OLE font property id, so all three accessors address one
        /// Font property.
        /// </summary>
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern stdole.IFontDisp get_Font();
        /// <summary>
        /// set_Font passes the font by reference and let_Font by value, both targeting the same
        /// dispatch id.
        /// </summary>
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Font([MarshalAs(UnmanagedType.Interface)][In][ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
        [DispId(-512)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Font([MarshalAs(UnmanagedType.Interface)][In][ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        public virtual extern event IShowPWDEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IShowPWDEvents_OnClickEventHandler OnClick;
        public virtual extern event IShowPWDEvents_OnCreateEventHandler OnCreate;
        public virtual extern event IShowPWDEvents_OnDblClickEventHandler OnDblClick;
        public virtual extern event IShowPWDEvents_OnDestroyEventHandler OnDestroy;
        public virtual extern event IShowPWDEvents_OnDeactivateEventHandler OnDeactivate;
        public virtual extern event IShowPWDEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IShowPWDEvents_OnPaintEventHandler OnPaint;
    }

    [Guid("9546E60B-2881-4015-BB32-D23FB6FE7902")]
    public enum TxActiveFormBorderStyle
    {
        /// <summary>
        /// Explicit values must match the type library's integers, since they cross to COM
        /// unchanged.
        /// </summary>
        afbNone = 0,
        afbSingle = 1,
        afbSunken = 2,
        afbRaised = 3
    }
    [Guid("D8296480-31C4-4B4B-A9E6-59678CE7A96D")]
    public enum TxMouseButton
    {
        mbLeft = 0,
        mbRight = 1,
        mbMiddle = 2
    }
    [Guid("7F49B040-8145-44AE-90BA-92E510938A93")]
    public enum TxPrintScale
    {
        poNone = 0,
        poProportional = 1,
        poPrintToFit = 2
    }
}
