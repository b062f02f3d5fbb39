/*
 * Declares the captions trace route views show: per-hop number, status, replier and time columns,
 * IPv4 and IPv6 address fields, and timeout and maximum hop count settings. It also covers report
 * and quick ping captions and source address headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface ITraceRouteStringLoader : IStringLoader
    {
        string Number { get; }
        string Status { get; }
        string RepliedFrom { get; }
        string Time { get; }
        string IPv6Address { get; }
        string IPAddress { get; }
        string Timeout { get; }
        string MaxHopCount { get; }
        string Report { get; }
        string QuickPing { get; }
        string SourceIPAddress { get; }
        string SourceLinkLocalIPv6Address { get; }
        string SourceGlobalIPv6Address { get; }
        string IPv4Config { get; }
        string IPv6Config { get; }

        /// <summary>
        /// Maps a trace route state, given as a string, to its display text.
        /// </summary>
        string GetTraceRouteStateItem(string pingState);
    }
}
