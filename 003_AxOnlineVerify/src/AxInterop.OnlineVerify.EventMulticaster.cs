/*
 * Relays each notification from the embedded verification control to the wrapper given to the
 * constructor, by calling that wrapper's matching raise method with the wrapper itself as sender.
 * Every notification except key press carries an empty EventArgs, while key press carries the key
 * both ways.
 */
namespace AxOnlineVerify
{
    /// <summary>
    /// With ClassInterfaceType.None, COM gets no generated class interface and reaches this object
    /// only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxOnlineVerifyEventMulticaster : OnlineVerify.IVerifyOCXEvents
    {
        /// <summary>
        /// Set once by the constructor; if it is null, every relay method throws when called.
        /// </summary>
        private AxOnlineVerify parent;

        public AxOnlineVerifyEventMulticaster(AxOnlineVerify parent)
        {
            this.parent = parent;
        }
        public virtual void OnActivate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnActivate(parent, e);
        }
        
        public virtual void OnClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnClick(parent, e);
        }
        
        public virtual void OnCreate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnCreate(parent, e);
        }
        
        public virtual void OnDblClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDblClick(parent, e);
        }
        
        public virtual void OnDestroy()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDestroy(parent, e);
        }
        
        public virtual void OnDeactivate()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDeactivate(parent, e);
        }
        
        public virtual void OnKeyPress(ref short key)
        {
            IVerifyOCXEvents_OnKeyPressEvent e = new IVerifyOCXEvents_OnKeyPressEvent(key);
            parent.RaiseOnOnKeyPress(parent, e);
            // Copying e.key back into the ref parameter after handlers run returns any replacement
            // key to the control; for example, a handler setting key to 0 makes the caller see 0.
            key = e.key;
        }
        
        public virtual void OnPaint()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnPaint(parent, e);
        }
        
        public virtual void OnChangePWD()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnChangePWD(parent, e);
        }
    }
}
