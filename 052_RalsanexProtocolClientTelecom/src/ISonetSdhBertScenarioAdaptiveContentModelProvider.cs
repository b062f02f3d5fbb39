using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from SonetSdhBertScenarioAdaptiveContent, which reads these IDs.
    public interface ISonetSdhBertScenarioAdaptiveContentModelProvider : IScenarioAdaptiveContentModelProvider
    {
        IModelID SonetSdhSetupTxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
