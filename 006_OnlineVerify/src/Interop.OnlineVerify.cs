#pragma warning disable 1591

namespace OnlineVerify
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch interface for showPWD Control
    /// </summary>
    [Guid("8B4F5AF3-4EC8-4F24-A68B-F9D0DA041149")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IShowPWD
    {
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IFontDisp")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        stdole.IFontDisp get_Font();
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);
    }

    /// <summary>
    /// Dispatch interface for showPWD Control events
    /// </summary>
    [Guid("E5094F93-D54A-426C-8563-024390A4FDFD")]
    [InterfaceType(2)]
    [TypeLibType(4096)]
    [ComImport]
    public interface IShowPWDEvents
    {
        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(201)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnActivate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnClick();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(203)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnCreate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(204)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDblClick();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(205)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDestroy();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(206)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDeactivate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(207)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnKeyPress([In, Out] ref short Key);

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(208)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnPaint();
    }

    /// <summary>
    /// Dispatch interface for verify Control
    /// </summary>
    [Guid("8B375711-1F1D-4099-B33D-D197C1C41A47")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IVerifyOCX
    {
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [ComAliasName("stdole.IFontDisp")]
        stdole.IFontDisp Font { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void let_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        void set_Font([MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(221)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ChangePWD();
        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(218)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int VerifyUser();
        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(219)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int WriteAuthContent();
        /// <summary>
        /// IVerifyOCX has no InterfaceType attribute, so the runtime treats it as dual and binds
        /// early-bound calls by vtable slot in declaration order. A read-write property takes two
        /// slots and a read-only one takes one. Moving, adding or removing any member or accessor
        /// therefore shifts every member after it, and calls would reach the wrong entry in the
        /// control.
        /// </summary>
        [DispId(201)]
        bool Visible { get; set; }
        /// <summary>
        /// Property DispIds restart at 201, the same numbers IVerifyOCXEvents gives its events.
        /// They do not clash because events arrive on the separate event dispinterface, but within
        /// this interface every DispId must be unique.
        /// </summary>
        [DispId(202)]
        bool AutoScroll { get; set; }
        [DispId(203)]
        bool AutoSize { get; set; }
        [DispId(204)]
        TxActiveFormBorderStyle AxBorderStyle { get; set; }
        /// <summary>
        /// Both accessors marshal the string as a BSTR. The negative DispId is in the range the OLE
        /// standard reserves for stock properties, unlike the control-specific numbers from 201
        /// upward.
        /// </summary>
        [DispId(-518)]
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Typed as uint under the OLE_COLOR alias, so the value crosses as a raw 32-bit color and
        /// is not turned into a System.Drawing.Color. Callers who need a managed color must convert
        /// it themselves.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Color { get; set; }
        [DispId(205)]
        bool KeyPreview { get; set; }
        [DispId(206)]
        int PixelsPerInch { get; set; }
        [DispId(207)]
        TxPrintScale PrintScale { get; set; }
        [DispId(208)]
        bool Scaled { get; set; }
        /// <summary>
        /// Read-only: only a getter is declared, so it fills a single vtable slot, and assigning it
        /// is a compile-time error rather than a COM failure.
        /// </summary>
        [DispId(209)]
        bool Active { get; }
        [DispId(210)]
        bool DropTarget { get; set; }
        [DispId(211)]
        string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(212)]
        bool ScreenSnap { get; set; }
        [DispId(213)]
        int SnapBuffer { get; set; }
        [DispId(214)]
        bool DoubleBuffered { get; set; }
        /// <summary>
        /// Also read-only, like VisibleDockClientCount below; neither can be set from managed code
        /// through this interface.
        /// </summary>
        [DispId(215)]
        bool AlignDisabled { get; }
        [DispId(216)]
        int VisibleDockClientCount { get; }
        /// <summary>
        /// Another stock-range DispId. Enabled sits late in the interface, so its vtable position
        /// depends on every property above it.
        /// </summary>
        [DispId(-514)]
        bool Enabled { get; set; }
        /// <summary>
        /// From AuthContent on, property DispIds (217, 220, 222) interleave with those of the
        /// methods declared earlier (VerifyUser 218, WriteAuthContent 219, ChangePWD 221). A new
        /// member needs a number unused in both groups, and OnlineVerifyClass repeats each number,
        /// so both declarations must be changed together.
        /// </summary>
        [DispId(217)]
        string AuthContent { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// PWD is read from and written to the control as a BSTR; what the control does with it is
        /// decided inside the control.
        /// </summary>
        [DispId(220)]
        string PWD { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// N_PWD has DispId 222, the highest control-specific number, one above ChangePWD.
        /// </summary>
        [DispId(222)]
        string N_PWD { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Dispatch interface for verify Control events
    /// </summary>
    [Guid("64462D65-28B3-41A7-8722-638AE05B1FA0")]
    [InterfaceType(2)]
    [TypeLibType(4096)]
    [ComImport]
    public interface IVerifyOCXEvents
    {
        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(201)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnActivate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(202)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnClick();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(203)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnCreate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(204)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDblClick();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(205)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDestroy();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(206)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDeactivate();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(207)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnKeyPress([In, Out] ref short Key);

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(208)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnPaint();

        /// <summary>
        /// Event Interface
        /// </summary>
        [DispId(209)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnChangePWD();
    }

    /// <summary>
    /// Creating OnlineVerifyClass with new asks COM to create the object registered under this
    /// Guid; the class holds no state, and the runtime forwards every member to that object.
    /// ClassInterfaceType.None means no extra class interface is generated, so IVerifyOCX is the
    /// interface callers reach. ComSourceInterfaces names IVerifyOCXEvents, written as a
    /// null-delimited list, as the interface the control fires its events on.
    /// </summary>
    [Guid("B1B19B9D-4768-489B-8191-5AAA7A83F4CF")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(34)]
    [ComSourceInterfaces("OnlineVerify.IVerifyOCXEvents\0\0")]
    [ComImport]
    public class OnlineVerifyClass : IVerifyOCX, OnlineVerify, IVerifyOCXEvents_Event
    {
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [ComAliasName("stdole.IFontDisp")]
        public virtual extern stdole.IFontDisp Font { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Font(
            [MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] stdole.IFontDisp Value);
        /// <summary>
        /// Support members for property Font
        /// </summary>
        [DispId(-512)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void set_Font(
            [MarshalAs(UnmanagedType.Interface), In, ComAliasName("stdole.IFontDisp")] ref stdole.IFontDisp Value);

        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(221)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ChangePWD();
        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(218)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int VerifyUser();
        /// <summary>
        /// Simple Method
        /// </summary>
        [DispId(219)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int WriteAuthContent();
        /// <summary>
        /// Each member of the class repeats the DispId, type and marshalling of its IVerifyOCX
        /// counterpart. The extern members have no body; the runtime forwards each call to the COM
        /// object behind the instance.
        /// </summary>
        [DispId(201)]
        public virtual extern bool Visible { get; set; }
        [DispId(202)]
        public virtual extern bool AutoScroll { get; set; }
        [DispId(203)]
        public virtual extern bool AutoSize { get; set; }
        [DispId(204)]
        public virtual extern TxActiveFormBorderStyle AxBorderStyle { get; set; }
        [DispId(-518)]
        public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Same uint OLE_COLOR shape as on IVerifyOCX. Changing the type here alone would stop this
        /// member from implementing the interface property.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint Color { get; set; }
        [DispId(205)]
        public virtual extern bool KeyPreview { get; set; }
        [DispId(206)]
        public virtual extern int PixelsPerInch { get; set; }
        [DispId(207)]
        public virtual extern TxPrintScale PrintScale { get; set; }
        [DispId(208)]
        public virtual extern bool Scaled { get; set; }
        /// <summary>
        /// Getter only, matching the read-only interface property it implements.
        /// </summary>
        [DispId(209)]
        public virtual extern bool Active { get; }
        [DispId(210)]
        public virtual extern bool DropTarget { get; set; }
        [DispId(211)]
        public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(212)]
        public virtual extern bool ScreenSnap { get; set; }
        [DispId(213)]
        public virtual extern int SnapBuffer { get; set; }
        [DispId(214)]
        public virtual extern bool DoubleBuffered { get; set; }
        [DispId(215)]
        public virtual extern bool AlignDisabled { get; }
        [DispId(216)]
        public virtual extern int VisibleDockClientCount { get; }
        [DispId(-514)]
        public virtual extern bool Enabled { get; set; }
        /// <summary>
        /// AuthContent, PWD and N_PWD keep BSTR marshalling on both accessors, exactly as in the
        /// interface they implement.
        /// </summary>
        [DispId(217)]
        public virtual extern string AuthContent { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(220)]
        public virtual extern string PWD { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(222)]
        public virtual extern string N_PWD { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Each event uses the delegate whose signature matches the same-named method in
        /// IVerifyOCXEvents, and the event names match those methods one for one. The events are
        /// extern like the other members, so subscribing and unsubscribing are handled by the
        /// runtime's COM event support, not by managed code here.
        /// </summary>
        public virtual extern event IVerifyOCXEvents_OnActivateEventHandler OnActivate;
        public virtual extern event IVerifyOCXEvents_OnClickEventHandler OnClick;
        public virtual extern event IVerifyOCXEvents_OnCreateEventHandler OnCreate;
        public virtual extern event IVerifyOCXEvents_OnDblClickEventHandler OnDblClick;
        public virtual extern event IVerifyOCXEvents_OnDestroyEventHandler OnDestroy;
        public virtual extern event IVerifyOCXEvents_OnDeactivateEventHandler OnDeactivate;
        /// <summary>
        /// The handler receives Key by reference, and the event method marks it In and Out, so a
        /// value the handler assigns is passed back to the control when the handler returns.
        /// </summary>
        public virtual extern event IVerifyOCXEvents_OnKeyPressEventHandler OnKeyPress;
        public virtual extern event IVerifyOCXEvents_OnPaintEventHandler OnPaint;
        /// <summary>
        /// OnChangePWD exists only on the verify control. Its DispId 209 equals that of
        /// IVerifyOCX.Active, which is allowed because events and properties are dispatched on
        /// different interfaces.
        /// </summary>
        public virtual extern event IVerifyOCXEvents_OnChangePWDEventHandler OnChangePWD;
    }
    /// <summary>
    /// Delegate declaration(s) for events defined by OCX file; used by event handler class
    /// </summary>
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnActivateEventHandler();
    /// <summary>
    /// Each IShowPWDEvents delegate copies the name and parameters of one method of that event
    /// interface. ComVisible(false) keeps these delegates out of any type library exported from
    /// this assembly, so only managed callers see them.
    /// </summary>
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnClickEventHandler();
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnCreateEventHandler();
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnDblClickEventHandler();
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnDestroyEventHandler();
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnDeactivateEventHandler();
    /// <summary>
    /// A ref short with In and Out mirrors the event method, so the key code is marshalled both
    /// into the handler and back out.
    /// </summary>
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnKeyPressEventHandler([In, Out] ref short Key);
    [ComVisible(false)]
    public delegate void IShowPWDEvents_OnPaintEventHandler();

    /// <summary>
    /// Delegate declaration(s) for events defined by OCX file; used by event handler class
    /// </summary>
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnActivateEventHandler();
    /// <summary>
    /// Declared second instead of in DispId order. Order among delegates does not matter, because
    /// each is an independent type and no vtable or dispatch table is built from them.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnChangePWDEventHandler();
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnClickEventHandler();
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnCreateEventHandler();
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnDblClickEventHandler();
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnDestroyEventHandler();
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnDeactivateEventHandler();
    /// <summary>
    /// Same by-reference key code as the IShowPWD variant, used by handlers of the verify control's
    /// OnKeyPress event.
    /// </summary>
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnKeyPressEventHandler([In, Out] ref short Key);
    [ComVisible(false)]
    public delegate void IVerifyOCXEvents_OnPaintEventHandler();
}
