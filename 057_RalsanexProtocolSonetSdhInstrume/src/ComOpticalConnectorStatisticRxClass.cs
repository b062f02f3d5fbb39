/*
 * Exposes a COM object, found by the class Guid, that reports receive-side measurements of an
 * optical connector: input status, frequency values, power level and alarms per type. Apart from
 * the shared state and limit queries, every property is get-only, so none can be set from managed
 * code. Each call is forwarded by DispId to the COM object through InternalCall. The frequency
 * values come back as VARIANT-marshalled objects, and PowerLevel comes back as a double.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event string lists the shared base events and the receive statistic events, separated by
    /// \0 and ended by a double \0.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("E3C14FD4-C00E-4F75-939D-3122757FD052"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IOpticalConnectorStatisticRxEvents\0\0")]
    public class ComOpticalConnectorStatisticRxClass : IOpticalConnectorStatisticRx, ComOpticalConnectorStatisticRx, IBaseObjectEvents_Event, IOpticalConnectorStatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The enum argument is passed in by value, and the result comes back as a COM interface
        /// pointer typed as ComAlarm. Its DispId 0x19 (25) comes just before InputStatus at 0x1a
        /// (26).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EOpticalConnAlarmTypeRx AlarmType);

        /// <summary>
        /// There is only a getter, so assigning this property fails to compile.
        /// </summary>
        public virtual extern bool InputStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            get;
        }

        /// <summary>
        /// The value is marshalled from a VARIANT, so the COM side decides its runtime type, and
        /// callers should check the type before casting; NominalFrequency and the offset properties
        /// work the same way.
        /// </summary>
        public virtual extern object Frequency
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        public virtual extern object NominalFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        public virtual extern object FrequencyPositiveOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// The decimal DispId 30 equals 0x1e, so it sits between FrequencyPositiveOffset at 0x1d
        /// and PowerLevel at 0x1f.
        /// </summary>
        public virtual extern object FrequencyNegativeOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// This value is a double returned directly, with no VARIANT step, unlike the frequency
        /// properties around it.
        /// </summary>
        public virtual extern double PowerLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
            get;
        }

        public virtual extern object FrequencyOffset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }
}
