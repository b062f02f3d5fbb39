/*
 * Wraps a COM object that holds a simplified Ethernet test setup, with settings held separately
 * for each port. After the shared base block, it offers get, set and available-list methods for
 * port type, framing, network and payload. Each of these takes an EPortId, so one object stores a
 * value per port. Global lists give the port ids, application types, topologies and protocol types
 * to choose from. The per-port list methods also take the port id, so the choices offered can
 * differ from port to port. Every call is an extern InternalCall that the runtime forwards to the
 * COM object by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// new on this class creates the COM object registered under the Guid. The double-\0-terminated
    /// source list names the event interfaces that NotifyUpdate and ObjectChanged bind to.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("93CF1130-C7C6-4681-95AE-331C97EB5F6E")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IEthernetSimplifiedTestSetupEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    public class ComEthernetSimplifiedTestSetupClass : IEthernetSimplifiedTestSetup, ComEthernetSimplifiedTestSetup, IEthernetSimplifiedTestSetupEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// DispIds 1 to 6 are the base block common to the wrappers in this namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);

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

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();

        /// <summary>
        /// The ids in this list are the EPortId values that the per-port methods below take as
        /// their first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPortIdList GetAvailablePortIds();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApplicationTypeList GetAvailableApplicationTypes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTopologyList GetAvailableTopologies();

        /// <summary>
        /// The per-port group runs from DispId 31 to 42 in threes: a getter, a setter, then the
        /// list of values available for that port. Adding a setting would keep that pattern only if
        /// the COM type numbers it that way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern EPortType GetPortType([In] EPortId PortId);

        /// <summary>
        /// Takes the port and the new value as two in-parameters and returns nothing. Whether the
        /// value is accepted is up to the COM object, which reports a rejection as a COM error
        /// rather than through a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SetPortType([In] EPortId PortId, [In] EPortType portType);

        /// <summary>
        /// Unlike the global lists, this one depends on PortId, so it should be fetched again when
        /// working with a different port.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPortTypeList GetAvailablePortTypes([In] EPortId PortId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern EFramingMode GetFraming([In] EPortId PortId);

        /// <summary>
        /// Same get, set and list pattern as port type, applied to the framing mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void SetFraming([In] EPortId PortId, [In] EFramingMode framingMode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComFramingModeList GetAvailableFramings([In] EPortId PortId);

        /// <summary>
        /// The network configuration follows the same three-call pattern at DispIds 37 to 39.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern ENetworkConfig GetNetwork([In] EPortId PortId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void SetNetwork([In] EPortId PortId, [In] ENetworkConfig networkConfig);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComNetworkConfigList GetAvailableNetworks([In] EPortId PortId);

        /// <summary>
        /// The payload type uses DispIds 40 to 42, the last group of the per-port block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern EPayloadType GetPayload([In] EPortId PortId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void SetPayload([In] EPortId PortId, [In] EPayloadType payloadType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComPayloadTypeList GetAvailablePayloads([In] EPortId PortId);

        /// <summary>
        /// Takes no port id, so the list is the same for every port as far as this signature goes.
        /// DispId 46 leaves a gap after 42.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComProtocolTypeList GetAvailableProtocolTypes();
    }
}
