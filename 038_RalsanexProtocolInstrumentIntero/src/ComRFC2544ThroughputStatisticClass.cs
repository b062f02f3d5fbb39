/*
 * Declares a managed wrapper for a COM class that reports RFC 2544 throughput statistics, created
 * through its CLSID. All members are extern and forwarded to the COM object by DispId. Along with
 * the shared state and inspection calls and the two base events, it exposes four throughput
 * results (maximum, minimum, current and average) and the frame size in use. Each result is a
 * ComRFC2544ThroughputResult, whose GetBps, GetPercent and Fps then read the numbers, so a full
 * figure takes two COM calls.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// No class interface is generated. The null-separated, double-null-ended string names the
    /// event interfaces behind the events.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("C87535CF-9253-4204-85FE-F2FBDE90633E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatisticEvents" +
        "\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrum" +
        "ent.Interop.IBaseObjectEvents2\0\0")]
    public class ComRFC2544ThroughputStatisticClass : IRFC2544ThroughputStatistic, ComRFC2544ThroughputStatistic, IRFC2544ThroughputStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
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
        /// Each access returns a result object from the COM side. Reading, for example, its bits
        /// per second for one layer takes one call here and one to GetBps on the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComRFC2544ThroughputResult Maximum { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Same shape as Maximum, at DispId 8.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComRFC2544ThroughputResult Minimum { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The current result may change between reads while a test runs, so keep the returned
        /// object if several of its values must agree.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComRFC2544ThroughputResult Current { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Same shape as the other results, at DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ComRFC2544ThroughputResult Average { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as a plain int; the code does not give its unit.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int FrameSize { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
