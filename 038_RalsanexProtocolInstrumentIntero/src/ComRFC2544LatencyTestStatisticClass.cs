/*
 * Declares a read-only COM wrapper reporting the progress of a latency test. Beyond the shared
 * object calls, it has only getters: start time, elapsed time, test state, minimum test time, a
 * status message, the current trial and the current frame index. Each read is a separate call into
 * the COM object, so values read one after another can come from different moments while the
 * object's state changes. Events from the listed source interfaces reach handlers through
 * NotifyUpdate and ObjectChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ClassInterface(ClassInterfaceType.None),ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyTestStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"),ComImport,Guid("8E947345-DD07-48E9-A69C-7232CDA185B0")]
    public class ComRFC2544LatencyTestStatisticClass : IRFC2544LatencyTestStatistic, IRFC2544LatencyTestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event, ComRFC2544LatencyTestStatistic
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall),DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr),In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([In,MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr),In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5),MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall),DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// StartTime comes back as object, marshalled from a VARIANT, rather than as a date type,
        /// so callers should check its runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ElapsedTime is an int while MinimumTestTime is a double, so comparing the two needs a
        /// conversion, and the COM object sets their units.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int ElapsedTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The value arrives as an ERFC2544TestState, but a C# enum can hold any underlying number,
        /// so a switch over it needs a default case.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double MinimumTestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// StatusMessage is an enum rather than text; the caller has to map it to any text shown to
        /// users.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ERFC2544StatusMessage StatusMessage { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// CurrentTrial and CurrentFrameIdx are ints read one at a time. The COM object decides
        /// whether they count from zero or one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int CurrentTrial { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern int CurrentFrameIdx { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
