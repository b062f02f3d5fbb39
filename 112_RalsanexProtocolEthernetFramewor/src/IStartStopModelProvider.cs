/*
 * Start/stop model provider that adds the tool selection and the network configuration model.
 * Re-listing the remote settings provider adds no members, because the base provider already
 * extends it.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IStartStopModelProvider : IProtocolInstrumentBasedScenarioModelProvider,
                                               IRemoteSystemControlSettingsModelProvider,
                                               IModelProvider
    {
        EToolSelection ToolSelection { get; }
        INetworkConfiguration NetworkConfigurationModel { get; }
    }
}
