/*
 * A managed wrapper for a COM class identified by the Guid attribute. Every member is extern with
 * no body, so the runtime forwards each call to the underlying COM object by the DispId on that
 * member. The members fall into two groups. DispIds 1 to 6 cover object and member state, member
 * value limits, the member list and a clone; this group recurs in every class of these files. From
 * 51 up come connection calls, unicast destination calls and configuration properties. Strings
 * cross as BSTRs, and objects cross as VARIANTs or interface pointers as their MarshalAs
 * attributes say. Events come from the three source interfaces listed on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    
    
    [ComSourceInterfaces(typeof(IRscViewConfigurationEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    [Guid("C4C2C0F0-9B6E-4259-B686-2C81EDBA6B6B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public partial class ComRscViewConfigurationClass : IRscViewConfiguration, ComRscViewConfiguration, IRscViewConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding a handler subscribes to NotifyUpdate from IBaseObjectEvents, one of the source
        /// interfaces named on the class. The extern declaration leaves the subscription to the
        /// interop runtime.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Comes from IBaseObjectEvents2. Classes that list only IBaseObjectEvents2 among the base
        /// event interfaces expose this event but not NotifyUpdate.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Takes no arguments and reports the state of the whole object as an EObjectState value.
        /// </summary>
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        /// <summary>
        /// memberId crosses as a BSTR. The result uses the same EObjectState enum as
        /// GetObjectState, but for that one member only.
        /// </summary>
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is a VARIANT, so the managed value is boxed and its runtime type depends on
        /// the member. An empty VARIANT comes back as null, so check for null before casting.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Marshalled the same way as GetMemberMinValue, with the same null and cast handling.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a COM interface wrapped as ComMemberList, not a managed collection.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The result is marshalled as IDispatch and typed object, so the caller must cast it to
        /// the interface it needs. That cast is a COM QueryInterface and throws
        /// InvalidCastException if the object lacks the interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// remoteIpAddress crosses as a BSTR. The wrapper does no parsing or checking of the text
        /// before the call.
        /// </summary>
        [DispId(51)]
        public virtual extern void Connect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        
        [DispId(52)]
        public virtual extern void Disconnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        
        /// <summary>
        /// Takes the same BSTR argument as Connect, but under DispId 57, so it is a separate call
        /// on the COM object.
        /// </summary>
        [DispId(57)]
        public virtual extern void OverrideConnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        
        /// <summary>
        /// The unicast destinations are handled by four calls. Add and remove each take one BSTR,
        /// ClearUnicastDestinations takes none, and GetUnicastDestinations returns a list.
        /// </summary>
        [DispId(58)]
        public virtual extern void AddToUnicastDestinations([In(), MarshalAs(UnmanagedType.BStr)] string unicastDestination);
        
        [DispId(59)]
        public virtual extern void RemoveFromUnicastDestinations([In(), MarshalAs(UnmanagedType.BStr)] string unicastDestination);
        
        [DispId(60)]
        public virtual extern void ClearUnicastDestinations();
        
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComIpv4AddressList GetUnicastDestinations();
        
        /// <summary>
        /// Returns ComIpv6AddressList under its own DispId, a different list type from the IPv4
        /// result above.
        /// </summary>
        [DispId(63)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComIpv6AddressList GetUnicastDestinationsIpv6();
        
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComRemoteCapabilityList GetAvailableRemoteCapability();
        /// <summary>
        /// From here on each property uses one DispId for both accessors, and both accessors are
        /// InternalCall. A read becomes a property get on the COM object and an assignment becomes
        /// a property put, both with that DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern bool RscStatus { [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(66)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern bool ScanningStatus { [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(67)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern bool DTSSynchronizationCompleted { [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(68)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern bool RemoteStatus { [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// String properties cross as BSTRs, so an assignment sends the whole string to the COM
        /// object in one put.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern string NetworkIdentifier { [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern string BroadcastDestination { [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern string AllNodesMulticastDestination { [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ERemoteCapabilityType crosses as its integer form. A value the enum does not define
        /// still round-trips without error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern ERemoteCapabilityType RemoteCapability { [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern bool DTSStatus { [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
