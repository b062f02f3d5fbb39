using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Content of the SONET/SDH BERT scenarios: the SONET/SDH setup of each direction beside the connector ones.
    /// </summary>
    // Declared nowhere; written from SonetSdhBertScenarioAdaptiveContent, which implements it.
    public interface ISonetSdhBertScenarioAdaptiveContent : IScenarioAdaptiveContent, ISonetSdhFeatureAdaptiveContent
    {
    }
}
