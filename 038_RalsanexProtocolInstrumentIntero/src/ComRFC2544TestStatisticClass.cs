/*
 * Declares a managed wrapper for a COM class that reports per-test RFC 2544 progress, created
 * through its CLSID. All members are extern and forwarded by the runtime to the COM object. After
 * the shared state and inspection calls at DispIds 1 to 6 and the two base events, DispIds 7 to 13
 * hold seven read-only values for a running test: start time, elapsed time, test state, minimum
 * test time, status message, current trial and current frame index. Each getter queries the COM
 * object at the moment it is read, so a set of values read one after another may not come from the
 * same instant.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// No class interface is generated. The event interfaces are listed as null-separated names
    /// ending in a double null.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("37BF488D-55CC-47E1-8FAF-A63DF5F4441C")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544TestStatisticEvents\0Met" +
        "rino.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.I" +
        "nterop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544TestStatisticClass : IRFC2544TestStatistic, ComRFC2544TestStatistic, IRFC2544TestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Subscribing attaches a sink to the COM object's connection point for NotifyUpdate.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetObjectState();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        public virtual extern EObjectState GetMemberState([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In()] [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Typed as object because the COM side returns a VARIANT, so callers must check its
        /// runtime type before using it as a time value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as a plain int; the code gives no unit for it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int ElapsedTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Same name and enum type as the TestState of ComRFC2544StatisticClass, but on DispId 9
        /// rather than 7.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A double, read-only. The code gives no unit, so compare it to ElapsedTime only where
        /// both units are known.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double MinimumTestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as an ERFC2544StatusMessage enum value, not as text; callers map it to a
        /// message themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ERFC2544StatusMessage StatusMessage { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only int for the trial now in progress; the code does not show whether counting
        /// starts at 0 or 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int CurrentTrial { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read-only int index into the frames in use; its base is not shown, so avoid off-by-one
        /// assumptions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern int CurrentFrameIdx { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
