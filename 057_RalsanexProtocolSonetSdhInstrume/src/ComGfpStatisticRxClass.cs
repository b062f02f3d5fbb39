/*
 * Declares a COM proxy for receive-side GFP statistics. It offers the shared state and range
 * queries under dispatch ids 1 to 5, lookups that return an alarm, error or counter object for a
 * given type, and two read-only double readings. Every member forwards over COM through
 * InternalCall, and NotifyUpdate carries change notifications from the object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    [Guid("40885423-953B-4142-A3A9-EDDBD4944819")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpStatisticRxEvents\0\0")]
    [ComImport]
    public class ComGfpStatisticRxClass : IGfpStatisticRx, ComGfpStatisticRx, IBaseObjectEvents_Event, IGfpStatisticRxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Each lookup returns a COM interface pointer selected by the enum argument; what comes
        /// back for a type the hardware does not offer is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EGfpAlarmTypeRx AlarmType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EGfpErrorTypeRx errorType);

        /// <summary>
        /// Unlike GetAlarm and GetError, the counter is typed as the ICounter interface rather than
        /// a Com-prefixed type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICounter GetCounter([In] EGfpCounterTypeRx counterType);

        /// <summary>
        /// Read-only; the value is fetched from the COM object on every read.
        /// </summary>
        [DispId(28)]
        public virtual extern double BandwidthUsage {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(29)]
        public virtual extern double MappingEfficiency {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
    }
}
