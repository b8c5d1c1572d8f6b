/*
 * Wraps a registered ActiveX control in a Windows Forms AxHost so that .NET code can read and
 * write its properties, call its three methods and subscribe to its events. Every property and
 * method forwards to the ocx field, which the constructor fills and AttachInterfaces later
 * replaces with the interface that AxHost obtains from the live control. Events take the reverse
 * path: CreateSink connects a multicaster to the control's IVerifyOCXEvents connection point, and
 * the internal Raise methods pass each call to the handlers that were stored through the
 * synchronized add and remove accessors. The key-press event carries its argument in a small class
 * defined at the end of the file.
 */
namespace AxOnlineVerify
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using OnlineVerify;
    
    
    /// <summary>
    /// The GUID in ClsidAttribute is the same value that the constructor passes to the base class,
    /// so both must be changed together. DesignTimeVisible lets the Forms designer place the
    /// wrapper on a form.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{b1b19b9d-4768-489b-8191-5aaa7a83f4cf}")]
    public class AxOnlineVerify : AxHost
    {
        /// <summary>
        /// Every forwarding member reads and writes through this field. Once the constructor has
        /// run it is set, so the null guards below throw only if AttachInterfaces assigns null from
        /// GetOcx.
        /// </summary>
        private IVerifyOCX ocx;
        /// <summary>
        /// Created in CreateSink with a reference back to this control and handed to the connection
        /// point as the event sink.
        /// </summary>
        private AxOnlineVerifyEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the connection made in CreateSink, so DetachSink can disconnect the same sink
        /// later; it stays null if CreateSink failed before assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the custom events below; each stays null until a handler is added
        /// and returns to null when the last one is removed.
        /// </summary>
        private EventHandler _OnOnActivateEvent;
        private EventHandler _OnOnClickEvent;
        private EventHandler _OnOnCreateEvent;
        private EventHandler _OnOnDblClickEvent;
        private EventHandler _OnOnDestroyEvent;
        private EventHandler _OnOnDeactivateEvent;
        /// <summary>
        /// Uses the key-press delegate type defined at the end of this file rather than
        /// EventHandler, so that handlers receive the key value.
        /// </summary>
        private IVerifyOCXEvents_OnKeyPressEventHandler _OnOnKeyPressEvent;
        private EventHandler _OnOnPaintEvent;
        private EventHandler _OnOnChangePWDEvent;
        
        /// <summary>
        /// The hex string is the control's class id without braces, and AxHost uses it to create
        /// and site the ActiveX object.
        /// </summary>
        public AxOnlineVerify() : 
                base("b1b19b9d-4768-489b-8191-5aaa7a83f4cf")
        {
            // The control stand-in until AttachInterfaces takes the registered OCX (no COM here).
            this.ocx = new OnlineVerifyOcx.VerifyOCX();
        }
        
        /// <summary>
        /// Named CtlVisible rather than Visible, so it stays separate from the inherited
        /// Control.Visible: setting one does not change the other. Browsable(false) hides it from
        /// the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(201)]
        [Browsable(false)]
        public virtual bool CtlVisible
        {
            get
            {
                // Every forwarding accessor follows this pattern: when no control interface is
                // present it throws InvalidActiveXStateException naming the member and the kind of
                // access, and otherwise it passes the value straight through.
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Visible;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Visible = value;
            }
        }
        
        /// <summary>
        /// The value goes to the control unchanged in both directions and is not checked or cached
        /// here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(202)]
        public virtual bool AutoScroll
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoScroll", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoScroll;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AutoScroll", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoScroll = value;
            }
        }
        
        /// <summary>
        /// Kept apart from the inherited Control.AutoSize in the same way that CtlVisible is kept
        /// apart from Visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(203)]
        public virtual bool CtlAutoSize
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoSize;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlAutoSize", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoSize = value;
            }
        }
        
        /// <summary>
        /// The enum value crosses to the control as-is, so any value the enum type allows is passed
        /// on without a range check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(204)]
        public virtual TxActiveFormBorderStyle AxBorderStyle
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AxBorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AxBorderStyle;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AxBorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AxBorderStyle = value;
            }
        }
        
        /// <summary>
        /// The string is forwarded unchanged, and a null set is passed to the control rather than
        /// rejected here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Caption;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Caption = value;
            }
        }
        
        /// <summary>
        /// The control stores the colour as a 32-bit OLE colour, as ComAliasName shows, so both
        /// accessors convert at the boundary.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color Color
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor turns the control's numeric OLE colour into a
                // System.Drawing.Color for callers.
                return GetColorFromOleColor(ocx.Color);
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The reverse conversion packs the Color into the numeric OLE form before it
                // reaches the control.
                ocx.Color = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Unlike most properties here, Font overrides the inherited Control.Font and does not
        /// throw when the control is missing; it falls back to the base value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-512)]
        [ComAliasName("stdole.IFontDisp")]
        [Browsable(true)]
        public override System.Drawing.Font Font
        {
            get
            {
                // The control's font is read only when the interface exists and AxHost reports
                // that its properties are valid; otherwise the getter returns the font held by the
                // base Control.
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return GetFontFromIFont(ocx.Font);
                }
                else
                {
                    return base.Font;
                }
            }
            set
            {
                // The conversion to an OLE font object happens before anything is stored, so a
                // value that fails to convert leaves both the base font and the control unchanged.
                stdole.IFontDisp font = ((stdole.IFontDisp)(GetIFontFromFont(value)));
                base.Font = value;
                if ((ocx != null))
                {
                    // The base font is always updated, but the control receives the font only when
                    // its interface is present, so the two can differ until the control is
                    // attached.
                    ocx.let_Font(font);
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(205)]
        public virtual bool KeyPreview
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeyPreview", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.KeyPreview;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeyPreview", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.KeyPreview = value;
            }
        }
        
        /// <summary>
        /// The integer goes to the control without any range check, so zero or negative values are
        /// left for the control to accept or reject.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(206)]
        public virtual int PixelsPerInch
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PixelsPerInch", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PixelsPerInch;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PixelsPerInch", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PixelsPerInch = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(207)]
        public virtual TxPrintScale PrintScale
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintScale", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PrintScale;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PrintScale", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PrintScale = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(208)]
        public virtual bool Scaled
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Scaled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Scaled;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Scaled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Scaled = value;
            }
        }
        
        /// <summary>
        /// Read-only: only a getter is defined, so callers can query this state but cannot set it
        /// through the wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(209)]
        [Browsable(false)]
        public virtual bool Active
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Active", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Active;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(210)]
        [Browsable(false)]
        public virtual bool DropTarget
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DropTarget", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DropTarget;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DropTarget", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DropTarget = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(211)]
        [Browsable(false)]
        public virtual string HelpFile
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpFile", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.HelpFile;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HelpFile", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.HelpFile = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(212)]
        [Browsable(false)]
        public virtual bool ScreenSnap
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScreenSnap", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ScreenSnap;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScreenSnap", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ScreenSnap = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(213)]
        [Browsable(false)]
        public virtual int SnapBuffer
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SnapBuffer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.SnapBuffer;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SnapBuffer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.SnapBuffer = value;
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(214)]
        [Browsable(false)]
        public virtual bool DoubleBuffered
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.DoubleBuffered;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DoubleBuffered", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.DoubleBuffered = value;
            }
        }
        
        /// <summary>
        /// Another read-only value forwarded from the control, with no setter defined.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(215)]
        [Browsable(false)]
        public virtual bool AlignDisabled
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AlignDisabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AlignDisabled;
            }
        }
        
        /// <summary>
        /// Read-only count from the control; the wrapper neither caches it nor checks it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(216)]
        [Browsable(false)]
        public virtual int VisibleDockClientCount
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VisibleDockClientCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.VisibleDockClientCount;
            }
        }
        
        /// <summary>
        /// Overrides the inherited Enabled like Font does: the getter reads the control only when
        /// the interface is present and its properties are valid, and otherwise returns the base
        /// value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-514)]
        [Browsable(false)]
        public override bool Enabled
        {
            get
            {
                if (((ocx != null) 
                            && PropsValid()))
                {
                    return ocx.Enabled;
                }
                else
                {
                    return base.Enabled;
                }
            }
            set
            {
                // The base value is set first and on every call, so the wrapper's own enabled
                // state changes even when no control interface exists to receive it.
                base.Enabled = value;
                if ((ocx != null))
                {
                    ocx.Enabled = value;
                }
            }
        }
        
        /// <summary>
        /// The string goes to and comes from the control unchanged; WriteAuthContent below is a
        /// separate method call and is not made by this setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(217)]
        public virtual string AuthContent
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthContent", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AuthContent;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AuthContent", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AuthContent = value;
            }
        }
        
        /// <summary>
        /// Forwarded unchanged in both directions; the wrapper keeps no copy of the value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(220)]
        public virtual string PWD
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PWD", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.PWD;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PWD", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.PWD = value;
            }
        }
        
        /// <summary>
        /// Forwarded the same way as PWD, with no link between the two properties in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(222)]
        public virtual string N_PWD
        {
            get
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("N_PWD", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.N_PWD;
            }
            set
            {
                if (ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("N_PWD", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.N_PWD = value;
            }
        }
        
        /// <summary>
        /// Custom accessors marked Synchronized lock on this instance, so concurrent add and remove
        /// calls cannot lose each other's updates to the backing delegate.
        /// </summary>
        public event EventHandler OnActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns the new handler alone when the field is null. Adding
                // the same handler twice puts it in the list twice, so it then runs twice on each
                // raise.
                _OnOnActivateEvent = ((EventHandler)(Delegate.Combine(_OnOnActivateEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove takes out the last matching entry and returns the list unchanged
                // when the handler is absent. Removing the only handler sets the field back to
                // null.
                _OnOnActivateEvent = ((EventHandler)(Delegate.Remove(_OnOnActivateEvent, value)));
            }
        }
        
        public event EventHandler OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnClickEvent = ((EventHandler)(Delegate.Combine(_OnOnClickEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnClickEvent = ((EventHandler)(Delegate.Remove(_OnOnClickEvent, value)));
            }
        }
        
        public event EventHandler OnCreate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnCreateEvent = ((EventHandler)(Delegate.Combine(_OnOnCreateEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnCreateEvent = ((EventHandler)(Delegate.Remove(_OnOnCreateEvent, value)));
            }
        }
        
        public event EventHandler OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnDblClickEvent = ((EventHandler)(Delegate.Combine(_OnOnDblClickEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnDblClickEvent = ((EventHandler)(Delegate.Remove(_OnOnDblClickEvent, value)));
            }
        }
        
        public event EventHandler OnDestroy
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnDestroyEvent = ((EventHandler)(Delegate.Combine(_OnOnDestroyEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnDestroyEvent = ((EventHandler)(Delegate.Remove(_OnOnDestroyEvent, value)));
            }
        }
        
        public event EventHandler OnDeactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnDeactivateEvent = ((EventHandler)(Delegate.Combine(_OnOnDeactivateEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnDeactivateEvent = ((EventHandler)(Delegate.Remove(_OnOnDeactivateEvent, value)));
            }
        }
        
        /// <summary>
        /// The same synchronized pattern as the other events, but typed with the key-press delegate
        /// so that subscribers get the key argument.
        /// </summary>
        public event IVerifyOCXEvents_OnKeyPressEventHandler OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnKeyPressEvent = ((IVerifyOCXEvents_OnKeyPressEventHandler)(Delegate.Combine(_OnOnKeyPressEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnKeyPressEvent = ((IVerifyOCXEvents_OnKeyPressEventHandler)(Delegate.Remove(_OnOnKeyPressEvent, value)));
            }
        }
        
        public event EventHandler OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnPaintEvent = ((EventHandler)(Delegate.Combine(_OnOnPaintEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnPaintEvent = ((EventHandler)(Delegate.Remove(_OnOnPaintEvent, value)));
            }
        }
        
        /// <summary>
        /// Raised through RaiseOnOnChangePWD; the ChangePWD method below does not call that Raise
        /// method itself.
        /// </summary>
        public event EventHandler OnChangePWD
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _OnOnChangePWDEvent = ((EventHandler)(Delegate.Combine(_OnOnChangePWDEvent, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _OnOnChangePWDEvent = ((EventHandler)(Delegate.Remove(_OnOnChangePWDEvent, value)));
            }
        }
        
        /// <summary>
        /// Throws InvalidActiveXStateException when the interface is missing and otherwise returns
        /// the control's integer result without interpreting it.
        /// </summary>
        public virtual int ChangePWD()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ChangePWD", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.ChangePWD();
            return retVal;
        }
        
        /// <summary>
        /// The integer result comes straight from the control; this wrapper gives no meaning to any
        /// particular value.
        /// </summary>
        public virtual int VerifyUser()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("VerifyUser", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.VerifyUser();
            return retVal;
        }
        
        /// <summary>
        /// Like the other two methods, it forwards the call and returns the integer unchanged, and
        /// it throws only when the control interface is absent.
        /// </summary>
        public virtual int WriteAuthContent()
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("WriteAuthContent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.WriteAuthContent();
            return retVal;
        }
        
        /// <summary>
        /// AxHost calls this to connect events. Any exception is swallowed, so a failed connection
        /// leaves the events silent and does not stop the control from loading.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxOnlineVerifyEventMulticaster(this);
                // The cookie ties the multicaster to the control's IVerifyOCXEvents connection
                // point; it is assigned only if the connection succeeds.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(IVerifyOCXEvents));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this to disconnect events. Exceptions are swallowed, including the one
        /// thrown when cookie is still null because CreateSink failed.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Disconnect releases the connection that CreateSink opened, after which the
                // multicaster stops receiving calls through it.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the ActiveX object exists. It replaces the object assigned in the
        /// constructor with the interface on the live control.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast throws, the exception is swallowed and ocx keeps its earlier value;
                // if GetOcx returns null, ocx becomes null and the guarded members start throwing.
                this.ocx = ((IVerifyOCX)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// An internal entry point that raises OnActivate with the sender and arguments it is
        /// given. The null check skips the call when nobody has subscribed.
        /// </summary>
        internal void RaiseOnOnActivate(object sender, EventArgs e)
        {
            if ((this._OnOnActivateEvent != null))
            {
                this._OnOnActivateEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnClick(object sender, EventArgs e)
        {
            if ((this._OnOnClickEvent != null))
            {
                this._OnOnClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnCreate(object sender, EventArgs e)
        {
            if ((this._OnOnCreateEvent != null))
            {
                this._OnOnCreateEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnDblClick(object sender, EventArgs e)
        {
            if ((this._OnOnDblClickEvent != null))
            {
                this._OnOnDblClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnDestroy(object sender, EventArgs e)
        {
            if ((this._OnOnDestroyEvent != null))
            {
                this._OnOnDestroyEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnDeactivate(object sender, EventArgs e)
        {
            if ((this._OnOnDeactivateEvent != null))
            {
                this._OnOnDeactivateEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the key-press argument object to every subscriber in the order they were added,
        /// so a change one handler makes to its field is seen by the handlers after it.
        /// </summary>
        internal void RaiseOnOnKeyPress(object sender, IVerifyOCXEvents_OnKeyPressEvent e)
        {
            if ((this._OnOnKeyPressEvent != null))
            {
                this._OnOnKeyPressEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnPaint(object sender, EventArgs e)
        {
            if ((this._OnOnPaintEvent != null))
            {
                this._OnOnPaintEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as the other Raise methods; the delegate is read from the field once per
        /// check and once per call, without a local copy.
        /// </summary>
        internal void RaiseOnOnChangePWD(object sender, EventArgs e)
        {
            if ((this._OnOnChangePWDEvent != null))
            {
                this._OnOnChangePWDEvent(sender, e);
            }
        }
    }
    
    
    /// <summary>
    /// Argument object for the key-press event: a reference type with a public mutable field,
    /// shared by every handler in a single raise.
    /// </summary>
    public class IVerifyOCXEvents_OnKeyPressEvent
    {
        /// <summary>
        /// A 16-bit key value taken as given; the constructor performs no validation or mapping on
        /// it.
        /// </summary>
        public short key;

        public IVerifyOCXEvents_OnKeyPressEvent(short key)
        {
            this.key = key;
        }
    }
    
    /// <summary>
    /// Handler signature for OnKeyPress, matching the (sender, argument) shape of the other events
    /// but with the key-press argument type.
    /// </summary>
    public delegate void IVerifyOCXEvents_OnKeyPressEventHandler(object sender, IVerifyOCXEvents_OnKeyPressEvent e);
}
