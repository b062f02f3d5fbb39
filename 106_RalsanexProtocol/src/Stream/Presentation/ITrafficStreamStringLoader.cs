/*
 * Adds to IStringLoader the labels for a traffic stream's addressing, framing and rate fields. It
 * also declares six lookups that map a rate unit, a ToS/DS format, a resolve state or a bool to
 * text.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface ITrafficStreamStringLoader : IStringLoader
    {
        string SourceIPAddress { get; }
        string SourceLinkLocalIPv6Address { get; }
        string SourceGlobalIPv6Address { get; }
        string FlowLabel { get; }
        string SourceDestinationUDPPort { get; }
        string Framing { get; }
        string TxRate { get; }
        string FrameSize { get; }
        string DestinationMacAddress { get; }
        /// <summary>
        /// Long and short forms are separate members: DestinationMacAddress and DestMacAddress,
        /// DestinationIpAddress and DestIpAddress, DestinationUdpPort and DestUdpPort.
        /// </summary>
        string DestMacAddress { get; }
        string ResolveMacAddress { get; }
        string DestinationIpAddress { get; }
        string DestinationIpv6Address { get; }
        string DestIpAddress { get; }
        string TTL { get; }
        string TosDsConfig { get; }
        string DestinationUdpPort { get; }
        string DestUdpPort { get; }
        string SourceUdpPort { get; }
        string UdpPort { get; }
        string RateUnit { get; }
        string QuickPing { get; }
        string HopLimit { get; }
        string TrafficClass { get; }
        string SourceMacAddress { get; }

        string GetBandwidthUnitItem(Design.Presentation.SuiConversion.BandwidthRateUnit bandwidthRateUnit);
        string GetResolveMacAddressStateItem(string resolveMacAddressState);
        string GetTosDsItem(bool tosDsStatus);
        string GetFramingItem(bool isLayer3Enabled);
        /// <summary>
        /// The casing differs from ITrafficGenStringLoader, which names the same kind of lookup
        /// GetIpV6FramingItem.
        /// </summary>
        string GetIPv6FramingItem(bool isLayer3Enabled);
        string GetTosDsFormatItem(Design.Presentation.SuiConversion.TosDsFormater tosDsFormater);
    }
}
