/*
 * Holds constant member id strings for the Ethernet simplified test setup, most of them in pairs
 * ending in Rx and Tx. The class has no behaviour.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.TestManager.Instrument.Ethernet
{
    public class MemberIdsEthernetSimplifiedTestSetup
    {
        public const string InterfaceTypeRx = "InterfaceTypeRx";
        public const string ApplicationType = "ApplicationType";
        public const string InterfaceTypeTx = "InterfaceTypeTx";
        public const string HopTypeRx = "HopTypeRx";
        public const string HopTypeTx = "HopTypeTx";
        public const string LopTypeRx = "LopTypeRx";
        public const string LopTypeTx = "LopTypeTx";
        public const string MappingTypeRx = "MappingTypeRx";
        public const string MappingTypeTx = "MappingTypeTx";
        public const string PayloadTypeRx = "PayloadTypeRx";
        public const string PayloadTypeTx = "PayloadTypeTx";
        public const string ProtocolType = "ProtocolType";
        /// <summary>
        /// This is a composite format template, not a finished id: string.Format(PortType, 2) gives
        /// "PortType2".
        /// </summary>
        public const string PortType = "PortType{0}";
        public const string PortId = "PortId";
        /// <summary>
        /// Formatted the same way as PortType, for example string.Format(InterfaceType, 1) gives
        /// "InterfaceType1".
        /// </summary>
        public const string InterfaceType = "InterfaceType{0}";
        public const string ClockMode = "ClockMode";
        public const string EthernetThroughModeStatus = "EthernetThroughModeStatus";
    }
}
