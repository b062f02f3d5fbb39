/*
 * Adds to IStringLoader the labels for remote connection and loop control, such as target IP
 * address, status, connect, loop up and subnet scan. It also declares two lookups that map a
 * remote status string or a capability string to display text.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rsc.Presentation
{
    public interface IRscStringLoader : IStringLoader
    {
        string TargetIpAddress { get; }
        string Status { get; }
        string RemoteId { get; }
        string ModuleId { get; }
        string DefaultConfiguration { get; }
        string RefreshStatus { get; }
        string Connect { get; }
        string Disconnect { get; }
        string LoopUp { get; }
        string LoopDown { get; }
        string IpAddress { get; }
        string ScanSubnet { get; }
        string StopTestExecution { get; }
        string RemoteModuleInUse { get; }
        string ConnectModuleInUse { get; }
        string QuickPing { get; }
        /// <summary>
        /// OnOff, On and Off are three separate members, so the combined label and each state's
        /// text can differ.
        /// </summary>
        string OnOff { get; }
        string On { get; }
        string Off { get; }
        string NotResponding { get; }
        string RemoteCapability { get; }
        string RemoteModulesDiscovery { get; }
        string RemoteModulesManualSelection { get; }
        string LocalModuleIdentification { get; }

        string GetRemoteStatusItem(string remoteStatus);
        string GetRemoteCapabilityItem(string capability);
    }
}
