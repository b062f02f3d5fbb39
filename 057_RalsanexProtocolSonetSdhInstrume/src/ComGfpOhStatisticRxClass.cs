/*
 * Declares a read-only COM proxy that exposes receive-side counters for GFP overhead fields. Each
 * getter is extern with InternalCall, so every read is a call to the COM object rather than a
 * cached value, and none of the statistic properties has a setter. Dispatch ids 1 to 5 carry the
 * same state, range and member-list queries as the other proxies in this namespace, while the
 * statistics begin at 25.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    /// <summary>
    /// The GUID is the COM class identifier used when the proxy is created with new; the event
    /// source string lists two interfaces, separated and ended by nulls.
    /// </summary>
    [Guid("6D4DC2D3-5587-4249-B388-367D9749BD1D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpOhStatisticRxEvents\0\0")]
    [ComImport]
    public class ComGfpOhStatisticRxClass : IGfpOhStatisticRx, ComGfpOhStatisticRx, IBaseObjectEvents_Event, IGfpOhStatisticRxEvents_Event {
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
        /// Statistic values come back as 32-bit signed integers, so a caller that sums them or
        /// compares them with wider counters must allow for that range.
        /// </summary>
        [DispId(25)]
        public virtual extern int Pli {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(26)]
        public virtual extern int CHec {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(27)]
        public virtual extern int Pti {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(28)]
        public virtual extern int Pfi {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(29)]
        public virtual extern int Exi {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(30)]
        public virtual extern int Upi {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(31)]
        public virtual extern int THec {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(32)]
        public virtual extern int Cid {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(33)]
        public virtual extern int Spare {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// EHec takes dispatch id 34, the last of the statistics, which run from 25 in steps of one
        /// with no gaps.
        /// </summary>
        [DispId(34)]
        public virtual extern int EHec {
            [MethodImpl(MethodImplOptions.InternalCall)] get;
        }
    }
}
