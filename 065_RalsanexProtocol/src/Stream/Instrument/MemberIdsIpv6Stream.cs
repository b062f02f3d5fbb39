/*
 * Lists the string member identifiers of an IPv6 stream as public constants, so code can name a
 * member through a compile-checked symbol instead of a repeated literal.
 */
namespace Ralsanex.Protocol.Stream.Instrument
{
    public class MemberIdsIpv6Stream
    {
        public const string CopyFromNetwork = "CopyFromNetwork";
        public const string SourceLinkLocalAddressMode = "SourceLinkLocalAddressMode";
        public const string SourceLinkLocalAddress = "SourceLinkLocalAddress";
        public const string SourceGlobalAddressMode = "SourceGlobalAddressMode";
        public const string SourceGlobalAddress = "SourceGlobalAddress";
        public const string SourceGlobalPrefixMask = "SourceGlobalPrefixMask";
        /// <summary>
        /// DestinationAddress here, and the two SourceAddressMultiplicator entries below, carry the
        /// same strings as the like-named constants in MemberIdsStream, so either class gives the
        /// same identifier.
        /// </summary>
        public const string DestinationAddress = "DestinationAddress";
        public const string GlobalToLocalAddressCoupledStatus = "GlobalToLocalAddressCoupledStatus";

        public const string DefaultGatewayAddressMode = "DefaultGatewayAddressMode";
        public const string DefaultGatewayAddress = "DefaultGatewayAddress";

        public const string FlowLabel = "FlowLabel";
        public const string HopLimit = "HopLimit";
        public const string SourceLinkLocalAddressState = "SourceLinkLocalAddressState";
        public const string SourceGlobalAddressState = "SourceGlobalAddressState";
        public const string DefaultGatewayAddressState = "DefaultGatewayAddressState";

        public const string SourceAddressMultiplicatorStatus = "SourceAddressMultiplicatorStatus";
        public const string SourceAddressMultiplicatorRange = "SourceAddressMultiplicatorRange";
    }
}
