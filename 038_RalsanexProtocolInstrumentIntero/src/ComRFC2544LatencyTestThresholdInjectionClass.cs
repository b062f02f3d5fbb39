/*
 * Declares a managed wrapper for a COM class that holds latency test threshold injection settings.
 * The Guid attribute gives the class's CLSID. Every member is extern, so the runtime forwards each
 * call to the COM object and runs no managed body. DispIds 1 to 6 form the object-state and
 * member-inspection calls that most wrappers in this namespace repeat. DispIds 27 to 31 carry the
 * type-specific work: copying from a result, writing or reading one threshold value across a
 * result type, and the ResultType and Mode properties.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport makes `new` create the COM object through its CLSID instead of allocating a
    /// managed one. ClassInterfaceType.None stops a class interface from being generated, so
    /// callers reach members only through the implemented interfaces. ComSourceInterfaces lists the
    /// outgoing event interfaces as null-separated names ending in a double null, and renaming or
    /// reordering them changes which connection points the events bind to.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("595E431A-5955-46B4-B92C-A62F0A2FC79C")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyTestThresholdInjection" +
        "Events\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.In" +
        "strument.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544LatencyTestThresholdInjectionClass : IRFC2544LatencyTestThresholdInjection, ComRFC2544LatencyTestThresholdInjection, IRFC2544LatencyTestThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Adding a handler subscribes to the COM object's connection point for the matching base
        /// event interface, and removing the handler unsubscribes.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        /// <summary>
        /// The enum comes back as a 32-bit integer. The DispId must match the COM type library, or
        /// late-bound IDispatch callers reach a different method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is passed in only, as a BSTR, and the result is the state of that single member
        /// rather than of the whole object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetMemberState([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The bound comes back as a VARIANT unboxed to object, so its runtime type depends on the
        /// member and callers must cast it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Same VARIANT return as GetMemberMinValue; used together, the two give both bounds for
        /// one member.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The COM interface pointer is wrapped as ComMemberList.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy is returned as a bare IDispatch object, so callers cast it to the wrapper
        /// interface they need.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        public virtual extern void CopyFromResult();
        
        /// <summary>
        /// theResultType selects which group of thresholds is overwritten, and Rate is the single
        /// value written into each one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        public virtual extern void SetAllThresholdToValue([In()] ERFC2544ResultType theResultType, [In()] double Rate);
        
        /// <summary>
        /// Read side of SetAllThresholdToValue for one result type, returned as a double.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        public virtual extern double GetAllThresholdToValue([In()] ERFC2544ResultType theResultType);
        /// <summary>
        /// Getter and setter share DispId 30, matching how IDispatch pairs a property get with its
        /// put.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern ERFC2544ResultType ResultType { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write like ResultType, with both accessors on DispId 31.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern ERFC2544LatencyMode Mode { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
