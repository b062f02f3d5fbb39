/*
 * Model provider contract for the EtherSam scenario, exposing its UI elements provider, a profile
 * page model, the Ethernet port 2 configuration and a multistream support flag.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IEtherSamScenarioModelProvider : IModelProvider
    {
        IEtherSamScenarioUIElementsProvider ScenarioUIElementsProvider { get; }
        
        Ralsanex.Protocol.EtherSam.Presentation.ProfilePageModel ProfilePageModelLR { get; }
        Ralsanex.Protocol.Instrument.Interop.IEthernetPortConfiguration EthernetPort2ConfigInstance { get; }
        bool IsTrafficGenMultiStreamSupported { get; }

    }
}
