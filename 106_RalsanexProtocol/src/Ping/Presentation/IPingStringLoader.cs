/*
 * Declares every caption that ping views show. These cover the per-attempt reply columns and
 * settings such as timeout, delay, data size and IPv4 and IPv6 header fields. They also cover
 * packet and round-trip summary statistics, quick ping captions, and source address and IP config
 * headings.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface IPingStringLoader : IStringLoader
    {
        string Number { get; }
        string Status { get; }
        string RepliedFrom { get; }
        string Bytes { get; }
        string Time { get; }
        string TTL { get; }
        string IPAddress { get; }
        string Timeout { get; }
        string Delay { get; }
        string DataSize { get; }
        string TimeToLive { get; }
        string TypeOfService { get; }
        string Attempts { get; }
        string PacketsTransmitted { get; }
        string PacketsReceived { get; }
        string PercentageLost { get; }
        string MinimumRoundTripTime { get; }
        string MaximumRoundTripTime { get; }
        string AverageRoundTripTime { get; }
        string Report { get; }
        string QuickPing { get; }
        string QuickPingResult { get; }
        string QuickPingInProgress { get; }
        string IPv6Address { get; }
        string FlowLabel { get; }
        string HopLimit { get; }
        string TrafficClass { get; }
        string Detail { get; }
        string SourceIPAddress { get; }
        string SourceLinkLocalIPv6Address { get; }
        string SourceGlobalIPv6Address { get; }
        string IPv4Config { get; }
        string IPv6Config { get; }

        /// <summary>
        /// Picks the quick ping result text from a success flag, so the caller passes the outcome
        /// rather than a caption.
        /// </summary>
        string GetQuickPingResultItem(bool isPingSuccessful);
        /// <summary>
        /// Returns the text for one attempt's status, chosen by a boolean.
        /// </summary>
        string GetAttemptStatusItem(bool attemptStatus);
        /// <summary>
        /// Maps a ping state, given as a string, to its display text.
        /// </summary>
        string GetPingStateItem(string pingState);
    }
}
