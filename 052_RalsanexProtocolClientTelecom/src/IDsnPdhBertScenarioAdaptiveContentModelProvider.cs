using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from DsnPdhBertScenarioAdaptiveContent, which reads these members.
    public interface IDsnPdhBertScenarioAdaptiveContentModelProvider : IScenarioAdaptiveContentModelProvider
    {
        IModelID DsnPdhSetupTxID { get; }
        IModelID DsnPdhSetupRxID { get; }
        IDsnPdhCapabilities DsnPdhCapabilities { get; }
        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
