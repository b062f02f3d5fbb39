/*
 * Wraps a read-only COM statistic object for jitter and delay on the receive side. It offers delay
 * figures, an estimated jitter, a below-threshold value, a validity flag and a GetCounter lookup
 * keyed by ETrafficStreamJitterCounterType. Every member forwards to the component through the
 * runtime callable wrapper. The six base members at DispIds 1 to 6 and the two events match the
 * other object classes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The three event source names are separated and ended by null characters, with a second null
    /// closing the list.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITrafficStreamJitterStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), Guid("297C2FD8-D241-4C0F-8207-10826FC0E906")]
    public class ComTrafficStreamJitterStatisticRxClass : ITrafficStreamJitterStatisticRx, ComTrafficStreamJitterStatisticRx, ITrafficStreamJitterStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Handlers are called only when the component fires the event through its connection
        /// point.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// The maximum arrives as a VARIANT converted to object; check its runtime type before
        /// casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// 0x1f is 31, so GetCounter sits just before the statistic properties at 32 to 39. The
        /// enum argument selects which counter comes back, wrapped as ICounter. A failing HRESULT
        /// for an unaccepted type surfaces as an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        public virtual extern ICounter GetCounter([In] ETrafficStreamJitterCounterType counterType);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The clone is a bare IDispatch, and casting it to an interface performs a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern object GetClone();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The delay properties are read-only doubles with no unit stated in this class, and
        /// assigning them does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern double MinimumDelay { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern double MaximumDelay { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern double LastDelay { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern double AverageDelay { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern double CurrentDelay { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Like the delays, the estimate is computed by the component and only read here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern double EstimatedJitter { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This is a double, not a flag, so treat it as a number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern double BelowMeasurementThreshold { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The only bool in the class, at DispId 39, the highest id here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern bool CurrentJitterValidity { [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
