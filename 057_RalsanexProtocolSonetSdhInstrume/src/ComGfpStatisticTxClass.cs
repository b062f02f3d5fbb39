/*
 * Declares the transmit-side counterpart of the GFP statistics proxy, with the shared state and
 * range queries, a counter lookup by transmit counter type and two read-only double readings. Here
 * the type-specific members start at dispatch id 25 with GetCounter. BandwidthUsage and
 * MappingEfficiency therefore sit at 26 and 27, not at 28 and 29 as on the receive side.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    /// <summary>
    /// NotifyUpdate below uses the handler type of the first listed interface, IBaseObjectEvents.
    /// </summary>
    [Guid("A2E2D9B2-BF5F-41A4-8613-C7371BE6B4B4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpStatisticTxEvents\0\0")]
    [ComImport]
    public class ComGfpStatisticTxClass : IGfpStatisticTx, ComGfpStatisticTx, IBaseObjectEvents_Event, IGfpStatisticTxEvents_Event {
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
        /// Takes a transmit counter enum; the receive proxy's GetCounter takes a separate receive
        /// enum, so a value of one cannot be passed to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICounter GetCounter([In] EGfpCounterTypeTx counterType);

        [DispId(26)]
        public virtual extern double BandwidthUsage {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(27)]
        public virtual extern double MappingEfficiency {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
    }
}
