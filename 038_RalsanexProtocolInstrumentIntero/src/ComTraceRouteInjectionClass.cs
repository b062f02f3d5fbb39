/*
 * Lets managed code use an unmanaged COM class, found by the GUID on the class, that sets up
 * trace-route runs and error injection. Every member is an extern call that the runtime forwards
 * to the COM object under its dispatch ID, and the class keeps no fields. The base set at dispatch
 * IDs 1 to 6 reports state, member limits, the available members and a clone. The other members
 * set the destination, timeout and hop limit, switch activation, alarm generation and automated
 * error generation, and SendManualError raises an error on demand. Events arrive through the three
 * source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The source-interface string lists the event interfaces separated by null characters and
    /// ended by a double null; the runtime uses this to connect event sinks.
    /// </summary>
    [ComImport]
    [Guid("0DF9D500-0E14-40CC-80FC-DD085B91FFFE")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComTraceRouteInjectionClass : ITraceRouteInjection, ComTraceRouteInjection, ITraceRouteInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding a handler to either base event makes the interop layer connect a sink to the
        /// matching connection point on the COM object.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The state is read from the COM object on each call, and a failing HRESULT surfaces as an
        /// exception in managed code.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId crosses as a BSTR, so a null string arrives as a null BSTR.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The minimum value comes back as a VARIANT boxed into object, and the caller must cast it
        /// to the member's type.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Together with GetMemberMinValue, this gives the two ends of a member's allowed range,
        /// both as boxed VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        /// <summary>
        /// The available members come back as a COM list interface wrapped by the runtime, not as a
        /// managed copy.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone is returned through IDispatch as a plain object, and casting it to an
        /// interface makes the runtime query the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25; the call takes no arguments and returns nothing, so its only visible result
        /// is a change on the COM side or an exception.
        /// </summary>
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();
        /// <summary>
        /// Each property's getter and setter share one dispatch ID, and the call kind tells a read
        /// from a write.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool ActivationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DestinationIp is a plain string, so no address format check happens in managed code
        /// before the value is passed on.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern string DestinationIp { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Timeout is a 32-bit integer passed to the COM setter without a managed-side range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern int Timeout { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// MaxHopCount is read and written as a plain 32-bit integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int MaxHopCount { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The error-generation settings start here: one flag for alarms, two for automated errors
        /// and their continuous mode, a count of manual errors and a rate.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern bool AlarmGenerationStatus { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// AmountOfManualErrors is an integer count, while AutomatedErrorRate below is a double and
        /// so can hold fractional values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern int AmountOfManualErrors { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern double AutomatedErrorRate { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
