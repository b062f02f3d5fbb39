/*
 * Binds a COM stream controller object whose members send a manual error, switch several
 * generation and tag flags, and hold an error count, an error rate and a sequence criterion.
 * Nothing runs in managed code: every member is extern, so each call and each property read or
 * write is carried out by the COM object through the runtime. Dispatch IDs 1 to 6 (state, member
 * state, min, max, available members, clone) match the other stream controller wrappers. Events
 * are raised from the COM side through the interfaces listed in ComSourceInterfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerInjectionClass
    [Guid("E7C5AB20-8869-479D-BFE4-E0193B2A5ED1")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ClassInterface(((short)0))]
    [ComImport()]
    public class ComStreamControllerInjectionClass : IStreamControllerInjection, ComStreamControllerInjection, IStreamControllerInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Handlers attached here are connected through the runtime to the COM object's event
        /// source. The delegate type comes from IBaseObjectEvents, the second interface in the
        /// ComSourceInterfaces list.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is sent as a COM BSTR, and the same string form identifies a member in
        /// GetMemberMinValue and GetMemberMaxValue.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The limit comes back as a VARIANT converted to object, so its boxed .NET type depends on
        /// which member is asked about.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The member list arrives as a COM interface pointer, which the runtime wraps in a
        /// runtime-callable wrapper.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The copy comes back through IDispatch typed only as object, so a caller must cast it
        /// before use.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT from the COM object therefore
        /// reaches the caller only as an exception raised by the interop layer.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        
        /// <summary>
        /// The returned list's Item indexer yields int, while SequenceCriteria takes
        /// EStreamControllerSequenceCriteria. A C# caller therefore needs an explicit cast to
        /// assign one of its items to that property.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComStreamControllerSequenceCriteriaList GetAvailableSequenceCriteriaList();
        /// <summary>
        /// Read and write share dispatch ID 54, as COM expects for a property's get and put
        /// accessors. Changing the ID would send late-bound calls to a different member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern bool GenerationStatus { [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(54)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern bool SequenceTagStatus { [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(55)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The enum value crosses to COM as its underlying integer, in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern EStreamControllerSequenceCriteria SequenceCriteria { [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(56)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern bool StreamAnalysisTagStatus { [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(57)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// No managed range check exists here, so zero or negative counts reach the COM object
        /// exactly as given.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The rate is a double passed straight through. As with the count, no managed code checks
        /// it before the COM object receives it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
