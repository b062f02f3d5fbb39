/*
 * A managed wrapper for a COM statistics class. Besides the shared DispId 1 to 6 calls it has
 * three read-only properties, and every read is forwarded to the COM object by dispatch ID. It
 * raises NotifyUpdate and ObjectChanged from the base event interfaces as well as events from its
 * own interface.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(IRscViewStatisticEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    [Guid("D6DAA299-5808-4269-950C-F13CA8076941")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComRscViewStatisticClass : IRscViewStatistic, ComRscViewStatistic, IRscViewStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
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
        /// Only a getter is declared, so the list can be read but not replaced. The result is a COM
        /// list wrapped as ComRscRemoteDescriptorList.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComRscRemoteDescriptorList Remotes { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only bool. Each read is a separate call to the COM object, not a cached value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool ConnectionStatus { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns an ERemoteConnectionType value, and like ConnectionStatus it has no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ERemoteConnectionType RemoteConnectionType { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
