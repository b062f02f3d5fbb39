using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Content of a telecom scenario: the connector and interface setup of each direction.
    /// </summary>
    // Declared nowhere; written from ScenarioAdaptiveContent, which implements it.
    public interface IScenarioAdaptiveContent : IConnectorFeatureAdaptiveContent
    {
    }
}
