/*
 * Declares managed wrapper classes for COM objects that configure traffic streams and read traffic
 * filter results, so .NET code can create them with new and call them like ordinary classes. No
 * member has a managed body: each is an extern InternalCall member that the runtime forwards to
 * the underlying COM object, and its DispId gives the dispatch id that late-bound callers resolve.
 * Five object classes share a common block at DispIds 1 to 6 (object state, per-member state,
 * member minimum and maximum, member list, clone) and then add their own settings, list getters
 * and events. Two collection classes expose Count, an Item indexer and an enumerator for the
 * int-valued lists some objects hand out. No managed state is kept here; every value read or
 * written lives in the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    /// <summary>
    /// Wrapper for the receive-side traffic filter statistics object. ComImport means that new
    /// ComTrafficFilterStatisticRxClass() makes the runtime create the COM object whose CLSID is in
    /// the Guid attribute and wrap it in a runtime callable wrapper. ClassInterface None stops a
    /// class interface from being made, so callers go through the listed interfaces, and each cast
    /// to one of them is a QueryInterface that throws InvalidCastException if the object lacks it.
    /// The ComSourceInterfaces string separates event interface names with NUL characters and ends
    /// with a double NUL; the first name is the default source.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [global::System.Runtime.InteropServices.Guid("99DB0045-D4DB-496E-BEE3-78944FFB7C79")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComTrafficFilterStatisticRxClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRx, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficFilterStatisticRx, global::Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRxEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing with += makes the runtime find the connection point for the event interface
        /// that carries this event and advise a sink on it. No sink is connected until the first
        /// handler is added, so an object with no subscribers raises nothing into managed code.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Comes from the second base event interface, listed third in ComSourceInterfaces; it is
        /// connected independently of NotifyUpdate, so subscribing to one does not subscribe to the
        /// other.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispId 1 must match the dispatch id of the COM method; calls through dynamic or
        /// InvokeMember resolve by this id, so renumbering breaks them. The result is the object's
        /// overall state as EObjectState. A failing HRESULT comes back as a COMException rather
        /// than as a return value, because the method is not marked PreserveSig.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is marshaled as a BSTR, in only, so nothing the COM side writes to it returns
        /// to the caller. A null string crosses as a null BSTR. The result is the state of that one
        /// member rather than of the whole object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means the COM side hands back a VARIANT, which
        /// the runtime turns into a boxed .NET value by its type tag: VT_I4 arrives as int, VT_R8
        /// as double, VT_BSTR as string and VT_EMPTY as null. The caller must test the runtime type
        /// before unboxing, because one member's minimum can differ in type from another's.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Converted the same way as GetMemberMinValue, so a range check such as min &lt;= value
        /// &lt;= max only works after both results are unboxed to the same .NET type; comparing a
        /// boxed int with a boxed double through object equality gives false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a COM interface pointer, which the runtime wraps in a runtime callable wrapper.
        /// If the COM side returns the same object identity twice, the same wrapper is reused, so
        /// two calls can yield one managed instance.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The result arrives as an IDispatch pointer typed only as object, so the static type is
        /// lost. The caller must cast it to the interface it needs, and that cast is a
        /// QueryInterface that throws InvalidCastException if the returned object does not support
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// counterType is an enum and is passed by value as its underlying integer. DispId 50
        /// begins the block of ids specific to this class, above the shared 1 to 6 block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ICounter GetCounter([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.ETrafficFilterCounter counterType);
        
        /// <summary>
        /// Same pattern as GetCounter, but keyed by ETrafficFilterErrorType and returning a
        /// ComError wrapper. The DispIds 51 to 54 between these two methods are not used by this
        /// class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(55)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComError GetError([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.ETrafficFilterErrorType errorType);
    }
    
    /// <summary>
    /// Wrapper for a COM collection of data link layer type values. It lists no event sources and
    /// so raises no events. Implementing IEnumerable lets foreach and LINQ walk it through
    /// GetEnumerator below.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("0326B4F5-9F01-4D86-BA1A-B5C5497DB8C9")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComTrafficStreamDataLinkLayerTypeListClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamDataLinkLayerTypeList, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamDataLinkLayerTypeList, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard id for the enumerator member, and the COM side returns an
        /// IEnumVARIANT. The EnumeratorToEnumVariantMarshaler wraps that in an IEnumerator, so each
        /// Current arrives as a boxed VARIANT value of type object and must be unboxed by the
        /// caller.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [global::System.Runtime.InteropServices.DispId(-4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Read-only; the getter is the only accessor. Because each read is a call into the COM
        /// object, caching it in a local before a loop avoids one cross-boundary call per
        /// iteration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 marks this as the default member, so late-bound callers can index the object
        /// directly. IndexerName("Item") makes reflection and other .NET languages see a property
        /// named Item. Values come back as plain int rather than an enum type, so any mapping to an
        /// enum is left to the caller. Enumerating through GetEnumerator avoids depending on
        /// whether Index counts from 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Wrapper for the transmit-side traffic stream object, the largest class here. Beyond the
    /// shared 1 to 6 block, its members set rate and shaping (50s and 70s), configure timing, layer
    /// types, sizes and jitter (80 to 100), and control alarm and error injection (25 to 30). The
    /// injection events interface is the default source, ahead of both base event interfaces.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("71EA1B65-D3A0-4394-B542-C80910BAA429")]
    public class ComTrafficStreamInjectionClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamInjection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Advised on the first += as with the filter statistics class. Because the COM object
        /// raises the event, handlers run in response to changes made there, not to property sets
        /// made through this wrapper alone.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Connects to the same base event interface as in the other object classes, so one
        /// ObjectChanged handler can be shared between a stream and a filter object if its
        /// signature matches.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Same dispatch id and return type as in the filter statistics class, so code that reads
        /// object state through dispatch works on either object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// The memberId string is sent as a BSTR and is not kept by this wrapper. The result type
        /// is the same EObjectState that GetObjectState returns, which lets member and object
        /// states be compared directly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The result is a VARIANT unboxed into object by the runtime. For example, if the COM side
        /// returns VT_R8 4.5 the caller receives a boxed double 4.5, and a cast to int throws
        /// InvalidCastException rather than converting.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Paired with GetMemberMinValue at DispId 3. Both take the same memberId, so for one
        /// member the two calls together bound the values the COM object reports for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a member list wrapper. This class keeps no reference to it, so its lifetime is
        /// governed by the caller's reference and the runtime's release of the wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Comes back through IDispatch as object. To use it as a stream, cast it to
        /// ITrafficStreamInjection or ComTrafficStreamInjection; the cast performs a QueryInterface
        /// on the returned object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Takes no arguments and returns nothing; any result is visible only through later reads
        /// or events. A failing HRESULT surfaces as a COMException. Its DispId 25 is shared with
        /// the same method in the receive-side class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// Returns a ComBandwidthRate interface object, while SetMaximumRate below takes an enum
        /// and a double. Reading the rate back therefore yields an object to query, not the pair
        /// that was written.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(53)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetMaximumRate();
        
        /// <summary>
        /// Both arguments are in only and passed by value: Rate as its enum's underlying integer,
        /// and maximumRate as an 8-byte floating point value sent unchanged. For example, 2.5
        /// reaches the COM side as exactly 2.5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(54)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetMaximumRate([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.EBandwidthRate Rate, [global::System.Runtime.InteropServices.In] double maximumRate);
        
        /// <summary>
        /// Returns a list object typed by its COM interface. The shaping mode itself is read and
        /// written through ShapingMode at DispId 83.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(70)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamShapingModeList GetAvailableShapingModes();
        
        /// <summary>
        /// The returned interface is implemented by ComTrafficStreamDataLinkLayerTypeListClass in
        /// this file, so its Count, int indexer and enumerator are available on the result without
        /// a further cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(71)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamDataLinkLayerTypeList GetAvailableDataLinkLayerTypes();
        
        /// <summary>
        /// Returns a network layer type list interface. This is one of four list getters at DispIds
        /// 71 to 74, one for each kind of layer plus jitter packet types.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(72)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamNetworkLayerTypeList GetAvailableNetworkLayerTypes();
        
        /// <summary>
        /// Returns the transport layer list. Its element values are independent of
        /// TransportLayerType until the caller assigns one to that property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(73)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamTransportLayerTypeList GetAvailableTransportLayerTypes();
        
        /// <summary>
        /// Returns the jitter packet type list, the last of the consecutive list getters. The
        /// jitter setting itself is split into JitterStatus (95) and JitterPacketType (97).
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(74)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamJitterPacketList GetAvailableJitterPacketTypes();
        
        /// <summary>
        /// Takes no input and returns void; what it resets is decided by the COM object. A failure
        /// surfaces as a COMException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(77)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RestoreDefaults();
        
        /// <summary>
        /// Void with no arguments. The only effect visible here is the COM call, so callers must
        /// re-read properties to see any changes it makes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(78)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyMaintoBackgroundStreams();
        
        /// <summary>
        /// DispId 79 is the last method id before the property block starting at 80. It returns a
        /// ComStreamIdentifiers wrapper, while the StreamIdentifier property uses the enum type
        /// ETrafficStreamIdentifier.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(79)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComStreamIdentifiers GetStreamIdentifierList();
        /// <summary>
        /// Typed as object, so it is marshaled as a VARIANT in both directions. The .NET type
        /// written decides the tag the COM object receives: 1000 as int goes as VT_I4, while 1000L
        /// goes as VT_I8. Reads come back boxed, so unbox to whatever type the COM side returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern object FrameCount { [System.Runtime.InteropServices.DispId(80)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(80)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A string property on a COM interface is marshaled as a BSTR by default, so no MarshalAs
        /// is needed. Setting null sends a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern string Name { [System.Runtime.InteropServices.DispId(81)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(81)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// bool on a COM interface member is marshaled as VARIANT_BOOL by default: true crosses as
        /// -1 and false as 0, and on read any nonzero value maps to true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern bool GenerationStatus { [System.Runtime.InteropServices.DispId(82)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(82)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum property read and written through one DispId. Setting it sends the enum's
        /// underlying integer, so a value cast from a list item reaches the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern ETrafficStreamShapingMode ShapingMode { [System.Runtime.InteropServices.DispId(83)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(83)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Takes the enum form of the identifier; the list returned by GetStreamIdentifierList has
        /// its own interface type and is not this enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern ETrafficStreamIdentifier StreamIdentifier { [System.Runtime.InteropServices.DispId(84)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(84)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A double passed unchanged in both directions. Its unit is not given by its type, so
        /// callers must match the COM object's expectation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern double BurstDuration { [System.Runtime.InteropServices.DispId(85)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(85)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Stored by the COM object as a double. As with BurstDuration, the setter returns nothing,
        /// and a value the COM side rejects shows up as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        public virtual extern double BurstDutyCycle { [System.Runtime.InteropServices.DispId(86)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(86)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int step count for ramp mode, read and written through DispId 87. The step length is the
        /// separate double at DispId 88.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern int RampStepCount { [System.Runtime.InteropServices.DispId(87)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(87)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// double, so fractional step durations pass without rounding on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern double RampStepDuration { [System.Runtime.InteropServices.DispId(88)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(88)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses the enum type ETrafficStreamDataLinkLayer, while the list class indexer returns
        /// int; assigning a list value here needs an explicit cast such as
        /// (ETrafficStreamDataLinkLayer)list[i].
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        public virtual extern ETrafficStreamDataLinkLayer DataLinkLayerType { [System.Runtime.InteropServices.DispId(89)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(89)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum property for the network layer, set independently of the data link and transport
        /// layer properties at 89 and 91.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern ETrafficStreamNetworkLayer NetworkLayerType { [System.Runtime.InteropServices.DispId(90)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(90)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Transport layer type property. The three layer type properties each have a matching int
        /// size property at 92 to 94, in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern ETrafficStreamTransportLayer TransportLayerType { [System.Runtime.InteropServices.DispId(91)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(91)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain int in both directions, with no range enforced in managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern int DataLinkLayerSize { [System.Runtime.InteropServices.DispId(92)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(92)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int size for the network layer, paired with NetworkLayerType at DispId 90.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        public virtual extern int NetworkLayerSize { [System.Runtime.InteropServices.DispId(93)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(93)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Transport layer size as int, the last of the three size properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        public virtual extern int TransportLayerSize { [System.Runtime.InteropServices.DispId(94)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(94)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// bool marshaled as VARIANT_BOOL. It switches jitter on or off, separately from the jitter
        /// packet type chosen at DispId 97.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        public virtual extern bool JitterStatus { [System.Runtime.InteropServices.DispId(95)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(95)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean switch marshaled as VARIANT_BOOL; reading it back returns the COM object's
        /// current value, not a value cached here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(96)]
        public virtual extern bool RandomFrameSizeStatus { [System.Runtime.InteropServices.DispId(96)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(96)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum counterpart of GetAvailableJitterPacketTypes at DispId 74. The list yields its
        /// values through its own interface, and this property takes ETrafficStreamJitterPacket.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        public virtual extern ETrafficStreamJitterPacket JitterPacketType { [System.Runtime.InteropServices.DispId(97)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(97)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int burst count, placed next to the ramp cycle count at 99 but separate from
        /// BurstDuration and BurstDutyCycle at 85 and 86.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        public virtual extern int BurstCount { [System.Runtime.InteropServices.DispId(98)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(98)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int count of ramp cycles, set apart from RampStepCount at 87.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        public virtual extern int RampCycleCount { [System.Runtime.InteropServices.DispId(99)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(99)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean at DispId 100, the highest id in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        public virtual extern bool LatencyStatus { [System.Runtime.InteropServices.DispId(100)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(100)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DispIds 26 to 30 sit below the 50s and 70s blocks and are repeated with the same names
        /// and types in ComTrafficStreamInjectionRxClass. Late-bound code using these ids therefore
        /// reaches the same members on both classes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// bool marshaled as VARIANT_BOOL, paired with AutomatedErrorContinuousModeStatus and
        /// AutomatedErrorRate at 28 and 30.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Separate from AutomatedErrorGenerationStatus, so setting one of the two flags leaves the
        /// other as the COM object holds it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// An int count, read and written at DispId 29, next to the manual error method at DispId
        /// 25.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A double rate passed unchanged, such as 0.001. No range is checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Wrapper for the receive-side stream object. It lists only its own events interface and the
    /// second base events interface, so it declares ObjectChanged but no NotifyUpdate. It shares
    /// the 1 to 6 block and the 25 to 30 error members with the transmit class and adds throughput
    /// criteria at 51 and 52.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("3E0C2844-5AF0-4526-951B-09D58A2BCAD8")]
    public class ComTrafficStreamInjectionRxClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionRx, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamInjectionRx, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjectionRxEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event
    {
        /// <summary>
        /// The only base event declared on this class. Because IBaseObjectEvents is not among its
        /// sources, subscribing to NotifyUpdate requires one of the other object classes.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Shares DispId 1 and the EObjectState result with every object class here, so generic
        /// state polling code can accept any of them through dispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is passed as a BSTR, as in the other classes. The EObjectState result describes
        /// one member, not the whole receive object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a VARIANT converted to object. A VT_EMPTY result arrives as null, so check for
        /// null before unboxing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Mirrors GetMemberMinValue at DispId 3. Both results must be unboxed to one type before
        /// they can be compared numerically.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a ComMemberList wrapper through an interface pointer. Repeated calls that return
        /// the same COM object identity reuse the same managed wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returned as an untyped IDispatch object. Cast it to ITrafficStreamInjectionRx to use it
        /// as a receive stream; that cast performs a QueryInterface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Same id, signature and lack of result as the transmit-side SendManualError, so code
        /// calling it through dispatch works on either class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// DispId 51 is the first id specific to this class. The list wrapper returned has its own
        /// interface type, while the chosen value is set through ThroughputCriteria at 52.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(51)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamThroughputCriteriaList GetAvailableThroughputCriteriaList();
        /// <summary>
        /// An enum read and written through DispId 52. Values taken from the criteria list must be
        /// converted to ETrafficStreamThroughputCriteria before assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern ETrafficStreamThroughputCriteria ThroughputCriteria { [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(52)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Same id 26 and bool type as on the transmit class, marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean flag at DispId 27, identical in id and type to its transmit-side counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean at DispId 28. It is written independently of the generation flag at 27.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int at DispId 29. On this class id 29 is this property, while on the IP traffic class
        /// and IPv4 classes id 29 is a list getter, so a dispatch id means something different per
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// double at DispId 30, the last member of the receive class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    
    /// <summary>
    /// Wrapper for the IP traffic class settings of a stream. It lists four event sources, adding
    /// the IP traffic class overhead events to the usual set. Beyond the shared 1 to 6 block it
    /// declares only list getters: the differentiated services lists at 29 and 30 and the type of
    /// service lists at 38 to 43, all returning ComIpTrafficClassOverhead list types.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("DF80944F-D423-4E66-A38F-672B2B0D0EAE")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IIpTrafficClassOverheadEvents\0\0")]
    public class ComTrafficStreamIpTrafficClassInjectionClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjection, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamIpTrafficClassInjection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjectionEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event, global::Ralsanex.Protocol.Instrument.Interop.IIpTrafficClassOverheadEvents_Event
    {
        /// <summary>
        /// Advised on the base events interface, the second of the four sources in the
        /// ComSourceInterfaces string.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Connected through the second base events interface, third in the source list. The
        /// overhead events interface, listed last, gets its own connection point when one of its
        /// events is subscribed.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Same id and return type as on the stream classes, so one dispatch-based state query
        /// serves this object too.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// Accepts a BSTR member id and returns EObjectState. The member ids valid here are the
        /// object's own, which GetAvailableMembers lists.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// VARIANT return unboxed into object. Different members of this object can return
        /// different VARIANT types, so unbox each result according to its runtime type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Maximum counterpart at DispId 4, converted by the same VARIANT rules as the minimum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns a member list wrapper whose contents describe this object, not the stream
        /// objects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returned as an IDispatch object. Cast it to ITrafficStreamIpTrafficClassInjection to
        /// reach the list getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// DispId 38 starts a run of six type of service list getters that ends at 43. Each returns
        /// a different ComIpTrafficClassOverhead list interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(38)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosPrecedenceList GetAvailableTosPrecedences();
        
        /// <summary>
        /// Returns the delay list; the interface type names which type of service field it covers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(39)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosDelayList GetAvailableTosDelays();
        
        /// <summary>
        /// Throughput list getter at DispId 40, in the middle of the 38 to 43 run.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(40)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosThroughputList GetAvailableTosThroughputs();
        
        /// <summary>
        /// Reliability list getter at DispId 41.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(41)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosReliabilityList GetAvailableTosReliabilities();
        
        /// <summary>
        /// Monetary cost list getter at DispId 42.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();
        
        /// <summary>
        /// Reserved bit list getter at DispId 43, the last of the type of service run.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadTosReservedBitList GetAvailableTosReservedBits();
        
        /// <summary>
        /// Declared after the type of service getters but using lower ids, 29 and 30; order in the
        /// class does not affect dispatch, only the DispId values do.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        
        /// <summary>
        /// The ECN list getter at DispId 30. The IPv4 class uses the same ids 29 and 30 for its
        /// differentiated services lists but returns ComIpOverhead list types instead of
        /// ComIpTrafficClassOverhead ones.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpTrafficClassOverheadDsEcnList GetAvailableDsEcns();
    }
    
    /// <summary>
    /// Wrapper for the IPv4 settings of a stream, with five event sources including the general IP
    /// and IPv4 overhead event interfaces. Its differentiated services members (29 to 34) use the
    /// ComIpOverhead and EIpOverhead types, while its type of service members (63 to 68 and 75 to
    /// 81) use the IPv4-specific types. It also carries addressing, gateway, TTL, DHCP and source
    /// address multiplicator settings.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("5D28B64E-3DEA-4335-871A-FD00DC0EC7AE")]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4InjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0Ralsanex.Protocol.Instrument.Interop.IIpOverheadEvents\0Ralsanex.Protocol.Instrument.Interop.IIpv4OverheadEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComTrafficStreamIpv4InjectionClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4Injection, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamIpv4Injection, global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4InjectionEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2_Event, global::Ralsanex.Protocol.Instrument.Interop.IIpOverheadEvents_Event, global::Ralsanex.Protocol.Instrument.Interop.IIpv4OverheadEvents_Event
    {
        /// <summary>
        /// Connected through IBaseObjectEvents, the second of the five sources; the two overhead
        /// event interfaces are advised only if their events are subscribed.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// Advised through IBaseObjectEvents2, third in the source list, as in the other object
        /// classes.
        /// </summary>
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Identical in id and result to the other object classes. Overall object state here is one
        /// value, independent of how many event interfaces the class sources.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// Takes the member id as a BSTR. For example, an id read from GetAvailableMembers can be
        /// passed straight back as a string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Minimum arrives through a VARIANT. For a string-typed member a VT_BSTR result would
        /// arrive as a string, so unbox according to the runtime type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Maximum through a VARIANT, following the same conversion as the minimum at DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Returns the member list for this IPv4 object, wrapped as a ComMemberList interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// Returned as an IDispatch object. Cast it to ITrafficStreamIpv4Injection to reach the
        /// IPv4 members; the cast performs a QueryInterface on the returned object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Returns a ComIpOverhead list, not the ComIpTrafficClassOverhead list that the IP traffic
        /// class object returns at the same id. The values chosen from it are set through
        /// DsDscpCodePoint at 32.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpOverheadDsDscpCodePointList GetAvailableDsDscpCodePoints();
        
        /// <summary>
        /// ECN list at DispId 30. Its chosen value goes through DsEcn at DispId 34.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpOverheadDsEcnList GetAvailableDsEcns();
        
        /// <summary>
        /// The IPv4 type of service list getters run from 63 to 68 here, unlike 38 to 43 on the IP
        /// traffic class object, so code that works by id must use the right range for each class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(63)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosPrecedenceList GetAvailableTosPrecedences();
        
        /// <summary>
        /// Returns the IPv4 delay list; the value is set through TosDelay at DispId 77.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(64)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosDelayList GetAvailableTosDelays();
        
        /// <summary>
        /// Throughput list at 65; its property counterpart is TosThroughput at 78.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(65)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosThroughputList GetAvailableTosThroughputs();
        
        /// <summary>
        /// Reliability list at 66, paired with TosReliability at 79.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(66)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosReliabilityList GetAvailableTosReliabilities();
        
        /// <summary>
        /// Monetary cost list at 67, paired with TosMonetaryCost at 80.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(67)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosMonetaryCostList GetAvailableTosMonetaryCosts();
        
        /// <summary>
        /// Reserved bit list at 68, paired with TosReliability's neighbour TosReservedBit at 81.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(68)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComIpv4OverheadTosReservedBitList GetAvailableTosReservedBits();
        
        /// <summary>
        /// The returned interface is implemented by ComTrafficStreamIpv4SrcAddrMultRangeListClass
        /// at the end of this file, so the result has Count, an int indexer and an enumerator.
        /// DispId 97 here is unrelated to JitterPacketType at 97 on the stream class, because ids
        /// are scoped to each interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(97)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamIpv4SrcAddrMultRangeList GetAvailableSourceAddressMultiplicatorRanges();
        /// <summary>
        /// Boolean switch at 98, marshaled as VARIANT_BOOL. The range used with it is the enum
        /// property at 99.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        public virtual extern bool SourceAddressMultiplicatorStatus { [System.Runtime.InteropServices.DispId(98)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(98)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum-typed, while the range list indexer returns int; a value taken from the list must
        /// be cast to ETrafficStreamIpv4SrcAddrMultiplicatorRange before it is assigned here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        public virtual extern ETrafficStreamIpv4SrcAddrMultiplicatorRange SourceAddressMultiplicatorRange { [System.Runtime.InteropServices.DispId(99)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(99)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// bool at DispId 31, the first of four differentiated services properties at 31 to 34.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern bool DifferentiatedServicesStatus { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum of type EIpOverheadDscpCodePoint, shared with the general IP overhead interface
        /// rather than an IPv4-specific type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern EIpOverheadDscpCodePoint DsDscpCodePoint { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain int alongside the enum code point at 32. Both are kept by the COM object, and
        /// writing one through this wrapper does not write the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern int DsDscpCodePointUser { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// ECN as EIpOverheadEcn, the last of the differentiated services properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern EIpOverheadEcn DsEcn { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Sent and received as a BSTR. Any parsing of the address happens in the COM object, and a
        /// failing setter surfaces as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern string SourceAddress { [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(69)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// string as BSTR in both directions, read and written through DispId 70.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern string DestinationAddress { [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(70)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// string property at 71, marshaled as BSTR like the two address properties above it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern string SubnetMask { [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(71)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Boolean at 72, marshaled as VARIANT_BOOL and separate from GatewayAddress at 73.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern bool GatewayStatus { [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(72)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// BSTR string at 73, read and written independently of GatewayStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern string GatewayAddress { [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(73)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A 32-bit int in both directions. The managed side does not narrow or check it before the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern int Ttl { [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(74)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// int at 75. It sits beside the individual type of service enum properties at 76 to 81,
        /// and the two forms are separate members of the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern int TosDs { [System.Runtime.InteropServices.DispId(75)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(75)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Enum of type EIpv4OverheadTosPrecedence; its list counterpart is
        /// GetAvailableTosPrecedences at 63.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern EIpv4OverheadTosPrecedence TosPrecedence { [System.Runtime.InteropServices.DispId(76)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(76)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Delay enum at DispId 77.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern EIpv4OverheadTosDelay TosDelay { [System.Runtime.InteropServices.DispId(77)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(77)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Throughput enum at DispId 78.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern EIpv4OverheadTosThroughput TosThroughput { [System.Runtime.InteropServices.DispId(78)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(78)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Reliability enum at DispId 79.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern EIpv4OverheadTosReliability TosReliability { [System.Runtime.InteropServices.DispId(79)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(79)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Monetary cost enum at DispId 80.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern EIpv4OverheadTosMonetaryCost TosMonetaryCost { [System.Runtime.InteropServices.DispId(80)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(80)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Reserved bit enum at DispId 81, the last type of service property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern EIpv4OverheadTosReservedBit TosReservedBit { [System.Runtime.InteropServices.DispId(81)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(81)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The only settable member of the DHCP group; the three members after it are get-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern bool DHCPStatus { [System.Runtime.InteropServices.DispId(82)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(82)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-only string. It has no setter, so an assignment does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern string DHCPServerIpAddress { [System.Runtime.InteropServices.DispId(83)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only object marshaled as a VARIANT. If the COM side returns VT_DATE it arrives as a
        /// boxed DateTime, and VT_EMPTY arrives as null, so check the type before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern object DHCPLeaseTimeStart { [System.Runtime.InteropServices.DispId(84)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only VARIANT like DHCPLeaseTimeStart, converted by the same rules, so the two can
        /// be compared only after both are unboxed to one type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern object DHCPLeaseTimeEnd { [System.Runtime.InteropServices.DispId(85)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
    
    /// <summary>
    /// Wrapper for the IPv4 source address multiplicator range list that
    /// GetAvailableSourceAddressMultiplicatorRanges returns. It has the same shape as the data link
    /// layer type list: no events, IEnumerable for foreach, Count and an int indexer.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("16181794-E2D0-420A-BC1C-569E298211DC")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ComTrafficStreamIpv4SrcAddrMultRangeListClass : global::Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpv4SrcAddrMultRangeList, global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamIpv4SrcAddrMultRangeList, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 returns an IEnumVARIANT that the custom marshaler turns into an IEnumerator,
        /// so foreach yields each range value as a boxed object.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [global::System.Runtime.InteropServices.DispId(-4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Read-only count at DispId 1, fetched from the COM object on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The default member at DispId 0, exposed to reflection as Item. Each element comes back
        /// as a plain int, so it needs a cast before being assigned to
        /// SourceAddressMultiplicatorRange.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        public virtual extern int this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
