namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from SonetDsnScenarioAdaptiveContent, which reads the SONET/SDH and the DSn/PDH IDs.
    public interface ISonetDsnScenarioAdaptiveContentModelProvider : ISonetSdhBertScenarioAdaptiveContentModelProvider, IDsnPdhBertScenarioAdaptiveContentModelProvider
    {
    }
}
