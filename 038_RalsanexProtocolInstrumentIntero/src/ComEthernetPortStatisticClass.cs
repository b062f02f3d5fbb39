/*
 * Wraps a COM object that reports the live status of an Ethernet port. It carries the same base
 * block as the other wrappers: object and member state, per-member VARIANT minimum and maximum,
 * the member list, a clone, and two change events. Beyond that block, every property is get-only.
 * These properties cover auto-negotiation state and fault type, the negotiated flow control,
 * speed, local clock and duplex, and a set of bool link-partner capability flags. A caller can
 * only read these values here. Any change has to go through a different object, since this class
 * declares no setters and no methods that take a value to apply.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// The Guid selects which registered COM class new creates. The \0-separated
    /// ComSourceInterfaces list, ended by a double \0, names the event interfaces whose connection
    /// points the two events bind to.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E466D30B-2022-4110-8771-86EE34526640")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEthernetPortStatisticEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComEthernetPortStatisticClass : IEthernetPortStatistic, ComEthernetPortStatistic, IEthernetPortStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        /// <summary>
        /// Handlers are attached through COM connection points, so a subscriber stays referenced by
        /// the COM object until it is removed.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 match the base block of the other wrapper classes, so a caller working
        /// through IDispatch can make these calls the same way on any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        /// <summary>
        /// The returned object is an unboxed VARIANT whose .NET type depends on the member asked
        /// for. Compare it only after checking or converting its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// The clone comes back as an IDispatch pointer typed as object, so callers cast it to the
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// DispIds 7 onward are specific to this type and run contiguously up to 22. A new
        /// read-only value would take the next free number the COM type defines.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern EAutoNegotiationState AutoNegotiationState { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Read alongside AutoNegotiationState. Only the COM object decides which fault types it
        /// reports for a given state.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern EAutonegFaultType AutonegFaultType { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Same enum type as the settable FlowControl on the configuration wrapper, but here it is
        /// get-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern EFlowControl FlowControl { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Get-only counterpart of the configuration wrapper's Speed. It uses the same ESpeed enum,
        /// so values can be compared directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ESpeed Speed { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ELocalClock LocalClock { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern EDuplex Duplex { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Each LinkPartnerCapability property is a separate get-only bool with its own DispId.
        /// Reading several of them makes one COM call each, so values read in sequence are not
        /// guaranteed to form a single snapshot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern bool LinkPartnerCapability10BaseTHalfDuplex { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern bool LinkPartnerCapability10BaseTFullDuplex { [System.Runtime.InteropServices.DispId(14)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern bool LinkPartnerCapability100BaseTxHalfDuplex { [System.Runtime.InteropServices.DispId(15)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern bool LinkPartnerCapability100BaseTxFullDuplex { [System.Runtime.InteropServices.DispId(16)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 17 is the full-duplex flag and 18 the half-duplex flag. This is the reverse of
        /// the half-then-full order used for the 10 and 100 flags, so code that maps DispIds by
        /// position must not assume the pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern bool LinkPartnerCapability1000BaseTFullDuplex { [System.Runtime.InteropServices.DispId(17)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern bool LinkPartnerCapability1000BaseTHalfDuplex { [System.Runtime.InteropServices.DispId(18)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 19 again puts full duplex before half duplex at 20, matching the order of the
        /// 1000BaseT pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern bool LinkPartnerCapability1000BaseXFullDuplex { [System.Runtime.InteropServices.DispId(19)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern bool LinkPartnerCapability1000BaseXHalfDuplex { [System.Runtime.InteropServices.DispId(20)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The two pause flags, at DispIds 21 and 22, close the capability set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern bool LinkPartnerCapabilitySymmetricPause { [System.Runtime.InteropServices.DispId(21)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern bool LinkPartnerCapabilityAsymmetricPause { [System.Runtime.InteropServices.DispId(22)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
