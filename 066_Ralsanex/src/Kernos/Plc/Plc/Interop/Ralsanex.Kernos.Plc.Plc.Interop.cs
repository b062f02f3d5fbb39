/*
 * Declares the managed face of a COM platform object and of the dispatch interfaces through which
 * it and related objects report events. PlcPlatformClass has no managed bodies: every member is
 * extern with InternalCall, so the runtime forwards each call to the COM object named by the class
 * GUID. On the way in, strings become BSTRs; on the way out, returned interface pointers are
 * wrapped for managed use. Platform notifications flow the other way, from that object's
 * connection point through _IBasicPlatformEvents, and each of its eleven methods has a delegate of
 * the same signature for managed handlers. Warning 1591 for missing XML comments is turned off
 * here and restored at the end.
 */
#pragma warning disable 1591

namespace Ralsanex.Kernos.Plc.Plc.Interop {
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.Plc.Plc.Interop;
    
    
    /// <summary>
    /// With ComImport, this GUID is the COM class identifier: constructing the class with new makes
    /// the runtime create the COM object from it, so it must match the registered class or
    /// construction throws. ClassInterfaceType.None exposes no class interface, so COM clients
    /// reach the object only through the interfaces listed on the declaration. ComSourceInterfaces
    /// names the single outgoing event interface, and the double null ends that name list. The
    /// runtime uses it to link handlers added through _IBasicPlatformEvents_Event to the object's
    /// connection point.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("928FF516-0095-4ACE-877C-FDC9EC9B7F47")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Ralsanex.Kernos.Plc.Plc.Interop._IBasicPlatformEvents\0\0")]
    public class PlcPlatformClass : IBasicPlatform, PlcPlatform, _IBasicPlatformEvents_Event, IBasicPlatform2 {
        
        /// <summary>
        /// No managed body runs; the runtime forwards the call to the COM object. DispId 9 is the
        /// number used when this member is called late bound, so it has to stay equal to the number
        /// the COM side assigns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void Sleep();
        
        /// <summary>
        /// Counterpart of Sleep at DispId 10; nothing in this class checks that Sleep was called
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void WakeUp();
        
        /// <summary>
        /// The bool comes back from the COM method and is converted by the runtime. Because the
        /// method does not preserve its signature, a failing HRESULT is thrown as an exception
        /// rather than returned as false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool Close();
        
        /// <summary>
        /// Same calling pattern as Close at DispId 13: forwarded call, converted bool result, and
        /// an exception on a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool CloseRunningApplications();
        
        /// <summary>
        /// ShutDown follows the Close pattern at DispId 14; no event is raised from managed code
        /// here, so any OnBeforeShutdown notice comes only from the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern bool ShutDown();
        
        /// <summary>
        /// Suspend returns nothing, so a caller learns of failure only through the exception raised
        /// from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void Suspend();
        
        /// <summary>
        /// Both strings are passed In as BSTR copies, so the COM side cannot alter the caller's
        /// strings. The returned interface pointer is wrapped in a runtime callable wrapper typed
        /// as IGenericApplication.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IGenericApplication NewGenericApplication([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCmdLine);

        /// <summary>
        /// Read-only: only a getter exists, and it is extern, so each read asks the COM object for
        /// the value instead of reading a managed field.
        /// </summary>
        public virtual extern IModules Modules {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Reachable only through an IBasicPlatform2 reference and declared apart from the public
        /// Modules, so editing one declaration leaves the other unchanged.
        /// </summary>
        extern IModules IBasicPlatform2.Modules {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Has no public counterpart on the class, so code must hold an IBasicPlatform2 reference
        /// to read Units.
        /// </summary>
        extern IUnits IBasicPlatform2.Units {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Also available only through IBasicPlatform2; the result is a wrapped
        /// IUtilityApplications pointer.
        /// </summary>
        extern IUtilityApplications IBasicPlatform2.UtilityApplications {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Interface-only getter returning a wrapped IApplicationFamilies pointer; its name differs
        /// from the type it returns.
        /// </summary>
        extern IApplicationFamilies IBasicPlatform2.AppFamilies {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Interface-only getter; the returned pointer is wrapped as IIntegratedApplications.
        /// </summary>
        extern IIntegratedApplications IBasicPlatform2.IntegratedApplications {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The result is typed with an interface from the PlcConfiguration interop namespace and,
        /// like the other getters here, wraps whatever interface pointer the COM object returns.
        /// </summary>
        extern Ralsanex.Kernos.Plc.PlcConfiguration.Interop._IPLCConfig IBasicPlatform2.ConfigObject {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The only read-write property in the class. The getter turns the returned BSTR into a
        /// managed string.
        /// </summary>
        extern string IBasicPlatform2.AppsExtraParams {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter passes the new value In as a BSTR, so nothing the COM object does to it
            // flows back into the managed string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Interface-only getter returning the running application agents as a wrapped IAppAgents
        /// pointer.
        /// </summary>
        extern IAppAgents IBasicPlatform2.RunningApplications {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IBasicPlatform2 declares its own Sleep, and this explicit extern implements it without a
        /// DispId. A call through that interface uses this member, not the public Sleep declared
        /// with DispId 9.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IBasicPlatform2.Sleep();

        /// <summary>
        /// Explicit WakeUp for IBasicPlatform2 callers; it is separate from the public WakeUp with
        /// DispId 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IBasicPlatform2.WakeUp();

        /// <summary>
        /// Interface-only getter; the result is typed with PowerInfo from the PlcBattery interop
        /// namespace and marshaled as an interface pointer.
        /// </summary>
        extern Ralsanex.Kernos.Plc.PlcBattery.Interop.PowerInfo IBasicPlatform2.PowerInfo {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Like Sleep, this explicit Close and the CloseRunningApplications, ShutDown and Suspend
        /// that follow serve IBasicPlatform2 callers. They carry no DispId and are distinct from
        /// their public namesakes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IBasicPlatform2.Close();

        /// <summary>
        /// Explicit form of CloseRunningApplications for IBasicPlatform2 callers, with the same
        /// bool result and exception on failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IBasicPlatform2.CloseRunningApplications();

        /// <summary>
        /// Explicit ShutDown; a caller gets this member or the public one depending on the
        /// reference type it holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IBasicPlatform2.ShutDown();

        /// <summary>
        /// Explicit Suspend for IBasicPlatform2, returning nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IBasicPlatform2.Suspend();

        /// <summary>
        /// Interface-only getter returning a wrapped Detect interface from the PlcDetect interop
        /// namespace.
        /// </summary>
        extern Ralsanex.Kernos.Plc.PlcDetect.Interop.Detect IBasicPlatform2.DetectionServices {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Interface-only getter returning a wrapped XVideoCtr interface from the Hardware.XVideo
        /// interop namespace.
        /// </summary>
        extern Ralsanex.Kernos.Hardware.XVideo.Interop.XVideoCtr IBasicPlatform2.VideoServices {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Marshals the same way as the public NewGenericApplication: two In BSTR strings and a
        /// wrapped interface result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern IGenericApplication IBasicPlatform2.NewGenericApplication([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCmdLine);

        /// <summary>
        /// Takes one In bool, converted by the runtime, and returns nothing. Unlike the members
        /// above it carries no DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Lights([System.Runtime.InteropServices.InAttribute()] bool NewState);
        
        /// <summary>
        /// EScreenType is passed by value as its underlying integer. The bool then switches that
        /// screen on or off, so one call handles both directions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ActivateScreen([System.Runtime.InteropServices.InAttribute()] EScreenType screen, [System.Runtime.InteropServices.InAttribute()] bool bNewState);
        
        /// <summary>
        /// No arguments and no result, so only an exception from a failing HRESULT tells the caller
        /// anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InterruptHotSwap();
        
        /// <summary>
        /// Both ids are passed as 32-bit integers, and nothing here checks either one before the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddVirtualModule([System.Runtime.InteropServices.InAttribute()] int SdmModuleId, [System.Runtime.InteropServices.InAttribute()] int slotId);
        
        /// <summary>
        /// Removal is keyed by slotId alone, the same slot number given to AddVirtualModule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveVirtualModule([System.Runtime.InteropServices.InAttribute()] int slotId);
        
        /// <summary>
        /// Returns the COM method's bool after runtime conversion, and throws on a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool LogOff();
        
        /// <summary>
        /// The file name is passed In as a BSTR; nothing here checks that the path exists or is
        /// non-empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadConfiguration([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        /// <summary>
        /// Mirror of LoadConfiguration: the same single BSTR file name, sent for saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveConfiguration([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        /// <summary>
        /// FRestricted and FHidden are type-library flags that keep this method out of macro
        /// languages and hide it from browsers; managed callers can still call it. It has the same
        /// signature as _IKernOSAppStubEvents.ChangeUsageMode, but the two are not linked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted | System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ChangeUsageMode([System.Runtime.InteropServices.InAttribute()] EUsageMode newUsageMode);
        
        /// <summary>
        /// The server is identified only by this string; RemoveMonitoringServer takes the same form
        /// of argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddMonitoringServer([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMonitoringServer);
        
        /// <summary>
        /// Removal is requested by string, so a caller has to pass the same value used when adding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveMonitoringServer([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrMonitoringServer);
        
        /// <summary>
        /// No arguments or result; StopSubSystems is its counterpart, and nothing here enforces
        /// their order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StartSubSystems();
        
        /// <summary>
        /// Counterpart of StartSubSystems, forwarded to the COM object like every other member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void StopSubSystems();
    }
    
    /// _IAppAgentEvents
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("17DBFAE7-7435-4CD0-A010-6C1721547DFD")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IAppAgentEvents {
        
        /// <summary>
        /// This is the only event of the application-agent interface. Because the interface is
        /// dispatch-only, the COM side calls it through IDispatch by DispId, so the number selects
        /// the handler, not the method's position. pSender arrives as an IDispatch pointer wrapped
        /// as object, so a handler must cast or bind late to use it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnClose([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    }
    
    /// _IBasicPlatformEvents
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("042EF7F7-832B-4977-9DF3-EBF8C0CC8368")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBasicPlatformEvents {
        
        /// <summary>
        /// These events reach managed code through the ComSourceInterfaces link on
        /// PlcPlatformClass. Each method has a delegate of the same signature declared after this
        /// interface, so changing a parameter here means changing that delegate too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnWakeUp([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// Carries only the sender, like OnWakeUp; the handler has to query the sender for any
        /// further state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void OnSleep([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// hWnd arrives as a 32-bit int rather than as a handle type, so a handler must convert it
        /// before passing it to window APIs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void OnGiveFocusToWindow([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] int hWnd);
        
        /// <summary>
        /// DispIds are dispatch numbers, not call order: OnBeforeSleep has 4 even though it is
        /// named for the step before OnSleep, which has 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void OnBeforeSleep([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// Pairs with OnAfterClose at DispId 6; each carries only the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void OnBeforeClose([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// Second half of the close pair, again carrying only the sender.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void OnAfterClose([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// Named for the moment before shutdown and carrying only the sender, so it gives no way to
        /// cancel from the signature alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void OnBeforeShutdown([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// This is the only event here without a sender: lPercent is a plain 32-bit integer, and no
        /// range is enforced on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void OnWaitForCloseProgress([System.Runtime.InteropServices.InAttribute()] int lPercent);
        
        /// <summary>
        /// Besides the sender, CloseAction reports by enum which close action was denied, so one
        /// handler can tell the cases apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void OnCloseDenied([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] ECloseAction CloseAction);
        
        /// <summary>
        /// Both the previous and the new EUsageMode are delivered, so a handler can react to the
        /// transition without keeping its own record of the last mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void OnPlatformUsageModeChanged([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] EUsageMode ePreviousMode, [System.Runtime.InteropServices.InAttribute()] EUsageMode eNewMode);
        
        /// <summary>
        /// lCount carries the new count itself, so a handler need not read RunningApplications to
        /// learn it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void OnRunningAppCountChanged([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] int lCount);
    }
    
    /// _IBasicPlatformEvents_OnAfterCloseEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnAfterCloseEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IBasicPlatformEvents_OnBeforeCloseEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnBeforeCloseEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IBasicPlatformEvents_OnBeforeShutdownEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnBeforeShutdownEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IBasicPlatformEvents_OnBeforeSleepEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnBeforeSleepEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IBasicPlatformEvents_OnCloseDeniedEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnCloseDeniedEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] ECloseAction CloseAction);
    
    /// _IBasicPlatformEvents_OnGiveFocusToWindowEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnGiveFocusToWindowEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] int hWnd);
    
    /// _IBasicPlatformEvents_OnPlatformUsageModeChangedEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnPlatformUsageModeChangedEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] EUsageMode ePreviousMode, [System.Runtime.InteropServices.InAttribute()] EUsageMode eNewMode);
    
    /// _IBasicPlatformEvents_OnRunningAppCountChangedEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnRunningAppCountChangedEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender, [System.Runtime.InteropServices.InAttribute()] int lCount);
    
    /// _IBasicPlatformEvents_OnSleepEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnSleepEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IBasicPlatformEvents_OnWaitForCloseProgressEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnWaitForCloseProgressEventHandler([System.Runtime.InteropServices.InAttribute()] int lPercent);
    
    /// _IBasicPlatformEvents_OnWakeUpEventHandler
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IBasicPlatformEvents_OnWakeUpEventHandler([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    
    /// _IKernOSAppStubEvents
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("8614BAE3-7258-4C8B-9AB5-249254C89DB5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IKernOSAppStubEvents {
        
        /// <summary>
        /// A separate dispatch interface with its own DispId 1; it shares only its name and
        /// parameter with PlcPlatformClass.ChangeUsageMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void ChangeUsageMode([System.Runtime.InteropServices.InAttribute()] EUsageMode newUsageMode);
        
        /// <summary>
        /// The Answer argument is marshaled as a COM interface pointer, so the handler receives a
        /// wrapped Answer object rather than a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void QueryEndSession([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Answer pAnswer);
    }
    
    /// _IModuleExEvents
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("E21A7EE1-7F21-4722-9FDE-46D87734EE01")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IModuleExEvents {
        
        /// <summary>
        /// Only the sender is passed, so a handler must read the sender to learn the new state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void StateChanged([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
        
        /// <summary>
        /// As with StateChanged, the event carries no text, only the sender that holds the changed
        /// message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void AppTextMessageChanged([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pSender);
    }
}
#pragma warning restore 1591
