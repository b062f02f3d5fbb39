/*
 * A managed wrapper for a COM class with Connect and Disconnect calls that take an address string,
 * one read-only bool property, and the shared DispId 1 to 6 calls. Every member is forwarded to
 * the COM object by dispatch ID. It raises NotifyUpdate and ObjectChanged from the base event
 * interfaces as well as events from its own interface.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(ISatDTSConfigEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    [Guid("8E490C78-C8F2-4957-97C8-83E44D98F947")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComSatDTSConfigClass : ISatDTSConfig, ComSatDTSConfig, ISatDTSConfigEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Uses DispIds 51 and 52 with the same BSTR signature as Connect and Disconnect on
        /// ComRscViewConfigurationClass. DispIds are resolved per COM object, so the two classes'
        /// calls stay separate.
        /// </summary>
        [DispId(51)]
        public virtual extern void Connect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        
        [DispId(52)]
        public virtual extern void Disconnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        /// <summary>
        /// Only a getter exists, so managed code can read this status but cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern bool Satdtsstatus { [System.Runtime.InteropServices.DispId(53)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
