/*
 * Declares a runtime-callable wrapper for a COM network statistic object. It carries the shared
 * state, limit, clone and member-list calls with dispatch IDs 1 to 6, the two change events, and
 * three Ipv6 state properties with IDs 7 to 9. Every member is extern, so each value comes from
 * the COM object at the moment of the call and nothing is kept in managed fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8CF005F2-64AC-4DD5-A012-432BCA07FF6A"), ComSourceInterfaces(typeof(INetworkStatisticEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComNetworkStatisticClass : INetworkStatistic, ComNetworkStatistic, INetworkStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Handlers are attached through the COM event sources named in ComSourceInterfaces and are
        /// called when the COM object raises the event.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The clone arrives as an IDispatch pointer typed object and needs a cast to a supported
        /// interface before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The limit is a VARIANT boxed into object, so its runtime type must be checked before
        /// unboxing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Each of the three state properties also declares a setter, so an assignment compiles and
        /// is sent to COM under the same dispatch ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern EIpv6AddressState Ipv6SourceLinkLocalAddressState { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern EIpv6AddressState Ipv6SourceGlobalAddressState { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed EIpv6NeighborState, unlike the two properties above, which use EIpv6AddressState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern EIpv6NeighborState Ipv6DefaultGatewayAddressState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
