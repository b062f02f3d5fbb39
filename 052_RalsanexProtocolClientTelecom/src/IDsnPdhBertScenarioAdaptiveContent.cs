using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Content of the DSn/PDH BERT scenarios: the DSn/PDH setup of each direction beside the connector ones.
    /// </summary>
    // Declared nowhere; written from DsnPdhBertScenarioAdaptiveContent, which implements it.
    public interface IDsnPdhBertScenarioAdaptiveContent : IScenarioAdaptiveContent, IDsnPdhFeatureAdaptiveContent
    {
    }
}
