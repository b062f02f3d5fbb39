using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Content of the SONET-DSn (multiplexed) BERT scenarios: the SONET/SDH and DSn/PDH setup of each direction.
    /// </summary>
    // Declared nowhere; written from SonetDsnScenarioAdaptiveContent, which implements it.
    public interface ISonetDsnScenarioAdaptiveContent : IScenarioAdaptiveContent, ISonetSdhFeatureAdaptiveContent, IDsnPdhFeatureAdaptiveContent
    {
    }
}
