/*
 * Declares how managed code talks to a COM application stub: a callable interface, a dispatch
 * event interface, and a coclass whose methods have no managed body and are carried out by the COM
 * object. Events go the other way, from the COM object into the sink helper, which passes each
 * callback to whichever managed delegate is stored in it. The sink's cookie field is where the
 * connection-point registration value can be kept so the sink can later be detached. Two enums
 * hold the same four usage-mode values, and the method and event signatures here take
 * EPlatformUsageMode.
 */
namespace Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop {
    
    
    /// <summary>
    /// Has the same numbers as EPlatformUsageMode, so a cast between the two enums keeps each
    /// value's meaning.
    /// </summary>
    public enum tagEPlatformUsageMode {
        
        umPlatformLocal = 0,
        
        umPlatformRemote = 1,
        
        umPlatformRemoteLockout = 2,
        
        umPlatformLocalLockout = 3,
    }
    
    /// <summary>
    /// Handler type for the end-of-session event. ComVisible(false) keeps it out of any COM export,
    /// and the answer object arrives as a COM interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IKernOSApplicationStubEvents_QueryEndSessionEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] QueryAnswer pAnswer);
    
    /// <summary>
    /// Handler type for the usage-mode change event. The ComAlias ties the parameter to the enum's
    /// type-library name.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IKernOSApplicationStubEvents_ChangeUsageModeEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop.EPlatformUsageMode")] EPlatformUsageMode NewUsageMode);
    
    /// <summary>
    /// The Guid identifies this enum in the type library. Its values must stay aligned with
    /// tagEPlatformUsageMode.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("01FF30BC-F748-4E6F-9E54-727F4C9FEEF8")]
    public enum EPlatformUsageMode {
        
        umPlatformLocal = 0,
        
        umPlatformRemote = 1,
        
        umPlatformRemoteLockout = 2,
        
        umPlatformLocalLockout = 3,
    }
    
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event dispatch interface, with
    /// no generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IKernOSApplicationStubEvents_SinkHelper : _IKernOSApplicationStubEvents {
        
        /// <summary>
        /// A null field means no subscriber, and the matching callback is dropped without error.
        /// </summary>
        public _IKernOSApplicationStubEvents_QueryEndSessionEventHandler m_QueryEndSessionDelegate;
        
        public _IKernOSApplicationStubEvents_ChangeUsageModeEventHandler m_ChangeUsageModeDelegate;
        
        /// <summary>
        /// Holds the connection registration number and starts at 0 until one is stored.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Runs when the COM source raises the event. The null check keeps an unsubscribed event
        /// from throwing.
        /// </summary>
        public void QueryEndSession(QueryAnswer a) {
            if ((this.m_QueryEndSessionDelegate != null)) {
                this.m_QueryEndSessionDelegate(a);
            }
        }
        
        /// <summary>
        /// Forwards the new mode unchanged, or does nothing when no handler is stored.
        /// </summary>
        public void ChangeUsageMode(EPlatformUsageMode a) {
            if ((this.m_ChangeUsageModeDelegate != null)) {
                this.m_ChangeUsageModeDelegate(a);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sinks. The assignments match the fields' default
        /// values.
        /// </summary>
        internal _IKernOSApplicationStubEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_QueryEndSessionDelegate = null;
            this.m_ChangeUsageModeDelegate = null;
        }
    }
    
    /// <summary>
    /// ComImport means calls through this interface go to the COM object identified by the Guid.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D6D6C2C2-44EF-4F1F-ABBF-923F69C50F0F")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IKernOSApplicationStub {
        
        /// <summary>
        /// With InternalCall and MethodCodeType.Runtime the method has no managed body, and the
        /// runtime routes the call to COM. The application id and window handle are passed as plain
        /// 32-bit integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Initialize([System.Runtime.InteropServices.InAttribute()] int nAppId, [System.Runtime.InteropServices.InAttribute()] int nWndHandle);
        
        /// <summary>
        /// FRestricted hides this method from some type-library clients. Here its DispId is 2,
        /// while the event interface uses 1 for the method of the same name, so the ids must not be
        /// copied between interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        void ChangeUsageMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop.EPlatformUsageMode")] EPlatformUsageMode NewUsageMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        void QueryEndSession([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] QueryAnswer pAnswer);
    }
    
    /// <summary>
    /// Because this is an IDispatch interface, incoming events are matched by DispId rather than by
    /// method order, so ids 1 and 2 must stay equal to the source's.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F9A9F40D-0133-426E-B457-82EB58950ED9")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _IKernOSApplicationStubEvents {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void ChangeUsageMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop.EPlatformUsageMode")] EPlatformUsageMode NewUsageMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void QueryEndSession([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] QueryAnswer pAnswer);
    }
    
    [System.Runtime.InteropServices.GuidAttribute("ADAE019F-560B-4037-A7B7-BBD2D24EC21F")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop._IKernOSApplicationStubEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class AppStubClass : IKernOSApplicationStub, AppStub, _IKernOSApplicationStubEvents_Event {
        
        /// <summary>
        /// The extern methods on this ComImport class are bound by the runtime to the COM object,
        /// and their DispIds repeat those of IKernOSApplicationStub.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Initialize([System.Runtime.InteropServices.InAttribute()] int nAppId, [System.Runtime.InteropServices.InAttribute()] int nWndHandle);
        
        /// <summary>
        /// Forwards the requested mode to the COM object as its enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        public virtual extern void ChangeUsageMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop.EPlatformUsageMode")] EPlatformUsageMode NewUsageMode);
        
        /// <summary>
        /// The answer object is marshalled as an interface pointer for the COM side to use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        public virtual extern void QueryEndSession([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] QueryAnswer pAnswer);
    }
}
