namespace Ralsanex.Protocol.Client.Telecom
{
    // Declared nowhere; written from its caller SonetDsnDecoupledScenarioSupportProviderDescriptor, which names its report
    // presentation after this language ID (its UI presentation after the scenario name).
    internal static class LanguageID
    {
        public const string SonetBertInterfaceDecoupledId = "SonetBertInterfaceDecoupled";
    }
}
